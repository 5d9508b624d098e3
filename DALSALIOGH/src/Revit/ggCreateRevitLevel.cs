/*
 * Grasshopper component that creates an IFC building storey with a name and an elevation under the
 * current model's uppermost building. It outputs the storey wrapped as a Revit building storey.
 * SolveInstance needs both the name and the elevation and returns without setting the output when
 * either is missing. It then passes the index list used by the storey constructor to the base
 * class's setData with the current model. Unlike the other creation components here, it has no
 * try-catch, so an exception is not turned into a null output.
 */
using DALSALIO.IFC;
using Grasshopper.Kernel;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DALSALIO.GH.Revit
{
    public class ggCreateRevitLevel : ggGuidComp
    {
        /// <summary>
        /// Initializes a new instance of the ggCreateRevitLevel class.
        /// </summary>
        public ggCreateRevitLevel()
          : base(ggGlobals.ComponentNamePrefix + ggStrings.Get(153639), ggStrings.Get(153657), ggStrings.Get(153654), ggGlobals.Category,
                ggGlobals.SubCategory)
        {
            // Preview of this component is off by default.
            Hidden = true;
        }

        public override GH_Exposure Exposure => GH_Exposure.secondary;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter(ggStrings.Get(107970), ggStrings.Get(111097), ggStrings.Get(154587), GH_ParamAccess.item);
            // Elevation has a default of 0, so input 1 still yields 0 when nothing is connected.
            pManager.AddNumberParameter(ggStrings.Get(154576), ggStrings.Get(111775), ggStrings.Get(154606), GH_ParamAccess.item, 0);
            pManager.AddNumberParameter(ggStrings.Get(154621), ggStrings.Get(24066), ggStrings.Get(154621), GH_ParamAccess.item, 0);
            pManager.AddBooleanParameter(ggStrings.Get(157904), ggStrings.Get(62609), ggStrings.Get(157904), GH_ParamAccess.item, true);
            pManager.AddBooleanParameter(ggStrings.Get(154499), ggStrings.Get(9240), ggStrings.Get(154499), GH_ParamAccess.item, true);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(ggStrings.Get(153639), ggStrings.Get(43973), ggStrings.Get(153639), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            #region 入力受け取り
            string levelName = "";
            // Without a name or an elevation the method returns early, leaving the output unset
            // and the model untouched.
            if (!DA.GetData(0, ref levelName))
                return;

            double elevation = 0;
            if (!DA.GetData(1, ref elevation))
                return;

            List<int> resultIdx = new List<int>();
            // The storey's Guid comes from the base class's getGuid and is set in the object
            // initializer.
            var newLevel = new IfcBuildingStorey(ggGlobals.CurrentModel.Project.UppermostBuilding, levelName, elevation, resultIdx) { Guid = getGuid("") };
            GH_RvtBuildingStorey w = new GH_RvtBuildingStorey(newLevel);
            #endregion

            // The collected indices reach the model before the wrapped storey is output.
            setData(ggGlobals.CurrentModel, resultIdx);

            #region 出力
            DA.SetData(0, w);
            #endregion
        }
        #region Menu_LExId
        public override Guid ComponentGuid => new Guid(ggStrings.Get(154525));
        #endregion Menu_LExId


        #region プロパティでリソースから
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.qgi;
            }
        }
        #endregion プロパティでリソースから
    }
}
