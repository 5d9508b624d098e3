// Stand-in for the host: answers the old SDK's (RMA.Rhino) prompts and object access from this document.
using System;
using System.Collections.Generic;
using Rhino.DocObjects;
using Rhino.Input;
using Rhino.Input.Custom;

namespace Rhino.Runtime
{
	internal class RmaHost : RMA.Rhino.IRhinoHost
	{
		public string NextWord() { return HostUtils.NextWord(); }

		public Guid[] PickObjects(string prompt, int minimumNumber, int maximumNumber)
		{
			GetObject go = new GetObject();
			go.SetCommandPrompt(prompt);
			if (go.GetMultiple(minimumNumber, maximumNumber) != GetResult.Object) return null;
			Guid[] ids = new Guid[go.ObjectCount];
			for (int i = 0; i < ids.Length; i++) ids[i] = go.Object(i).ObjectId;
			return ids;
		}

		public Dictionary<string, string> GetUserStrings(Guid objectId)
		{
			RhinoObject o = RhinoDoc.ActiveDoc.Objects.Find(objectId);
			return o == null ? null : new Dictionary<string, string>(o.Attributes.m_user_strings);
		}

		public bool SetUserStrings(Guid objectId, Dictionary<string, string> strings)
		{
			RhinoObject o = RhinoDoc.ActiveDoc.Objects.Find(objectId);
			if (o == null) return false;
			o.m_attributes.m_user_strings = new Dictionary<string, string>(strings);
			return true;
		}
	}
}
