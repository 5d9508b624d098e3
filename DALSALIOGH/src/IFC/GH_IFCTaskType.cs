/*
 * Wraps a task type directly as an object definition, not under the type-product base; copying
 * casts the other Value back.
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
    public class GH_IFCTaskType : GH_IFCObjectDefinition
    {
        public GH_IFCTaskType() { }
        internal GH_IFCTaskType(IfcTaskType a) : base(a) { }
        internal GH_IFCTaskType(GH_IFCTaskType a) : this((IfcTaskType)a.Value) { }
    }
}
