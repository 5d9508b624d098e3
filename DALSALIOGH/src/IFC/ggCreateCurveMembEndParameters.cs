/*
 * Builds a StructuralCurveMemberEndParams value for one end of a curve member and outputs it
 * wrapped in GH_IFCCurveMembEndParams. The value is made from an optional boundary node condition,
 * a supported length and a placement plane. Every input is optional, so any missing piece stays
 * null or zero. When a plane is supplied, it becomes an IfcAxis2Placement3D in the shared
 * GHConstants.ifcModel, and the local id list used for it is handed to setData.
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
	public class ggCreateCurveMembEndParameters : ggGHComp
	{
		public ggCreateCurveMembEndParameters() : base(Res.hwp + Txt.pmp( 208490), Txt.pmp( 208511), Txt.pmp( 208501), Res.hvy, 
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
			pManager.AddGenericParameter(Txt.pmp( 208423), Txt.pmp( 9240), Txt.pmp( 207299), GH_ParamAccess.item);
			pManager.AddGenericParameter(Txt.pmp( 207336), Txt.pmp( 9246), Txt.pmp( 207350), GH_ParamAccess.item);
			pManager.AddNumberParameter(Txt.pmp( 207264), Txt.pmp( 62609), Txt.pmp( 207264), GH_ParamAccess.item, 0.0);
			pManager.AddPlaneParameter(Txt.pmp( 207287), Txt.pmp( 9242), Txt.pmp( 207287), GH_ParamAccess.item);
			// All four inputs are optional, so an end-params value is produced even with nothing
			// connected.
			pManager[0].Optional = pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = true;
                }
		
		
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGenericParameter(Txt.pmp( 207197), Txt.pmp( 24079), Txt.pmp( 205245), GH_ParamAccess.item);
		}
		
		/// <summary>
		/// This is the method that actually does the work.
		/// </summary>
		/// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			IfcBoundaryCondition appliedCondition = null;
			GH_IFCBoundaryNodeCondition nodeCondition = null;
			// The node condition is downcast to IfcBoundaryNodeCondition and stored in the broader
			// IfcBoundaryCondition variable; if input 0 gives nothing, it stays null.
			if (DA.GetData(0, ref nodeCondition))
				appliedCondition = (IfcBoundaryNodeCondition)nodeCondition.Value;

			// No input sets the additional conditions, so they are passed on as null.
			StepStringEntity additionalConditions = null;
			GH_Number supportedLength = new GH_Number(0.0);
			// If input 2 yields nothing, the preset 0.0 is kept.
			DA.GetData(2, ref supportedLength);

			GH_Plane gh_plane = null;
			IfcAxis2Placement3D placement = null;
			if (DA.GetData(3, ref gh_plane)) {
				List<int> localIds = new List<int>();
				Point3d origin = gh_plane.Value.Origin;
				// The plane is rebuilt from the input's origin, X axis and Y axis before it is
				// passed to the placement constructor.
				Plane plane = new Plane(origin, gh_plane.Value.XAxis, gh_plane.Value.YAxis);
				placement = new IfcAxis2Placement3D(GHConstants.ifcModel, plane, localIds);
				// The localIds list passed to the placement constructor goes on to setData;
				// without a plane this call is skipped.
				setData(localIds);
			}

			DA.SetData(0, new GH_IFCCurveMembEndParams ( new StructuralCurveMemberEndParams ( appliedCondition, additionalConditions, supportedLength.Value, placement ) ));
		}
		
		public override Guid ComponentGuid
		{
			get { return new Guid( Txt.pmp( 207200)); }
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
