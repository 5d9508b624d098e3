/*
 * Grasshopper parameter for GH_IFCWall values, placed in the primary group with a fixed GUID and
 * wall icon. Its plural prompt cancels and its singular prompt returns success with the value
 * unchanged, so walls come only from connected wires or internalised data.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DALSALIO.GH.IFC
{
	public class ParamIfcWall : GH_PersistentParam<GH_IFCWall>
	{
		protected List<GH_IFCWall> m_old_options = new List<GH_IFCWall>();

		public ParamIfcWall()
			: base(new GH_InstanceDescription("IfcWall", "IfcWall", "IfcWall", "DALSALIO", "03: IfcWall"))
		{
		}

		public override Guid ComponentGuid
		{
			get
			{
				return new Guid("455f5fd3-6923-41bc-b0f9-1d2921dad84f");
			}
		}

		protected override Bitmap Icon
		{
			get
			{
				return Properties.Resources.ifcwall;
			}
		}

		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.primary;
			}
		}

		protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCWall> values)
		{
			return GH_GetterResult.cancel;
		}

		protected override GH_GetterResult Prompt_Singular(ref GH_IFCWall value)
		{
			return GH_GetterResult.success;
		}
	}
}
