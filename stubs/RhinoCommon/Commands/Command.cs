// Stand-in for the host API (Rhino.Commands), written from the callers in this tree.
using System;
using System.Collections.Generic;

namespace Rhino.Commands
{
	/// <summary>Command outcome; callers cast their own integers to it, with 0 for success.</summary>
	public enum Result { Success = 0, Cancel = 1, Nothing = 2, Failure = 3, UnknownCommand = 4 }

	public enum RunMode { Interactive = 0, Scripted = 1 }

	[Flags]
	public enum Style { None = 0, Hidden = 1, ScriptRunner = 2, Transparent = 4 }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class CommandStyleAttribute : Attribute
	{
		public CommandStyleAttribute(Style styles) { Styles = styles; }
		public Style Styles { get; private set; }
	}

	/// <summary>A command, found by its English name when a command line is run.</summary>
	public abstract class Command
	{
		static readonly List<Command> s_commands = new List<Command>();

		protected Command() { s_commands.Add(this); }

		public abstract string EnglishName { get; }
		/// <summary>Defaults to the class's Guid; commands may give their own.</summary>
		public virtual Guid Id { get { return GetType().GUID; } }

		protected internal abstract Result RunCommand(RhinoDoc doc, RunMode mode);

		internal static Command Find(string englishName)
		{
			return s_commands.Find(c => string.Equals(c.EnglishName, englishName, StringComparison.OrdinalIgnoreCase));
		}

		internal static IList<Command> All { get { return s_commands; } }
	}
}
