/*
 * Wraps a project together with lists of site and building wrappers. Drawing visits every site,
 * each of which draws its own buildings and their storeys, and then the project's own geometry
 * through the base. These draw methods never iterate the buildings list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper;
using Grasshopper.GUI.Gradient;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class GH_IFCProject : GH_IFCContext
    {
        internal List<GH_IFCSite> sites = new List<GH_IFCSite>();
        internal List<GH_IFCBuilding> buildings = new List<GH_IFCBuilding>();

        public GH_IFCProject() { }
        public GH_IFCProject(IfcProject p)
            : base(p)
        { }
        internal GH_IFCProject(GH_IFCProject a)
            : this((DALSALIO.IFC.IfcProject)a.Value)
        { }

        internal override void DrawVPMeshes(GH_PreviewMeshArgs args)
        {
            // Sites are drawn in list order before the base draw runs; an empty list draws only
            // the project itself.
            foreach (var s in sites)
                s.DrawVPMeshes(args);

            base.DrawVPMeshes(args);
        }
        internal override void DrawVPWires(GH_PreviewWireArgs args)
        {
            foreach (var s in sites)
                s.DrawVPWires(args);

            base.DrawVPWires(args);
        }
    }
}
