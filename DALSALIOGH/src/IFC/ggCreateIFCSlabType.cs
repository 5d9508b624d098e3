/*
 * Builds an IfcSlabType from a predefined-type enum, a material layer input and identifying text.
 * SolveInstance reads Name and Description first and the material at index 1 next. It reads Global
 * ID, Tag and Predefined Type only after input 1 has been accepted as either a layer set or a
 * single layer. A single layer is wrapped into a new IfcMaterialLayerSet that takes the Name and
 * Description inputs, and that set, the slab type and the setData call all share one entityIds
 * list.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCSlabType : ggGuidComp
    {
        public ggCreateIFCSlabType()
            : base("prireVikSlabType", "prireVikSlabType", "Create IFC Slab Type.\nCreate a IFC Slab Type", "prireVik", "IfcDefine")
        {
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.secondary;
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            ParamIfcSlabType gH_Param = new ParamIfcSlabType();
            // The default enum in persistent data gives input 0 a value when nothing is wired to
            // it.
            gH_Param.PersistentData.Append(new GH_IFCSlabTypeEnum());
            pManager.AddParameter(gH_Param, "IFC Slab Type", "IFC Slab Type", "IFC Slab Type", GH_ParamAccess.item);
            pManager.AddGenericParameter("Material or MaterialLayerSet", "Material or MaterialLayerSet", "Material or MaterialLayerSet", GH_ParamAccess.item);
            pManager.AddTextParameter("Name", "Name", "", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Global ID", "Global ID", "", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Description", "", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Tag", "Tag", "", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Predefined Type", "Predefined Type", "Predefined Type", GH_ParamAccess.item, "");
            pManager[2].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("IFC Slab Type", "IFC Slab Type", "IFC Slab Type", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            GH_IFCSlabTypeEnum gH_IFCSlabTypeEnum = new GH_IFCSlabTypeEnum();
            var flag1 = DA.GetData(0, ref gH_IFCSlabTypeEnum);
            if (flag1)
            {
                
                IGH_Goo matGoo = null;
                string gid = "";
                string name = "";
                string description = "";
                string tag = "";
                string predefinedType = "";
                // Name is read from index 2, so a missing value
                // ends the solve before the material is read.
                if (!DA.GetData(2,ref name)) { return; }
                DA.GetData(4, ref description);
                // A missing material ends the solve after Name and Description have been read but
                // before any IFC object exists.
                if (!DA.GetData(1, ref matGoo)) { return; }
                
                List<int> entityIds = new List<int>();
                IfcMaterialLayerSet ifcMp = null;
                
                var igMatSet = matGoo as GH_IFCMaterialLayerSet;
                if (igMatSet != null)
                {
                    // This is a direct cast rather than an as-cast, so if the wrapped Value is not
                    // an IfcMaterialLayerSet it throws InvalidCastException instead of giving
                    // null.
                    ifcMp=(IfcMaterialLayerSet)igMatSet.Value;
                }
                else
                {
                    // A single material layer is also accepted and is wrapped with the Name and
                    // Description read earlier, which is why those two are read before the
                    // material.
                    var igMat = matGoo as GH_IFCMaterialLayer;
                    if (igMat != null)
                       ifcMp = new IfcMaterialLayerSet( ((IfcMaterialLayer)igMat.Value), name, description, entityIds);
                    else
                    {
                        // Any goo other than a layer set or a single layer ends here with an error
                        // message and no output.
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "input data should be IfcMaterial, or IfcMaterialLayerSet.");
                        return;
                    }
                        
                }
                // The remaining inputs are read only after the material is accepted; gid takes the
                // Global ID input at index 3.
                DA.GetData(3, ref gid);
                DA.GetData(5, ref tag);
                DA.GetData(6, ref predefinedType);
                // ifcMp is either the supplied set or the newly wrapped one. Guid, Description,
                // Tag and ElementType are assigned by the object initializer after the constructor
                // runs.
                var element = new IfcSlabType(name, ifcMp, gH_IFCSlabTypeEnum.Value, entityIds)
                {
                    Guid = getGuid(gid),
                    Description = description,
                    Tag = tag,
                    ElementType = predefinedType
                };
                var res=new GH_IFCSlabType(element);
                // Records every object created with entityIds for this solve before the type is
                // output.
                setData(entityIds);
                DA.SetData(0, res);
            }
        }

        public override Guid ComponentGuid
        {
            get
            {
                // Grasshopper stores this fixed identifier in saved definitions to find this
                // component, so changing it stops existing files from reopening with it.
                return new Guid("ec545119-6b0d-4003-8d0a-92f70fb273ef");
            }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return global::DALSALIO.Properties.Resources.qdm;
            }
        }
    }
}
