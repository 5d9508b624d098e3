/*
 * Three Grasshopper components turn optional inputs into IFC objects: two build a property set
 * from whichever inputs carry data, and the third builds an IfcSpace under a site or a building
 * storey. Each SolveInstance calls the base SolveInstance first and then reads its inputs by
 * index. It creates IFC objects against the shared GHConstants.ifcModel, passing one local integer
 * list to every constructor, hands that list to setData, and finally writes a wrapper object to
 * output 0. The indices read in SolveInstance must match the order in which RegisterInputParams
 * adds parameters, so adding or reordering an input means changing both methods. A component that
 * lacks a needed input, or whose property list ends up empty, returns before SetData and leaves
 * its output empty.
 */
using System;
using System.Collections.Generic;

using Rhino.Geometry;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using DALSALIO.GH;
using DALSALIO.GH.Structure;
using DALSALIO.IFC;

namespace DALSALIO.GH.IFC
{
    /// <summary>
    /// Builds a property set named ggOccupancyRequirements from up to seven optional values plus an
    /// area unit. Only inputs that actually carry data become properties.
    /// </summary>
    public class ggCreateIFCSpaceOccupancyRequirementsPset : ggGHComp
    {
        /// <summary>
        /// All display strings and the ribbon placement come from ggNames constants, and the path
        /// argument joins two of them.
        /// </summary>
        public ggCreateIFCSpaceOccupancyRequirementsPset() : base(ggNames.prireVikPath + ggNames.ggCreateIFCPsetPath, ggNames.gguIFC_SignificanceIndex_claim, ggNames.ggCreateIFCSpaceOccupancyRequirementsPset_nickName, ggNames.prireVikComponent_description, ggNames.prireVikComponent_category) { }

        public override GH_Exposure Exposure
        {
            // The tertiary flag is combined with the obscure flag, so the component sits in the
            // third ribbon section but is not shown there by default.
            get { return GH_Exposure.tertiary | GH_Exposure.obscure; }
        }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Inputs are added in this order, and SolveInstance reads them back by indices 0 to 7.
            // Item access means each solution handles one value per input.
            pManager.AddTextParameter(ggNames.ggspaceCategory, ggNames.gguDefaultNickName, ggNames.ggspaceCategory_description, GH_ParamAccess.item);
            pManager.AddIntegerParameter(ggNames.gguBuildingOccupancyNumber, ggNames.gguName, ggNames.gguBuildingOccupancyNumber_description, GH_ParamAccess.item);
            pManager.AddIntegerParameter(ggNames.gguBuildingOccupancyNumberPeak, ggNames.ggOutput_nickName, ggNames.gguBuildingOccupancyNumberPeak_description, GH_ParamAccess.item);
            pManager.AddNumberParameter(ggNames.ggoccupancyType, ggNames.gguDefaultNickName, ggNames.ggoccupancyType_description, GH_ParamAccess.item);
            pManager.AddNumberParameter(ggNames.ggnominalLength, ggNames.gguLength, ggNames.ggnominalLength_nickName, GH_ParamAccess.item);
            pManager.AddNumberParameter(ggNames.gguFloorCoveringThickness, ggNames.gguMmLong, ggNames.ggfloorCoveringThickness_nickName, GH_ParamAccess.item);
            pManager.AddBooleanParameter(ggNames.ggoccupancyNumberSpecified, ggNames.ggoccupancyNumberSpecified_nickName, ggNames.ggoccupancyNumberSpecified_description, GH_ParamAccess.item);

            // The area-unit input gets a default GH_AreaUnit in its persistent data, so it holds a
            // value even when nothing is wired to it.
            ParamAreaUnit parameter = new ParamAreaUnit();
            parameter.PersistentData.Append(new GH_AreaUnit());
            pManager.AddParameter(parameter, ggNames.ggareaUnits, ggNames.ggareaUnits_nickName, ggNames.ggareaUnits, GH_ParamAccess.item);

            // Indices 0 to 6 are marked optional. Index 7, the area unit, stays required, and its
            // persistent default above satisfies that requirement.
            for (int i = 0; i < 7; i++)
                pManager[i].Optional = true;
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // The single generic output carries a GH_IFCPropertySet, or nothing when no property
            // was built.
            pManager.AddGenericParameter(ggNames.ggOutput_pName, ggNames.ggOutput_nickName, ggNames.ggOutput_description, GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // The base class runs its own solve step before any input is read.
            base.SolveInstance(DA);

            // Each variable starts as null and stays null when its optional input has no data; the
            // checks below use that null to decide whether to emit a property.
            GH_String in_category = null;
            GH_Integer in_occupancyNumber = null;
            GH_Integer in_occupancyNumberPeak = null;
            GH_Number in_occupancyType = null;
            GH_Number in_nominalLength = null;
            GH_Number in_floorCoveringThickness = null;
            GH_Boolean in_occupancyNumberSpecified = null;
            GH_AreaUnit in_areaUnit = null;

            DA.GetData(0, ref in_category);
            DA.GetData(1, ref in_occupancyNumber);
            DA.GetData(2, ref in_occupancyNumberPeak);
            DA.GetData(3, ref in_occupancyType);
            DA.GetData(4, ref in_nominalLength);
            DA.GetData(5, ref in_floorCoveringThickness);
            DA.GetData(6, ref in_occupancyNumberSpecified);
            // Only the area-unit read is checked. If it fails, the component stops with no output,
            // while the other GetData results are ignored and handled later through null.
            if (!DA.GetData(7, ref in_areaUnit))
                return;


            // The factor stays 1.0 unless a non-default area unit is chosen.
            var loc_factor = 1.0;
            // The enum is cast to uint, so only an underlying value of zero keeps the factor at
            // 1.0. Any other value asks Units.getAreaUnitFactor for the factor.
            if ((uint)(in_areaUnit.Value) > 0)
            {
                loc_factor = Units.getAreaUnitFactor(in_areaUnit.Value);
            }

            // This one list is handed to every property constructor, to the property set and then
            // to setData, so everything built in this solution shares it.
            List<int> outGuids = new List<int>();
            // Properties are appended in the order of the checks below, which fixes their order in
            // the set.
            List<IfcProperty> propertyList = new List<IfcProperty>();

            if (in_category != null)
            {
                // Each property reuses the input's ggNames name constant as its property name, so
                // changing that constant also renames the exported property.
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggspaceCategory, "", new IfcLabel(in_category.Value), null, outGuids));
            }
            if (in_occupancyNumber != null)
            {
                // The occupancy number is wrapped as an IfcInteger, taken straight from the
                // integer input.
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.gguBuildingOccupancyNumber, "", new IfcInteger(in_occupancyNumber.Value), null, outGuids));
            }
            if (in_occupancyNumberPeak != null)
            {
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.gguBuildingOccupancyNumberPeak, "", new IfcInteger(in_occupancyNumberPeak.Value), null, outGuids));
            }
            if (in_occupancyType != null)
            {
                // A number input is stored here as an IfcPositiveRatioMeasure, not as an integer
                // or a label.
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggoccupancyType, "", new IfcPositiveRatioMeasure(in_occupancyType.Value), null, outGuids));
            }
            if (in_nominalLength != null)
            {
                // Only the nominal length is multiplied by loc_factor. With the default unit, an
                // input of 2.5 is stored as 2.5; with a factor f, it is stored as 2.5 × f.
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggnominalLength, "", new IfcPositiveLengthMeasure(in_nominalLength.Value * loc_factor), null, outGuids));
            }
            if (in_floorCoveringThickness != null)
            {
                // The floor covering thickness is stored as entered, without loc_factor.
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.gguFloorCoveringThickness, "", new IfcLengthMeasure(in_floorCoveringThickness.Value), null, outGuids));
            }
            if (in_occupancyNumberSpecified != null)
            {
                // The boolean input becomes an IfcBoolean carrying the same value.
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggoccupancyNumberSpecified, "", new IfcBoolean(in_occupancyNumberSpecified.Value), null, outGuids));
            }


            // When no optional input carried data, no property set is created, and the output
            // stays empty rather than holding an empty set.
            if (propertyList.Count == 0)
                return;

            // The set name is the literal ggOccupancyRequirements rather than a ggNames constant.
            // The set receives the same outGuids list that the properties were given.
            var newProp = new IfcPropertySet("ggOccupancyRequirements", propertyList, outGuids);

            // The set is wrapped in the Grasshopper goo type so it can travel through the generic
            // output.
            GH_IFCPropertySet gH_prop = new GH_IFCPropertySet(newProp);

            // setData gets the list filled during this solution and is called before the output is
            // written.
            setData(outGuids);

            // Output 0 receives the wrapped property set, and only when at least one property
            // exists.
            DA.SetData(0, gH_prop);
        }

        public override Guid ComponentGuid
        {
            // A new Guid is parsed from a ggNames string on each call. Grasshopper identifies the
            // component in saved definitions by this value, so changing it stops existing files
            // from finding the component.
            get { return new Guid(ggNames.ggCreateIFCSpaceOccupancyRequirementsPset_guid); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            // All three components share this icon resource.
            get { return Properties.Resources.qgm; }
        }
    }

    /// <summary>
    /// Builds a property set named ggThermalRequirements from optional number, boolean and integer
    /// inputs. It follows the same read, collect and wrap flow as the occupancy component, but it
    /// never checks whether any GetData call succeeded.
    /// </summary>
    public class ggCreateIFCSpaceThermalRequirementsPset : ggGHComp
    {
        public ggCreateIFCSpaceThermalRequirementsPset() : base(ggNames.prireVikPath + ggNames.ggCreateIFCSpaceThermalPsetPath, ggNames.gguIFC_SignificanceIndex_claim, ggNames.ggCreateIFCSpaceThermalRequirementsPset_nickName, ggNames.prireVikComponent_description, ggNames.prireVikComponent_category) { }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.tertiary | GH_Exposure.obscure; }
        }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Eighteen value inputs are added at indices 0 to 17, and SolveInstance reads them
            // back by those same indices. The area-unit parameter is appended after them at index
            // 18.
            pManager.AddNumberParameter(ggNames.ggdesignMinimumTemperature, ggNames.gguDefaultNickName, ggNames.ggdesignMinimumTemperature_description, GH_ParamAccess.item);
            pManager.AddNumberParameter(ggNames.ggdesignMaximumTemperature, ggNames.gguTemperature, ggNames.gguBuildingOccupancyNumber_description, GH_ParamAccess.item);
            pManager.AddNumberParameter(ggNames.ggdesignMinimumHeatingSetpointTemperature, ggNames.gguTemperature, ggNames.ggdesignMinimumHeatingSetpointTemperature_nickName, GH_ParamAccess.item);
            pManager.AddNumberParameter(ggNames.ggdesignMaximumHeatingSetpointTemperature, ggNames.prireVikSpace_nickName, ggNames.ggdesignMaximumHeatingSetpointTemperature_description, GH_ParamAccess.item);
            pManager.AddNumberParameter(ggNames.ggdesignMinimumCoolingSetpointTemperature, ggNames.prireVikSpace_nickName, ggNames.ggdesignMinimumCoolingSetpointTemperature_description, GH_ParamAccess.item);
            pManager.AddNumberParameter(ggNames.ggdesignMaximumCoolingSetpointTemperature, ggNames.gguHumidityRatio, ggNames.ggdesignMaximumCoolingSetpointTemperature_description, GH_ParamAccess.item);
            pManager.AddNumberParameter(ggNames.ggdesignMinumumRelativeHumidityLevel, ggNames.gguHumidityRatio, ggNames.ggdesignMinumumRelativeHumidityLevel_description, GH_ParamAccess.item);
            pManager.AddNumberParameter(ggNames.ggdesignMaximumRelativeHumidityLevel, ggNames.gguMmLong, ggNames.ggdesignMaximumRelativeHumidityLevel_nickName, GH_ParamAccess.item);
            pManager.AddNumberParameter(ggNames.ggdesignMinimumIlluminance, ggNames.gguTemperature, ggNames.ggdesignMinimumIlluminance_nickName, GH_ParamAccess.item);
            pManager.AddNumberParameter(ggNames.ggdesignMaximumIlluminance, ggNames.gguTemperature, ggNames.ggdesignMaximumIlluminance_nickName, GH_ParamAccess.item);
            pManager.AddNumberParameter(ggNames.ggdesignTemperature, ggNames.prireVikSpace_nickName, ggNames.ggdesignTemperature_description, GH_ParamAccess.item);
            pManager.AddNumberParameter(ggNames.ggdesignRelativeHumidityLevel, ggNames.gguHumidityRatio, ggNames.ggdesignRelativeHumidityLevel_description, GH_ParamAccess.item);
            pManager.AddBooleanParameter(ggNames.ggdesignSmokeDetector, ggNames.prireVikSpace_description_nickName, ggNames.ggdesignSmokeDetector_description, GH_ParamAccess.item);
            pManager.AddBooleanParameter(ggNames.ggdesignAutomaticSprinkler, ggNames.gguName, ggNames.ggdesignAutomaticSprinkler_description, GH_ParamAccess.item);
            pManager.AddIntegerParameter(ggNames.ggdesignEmergencyExit, ggNames.gguOptionalNickName, ggNames.ggdesignEmergencyExit_description, GH_ParamAccess.item);
            pManager.AddIntegerParameter(ggNames.ggdesignNumberOfOccupants, ggNames.gguOptionalNickName, ggNames.ggdesignNumberOfOccupants_description, GH_ParamAccess.item);
            pManager.AddBooleanParameter(ggNames.ggdesignArrangementType, ggNames.gguLength, ggNames.ggdesignArrangementType_description, GH_ParamAccess.item);
            pManager.AddBooleanParameter(ggNames.ggdesignFunctionalDivision, ggNames.ggElementCompositionEnum_nickName, ggNames.ggdesignFunctionalDivision_description, GH_ParamAccess.item);

            // The area-unit input holds a default GH_AreaUnit in persistent data, so it has a
            // value without any wiring.
            ParamAreaUnit parameter = new ParamAreaUnit();
            parameter.PersistentData.Append(new GH_AreaUnit());
            pManager.AddParameter(parameter, ggNames.ggareaUnits, ggNames.ggareaUnits_nickName, ggNames.ggareaUnits, GH_ParamAccess.item);

            // The loop marks indices 0 to 17 optional. Index 18 stays required and relies on its
            // persistent default.
            for (int i = 0; i < 18; i++)
                pManager[i].Optional = true;
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGenericParameter(ggNames.ggOutput_pName, ggNames.ggOutput_nickName, ggNames.ggOutput_description, GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            // Every variable starts as null, and a null after GetData means that input had no
            // data.
            GH_Number in_designMinimumTemperature = null;
            GH_Number in_designMaximumTemperature = null;
            GH_Number in_designMinimumHeatingSetpointTemperature = null;
            GH_Number in_designMaximumHeatingSetpointTemperature = null;
            GH_Number in_designMinimumCoolingSetpointTemperature = null;
            GH_Number in_designMaximumCoolingSetpointTemperature = null;
            GH_Number in_designMinumumRelativeHumidityLevel = null;
            GH_Number in_designMaximumRelativeHumidityLevel = null;
            GH_Number in_designMinimumIlluminance = null;
            GH_Number in_designMaximumIlluminance = null;
            GH_Number in_designTemperature = null;
            GH_Number in_designRelativeHumidityLevel = null;
            GH_Integer in_designEmergencyExit = null;
            GH_Integer in_designNumberOfOccupants = null;
            GH_Boolean in_designSmokeDetector = null;
            GH_Boolean in_designAutomaticSprinkler = null;
            GH_Boolean in_designArrangementType = null;
            GH_Boolean in_designFunctionalDivision = null;

            // No GetData result is tested, so this component never returns early for a missing
            // input; absence shows up only as a null variable.
            DA.GetData(0, ref in_designMinimumTemperature);
            DA.GetData(1, ref in_designMaximumTemperature);
            DA.GetData(2, ref in_designMinimumHeatingSetpointTemperature);
            DA.GetData(3, ref in_designMaximumHeatingSetpointTemperature);
            DA.GetData(4, ref in_designMinimumCoolingSetpointTemperature);
            DA.GetData(5, ref in_designMaximumCoolingSetpointTemperature);
            DA.GetData(6, ref in_designMinumumRelativeHumidityLevel);
            DA.GetData(7, ref in_designMaximumRelativeHumidityLevel);
            DA.GetData(8, ref in_designMinimumIlluminance);
            DA.GetData(9, ref in_designMaximumIlluminance);
            DA.GetData(10, ref in_designTemperature);
            DA.GetData(11, ref in_designRelativeHumidityLevel);
            DA.GetData(12, ref in_designSmokeDetector);
            DA.GetData(13, ref in_designAutomaticSprinkler);
            DA.GetData(14, ref in_designEmergencyExit);
            DA.GetData(15, ref in_designNumberOfOccupants);
            DA.GetData(16, ref in_designArrangementType);
            DA.GetData(17, ref in_designFunctionalDivision);



            // One shared list is passed to each property, to the set and to setData, as in the
            // occupancy component.
            List<int> outGuids = new List<int>();
            List<IfcProperty> propertyList = new List<IfcProperty>();

            // Each supplied value becomes one property, in the order of these checks.
            if (in_designMinimumTemperature != null)
            {
                // Temperatures are stored as entered, with no unit factor applied.
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggdesignMinimumTemperature, "", new IfcThermodynamicTemperatureMeasure(in_designMinimumTemperature.Value), null, outGuids));
            }
            if (in_designMaximumTemperature != null)
            {
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggdesignMaximumTemperature, "", new IfcThermodynamicTemperatureMeasure(in_designMaximumTemperature.Value), null, outGuids));
            }
            if (in_designMinimumHeatingSetpointTemperature != null)
            {
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggdesignMinimumHeatingSetpointTemperature, "", new IfcThermodynamicTemperatureMeasure(in_designMinimumHeatingSetpointTemperature.Value), null, outGuids));
            }
            if (in_designMaximumHeatingSetpointTemperature != null)
            {
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggdesignMaximumHeatingSetpointTemperature, "", new IfcThermodynamicTemperatureMeasure(in_designMaximumHeatingSetpointTemperature.Value), null, outGuids));
            }
            if (in_designMinimumCoolingSetpointTemperature != null)
            {
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggdesignMinimumCoolingSetpointTemperature, "", new IfcThermodynamicTemperatureMeasure(in_designMinimumCoolingSetpointTemperature.Value), null, outGuids));
            }
            if (in_designMaximumRelativeHumidityLevel != null)
            {
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggdesignMaximumRelativeHumidityLevel, "", new IfcThermodynamicTemperatureMeasure(in_designMaximumRelativeHumidityLevel.Value), null, outGuids));
            }
            if (in_designMinimumIlluminance != null)
            {
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggdesignMinimumIlluminance, "", new IfcThermodynamicTemperatureMeasure(in_designMinimumIlluminance.Value), null, outGuids));
            }
            if (in_designMaximumIlluminance != null)
            {
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggdesignMaximumIlluminance, "", new IfcThermodynamicTemperatureMeasure(in_designMaximumIlluminance.Value), null, outGuids));
            }
            if (in_designTemperature != null)
            {
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggdesignTemperature, "", new IfcThermodynamicTemperatureMeasure(in_designTemperature.Value), null, outGuids));
            }
            if (in_designRelativeHumidityLevel != null)
            {
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggdesignRelativeHumidityLevel, "", new IfcThermodynamicTemperatureMeasure(in_designRelativeHumidityLevel.Value), null, outGuids));
            }
            if (in_designSmokeDetector != null)
            {
                // Boolean inputs are wrapped as IfcBoolean with the same value.
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggdesignSmokeDetector, "", new IfcBoolean(in_designSmokeDetector.Value), null, outGuids));
            }
            if (in_designAutomaticSprinkler != null)
            {
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggdesignAutomaticSprinkler, "", new IfcBoolean(in_designAutomaticSprinkler.Value), null, outGuids));
            }
            if (in_designEmergencyExit != null)
            {
                // Integer inputs are wrapped as IfcInteger without range checks, so zero and
                // negative values pass through.
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggdesignEmergencyExit, "", new IfcInteger(in_designEmergencyExit.Value), null, outGuids));
            }
            if (in_designNumberOfOccupants != null)
            {
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggdesignNumberOfOccupants, "", new IfcInteger(in_designNumberOfOccupants.Value), null, outGuids));
            }
            if (in_designArrangementType != null)
            {
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggdesignArrangementType, "", new IfcBoolean(in_designArrangementType.Value), null, outGuids));
            }
            if (in_designFunctionalDivision != null)
            {
                propertyList.Add(new IfcPropertySingleValue(GHConstants.ifcModel, ggNames.ggdesignFunctionalDivision, "", new IfcBoolean(in_designFunctionalDivision.Value), null, outGuids));
            }


            // If no input carried data, the component returns before creating a set, and the
            // output stays empty.
            if (propertyList.Count == 0)
                return;

            // The set name is the literal ggThermalRequirements.
            var newProp = new IfcPropertySet("ggThermalRequirements", propertyList, outGuids);

            GH_IFCPropertySet gH_prop = new GH_IFCPropertySet(newProp);

            // The list is handed to setData before the output is assigned, matching the occupancy
            // component.
            setData(outGuids);

            // Output 0 holds the wrapped set only when at least one property was added.
            DA.SetData(0, gH_prop);
        }

        public override Guid ComponentGuid
        {
            // Parsed from a ggNames string; keep it stable so saved definitions still load this
            // component.
            get { return new Guid(ggNames.ggCreateIFCSpaceThermalRequirementsPset_guid); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            // Same icon resource as the two property-set components.
            get { return Properties.Resources.qgm; }
        }
    }

    /// <summary>
    /// Creates an IfcSpace under a site or building storey taken from input 7. Optional inputs
    /// supply representation geometry, a description, an internal or external flag, an elevation, a
    /// long name and a composition type.
    /// </summary>
    public class ggCreateIFCSpaceSS2 : ggGuidComp
    {
        public ggCreateIFCSpaceSS2() : base(ggNames.prireVikPath + ggNames.ggCreateIFCSpacePath, ggNames.gguIFC_claim, ggNames.ggCreateIFCSpaceSS2_component_nickName, ggNames.prireVikComponent_description, ggNames.prireVikComponent_category)
        {
            // Setting Hidden turns off this component's preview, while Exposure below separately
            // keeps it out of the ribbon.
            this.Hidden = true;
        }

        public override GH_Exposure Exposure
        {
            // The hidden exposure keeps the component out of the ribbon, so it can only be reached
            // through an existing definition or a search that lists hidden objects.
            get { return GH_Exposure.hidden; }
        }
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // Inputs 1 (name), 6 (composition) and 7 (placement) are not marked optional. Input 6
            // is covered by its persistent default, while a missing input 1 or 7 stops the
            // solution.
            pManager.AddGeometryParameter(ggNames.prireVikSpace_geometry, ggNames.gguOptionalNickName, ggNames.prireVikSpace_geometry_description, GH_ParamAccess.item);
            pManager.AddTextParameter(ggNames.prireVikSpace_name, ggNames.gguName, ggNames.prireVikSpace_name_description, GH_ParamAccess.item);
            // The description defaults to an empty string when nothing is connected.
            pManager.AddTextParameter(ggNames.prireVikSpace_description, ggNames.prireVikSpace_description_nickName, ggNames.prireVikSpace_description_description, GH_ParamAccess.item, "");
            pManager.AddParameter(new ParamIfcInternalOrExternalEnum(), ggNames.ggInternalOrExternalEnum, ggNames.ggInternalOrExternalEnum_nickName, ggNames.ggInternalOrExternalEnum_description, GH_ParamAccess.item);
            // The elevation defaults to 0.
            pManager.AddNumberParameter(ggNames.gguElevation, ggNames.gguElevationWithUnit_nickName, ggNames.gguElevation, GH_ParamAccess.item, 0);
            pManager.AddTextParameter(ggNames.ggspaceLongname, ggNames.guggLongname, ggNames.ggspaceLongname, GH_ParamAccess.item);
            // The composition input starts with a default GH_IFCElementCompositionEnum in
            // persistent data, so index 6 always yields a value.
            ParamIfcElementCompositionEnum compositionParam = new ParamIfcElementCompositionEnum();
            compositionParam.PersistentData.Append(new GH_IFCElementCompositionEnum());
            pManager.AddParameter(compositionParam, ggNames.ggElementCompositionEnum, ggNames.ggElementCompositionEnum_nickName, ggNames.ggElementCompositionEnum, GH_ParamAccess.item);
            // The placement input is generic, but SolveInstance reads it as a
            // GH_IFCSpatialStructureElement.
            pManager.AddGenericParameter(ggNames.prireVikObjectPlacement, ggNames.ggElementCompositionEnum_nickName, ggNames.prireVikObjectPlacement, GH_ParamAccess.item);

            pManager[0].Optional = true;
            pManager[2].Optional = true;
            pManager[3].Optional = true;
            pManager[4].Optional = true;
            pManager[5].Optional = true;
        }
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.AddGeometryParameter(ggNames.prireVikSpace_pName, ggNames.prireVikSpace_nickName, ggNames.prireVikSpace_pName, GH_ParamAccess.item);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            base.SolveInstance(DA);

            // The representation item stays null unless geometry is supplied on input 0.
            GH_IFCRepresentationItem surface_parent = null;
            string surface_guid = null;
            IfcRepresentationItem IfcRepItem = null;

            if (DA.GetData(0, ref surface_parent))
            {
                // When geometry arrives, its Value is cast to IfcRepresentationItem. Without
                // geometry, null is passed to the IfcSpace constructor.
                IfcRepItem = (IfcRepresentationItem)surface_parent.Value;
            }

            // Name
            if (!DA.GetData<string>(1, ref surface_guid))
                return;

            // Starts empty and keeps that value if input 2 gives nothing.
            var ggDescription = "";
            DA.GetData<string>(2, ref ggDescription);

            // Interior/Exterior
            GH_IFCInternalOrExternalEnum param_internalExternal = new GH_IFCInternalOrExternalEnum();
            // The wrapper is created first, so Value is defined even when input 3 has no data.
            DA.GetData(3, ref param_internalExternal);

            // EXTERNAL maps to EXTERNAL and INTERNAL maps to INTERNAL; every other flag value,
            // including the wrapper's default, leaves NOTDEFINED.
            var param_IfcSpaceTypeEnum = DALSALIO.IFC.IfcSpaceTypeEnum.NOTDEFINED;
            if (param_internalExternal.Value == DALSALIO.IFC.IfcInternalOrExternalEnum.EXTERNAL)
                param_IfcSpaceTypeEnum = DALSALIO.IFC.IfcSpaceTypeEnum.EXTERNAL;
            else if (param_internalExternal.Value == DALSALIO.IFC.IfcInternalOrExternalEnum.INTERNAL)
                param_IfcSpaceTypeEnum = DALSALIO.IFC.IfcSpaceTypeEnum.INTERNAL;

            // Keeps 0.0 when input 4 provides nothing.
            double inElevation = 0.0;
            DA.GetData(4, ref inElevation);

            GH_IFCSpatialStructureElement parentStructure = null;
            GH_IFCElementCompositionEnum inComposition = new GH_IFCElementCompositionEnum();
            // The composition value is taken from the persistent default unless the user overrides
            // it.
            DA.GetData(6, ref inComposition);
            // Without a parent spatial element the space cannot be attached, so the component
            // stops here with no output.
            if (!DA.GetData(7, ref parentStructure))
                return;

            string surface_longname = "";
            // Input 5 is read after input 7; order does not matter because each read goes by
            // index. surface_longname keeps its initial value when nothing is supplied.
            DA.GetData(5, ref surface_longname);

            // The constructors below receive this list, which is then handed to setData.
            List<int> outGuids = new List<int>();

            DALSALIO.IFC.IfcSpace space;

            // This is an explicit cast, so a Value of another type throws instead of reaching the
            // warning branch.
            var parentElement = (IfcSpatialStructureElement)parentStructure.Value;
            // Pattern matching binds the parent as IfcSite, which selects the site constructor
            // overload. The space type argument is null in both branches.
            if (parentElement is IfcSite site)
            {
                // No space type is given.
                space = new DALSALIO.IFC.IfcSpace(site, surface_guid, (IfcSpaceType)null, IfcRepItem, outGuids)
                {
                    Guid = getGuid(surface_longname),
                    Description = ggDescription,
                    CompositionType = inComposition.Value,
                    Elevation = inElevation,
                };
            }
            else if (parentElement is IfcBuildingStorey storey)
            {
                // The storey branch sets the same four properties as the site branch, through
                // separate assignments instead of an object initializer. Both branches must be
                // changed together.
                space = new DALSALIO.IFC.IfcSpace(storey, surface_guid, (IfcSpaceType)null, IfcRepItem, outGuids);
                space.Guid = getGuid(surface_longname);
                space.Description = ggDescription;
                space.CompositionType = inComposition.Value;
                space.Elevation = inElevation;
            }
            else
            {
                // Any spatial structure element other than a site or storey gets a warning, and
                // the component produces no output.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, ggNames.ggSaveIFCSpace_Warning);
                return;
            }

            // PredefinedType is set once after either branch, using the mapping from input 3.
            space.PredefinedType = param_IfcSpaceTypeEnum;

            // The space is wrapped so it can leave through the geometry output.
            GH_IFCSpace outSpace = new GH_IFCSpace(space);

            // setData runs only after a space was created, with the list passed to its
            // constructor.
            setData(outGuids);

            // Output 0 receives the wrapped space.
            DA.SetData(0, outSpace);


        }

        public override Guid ComponentGuid
        {
            // Parsed from a ggNames string. Grasshopper relies on it staying the same to reopen
            // files that use this component.
            get { return new Guid(ggNames.ggCreateIFCSpaceSS2_component_guid); }
        }

        protected override System.Drawing.Bitmap Icon
        {
            // Same icon resource as the property-set components.
            get { return Properties.Resources.qgm; }
        }
    }
}
