/*
 * Models a node support with six restraints, three translational and three rotational, any of
 * which may be null. Instances come from the constructors, from Parse when reading a STEP record,
 * or from CreateFromFlags and CreateCached, which reuse instances stored in
 * model.BoundaryNodeConditions under a T/F key. The model's ExportFlag is checked both on
 * construction and in STPData: under IFC2X3, flag restraints become numbers when built, and only
 * numeric magnitudes are written. ReadValues and STPData must keep the same field order after the
 * inherited name.
 */
using DALSALIO.Forms;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Node support whose six restraints can each be a flag, a value or absent (null).
    /// </summary>
    public class IfcBoundaryNodeCondition : IfcBoundaryCondition
    {
        internal static string EntityKeyword;

        /// <summary>
        /// Null leaves the axis absent; otherwise the object carries a flag read through BoolValue
        /// and may carry a stiffness in Value, whose Magnitude the older schema writes.
        /// </summary>
        internal IfcLinearStiffOrF TranslationalRestraintX;

        internal IfcLinearStiffOrF TranslationalRestraintY;

        internal IfcLinearStiffOrF TranslationalRestraintZ;

        /// <summary>
        /// Rotational restraints mirror the linear ones but expose their flag as IsRestrained; the
        /// same null, flag and Value rules apply.
        /// </summary>
        internal IfcRotationalStiffOrF RotationalRestraintX;

        internal IfcRotationalStiffOrF RotationalRestraintY;

        internal IfcRotationalStiffOrF RotationalRestraintZ;

        public override string KeyWord
        {
            get
            {
                // Returns the static value, so every instance reports the same keyword.
                return IfcBoundaryNodeCondition.EntityKeyword;
            }
        }

        /// <summary>
        /// The keyword is set in the static constructor, so it is ready before any instance reports
        /// KeyWord.
        /// </summary>
        static IfcBoundaryNodeCondition()
        {
            IfcBoundaryNodeCondition.EntityKeyword = ResourceStrings.LookupString(16408);
        }

        /// <summary>
        /// Used by Parse: the name keeps the base unset marker and all six restraints stay null
        /// until ReadValues fills them.
        /// </summary>
        internal IfcBoundaryNodeCondition()
        {
        }

        /// <summary>
        /// Copies the six restraints exactly as they stand, without the IFC2X3 conversion that the
        /// model-based constructor applies.
        /// </summary>
        internal IfcBoundaryNodeCondition(IfcBoundaryNodeCondition other) : base(other)
        {
            this.TranslationalRestraintX = other.TranslationalRestraintX;
            this.TranslationalRestraintY = other.TranslationalRestraintY;
            this.TranslationalRestraintZ = other.TranslationalRestraintZ;
            this.RotationalRestraintX = other.RotationalRestraintX;
            this.RotationalRestraintY = other.RotationalRestraintY;
            this.RotationalRestraintZ = other.RotationalRestraintZ;
        }

        /// <summary>
        /// Public entry for six plain flags; it supplies a new empty id list and forwards to the
        /// internal overload.
        /// </summary>
        public IfcBoundaryNodeCondition(STPModelData m, string name, bool restrainX, bool restrainY, bool restrainZ, bool restrainXX, bool restrainYY, bool restrainZZ) : this(m, name, restrainX, restrainY, restrainZ, restrainXX, restrainYY, restrainZZ, new List<int>())
        {
        }

        /// <summary>
        /// Wraps each flag in a restraint object, so both flag-based callers reach the one
        /// constructor that applies the schema rule.
        /// </summary>
        internal IfcBoundaryNodeCondition(STPModelData model, string name, bool restrainX, bool restrainY, bool restrainZ, bool restrainXX, bool restrainYY, bool restrainZZ, List<int> ids) : this(model, name, new IfcLinearStiffOrF(restrainX), new IfcLinearStiffOrF(restrainY), new IfcLinearStiffOrF(restrainZ), new IfcRotationalStiffOrF(restrainXX), new IfcRotationalStiffOrF(restrainYY), new IfcRotationalStiffOrF(restrainZZ), ids)
        {
        }

        /// <summary>
        /// Under the older schema a restraint cannot be a flag, so a flag becomes a number:
        /// restrained gives -1.0 and free gives 0.0.
        /// </summary>
        internal IfcBoundaryNodeCondition(STPModelData model, string name, IfcLinearStiffOrF translationX, IfcLinearStiffOrF translationY, IfcLinearStiffOrF translationZ, IfcRotationalStiffOrF rotationX, IfcRotationalStiffOrF rotationY, IfcRotationalStiffOrF rotationZ, List<int> ids) : base(model, name, ids)
        {
            // Every schema other than IFC2X3 stores the six restraints unchanged, so flags and
            // stiffnesses both survive as given.
            if (model.ExportFlag != Schema.IFC2X3)
            {
                this.TranslationalRestraintX = translationX;
                this.TranslationalRestraintY = translationY;
                this.TranslationalRestraintZ = translationZ;
                this.RotationalRestraintX = rotationX;
                this.RotationalRestraintY = rotationY;
                this.RotationalRestraintZ = rotationZ;
            }
            else
            {
                // Under the older schema an explicit stiffness is kept as given. Only a true flag
                // or a missing value is converted. For example, a flag of
                // false with no value becomes 0.0.
                this.TranslationalRestraintX = translationX;
                // A true flag replaces even a stiffness given with it, yielding -1.0, while a null
                // restraint is left null.
                if (translationX != null && (translationX.BoolValue || translationX.Value == null))
                {
                    this.TranslationalRestraintX = new IfcLinearStiffOrF(translationX.BoolValue ? -1.0 : 0.0);
                }
                this.TranslationalRestraintY = translationY;
                if (translationY != null && (translationY.BoolValue || translationY.Value == null))
                {
                    this.TranslationalRestraintY = new IfcLinearStiffOrF(translationY.BoolValue ? -1.0 : 0.0);
                }
                this.TranslationalRestraintZ = translationZ;
                if (translationZ != null && (translationZ.BoolValue || translationZ.Value == null))
                {
                    this.TranslationalRestraintZ = new IfcLinearStiffOrF(translationZ.BoolValue ? -1.0 : 0.0);
                }
                this.RotationalRestraintX = rotationX;
                // Rotational axes follow the same rule, reading the flag through IsRestrained; for
                // example, a restrained rotation becomes -1.0.
                if (rotationX != null && (rotationX.IsRestrained || rotationX.Value == null))
                {
                    this.RotationalRestraintX = new IfcRotationalStiffOrF(rotationX.IsRestrained ? -1.0 : 0.0);
                }
                this.RotationalRestraintY = rotationY;
                if (rotationY != null && (rotationY.IsRestrained || rotationY.Value == null))
                {
                    this.RotationalRestraintY = new IfcRotationalStiffOrF(rotationY.IsRestrained ? -1.0 : 0.0);
                }
                this.RotationalRestraintZ = rotationZ;
                if (rotationZ != null && (rotationZ.IsRestrained || rotationZ.Value == null))
                {
                    this.RotationalRestraintZ = new IfcRotationalStiffOrF(rotationZ.IsRestrained ? -1.0 : 0.0);
                }
            }
        }

        /// <summary>
        /// Splits strDef into fields through UtilityIFC.Options and reads from index 0, so the
        /// first field must be the name; the model-based constructor and its conversion are
        /// bypassed.
        /// </summary>
        internal static IfcBoundaryNodeCondition Parse(string strDef)
        {
            IfcBoundaryNodeCondition ifcBoundaryNodeCondition = new IfcBoundaryNodeCondition();
            int num = 0;
            IfcBoundaryNodeCondition.ReadValues(ifcBoundaryNodeCondition, UtilityIFC.Options.Split(strDef), ref num);
            return ifcBoundaryNodeCondition;
        }

        /// <summary>
        /// Reads three translational and then three rotational restraints after the base fields;
        /// the order must match STPData.
        /// </summary>
        internal static void ReadValues(IfcBoundaryNodeCondition condition, List<string> values, ref int index)
        {
            // The inherited name takes one field and advances index first, so the restraints start
            // at the second field.
            IfcBoundaryCondition.parseFields(condition, values, ref index);
            // Each Parse call consumes exactly one field; with fewer than six fields left, List
            // indexing throws ArgumentOutOfRangeException and the exception propagates out of
            // Parse.
            condition.TranslationalRestraintX = IfcLinearStiffOrF.Parse(values[index++]);
            condition.TranslationalRestraintY = IfcLinearStiffOrF.Parse(values[index++]);
            condition.TranslationalRestraintZ = IfcLinearStiffOrF.Parse(values[index++]);
            condition.RotationalRestraintX = IfcRotationalStiffOrF.Parse(values[index++]);
            condition.RotationalRestraintY = IfcRotationalStiffOrF.Parse(values[index++]);
            condition.RotationalRestraintZ = IfcRotationalStiffOrF.Parse(values[index++]);
        }

        /// <summary>
        /// The newer schema writes each restraint in its own text form. The older schema writes
        /// only the bare numeric magnitude, and a null restraint becomes the placeholder string in
        /// both.
        /// </summary>
        internal override string STPData()
        {
            // mModel.ExportFlag picks the output form at write time, so the same instance writes
            // differently if the model's schema differs.
            if (mModel.ExportFlag != Schema.IFC2X3)
            {
                // Thirteen slots: the base name text, then for each of the six axes, in the read
                // order, resource string 5752 followed by that axis's text.
                string[] fields = new string[13];
                fields[0] = base.STPData();
                fields[1] = ResourceStrings.LookupString(5752);
                // A null axis writes resource string 6139 instead of calling ToString on it.
                fields[2] = (this.TranslationalRestraintX != null ? this.TranslationalRestraintX.ToString() : ResourceStrings.LookupString(6139));
                fields[3] = ResourceStrings.LookupString(5752);
                fields[4] = (this.TranslationalRestraintY != null ? this.TranslationalRestraintY.ToString() : ResourceStrings.LookupString(6139));
                fields[5] = ResourceStrings.LookupString(5752);
                fields[6] = (this.TranslationalRestraintZ != null ? this.TranslationalRestraintZ.ToString() : ResourceStrings.LookupString(6139));
                fields[7] = ResourceStrings.LookupString(5752);
                fields[8] = (this.RotationalRestraintX != null ? this.RotationalRestraintX.ToString() : ResourceStrings.LookupString(6139));
                fields[9] = ResourceStrings.LookupString(5752);
                fields[10] = (this.RotationalRestraintY != null ? this.RotationalRestraintY.ToString() : ResourceStrings.LookupString(6139));
                fields[11] = ResourceStrings.LookupString(5752);
                fields[12] = (this.RotationalRestraintZ != null ? this.RotationalRestraintZ.ToString() : ResourceStrings.LookupString(6139));
                return string.Concat(fields);
            }
            // Same thirteen-slot layout, but each non-null restraint must have a Value, which the
            // model-based constructor ensures under IFC2X3 by turning flags and missing values
            // into -1.0 or 0.0.
            string[] legacyFields = new string[13];
            legacyFields[0] = base.STPData();
            legacyFields[1] = ResourceStrings.LookupString(5752);
            // FormatReal writes the magnitude, so converted flags appear as -1.0 and 0.0, and a
            // given stiffness appears as its number.
            legacyFields[2] = (this.TranslationalRestraintX != null ? UtilityIFC.Options.FormatReal(this.TranslationalRestraintX.Value.Magnitude) : ResourceStrings.LookupString(6139));
            legacyFields[3] = ResourceStrings.LookupString(5752);
            legacyFields[4] = (this.TranslationalRestraintY != null ? UtilityIFC.Options.FormatReal(this.TranslationalRestraintY.Value.Magnitude) : ResourceStrings.LookupString(6139));
            legacyFields[5] = ResourceStrings.LookupString(5752);
            legacyFields[6] = (this.TranslationalRestraintZ != null ? UtilityIFC.Options.FormatReal(this.TranslationalRestraintZ.Value.Magnitude) : ResourceStrings.LookupString(6139));
            legacyFields[7] = ResourceStrings.LookupString(5752);
            legacyFields[8] = (this.RotationalRestraintX != null ? UtilityIFC.Options.FormatReal(this.RotationalRestraintX.Value.Magnitude) : ResourceStrings.LookupString(6139));
            legacyFields[9] = ResourceStrings.LookupString(5752);
            legacyFields[10] = (this.RotationalRestraintY != null ? UtilityIFC.Options.FormatReal(this.RotationalRestraintY.Value.Magnitude) : ResourceStrings.LookupString(6139));
            legacyFields[11] = ResourceStrings.LookupString(5752);
            legacyFields[12] = (this.RotationalRestraintZ != null ? UtilityIFC.Options.FormatReal(this.RotationalRestraintZ.Value.Magnitude) : ResourceStrings.LookupString(6139));
            return string.Concat(legacyFields);
        }

        /// <summary>
        /// Turns six flags into restraints and shares an instance through the cache.
        /// </summary>
        internal static IfcBoundaryNodeCondition CreateFromFlags(STPModelData model, bool freeByDefault, bool restrainX, bool restrainY, bool restrainZ, bool restrainXX, bool restrainYY, bool restrainZZ)
        {
            // All six restraints are created here and so are never null, which means freeByDefault
            // never affects the key built by CreateCached.
            return IfcBoundaryNodeCondition.CreateCached(model, freeByDefault, new IfcLinearStiffOrF(restrainX), new IfcLinearStiffOrF(restrainY), new IfcLinearStiffOrF(restrainZ), new IfcRotationalStiffOrF(restrainXX), new IfcRotationalStiffOrF(restrainYY), new IfcRotationalStiffOrF(restrainZZ));
        }

        /// <summary>
        /// Builds a key of one T or F per axis, such as "TTTFFF". A null axis takes F when
        /// freeByDefault is set and T otherwise. Conditions that share a key share one cached
        /// instance.
        /// </summary>
        internal static IfcBoundaryNodeCondition CreateCached(STPModelData model, bool freeByDefault, IfcLinearStiffOrF translationX, IfcLinearStiffOrF translationY, IfcLinearStiffOrF translationZ, IfcRotationalStiffOrF rotationX, IfcRotationalStiffOrF rotationY, IfcRotationalStiffOrF rotationZ)
        {
            // The key gets one character per axis in the order X, Y, Z, then the three rotations;
            // for example, restrained translations and null rotations with freeByDefault true give
            // TTTFFF.
            string str = "";
            bool hasValue = false;
            if (translationX == null)
            {
                str += (freeByDefault ? 'F' : 'T');
            }
            else if (!translationX.BoolValue && translationX.Value != null)
            {
                // An axis with a stiffness and a false flag adds no character; hasValue then sends
                // the call past the cache, so the shortened key is never used.
                hasValue = true;
            }
            else
            {
                // A true flag wins over any stiffness and adds T, and a false flag with no
                // stiffness adds F.
                str += (translationX.BoolValue ? 'T' : 'F');
            }
            if (translationY == null)
            {
                str += (freeByDefault ? 'F' : 'T');
            }
            else if (!translationY.BoolValue && translationY.Value != null)
            {
                hasValue = true;
            }
            else
            {
                str += (translationY.BoolValue ? 'T' : 'F');
            }
            if (translationZ == null)
            {
                str += (freeByDefault ? 'F' : 'T');
            }
            else if (!translationZ.BoolValue && translationZ.Value != null)
            {
                hasValue = true;
            }
            else
            {
                str += (translationZ.BoolValue ? 'T' : 'F');
            }
            // Rotational axes use the same three cases, reading the flag through IsRestrained.
            if (rotationX == null)
            {
                str += (freeByDefault ? 'F' : 'T');
            }
            else if (!rotationX.IsRestrained && rotationX.Value != null)
            {
                hasValue = true;
            }
            else
            {
                str += (rotationX.IsRestrained ? 'T' : 'F');
            }
            if (rotationY == null)
            {
                str += (freeByDefault ? 'F' : 'T');
            }
            else if (!rotationY.IsRestrained && rotationY.Value != null)
            {
                hasValue = true;
            }
            else
            {
                str += (rotationY.IsRestrained ? 'T' : 'F');
            }
            if (rotationZ == null)
            {
                str += (freeByDefault ? 'F' : 'T');
            }
            else if (!rotationZ.IsRestrained && rotationZ.Value != null)
            {
                hasValue = true;
            }
            else
            {
                str += (rotationZ.IsRestrained ? 'T' : 'F');
            }
            // Any numeric stiffness skips the cache and gives a new unnamed condition each call.
            if (hasValue)
            {
                return new IfcBoundaryNodeCondition(model, "", translationX, translationY, translationZ, rotationX, rotationY, rotationZ, new List<int>());
            }
            // The key also serves as the name of the cached condition.
            if (!model.BoundaryNodeConditions.ContainsKey(str))
            {
                // The first request for a key builds the condition named by the key and stores it
                // in the model; a null axis under freeByDefault true and an explicit false flag
                // both map to F and so share this instance.
                IfcBoundaryNodeCondition ifcBoundaryNodeCondition = new IfcBoundaryNodeCondition(model, str, translationX, translationY, translationZ, rotationX, rotationY, rotationZ, new List<int>());
                model.BoundaryNodeConditions.Add(str, ifcBoundaryNodeCondition);
                return ifcBoundaryNodeCondition;
            }
            // Later requests with the same key get the stored instance, whose restraints are those
            // of the first call.
            return model.BoundaryNodeConditions[str];
        }
    }
}
