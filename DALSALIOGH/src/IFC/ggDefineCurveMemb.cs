/*
 * Turns an IFC element into structural curve members using the settings from a
 * GH_IFCCurveMembParams input, such as the one ggCreateCurveMembParameters produces. The element
 * does the work in CreateCurveMembers, which receives each field of the params plus a localIds
 * list. The members returned are wrapped one by one as GH_IFCStructuralCurveMember for the list
 * output, and localIds is then passed to setData.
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
	public class ggDefineCurveMemb : ggGHComp
	{
		public ggDefineCurveMemb() : base(Res.hwp + Txt.pmp( 205016), Txt.pmp( 205032), Txt.pmp( 205031), Res.hvy, 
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
			pManager.AddGeometryParameter(Txt.pmp( 204928), Txt.pmp( 111775), Txt.pmp( 204974), GH_ParamAccess.item);
			pManager.AddGenericParameter(Txt.pmp( 204868), Txt.pmp( 112340), Txt.pmp( 204868), GH_ParamAccess.item);
			pManager[1].Optional = true;
                }

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter(Txt.pmp( 204908), Txt.pmp( 024079), Txt.pmp( 204908), GH_ParamAccess.list);	// Curve
                }
		
		/// <summary>
		/// This is the method that actually does the work.
		/// </summary>
		/// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			GH_IFCElement id = null;
			// Without an element, the component outputs nothing and setData is not called.
			if (DA.GetData(0, ref id)) {
				// Default params are used when input 1 is unconnected.
				StructuralCurveMemberParams p = new StructuralCurveMemberParams();
				GH_IFCCurveMembParams cmp = null;
				if (DA.GetData(1, ref cmp))
					p = cmp.Value;

				List<int> localIds = new List<int>();
				IfcElement iElement = id.Value as IfcElement;
				// The params' fields go out as separate arguments, and localIds is handed to
				// CreateCurveMembers along with them.
				List<IfcStructuralCurveMember> structuralCurveMembers = iElement.CreateCurveMembers(p.CurveType, p.Length, p.PrimaryCount, p.SecondaryCount, p.StartParams, p.EndParams, p.Points, p.Curves, (List<int>) localIds);
				
				if (structuralCurveMembers != null) {
					int count = structuralCurveMembers.Count;
									
					// A null or empty result leaves the output unset.
					if (count > 0) {
						DA.SetDataList(0, structuralCurveMembers.ConvertAll<GH_IFCStructuralCurveMember>((IfcStructuralCurveMember a) => new GH_IFCStructuralCurveMember(a)));
					}
				}
				// setData runs whatever CreateCurveMembers returned, including null.
				setData(localIds);
			}
		}
		
		public override Guid ComponentGuid
		{
			get { return new Guid( Txt.pmp( 204814)); }
		}
		
		protected override System.Drawing.Bitmap Icon
		{
			get
			{
				return Res.hwb;
			}
		}
	}
}
