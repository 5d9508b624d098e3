/*
 * Builds an IFC curtain wall type from a name, a GUID reference, descriptive texts and an optional
 * material or representation input, and outputs it wrapped for Grasshopper. SolveInstance goes on
 * only when the Name input yields data. The first input then decides whether the type carries a
 * representation map, a material layer set, or a new layer set wrapped around a single layer.
 * Every branch sets the same Guid, Description, Tag and ElementTypeName fields, and all the IFC
 * objects share one entityIds list that is passed to setData before the output is set. A first
 * input of an unknown kind produces a warning and no output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCCurtainWallType : ggGuidComp
    {
        public ggCreateIFCCurtainWallType()
          : base("IfcCurtainWallType", "CurtainWallType", "Create and IFC with descriptions and a reference to a Material(Layer) or RepTemplate",
                ggZenrovikCommand.Category, string.Concat(ggZenrovikCommand.SubCategoryPrefix, "Types"))
        {
        }

        /// <summary>
        /// Puts the component in the fourth exposure group.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.quarternary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            int index;
            // Inputs in the order SolveInstance reads them: 0 material or representation, 1 Name,
            // 2 reference, 3 Description, 4 Tag, 5 Constructive. Name and the three text fields
            // default to an empty string, while the reference has no default.
            index = pManager.AddGenericParameter("IfcMaterialLayerSet", "MatSet", "IfcMaterial, IfcMaterialLayer or IfcMaterialLayerSet", GH_ParamAccess.item);
            pManager.AddTextParameter("Name of the Info item", "Name", "Name of the Info item of that the object", GH_ParamAccess.item, "");
            pManager.AddTextParameter("reference number", "STR num", "reference number", GH_ParamAccess.item);
            pManager.AddTextParameter("Description", "Desc", "Description", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Tag Number", "Tag", "Tag Number", GH_ParamAccess.item, "");
            pManager.AddTextParameter("Constructive", "Const", "Constructive", GH_ParamAccess.item, "");
            // Index 2, the reference number, is the only required input; every other one is
            // optional.
            for (int i = 0; i < 6; i++)
            {
                if (i != 2)
                    pManager[i].Optional = true;
            }
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("CurtainWallType", "CWT", "CurtainWallType", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);
            // The name is read from input 1 into NomItem and the GUID reference from input 2 into
            // sRef, following the input labels.
            string NomItem = "";
            string sRef = "";
            string Description = "";
            string Tag = "";
            string Const = "";
            // sRef stays empty if the input gives nothing, and it is passed to getGuid in every
            // branch as it is.
            DA.GetData(2, ref sRef);
            // Without a Name value nothing is built and the output stays empty.
            if (DA.GetData(1, ref NomItem))
            {
                DA.GetData(3, ref Description);
                DA.GetData(4, ref Tag);
                DA.GetData(5, ref Const);
                List<int> entityIds = new List<int>();
                // A non-empty Constructive text marks the type USERDEFINED and carries the text in
                // ElementTypeName; empty or missing text gives NOTDEFINED.
                IfcCurtainWallTypeEnum type = string.IsNullOrEmpty(Const) ? IfcCurtainWallTypeEnum.NOTDEFINED : IfcCurtainWallTypeEnum.USERDEFINED;
                IfcCurtainWallType wt;
                IGH_Goo goo = null;
                // The first input may be missing. In that case the final else builds a type with
                // no material and no representation.
                if (DA.GetData(0, ref goo))
                {
                    // The kinds are tested in this order: representation map, material layer set,
                    // then single material layer.
                    if (goo is GH_IFCRepresentationMap)
                    {
                        // A representation map is attached in place of any material, as a list
                        // holding just that one map.
                        wt = new IfcCurtainWallType(GHConstants.ifcModel, NomItem, type, entityIds)
                        {
                            Guid = this.getGuid(sRef),
                            Description = Description,
                            Tag = Tag,
                            ElementTypeName = Const,
                            RepresentationMaps = new List<IfcRepresentationMap> { (IfcRepresentationMap)(goo as GH_IFCRepresentationMap).Value }
                        };
                    }
                    else if (goo is GH_IFCMaterialLayerSet)
                    {
                        // A layer set input is cast and used directly as the type's material.
                        wt = new IfcCurtainWallType(GHConstants.ifcModel, NomItem, type, entityIds)
                        {
                            Guid = this.getGuid(sRef),
                            Description = Description,
                            Tag = Tag,
                            ElementTypeName = Const,
                            MaterialSelect = (IfcMaterialSelect)(goo as GH_IFCMaterialLayerSet).Value
                        };
                    }
                    else if (goo is GH_IFCMaterialLayer)
                    {
                        // A single layer is wrapped in a new IfcMaterialLayerSet that takes
                        // NomItem and Description, so in this branch the type refers to a set
                        // rather than a bare layer. The new set shares entityIds with the type.
                        GH_IFCMaterialLayer eMat = (GH_IFCMaterialLayer)goo;
                        IfcMaterialLayerSet Mat = new IfcMaterialLayerSet(eMat.Value as IfcMaterialLayer, NomItem, Description, entityIds);
                        wt = new IfcCurtainWallType(GHConstants.ifcModel, NomItem, type, entityIds)
                        {
                            Guid = this.getGuid(sRef),
                            Description = Description,
                            Tag = Tag,
                            ElementTypeName = Const,
                            MaterialSelect = Mat
                        };
                    }
                    else
                    {
                        // Returning here skips setData and leaves the output empty.
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, "MatSet goo is not a valid Input Value");
                        return;
                    }
                }
                else
                {
                    wt = new IfcCurtainWallType(GHConstants.ifcModel, NomItem, type, entityIds)
                    {
                        Guid = this.getGuid(sRef),
                        Description = Description,
                        Tag = Tag,
                        ElementTypeName = Const,
                    };
                }

                // Every branch that reaches this point has assigned wt.
                if (wt != null)
                {
                    GH_IFCCurtainWallType m = new GH_IFCCurtainWallType(wt);
                    // setData receives the shared list before the wrapped type is set on the
                    // output.
                    setData(entityIds);
                    DA.SetData(0, m);
                }
            }
        }

        public override Guid ComponentGuid => new Guid("769B3283-EC22-4429-8A3C-823DBD4A5B5A");

        protected override System.Drawing.Bitmap Icon => Properties.Resources.qdo;
    }
}
