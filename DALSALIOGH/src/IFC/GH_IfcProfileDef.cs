/*
 * Wraps a profile definition as a goo whose preview and bounding boxes come from the profile's
 * outer curve, which is computed when the wrapper is built. Without a curve, both bounding-box
 * methods fall back to the base class.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System.Drawing;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class GH_IFCProfileDef : GH_IFCGEntity, IGH_IFC_IfcResourceObjectSelectWrapper
    {
        public GH_IFCProfileDef()
        {
        }

        internal GH_IFCProfileDef(IfcProfileDef a)
            : base(a)
        {
            _crv = a.getOuterProfileCurve(true);
        }

        internal GH_IFCProfileDef(GH_IFCProfileDef a)
            : this((IfcProfileDef)a.Value)
        {
            // The chained constructor has already set _crv from the same entity; this line assigns
            // a freshly computed curve again rather than sharing the source's curve.
            _crv = ((IfcProfileDef)a.Value).getOuterProfileCurve(true);
        }

        IfcResourceObjectSelect IGH_IFC_IfcResourceObjectSelectWrapper.__IfcResourceObjectSelect { get { return Value as IfcResourceObjectSelect; } }

        internal override void DrawVPWires(GH_PreviewWireArgs args)
        {
            // Only the curve is drawn, not the base wires; with no curve nothing shows.
            if (_crv != null)
            {
                args.Pipeline.DrawCurve(_crv, args.Color);
            }
        }

        public override BoundingBox CalculateBoundingBox()
        {
        
            if (_crv != null)
                return _crv.GetBoundingBox(false);

            return base.CalculateBoundingBox();
        }

        public override BoundingBox GetBoundingBox(Transform xform)
        {

            if (_crv != null)
            {
                // Transforming a duplicate keeps the stored _crv in place.
                Curve mr = _crv.DuplicateCurve();
                mr.Transform(xform);
                return mr.GetBoundingBox(false);
            }

            return base.GetBoundingBox(xform);
        } 
    }
}
