/*
 * Grasshopper parameter that stores GH_IFCBeam values and appears in the primary group of its
 * panel under a fixed GUID and icon. Its plural prompt always cancels and its singular prompt
 * reports success without assigning a value, so beams come only from wires or stored data.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DALSALIO.GH.IFC
{
	public class ParamIfcBeam : GH_PersistentParam<GH_IFCBeam>
	{
		protected List<GH_IFCBeam> m_old_options = new List<GH_IFCBeam>();

		public ParamIfcBeam()
			: base(new GH_InstanceDescription("IfcBeam", "IfcBeam", "IfcBeam", "DALSALIO", "03: IfcBeam"))
		{
		}

		public override Guid ComponentGuid
		{
			get
			{
				return new Guid("489ae31b-aaca-40a8-b191-d6b02478d85c");
			}
		}

		protected override Bitmap Icon
		{
			get
			{
				return Properties.Resources.ifcbeam;
			}
		}

		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.primary;
			}
		}

		protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCBeam> values)
		{
			return GH_GetterResult.cancel;
		}

		protected override GH_GetterResult Prompt_Singular(ref GH_IFCBeam value)
		{
			return GH_GetterResult.success;
		}
	}
}
