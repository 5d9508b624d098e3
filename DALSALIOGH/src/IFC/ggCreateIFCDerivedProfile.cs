/*
 * Wraps an existing IFC profile definition in an IfcDerivedProfileDef that applies a 2D Cartesian
 * transformation operator, and outputs the result as a GH_IFCProfileDef. SolveInstance needs both
 * the parent profile (input 2) and the operator (input 3). Without the operator it outputs
 * nothing, and it passes the collected entity ids to setData only after building the derived
 * profile. Unlike the other profile components here, it has no try/catch, so exceptions from the
 * casts or constructors leave SolveInstance.
 */
using Rhino.Geometry;
using DALSALIO.IFC;
using System;
using System.Collections.Generic;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace DALSALIO.GH.IFC
{
    public class ggCreateIFCDerivedProfile : ggGHComp
    {
        #region component properties
        public ggCreateIFCDerivedProfile() : base(
            ComponentDefaults.NamePrefix + StringTable.Get(184615),
            StringTable.Get(104520),
            StringTable.Get(184631),
            ComponentDefaults.Category,
            ComponentDefaults.SubCategoryPrefix + StringTable.Get(153428)) { }

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar panels, but it can still be placed
        /// through search.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddTextParameter(StringTable.Get(107970), StringTable.Get(111097), StringTable.Get(184540), GH_ParamAccess.item);
            pManager.AddBooleanParameter(StringTable.Get(11838), StringTable.Get(9242), StringTable.Get(184559), GH_ParamAccess.item, true);
            pManager.AddGeometryParameter(StringTable.Get(184462), StringTable.Get(112340), StringTable.Get(184472), GH_ParamAccess.item);
            pManager.AddGeometryParameter(StringTable.Get(184481), StringTable.Get(29784), StringTable.Get(102132), GH_ParamAccess.item);
            pManager.AddTextParameter(StringTable.Get(106774), StringTable.Get(43973), StringTable.Get(106774), GH_ParamAccess.item, "");

            // set Optional
            pManager[0].Optional = pManager[1].Optional = pManager[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(StringTable.Get(184387), StringTable.Get(112340), StringTable.Get(184387), GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<int> entityIds = new List<int>();
            base.SolveInstance(DA);

            GH_IFCProfileDef p_GH = null;
            // Nothing is produced and no entity ids are recorded until a parent profile arrives.
            if (!DA.GetData(2, ref p_GH))
                return;
            IfcProfileDef profile = p_GH.Value as IfcProfileDef;

            GH_IFCCartesianTransformationOperator2D op_GH = null;

            // The name defaults to the parent profile's Name and is replaced only if input 0
            // delivers text, so an unconnected name input carries the parent's name over.
            string guid = profile.Name;
            GH_Boolean pType_GH = new GH_Boolean(true);
            DA.GetData(1, ref pType_GH);
            // This read must come after the default is set above; reversing the order would
            // overwrite a supplied name with the parent's.
            DA.GetData(0, ref guid);
            if (DA.GetData(3, ref op_GH))
            {
                GH_String func_GH = new GH_String("");
                // Input 4 defaults to an empty string, which is passed unchanged as the fifth
                // constructor argument.
                DA.GetData(4, ref func_GH);

                // The operator value is cast explicitly, so a value of any other type throws
                // InvalidCastException here. ProfileType follows input 1: true, the default, gives
                // AREA and false gives CURVE.
                IfcDerivedProfileDef d = new IfcDerivedProfileDef(
                    ComponentDefaults.Model,
                    guid,
                    profile,
                    (IfcCartesianTransformationOperator2D)op_GH.Value,
                    func_GH.Value, entityIds)
                { ProfileType = pType_GH.Value ? IfcProfileTypeEnum.AREA : IfcProfileTypeEnum.CURVE };

                DA.SetData(0, new GH_IFCProfileDef(d));
                setData(entityIds);
            }
        }

        public override Guid ComponentGuid => new Guid(StringTable.Get(184407));

        protected override Bitmap Icon => DALSALIO.Properties.Resources.DerivedProfileIcon;
        #endregion
    }
}
