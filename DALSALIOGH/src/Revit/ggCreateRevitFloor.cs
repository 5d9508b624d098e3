/*
 * Grasshopper component that turns a slab type and either a Brep or a closed planar curve into an
 * IfcSlabStandardCase, wraps it as a GH_RvtSlab for output, and can attach Revit parameters as an
 * IfcPropertySet. The element goes into the project's uppermost building, offset downward by the
 * type's layer-set thickness. Every IFC constructor call fills the same integer list, which
 * setData then receives together with aDALSALIO, so that call comes after all objects are built.
 * Any exception clears the output and reports the message and stack trace.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Rhino.Geometry;

using DALSALIO.IFC;
using DALSALIO.GH.IFC;

namespace DALSALIO.GH.Revit
{
    public class ggCreateRevitFloor : ggCreateRevitElementGeneric
    {
        public ggCreateRevitFloor()
            : base("Create Revit Floor (requires Clockwork)", "RvtFloorC",
                "伝達用Revit床モデル要素（requires Clockwork）を作成します。",
                "IFC", "Revit")
        {
        }

        public override Grasshopper.Kernel.GH_Exposure Exposure
        { get { return Grasshopper.Kernel.GH_Exposure.secondary; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // SolveInstance reads this input as a GH_RvtSlabType and casts its Value to
            // IfcSlabType. A value that fails the first step gives a null output, and one that
            // fails the cast ends in the catch block.
            pManager.AddGenericParameter("Revit Type", "WallType", "壁タイプ", GH_ParamAccess.item);
            pManager.AddGeometryParameter("Solid/Curve", "S/C", "ソリッドもしくはクローズドカーブ", GH_ParamAccess.item);
            pManager.AddTextParameter("ID", "ID", "ID(要素とマテリアルレイヤでユニーク)\r\nこのレベルではレイヤ毎にユニークになるよう生成されます", GH_ParamAccess.item, "");
            pManager.AddGenericParameter("Revit Parameters", "RvtParam", "IFCのIfcPropertySetとしてRevit Parameterを書き込みます", GH_ParamAccess.list);
            pManager.AddGenericParameter("Core Extra", "CoreE", "Revit, IFC伝達用の追加情報", GH_ParamAccess.item);

            // ID defaults to an empty string, so an unset ID gives the element an empty Tag.
            pManager[2].Optional
                = pManager[3].Optional
                = pManager[4].Optional
                = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter("Element", "Element", "要素", GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);

                GH_RvtSlabType f = null;
                if (!DA.GetData(0, ref f)) { DA.SetData(0, null); return; }
                string name = ""; DA.GetData(2, ref name);

                List<int> glist = new List<int>();
                var fl = aDALSALIO.Project.UppermostBuilding;
                IGH_GeometricGoo geo = null;
                if (!DA.GetData(1, ref geo)) { DA.SetData(0, null); return; }
                var t = (IfcSlabType)f.Value;

                // Calc Offset
                var m = t.MaterialSelect as IfcMaterialLayerSet;
                // A layer set 200 thick gives an offset of -200, and a type without an
                // IfcMaterialLayerSet gets 0.
                double lt = m == null ? 0 : (-1 * m.Thickness);

                Brep b = null;
                // Brep is tried first, so geometry that converts to both a Brep and a curve takes
                // this branch.
                if (geo.CastTo(out b))
                {
                    b = b.DuplicateBrep();                        
                    IfcSlabStandardCase element = new IfcSlabStandardCase(fl, t, b, lt, true, null, 0, glist ) { Guid = getGuid(""), Tag = name };
                    if(element != null)
                    {
                        GH_RvtSlab rvt_element = new GH_RvtSlab(element);
                        DA.SetData(0, rvt_element);

                        var rvt_param = new List<GH_RvtParameter>();
                        // The property set is built only when input 3 has items, and a parameter
                        // whose Value is not an IfcProperty becomes a null entry.
                        if (DA.GetDataList(3, rvt_param))
                        {
                            var ps = new IfcPropertySet("Parameters", rvt_param.ConvertAll(a => a.Value as IfcProperty), glist);
                            ps.DefinesByProperties.AddRelatedObject(element);
                        }

                        setData(aDALSALIO, glist);
                    }
                    return;
                }

                Curve c = null;
                if (geo.CastTo(out c))
                {
                    c = c.DuplicateCurve();

                    Plane crv_plane = Plane.Unset;
                    // Open or non-planar curves, judged at the active document's absolute
                    // tolerance, stop with an error and leave the output unset.
                    if (!c.IsClosed || !c.TryGetPlane(out crv_plane, Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance))
                    { AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "フロアの底面がプレーナでないか、クローズドではありません");return;  }

                    IfcSlabStandardCase element = new IfcSlabStandardCase(fl, t, c, lt, true, null, glist ) { Guid = getGuid(""), Tag = name };
                    if (element == null) return;
                    GH_RvtSlab rvt_element = new GH_RvtSlab(element);

                    {
                        var rvt_param = new List<GH_RvtParameter>();
                        if (DA.GetDataList(3, rvt_param))
                        {
                            var ps = new IfcPropertySet("Parameters", rvt_param.ConvertAll(a => a.Value as IfcProperty), glist);
                            ps.DefinesByProperties.AddRelatedObject(element);
                        }
                    }
                    setData(aDALSALIO, glist);

                    DA.SetData(0, rvt_element);
                    return;
                }

                // Geometry that is neither a Brep nor a curve yields a null output without a
                // message.
                DA.SetData(0, null);
            }
            catch (Exception ex)
            {
                DA.SetData(0, null);
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "エラー:" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Grasshopper identifies saved instances by this value, so the argument to acf.pmp must
        /// not change.
        /// </summary>
        public override Guid ComponentGuid
        { get { return new Guid(acf.pmp(152953)); } }

        protected override System.Drawing.Bitmap Icon
        { get { return DALSALIO.Properties.Resources.qdm; } }
    }
}
