/*
 * Gathers the settings for generating structural curve members into one
 * StructuralCurveMemberParams value and outputs it wrapped in GH_IFCCurveMembParams, the type that
 * ggDefineCurveMemb reads. The curve type comes from a ParamIfcStructuralCurveTypeEnum input that
 * starts with one default item. Each of the two end inputs accepts either a full end-params value
 * or a bare boundary node condition. The geometry list is split into member curves and joint
 * points, and three integer counts and a tolerance complete the set.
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

using DALSALIO.IFC;
using DALSALIO.Forms;
using DALSALIO.Properties;
using ggGHp = DALSALIO.GH.ggGHBasic;
using Txt = DALSALIO.Localizations.ggAlpha3;
using Res = DALSALIO.Localizations.ggBeta3;

namespace DALSALIO.GH.IFC
{
	public class ggCreateCurveMembParameters : ggGHComp
	{
		public ggCreateCurveMembParameters() : base(Res.hwp + Txt.pmp( 204839), Txt.pmp( 204855), Txt.pmp( 205774), Res.hvy, 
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
			ParamIfcStructuralCurveTypeEnum p = new ParamIfcStructuralCurveTypeEnum();
			// Seeding the parameter with one default-constructed value gives input 0 data even
			// when nothing is wired in.
			p.PersistentData.Append( new GH_IfcStructuralCurveTypeEnum()	);
			pManager.AddParameter(p, Txt.pmp( 205796), Txt.pmp( 029784), Txt.pmp( 205796), GH_ParamAccess.item);
			pManager.AddGenericParameter(Txt.pmp( 205710), Txt.pmp( 9242), Txt.pmp( 205727), GH_ParamAccess.item);
			pManager.AddGenericParameter(Txt.pmp( 205648), Txt.pmp( 9240), Txt.pmp( 205665), GH_ParamAccess.item);
			pManager.AddIntegerParameter(Txt.pmp( 205626), Txt.pmp( 62609), Txt.pmp( 205626), GH_ParamAccess.item, 1);
			pManager.AddIntegerParameter(Txt.pmp( 205519), Txt.pmp( 24079), Txt.pmp( 205529), GH_ParamAccess.item, 1);
			pManager.AddIntegerParameter(Txt.pmp( 205541), Txt.pmp( 112340), Txt.pmp( 205552), GH_ParamAccess.item, 1);
			// The tolerance default is read from the active Rhino document once, when inputs are
			// registered, not at each solve.
			pManager.AddNumberParameter(Txt.pmp( 205469), Txt.pmp( 112340), Txt.pmp( 205477), GH_ParamAccess.item, Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance);
			pManager.AddGeometryParameter(Txt.pmp( 205334), Txt.pmp( 009244), Txt.pmp( 205372), GH_ParamAccess.list);
			// Inputs 1, 2 and 7, which are both end conditions and the geometry list, may stay
			// unconnected.
			pManager[1].Optional = pManager[2].Optional = pManager[7].Optional = true;
                }
		
		
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter(Txt.pmp( 208262), Txt.pmp( 112340), Txt.pmp( 208296), GH_ParamAccess.item);
		}
		
		/// <summary>
		/// This is the method that actually does the work.
		/// </summary>
		/// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			GH_IfcStructuralCurveTypeEnum curveType = new GH_IfcStructuralCurveTypeEnum();
			bool rtrn1 = DA.GetData(0, ref curveType);
			// Without a curve type, nothing is output.
			if (!rtrn1)
				return;
			
			IGH_Goo goo = null;
			// Each end starts from a default StructuralCurveMemberEndParams and is replaced or
			// filled in only from what its input provides.
			StructuralCurveMemberEndParams mp1 = new StructuralCurveMemberEndParams();
			if (DA.GetData(1, ref goo)) {
				GH_IFCCurveMembEndParams cmep = goo as GH_IFCCurveMembEndParams;
				if (cmep != null) {
					mp1 = cmep.Value;
				} else {
					// A bare boundary node condition sets only Condition on the default end params
					// and leaves the rest at their defaults.
					GH_IFCBoundaryNodeCondition bnce = goo as GH_IFCBoundaryNodeCondition;
					if (bnce != null) {
						mp1.Condition = (IfcBoundaryNodeCondition)bnce.Value;
                    			} else {
						// Any other input type only raises a warning, and this end keeps its
						// default params.
						AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, Txt.pmp( 208206));
                   			};
                    		}
			}
			StructuralCurveMemberEndParams mp2 = new StructuralCurveMemberEndParams();
			// Input 2 is handled like input 1 but for the other end; goo is reused, but it is read
			// only when GetData succeeds.
			if (DA.GetData(2, ref goo)) {
				GH_IFCCurveMembEndParams cmep = goo as GH_IFCCurveMembEndParams;
				if (cmep != null) {
					mp2 = cmep.Value;
				} else {
					GH_IFCBoundaryNodeCondition bnce = goo as GH_IFCBoundaryNodeCondition;
					if (bnce != null) {
						mp2.Condition = (IfcBoundaryNodeCondition)bnce.Value;
                    			} else {
						AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, Txt.pmp( 208233));
                   			};
                    		}
			}

			List<Point3d>  joints = new List<Point3d>();
			List<Curve> memberCurves = new List<Curve>();
			List<IGH_GeometricGoo> values = new List<IGH_GeometricGoo>();
			if (DA.GetDataList(7, values)) {
				GH_Curve gh_curve = null;
				GH_Point gh_pt = null;
				for (int i = 0; i < values.Count; i++) {
					IGH_GeometricGoo r = values[i];
					
					// Curve conversion is tried before point conversion, and Both allows secondary
					// conversions, so anything convertible to a curve counts as a member curve;
					// for example, two lines and one point give two memberCurves and one joint.
					if (GH_Convert.ToGHCurve(r, GH_Conversion.Both, ref gh_curve)) {
						// Each curve is duplicated before it is stored.
						Curve curve1 = gh_curve.Value.DuplicateCurve();
						memberCurves.Add(curve1);
					} else if (GH_Convert.ToGHPoint(r, GH_Conversion.Both, ref gh_pt)) {
						joints.Add(gh_pt.Value);
					} else {
						// A single item that is neither a curve nor a point aborts the whole solve
						// with an error and no output.
						AddRuntimeMessage(GH_RuntimeMessageLevel.Error, Txt.pmp( 208244));
						return;
					}
				}
			}
			GH_Number tolerance = new GH_Number(0.0);
			GH_Integer input4 = new GH_Integer(1);
			GH_Integer input5 = new GH_Integer(1);
			// These defaults apply only if the matching input yields no data.
			GH_Integer input3 = new GH_Integer(1);

			DA.GetData(3, ref input3);
			DA.GetData(4, ref input4);
			DA.GetData(5, ref input5);
			DA.GetData(6, ref tolerance);

			// The constructor order differs from the input order: input4, input5 and input3 are
			// passed first, then tolerance, joints and curves.
			GH_IFCCurveMembParams memberParams = new GH_IFCCurveMembParams ( new StructuralCurveMemberParams ( curveType.Value, mp1, mp2, input4.Value, input5.Value, input3.Value, tolerance.Value, joints, memberCurves ) );
			DA.SetData(0, memberParams);
		}

		public override Guid ComponentGuid
		{
			get { return new Guid( Txt.pmp( 208148)); }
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
