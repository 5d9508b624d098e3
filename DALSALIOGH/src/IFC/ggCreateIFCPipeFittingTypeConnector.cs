/*
 * Builds one IfcPipeFittingType of the CONNECTOR kind from optional material and text inputs plus
 * a required GUID string, and outputs it wrapped for Grasshopper. SolveInstance reads the inputs
 * in index order and stops before building anything if the GUID is missing. The type is created in
 * GHConstants.ifcModel with a fresh entityIds list, and that list goes to setData before the
 * output is set.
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
using DALSALIO.Forms;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Builds an IfcPipeFittingType with the CONNECTOR predefined kind; only the GUID input is
    /// required.
    /// </summary>
    public class ggCreateIFCPipeFittingTypeConnector : ggGuidComp
    {
        public ggCreateIFCPipeFittingTypeConnector() : base(PluginInfo.NamePrefix + "Pipe", "TypeConnector", "CreateIfcPipeFittingTypeConnector", PluginInfo.Category, PluginInfo.SubCategory + "01_Coding") { Hidden = true; }
        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary; } }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // The registration order fixes the indices 0 to 4 that SolveInstance reads, so
            // reordering inputs means changing every GetData index.
            pManager.AddGenericParameter("Material", "M", "Material", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "N", "Name", GH_ParamAccess.item, "");

            // Unlike the neighbouring text inputs, GUID has no default value, so DA.GetData(2)
            // fails when nothing is connected.
            pManager.AddTextParameter("GUID", "GUID", "GUID", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "D", "Description", GH_ParamAccess.item, "");

            pManager.AddTextParameter("Tag", "T", "Tag", GH_ParamAccess.item, "");

            // Material, Name, Description and Tag are optional; Name, Description and Tag fall
            // back to empty strings.
            pManager[0].Optional = pManager[1].Optional = true;
            pManager[3].Optional = pManager[4].Optional = true;
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("PipeFittingType", "PF", "PipeFittingType", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCMaterial ghmat = null;
            IfcMaterial EntityMat = null;
            // With no material connected, EntityMat stays null and the type carries no material.
            if ((DA.GetData(0, ref ghmat)))
            {
                // The direct cast throws InvalidCastException if the wrapped value is not an
                // IfcMaterial.
                EntityMat = (IfcMaterial)ghmat.Value;
            }

            string GH_Name = "";
            string GUID = "";
            string Description = "";
            string Tag = "";

            // The return value is ignored, so an empty Name input keeps the empty-string default.
            DA.GetData(1, ref GH_Name);
            // Without a GUID string nothing is emitted; that string gives the type's Guid below.
            if ((!DA.GetData(2, ref GUID))) return;
            DA.GetData(3, ref Description);
            DA.GetData(4, ref Tag);

            List<int> entityIds = new List<int>();

            // The object initializer runs after the constructor, so Guid, Description, Tag and
            // MaterialSelect replace any values the constructor assigned.
            GH_IFCPipeFittingType ghTypbend = new GH_IFCPipeFittingType(
                  new IfcPipeFittingType(GHConstants.ifcModel, GH_Name, IfcPipeFittingTypeEnum.CONNECTOR, entityIds)
                  {
                      Guid = getGuid(GUID),
                      Description = Description,
                      Tag = Tag,

                      MaterialSelect = EntityMat
                  }
                );

            // setData receives the same list that was passed to the constructor, so it must run
            // after the type is built.
            setData(entityIds);
            DA.SetData(0, ghTypbend);
        }

        public override Guid ComponentGuid { get { return new Guid("f42a6960-fe1f-11e4-b3fd-837d74252d53"); } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.qfa; } }
    }
}
