/*
 * Grasshopper component that turns a named area into a Revit parameter object. Its inputs are the
 * parameter name, a non-negative area and an integer unit whose default follows the active Rhino
 * document's model units. SolveInstance divides the area by that unit's factor and stores it as an
 * IfcAreaMeasure inside an IfcPropertySingleValue in the Revit model. It then calls setData with
 * the index list and outputs the property wrapped as GH_RvtParameter.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Rhino.Geometry;
using DALSALIO.IFC;
using DALSALIO.GH.IFC;
using DALSALIO.GH.Revit;


namespace DALSALIO.GH.Revit
{
    /// <summary>
    /// new DALSALIO Grasshopper IFC Component
    /// </summary>
    public class ggCreateParameterArea : ggGHComp
    {
        public ggCreateParameterArea() 
            : base("eParameterArea", "EPA", "Revit eParameter Area","DALSALIO", "Revit")
        {
        }

        public override GH_Exposure Exposure
        {
            get
            { 
                return GH_Exposure.primary; 
            }
        }


        protected override void RegisterInputParams(
            GH_Component.GH_InputParamManager pManager)
        {
            int index = pManager.AddTextParameter(
                DALSALIOLocale.ParameterNameKey, 
                DALSALIOLocale.ParameterNameNicknameKey, DALSALIOLocale.ParameterNameDescriptionKey, 
                GH_ParamAccess.item);

            index = pManager.AddNumberParameter(
                DALSALIOLocale.AreaKey,
                DALSALIOLocale.AreaNicknameKey, DALSALIOLocale.AreaDescriptionKey, GH_ParamAccess.item);

            // The area enum names are appended to the unit input's description and handed to
            // SetIntegerParameterToEnum for that input.
            string[] lengthUnits = Enum.GetNames(typeof(Units.Area));
            var modelUnit = Rhino.RhinoDoc.ActiveDoc.ModelUnitSystem;
            var unit = Units.Area.m2;
            // The default is picked once, when inputs are registered. Feet gives ft2, Inches gives
            // inch2, Millimeters gives mm2 and Yards gives yd2; any other system, centimeters
            // included, keeps m2.
            switch (modelUnit)
            {
                case Rhino.UnitSystem.Feet:
                    unit = Units.Area.ft2;
                    break;
                case Rhino.UnitSystem.Inches:
                    unit = Units.Area.inch2;
                    break;
                case Rhino.UnitSystem.Millimeters:
                    unit = Units.Area.mm2;
                    break;
                case Rhino.UnitSystem.Yards:
                    unit = Units.Area.yd2;
                    break;
                default:
                    break;
            }
            //Create and register a custom input parameter
            index = pManager.AddIntegerParameter(
                DALSALIOLocale.UnitTypeKey, DALSALIOLocale.UnitTypeNicknameKey, 
                DALSALIOLocale.UnitTypeDescriptionKey + String.Join(", ", lengthUnits), 
                GH_ParamAccess.item, (int)unit);
            ggGHBasic.SetIntegerParameterToEnum(
                pManager.Param(index) as Param_Integer, 
                lengthUnits);
        }

        protected override void RegisterOutputParams(
            GH_Component.GH_OutputParamManager pManager)
        {
            int index = pManager.AddGenericParameter(
                DALSALIOLocale.AreaKey,
                DALSALIOLocale.AreaNicknameKey,
                DALSALIOLocale.AreaKey, GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            string key = "";
            if (DA.GetData(0, ref key))
            {

                double val = 0.0;
                if (DA.GetData(1, ref val))
                {
                    // Only negative areas are rejected with an error. Zero passes and produces a
                    // zero measure.
                    if(val < 0.0) {
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, DALSALIOLocale.ItemColorAmountError);
                        return;
                    }

                    int unitType = 0;
                    Units.Area unit = Units.Area.m2;
                    // If input 2 yields no data, m2 is used rather than the document-based default
                    // set at registration.
                    if (DA.GetData(2, ref unitType))
                    {
                        try
                        {
                            unit = (Units.Area)unitType;
                        }
                        catch (System.Exception) { }
                    }

                    // For example, with a unit factor of 4, an input of 20 is stored as 5. The
                    // property is created in GHConstants.rvtModel, and setData gets that same
                    // model and the index list passed to the constructor.
                    var idxs = new List<int>();
                    var ep = new IfcPropertySingleValue(GHConstants.rvtModel,
                        key, "", new IfcAreaMeasure(val / Units.getAreaUnitFactor(unit)), null, idxs);
                    setData(GHConstants.rvtModel, idxs);
                    // The output slot is named with the area key, and only one wrapped property is
                    // emitted per solve.
                    DA.SetData(0, new GH_RvtParameter(ep));
                }
            }
        }



        public override Guid ComponentGuid
        {
            get
            {
                return new Guid(DALSALIOLocale.ParameterAreaGUID);
            }
        }

        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.qgm; }
        }



    }
}
