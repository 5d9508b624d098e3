/*
 * Wraps a door type together with a lining depth and lining thickness held beside it rather than
 * read from the wrapped value. The copy constructor carries both numbers across along with the
 * cast Value.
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
    public class GH_IFCDoorType : GH_IFCBuildingElementType
    {
        internal double LiningDepth, LiningThickness;

        /// <summary>
        /// Both lining values stay 0 here.
        /// </summary>
        public GH_IFCDoorType() : base() { }
        internal GH_IFCDoorType(IfcDoorType a, double depth, double thick) : base(a)
        {
            LiningDepth = depth;
            LiningThickness = thick;
        }
        internal GH_IFCDoorType(GH_IFCDoorType a) : this((DALSALIO.IFC.IfcDoorType)a.Value, a.LiningDepth, a.LiningThickness) { 
        }
    }
}
