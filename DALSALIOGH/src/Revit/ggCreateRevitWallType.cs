/*
 * Grasshopper component that assembles an IfcWallType from a name and up to three lists of
 * material layers, wrapping it as a GH_RvtWallType. Core, inner and outer layers are each reversed
 * and appended in that order into one IfcMaterialLayerSet named like the type, and the Reference
 * Core text becomes the type's Tag. Optional Revit parameters are attached to the type as an
 * IfcPropertySet, and the integer list filled by every IFC constructor goes to setData before
 * output.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;
using DALSALIO.IFC;

namespace DALSALIO.GH.Revit
{
    public class ggCreateRevitWallType : ggGuidComp
    {
        public ggCreateRevitWallType()
            : base("Create Revit Wall Type", "RvtWT",
                "伝達用Revit壁タイプを作成します。",
                "IFC", "Revit")
        {
        }

        public override Grasshopper.Kernel.GH_Exposure Exposure
        { get { return Grasshopper.Kernel.GH_Exposure.secondary; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Name is the only required input, and without it SolveInstance returns before setting
            // the output.
            pManager.AddTextParameter("Name", "Name", "Name", GH_ParamAccess.item);
            pManager.AddGenericParameter("Outer Side", "OSide", "伝達のための外側材料レイヤ", GH_ParamAccess.list);
            pManager.AddGenericParameter("Inner Side", "ISide", "伝達のための内側材料レイヤ", GH_ParamAccess.list);
            pManager.AddGenericParameter("Core Layers", "Core", "伝達のためのコア材料レイヤ", GH_ParamAccess.list);

            // Defaults to true when the input is left empty. The wall type built from it keeps no
            // core side, so the value changes nothing.
            pManager.AddBooleanParameter("Reverse Core Side", "Flp", "コアレイヤ側を反転", GH_ParamAccess.item, true);
            // Stored unchanged as the wall type's Tag, and nothing here checks it against the core
            // layers.
            pManager.AddTextParameter("Reference Core", "CNm", "基線にするコアレイヤ名称(もしくは左から数えた番号)", GH_ParamAccess.item, "");
            pManager.AddGenericParameter("Revit Parameters", "RvtParam", "IFCのIfcPropertySetとしてRevit Parameterを書き込みます", GH_ParamAccess.list);
            pManager.AddGenericParameter("Core Extra", "CoreE", "Revit, IFC伝達用の追加情報", GH_ParamAccess.item);

            pManager[1].Optional
                = pManager[2].Optional
                = pManager[3].Optional
                = pManager[4].Optional
                = pManager[5].Optional
                = pManager[6].Optional
                = pManager[7].Optional
                = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter("Revit Type", "WallType", "壁タイプ", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Runs outside the try below, so an exception thrown here is not caught by this
            // method's handler.
            base.SolveInstance(DA);

            List<GH_RvtMaterialLayer> lstOSite = new List<GH_RvtMaterialLayer>();
            List<GH_RvtMaterialLayer> lstISite = new List<GH_RvtMaterialLayer>();
            List<GH_RvtMaterialLayer> lstCore = new List<GH_RvtMaterialLayer>();

            try
            {
                string name = "";
                if (!DA.GetData(0, ref name)) return;
                bool has_outer = DA.GetDataList(1, lstOSite);
                bool has_inner = DA.GetDataList(2, lstISite);
                bool has_core = DA.GetDataList(3, lstCore);
                // At least one of the three layer lists must have items, otherwise an error is
                // reported and the output stays unset.
                if (!has_outer && !has_inner
                    && !has_core) { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "No Struct Layer"); return; }

                string core_tag = "";
                List<int> gid_list = new List<int>();

                bool is_reverse = true;
                DA.GetData(4, ref is_reverse);
                DA.GetData(5, ref core_tag);

                List<IfcMaterialLayer> lstLayer = new List<IfcMaterialLayer>();

                // Each list is walked backwards, so core [A, B], inner [C] and outer [D, E] give
                // the layer order B, A, C, E, D.
                for (int i = lstCore.Count - 1; i >= 0; i--)
                {
                    // An item whose Value is not an IfcMaterialLayer gives null, and reading
                    // Category then throws into the catch block.
                    var l = lstCore[i].Value as IfcMaterialLayer;
                    // Layers with a Category are rebuilt with GHConstants.rvtModel and two empty
                    // string arguments, keeping material, thickness, ventilation, description and
                    // priority. Layers without one are added as the same instance.
                    if (!String.IsNullOrEmpty(l.Category))
                        l = new IfcMaterialLayer(GHConstants.rvtModel, l.Material, l.Thickness, l.IsVentilated == IfcLogicalEnum.TRUE, "", l.Description, "", l.Priority, gid_list);
                    lstLayer.Add(l);
                }
                for (int i = lstISite.Count - 1; i >= 0; i--)
                {
                    var l = lstISite[i].Value as IfcMaterialLayer;
                    if (!String.IsNullOrEmpty(l.Category))
                        l = new IfcMaterialLayer(GHConstants.rvtModel, l.Material, l.Thickness, l.IsVentilated == IfcLogicalEnum.TRUE, "", l.Description, "", l.Priority, gid_list);
                    lstLayer.Add(l);
                }
                for (int i = lstOSite.Count - 1; i >= 0; i--)
                {
                    var l = lstOSite[i].Value as IfcMaterialLayer;
                    if (!String.IsNullOrEmpty(l.Category))
                        l = new IfcMaterialLayer(GHConstants.rvtModel, l.Material, l.Thickness, l.IsVentilated == IfcLogicalEnum.TRUE, "", l.Description, "", l.Priority, gid_list);
                    lstLayer.Add(l);
                }
                        
                // IfcWallTypeEnum.NOTDEFINED is always used, and the layer set and the type share
                // gid_list and the name.
                var ret = new IfcWallType(name, new IfcMaterialLayerSet(lstLayer, name, "", gid_list), IfcWallTypeEnum.NOTDEFINED, gid_list){ Tag = core_tag, Guid = getGuid("")};
                GH_RvtWallType wt = new GH_RvtWallType(ret);

                List<GH_RvtParameter> rvt_param = new List<GH_RvtParameter>();
                if (DA.GetDataList(6, rvt_param))
                {
                    var ps = new IfcPropertySet("Parameters", rvt_param.ConvertAll(a => a.Value as IfcProperty), gid_list);
                    // AddTypeObject links the property set to the type rather than to an element,
                    // unlike the floor and roof components.
                    ps.AddTypeObject(ret);
                }

                // Called only after every IFC constructor has added to gid_list.
                setData(aDALSALIO, gid_list);

                DA.SetData(0, wt);

                return;
            }
            catch (Exception ex)
            {
                // Any failure inside the try clears the output and reports the message together
                // with its stack trace.
                DA.SetData(0, null);
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "エラー:" + ex.Message + ex.StackTrace);
            }
        }

        public override Guid ComponentGuid
        { get { return new Guid(acf.pmp(158309)); } }

        protected override System.Drawing.Bitmap Icon
        { get { return DALSALIO.Properties.Resources.qdo; } }
    }
}
