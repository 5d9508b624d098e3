/*
 * Builds an IfcPipeFittingType from a predefined-type enum and a single representation map,
 * together with an optional material and text attributes including ElementType. The enum comes
 * from a ParamIfcPipeFittingType that is given one default value at registration, so the component
 * solves even when that input is unconnected and the parameter's menu can show the stored value.
 * The type is created in GHConstants.ifcModel with its Guid taken from getGuid applied to the
 * required GUID text. The collected ids go to setData, and the type is output as
 * GH_IFCPipeFittingType.
 */
using System;
using System.Linq;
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
    public class ggCreateIFCPipeFittingTypeSS : ggGuidComp
    {
        public ggCreateIFCPipeFittingTypeSS() : base(PluginInfo.NamePrefix + "Pipe", "Type", "CreateIfcPipeFittingTypeSS", PluginInfo.Category, PluginInfo.SubCategory + "01_Coding") { Hidden = true; }
        public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            ParamIfcPipeFittingType PredefinedType = new ParamIfcPipeFittingType();
            // One default value is stored so the parameter always yields data. Because exactly one
            // value is held, its menu panel starts from that value instead of index 0.
            PredefinedType.PersistentData.Append(new GH_IFCPipeFittingTypeEnum());
            pManager.AddParameter(PredefinedType, "PredefinedType", "PT", "PredefinedType", GH_ParamAccess.item);

            pManager.AddGenericParameter("RepresentationSketch", "Rep", "RepresentationSketch", GH_ParamAccess.item);
            pManager.AddGenericParameter("Material", "M", "Material", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "N", "Name", GH_ParamAccess.item, "");

            pManager.AddTextParameter("GUID", "GUID", "GUID", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "D", "Description", GH_ParamAccess.item, "");

            pManager.AddTextParameter("Tag", "T", "Tag", GH_ParamAccess.item, "");
            pManager.AddTextParameter("ElementType", "ElementType", "ElementType", GH_ParamAccess.item, "");

            // Marks Material (2), Name (3), Description (5), Tag (6) and ElementType (7) optional;
            // PredefinedType (0), RepresentationSketch (1) and GUID (4) remain required.
            pManager[2].Optional = pManager[3].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("PipeFittingType", "PF", "PipeFittingType", GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            GH_IFCPipeFittingTypeEnum PredefinedType = new GH_IFCPipeFittingTypeEnum();
            // This fails only if the stored value was removed, for example by Escape in the
            // parameter's menu or by an empty upstream connection.
            if ((!DA.GetData(0, ref PredefinedType))) return;

            GH_IFCRepresentationMap rep = null;
            // The representation map is required, since it becomes the type's only
            // RepresentationMaps entry.
            if ((!DA.GetData(1, ref rep))) return;

            GH_IFCMaterial ghmat = null;
            IfcMaterial EntityMat = null;
            // Material is optional; when absent, MaterialSelect is null.
            if ((DA.GetData(2, ref ghmat)))
            {
                EntityMat = (IfcMaterial)ghmat.Value;
            }

            List<int> entityIds = new List<int>();

            string GH_Name = "";
            string GUID = "";
            string Description = "";
            string Tag = "";
            string ElementType = "";

            DA.GetData(3, ref GH_Name);
            // A missing GUID stops the solve, leaving the output empty.
            if ((!DA.GetData(4, ref GUID))) { return; }
            DA.GetData(5, ref Description);
            DA.GetData(6, ref Tag);
            DA.GetData(7, ref ElementType);

            // Only the enum and name go to the constructor; the remaining attributes, including a
            // one-element RepresentationMaps list holding the cast map, are set by the
            // initializer.
            GH_IFCPipeFittingType ghTypbend = new GH_IFCPipeFittingType(
                new IfcPipeFittingType(GHConstants.ifcModel, GH_Name, PredefinedType.Value, entityIds)
                {
                    Guid = getGuid(GUID),
                    Description = Description,
                    Tag = Tag,
                    ElementType = ElementType,

                    MaterialSelect = EntityMat,
                    RepresentationMaps = new List<IfcRepresentationMap>() { (IfcRepresentationMap)rep.Value }
                }
              );

            // The ids gathered during construction are passed to setData before the type is
            // output.
            setData(entityIds);
            DA.SetData(0, ghTypbend);
        }

        public override Guid ComponentGuid { get { return new Guid("b17ee2a2-0c28-11e5-abc1-8b5650629206"); } }
        protected override System.Drawing.Bitmap Icon { get { return Properties.Resources.qfa; } }
    }
}
