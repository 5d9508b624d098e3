using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
    public partial class IfcProfileDef
    {
        // The profile curve, kept once built.
        internal Curve mProfileCurve;
    }

    public abstract partial class IfcElement
    {
        // The fill relations (door or window into an opening) this element takes part in.
        internal List<IfcRelFillsElement> FillsVoids = new List<IfcRelFillsElement>();
        internal List<IfcRelFillsElement> ConnectionToHost { get { return FillsVoids; } }
    }
}
