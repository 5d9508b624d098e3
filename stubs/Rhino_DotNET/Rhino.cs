// Stand-in for the Rhino 4 .NET SDK (RMA.Rhino, RMA.UI), written from the callers in this tree.
// The document and the command line belong to the newer API's stand-in, which plugs itself in
// as RhUtil.Host.
using System;
using System.Collections.Generic;

namespace RMA.Rhino
{
	/// <summary>What these types need from the host: prompt words, picked objects, user strings.</summary>
	public interface IRhinoHost
	{
		string NextWord();
		Guid[] PickObjects(string prompt, int minimumNumber, int maximumNumber);
		Dictionary<string, string> GetUserStrings(Guid objectId);
		bool SetUserStrings(Guid objectId, Dictionary<string, string> strings);
	}

	public static class RhUtil
	{
		public static IRhinoHost Host { get; set; }
		static readonly MRhinoApp s_app = new MRhinoApp();
		public static MRhinoApp RhinoApp() { return s_app; }
	}

	public class MRhinoApp
	{
		readonly MRhinoDoc m_doc = new MRhinoDoc();
		public MRhinoDoc ActiveDoc() { return m_doc; }
	}

	public class MRhinoDoc
	{
		public bool ModifyObjectAttributes(MRhinoObjRef objref, MRhinoObjectAttributes newAttributes)
		{
			// Only the user strings are handed to the host, and the other attributes are dropped,
			// unlike Rhino, which applies them all. Without a host it returns false.
			return objref != null && newAttributes != null && RhUtil.Host != null && RhUtil.Host.SetUserStrings(objref.m_id, new Dictionary<string, string>(newAttributes.m_strings));
		}
	}

	public class IRhinoCommand
	{
		public enum result { success = 0, cancel = 1, nothing = 2, failure = 3 }
	}

	public class IRhinoGet
	{
		public enum result { no_result = 0, cancel = 1, nothing = 2, option = 3, number = 4, point = 6, @string = 10, @object = 12 }
	}

	public class MRhinoObjectAttributes
	{
		internal Dictionary<string, string> m_strings = new Dictionary<string, string>();

		public MRhinoObjectAttributes() { }
		public MRhinoObjectAttributes(MRhinoObjectAttributes src) { m_strings = new Dictionary<string, string>(src.m_strings); }

		public bool GetUserString(string key, ref string value)
		{
			string v;
			if (key == null || !m_strings.TryGetValue(key, out v)) return false;
			value = v;
			return true;
		}

		public bool SetUserString(string key, string value)
		{
			if (string.IsNullOrEmpty(key)) return false;
			if (value == null) m_strings.Remove(key); else m_strings[key] = value;
			return true;
		}
	}

	public class MRhinoObject
	{
		internal Guid m_id;
		internal MRhinoObject(Guid id) { m_id = id; }

		public MRhinoObjectAttributes Attributes()
		{
			MRhinoObjectAttributes a = new MRhinoObjectAttributes();
			// Each call fills a fresh copy with the user strings alone; Rhino returns the object's
			// own full attributes.
			Dictionary<string, string> s = RhUtil.Host == null ? null : RhUtil.Host.GetUserStrings(m_id);
			if (s != null) a.m_strings = s;
			return a;
		}
	}

	public class MRhinoObjRef
	{
		internal Guid m_id;
		internal MRhinoObjRef(Guid id) { m_id = id; }
		public MRhinoObject Object() { return new MRhinoObject(m_id); }
	}

	public class MRhinoCommandOptionName
	{
		internal string m_name;
		public MRhinoCommandOptionName(string englishName) { m_name = englishName; }
	}

	public class MRhinoCommandOptionValue
	{
		internal string m_value;
		public MRhinoCommandOptionValue(string englishValue) { m_value = englishValue; }
	}

	public class IRhinoCommandOption
	{
		public int m_option_index;
		public int m_list_option_current;
	}

	public class MRhinoGet
	{
		protected IRhinoGet.result m_result = IRhinoGet.result.no_result;
		protected string m_prompt;

		public void SetCommandPrompt(string prompt) { m_prompt = prompt; }

		public IRhinoCommand.result CommandResult()
		{
			switch (m_result)
			{
				case IRhinoGet.result.no_result: case IRhinoGet.result.cancel: return IRhinoCommand.result.cancel;
				case IRhinoGet.result.nothing: return IRhinoCommand.result.nothing;
				default: return IRhinoCommand.result.success;
			}
		}
	}

	/// <summary>
	/// Options answered by a word "Name=Value" or "Name" followed by "Value" (a value's name or
	/// its number); an empty word or "_Enter" answers nothing when that is accepted.
	/// </summary>
	public class MRhinoGetOption : MRhinoGet
	{
		readonly List<string> m_names = new List<string>();
		readonly List<MRhinoCommandOptionValue[]> m_values = new List<MRhinoCommandOptionValue[]>();
		bool m_acceptNothing;
		IRhinoCommandOption m_option;

		public int AddCommandOptionList(MRhinoCommandOptionName optionName, MRhinoCommandOptionValue[] listValues, int listCurrentIndex)
		{
			// listCurrentIndex is ignored here, unlike Rhino, which shows it as the option's
			// current value.
			m_names.Add(optionName.m_name);
			m_values.Add(listValues);
			return m_names.Count;
		}

		public void AcceptNothing() { AcceptNothing(true); }
		public void AcceptNothing(bool enable) { m_acceptNothing = enable; }
		public IRhinoCommandOption Option() { return m_option; }

		public IRhinoGet.result GetOption()
		{
			m_option = null;
			// Rhino waits for the user at the command line; here the answer is the host's next
			// word, and having no host or no word left cancels.
			string w = RhUtil.Host == null ? null : RhUtil.Host.NextWord();
			if (w == null) return m_result = IRhinoGet.result.cancel;
			if (w.Length == 0 || string.Equals(w, "_Enter", StringComparison.OrdinalIgnoreCase))
				return m_result = m_acceptNothing ? IRhinoGet.result.nothing : IRhinoGet.result.cancel;
			string name = w.TrimStart('_', '-'), value = null;
			int eq = name.IndexOf('=');
			if (eq >= 0) { value = name.Substring(eq + 1); name = name.Substring(0, eq); }
			int oi = m_names.FindIndex(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
			if (oi < 0) return m_result = IRhinoGet.result.cancel;
			if (value == null) value = RhUtil.Host.NextWord();
			int vi = -1;
			MRhinoCommandOptionValue[] vals = m_values[oi];
			for (int i = 0; value != null && i < vals.Length; i++)
				if (string.Equals(vals[i].m_value, value.TrimStart('_'), StringComparison.OrdinalIgnoreCase)) vi = i;
			if (vi < 0 && value != null && (!int.TryParse(value, out vi) || vi >= vals.Length)) vi = -1;
			if (vi < 0) return m_result = IRhinoGet.result.cancel;
			m_option = new IRhinoCommandOption();
			m_option.m_option_index = oi + 1;
			m_option.m_list_option_current = vi;
			return m_result = IRhinoGet.result.option;
		}
	}

	public class MRhinoGetObject : MRhinoGet
	{
		readonly List<Guid> m_ids = new List<Guid>();

		public IRhinoGet.result GetObjects(int minimumNumber, int maximumNumber)
		{
			m_ids.Clear();
			// Rhino lets the user pick objects interactively; here the host supplies the ids, and
			// an empty answer cancels.
			Guid[] ids = RhUtil.Host == null ? null : RhUtil.Host.PickObjects(m_prompt, minimumNumber, maximumNumber);
			if (ids == null || ids.Length == 0) return m_result = IRhinoGet.result.cancel;
			m_ids.AddRange(ids);
			return m_result = IRhinoGet.result.@object;
		}

		public int ObjectCount() { return m_ids.Count; }
		public MRhinoObjRef Object(int index) { return new MRhinoObjRef(m_ids[index]); }
	}
}

namespace RMA.UI
{
	/// <summary>A docking bar of the old SDK; the stand-in shows none.</summary>
	public class MRhinoUiDockBar
	{
	}
}
