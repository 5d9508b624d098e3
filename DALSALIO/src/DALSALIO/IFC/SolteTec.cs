/*
 * Builds and reads IFC records for two small STEP entities, an applied-value subtype, and a family
 * of one-value measure and simple-value wrappers. DatedEntity, SpaceGroup and IfcCostValue each
 * pair a Parse method with an STPData override. Parse splits a definition string and fills a fresh
 * instance through ReadFields, using one running token index. STPData appends that type's own
 * attributes to the base record text, and several of these steps change with the IFC2x3 export
 * schema. The value wrappers hold one value each, and their ToString writes a keyword followed by
 * the value between two wrapping tokens. Every literal token and keyword comes from
 * ResourceStrings.LookupString, so the exact output text depends on that table.
 */
using DALSALIO.IFC;
using System;
using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// Adds a reference id and two date strings to the base entity fields. Both dates start as the
/// unset marker, so STPData can tell an assigned date from a missing one.
/// </summary>
internal class DatedEntity : StepEntity
{
    /// <summary>
    /// Returns the shared static EntityKeyword, so every instance reports the same keyword whatever
    /// its field values.
    /// </summary>
    public override string KeyWord
    {
        get
        {
            return EntityKeyword;
        }
    }

    /// <summary>
    /// Step id of the referenced recurrence pattern. It stays 0 when none was given, and STPData
    /// passes it to FormatRefValue.
    /// </summary>
    internal int ReferenceId;

    /// <summary>
    /// STPData compares this field with the same marker lookup to choose between a placeholder
    /// token and a wrapped date, so assigning that marker text by hand also counts as unset.
    /// </summary>
    internal string StartDate = ResourceStrings.LookupString(6139);

    internal string EndDate = ResourceStrings.LookupString(6139);

    /// <summary>
    /// Parse uses this constructor and then fills every field through ReadFields. Until then the
    /// dates keep the unset marker and ReferenceId is 0.
    /// </summary>
    internal DatedEntity()
    {
    }

    /// <summary>
    /// The three own fields are copied after the base copy. The dates are immutable strings, so
    /// sharing them between the copies is harmless.
    /// </summary>
    internal DatedEntity(DatedEntity a)
        : base(a)
    {
        this.ReferenceId = a.ReferenceId;
        this.StartDate = a.StartDate;
        this.EndDate = a.EndDate;
    }

    /// <summary>
    /// Parameters a, b, c, d and h go straight to the base constructor. Parameter e supplies the
    /// reference, and f and g are the dates, formatted by IfcDate.FormatDate.
    /// </summary>
    internal DatedEntity(STPModelData a, string b, IfcDataOriginEnum c, string d, IfcRecurrencePattern e, DateTime f, DateTime g, List<int> h)
        : base(a, b, c, d, h)
    {
        // A null reference leaves ReferenceId at 0.
        if (e != null)
        {
            // Only the integer id is kept, so a later change to the pattern object does not reach
            // this entity.
            this.ReferenceId = e.StepId;
        }
        // DateTime.MinValue means "not given", so the date fields keep the unset marker string,
        // and STPData can then write them as absent.
        if (f != DateTime.MinValue)
        {
            this.StartDate = IfcDate.FormatDate(f);
        }
        if (g != DateTime.MinValue)
        {
            this.EndDate = IfcDate.FormatDate(g);
        }
    }

    /// <summary>
    /// Token reading starts at index 0, so strDef must begin with the base fields in the order
    /// ReadFields expects. The returned instance has no model context set here.
    /// </summary>
    internal static DatedEntity Parse(string strDef)
    {
        DatedEntity entity = new DatedEntity();
        // Running token index that ReadFields advances. Its final value is discarded after
        // parsing.
        int num = 0;
        DatedEntity.ReadFields(entity, UtilityIFC.Options.Split(strDef), ref num);
        return entity;
    }

    /// <summary>
    /// Fields are read in a fixed order after the base fields: the reference id, then the start
    /// date, then the end date. The shared index c is advanced past all three, so this order must
    /// match the order STPData writes them in.
    /// </summary>
    internal static void ReadFields(DatedEntity a, List<string> b, ref int c)
    {
        // The base name and origin fields are read first and move c past them, so the reference id
        // is read from the token they leave at c.
        StepEntity.ReadNameAndOrigin(a, b, ref c);
        // Each c++ reads the current token and then moves one step on, so these three lines take
        // exactly three tokens. A shorter list throws ArgumentOutOfRangeException.
        a.ReferenceId = UtilityIFC.Options.ParseRefValue(b[c++]);
        // The surrounding delimiter token is stripped from each date field. An absent value in the
        // file is stored as whatever text remains, not as the unset marker.
        a.StartDate = b[c++].Replace(ResourceStrings.LookupString(6137), "");
        a.EndDate = b[c++].Replace(ResourceStrings.LookupString(6137), "");
    }

    /// <summary>
    /// Writes the base record, then a separator token, the reference id and the two date fields.
    /// The lookups are compared by string equality, so a date equal to the unset marker takes the
    /// placeholder branch.
    /// </summary>
    internal override string STPData()
    {
        // For IFC2x3 export this entity writes nothing at all, so callers must expect an empty
        // string rather than a record.
        if (ModelContext.ExportFlag == Schema.IFC2x3)
        {
            return "";
        }
        // The start date and the end date use different token pairs, and each is checked against
        // the unset marker separately. An unset start writes one placeholder token, while an unset
        // end writes the marker string itself. This mirrors the two trailing fields that
        // IfcCostValue writes for IFC2x3.
        return string.Concat(new string[]
		{
			base.STPData(),
			ResourceStrings.LookupString(5752),
			UtilityIFC.Options.FormatRefValue(this.ReferenceId),
			(this.StartDate == ResourceStrings.LookupString(6139)) ? ResourceStrings.LookupString(6073) : (ResourceStrings.LookupString(6027) + this.StartDate + ResourceStrings.LookupString(6068)),
			(this.EndDate == ResourceStrings.LookupString(6139)) ? ResourceStrings.LookupString(6139) : (ResourceStrings.LookupString(6137) + this.EndDate + ResourceStrings.LookupString(6137))
		});
    }

    /// <summary>
    /// Looked up once when the type is initialized, and returned by KeyWord for all instances.
    /// </summary>
    internal static string EntityKeyword = ResourceStrings.LookupString(32075);
}

/// <summary>
/// A group of spaces that extends the IfcSystem record with a name attribute outside IFC2x3. It can
/// also seed its grouping relation with the step ids of the given spaces.
/// </summary>
internal class SpaceGroup : IfcSystem
{
    /// <summary>
    /// Returns the static GroupKeyword, shared by every instance.
    /// </summary>
    public override string KeyWord
    {
        get
        {
            return GroupKeyword;
        }
    }

    /// <summary>
    /// The unset marker default makes STPData write the placeholder token until a name is assigned.
    /// </summary>
    internal string Name = ResourceStrings.LookupString(6139);

    internal SpaceGroup()
    {
    }

    /// <summary>
    /// Copies only Name after the base copy. Any grouping data is left to the base copy
    /// constructor.
    /// </summary>
    internal SpaceGroup(SpaceGroup a)
        : base(a)
    {
        this.Name = a.Name;
    }

    /// <summary>
    /// No name is taken, so Name keeps the unset marker, and outside IFC2x3 STPData writes the
    /// placeholder token for it.
    /// </summary>
    internal SpaceGroup(STPModelData a, string b, List<int> c)
        : base(a, b, c)
    {
    }

    /// <summary>
    /// Parameters a, b and e go to the base constructor, c is the name, and d is the list of spaces
    /// to add to the group.
    /// </summary>
    internal SpaceGroup(IfcSpatialElement a, string b, string c, List<IfcSpace> d, List<int> e)
        : base(a, b, e)
    {
        // The delimiter token is removed from the name so that it cannot break the quoted value
        // written by STPData. A null or empty name leaves the unset marker in place.
        if (!string.IsNullOrEmpty(c))
        {
            this.Name = c.Replace(ResourceStrings.LookupString(6137), "");
        }
        if (d != null)
        {
            // The ids of the given spaces are appended to the member id list of the first entry of
            // groupedBy. This relies on the base constructor having created that entry. A null list adds
            // nothing.
            this.groupedBy[0].RelatedObjectIds.AddRange(d.ConvertAll<int>((IfcSpace space) => space.StepId));
        }
    }

    /// <summary>
    /// Same pattern as DatedEntity.Parse: tokens are split from strDef and read from index 0 into a
    /// new, unattached instance.
    /// </summary>
    internal static SpaceGroup Parse(string strDef)
    {
        SpaceGroup group = new SpaceGroup();
        int num = 0;
        // The running index is discarded after reading, so any extra trailing tokens are ignored.
        SpaceGroup.ReadFields(group, UtilityIFC.Options.Split(strDef), ref num);
        return group;
    }

    /// <summary>
    /// The group fields are read, then, outside IFC2x3, the name, with its delimiter token
    /// stripped as DatedEntity does.
    /// </summary>
    internal static void ReadFields(SpaceGroup a, List<string> b, ref int c)
    {
        // parseFields takes the group's own tokens first, so the name token, when present, is the
        // one at c afterwards.
        IfcGroup.parseFields(a, b, ref c);
        // This test reads UtilityIFC.ModelData.ExportFlag, while STPData reads
        // ModelContext.ExportFlag. Reading and writing expect the same token count only when both
        // flags name the same schema.
        if (UtilityIFC.ModelData.ExportFlag != Schema.IFC2x3)
        {
            a.Name = b[c++].Replace(ResourceStrings.LookupString(6137), "");
        }
    }

    /// <summary>
    /// For IFC2x3 the output is exactly the base record. Otherwise one more field is appended,
    /// either the placeholder token or the name wrapped in its two tokens.
    /// </summary>
    internal override string STPData()
    {
        // The name attribute is appended only outside IFC2x3. An unset name (still equal to the
        // marker string) writes a placeholder token instead of a quoted value.
        return base.STPData() + ((ModelContext.ExportFlag == Schema.IFC2x3) ? "" : ((this.Name == ResourceStrings.LookupString(6139)) ? ResourceStrings.LookupString(6051) : (ResourceStrings.LookupString(6027) + this.Name + ResourceStrings.LookupString(6137))));
    }

    /// <summary>
    /// Resolved once at type initialization and returned by KeyWord.
    /// </summary>
    internal static string GroupKeyword = ResourceStrings.LookupString(32119);
}

/// <summary>
/// Each measure type wraps one double and prints it as its keyword followed by the formatted value
/// in brackets. Types declared as structs are copied on assignment, so changing Magnitude on a copy
/// does not change the original.
/// </summary>
internal class DerivedMeasure01 : IfcDerivedMeasureValue, IfcValue
{
    /// <summary>
    /// The only state of this type. Value and Measure both read it directly.
    /// </summary>
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    /// <summary>
    /// There is no validation, so NaN, infinities and negative numbers are stored as given and
    /// later passed to FormatReal.
    /// </summary>
    internal DerivedMeasure01(double a)
    {
        this.Magnitude = a;
    }

    /// <summary>
    /// The output is the keyword, the first wrapping token, the FormatReal text and the second
    /// wrapping token. For example, a magnitude of 2.5 appears as the FormatReal text of 2.5
    /// between those tokens.
    /// </summary>
    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return DerivedMeasure01.KeywordText;
        }
    }

	/// <summary>
	/// Resolved once when the type is first used, then returned by getKW.
	/// </summary>
	internal static string KeywordText = ResourceStrings.LookupString(32127);
}

/// <summary>
/// Same layout as DerivedMeasure01 with its own keyword. As a class, changes to Magnitude are seen
/// through every reference to the instance.
/// </summary>
internal class DerivedMeasure02 : IfcDerivedMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    /// <summary>
    /// Any double is accepted unchanged. There is no range check.
    /// </summary>
    internal DerivedMeasure02(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        // Formats through UtilityIFC.Options.FormatReal, so the number's text follows that option
        // setting.
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return DerivedMeasure02.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(32024);
}

/// <summary>
/// Stiffness wrapper with the same one-double layout. Its magnitude is neither checked nor scaled.
/// </summary>
internal class IfcLinearStiffnessMeasure : IfcDerivedMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    internal IfcLinearStiffnessMeasure(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        // Only the keyword differs from the other real-valued measures in this output.
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return IfcLinearStiffnessMeasure.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(32008);
}

/// <summary>
/// A one-double measure class. Only its keyword lookup sets it apart.
/// </summary>
internal class DerivedMeasure04 : IfcDerivedMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    /// <summary>
    /// Stores the argument as is.
    /// </summary>
    internal DerivedMeasure04(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return DerivedMeasure04.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(32034);
}

/// <summary>
/// A one-double measure class identical in layout to its neighbours.
/// </summary>
internal class DerivedMeasure05 : IfcDerivedMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    internal DerivedMeasure05(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        // The keyword comes from getKW, so changing KeywordText at run time changes later output.
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return DerivedMeasure05.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(32221);
}

/// <summary>
/// As a struct, default(DerivedMeasure06) has Magnitude 0.0 without any constructor call. Storing
/// it in an IfcValue variable boxes a copy, so later changes to the local value do not reach the
/// boxed one.
/// </summary>
internal struct DerivedMeasure06 : IfcDerivedMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    /// <summary>
    /// A struct constructor must assign every field, and Magnitude is the only one.
    /// </summary>
    internal DerivedMeasure06(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return DerivedMeasure06.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(32243);
}

/// <summary>
/// A class form of the same one-double measure, shared by reference.
/// </summary>
internal class DerivedMeasure07 : IfcDerivedMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    internal DerivedMeasure07(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return DerivedMeasure07.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(32235);
}

/// <summary>
/// A struct measure. It is copied on each assignment and boxed when used through its interfaces.
/// </summary>
internal struct DerivedMeasure08 : IfcDerivedMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    /// <summary>
    /// Assigns the only field, as a struct constructor requires.
    /// </summary>
    internal DerivedMeasure08(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return DerivedMeasure08.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(32137);
}

/// <summary>
/// A struct measure with the same copy and boxing behaviour as DerivedMeasure08.
/// </summary>
internal struct DerivedMeasure09 : IfcDerivedMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    internal DerivedMeasure09(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        // Writes the current copy's Magnitude. A boxed copy keeps the value it had when it was
        // boxed.
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return DerivedMeasure09.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(32163);
}

/// <summary>
/// A struct measure. A default instance prints with a magnitude of 0.0.
/// </summary>
internal struct DerivedMeasure10 : IfcDerivedMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    internal DerivedMeasure10(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return DerivedMeasure10.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(31836);
}

namespace DALSALIO.IFC
{
    /// <summary>
    /// Public, with a public constructor, so code outside the assembly can create it, unlike the
    /// internal measure types in this file.
    /// </summary>
    public class IfcPressureMeasure : IfcDerivedMeasureValue, IfcValue
    {
        internal double Magnitude;

        public object Value
        {
            get
            {
                return this.Magnitude;
            }
        }

        public double Measure
        {
            get
            {
                return this.Magnitude;
            }
        }

        /// <summary>
        /// The public constructor stores the value unchecked.
        /// </summary>
        public IfcPressureMeasure(double value)
        {
            this.Magnitude = value;
        }

        public override string ToString()
        {
            return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
        }

        public string getKW
        {
            get
            {
                return IfcPressureMeasure.KeywordText;
            }
        }
        
		internal static string KeywordText = ResourceStrings.LookupString(31857);
    }
}

/// <summary>
/// Internal class measure for rotational stiffness. Its magnitude is stored unchanged.
/// </summary>
internal class IfcRotationalStiffnessMeasure : IfcDerivedMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    internal IfcRotationalStiffnessMeasure(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return IfcRotationalStiffnessMeasure.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(31842);
}

/// <summary>
/// A struct measure, copied on assignment like the other structs here.
/// </summary>
internal struct DerivedMeasure12 : IfcDerivedMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    /// <summary>
    /// Assigns the only field.
    /// </summary>
    internal DerivedMeasure12(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return DerivedMeasure12.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(31744);
}

/// <summary>
/// A class measure with one double.
/// </summary>
internal class DerivedMeasure13 : IfcDerivedMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    internal DerivedMeasure13(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return DerivedMeasure13.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(31803);
}

/// <summary>
/// A struct measure. A default instance has Magnitude 0.0.
/// </summary>
internal struct DerivedMeasure14 : IfcDerivedMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    internal DerivedMeasure14(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return DerivedMeasure14.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(31937);
}

namespace DALSALIO.IFC
{
    /// <summary>
    /// A public flow-rate measure, creatable from outside the assembly through its public
    /// constructor.
    /// </summary>
    public class IfcVolumetricFlowRateMeasure : IfcDerivedMeasureValue, IfcValue
    {
        internal double Magnitude;

        public object Value
        {
            get
            {
                return this.Magnitude;
            }
        }

        public double Measure
        {
            get
            {
                return this.Magnitude;
            }
        }

        /// <summary>
        /// Stores the value without any check.
        /// </summary>
        public IfcVolumetricFlowRateMeasure(double value)
        {
            this.Magnitude = value;
        }

        public override string ToString()
        {
            return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
        }

        public string getKW
        {
            get
            {
                return IfcVolumetricFlowRateMeasure.KeywordText;
            }
        }

		internal static string KeywordText = ResourceStrings.LookupString(31998);
    }
}

/// <summary>
/// A struct measure, copied on assignment and boxed through its interfaces.
/// </summary>
internal struct DerivedMeasure15 : IfcDerivedMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    internal DerivedMeasure15(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return DerivedMeasure15.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(31901);
}

/// <summary>
/// A class measure with one double.
/// </summary>
internal class DerivedMeasure16 : IfcDerivedMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    internal DerivedMeasure16(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return DerivedMeasure16.KeywordText;
        }
    }

    internal static string KeywordText = ResourceStrings.LookupString(31927);
}

/// <summary>
/// Implements IfcMeasureValue rather than IfcDerivedMeasureValue, but has the same one-double
/// layout and output shape.
/// </summary>
internal class IfcAreaMeasure : IfcMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    /// <summary>
    /// Stores the area unchecked, so negative areas are kept.
    /// </summary>
    internal IfcAreaMeasure(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return IfcAreaMeasure.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(21593);
}

namespace DALSALIO.IFC
{
/// <summary>
/// Adds two trailing text fields to the applied-value record. Those fields appear only in the
/// IFC2x3 layout.
/// </summary>
internal class IfcCostValue : StepComplexEntity
{
    public override string KeyWord
    {
        get
        {
            return KeywordText;
        }
    }

    /// <summary>
    /// Used by Parse before ReadFields fills the fields.
    /// </summary>
    internal IfcCostValue()
    {
    }

    internal IfcCostValue(IfcCostValue a)
        : base(a)
    {
    }

    /// <summary>
    /// Passes every argument through to the base constructor unchanged.
    /// </summary>
    internal IfcCostValue(STPModelData a, string b, string c, IStepSerializable d, IfcMeasureWithUnit e, DateTime f, DateTime g, string h, string i, IfcArithmeticOperatorEnum l, List<StepComplexEntity> m,
        List<int> n) : base(a, b, c, d, e, f, g, h, i, l, m, n)
    {
    }

    /// <summary>
    /// An adapter overload. The explicit cast of d to IStepSerializable throws InvalidCastException
    /// when a non-null d does not implement it. The as-cast gives null when e is not an
    /// IfcMeasureWithUnit, and m is converted element by element to StepComplexEntity, with null
    /// kept as null.
    /// </summary>
    internal IfcCostValue(STPModelData a, string b, string c, IfcValue d, STPEntity e, DateTime f, DateTime g, string h, string i, IfcArithmeticOperatorEnum l, List<IfcCostValue> m,
        List<int> n) : this(a, b, c, (IStepSerializable)d, e as IfcMeasureWithUnit, f, g, h, i, l, m == null ? null : m.ConvertAll<StepComplexEntity>(x => x), n)
    {
    }

    /// <summary>
    /// Same pattern as the other Parse methods: split strDef, read from index 0, and return the
    /// filled instance.
    /// </summary>
    internal static IfcCostValue Parse(string strDef)
    {
        IfcCostValue expression = new IfcCostValue();
        int num = 0;
        IfcCostValue.ReadFields(expression, UtilityIFC.Options.Split(strDef), ref num);
        return expression;
    }

    internal static void ReadFields(IfcCostValue a, List<string> b, ref int c)
    {
        // The applied-value base fields are read first and move c to the first trailing field.
        StepComplexEntity.ReadAppliedValueFields(a, b, ref c);
        // The two trailing fields exist only in the IFC2x3 layout. For other schemas they are not
        // read, and c stays just after the base fields. This check uses
        // UtilityIFC.ModelData.ExportFlag, while STPData uses ModelContext.ExportFlag.
        if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
        {
            // Each trailing field has the delimiter token removed, as in DatedEntity.ReadFields.
            // An absent value is kept as the remaining text, not as the unset marker.
            a.CostType = b[c++].Replace(ResourceStrings.LookupString(6137), "");
            a.CostCondition = b[c++].Replace(ResourceStrings.LookupString(6137), "");
        }
    }

    internal override string STPData()
    {
        // The two trailing fields are written only for IFC2x3, with the same placeholder rules as
        // DatedEntity: an unset first field writes one token, and an unset second field writes the
        // unset marker string.
        return base.STPData() + ((ModelContext.ExportFlag == Schema.IFC2x3) ? (((this.CostType == ResourceStrings.LookupString(6139)) ? ResourceStrings.LookupString(6073) : (ResourceStrings.LookupString(6027) + this.CostType + ResourceStrings.LookupString(6068))) + ((this.CostCondition == ResourceStrings.LookupString(6139)) ? ResourceStrings.LookupString(6139) : (ResourceStrings.LookupString(6137) + this.CostCondition + ResourceStrings.LookupString(6137)))) : "");
    }

    /// <summary>
    /// Resolved once and returned by KeyWord for every instance.
    /// </summary>
    internal static string KeywordText = ResourceStrings.LookupString(31919);
}
}

/// <summary>
/// Count measure holding an int rather than a double.
/// </summary>
internal class IfcCountMeasure : IfcMeasureValue, IfcValue
{
    /// <summary>
    /// Integer storage, so Measure widens it and Value boxes it as an int.
    /// </summary>
    internal int Magnitude;

    public object Value
    {
        get
        {
            // The box holds an int, so a caller that unboxes Value directly as double gets
            // InvalidCastException.
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            // The int is widened to double for Measure, while Value keeps it boxed as an int.
            return this.Magnitude;
        }
    }

    /// <summary>
    /// Stores the count unchecked, so negative counts are kept.
    /// </summary>
    internal IfcCountMeasure(int a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        // The integer is concatenated with default ToString formatting, not with the FormatReal
        // formatting that the real-valued measures use.
        return string.Concat(new object[]
		{
			this.getKW,
			ResourceStrings.LookupString(5949),
			this.Magnitude,
			ResourceStrings.LookupString(5920)
		});
    }

    public string getKW
    {
        get
        {
            return IfcCountMeasure.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(32602);
}

/// <summary>
/// Text-valued measure stored in a struct. Value returns the string and Measure returns 0.0.
/// </summary>
internal struct TextMeasureValue : IfcMeasureValue, IfcValue, IMeasureSelect
{
    internal string Text;

    public object Value
    {
        get
        {
            return this.Text;
        }
    }

    public double Measure
    {
        get
        {
            // Text carries no numeric magnitude, so Measure is always 0.0.
            return 0.0;
        }
    }

    /// <summary>
    /// Stores the text as given, with no delimiter stripping or encoding, unlike IfcLabel and
    /// IfcText.
    /// </summary>
    internal TextMeasureValue(string a)
    {
        this.Text = a;
    }

    /// <summary>
    /// The raw text is inserted between the numeric wrapping tokens. A null Text adds nothing,
    /// because string concatenation treats null as empty.
    /// </summary>
    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + this.Text + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return TextMeasureValue.KeywordText;
        }
    }
    
	internal static string KeywordText = ResourceStrings.LookupString(32586);
}

/// <summary>
/// Also implements IMeasureSelect and IfcBendingParameterSelect, so it can fill either of those
/// selections.
/// </summary>
internal class IfcLengthMeasure : IfcMeasureValue, IfcValue, IMeasureSelect, IfcBendingParameterSelect
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    /// <summary>
    /// Stores the length unchecked. Unlike IfcPositiveLengthMeasure, it has no string constructor.
    /// </summary>
    internal IfcLengthMeasure(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return IfcLengthMeasure.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(21609);
}

/// <summary>
/// A class measure with one double.
/// </summary>
internal class MeasureValue04 : IfcMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    /// <summary>
    /// The argument is stored unchanged.
    /// </summary>
    internal MeasureValue04(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return MeasureValue04.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(32608);
}

/// <summary>
/// Ratio measure that can also serve as a ColourSpecification. Both constructors clamp its value to
/// 0..1.
/// </summary>
internal class MeasureValue05 : IfcMeasureValue, IfcValue, ColourSpecification
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    /// <summary>
    /// The Color constructor chains into this one, so its result is also clamped.
    /// </summary>
    internal MeasureValue05(double a)
    {
        // The magnitude is clamped to the closed range 0..1, so out-of-range input, including
        // negatives, is stored as the nearest bound instead of being rejected. A NaN argument gets
        // through Math.Max and Math.Min unchanged.
        this.Magnitude = Math.Min(1.0, Math.Max(0.0, a));
    }

    /// <summary>
    /// Color.FromArgb(0, R, G, B) zeroes the alpha byte, so ToArgb() gives the packed 24-bit RGB
    /// value (R*65536 + G*256 + B), from 0 up to 16777215. Dividing by 16581375.0 (255 cubed) lets
    /// white exceed 1.0, and the (double) constructor then clamps it to 1.0. Example: pure blue
    /// (0,0,255) gives 255 / 16581375 ≈ 0.0000154.
    /// </summary>
    internal MeasureValue05(Color a) : this(Color.FromArgb(0, a.R, a.G, a.B).ToArgb() / 16581375.0)
    {
    }

    /// <summary>
    /// Prints the clamped value. An input of 3.2 is written as 1.0.
    /// </summary>
    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return MeasureValue05.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(32529);
}

/// <summary>
/// Angle measure stored in a struct that can fill IfcBendingParameterSelect. The angle is stored as
/// given, with no unit conversion.
/// </summary>
internal struct IfcPlaneAngleMeasure : IfcMeasureValue, IfcValue, IfcBendingParameterSelect
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    internal IfcPlaneAngleMeasure(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return IfcPlaneAngleMeasure.KeywordText;
        }
    }
    
	internal static string KeywordText = ResourceStrings.LookupString(32523);
}

namespace DALSALIO.IFC
{
    /// <summary>
    /// Public length measure with a numeric and a text constructor. Neither constructor checks that
    /// the value is positive.
    /// </summary>
    public class IfcPositiveLengthMeasure : IfcMeasureValue, IfcValue, IMeasureSelect
    {
        internal double Magnitude;

        public object Value
        {
            get
            {
                return this.Magnitude;
            }
        }

        public double Measure
        {
            get
            {
                return this.Magnitude;
            }
        }

        public IfcPositiveLengthMeasure(double value)
        {
            this.Magnitude = value;
        }

        /// <summary>
        /// Example: "mm12.5" skips 'm' and 'm', stops at index 2 and parses 12.5. "-3" skips the
        /// '-' and stores 3. "12.5m" keeps the trailing 'm', so TryParse fails and the value
        /// becomes 0.0. A null argument throws NullReferenceException at a.Length.
        /// </summary>
        internal IfcPositiveLengthMeasure(string a)
        {
            // Leading characters are skipped up to the first digit or '.', so a unit or keyword
            // prefix is dropped. A '-' or '+' is also skipped this way, so a signed input is read
            // as its absolute value.
            int i = 0;
            // If no digit or '.' is found, i ends at a.Length, Substring returns an empty string,
            // and the parse below falls back to 0.0.
            while (i < a.Length)
            {
                char c = a[i];
                if (char.IsDigit(c) || c == '.')
                {
                    break;
                }
                i++;
            }
            // If nothing parses (empty input, no digits, or an unparsable tail), the magnitude
            // falls back to 0.0 instead of throwing. double.TryParse here uses the current
            // culture, so the accepted decimal separator depends on the machine's settings.
            if (!double.TryParse(a.Substring(i), out this.Magnitude))
            {
                this.Magnitude = 0.0;
            }
        }

        /// <summary>
        /// Writes the parsed magnitude through FormatReal, not the original input text.
        /// </summary>
        public override string ToString()
        {
            return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
        }

        public string getKW
        {
            get
            {
                return IfcPositiveLengthMeasure.KeywordText;
            }
        }

		internal static string KeywordText = ResourceStrings.LookupString(32574);
    }
}

/// <summary>
/// A one-double measure that also offers a text constructor which keeps the sign.
/// </summary>
internal class MeasureValue07 : IfcMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    internal MeasureValue07(double a)
    {
        this.Magnitude = a;
    }

    /// <summary>
    /// Example: "x-2.5" stops at '-' and parses -2.5. "a-b3" also stops at '-', but "-b3" does not
    /// parse, so the result is 0.0 even though digits follow.
    /// </summary>
    internal MeasureValue07(string a)
    {
        // This is a prefix-skipping parse like the string constructor of
        // IfcPositiveLengthMeasure, but scanning stops at the first digit, '.' or '-', so a
        // minus sign is kept.
        int i = 0;
        // If the input has no digit, '.' or '-', i reaches a.Length and the empty remainder parses
        // to nothing.
        while (i < a.Length)
        {
            char c = a[i];
            if (char.IsDigit(c) || c == '.' || c == '-')
            {
                break;
            }
            i++;
        }
        // If parsing fails, the value is 0.0 rather than an exception, so a malformed value cannot
        // be told apart from a real zero.
        if (!double.TryParse(a.Substring(i), out this.Magnitude))
        {
            this.Magnitude = 0.0;
        }
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return MeasureValue07.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(32729);
}

/// <summary>
/// A struct measure that also implements ITextual through its String property.
/// </summary>
internal struct MeasureValue08 : IfcMeasureValue, IfcValue, ITextual
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    internal MeasureValue08(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    /// <summary>
    /// Callers of ITextual.String get the keyword, wrapping tokens and formatted number, the same
    /// text as ToString.
    /// </summary>
    public string String
    {
        get
        {
            // String returns the full keyword-wrapped form from ToString, not just the number.
            return this.ToString();
        }
    }

    public string getKW
    {
        get
        {
            return MeasureValue08.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(32753);
}

/// <summary>
/// Temperature measure with no range check, so values below zero are stored as given.
/// </summary>
internal class IfcThermodynamicTemperatureMeasure : IfcMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    /// <summary>
    /// The argument is stored unchanged. Which temperature scale it uses is not decided here.
    /// </summary>
    internal IfcThermodynamicTemperatureMeasure(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return IfcThermodynamicTemperatureMeasure.KeywordText;
        }
    }

	internal static string KeywordText = ResourceStrings.LookupString(32737);
}

/// <summary>
/// Time measure with one double and no range check.
/// </summary>
internal class IfcTimeMeasure : IfcMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    /// <summary>
    /// Stores the duration as given, including negative values.
    /// </summary>
    internal IfcTimeMeasure(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return IfcTimeMeasure.KeywordText;
        }
    }
    
	internal static string KeywordText = ResourceStrings.LookupString(32642);
}

/// <summary>
/// Volume measure with one double.
/// </summary>
internal class IfcVolumeMeasure : IfcMeasureValue, IfcValue
{
    internal double Magnitude;

    public object Value
    {
        get
        {
            return this.Magnitude;
        }
    }

    public double Measure
    {
        get
        {
            return this.Magnitude;
        }
    }

    /// <summary>
    /// Negative volumes are kept unchanged.
    /// </summary>
    internal IfcVolumeMeasure(double a)
    {
        this.Magnitude = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Magnitude) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return IfcVolumeMeasure.KeywordText;
        }
    }

    internal static string KeywordText = ResourceStrings.LookupString(32691);
}

namespace DALSALIO.IFC
{
    /// <summary>
    /// Public boolean wrapper. Value boxes the flag and ToString writes it through FormatBool.
    /// </summary>
    public class IfcBoolean : IfcSimpleValue, IfcValue
    {
        internal bool Flag;

        public object Value
        {
            get
            {
                return this.Flag;
            }
        }

        public IfcBoolean(bool value)
        {
            this.Flag = value;
        }

        /// <summary>
        /// The bool text comes from Options.FormatBool, not from bool.ToString.
        /// </summary>
        public override string ToString()
        {
            return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatBool(this.Flag) + ResourceStrings.LookupString(5920);
        }

        /// <summary>
        /// The keyword is looked up on each call instead of being cached in a static field, as it
        /// is for the measure types.
        /// </summary>
        public string getKW
        {
            get
            {
                return ResourceStrings.LookupString(32674);
            }
        }
    }
}

/// <summary>
/// Identifier wrapper that strips the delimiter token but does not call Encode.
/// </summary>
internal class IfcIdentifier : IfcSimpleValue, IfcValue
{
    internal string Text;

    public object Value
    {
        get
        {
            return this.Text;
        }
    }

    internal IfcIdentifier(string a)
    {
        // The delimiter token is removed, but a null argument throws here, unlike the IfcLabel
        // constructor.
        this.Text = a.Replace(ResourceStrings.LookupString(6137), "");
    }

    /// <summary>
    /// Uses a different pair of wrapping tokens from the numeric types, and inserts the stored text
    /// without encoding.
    /// </summary>
    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(12832) + this.Text + ResourceStrings.LookupString(12837);
    }

    public string getKW
    {
        get
        {
            return ResourceStrings.LookupString(32687);
        }
    }
}

/// <summary>
/// Integer wrapper. ToString uses default int formatting rather than an Options formatter.
/// </summary>
internal class IfcInteger : IfcSimpleValue, IfcValue
{
    internal int Number;

    public object Value
    {
        get
        {
            return this.Number;
        }
    }

    /// <summary>
    /// Stores the number unchecked.
    /// </summary>
    internal IfcInteger(int a)
    {
        this.Number = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + this.Number.ToString() + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return ResourceStrings.LookupString(32349);
        }
    }
}

namespace DALSALIO.IFC
{
    /// <summary>
    /// Public label wrapper that stores encoded text and returns decoded text from Value.
    /// </summary>
    public class IfcLabel : IfcSimpleValue, IfcValue
    {
        internal string Text;

        public object Value
        {
            get
            {
                // The stored text is encoded, so Decode turns it back into the plain form, which
                // is what callers read through Value.
                return UtilityIFC.Options.Decode(this.Text);
            }
        }

        public IfcLabel(string value)
        {
            // Null or empty input becomes "". Otherwise the delimiter token is removed before Encode
            // runs, and Value passes the stored text back through Decode.
            this.Text = (string.IsNullOrEmpty(value) ? "" : UtilityIFC.Options.Encode(value.Replace(ResourceStrings.LookupString(6137), "")));
        }

        public override string ToString()
        {
            // Writes the encoded text between the same wrapping tokens that IfcIdentifier uses. An
            // empty label writes nothing between them.
            return this.getKW + ResourceStrings.LookupString(12832) + this.Text + ResourceStrings.LookupString(12837);
        }

        public string getKW
        {
            get
            {
                return ResourceStrings.LookupString(32326);
            }
        }
    }
}

/// <summary>
/// A struct wrapping a logical enum value. A default instance holds the enum's zero value.
/// </summary>
internal struct LogicalValue : IfcSimpleValue, IfcValue
{
    internal IfcLogicalEnum Logical;

    public object Value
    {
        get
        {
            // Value gives the enum name as text, while ToString writes the FormatBoolean encoding.
            return this.Logical.ToString();
        }
    }

    internal LogicalValue(IfcLogicalEnum a)
    {
        this.Logical = a;
    }

    /// <summary>
    /// The logical value is written through Options.FormatBoolean between the numeric wrapping
    /// tokens.
    /// </summary>
    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatBoolean(this.Logical) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return ResourceStrings.LookupString(32369);
        }
    }
}

/// <summary>
/// Plain real-number wrapper with no clamping.
/// </summary>
internal class IfcReal : IfcSimpleValue, IfcValue
{
    internal double Real;

    public object Value
    {
        get
        {
            return this.Real;
        }
    }

    internal IfcReal(double a)
    {
        this.Real = a;
    }

    /// <summary>
    /// Formats through FormatReal, like the measure types.
    /// </summary>
    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Real) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return ResourceStrings.LookupString(32378);
        }
    }
}

/// <summary>
/// Specular exponent wrapper. Unlike IfcSpecularRoughness, it stores the double unclamped.
/// </summary>
internal class IfcSpecularExponent : IfcSimpleValue, IfcValue, IfcSpecularHighlightSelect
{
    internal double Real;

    public object Value
    {
        get
        {
            return this.Real;
        }
    }

    /// <summary>
    /// Any double is kept as given.
    /// </summary>
    internal IfcSpecularExponent(double a)
    {
        this.Real = a;
    }

    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Real) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return ResourceStrings.LookupString(32354);
        }
    }
}

/// <summary>
/// Roughness ratio that can fill IfcSpecularHighlightSelect. Its value is limited to 0..1 when
/// stored.
/// </summary>
internal class IfcSpecularRoughness : IfcSimpleValue, IfcValue, IfcSpecularHighlightSelect
{
    internal double Ratio;

    public object Value
    {
        get
        {
            return this.Ratio;
        }
    }

    internal IfcSpecularRoughness(double a)
    {
        // The ratio is clamped to 0..1 as it is stored. A value of 1.5 is kept as 1.0 and -0.2 as
        // 0.0, so the original value is lost.
        this.Ratio = Math.Min(1.0, Math.Max(0.0, a));
    }

    /// <summary>
    /// Prints the clamped ratio, so the text never shows a value outside 0..1.
    /// </summary>
    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(5949) + UtilityIFC.Options.FormatReal(this.Ratio) + ResourceStrings.LookupString(5920);
    }

    public string getKW
    {
        get
        {
            return ResourceStrings.LookupString(17947);
        }
    }
}

/// <summary>
/// Free-text wrapper with the same encode and decode handling as IfcLabel.
/// </summary>
internal class IfcText : IfcSimpleValue, IfcValue
{
    internal string Text;

    public object Value
    {
        get
        {
            // Value decodes the stored text on each read, so callers get the plain form back.
            return UtilityIFC.Options.Decode(this.Text);
        }
    }

    internal IfcText(string a)
    {
        // This follows the same rules as IfcLabel: null or empty input becomes "", the delimiter
        // token is removed, and then Encode is applied.
        this.Text = (string.IsNullOrEmpty(a) ? "" : UtilityIFC.Options.Encode(a.Replace(ResourceStrings.LookupString(6137), "")));
    }

    /// <summary>
    /// Writes the encoded text between the same token pair that IfcLabel and IfcIdentifier use.
    /// </summary>
    public override string ToString()
    {
        return this.getKW + ResourceStrings.LookupString(12832) + this.Text + ResourceStrings.LookupString(12837);
    }

    public string getKW
    {
        get
        {
            return ResourceStrings.LookupString(32278);
        }
    }
}
