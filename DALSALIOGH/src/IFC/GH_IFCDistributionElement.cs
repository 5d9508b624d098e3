/*
 * Wraps a distribution element as an element; the flow-element wrapper and its segment wrappers
 * derive from it.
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
    public class GH_IFCDistributionElement : GH_IFCElement
    {
        public GH_IFCDistributionElement() { }
        internal GH_IFCDistributionElement(IfcDistributionElement a) : base(a) { }
        internal GH_IFCDistributionElement(GH_IFCDistributionElement a) : this((DALSALIO.IFC.IfcDistributionElement)a.Value) { }
        /// <summary>
        /// Always returns a plain distribution-element wrapper typed as GH_IFCElement, whatever
        /// subtype the argument has.
        /// </summary>
        internal static GH_IFCElement Get(IfcDistributionElement a)
        {
            return new GH_IFCDistributionElement(a);
        }
    }
}
