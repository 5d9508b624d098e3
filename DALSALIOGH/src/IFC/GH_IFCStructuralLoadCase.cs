/*
 * Wraps a structural load case as a group with no extra behaviour; the copy constructor casts the
 * other wrapper's Value back to a load case.
 */
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.DocObjects;
using Rhino.Display;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class GH_IFCStructuralLoadCase : GH_IFCGroup
    {
        public GH_IFCStructuralLoadCase() { }
        internal GH_IFCStructuralLoadCase(IfcStructuralLoadCase a) : base(a) { }
        internal GH_IFCStructuralLoadCase(GH_IFCStructuralLoadCase a) : this((DALSALIO.IFC.IfcStructuralLoadCase)a.Value) { }
    }
}
