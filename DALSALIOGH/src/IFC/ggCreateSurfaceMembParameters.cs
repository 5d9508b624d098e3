/*
 * Packs the settings for a structural surface member into a StructuralSurfaceMemberParams value
 * and outputs it wrapped in GH_IFCSurfaceMembParams, the type that ggDefineSurfaceMemb reads. The
 * surface type is entered as an integer whose description and named values come from the names of
 * IfcStructuralSurfaceTypeEnum. The value built carries an empty edge list and null as its last
 * argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;

using Rhino.Geometry;

using System.Windows.Forms;

using GH=Grasshopper;
using System.Drawing;

using IfcStructuralCurveTypeEnum = DALSALIO.IFC.IfcStructuralCurveTypeEnum;
using IfcStructuralSurfaceTypeEnum = DALSALIO.IFC.IfcStructuralSurfaceTypeEnum;

using DALSALIO.IFC;
using DALSALIO.Forms;
using DALSALIO.Properties;
using ggGHp = DALSALIO.GH.ggGHBasic;
using Txt = DALSALIO.Localizations.ggAlpha3;
using Res = DALSALIO.Localizations.ggBeta3;

namespace DALSALIO.GH.IFC
{
	public class ggCreateSurfaceMembParameters : ggGHComp
	{
		public ggCreateSurfaceMembParameters() : base(Res.hwp + Txt.pmp( 207928), Txt.pmp( 208846), Txt.pmp( 208837), Res.hvy, 
			Res.hwr + Txt.pmp( 211652)) {}
		
		public override GH_Exposure Exposure
			{
			get { return GH_Exposure.secondary; }
			}
		public override void ClearData()
		{
			base.ClearData();
		}
		
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			// The enum's names feed both the description text and the named values of the integer
			// input below.
			string[] names = Enum.GetNames(typeof(IfcStructuralSurfaceTypeEnum));

			// The surface type input defaults to integer 2.
			pManager.AddIntegerParameter(Txt.pmp( 208881), Txt.pmp( 029784), Txt.pmp( 208881) + ggGHp.EnumNamesDescription(names), GH_ParamAccess.item, 2);
			ggGHp.AddNamedValues(pManager[0] as Param_Integer, names);
			pManager.AddGenericParameter(Txt.pmp( 208796), Txt.pmp( 111775), Txt.pmp( 208796), GH_ParamAccess.list);
			pManager.AddBooleanParameter(Txt.pmp( 208818), Txt.pmp( 9246), Txt.pmp( 208719), GH_ParamAccess.item, true);
			pManager.AddIntegerParameter(Txt.pmp( 205519), Txt.pmp( 24079), Txt.pmp( 205529), GH_ParamAccess.item, 1);
			pManager.AddGenericParameter(Txt.pmp( 208762), Txt.pmp( 9240), Txt.pmp( 208653), GH_ParamAccess.item);
			pManager[1].Optional = pManager[4].Optional = true;
                }
		
		
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter(Txt.pmp( 208687), Txt.pmp( 112340), Txt.pmp( 208695), GH_ParamAccess.item);
		}
		
		/// <summary>
		/// This is the method that actually does the work.
		/// </summary>
		/// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			// SHELL is only a starting value; the cast below overwrites it.
			IfcStructuralSurfaceTypeEnum surfaceType = IfcStructuralSurfaceTypeEnum.SHELL;
			int i = 0;
			DA.GetData(0, ref i);
			try {
				// Casting an int to an enum does not check the range, so an integer outside the
				// named members passes through as an unnamed enum value.
				surfaceType = (IfcStructuralSurfaceTypeEnum) i;
                	}
			catch {
                	}
			int input3 = 1;
			bool input2 = true;
			// The output is set only when boolean input 2 yields data, which is the usual case
			// because it defaults to true.
			if (DA.GetData(2, ref input2)) {
				DA.GetData(3, ref input3);
			
				// The type, the boolean, an empty edge list, the integer from input 3 and null are
				// passed in that order.
				StructuralSurfaceMemberParams ssmp = new StructuralSurfaceMemberParams ( surfaceType, input2, new List<StructuralSurfaceMemberEdgeParams>(), input3, null);
				DA.SetData(0, new GH_IFCSurfaceMembParams ( ssmp ));
			}
                }
		
		public override Guid ComponentGuid
		{
			get { return new Guid( Txt.pmp( 208619)); }
		}
		
		protected override System.Drawing.Bitmap Icon
		{
			get
			{
				return Res.hwc;
			}
		}
	}
}
