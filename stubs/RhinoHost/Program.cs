// Stand-in for the host program (see the README): loads a plug-in (.rhp) as the host does and
// runs typed command lines from a script file or standard input.
//   RhinoHost <plugin.rhp> [script]
// A line is a command name and the answers to its prompts ("prireVikFindId 0aBcD…"); a command runs
// interactively unless typed with a leading "-". Besides the plug-in's commands there are
// _Import <file>, _Save (or _SaveAs) <file.3dm>, _Open <file.3dm>, _New, _List, _Properties (the plug-in's
// object-properties pages for the selected object) and _Panel <caption or class name>; the last two
// print what the page or panel shows.
// Modal dialogs are answered as in the Grasshopper host (HostUtils.AnswerDialogs): a file dialog gets
// the next word of the command line (cancelled when none is left), a message box is printed and its
// first button pressed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Runtime;
using System.Windows.Forms;

namespace RhinoHost
{
	internal static class Program
	{
		[STAThread]
		private static int Main(string[] args)
		{
			if (args.Length < 1 || args.Length > 2)
			{
				Console.Error.WriteLine("usage: RhinoHost <plugin.rhp> [script]");
				return 2;
			}
			string dir = Path.GetDirectoryName(Path.GetFullPath(args[0]));
			AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
			{
				string f = Path.Combine(dir, new AssemblyName(e.Name).Name + ".dll");
				return File.Exists(f) ? Assembly.LoadFrom(f) : null;
			};
			string error;
			Rhino.PlugIns.PlugIn plugin;
			try { plugin = HostUtils.LoadPlugIn(args[0], out error); }
			catch (Exception ex) { plugin = null; error = ex.Message; }
			if (plugin == null)
			{
				Console.Error.WriteLine("Plug-in not loaded: " + error);
				return 1;
			}
			HostUtils.AnswerDialogs();
			HostUtils.RegisterBuiltIn("Import", Import);
			HostUtils.RegisterBuiltIn("Save", Save);
			HostUtils.RegisterBuiltIn("SaveAs", Save);
			HostUtils.RegisterBuiltIn("Open", Open);
			HostUtils.RegisterBuiltIn("New", New);
			HostUtils.RegisterBuiltIn("List", List);
			HostUtils.RegisterBuiltIn("Properties", Properties);
			HostUtils.RegisterBuiltIn("Panel", Panel);

			TextReader input = args.Length > 1 ? new StreamReader(args[1]) : Console.In;
			int failures = 0;
			string line;
			while ((line = input.ReadLine()) != null)
			{
				if (line.Trim().Length == 0) continue;
				RhinoApp.WriteLine("Command: " + line.Trim());
				Result rc;
				try { rc = HostUtils.RunCommandLine(line); }
				catch (Exception ex)
				{
					RhinoApp.WriteLine(ex.ToString());
					rc = Result.Failure;
				}
				if (rc != Result.Success) failures++;
				RhinoApp.WriteLine("Result: " + rc);
			}
			try { HostUtils.ShutDown(); }
			catch (Exception ex) { RhinoApp.WriteLine(ex.ToString()); }
			return failures == 0 ? 0 : 1;
		}

		/// <summary>The next word that is not an option setting (Name=Value).</summary>
		static string FileWord()
		{
			string f = HostUtils.NextWord();
			while (f != null && f.Contains("=")) f = HostUtils.NextWord();
			if (string.IsNullOrEmpty(f)) RhinoApp.WriteLine("A file name is needed.");
			return f;
		}

		static Result Import(RhinoDoc doc)
		{
			string f = FileWord();
			if (f == null) return Result.Cancel;
			return HostUtils.ImportFile(f) ? Result.Success : Result.Failure;
		}

		static Result Save(RhinoDoc doc)
		{
			string f = FileWord();
			if (f == null) return Result.Cancel;
			try { return HostUtils.SaveDocument(f) ? Result.Success : Result.Failure; }
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
			{
				RhinoApp.WriteLine("Unable to save " + f + ": " + ex.Message);
				return Result.Failure;
			}
		}

		static Result Open(RhinoDoc doc)
		{
			string f = FileWord();
			if (f == null) return Result.Cancel;
			if (HostUtils.OpenDocument(f)) return Result.Success;
			RhinoApp.WriteLine("Not a .3dm file of this host: " + f);
			return Result.Failure;
		}

		static Result New(RhinoDoc doc)
		{
			HostUtils.NewDocument();
			return Result.Success;
		}

		/// <summary>Layers, then objects: id, type, layer and name, each user string on a line of its own.</summary>
		static Result List(RhinoDoc doc)
		{
			foreach (Layer l in doc.Layers)
			{
				if (l.IsDeleted) continue;
				RhinoApp.WriteLine("Layer " + l.LayerIndex + " \"" + l.FullPath + "\"");
				WriteStrings(l.GetUserStrings());
			}
			int n = 0;
			foreach (RhinoObject o in doc.Objects)
			{
				Layer l = doc.Layers[o.Attributes.LayerIndex];
				string type = o is InstanceObject ? "Instance" : (o.Geometry == null ? "None" : o.Geometry.GetType().Name);
				RhinoApp.WriteLine("Object " + o.Id + " " + type + " layer \"" + (l == null ? "" : l.FullPath) + "\" name \"" + o.Attributes.Name + "\"" + (o.IsHidden ? " hidden" : ""));
				WriteStrings(o.Attributes.GetUserStrings());
				n++;
			}
			RhinoApp.WriteLine(n + " objects");
			return Result.Success;
		}

		/// <summary>Each page that shows for the first selected object, filled for it as the host fills it.</summary>
		static Result Properties(RhinoDoc doc)
		{
			RhinoObject o = doc.Objects.GetSelectedObjects(false, false).FirstOrDefault();
			if (o == null) { RhinoApp.WriteLine("No object selected."); return Result.Nothing; }
			foreach (Rhino.UI.ObjectPropertiesPage page in HostUtils.ObjectPropertiesPages())
			{
				if (!page.ShouldDisplay(o)) continue;
				page.InitializeControls(o);
				RhinoApp.WriteLine("Page " + page.EnglishPageTitle);
				WriteControl(page.PageControl as Control, "  ");
			}
			return Result.Success;
		}

		static Result Panel(RhinoDoc doc)
		{
			string name = HostUtils.NextWord();
			Guid id = Rhino.UI.Panels.PanelId(name ?? "");
			if (id == Guid.Empty) { RhinoApp.WriteLine("No panel named " + name); return Result.Failure; }
			Rhino.UI.Panels.OpenPanel(id);
			WriteControl(Rhino.UI.Panels.OpenedPanel(id), "  ");
			return Result.Success;
		}

		/// <summary>The rows of the lists and the nodes of the trees a control holds.</summary>
		static void WriteControl(Control c, string indent)
		{
			if (c == null) return;
			if (c is ListView)
				foreach (ListViewItem i in ((ListView)c).Items)
					RhinoApp.WriteLine(indent + string.Join(" | ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(t => t.Text)));
			else if (c is TreeView)
				WriteNodes(((TreeView)c).Nodes, indent);
			foreach (Control child in c.Controls) WriteControl(child, indent);
		}

		static void WriteNodes(TreeNodeCollection nodes, string indent)
		{
			foreach (TreeNode n in nodes)
			{
				RhinoApp.WriteLine(indent + n.Text);
				WriteNodes(n.Nodes, indent + "  ");
			}
		}

		static void WriteStrings(System.Collections.Specialized.NameValueCollection strings)
		{
			foreach (string k in strings.AllKeys) RhinoApp.WriteLine("  " + k + " = " + strings[k]);
		}
	}
}
