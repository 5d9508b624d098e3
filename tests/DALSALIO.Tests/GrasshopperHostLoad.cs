using System;
using System.Linq;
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
		static bool s_loaded;

		internal static void PriorityLoadOnce()
		{
			if (s_loaded) return;
			foreach (Type t in typeof(ggGHComp).Assembly.GetTypes().Where(t => typeof(GH_AssemblyPriority).IsAssignableFrom(t) && !t.IsAbstract))
				Assert.Equal(GH_LoadingInstruction.Proceed, ((GH_AssemblyPriority)Activator.CreateInstance(t)).PriorityLoad());
			s_loaded = true;
		}
	}
}
