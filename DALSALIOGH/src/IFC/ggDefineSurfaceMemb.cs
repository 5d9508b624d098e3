/*
 * Creates one structural surface member from an IFC element and optional surface member params,
 * mirroring ggDefineCurveMemb for surfaces. The element's CreateSurfaceMember receives the params'
 * type, surface properties, point count, edges and enabled flag, together with a localIds list. A
 * non-null result is output as GH_IFCStructuralSurfaceMember, and localIds is passed to setData
 * afterwards.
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
using IfcStructuralCurveTypeEnum = DALSALIO.IFC.IfcStructuralCurveTypeEnum;
using IfcStructuralSurfaceTypeEnum = DALSALIO.IFC.IfcStructuralSurfaceTypeEnum;
using ggGHp = DALSALIO.GH.ggGHBasic;
using Txt = DALSALIO.Localizations.ggAlpha3;
using Res = DALSALIO.Localizations.ggBeta3;

namespace DALSALIO.GH.IFC
{
	public class ggDefineSurfaceMemb : ggGHComp
	{
		public ggDefineSurfaceMemb() : base(Res.hwp + Txt.pmp( 208077), Txt.pmp( 208083), Txt.pmp( 208106), Res.hvy, 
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
			pManager.AddGeometryParameter(Txt.pmp( 208009), Txt.pmp( 111775), Txt.pmp( 208020), GH_ParamAccess.item);
			pManager.AddGenericParameter(Txt.pmp( 208052), Txt.pmp( 112340), Txt.pmp( 208052), GH_ParamAccess.item);
			pManager[1].Optional = true;
                }
		
		
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.AddGeometryParameter(Txt.pmp( 207954), Txt.pmp( 024079), Txt.pmp( 207993), GH_ParamAccess.item);	// Surface
		}
		
		/// <summary>
		/// This is the method that actually does the work.
		/// </summary>
		/// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			GH_IFCElement id = null;
			// Nothing happens, not even setData, unless input 0 supplies an element.
			if (DA.GetData(0, ref id)) {
				// Default params stand in when input 1 is unconnected, for example when no
				// ggCreateSurfaceMembParameters output is wired to it.
				StructuralSurfaceMemberParams p = new StructuralSurfaceMemberParams();
				GH_IFCSurfaceMembParams cmp = null;
				if (DA.GetData(1, ref cmp))
					p = cmp.Value;

				List<int> localIds = new List<int>();
				IfcElement iElement = id.Value as IfcElement;
				var partialSurface = iElement.CreateSurfaceMember(p.SurfaceType, p.SurfaceProperties, p.PointCount, p.Edges, p.IsEnabled, localIds);
				// A null result leaves the single output empty, while setData still receives
				// localIds.
				if (partialSurface != null) {
					DA.SetData(0, new GH_IFCStructuralSurfaceMember(partialSurface));
				}
				setData(localIds);
			}
		}
		
		public override Guid ComponentGuid
		{
			get { return new Guid( Txt.pmp( 207879)); }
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
