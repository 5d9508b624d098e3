using System;
using System.IO;
using System.Linq;
using System.Reflection;
using DALSALIO.GH;
using Grasshopper.Kernel;
using Xunit;

namespace DALSALIO.Tests
{
	/// <summary>
	/// The host runs the plug-in's priority loaders once; so do the tests, whichever class runs first.
	/// </summary>
	internal static class GrasshopperHostLoad
	{
		static bool s_loaded, s_resolving;

		/// <summary>
		/// The plug-in's file ends in .gha, so it is found by name as the host finds it. Called from each
		/// test class's static constructor, before any of its methods needs the plug-in.
		/// </summary>
		internal static void FindGhaByName()
		{
			if (s_resolving) return;
			string gha = Path.Combine(Path.GetDirectoryName(new Uri(typeof(GrasshopperHostLoad).Assembly.CodeBase).LocalPath), "DALSALIOGH.gha");
			AppDomain.CurrentDomain.AssemblyResolve += (s, e) => e.Name.StartsWith("DALSALIOGH,") ? Assembly.LoadFrom(gha) : null;
			s_resolving = true;
		}

		internal static void PriorityLoadOnce()
		{
			if (s_loaded) return;
			foreach (Type t in typeof(ggGHComp).Assembly.GetTypes().Where(t => typeof(GH_AssemblyPriority).IsAssignableFrom(t) && !t.IsAbstract))
				Assert.Equal(GH_LoadingInstruction.Proceed, ((GH_AssemblyPriority)Activator.CreateInstance(t)).PriorityLoad());
			s_loaded = true;
		}
	}
}
