/*
 * Wraps an IfcMaterialLayer entity as a Grasshopper goo under the material-definition wrapper. The
 * copy constructor rewraps the source's entity, so both goos refer to the same entity object.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class GH_IFCMaterialLayer : GH_IFCMaterialDefinition
    {
        // The entity name shown in messages about wrong inputs.
        internal static string NAME = "IfcMaterialLayer";
        public GH_IFCMaterialLayer()
        {
        }

        internal GH_IFCMaterialLayer(IfcMaterialLayer a)
            : base(a)
        {
        }

        internal GH_IFCMaterialLayer(GH_IFCMaterialLayer a)
            : this((IfcMaterialLayer)a.Value)
        {
        }
    }
}
