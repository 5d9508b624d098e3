/*
 * Creates a named IFC window type with undefined type and partitioning enums. It outputs the type
 * in a GH_RvtWindowType wrapper that also carries two numbers read from inputs 1 and 2. A missing
 * name gives a null output, and an empty name also reports an error. The index list passed to the
 * IfcWindowType constructor is then given to the base class's setData with the current model.
 * Exceptions clear the output and are reported with message and stack trace.
 */
using DALSALIO.IFC;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DALSALIO.GH.Revit
{
    public class ggCreateRevitWindowType : ggGuidComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateRevitWindowType class.
        /// </summary>
        public ggCreateRevitWindowType()
          : base(ggGlobals.ComponentNamePrefix + ggStrings.Get(153898), ggStrings.Get(153895), ggStrings.Get(153919), ggGlobals.Category, ggGlobals.SubCategory + ggStrings.Get(157738))
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter(ggStrings.Get(107970), ggStrings.Get(111097), ggStrings.Get(155210), GH_ParamAccess.item);
            pManager.AddNumberParameter(ggStrings.Get(11811), ggStrings.Get(363), ggStrings.Get(153665), GH_ParamAccess.item);
            pManager.AddNumberParameter(ggStrings.Get(11813), ggStrings.Get(24066), ggStrings.Get(153692), GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(ggStrings.Get(153710), ggStrings.Get(29784), ggStrings.Get(153720), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);

                #region 入力受け取り
                string v_name = "";
                if (!DA.GetData(0, ref v_name))
                {
                    DA.SetData(0, null);
                    return;
                }

                // An empty string can arrive even when GetData succeeds, so it is rejected
                // separately with an error message.
                if (string.IsNullOrEmpty(v_name))
                {
                    DA.SetData(0, null);
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ggStrings.Get(152159));
                    return;
                }

                double v_thickness = 0.0;
                double v_wallHeight = 0.0;

                // Input 1 goes into v_wallHeight and input 2 into v_thickness without checking the
                // return values, so either stays 0.0 if nothing is read. The wrapper receives them
                // as thickness, then wall height.
                DA.GetData(1, ref v_wallHeight);
                DA.GetData(2, ref v_thickness);
                
                List<int> resultIdx = new List<int>();
                
                #endregion

                #region 出力
                // The window type gets NOTDEFINED type and partitioning, an empty string and two
                // nulls, and its Guid comes from getGuid. The output is set before setData
                // registers the indices.
                DA.SetData(0, new GH_RvtWindowType(
                    new IfcWindowType(ggGlobals.CurrentModel, v_name,
                         IfcWindowTypeEnum.NOTDEFINED,
                          IfcWindowTypePartitioningEnum.NOTDEFINED, "", null, null, resultIdx) { Guid = getGuid("") }
                    , v_thickness, v_wallHeight));
                setData(ggGlobals.CurrentModel, resultIdx);
                #endregion
            }
            catch (Exception e)
            {
                // Any failure while reading inputs or building the type leaves a null output and
                // an error carrying the exception's message and stack trace.
                DA.SetData(0, null);
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ggStrings.Get(111266) + e.Message + e.StackTrace);
            }
        }
        #region Menu_WExId
        /// <summary>
        /// The component GUID is parsed from a string resource and must stay a fixed, valid GUID
        /// for saved definitions to find this component.
        /// </summary>
        public override Guid ComponentGuid => new Guid(ggStrings.Get(153614));
        #endregion Menu_WExId


        #region プロパティでリソースから
        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resources.qdp;
            }
        }
        #endregion プロパティでリソースから
    }
}
