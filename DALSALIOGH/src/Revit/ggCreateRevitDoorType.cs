/*
 * Creates a named IFC door type with undefined type and operation enums. It outputs the type in a
 * GH_RvtDoorType wrapper that also carries two numbers read from inputs 1 and 2; the door
 * component later reads width and height from that wrapper. A missing name gives a null output,
 * and an empty name also raises an error. The index list passed to the IfcDoorType constructor is
 * then given to the base class's setData with the current model. Exceptions clear the output and
 * are reported.
 */
using DALSALIO.IFC;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DALSALIO.GH.Revit
{
    public class ggCreateRevitDoorType : ggGuidComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateRevitDoorType class.
        /// </summary>
        public ggCreateRevitDoorType()
          : base(ggGlobals.ComponentNamePrefix + ggStrings.Get(155413), ggStrings.Get(155436), ggStrings.Get(155428), ggGlobals.Category, ggGlobals.SubCategory + ggStrings.Get(157738))
        {
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter(ggStrings.Get(107970), ggStrings.Get(111097), ggStrings.Get(155210), GH_ParamAccess.item);
            pManager.AddNumberParameter(ggStrings.Get(11811), ggStrings.Get(363), ggStrings.Get(155136), GH_ParamAccess.item);
            pManager.AddNumberParameter(ggStrings.Get(11813), ggStrings.Get(24066), ggStrings.Get(155165), GH_ParamAccess.item);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(ggStrings.Get(155177), ggStrings.Get(29784), ggStrings.Get(155173), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            try
            {
                base.SolveInstance(DA);

                #region 入力受け取り
                string v_name = "";
                // GetData fails when no name arrives, but an empty string can still be delivered,
                // so the separate IsNullOrEmpty check also rejects that case and reports an error.
                if (!DA.GetData(0, ref v_name))
                {
                    DA.SetData(0, null);
                    return;
                }

                if (string.IsNullOrEmpty(v_name))
                {
                    DA.SetData(0, null);
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, ggStrings.Get(152159));
                    return;
                }

                double v_thickness = 0.0;
                double v_wallHeight = 0.0;

                // Input 1 is read into v_wallHeight and input 2 into v_thickness. The return
                // values are ignored, so each stays 0.0 when nothing is read. Both reach the
                // wrapper in the order thickness, then wall height.
                DA.GetData(1, ref v_wallHeight);
                DA.GetData(2, ref v_thickness);
                
                List<int> resultIdx = new List<int>();
                
                #endregion

                #region 出力
                // The door type gets NOTDEFINED type and operation, an empty string and two null
                // arguments, and its Guid comes from the base class's getGuid. The wrapper is
                // output before setData registers the collected indices.
                DA.SetData(0, new GH_RvtDoorType(
                    new IfcDoorType(ggGlobals.CurrentModel, v_name,
                         IfcDoorTypeEnum.NOTDEFINED,
                          IfcDoorTypeOperationEnum.NOTDEFINED, "" , null, null, resultIdx) { Guid = getGuid("") }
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
        #region Menu_DExId
        /// <summary>
        /// Parsed from a string resource, this GUID identifies the component in saved definitions
        /// and must stay a valid, fixed value.
        /// </summary>
        public override Guid ComponentGuid => new Guid(ggStrings.Get(155189));
        #endregion Menu_DExId


        #region プロパティでリソースから
        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resources.qgk;
            }
        }
        #endregion プロパティでリソースから
    }
}
