// Stand-in for the host API (Rhino.Runtime.CommonObject), written from the callers in this tree.
using System;

namespace Rhino.Runtime
{
	[Serializable]
	public partial class CommonObject
	{
		public bool IsValidWithLog(out string log)
		{
			bool ok = IsValid;
			log = ok ? "" : GetType().Name + " is not valid.";
			return ok;
		}
	}
}
