// Stand-in for the host program: loads a .gha as the host does and solves a definition file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Grasshopper;
using Grasshopper.GUI;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;

namespace GrasshopperHost
{
	/// <summary>
	/// GrasshopperHost plugin.gha definition.txt. Each definition line places one object,
	/// "id = ClassName 0=value 1=value …", an input given a number, "text", true/false, a point
	/// x,y,z, a line x,y,z>x,y,z, a polyline x,y,z>x,y,z>x,y,z…, a box box:x,y,z>x,y,z or a wire
	/// otherId.outputIndex (repeat an input to give it a list);
	/// lines starting with ! act on an object as a user does (see Act). Every output of every
	/// object is printed, with the runtime messages.
	/// </summary>
	internal static class Program
	{
		private static readonly List<Type> s_types = new List<Type>();
		private static readonly Dictionary<string, IGH_DocumentObject> s_objects = new Dictionary<string, IGH_DocumentObject>();
		private static readonly List<string> s_order = new List<string>();
		private static readonly HashSet<string> s_failed = new HashSet<string>();
		private static GH_Document s_document;

		[STAThread]
		private static int Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.Error.WriteLine("usage: GrasshopperHost <plugin.gha> <definition.txt>");
				return 2;
			}
			// a file dialog the plug-in opens gets the file name given with the action (see Act)
			Rhino.Runtime.HostUtils.AnswerDialogs(() => { string f = s_fileAnswer; s_fileAnswer = null; return f; });
			try
			{
				if (!Load(Path.GetFullPath(args[0])))
					return 1;
				s_document = new GH_Document();
				Instances.DocumentServer.AddDocument(s_document);
				Instances.ActiveCanvas.Document = s_document;
				foreach (string line in File.ReadAllLines(args[1]))
					Run(line.Trim());
				Solve();
				Print();
				Instances.DocumentServer.RemoveDocument(s_document);
				return 0;
			}
			catch (FormatException e)
			{
				Console.Error.WriteLine("definition: " + e.Message);
				return 1;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				return 1;
			}
		}

		/// <summary>
		/// Loads the plug-in as the host does: its assembly info, its priority loaders (any of which
		/// may abort the load), then one instance of every public component and parameter class.
		/// </summary>
		private static bool Load(string path)
		{
			Assembly assembly = Assembly.LoadFrom(path);
			Type[] types;
			try
			{
				types = assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				types = e.Types.Where(t => t != null).ToArray();
				Console.WriteLine("{0} types failed to load", e.Types.Count(t => t == null));
			}
			s_types.AddRange(types);
			s_types.AddRange(typeof(GH_Component).Assembly.GetTypes());

			foreach (Type type in types.Where(t => typeof(GH_AssemblyInfo).IsAssignableFrom(t) && !t.IsAbstract))
			{
				GH_AssemblyInfo info = (GH_AssemblyInfo)Activator.CreateInstance(type);
				Console.WriteLine("plug-in {0}: {1}", info.Name, info.Description);
			}
			foreach (Type type in types.Where(t => typeof(GH_AssemblyPriority).IsAssignableFrom(t) && !t.IsAbstract))
			{
				GH_AssemblyPriority priority = (GH_AssemblyPriority)Activator.CreateInstance(type);
				if (priority.PriorityLoad() == GH_LoadingInstruction.Abort)
				{
					Console.WriteLine("{0}.PriorityLoad aborted the load", type.Name);
					return false;
				}
			}

			foreach (string category in Instances.ComponentServer.Categories())
				Console.WriteLine("category {0}", category);

			int components = 0, parameters = 0, failed = 0;
			foreach (Type type in types.Where(t => t.IsPublic && !t.IsAbstract && !t.ContainsGenericParameters && typeof(IGH_DocumentObject).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null))
			{
				try
				{
					object obj = Activator.CreateInstance(type);
					if (obj is GH_Component)
						components++;
					else if (obj is IGH_Param)
						parameters++;
				}
				catch (Exception e)
				{
					failed++;
					Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
					Console.WriteLine("cannot create {0}: {1}", type.Name, inner.Message);
				}
			}
			Console.WriteLine("created {0} components and {1} parameters ({2} failed)", components, parameters, failed);
			return true;
		}

		private static readonly Regex s_objectLine = new Regex(@"^(\w+)\s*=\s*([\w.]+)\s*(.*)$");
		private static readonly Regex s_token = new Regex("[^\\s\"]*\"(?:[^\"\\\\]|\\\\.)*\"|\\S+");

		/// <summary>Runs one definition line: an object with its inputs, or a user action on an object.</summary>
		private static void Run(string line)
		{
			if (line.Length == 0 || line.StartsWith("#"))
				return;
			List<string> tokens = s_token.Matches(line).Cast<Match>().Select(m => m.Value).ToList();
			if (line.StartsWith("!"))
			{
				Solve();
				Act(tokens);
				s_fileAnswer = null;
				return;
			}
			Match match = s_objectLine.Match(line);
			if (!match.Success)
				throw new FormatException("cannot read line: " + line);
			string id = match.Groups[1].Value;
			string name = match.Groups[2].Value;
			Type type = s_types.FirstOrDefault(t => t.FullName == name) ?? s_types.FirstOrDefault(t => t.Name == name);
			if (type == null || !typeof(IGH_DocumentObject).IsAssignableFrom(type))
				throw new FormatException("no component or parameter class " + name);
			IGH_DocumentObject obj;
			try
			{
				obj = (IGH_DocumentObject)Activator.CreateInstance(type);
			}
			catch (Exception e) when (e is MissingMethodException || e is TargetInvocationException)
			{
				// reported as the loader does; its wires and actions are left out, as a host opening a file leaves them
				Console.WriteLine("cannot create {0}: {1}", type.Name, (e.InnerException ?? e).Message);
				s_failed.Add(id);
				return;
			}
			s_objects.Add(id, obj);
			s_order.Add(id);
			s_document.AddObject(obj, false);

			foreach (string token in s_token.Matches(match.Groups[3].Value).Cast<Match>().Select(m => m.Value))
			{
				int eq = token.IndexOf('=');
				int index;
				if (eq < 0 || !int.TryParse(token.Substring(0, eq), out index))
					throw new FormatException("cannot read input " + token);
				IGH_Param input = Input(obj, index);
				string value = token.Substring(eq + 1);
				IGH_Param source = Wire(value);
				if (source != null)
					input.AddSource(source);
				else if (!s_failed.Contains(value.Split('.')[0]))
					((IGH_ParamHost)input).Given.Add(Value(value));
			}
		}

		private static IGH_Param Input(IGH_DocumentObject obj, int index)
		{
			GH_Component component = obj as GH_Component;
			if (component != null)
				return component.Params.Input[index];
			if (index != 0)
				throw new FormatException(obj.NickName + " has one input only");
			return (IGH_Param)obj;
		}

		private static IGH_Param Output(IGH_DocumentObject obj, int index)
		{
			GH_Component component = obj as GH_Component;
			if (component != null)
				return component.Params.Output[index];
			return (IGH_Param)obj;
		}

		/// <summary>A wire written otherId.outputIndex, or null.</summary>
		private static IGH_Param Wire(string value)
		{
			Match match = Regex.Match(value, @"^([A-Za-z_]\w*)\.(\d+)$");
			IGH_DocumentObject source;
			if (!match.Success || !s_objects.TryGetValue(match.Groups[1].Value, out source))
				return null;
			return Output(source, int.Parse(match.Groups[2].Value));
		}

		/// <summary>
		/// A typed value: "text", true/false, a number, a point x,y,z, a line x,y,z>x,y,z, a polyline
		/// of three or more points x,y,z>x,y,z>x,y,z… (closed when the last point is the first), with
		/// x,y,z~x,y,z~x,y,z for an arc through the middle point, or a box box:x,y,z>x,y,z (two
		/// opposite corners, its sides along the world axes); rhino: in front draws the geometry in the Rhino document and gives the object's id.
		/// </summary>
		private static object Value(string value)
		{
			if (value.StartsWith("rhino:"))
				return RhinoObject(value);
			if (value.StartsWith("box:"))
			{
				List<Point3d> corners = Points(value.Substring(4));
				if (corners == null || corners.Count != 2)
					throw new FormatException("cannot read box " + value);
				return new Box(new BoundingBox(corners[0], corners[1]));
			}
			List<Point3d> points = Points(value);
			if (points != null && points.Count >= 3)
				return new PolylineCurve(points);
			if (value.Length >= 2 && value.StartsWith("\"") && value.EndsWith("\""))
				return Regex.Unescape(value.Substring(1, value.Length - 2));
			if (value.Contains("~"))
				return LinesAndArcs(value);
			if (value == "true" || value == "false")
				return value == "true";
			double number;
			if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				return number;
			GH_Point point = new GH_Point();
			if (point.CastFrom(value))
				return point.Value;
			GH_Line line = new GH_Line();
			if (line.CastFrom(value))
				return line.Value;
			throw new FormatException("cannot read value " + value);
		}

		/// <summary>
		/// rhino:geometry draws a point, line, polyline or box in the Rhino document and gives the
		/// object's id, as a user gives an object of the document.
		/// </summary>
		private static Guid RhinoObject(string value)
		{
			object geometry = Value(value.Substring(6));
			Rhino.DocObjects.Tables.ObjectTable objects = Rhino.RhinoDoc.ActiveDoc.Objects;
			if (geometry is Point3d)
				return objects.AddPoint((Point3d)geometry);
			if (geometry is Line)
				return objects.AddLine((Line)geometry);
			if (geometry is Curve)
				return objects.AddCurve((Curve)geometry);
			if (geometry is Box)
				return objects.AddBrep(((Box)geometry).ToBrep());
			throw new FormatException("cannot draw " + value);
		}

		/// <summary>
		/// A curve of lines and arcs: a>b joins a to b with a line, a~m~b with an arc from a through m
		/// to b (closed when the last point is the first).
		/// </summary>
		private static Curve LinesAndArcs(string value)
		{
			MatchCollection parts = Regex.Matches(value, @"([>~]?)([^>~]+)");
			PolyCurve curve = new PolyCurve();
			Point3d start = Points(parts[0].Groups[2].Value)[0];
			for (int i = 1; i < parts.Count; i++)
			{
				Point3d next = Points(parts[i].Groups[2].Value)[0];
				if (parts[i].Groups[1].Value == ">")
					curve.Append(new Line(start, next));
				else
				{
					Point3d end = Points(parts[++i].Groups[2].Value)[0];
					curve.Append(new Arc(start, next, end));
					next = end;
				}
				start = next;
			}
			return curve;
		}

		/// <summary>Points written x,y,z>x,y,z…, or null.</summary>
		private static List<Point3d> Points(string value)
		{
			List<Point3d> points = new List<Point3d>();
			foreach (string part in value.Split('>'))
			{
				GH_Point point = new GH_Point();
				if (!point.CastFrom(part))
					return null;
				points.Add(point.Value);
			}
			return points;
		}

		/// <summary>Text of an action's word, with its quotes taken off.</summary>
		private static string Text(string token)
		{
			return token.Length >= 2 && token.StartsWith("\"") && token.EndsWith("\"") ? (string)Value(token) : token;
		}

		/// <summary>Solves what is new or expired.</summary>
		private static void Solve()
		{
			s_document.NewSolution(false);
		}

		/// <summary>
		/// A user action: "!menu id "item text" ["choice"]" opens the object's context menu and clicks
		/// the item; where the item holds a picker, the choice is selected in it and Enter pressed,
		/// otherwise the choice is the file name typed into a file dialog the click opens.
		/// "!doubleclick id ["file"]" double-clicks the object, the file answering a file dialog.
		/// "id.N" instead of "id" acts on input N of component id.
		/// </summary>
		private static void Act(List<string> tokens)
		{
			IGH_DocumentObject obj;
			Match input = Regex.Match(tokens.Count < 2 ? "" : tokens[1], @"^(\w+)\.(\d+)$");
			if (tokens.Count >= 2 && s_failed.Contains(input.Success ? input.Groups[1].Value : tokens[1]))
				return;
			if (tokens.Count < 2 || !s_objects.TryGetValue(input.Success ? input.Groups[1].Value : tokens[1], out obj))
				throw new FormatException("cannot read action " + string.Join(" ", tokens));
			if (input.Success)
				obj = Input(obj, int.Parse(input.Groups[2].Value));
			Console.WriteLine(string.Join(" ", tokens));
			if (tokens[0] == "!doubleclick")
			{
				s_fileAnswer = tokens.Count > 2 ? Text(tokens[2]) : null;
				Console.WriteLine("  {0}", obj.Attributes.RespondToMouseDoubleClick(Instances.ActiveCanvas, new GH_CanvasMouseEvent(MouseButtons.Left)));
				return;
			}
			if (tokens[0] != "!menu" || tokens.Count < 3)
				throw new FormatException("unknown action " + tokens[0]);
			string text = Text(tokens[2]);
			ContextMenuStrip menu = new ContextMenuStrip();
			((GH_DocumentObject)obj).AppendMenuItems(menu);
			ToolStripMenuItem item = MenuItems(menu.Items).FirstOrDefault(i => i.Text == text);
			GH_MenuCustomControl picker = item != null ? Pickers(item.DropDownItems).FirstOrDefault() : Pickers(menu.Items).FirstOrDefault(p => p.Control.GetType().Name == text || p.Control.Name == text);
			s_fileAnswer = picker == null && tokens.Count > 3 ? Text(tokens[3]) : null;
			if (item != null)
				item.PerformClick();
			if (item == null && picker == null)
			{
				Console.WriteLine("  no menu item {0}; the menu has: {1}", tokens[2], string.Join(", ", MenuItems(menu.Items).Select(i => "\"" + i.Text + "\"")));
				return;
			}
			if (picker != null)
			{
				if (tokens.Count > 3)
					Choose(picker.Control, Text(tokens[3]));
				picker.OnKeyDown(new KeyEventArgs(Keys.Enter));
			}
			if (item != null)
				item.DropDown.Close();
		}

		private static string s_fileAnswer;

		/// <summary>The menu items, each followed by those of its submenu.</summary>
		private static IEnumerable<ToolStripMenuItem> MenuItems(ToolStripItemCollection items)
		{
			foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
			{
				yield return item;
				foreach (ToolStripMenuItem inner in MenuItems(item.DropDownItems))
					yield return inner;
			}
		}

		private static IEnumerable<GH_MenuCustomControl> Pickers(ToolStripItemCollection items)
		{
			foreach (ToolStripItem entry in items)
				if (entry is ToolStripControlHost && entry.Tag is GH_MenuCustomControl)
					yield return (GH_MenuCustomControl)entry.Tag;
		}

		/// <summary>Selects the entry with this text in the picker's first list, or types it into its first text field.</summary>
		private static void Choose(Control control, string choice)
		{
			foreach (Control child in All(control))
			{
				ListBox list = child as ListBox;
				if (list != null)
				{
					for (int i = 0; i < list.Items.Count; i++)
						if (list.GetItemText(list.Items[i]) == choice)
						{
							list.SelectedIndex = i;
							return;
						}
				}
				ComboBox combo = child as ComboBox;
				if (combo != null)
				{
					for (int i = 0; i < combo.Items.Count; i++)
						if (combo.GetItemText(combo.Items[i]) == choice)
						{
							combo.SelectedIndex = i;
							return;
						}
				}
				if (child is TextBoxBase || child is NumericUpDown)
				{
					child.Text = choice;
					return;
				}
			}
			List<string> entries = new List<string>();
			foreach (Control child in All(control))
			{
				if (child is ListBox)
					entries.AddRange(((ListBox)child).Items.Cast<object>().Select(((ListBox)child).GetItemText));
				else if (child is ComboBox)
					entries.AddRange(((ComboBox)child).Items.Cast<object>().Select(((ComboBox)child).GetItemText));
			}
			Console.WriteLine("  no choice {0}; the picker has: {1}", choice, string.Join(", ", entries));
		}

		private static IEnumerable<Control> All(Control control)
		{
			yield return control;
			foreach (Control child in control.Controls)
				foreach (Control inner in All(child))
					yield return inner;
		}

		/// <summary>Prints every output of every object and the runtime messages of it and its inputs.</summary>
		private static void Print()
		{
			foreach (string id in s_order)
			{
				IGH_DocumentObject obj = s_objects[id];
				Console.WriteLine("{0} = {1}", id, obj.GetType().Name);
				GH_Component component = obj as GH_Component;
				List<IGH_Param> outputs = component != null ? component.Params.Output : new List<IGH_Param> { (IGH_Param)obj };
				for (int i = 0; i < outputs.Count; i++)
				{
					List<string> items = outputs[i].VolatileData.AllData(false).Select(g => g == null ? "null" : g.ToString()).ToList();
					Console.WriteLine("  {0} {1} ({2}): {3}", i, outputs[i].NickName, items.Count, string.Join(" | ", items));
				}
				List<GH_ActiveObject> sources = new List<GH_ActiveObject> { (GH_ActiveObject)obj };
				if (component != null)
					sources.AddRange(component.Params.Input.Cast<GH_ActiveObject>());
				foreach (GH_ActiveObject source in sources)
					foreach (GH_RuntimeMessageLevel level in new[] { GH_RuntimeMessageLevel.Error, GH_RuntimeMessageLevel.Warning, GH_RuntimeMessageLevel.Remark })
						foreach (string message in source.RuntimeMessages(level))
							Console.WriteLine("  {0}{1}: {2}", source == obj ? "" : source.NickName + " ", level, message);
			}
		}
	}
}
