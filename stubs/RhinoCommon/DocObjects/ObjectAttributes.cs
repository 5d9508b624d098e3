// Stand-in for the host API (Rhino.DocObjects.ObjectAttributes), written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Rhino.DocObjects
{
	public enum ObjectMaterialSource { MaterialFromLayer = 0, MaterialFromObject = 1, MaterialFromParent = 3 }
	public enum ObjectColorSource { ColorFromLayer = 0, ColorFromObject = 1, ColorFromMaterial = 2, ColorFromParent = 3 }

	public partial class ObjectAttributes
	{
		internal Dictionary<string, string> m_user_strings = new Dictionary<string, string>();

		public ObjectAttributes() { Name = ""; MaterialIndex = -1; }

		public string Name { get; set; }
		public int LayerIndex { get; set; }
		public Guid ObjectId { get; set; }
		public int MaterialIndex { get; set; }
		public ObjectMaterialSource MaterialSource { get; set; }
		public ObjectColorSource ColorSource { get; set; }
		public Color ObjectColor { get; set; }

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

		public ObjectAttributes Duplicate()
		{
			ObjectAttributes a = (ObjectAttributes)MemberwiseClone();
			a.m_user_strings = new Dictionary<string, string>(m_user_strings);
			return a;
		}
	}
}
