/*
 * Creates a pipe fitting that joins two pipe segments, using a pipe fitting type as the factory.
 * The type's CreateDistributionElement receives the first segment's SourcePort, the second
 * segment's SinkPort and the first segment's distribution system. The result is output as
 * GH_IFCElement, and the collected entity ids go to setData. Despite their names, the
 * Representation and Placement inputs carry the two segments.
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
    public class ggCreateIFCFittingElement : ggGuidComp
    {
        public ggCreateIFCFittingElement() : base(PluginInfo.NamePrefix + "Pipe", "Element", "CreateIfcFittingElement", PluginInfo.Category, PluginInfo.SubCategory + "01_Coding") { Hidden = true; }
        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary; } }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddGenericParameter("ElementParams", "Par", "Element参数", GH_ParamAccess.item);
            pManager.AddGenericParameter("Type", "TY", "Type", GH_ParamAccess.item);

            pManager.AddGeometryParameter("Representation", "Rep", "Representation", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Placement", "Pl", "Placement", GH_ParamAccess.item);

            // Only ElementParams is optional; the type and both segments are required.
            pManager[0].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Element", "E", "Element", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCElemParams elemParams = new GH_IFCElemParams();
            // When ElementParams is unconnected, the default instance's Tag is filled with a GUID
            // string from getGuid.
            if ((!DA.GetData(0, ref elemParams)))
            {
                elemParams.Value.Tag = getGuid("").ToString();
            }

            GH_IFCPipeFittingType connType = null;
            // A pipe fitting type is required; without it nothing is output.
            if ((!DA.GetData(1, ref connType))) return;

            GH_IFCPipeSegment ghElement1 = null;
            GH_IFCPipeSegment ghElement2 = null;

            // Inputs 2 and 3 are read as pipe segments, so their order decides which end supplies
            // the source port and which supplies the sink port.
            if ((!DA.GetData(2, ref ghElement1) || !DA.GetData(3, ref ghElement2))) return;
            IfcPipeSegment oElement1 = ghElement1.Value as IfcPipeSegment;
            IfcPipeSegment oElement2 = ghElement2.Value as IfcPipeSegment;

            IfcPipeFittingType ifctypconn = connType.Value as IfcPipeFittingType;

            List<int> entityIds = new List<int>();

            // The distribution system comes from the first segment only; the second segment adds
            // just its sink port.
            IfcPipeFitting item = ifctypconn.CreateDistributionElement(oElement1.SourcePort, oElement2.SinkPort,
                oElement1.getDistributionSystem(), entityIds) as IfcPipeFitting;

            // The fitting is output first and the ids collected by CreateDistributionElement are
            // passed to setData afterwards.
            DA.SetData(0, new GH_IFCElement(item));
            setData(entityIds);
        }

        public override Guid ComponentGuid { get { return new Guid("e07abe62-fe1f-11e4-b3fd-4f65af1d0c0b"); } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.qfa; } }
    }
}
