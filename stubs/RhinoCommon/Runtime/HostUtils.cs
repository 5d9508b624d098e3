// Stand-in for the host program's side of the host API: loading a plug-in, running command lines
// and feeding prompts from the words typed after a command name. Written for the stand-in host.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Rhino.Commands;
using Rhino.FileIO;
using Rhino.PlugIns;

namespace Rhino.Runtime
{
	public static partial class HostUtils
	{
		static readonly LinkedList<string> s_words = new LinkedList<string>();
		static readonly List<PlugIn> s_plugins = new List<PlugIn>();
		static readonly Dictionary<PlugIn, FileTypeList> s_fileTypes = new Dictionary<PlugIn, FileTypeList>();
		static readonly Dictionary<string, Func<RhinoDoc, Result>> s_builtins = new Dictionary<string, Func<RhinoDoc, Result>>(StringComparer.OrdinalIgnoreCase);

		public static IList<PlugIn> PlugIns { get { return s_plugins; } }

		/// <summary>Next word of the command line being run, or null when there are none left.</summary>
		public static string NextWord()
		{
			if (s_words.Count == 0) return null;
			string w = s_words.First.Value;
			s_words.RemoveFirst();
			return w;
		}

		public static bool HasWords() { return s_words.Count > 0; }
		internal static void PushBackWord(string word) { s_words.AddFirst(word); }

		/// <summary>Splits a command line at blanks; "double quotes" keep blanks in a word.</summary>
		public static List<string> SplitWords(string line)
		{
			List<string> words = new List<string>();
			StringBuilder sb = new StringBuilder();
			bool quoted = false, any = false;
			foreach (char c in line ?? "")
			{
				if (c == '"') { quoted = !quoted; any = true; continue; }
				if (!quoted && char.IsWhiteSpace(c))
				{
					if (any) words.Add(sb.ToString());
					sb.Length = 0;
					any = false;
					continue;
				}
				sb.Append(c);
				any = true;
			}
			if (any) words.Add(sb.ToString());
			return words;
		}

		/// <summary>A command the host itself provides (Import, Save, …), named without "_" or "-".</summary>
		public static void RegisterBuiltIn(string name, Func<RhinoDoc, Result> run) { s_builtins[name] = run; }

		/// <summary>
		/// Runs one command line: the first word names a command ("_" in front is ignored), the
		/// rest answer its prompts in turn. The command runs interactively unless its name is
		/// typed with a leading "-". Words left over are dropped.
		/// </summary>
		public static Result RunCommandLine(string line)
		{
			List<string> words = SplitWords(line);
			if (words.Count == 0) return Result.Nothing;
			LinkedList<string> saved = new LinkedList<string>(s_words);
			s_words.Clear();
			for (int i = 1; i < words.Count; i++) s_words.AddLast(words[i]);
			try
			{
				string name = words[0].TrimStart('_');
				RunMode mode = name.StartsWith("-") ? RunMode.Scripted : RunMode.Interactive;
				name = name.TrimStart('-', '_');
				Func<RhinoDoc, Result> builtin;
				if (s_builtins.TryGetValue(name, out builtin)) return builtin(RhinoDoc.ActiveDoc);
				Command cmd = Command.Find(name);
				if (cmd == null)
				{
					RhinoApp.WriteLine("Unknown command: " + words[0]);
					return Result.UnknownCommand;
				}
				return cmd.RunCommand(RhinoDoc.ActiveDoc, mode);
			}
			finally
			{
				s_words.Clear();
				foreach (string w in saved) s_words.AddLast(w);
			}
		}

		/// <summary>Loads a plug-in assembly: creates its PlugIn, calls OnLoad, then creates its commands.</summary>
		public static PlugIn LoadPlugIn(string path, out string errorMessage)
		{
			errorMessage = "";
			Assembly asm = Assembly.LoadFrom(path);
			Type[] types;
			try { types = asm.GetTypes(); }
			catch (ReflectionTypeLoadException ex) { types = Array.FindAll(ex.Types, t => t != null); }
			Type ptype = Array.Find(types, t => !t.IsAbstract && typeof(PlugIn).IsAssignableFrom(t));
			if (ptype == null) { errorMessage = "no PlugIn class in " + path; return null; }
			PlugIn plugin = (PlugIn)Activator.CreateInstance(ptype);
			s_plugins.Add(plugin);
			LoadReturnCode rc = plugin.OnLoad(ref errorMessage);
			if (rc != LoadReturnCode.Success) { s_plugins.Remove(plugin); return null; }
			foreach (Type t in types)
			{
				if (t.IsAbstract || !typeof(Command).IsAssignableFrom(t) || t.GetConstructor(Type.EmptyTypes) == null) continue;
				Activator.CreateInstance(t);
			}
			FileTypesOf(plugin);
			return plugin;
		}

		public static IEnumerable<string> CommandNames()
		{
			foreach (Command c in Command.All) yield return c.EnglishName;
		}

		/// <summary>The file types an import plug-in reads, asked for once; null for other plug-ins.</summary>
		static FileTypeList FileTypesOf(PlugIn p)
		{
			FileImportPlugIn fp = p as FileImportPlugIn;
			if (fp == null) return null;
			FileTypeList list;
			if (!s_fileTypes.TryGetValue(p, out list)) s_fileTypes[p] = list = fp.AddFileTypes(new FileReadOptions());
			return list;
		}

		/// <summary>Reads a file through the import plug-in that lists its extension.</summary>
		public static bool ImportFile(string filename)
		{
			string ext = System.IO.Path.GetExtension(filename);
			foreach (PlugIn p in s_plugins)
			{
				FileTypeList list = FileTypesOf(p);
				int index = list == null ? -1 : list.FindExtension(ext);
				if (index >= 0) return ((FileImportPlugIn)p).ReadFile(filename, index, RhinoDoc.ActiveDoc, new FileReadOptions());
			}
			RhinoApp.WriteLine("No plug-in reads " + ext + " files.");
			return false;
		}

		/// <summary>Calls OnShutdown of every loaded plug-in.</summary>
		public static void ShutDown()
		{
			foreach (PlugIn p in s_plugins) p.OnShutdown();
			s_plugins.Clear();
		}

		internal static bool CallShouldWrite(PlugIn p, FileWriteOptions o) { return p.ShouldCallWriteDocument(o); }
		internal static void CallWrite(PlugIn p, RhinoDoc d, BinaryArchiveWriter a, FileWriteOptions o) { p.WriteDocument(d, a, o); }
		internal static void CallRead(PlugIn p, RhinoDoc d, BinaryArchiveReader a, FileReadOptions o) { p.ReadDocument(d, a, o); }

		/// <summary>The object-properties pages the loaded plug-ins add.</summary>
		public static List<UI.ObjectPropertiesPage> ObjectPropertiesPages()
		{
			List<UI.ObjectPropertiesPage> pages = new List<UI.ObjectPropertiesPage>();
			foreach (PlugIn p in s_plugins) p.ObjectPropertiesPages(pages);
			return pages;
		}
	}
}

namespace Rhino.Runtime
{
	public static partial class HostUtils
	{
		/// <summary>Saves the active document as a stand-in .3dm file.</summary>
		public static bool SaveDocument(string path)
		{
			if (!File3dm.Write(RhinoDoc.ActiveDoc, path, new FileWriteOptions())) return false;
			RhinoDoc.ActiveDoc.Path = System.IO.Path.GetFullPath(path);
			return true;
		}

		/// <summary>Starts a new, empty document as the active one.</summary>
		public static void NewDocument()
		{
			RhinoDoc.ActiveDoc = new RhinoDoc();
			RhinoDoc.OnNewDocument(RhinoDoc.ActiveDoc);
		}

		/// <summary>Opens a stand-in .3dm file into the active document.</summary>
		public static bool OpenDocument(string path)
		{
			File3dm f = File3dm.Read(path);
			if (f == null) return false;
			RhinoDoc.OnBeginOpenDocument(RhinoDoc.ActiveDoc);
			f.ReadInto(RhinoDoc.ActiveDoc);
			RhinoDoc.ActiveDoc.Path = System.IO.Path.GetFullPath(path);
			return true;
		}
	}
}
