/*
 * Declares a hidden Grasshopper component, derived from ggGHComp, that registers seven inputs and
 * one geometry output. Its solve step only raises an error-level runtime message and sets no
 * output. Its name, nickname, description, category texts and component id come from the Txt and
 * Res lookups, and its icon comes from Res.hwb.
 */
using System;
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
	public class ggCreateCurveMemb : ggGHComp
	{
		public ggCreateCurveMemb() : base(Res.hwp + Txt.pmp( 206428), Txt.pmp( 107394), Txt.pmp( 206444), Res.hvy, 
			Res.hwr + Txt.pmp( 211652)) {}
		
		public override GH_Exposure Exposure
			{
			get { return GH_Exposure.hidden; }
			}
		/// <summary>
		/// ClearData only defers to the base class; this component keeps no extra state.
		/// </summary>
		public override void ClearData()
		{
			base.ClearData();
		}
		
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddGeometryParameter(Txt.pmp( 206349), Txt.pmp( 112340), Txt.pmp( 162331), GH_ParamAccess.item);
			pManager.AddGenericParameter(Txt.pmp( 206336), Txt.pmp( 009246), Txt.pmp( 206358), GH_ParamAccess.item);
			pManager.AddGenericParameter(Txt.pmp( 159055), Txt.pmp( 111809), Txt.pmp( 206372), GH_ParamAccess.item);
			// Number input 3 defaults to 0.0 when nothing is connected.
			pManager.AddNumberParameter(Txt.pmp( 108308), Txt.pmp( 9242), Txt.pmp( 205272), GH_ParamAccess.item, 0.0);
			pManager.AddGenericParameter(Txt.pmp( 205300), Txt.pmp( 205186), Txt.pmp( 205191), GH_ParamAccess.item);
			// Inputs 2 and 4 may be left unconnected; the other five are required.
			pManager[2].Optional = pManager[4].Optional = true;
			
			pManager.AddGenericParameter(Txt.pmp( 151538), Txt.pmp( 024079), Txt.pmp( 186767), GH_ParamAccess.item);
			pManager.AddGeometryParameter(Txt.pmp( 205204), Txt.pmp( 024079), Txt.pmp( 211535), GH_ParamAccess.item);
                }
		
		
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter(Txt.pmp( 205245), Txt.pmp( 024079), Txt.pmp( 205245), GH_ParamAccess.item);	// Curve
			}
		
		/// <summary>
		/// This is the method that actually does the work.
		/// </summary>
		/// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			// Each solve reports this error and leaves output 0 without a value.
			AddRuntimeMessage(GH_RuntimeMessageLevel.Error, Txt.pmp( 205146));
		}
		
		public override Guid ComponentGuid
		{
			get { return new Guid( Txt.pmp( 205095)); }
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
