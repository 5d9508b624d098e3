/*
 * Two Grasshopper components wrap IFC entities built from upstream IFC items. One gathers a list
 * of IFC faces into an IfcConnectedFaceSet. The other joins a start and end vertex with a
 * two-point IfcPolyline and wraps it in an IfcEdgeCurve bounded by the same two vertices. In both,
 * a fresh integer list is shared with every IFC constructor called in SolveInstance and is then
 * given to setData after the output is set, so each solve starts from an empty list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Rhino.Geometry;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;
using DALSALIO.DALSALIORhino;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCConnectedFaceSetFaces : ggGHComp
    {
        public ggCreateIFCConnectedFaceSetFaces()
            : base(ggGH.mComponentPrefix + "IFCConnectedFaceSetFaces", "ggIFCCFSF", "ggIFC構成要素を作成します。: [IfcSweptAreaSolid]",
                   ggGH.mCategoryName, ggGH.mSubCategoryPrefix + "ggIFCに設定する値を作る")
        { }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.quinary; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("IfcFaceList", "IfcFaceList", "IfcFaceList", GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("ConnectedFaceSet", "ConnectedFaceSet", "ConnectedFaceSet", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            List<GH_IFCFace> gFaces = new List<GH_IFCFace>();

            // If the list input can't be read, the output stays empty. Each item's Value must be
            // an IfcFace, or the cast inside ConvertAll throws.
            if (!DA.GetDataList(0, gFaces)) return;

            List<int> iComponentID = new List<int>();

            IfcConnectedFaceSet gCFS = new IfcConnectedFaceSet(gFaces.ConvertAll(a => (IfcFace)a.Value), iComponentID);

            GH_IFCConnectedFaceSet gCFSGoo = new GH_IFCConnectedFaceSet(gCFS);

            DA.SetData(0, gCFSGoo);
            setData(iComponentID);
        }

        /// <summary>
        /// Grasshopper finds this component in saved definitions by this GUID, so the value has to
        /// stay fixed.
        /// </summary>
        public override Guid ComponentGuid { get { return new Guid("9AA37C47-74AB-4F5F-BB07-B042B5AACD58"); } }

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.qfi; }
        }
    }

    public class ggCreateIFCEdge : ggGHComp
    {
        public ggCreateIFCEdge()
            : base(ggGH.mComponentPrefix + "IFCEdge", "prireVikEdge", "ggIFC構成要素を作成します。: [IfcSweptAreaSolid]",
                   ggGH.mCategoryName, ggGH.mSubCategoryPrefix + "ggIFCに設定する値を作る")
        { }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.quinary; }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Vertex Start", "Start", "Vertex Start", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Vertex End", "End", "Vertex End", GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Edge", "Edge", "Edge", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCVertex gVertStart = null;
            GH_IFCVertex gVertEnd = null;
            // Both vertices are required; with either one missing, the solve ends before any IFC
            // entity is created.
            if (!DA.GetData(0, ref gVertStart) || !DA.GetData(1, ref gVertEnd)) return;

            List<int> iComponentID = new List<int>();

            // Each vertex must wrap an IfcVertexPoint whose VertexIfcPoint is an
            // IfcCartesianPoint, otherwise these casts throw InvalidCastException.
            IfcVertexPoint gVPs = (IfcVertexPoint)gVertStart.Value;
            IfcVertexPoint gVPe = (IfcVertexPoint)gVertEnd.Value;

            // The edge geometry is a straight two-point polyline, so the edge runs straight from
            // the start vertex to the end vertex.
            IfcPolyline gPLine = new IfcPolyline((IfcCartesianPoint)gVPs.VertexIfcPoint, (IfcCartesianPoint)gVPe.VertexIfcPoint, iComponentID);

            DA.SetData(0, new GH_IFCEdgeCurve(new IfcEdgeCurve(gPLine, gVPs, gVPe, iComponentID)));

            setData(iComponentID);
        }

        public override Guid ComponentGuid { get { return new Guid("448E4476-11F6-4A7E-9286-E2D1E4BAC654"); } }

        protected override System.Drawing.Bitmap Icon
        {
            get { return DALSALIO.Properties.Resources.qdu; }
        }
    }
}
