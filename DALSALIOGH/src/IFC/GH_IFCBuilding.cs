/*
 * Wraps a building and keeps a list of storey wrappers so that its bounds and preview include
 * them. Storeys enter and leave through AddStorey and RemoveStorey. CalculateBoundingBox merges
 * each storey's Boundingbox into the building's own box, and both draw methods draw every storey
 * before the building's own geometry.
 */
using System.Collections.Generic;
using System.Linq;
using Grasshopper.GUI.Gradient;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Display;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class GH_IFCBuilding : GH_IFCSpatialStructureElement
    {
        /// <summary>
        /// Holds storeys by reference in insertion order; adding one twice keeps both entries, and
        /// Remove drops only the first equal entry.
        /// </summary>
        internal List<GH_IFCBuildingStorey> storeys = new List<GH_IFCBuildingStorey>();

        public GH_IFCBuilding() { }
        internal GH_IFCBuilding(GH_IFCBuilding a) : this((IfcBuilding)a.Value) { }
        internal GH_IFCBuilding(IfcBuilding a) : base(a) { }

        internal void AddStorey(GH_IFCBuildingStorey a) { storeys.Add(a); }
        internal  void RemoveStorey(GH_IFCBuildingStorey a) { storeys.Remove(a); }

        public override BoundingBox CalculateBoundingBox()
        {
            var bbox = base.CalculateBoundingBox();
            // With valid own bounds, each valid storey box is merged in and invalid ones are
            // skipped.
            if (bbox.IsValid)
            {
                for (int i = 0; i < storeys.Count; i++)
                {
                    var sb = (storeys[i]).Boundingbox;
                    if (sb.IsValid)
                        bbox.Union(sb);
                }
                return bbox;
            }

            // With no own bounds and no storeys, the result is Unset rather than Empty.
            if (storeys.Count == 0)
                return BoundingBox.Unset;

            // Starting from Empty lets the valid storey boxes alone set the result; if none is
            // valid, Empty comes back.
            var b = BoundingBox.Empty;
            for (int i = 0; i < storeys.Count; i++)
            {
                var bb = (storeys[i]).Boundingbox;
                if (bb.IsValid)
                    b.Union(bb);
            }
            return b;
        }

        internal override void DrawVPMeshes(GH_PreviewMeshArgs args)
        {
            // Storeys are drawn in list order, then the building's own meshes through the base.
            for (int i = 0; i < storeys.Count; i++)
                storeys[i].DrawVPMeshes(args);

            base.DrawVPMeshes(args);
        }
        internal override void DrawVPWires(GH_PreviewWireArgs args)
        {
            for (int i = 0; i < storeys.Count; i++)
                storeys[i].DrawVPWires(args);

            base.DrawVPWires(args);
        }
    }
}
