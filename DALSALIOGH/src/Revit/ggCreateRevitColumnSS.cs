/*
 * Grasshopper component that builds one IFC standard-case column from a column type and an axis
 * line, and outputs it wrapped as a Revit element. SolveInstance reads the inputs in a fixed
 * order. If the type or the line is absent, it sets a null output and returns early; otherwise it
 * creates the column under the current model's uppermost building. One index list is passed to
 * every IFC constructor called here and then to the base class's setData with the current model,
 * so anything that belongs in that call must be created before it. Any exception clears the output
 * and is reported as an error with its message and stack trace.
 */
using DALSALIO.IFC;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using DALSALIO.GH.IFC;

namespace DALSALIO.GH.Revit
{
    // column
    public class ggCreateRevitColumnSS : ggCreateIFCElementGeneric
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateRevitColumnSS class.
        /// </summary>
        public ggCreateRevitColumnSS()
          : base(ggGlobals.ComponentNamePrefix + ggStrings.Get(155634), ggStrings.Get(155531), ggStrings.Get(155532), ggGlobals.Category, ggStrings.Get(9242))
        {
        }

        /// <summary>
        /// GH_Exposure.hidden keeps this component off the toolbar.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The same array of enum names feeds both the description text of input 0 and the
            // named values attached to it; the integer's default is 7.
            string[] names = System.Enum.GetNames(typeof(RevitStructuralInstanceUsage));
            int ii = pManager.AddIntegerParameter(ggStrings.Get(155135), ggStrings.Get(112674), (ggStrings.Get(155121) + ggGHBasic.getEnumDescription(names)), GH_ParamAccess.item, 7);
            // Index 0 is the integer input just registered, since it is the first one added.
            Param_Integer p = pManager[0] as Param_Integer;

            p.AddNamedValues(names);
            pManager.AddGenericParameter(ggStrings.Get(154681), ggStrings.Get(29784), ggStrings.Get(155595), GH_ParamAccess.item);
            pManager.AddTextParameter(ggStrings.Get(158570), ggStrings.Get(24079), ggStrings.Get(158570), GH_ParamAccess.item, "");
            pManager.AddLineParameter(ggStrings.Get(30408), ggStrings.Get(9242), ggStrings.Get(155536), GH_ParamAccess.item);
            pManager.AddVectorParameter(ggStrings.Get(159055), ggStrings.Get(111809), ggStrings.Get(159055), GH_ParamAccess.item);
            pManager.AddGenericParameter(ggStrings.Get(158103), ggStrings.Get(24079), ggStrings.Get(154946), GH_ParamAccess.item);
            pManager.AddGenericParameter(ggStrings.Get(158573), ggStrings.Get(112340), ggStrings.Get(158586), GH_ParamAccess.list);
            pManager.AddGenericParameter(ggStrings.Get(158207), ggStrings.Get(9242), ggStrings.Get(158473), GH_ParamAccess.item);
            // Only the usage, type and line inputs (0, 1 and 3) are required; tag, direction, the
            // two later generic inputs and the parameter list may be left empty.
            pManager[2].Optional = pManager[4].Optional = pManager[5].Optional = pManager[6].Optional = pManager[7].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(ggStrings.Get(155570), ggStrings.Get(9246), ggStrings.Get(155464), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);

                int idx = 0;

                #region 入力受け取り
                DA.GetData(0, ref idx);

                string v_tag = "";
                // The return value is ignored, so the tag stays the empty string when input 2
                // gives nothing.
                DA.GetData(2, ref v_tag);

                GH_RvtColumnType columnType = null;
                // Without a column type or an axis line no column can be built, so the output is
                // set to null and the method returns before anything is added to the model.
                if (!DA.GetData(1, ref columnType))
                {
                    DA.SetData(0, null);
                    return;
                }

                Line p_line = Line.Unset;
                if (!DA.GetData(3, ref p_line))
                {
                    DA.SetData(0, null);
                    return;
                }

                // When the optional direction input is empty, zdir keeps Vector3d.Unset, and that
                // value is passed on to the column constructor.
                GH_Vector zdir = new GH_Vector(Vector3d.Unset);
                DA.GetData(4, ref zdir);

                // The list is handed to each IFC constructor below and finally to setData together
                // with the current model.
                List<int> resultIdx = new List<int>();

                var u = ggGlobals.CurrentModel.Project.UppermostBuilding;
                // The column goes into the current project's uppermost building with the MID
                // cardinal point. The type is cast with as, so a wrapped value that is not an
                // IfcColumnType arrives as null. Guid and Tag are set in the initializer.
                IfcColumnStandardCase column = new IfcColumnStandardCase(u,
                     columnType.Value as IfcColumnType,
                     p_line,
                     zdir.Value,
                     IfcCardinalPointReference.MID, null,
                     resultIdx ) { Guid = getGuid(""), Tag=v_tag };
                
                if (column == null)
                {
                    DA.SetData(0, null);
                    return;
                }
                GH_RvtElement w = new GH_RvtElement(column);

                List<GH_RvtParameter> par_lst = new List<GH_RvtParameter>();
                // A property set is built and assigned to the column only when input 6 yields
                // data. Each parameter's Value is cast with as, so a value that is not an
                // IfcProperty becomes a null entry.
                if (DA.GetDataList(6, par_lst))
                {
                    string propName0 = ggStrings.Get(158522);
                    new IfcPropertySet(propName0, par_lst.ConvertAll(a => a.Value as IfcProperty), resultIdx).DefinesByProperties.Assign(column);
                }
                #endregion

                #region 出力
                // setData runs after the property set so that the indices gathered for it are
                // included; the wrapped column is output afterwards.
                setData(ggGlobals.CurrentModel, resultIdx);
                DA.SetData(0, w);
                #endregion
            }
            catch (Exception e)
            {
                DA.SetData(0, null);
                // The error text is a resource string followed by the exception message and stack
                // trace.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ggStrings.Get(111266) + e.Message + e.StackTrace);
            }
        }
        #region Menu_BEXEId
        /// <summary>
        /// The component identity is parsed from a string resource, so that string must stay a
        /// valid, fixed GUID or saved definitions will no longer resolve this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid(ggStrings.Get(155516));
        #endregion Menu_BEXEId


        #region プロパティでリソースから
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.qgj;
            }
        }
        #endregion プロパティでリソースから
    }
}
