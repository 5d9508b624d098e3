// Stand-in for the host API (Rhino.RhinoApp), written from the callers in this tree.
using System;

namespace Rhino
{
	public static class RhinoApp
	{
		/// <summary>The command line: text goes to standard output.</summary>
		public static void Write(string message) { Console.Out.Write(message); Console.Out.Flush(); }
		public static void WriteLine(string message) { Write(message + Environment.NewLine); }

		/// <summary>Runs a typed command line: a command name, then the answers to its prompts.</summary>
		public static bool RunScript(string script, bool echo)
		{
			if (echo) WriteLine(script);
			return Runtime.HostUtils.RunCommandLine(script) == Commands.Result.Success;
		}

		static UI.ToolbarFileCollection s_toolbars = new UI.ToolbarFileCollection();
		public static UI.ToolbarFileCollection ToolbarFiles { get { return s_toolbars; } }
	}
}
