/*
 * Builds a bend-style IfcPipeFittingType from a diameter and an angle, together with an optional
 * material and text attributes. The type is created in the shared GHConstants.ifcModel. Its Guid
 * comes from getGuid applied to the required GUID text. The collected entity ids go to setData,
 * and the type is output wrapped as GH_IFCPipeFittingType.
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
    public class ggCreateIFCPipeFittingTypeBend : ggGuidComp
    {
        public ggCreateIFCPipeFittingTypeBend() : base(PluginInfo.NamePrefix + "Pipe", "TypeBend", "CreateIfcPipeFittingTypeBend", PluginInfo.Category, PluginInfo.SubCategory + "01_Coding") { Hidden = true; }
        public override GH_Exposure Exposure { get { return GH_Exposure.tertiary; } }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddNumberParameter("Diameter", "D", "Diameter", GH_ParamAccess.item);
            // The angle defaults to Math.PI / 2 (about 1.5708), so the component solves without a
            // connected angle.
            pManager.AddNumberParameter("Angle", "A", "Angle", GH_ParamAccess.item, (Math.PI / 2));

            pManager.AddGenericParameter("Material", "M", "Material", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "N", "Name", GH_ParamAccess.item, "");

            // GUID has no default and is not marked optional, so it must be supplied.
            pManager.AddTextParameter("GUID", "GUID", "GUID", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "D", "Description", GH_ParamAccess.item, "");

            pManager.AddTextParameter("Tag", "T", "Tag", GH_ParamAccess.item, "");

            // Marks Material (2), Name (3), Description (5) and Tag (6) optional; Diameter (0),
            // Angle (1) and GUID (4) remain required.
            pManager[2].Optional = pManager[3].Optional = pManager[5].Optional = pManager[6].Optional = true;
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("PipeFittingType", "PF", "PipeFittingType", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_Number ghdia = null;
            GH_Number ghang = null;
            // Diameter and angle are both needed; since the angle has a default, a missing
            // diameter is the usual reason for an empty output.
            if ((!DA.GetData(0, ref ghdia) || !DA.GetData(1, ref ghang))) return;

            GH_IFCMaterial ghmat = null;
            IfcMaterial EntityMat = null;
            // Material is optional; when absent, MaterialSelect is set to null.
            if ((DA.GetData(2, ref ghmat)))
            {
                EntityMat = (IfcMaterial)ghmat.Value;
            }

            // The strings start empty so optional inputs that return no data still give defined
            // values to the initializer.
            string GH_Name = "";
            string GUID = "";
            string Description = "";
            string Tag = "";

            DA.GetData(3, ref GH_Name);
            // A missing GUID stops the solve, leaving the output empty.
            if ((!DA.GetData(4, ref GUID))) { return; }
            DA.GetData(5, ref Description);
            DA.GetData(6, ref Tag);

            List<int> entityIds = new List<int>();

            // Diameter and angle go to the constructor as plain doubles; Guid, Description, Tag
            // and MaterialSelect are set afterwards by the initializer.
            GH_IFCPipeFittingType ghTypbend = new GH_IFCPipeFittingType(
                new IfcPipeFittingType(GHConstants.ifcModel, GH_Name, ghdia.Value, ghang.Value, entityIds)
                {
                    Guid = getGuid(GUID),
                    Description = Description,
                    Tag = Tag,

                    MaterialSelect = EntityMat
                }
              );

            // The ids gathered during construction are passed to setData before the type is
            // output.
            setData(entityIds);
            DA.SetData(0, ghTypbend);
        }

        public override Guid ComponentGuid { get { return new Guid("f42a55fc-fe1f-11e4-b3fd-b5b1e7e66167"); } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.qfa; } }
    }
}
