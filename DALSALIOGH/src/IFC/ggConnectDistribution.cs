/*
 * Links two distribution flow elements by building an IfcRelConnectsPorts from the first element's
 * source port to the second element's destination port. The relation is output wrapped in
 * GH_IFCEntity, and the ids collected during construction go to the base class through setData.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;

using Rhino;
using Rhino.Geometry;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggConnectDistribution : ggGuidComp
    {
        public ggConnectDistribution() : base(PluginInfo.NamePrefix + "Pipe", "Connect", "ConnectDistribution", PluginInfo.Category, PluginInfo.SubCategory + "01_Coding") { Hidden = true; }
        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary; } }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGeometryParameter("Element1", "E1", "Element1", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Element2", "E2", "Element2", GH_ParamAccess.item);
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("Connection", "C", "Connection", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCDistributionFlowElement ghElement1 = null;
            GH_IFCDistributionFlowElement ghElement2 = null;
            // Both elements are required; if either input has no data, no connection is produced.
            if ((!DA.GetData(0, ref ghElement1) || !DA.GetData(1, ref ghElement2))) return;

            IfcDistributionFlowElement oelement1 = ghElement1.Value as IfcDistributionFlowElement;
            IfcDistributionFlowElement oelement2 = ghElement2.Value as IfcDistributionFlowElement;

            // No relation is made unless the first element has a source port and the second has a
            // destination port; the output then stays empty.
            if ((oelement1.PortSrc == null)) return;
            if ((oelement2.PortDst == null)) return;

            // Passed to the IfcRelConnectsPorts constructor and afterwards handed to setData.
            List<int> entityIds = new List<int>();

            // Direction matters: PortSrc of E1 and PortDst of E2. Swapping the inputs reverses the
            // connection or makes it fail the port checks above.
            IfcRelConnectsPorts conn = new IfcRelConnectsPorts(oelement1.PortSrc, oelement2.PortDst, null, entityIds);

            // The output is set before setData receives the ids.
            DA.SetData(0, new GH_IFCEntity(conn));
            setData(entityIds);
        }

        public override Guid ComponentGuid { get { return new Guid("c29d6750-fe1b-11e4-b3fd-9b2b0916f01e"); } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.qfa; } }
    }
}
