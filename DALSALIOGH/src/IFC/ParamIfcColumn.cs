/*
 * Grasshopper parameter for GH_IFCColumn values, listed in the primary group of its panel and
 * identified by a fixed GUID and column icon. Its prompts open nothing: the plural one cancels and
 * the singular one returns success without setting a value, so columns arrive only by wire or
 * stored data.
 */
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DALSALIO.GH.IFC
{
	public class ParamIfcColumn : GH_PersistentParam<GH_IFCColumn>
	{
		protected List<GH_IFCColumn> m_old_options = new List<GH_IFCColumn>();

		public ParamIfcColumn()
			: base(new GH_InstanceDescription("IfcColumn", "IfcColumn", "IfcColumn", "DALSALIO", "03: IfcColumn"))
		{
		}

		public override Guid ComponentGuid
		{
			get
			{
				return new Guid("2802517e-5d35-49ef-8ad8-3a4b60a6ec54");
			}
		}

		protected override Bitmap Icon
		{
			get
			{
				return Properties.Resources.ifccolumn;
			}
		}

		public override GH_Exposure Exposure
		{
			get
			{
				return GH_Exposure.primary;
			}
		}

		protected override GH_GetterResult Prompt_Plural(ref List<GH_IFCColumn> values)
		{
			return GH_GetterResult.cancel;
		}

		protected override GH_GetterResult Prompt_Singular(ref GH_IFCColumn value)
		{
			return GH_GetterResult.success;
		}
	}
}
