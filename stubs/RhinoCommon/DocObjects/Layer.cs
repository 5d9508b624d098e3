// Stand-in for the host API (Rhino.DocObjects.Layer), written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Rhino.DocObjects
{
	public partial class Layer : Rhino.Runtime.CommonObject
	{
		internal RhinoDoc m_doc;
		internal Dictionary<string, string> m_user_strings = new Dictionary<string, string>();

		public Layer() { Id = Guid.NewGuid(); LayerIndex = -1; Color = Color.Black; Name = ""; }

		public string Name { get; set; }
		public int LayerIndex { get; internal set; }
		public Guid Id { get; internal set; }
		public Guid ParentLayerId { get; set; }
		public Color Color { get; set; }
		public bool IsDeleted { get; internal set; }
		public override bool IsValid { get { return !IsDeleted && !string.IsNullOrEmpty(Name); } }

		/// <summary>Names from the top layer down, joined by "::".</summary>
		public string FullPath
		{
			get
			{
				if (m_doc == null || ParentLayerId == Guid.Empty) return Name;
				int p = m_doc.Layers.Find(ParentLayerId, true);
				return p < 0 ? Name : m_doc.Layers[p].FullPath + "::" + Name;
			}
		}

		public string GetUserString(string key)
		{
			string v;
			return key != null && m_user_strings.TryGetValue(key, out v) ? v : null;
		}

		public bool SetUserString(string key, string value)
		{
			if (string.IsNullOrEmpty(key)) return false;
			if (value == null) m_user_strings.Remove(key); else m_user_strings[key] = value;
			return true;
		}

		public System.Collections.Specialized.NameValueCollection GetUserStrings()
		{
			System.Collections.Specialized.NameValueCollection c = new System.Collections.Specialized.NameValueCollection();
			foreach (KeyValuePair<string, string> kv in m_user_strings) c.Add(kv.Key, kv.Value);
			return c;
		}

		/// <summary>Layers whose parent is this one; null when there are none.</summary>
		public Layer[] GetChildren()
		{
			if (m_doc == null) return null;
			List<Layer> list = new List<Layer>();
			foreach (Layer l in m_doc.Layers)
				if (!l.IsDeleted && l.ParentLayerId == Id) list.Add(l);
			return list.Count == 0 ? null : list.ToArray();
		}

		internal Layer Copy()
		{
			Layer l = (Layer)MemberwiseClone();
			l.m_user_strings = new Dictionary<string, string>(m_user_strings);
			return l;
		}
	}
}
