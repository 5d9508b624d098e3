/*
 * Wraps a generic flow segment and chooses the most specific wrapper for a given segment. Get
 * tests the segment against four subtypes and falls back to this class; Create forwards to Get.
 */
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class GH_IFCFlowSegment : GH_IFCDistributionFlowElement
    {
        public GH_IFCFlowSegment() { }
        internal GH_IFCFlowSegment(IfcFlowSegment a) : base(a) { }
        internal GH_IFCFlowSegment(GH_IFCFlowSegment a) : this((IfcFlowSegment)a.Value) { }
        // Another name of Get.
        internal static GH_IFCFlowSegment Create(IfcFlowSegment a) { return Get(a); }

        internal static GH_IFCFlowSegment Get(IfcFlowSegment a)
        {
            // The first matching check wins, so the order matters if a segment matches more than
            // one subtype.
            var cc = a as IfcCableCarrierSegment;
            if (cc != null)
                return new GH_IFCCableCarrierSegment(cc);

            var c = a as IfcCableSegment;
            if (c != null)
                return new GH_IFCCableSegment(c);

            var dS = a as IfcDuctSegment;
            if (dS != null)
                return new GH_IFCDuctSegment(dS);

            var pS = a as IfcPipeSegment;
            if (pS != null)
                return new GH_IFCPipeSegment(pS);

            // Any other segment, including one of an unlisted subtype, gets the generic wrapper; a
            // null argument passes all four checks and also ends here.
            return new GH_IFCFlowSegment(a);
        }
    }
}
