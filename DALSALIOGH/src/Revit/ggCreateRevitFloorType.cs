/*
 * Builds a floor IfcSlabType from a name, three material-layer lists, a code tag and optional type
 * parameters, and outputs it wrapped as GH_RvtSlabType. This only happens when the mode flag
 * acb.GHType equals GHType_GrasshopperNoRevit; in any other mode the component registers one
 * unused input and always outputs null. Every IFC object created during a solve is recorded in one
 * shared aiMapping_Floor list. That list is then handed to setData together with
 * GHConstants.rvtModel, so the objects are registered only after they have all been built.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System.Drawing;

using DALSALIO.IFC;
using DALSALIO;

using DALSALIO.GH.IFC;

using acb = DALSALIO.ab;

namespace DALSALIO.GH.Revit
{
    public class ggCreateRevitFloorType : ggGuidComp
    {
        public ggCreateRevitFloorType()
          : base(aba.hwq + acf.pmp(157820), acf.pmp(157706), acf.pmp(157698), aba.hvz, aba.hws + acf.pmp(157738)) 
        { }
        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.secondary;
            }
        }
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            if (acb.GHType == acb.GHType_GrasshopperNoRevit)
            {
                // Input indices are fixed by registration order: 0 name, 1 structure layers, 2
                // core layers, 3 protecting layers, 4 core flag, 5 code, 6 type parameters, 7 a
                // generic item. SolveInstance reads them by these numbers.
                int iName = pManager.AddTextParameter(acf.pmp(107970), acf.pmp(111097), acf.pmp(107970), GH_ParamAccess.item);
                int iLayers = pManager.AddGenericParameter(acf.pmp(157733), acf.pmp(9242), acf.pmp(157749), GH_ParamAccess.list);

                int iHatching = pManager.AddGenericParameter(acf.pmp(158691), acf.pmp(9246), acf.pmp(158712), GH_ParamAccess.list);
                pManager.AddGenericParameter(acf.pmp(158613), acf.pmp(9240), acf.pmp(158629), GH_ParamAccess.list);
                pManager.AddBooleanParameter(acf.pmp(158547), acf.pmp(116145), acf.pmp(158547), GH_ParamAccess.item, true);

                pManager.AddTextParameter(acf.pmp(158570), acf.pmp(24079), acf.pmp(158570), GH_ParamAccess.item, "");
                pManager.AddGenericParameter(acf.pmp(158573), acf.pmp(112340), acf.pmp(158586), GH_ParamAccess.list);

                pManager.AddGenericParameter(acf.pmp(158207), acf.pmp(9242), acf.pmp(158473), GH_ParamAccess.item);

                // Only the name at input 0 is required; every other input may be left empty.
                pManager[1].Optional = pManager[2].Optional = pManager[3].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = true;
            }
            else
            {
                // SolveInstance never reads this input, so in this mode the output is always null.
                pManager.AddGenericParameter(acf.pmp(158537), acf.pmp(44624), acf.pmp(158551), GH_ParamAccess.item);
            }
        }
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(acf.pmp(158488), acf.pmp(29784), acf.pmp(158507), GH_ParamAccess.item);
        }
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Called before the try block, so an exception thrown here is not caught by the
            // handler below.
            base.SolveInstance(DA);
            List<GH_RvtMaterialLayer> GH_LayersProtecting = new List<GH_RvtMaterialLayer>();
            List<GH_RvtMaterialLayer> GH_LayersCore = new List<GH_RvtMaterialLayer>();
            List<GH_RvtMaterialLayer> GH_LayersStructure = new List<GH_RvtMaterialLayer>();

            String sName = "";
            try
            {
                if (acb.GHType == acb.GHType_GrasshopperNoRevit)
                {
                    if (DA.GetData(0, ref sName))
                    {
                        // Every group is read, and the block runs when at least one of them
                        // returns data.
                        if ((DA.GetDataList(1, GH_LayersStructure)) | 
                            (DA.GetDataList(2, GH_LayersCore)) | (DA.GetDataList(3, GH_LayersProtecting)))
                        {
                            // Every IfcMaterialLayer, the layer set, the slab type and the
                            // property set below append to this list; setData consumes it at the
                            // end.
                            List<int> aiMapping_Floor = new List<int>();

                            // Keeps its default of true when input 4 supplies no value.
                            bool bCoreTT = true; DA.GetData(4, ref bCoreTT);

                            String sCode = ""; DA.GetData(5, ref sCode);

                            // Layers are appended as protecting, then core, then structure, and
                            // each list is walked backwards. For example, protecting [P0,P1], core
                            // [C0] and structure [S0,S1] give [P1,P0,C0,S1,S0].
                            List<IfcMaterialLayer> aIfcMatLayers = new List<IfcMaterialLayer>();
                            for (int i = GH_LayersProtecting.Count - 1; i >= 0; i--)
                            {
                                IfcMaterialLayer aIfcMatLayer_Prot = GH_LayersProtecting[i].Value as IfcMaterialLayer;
                                // A layer with a non-empty Description is replaced by a new layer
                                // in rvtModel. The new layer keeps the material, thickness,
                                // ventilation, name, category and priority, but its description is
                                // empty. A layer with an empty Description is added unchanged.
                                if (!String.IsNullOrEmpty(aIfcMatLayer_Prot.Description)) { aIfcMatLayer_Prot = new IfcMaterialLayer(GHConstants.rvtModel, aIfcMatLayer_Prot.Material, aIfcMatLayer_Prot.Thickness, aIfcMatLayer_Prot.IsVentilated == IfcLogicalEnum.TRUE, aIfcMatLayer_Prot.Name, aIfcMatLayer_Prot.Category, "", aIfcMatLayer_Prot.Priority, aiMapping_Floor); }
                                aIfcMatLayers.Add(aIfcMatLayer_Prot);
                            }
                            for (int i = GH_LayersCore.Count - 1; i >= 0; i--)
                            {
                                IfcMaterialLayer aIfcMatLayer_Core = GH_LayersCore[i].Value as IfcMaterialLayer;
                                if (!String.IsNullOrEmpty(aIfcMatLayer_Core.Description)) { aIfcMatLayer_Core = new IfcMaterialLayer(GHConstants.rvtModel, aIfcMatLayer_Core.Material, aIfcMatLayer_Core.Thickness, aIfcMatLayer_Core.IsVentilated == IfcLogicalEnum.TRUE, aIfcMatLayer_Core.Name, aIfcMatLayer_Core.Category, "", aIfcMatLayer_Core.Priority, aiMapping_Floor); }
                                aIfcMatLayers.Add(aIfcMatLayer_Core);
                            }
                            for (int i = GH_LayersStructure.Count - 1; i >= 0; i--)
                            {
                                IfcMaterialLayer aIfcMatLayer_Struct = GH_LayersStructure[i].Value as IfcMaterialLayer;
                                if (!String.IsNullOrEmpty(aIfcMatLayer_Struct.Description)) { aIfcMatLayer_Struct = new IfcMaterialLayer(GHConstants.rvtModel, aIfcMatLayer_Struct.Material, aIfcMatLayer_Struct.Thickness, aIfcMatLayer_Struct.IsVentilated == IfcLogicalEnum.TRUE, aIfcMatLayer_Struct.Name, aIfcMatLayer_Struct.Category, "", aIfcMatLayer_Struct.Priority, aiMapping_Floor); }
                                aIfcMatLayers.Add(aIfcMatLayer_Struct);
                            }

                            // The type and its layer set both take sName as their name. The Guid
                            // comes from the base component's getGuid, and Tag holds the code from
                            // input 5, which is empty when that input is not given.
                            IfcSlabType GH_FloorType = new IfcSlabType(
                                sName, 
                                new IfcMaterialLayerSet(aIfcMatLayers, sName, "", aiMapping_Floor), 
                                IfcSlabTypeEnum.FLOOR, aiMapping_Floor)
                            {
                                Guid = getGuid(""), Tag = sCode
                            };
                            GH_RvtSlabType GH_Floor = new GH_RvtSlabType(GH_FloorType);

                            // Type parameters are grouped into one property set and linked to the
                            // slab type through AddTypeObject.
                            List<GH_RvtParameter> GH_Props = new List<GH_RvtParameter>(); if (DA.GetDataList(6, GH_Props))
                            {
                                // A property set is created only when input 6 returned data.
                                // AddTypeObject then links it to the slab type before setData
                                // registers everything.
                                IfcPropertySet aIfcPropSet_Type = new IfcPropertySet(acf.pmp(158522), GH_Props.ConvertAll(param => param.Value as IfcProperty), aiMapping_Floor); aIfcPropSet_Type.AddTypeObject(GH_FloorType);
                            }

                            setData(GHConstants.rvtModel, aiMapping_Floor);
                            DA.SetData(0, GH_Floor);
                            return;
                        }
                        else
                        {
                            // None of the three layer inputs had data. Execution falls through to
                            // the null output below.
                            AddRuntimeMessage(GH_RuntimeMessageLevel.Error, acf.pmp(158517));
                        }
                    }
                }

                // Reached when the mode differs, the name is missing or no layer list was given.
                DA.SetData(0, null);
            }
            catch (Exception e)
            {
                // Any failure clears the output and reports the message together with the stack
                // trace.
                DA.SetData(0, null);
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, acf.pmp(111266) + e.Message + e.StackTrace);
            }
        }
        public override Guid ComponentGuid
        {
            // The identity Grasshopper stores in saved definitions, so the string must stay
            // constant.
            get { return new Guid(acf.pmp(158424)); }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.qdm;
            }
        }
    }
}
