/*
 * Holds a model's unit assignment as a list of entity step indices, and builds, looks up, replaces
 * and writes out the units behind them. Every read of Units resolves the indices afresh against
 * mModel.Entities, so each lookup sees the entity currently stored at each index. AddLengthUnit
 * picks the length unit and sets mModel.ScaleSI, then calls AddMissingBaseUnits to fill in area,
 * volume, angle and time. AddDerivedUnits then builds force-based and other derived units on top,
 * reusing named units already in the list. Reading LengthScale pushes the length and angle factors
 * it finds back into the model, and STPData writes the indices as one reference list.
 */
using System;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    using ModelUnits = Units;

    /// <summary>
    /// List of unit entity indices for a model; units are stored as indices into mModel.Entities and
    /// resolved on each access.
    /// </summary>
    public class IfcUnitAssignment : STPEntity
    {
        /// <summary>
        /// Fetched once from the resource table when the class is initialized, and shared by every
        /// instance.
        /// </summary>
        internal static string UnitAssignmentKeyword = ResourceStrings.LookupString(30923);

        /// <summary>
        /// Step indices into mModel.Entities, kept in the order the units were added. The list
        /// itself does not reject duplicates; the add methods here check FindNamedUnit or
        /// FindDerivedUnit before adding most units.
        /// </summary>
        private List<int> unitIndices = new List<int>();

        /// <summary>
        /// Set by the first call to AddDerivedUnits, so later calls on the same instance add
        /// nothing.
        /// </summary>
        internal bool DefaultUnitsCreated;

        public override string KeyWord
        {
            get
            {
                return UnitAssignmentKeyword;
            }
        }

        /// <summary>
        /// Builds a new list on every read by passing each index through ResolveUnit. An index
        /// whose entity is not an IfcUnit becomes null, and the search methods pass over it because
        /// their type tests are false for null.
        /// </summary>
        internal List<IfcUnit> Units => unitIndices.ConvertAll(ResolveUnit);

        internal IfcUnitAssignment()
        {
        }

        /// <summary>
        /// Copies the index list into a new list, so adding to the copy leaves the source's list
        /// unchanged. Both lists still point at the same entity indices.
        /// </summary>
        internal IfcUnitAssignment(IfcUnitAssignment source)
        {
            unitIndices = new List<int>(source.unitIndices.ToArray());
        }

        internal IfcUnitAssignment(STPModelData model)
            : base(model, new List<int>())
        {
        }

        internal IfcUnitAssignment(STPModelData model, List<int> references)
            : base(model, references)
        {
        }

        /// <summary>
        /// Appends one length unit and sets mModel.ScaleSI to metres per model unit. For example,
        /// cm gives 0.01, so 250 model units scale to 2.5 m. The final else branch reuses
        /// mModel.LengthUnit and leaves ScaleSI as it was.
        /// </summary>
        internal void AddLengthUnit(ModelUnits.Length length, List<int> references)
        {
            if (length == ModelUnits.Length.mm)
            {
                unitIndices.Add(new IfcSIUnit(mModel, IfcUnitEnum.LENGTHUNIT, IfcSIPrefix.MILLI, IfcSIUnitName.METRE, references).StepId);
                mModel.ScaleSI = 0.001;
            }
            else if (length == ModelUnits.Length.cm)
            {
                unitIndices.Add(new IfcSIUnit(mModel, IfcUnitEnum.LENGTHUNIT, IfcSIPrefix.CENTI, IfcSIUnitName.METRE, references).StepId);
                mModel.ScaleSI = 0.01;
            }
            else if (length == ModelUnits.Length.inch)
            {
                unitIndices.Add(new IfcConversionBasedUnit(IfcUnitEnum.LENGTHUNIT, ResourceStrings.LookupString(30930), new global::IfcMeasureWithUnit(new IfcLengthMeasure(0.0254), mModel.LengthUnit, references), references).StepId);
                // Inch units define 1 inch as 0.0254 m against the length unit mModel.LengthUnit.
                mModel.ScaleSI = 0.0254;
            }
            else if (length == ModelUnits.Length.ft)
            {
                // Follows the inch pattern, with ModelUnits.FeetToMetre serving as both the
                // conversion measure and the new ScaleSI.
                unitIndices.Add(new IfcConversionBasedUnit(IfcUnitEnum.LENGTHUNIT, ResourceStrings.LookupString(30939), new global::IfcMeasureWithUnit(new IfcLengthMeasure(ModelUnits.FeetToMetre), mModel.LengthUnit, references), references).StepId);
                mModel.ScaleSI = ModelUnits.FeetToMetre;
            }
            else
            {
                // Any other length uses the model's existing length unit mModel.LengthUnit.
                unitIndices.Add(mModel.LengthUnit.StepId);
            }
            // Runs after the length unit is in place, so area, volume, angle and time are added
            // only where the list still lacks them.
            AddMissingBaseUnits(references);
        }

        /// <summary>
        /// Each kind is added only when no named unit of that kind is present yet, so a second call
        /// adds nothing. Area and volume are taken from mModel.mArea and mModel.mVolume and are
        /// skipped when those are null. Angle and time are created whenever they are missing.
        /// </summary>
        internal void AddMissingBaseUnits(List<int> references)
        {
            if (FindNamedUnit(IfcUnitEnum.AREAUNIT) == null && mModel.mArea != null)
            {
                unitIndices.Add(mModel.mArea.StepId);
            }
            if (FindNamedUnit(IfcUnitEnum.VOLUMEUNIT) == null && mModel.mVolume != null)
            {
                unitIndices.Add(mModel.mVolume.StepId);
            }
            if (FindNamedUnit(IfcUnitEnum.PLANEANGLEUNIT) == null)
            {
                // The radian unit is built even when a degree unit goes into the list, because the
                // degree conversion is measured against it.
                IfcSIUnit radian = new IfcSIUnit(mModel, IfcUnitEnum.PLANEANGLEUNIT, IfcSIPrefix.NONE, IfcSIUnitName.RADIAN, references);
                // If mModel.PlaneAngleFactor is not 1.0, angles are given in degrees: 1 degree =
                // 0.017453292519943295 rad, i.e. pi/180.
                unitIndices.Add((mModel.PlaneAngleFactor != 1.0) ? new IfcConversionBasedUnit(IfcUnitEnum.PLANEANGLEUNIT, ResourceStrings.LookupString(30942), new global::IfcMeasureWithUnit(new IfcPlaneAngleMeasure(ggBasic.DEGREES_TO_RADIANS), radian, references), references).StepId : radian.StepId);
            }
            if (FindNamedUnit(IfcUnitEnum.TIMEUNIT) == null)
            {
                IfcSIUnit second = new IfcSIUnit(mModel, IfcUnitEnum.TIMEUNIT, IfcSIPrefix.NONE, IfcSIUnitName.SECOND, references);
                // With mModel.TimeInDays set, time is in days defined as 86400 seconds; otherwise plain
                // seconds.
                if (mModel.TimeInDays)
                {
                    global::IfcMeasureWithUnit day = new global::IfcMeasureWithUnit(new IfcTimeMeasure(86400.0), second, references);
                    unitIndices.Add(new IfcConversionBasedUnit(IfcUnitEnum.TIMEUNIT, ResourceStrings.LookupString(30919), day, references).StepId);
                }
                else
                {
                    unitIndices.Add(second.StepId);
                }
            }
        }

        /// <summary>
        /// Adds the structural derived units once per instance. Order matters: force comes first
        /// because torque, per-length and per-area force, modulus and both stiffness units are
        /// built from it. Mass comes before density, and temperature before thermal expansion.
        /// Acceleration, pressure, section modulus, moment of inertia, linear stiffness and
        /// rotational stiffness are appended without first looking for an existing unit.
        /// </summary>
        internal void AddDerivedUnits()
        {
            if (DefaultUnitsCreated)
            {
                return;
            }
            // Set before any unit is built, so the guard holds on later calls even if a step below
            // throws.
            DefaultUnitsCreated = true;
            STPModelData model = mModel;
            // One fresh reference list is passed to every unit and element created in this method.
            List<int> references = new List<int>();
            // Reuses an existing force unit when there is one; only otherwise is a newton created
            // and appended.
            IfcNamedUnit forceUnit = FindNamedUnit(IfcUnitEnum.FORCEUNIT);
            if (forceUnit == null)
            {
                forceUnit = new IfcSIUnit(model, IfcUnitEnum.FORCEUNIT, IfcSIPrefix.NONE, IfcSIUnitName.NEWTON, references);
                unitIndices.Add(forceUnit.StepId);
            }
            if (FindDerivedUnit(IfcDerivedUnitEnum.TORQUEUNIT) == null)
            {
                // Torque is force × length, both with exponent 1. The next two entries use length
                // exponents -1 and -2 for force per length and force per area.
                unitIndices.Add(new DerivedUnit(new DerivedUnitElement(forceUnit, 1, references), new DerivedUnitElement(model.LengthUnit, 1, references), IfcDerivedUnitEnum.TORQUEUNIT, references).StepId);
            }
            if (FindDerivedUnit(IfcDerivedUnitEnum.LINEARFORCEUNIT) == null)
            {
                unitIndices.Add(new DerivedUnit(new DerivedUnitElement(forceUnit, 1, references), new DerivedUnitElement(model.LengthUnit, -1, references), IfcDerivedUnitEnum.LINEARFORCEUNIT, references).StepId);
            }
            if (FindDerivedUnit(IfcDerivedUnitEnum.PLANARFORCEUNIT) == null)
            {
                unitIndices.Add(new DerivedUnit(new DerivedUnitElement(forceUnit, 1, references), new DerivedUnitElement(model.LengthUnit, -2, references), IfcDerivedUnitEnum.PLANARFORCEUNIT, references).StepId);
            }
            if (FindDerivedUnit(IfcDerivedUnitEnum.MODULUSOFELASTICITYUNIT) == null)
            {
                // Has the same exponents as planar force (force × length^-2) but a separate unit
                // type, so each can be found on its own.
                unitIndices.Add(new DerivedUnit(new DerivedUnitElement(forceUnit, 1, references), new DerivedUnitElement(model.LengthUnit, -2, references), IfcDerivedUnitEnum.MODULUSOFELASTICITYUNIT, references).StepId);
            }
            IfcNamedUnit timeUnit = FindNamedUnit(IfcUnitEnum.TIMEUNIT);
            // An existing time unit is kept only when its factor differs from 1.0 by at least
            // mModel.Tolerance. A day unit with factor 86400 is kept, for example. Otherwise a new
            // SI second is built for acceleration, and that second is not appended to the list
            // itself.
            if (timeUnit == null || Math.Abs(timeUnit.GetFactor() - 1.0) < mModel.Tolerance)
            {
                timeUnit = new IfcSIUnit(mModel, IfcUnitEnum.TIMEUNIT, IfcSIPrefix.NONE, IfcSIUnitName.SECOND, references);
            }
            // Acceleration is length × time^-2, for example m·s^-2 when both units are SI.
            unitIndices.Add(new DerivedUnit(new DerivedUnitElement(model.LengthUnit, 1, references), new DerivedUnitElement(timeUnit, -2, references), IfcDerivedUnitEnum.ACCELERATIONUNIT, references).StepId);
            unitIndices.Add(new IfcSIUnit(model, IfcUnitEnum.PRESSUREUNIT, IfcSIPrefix.NONE, IfcSIUnitName.PASCAL, references).StepId);
            // Section modulus is length^3, and moment of inertia on the next line is length^4;
            // each is built from a single element.
            unitIndices.Add(new DerivedUnit(new DerivedUnitElement(model.LengthUnit, 3, references), IfcDerivedUnitEnum.SECTIONMODULUSUNIT, references).StepId);
            unitIndices.Add(new DerivedUnit(new DerivedUnitElement(model.LengthUnit, 4, references), IfcDerivedUnitEnum.MOMENTOFINERTIAUNIT, references).StepId);
            // The as-IfcSIUnit cast turns a conversion-based mass unit into null, so a kilogram is
            // then added alongside it.
            IfcNamedUnit massUnit = FindNamedUnit(IfcUnitEnum.MASSUNIT) as IfcSIUnit;
            if (massUnit == null)
            {
                massUnit = new IfcSIUnit(model, IfcUnitEnum.MASSUNIT, IfcSIPrefix.KILO, IfcSIUnitName.GRAM, references);
                unitIndices.Add(massUnit.StepId);
            }
            if (FindDerivedUnit(IfcDerivedUnitEnum.MASSDENSITYUNIT) == null)
            {
                // Density is mass x volume^-1 and uses mModel.mVolume as the volume unit.
                unitIndices.Add(new DerivedUnit(new DerivedUnitElement(massUnit, 1, references), new DerivedUnitElement(model.mVolume, -1, references), IfcDerivedUnitEnum.MASSDENSITYUNIT, references).StepId);
            }
            // Uses the same SI-only cast as mass, so a temperature unit that is not SI leads to a
            // kelvin being added.
            IfcNamedUnit temperatureUnit = FindNamedUnit(IfcUnitEnum.THERMODYNAMICTEMPERATUREUNIT) as IfcSIUnit;
            if (temperatureUnit == null)
            {
                temperatureUnit = new IfcSIUnit(model, IfcUnitEnum.THERMODYNAMICTEMPERATUREUNIT, IfcSIPrefix.NONE, IfcSIUnitName.KELVIN, references);
                unitIndices.Add(temperatureUnit.StepId);
            }
            if (FindDerivedUnit(IfcDerivedUnitEnum.THERMALEXPANSIONCOEFFICIENTUNIT) == null)
            {
                // Thermal expansion coefficient is temperature^-1 on its own.
                unitIndices.Add(new DerivedUnit(new DerivedUnitElement(temperatureUnit, -1, references), IfcDerivedUnitEnum.THERMALEXPANSIONCOEFFICIENTUNIT, references).StepId);
            }
            // Uses the same force × length^-1 exponents as the linear force unit, under its own
            // unit type.
            unitIndices.Add(new DerivedUnit(new DerivedUnitElement(forceUnit, 1, references), new DerivedUnitElement(model.LengthUnit, -1, references), IfcDerivedUnitEnum.LINEARSTIFFNESSUNIT, references).StepId);
            IfcNamedUnit angleUnit = FindNamedUnit(IfcUnitEnum.PLANEANGLEUNIT);
            // Uses the same rule as time: an existing angle unit is kept only when its factor
            // differs from 1.0 by at least mModel.Tolerance. Otherwise a new radian is built and
            // is not appended.
            if (angleUnit == null || Math.Abs(angleUnit.GetFactor() - 1.0) < mModel.Tolerance)
            {
                angleUnit = new IfcSIUnit(mModel, IfcUnitEnum.PLANEANGLEUNIT, IfcSIPrefix.NONE, IfcSIUnitName.RADIAN, references);
            }
            // Rotational stiffness is force × length × angle^-1, built from three elements.
            unitIndices.Add(new DerivedUnit(new DerivedUnitElement(forceUnit, 1, references), new DerivedUnitElement(model.LengthUnit, 1, references), new DerivedUnitElement(angleUnit, -1, references), IfcDerivedUnitEnum.ROTATIONALSTIFFNESSUNIT, references).StepId);
        }

        /// <summary>
        /// Appends unit.Index as given, without checking for an existing unit of the same kind.
        /// </summary>
        internal void AddUnit(IfcUnit unit)
        {
            unitIndices.Add(unit.Index);
        }

        /// <summary>
        /// Replaces the whole index list with the references parsed from the single field at index,
        /// then moves index past it.
        /// </summary>
        internal static void ParseFieldsInto(IfcUnitAssignment entity, List<string> fields, ref int index)
        {
            entity.unitIndices = UtilityIFC.Options.ParseRefs(fields[index++]);
        }

        /// <summary>
        /// Writes the base data, then the indices as one list: the first index alone and each later
        /// one after the separator string. An empty list gives just the opening and closing
        /// strings.
        /// </summary>
        internal override string STPData()
        {
            string text = base.STPData() + ResourceStrings.LookupString(2240);
            if (unitIndices.Count > 0)
            {
                text += UtilityIFC.Options.FormatRefValue(unitIndices[0]);
                for (int i = 1; i < unitIndices.Count; i++)
                {
                    text = text + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(unitIndices[i]);
                }
            }
            return text + ResourceStrings.LookupString(5920);
        }

        /// <summary>
        /// Uses the parameterless constructor, so the result holds only the parsed indices and no
        /// model is passed in here.
        /// </summary>
        internal static IfcUnitAssignment Parse(string strDef)
        {
            IfcUnitAssignment ifcUnitAssignment = new IfcUnitAssignment();
            int index = 0;
            ParseFieldsInto(ifcUnitAssignment, UtilityIFC.Options.Split(strDef), ref index);
            return ifcUnitAssignment;
        }

        /// <summary>
        /// Returns the first named unit in list order whose UnitEnum matches, or null. When there
        /// are duplicates, the earliest one wins.
        /// </summary>
        internal IfcNamedUnit FindNamedUnit(IfcUnitEnum unitType)
        {
            foreach (IfcUnit item in Units)
            {
                if (item is IfcNamedUnit)
                {
                    IfcNamedUnit ifcNamedUnit = (IfcNamedUnit)item;
                    if (ifcNamedUnit.UnitEnum == unitType)
                        return ifcNamedUnit;
                }
            }
            return null;
        }

        /// <summary>
        /// Same first-match search as FindNamedUnit, but over derived units and compared by
        /// UnitType.
        /// </summary>
        internal DerivedUnit FindDerivedUnit(IfcDerivedUnitEnum unitType)
        {
            foreach (IfcUnit item in Units)
            {
                if (item is DerivedUnit)
                {
                    DerivedUnit derivedUnit = (DerivedUnit)item;
                    if (derivedUnit.UnitType == unitType)
                        return derivedUnit;
                }
            }
            return null;
        }

        /// <summary>
        /// Puts unit.StepId in place of the first index whose named unit has the same UnitEnum,
        /// then stops. If nothing matches, the list is left unchanged and the unit is not appended.
        /// </summary>
        internal void ReplaceUnit(IfcConversionBasedUnit unit)
        {
            for (int i = 0; i < unitIndices.Count; i++)
            {
                IfcNamedUnit ifcNamedUnit = mModel.Entities[unitIndices[i]] as IfcNamedUnit;
                if (ifcNamedUnit != null && ifcNamedUnit.UnitEnum == ((IfcNamedUnit)unit).UnitEnum)
                {
                    unitIndices[i] = unit.StepId;
                    break;
                }
            }
        }

        /// <summary>
        /// Reading this property has side effects: it updates mModel.ScaleSI, mModel.Tolerance and
        /// mModel.PlaneAngleFactor from the units found.
        /// </summary>
        internal double LengthScale
        {
            get
            {
                // Stays 1.0 when the list has no length unit. The loop does not stop at a match,
                // so with several length units the last one sets both the result and
                // mModel.ScaleSI.
                double result = 1.0;
                foreach (IfcUnit item in Units)
                {
                    if (item is IfcNamedUnit)
                    {
                        IfcNamedUnit ifcNamedUnit = (IfcNamedUnit)item;
                        if (ifcNamedUnit.UnitEnum == IfcUnitEnum.LENGTHUNIT)
                        {
                            double num = ifcNamedUnit.GetFactor();
                            mModel.ScaleSI = num;
                            // The tolerance is the meters-to-document scale × the document's
                            // absolute tolerance × the length factor. For example, a document in
                            // millimetres with tolerance 0.01 and factor 0.001 gives 1000 × 0.01 ×
                            // 0.001 = 0.01.
                            if (VersionInfo.Options.RhinoDocTolerance)
                            {
                                double num2 = Rhino.RhinoMath.UnitScale(Rhino.UnitSystem.Meters, Rhino.RhinoDoc.ActiveDoc.ModelUnitSystem);
                                mModel.Tolerance = num2 * Rhino.RhinoDoc.ActiveDoc.ModelAbsoluteTolerance * num;
                            }
                            result = num;
                        }
                        // Only plane angle units go past this check. Each one overwrites
                        // mModel.PlaneAngleFactor, so again the last one wins.
                        if (ifcNamedUnit.UnitEnum != IfcUnitEnum.PLANEANGLEUNIT)
                        {
                            continue;
                        }
                        double num3 = ifcNamedUnit.GetFactor();
                        mModel.PlaneAngleFactor = num3;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the factor of the first named unit of the requested kind that is an SI or
        /// conversion-based unit. A match of any other named type is passed over and the search
        /// goes on. Returns 1.0 when nothing qualifies.
        /// </summary>
        internal double GetUnitScale(IfcUnitEnum unitType)
        {
            foreach (IfcUnit item in Units)
            {
                if (item is IfcNamedUnit)
                {
                    IfcNamedUnit ifcNamedUnit = (IfcNamedUnit)item;
                    if (ifcNamedUnit.UnitEnum != unitType)
                    {
                        continue;
                    }
                    IfcSIUnit siUnit = ifcNamedUnit as IfcSIUnit;
                    if (siUnit != null)
                    {
                        return siUnit.GetFactor();
                    }
                    IfcConversionBasedUnit conversionBasedUnit = ifcNamedUnit as IfcConversionBasedUnit;
                    if (conversionBasedUnit != null)
                    {
                        return conversionBasedUnit.GetFactor();
                    }
                }
            }
            return 1.0;
        }

        internal double GetDerivedUnitScale(IfcDerivedUnitEnum unitType)
        {
            return 1.0;
        }

        public override void RequestRootNode(DALSALIO.Forms.TreeNodeBase node, bool expand)
        {
            // Expands the node whenever the assignment holds any unit, whatever the expand
            // argument says.
            base.RequestRootNode(node, expand || unitIndices.Count > 0);
        }

        public override void RequestNodes(DALSALIO.Forms.TreeViewStrategy treeView, DALSALIO.Forms.TreeNodeBase node)
        {
            base.RequestNodes(treeView, node);
            for (int i = 0; i < unitIndices.Count; i++)
            {
                // Each referenced entity adds its own root node under this one, always unexpanded.
                mModel.Entities[unitIndices[i]].RequestRootNode(node, false);
            }
        }

        private IfcUnit ResolveUnit(int index)
        {
            // Returns null instead of throwing when the entity at the index is not an IfcUnit.
            return mModel.Entities[index] as IfcUnit;
        }
    }
}
