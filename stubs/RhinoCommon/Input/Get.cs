// Stand-in for the host API (Rhino.Input, Rhino.Input.Custom), written from the callers in this tree.
// Prompts are answered from the words after the command name on the command line being run
// (Runtime.HostUtils.Words); when the words run out the prompt is cancelled.
using System;
using System.Collections.Generic;
using System.Globalization;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input.Custom;
using Rhino.Runtime;

namespace Rhino.Input
{
	public enum GetResult { NoResult = 0, Cancel = 1, Nothing = 2, Option = 3, Number = 4, Point = 6, String = 10, Object = 12 }

	public static class RhinoGet
	{
		public static Result GetString(string prompt, bool acceptNothing, ref string outputString)
		{
			GetString gs = new GetString();
			gs.SetCommandPrompt(prompt);
			gs.AcceptNothing(acceptNothing);
			GetResult r = gs.Get();
			if (r == GetResult.String) outputString = gs.StringResult();
			return gs.CommandResult();
		}

		public static Result GetOneObject(string prompt, bool acceptNothing, DocObjects.ObjectType filter, out ObjRef rhObject)
		{
			GetObject go = new GetObject();
			go.SetCommandPrompt(prompt);
			go.AcceptNothing(acceptNothing);
			go.GeometryFilter = filter;
			go.Get();
			rhObject = go.ObjectCount > 0 ? go.Object(0) : null;
			return go.CommandResult();
		}
	}
}

namespace Rhino.Input.Custom
{
	public class OptionToggle
	{
		public OptionToggle(bool initialValue, string offValue, string onValue) { CurrentValue = initialValue; OffValue = offValue; OnValue = onValue; }
		public bool CurrentValue { get; set; }
		internal string OffValue, OnValue;
	}

	public class OptionDouble
	{
		public OptionDouble(double initialValue) { CurrentValue = initialValue; }
		public double CurrentValue { get; set; }
	}

	public class OptionInteger
	{
		public OptionInteger(int initialValue) { CurrentValue = initialValue; }
		public int CurrentValue { get; set; }
	}

	public class CommandLineOption
	{
		internal CommandLineOption(int index, string name) { Index = index; EnglishName = name; }
		public int Index { get; private set; }
		internal string EnglishName { get; private set; }
	}

	/// <summary>
	/// Shared prompt logic. A word "Name" picks an option; "Name=value" also sets a toggle, number
	/// or list option; "" or "_Enter" answers nothing when that is accepted.
	/// </summary>
	public abstract class GetBaseClass
	{
		readonly List<CommandLineOption> m_options = new List<CommandLineOption>();
		readonly List<Action<string>> m_setters = new List<Action<string>>();
		bool m_acceptNothing;
		protected GetResult m_result = GetResult.NoResult;
		protected string m_string;
		protected Point3d m_point = Point3d.Unset;
		CommandLineOption m_option;

		internal string m_prompt;
		public void SetCommandPrompt(string prompt) { m_prompt = prompt; }
		public void AcceptNothing(bool enable) { m_acceptNothing = enable; }

		public int AddOption(string englishOption) { return AddOption(englishOption, null); }

		int AddOption(string name, Action<string> setter)
		{
			m_options.Add(new CommandLineOption(m_options.Count + 1, name));
			m_setters.Add(setter);
			return m_options.Count;
		}

		public int AddOptionToggle(string englishName, ref OptionToggle toggleValue)
		{
			OptionToggle t = toggleValue;
			return AddOption(englishName, v =>
			{
				if (v == null) t.CurrentValue = !t.CurrentValue;
				else if (string.Equals(v, t.OnValue, StringComparison.OrdinalIgnoreCase) || v == "1" || string.Equals(v, "true", StringComparison.OrdinalIgnoreCase) || string.Equals(v, "yes", StringComparison.OrdinalIgnoreCase)) t.CurrentValue = true;
				else t.CurrentValue = false;
			});
		}

		public int AddOptionDouble(string englishName, ref OptionDouble numberValue) { return AddOptionDouble(englishName, ref numberValue, null); }
		/// <summary>
		/// The prompt argument is ignored in this stub; in Rhino it is shown when the user picks
		/// the option and is asked to type the number.
		/// </summary>
		public int AddOptionDouble(string englishName, ref OptionDouble numberValue, string prompt)
		{
			OptionDouble d = numberValue;
			return AddOption(englishName, v =>
			{
				double x;
				if (v == null) v = HostUtils.NextWord();
				if (v != null && double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out x)) d.CurrentValue = x;
			});
		}

		public int AddOptionInteger(string englishName, ref OptionInteger intValue)
		{
			OptionInteger n = intValue;
			return AddOption(englishName, v =>
			{
				int x;
				if (v == null) v = HostUtils.NextWord();
				if (v != null && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out x)) n.CurrentValue = x;
			});
		}

		public CommandLineOption Option() { return m_option; }
		public int OptionIndex() { return m_option == null ? -1 : m_option.Index; }
		public string StringResult() { return m_string; }
		public Point3d Point() { return m_point; }

		public Result CommandResult()
		{
			switch (m_result)
			{
				case GetResult.Cancel: case GetResult.NoResult: return Commands.Result.Cancel;
				case GetResult.Nothing: return Commands.Result.Nothing;
				default: return Commands.Result.Success;
			}
		}

		/// <summary>Takes the next word; answers option and nothing words, else hands it to the caller.</summary>
		internal GetResult NextAnswer(out string word)
		{
			m_option = null;
			word = HostUtils.NextWord();
			if (word == null) return m_result = GetResult.Cancel;
			if (word.Length == 0 || string.Equals(word, "_Enter", StringComparison.OrdinalIgnoreCase))
				return m_result = m_acceptNothing ? GetResult.Nothing : GetResult.Cancel;
			string name = word.TrimStart('_', '-');
			string value = null;
			int eq = name.IndexOf('=');
			if (eq >= 0) { value = name.Substring(eq + 1); name = name.Substring(0, eq); }
			for (int i = 0; i < m_options.Count; i++)
			{
				if (!string.Equals(m_options[i].EnglishName, name, StringComparison.OrdinalIgnoreCase)) continue;
				m_option = m_options[i];
				if (m_setters[i] != null) m_setters[i](value);
				return m_result = GetResult.Option;
			}
			return GetResult.NoResult;
		}
	}

	public class GetString : GetBaseClass
	{
		public GetResult Get()
		{
			string w;
			GetResult r = NextAnswer(out w);
			if (r != GetResult.NoResult) return r;
			m_string = w;
			return m_result = GetResult.String;
		}
	}

	public class GetOption : GetBaseClass
	{
		/// <summary>A word that names no option cancels.</summary>
		public GetResult Get()
		{
			string w;
			GetResult r = NextAnswer(out w);
			return r != GetResult.NoResult ? r : (m_result = GetResult.Cancel);
		}
	}

	/// <summary>Points are typed as x,y,z (or x,y).</summary>
	public class GetPoint : GetBaseClass
	{
		/// <summary>
		/// These bodies are empty in this stub. In Rhino, SetBasePoint sets the base point for the
		/// pick, and DrawLineFromPoint draws a dynamic line from the given point as the cursor
		/// moves.
		/// </summary>
		public void SetBasePoint(Point3d basePoint, bool showDistanceInStatusBar) { }
		public void DrawLineFromPoint(Point3d startPoint, bool showDistanceInStatusBar) { }

		public GetResult Get()
		{
			string w;
			GetResult r = NextAnswer(out w);
			if (r != GetResult.NoResult) return r;
			string[] p = w.Split(',');
			double[] c = new double[3];
			if (p.Length < 2 || p.Length > 3) return m_result = GetResult.Cancel;
			for (int i = 0; i < p.Length; i++)
				if (!double.TryParse(p[i], NumberStyles.Float, CultureInfo.InvariantCulture, out c[i])) return m_result = GetResult.Cancel;
			m_point = new Point3d(c[0], c[1], c[2]);
			return m_result = GetResult.Point;
		}
	}

	/// <summary>
	/// Objects are typed by id; "*" takes every visible object that passes the filter. With no id
	/// given, the objects already selected are taken, unless pre-selection is off.
	/// </summary>
	public class GetObject : GetBaseClass
	{
		readonly List<ObjRef> m_objects = new List<ObjRef>();
		bool m_preselect = true;

		public GetObject() { GeometryFilter = DocObjects.ObjectType.AnyObject; }

		public DocObjects.ObjectType GeometryFilter { get; set; }
		/// <summary>
		/// This stub stores the flag but never reads it, so a typed id always gives the whole
		/// object. In Rhino, turning it on lets the user pick a subobject, such as one face or edge
		/// of a polysurface.
		/// </summary>
		public bool SubObjectSelect { get; set; }
		public void DisablePreSelect() { m_preselect = false; }
		public int ObjectCount { get { return m_objects.Count; } }
		public ObjRef Object(int index) { return m_objects[index]; }

		public GetResult Get() { return GetMultiple(1, 1); }

		/// <summary>maximumNumber 0 means no upper limit.</summary>
		public GetResult GetMultiple(int minimumNumber, int maximumNumber)
		{
			m_objects.Clear();
			RhinoDoc doc = RhinoDoc.ActiveDoc;
			int min = Math.Max(1, minimumNumber);
			if (m_preselect)
				foreach (RhinoObject o in doc.Objects.GetSelectedObjects())
					Take(o, maximumNumber);
			if (m_objects.Count < min) m_objects.Clear();
			bool typed = false;
			while (m_objects.Count == 0 || typed && HostUtils.HasWords())
			{
				if (maximumNumber > 0 && m_objects.Count >= maximumNumber) break;
				string w;
				GetResult r = NextAnswer(out w);
				if (r == GetResult.Option) return r;
				if (r != GetResult.NoResult) { if (m_objects.Count > 0) break; return r; }
				Guid id;
				if (w == "*")
				{
					foreach (RhinoObject o in doc.Objects)
						if (!o.IsHidden) Take(o, maximumNumber);
				}
				else if (Guid.TryParse(w, out id) && doc.Objects.Find(id) != null) Take(doc.Objects.Find(id), maximumNumber);
				else { HostUtils.PushBackWord(w); break; }
				typed = true;
			}
			if (m_objects.Count < min) { m_objects.Clear(); return m_result = GetResult.Cancel; }
			foreach (ObjRef r in m_objects) r.Object().Select(true);
			return m_result = GetResult.Object;
		}

		void Take(RhinoObject o, int maximumNumber)
		{
			if (maximumNumber > 0 && m_objects.Count >= maximumNumber) return;
			if (GeometryFilter != DocObjects.ObjectType.AnyObject && (GeometryFilter & FilterType(o)) == 0) return;
			if (m_objects.Exists(r => r.ObjectId == o.Id)) return;
			m_objects.Add(new ObjRef(o));
		}

		/// <summary>A Brep or extrusion also passes a surface or edge filter.</summary>
		static DocObjects.ObjectType FilterType(RhinoObject o)
		{
			DocObjects.ObjectType t = o.ObjectType;
			if (t == DocObjects.ObjectType.Brep || t == DocObjects.ObjectType.Extrusion) t |= DocObjects.ObjectType.Brep | DocObjects.ObjectType.Surface | DocObjects.ObjectType.EdgeFilter;
			return t;
		}
	}
}
