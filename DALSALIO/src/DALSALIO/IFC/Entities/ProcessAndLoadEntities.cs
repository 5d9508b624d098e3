/*
 * Reads and writes the STEP records of actor roles, work plans and schedules, tasks, process
 * sequences and assignments, library associations, applied values, structural loads, date-and-time
 * pairs and dimensional exponents. In each type, Parse splits a record's argument text with
 * UtilityIFC.Options.SplitFields and fills fields by walking a position index through the parts,
 * and STPData joins them back in the same order, so the two must change together. Links to other
 * entities are held as integer indices into the model's Entities list. They are resolved only on
 * demand (GetRelatingProcess) or in LinkToElements and RegisterReferences, which add back-links on
 * the processes. Several types choose fields by schema, writing fewer attributes under IFC2x3.
 */
using System;
using System.Collections.Generic;
using DALSALIO.IFC;

namespace DALSALIO.IFC
{
/// <summary>
/// IfcActorRole: Role, UserDefinedRole, Description.
/// </summary>
internal partial class IfcActorRole : STPEntity
{
    internal static string ActorRoleKeyWord = "IFCACTORROLE";
    public override string KeyWord { get { return ActorRoleKeyWord; } }
    internal IfcRoleEnum Role = IfcRoleEnum.NOTDEFINED;
    /// <summary>
    /// '$' is the STEP null and serves as the unset marker: STPData writes $ bare and any other
    /// text inside quotes.
    /// </summary>
    internal string UserDefinedRole = "$";
    internal string Description = "$";

    internal IfcActorRole() { }
    internal IfcActorRole(IfcActorRole r) : base(r)
    {
        Role = r.Role;
        UserDefinedRole = r.UserDefinedRole;
        Description = r.Description;
    }
    /// <summary>
    /// Null or empty text keeps $. Single quotes are removed because STPData wraps the text in
    /// quotes, and an inner quote would end the string early.
    /// </summary>
    internal IfcActorRole(STPModelData m, IfcRoleEnum role, string userDefinedRole, string description, List<int> genData) : base(m, genData)
    {
        Role = role;
        if (!string.IsNullOrEmpty(userDefinedRole)) UserDefinedRole = userDefinedRole.Replace("'", "");
        if (!string.IsNullOrEmpty(description)) Description = description.Replace("'", "");
    }

    /// <summary>
    /// Expects three fields in order: an enumeration written with dots (for example .NOTDEFINED.),
    /// whose dots are removed before Enum.Parse, then two texts with their quotes dropped. A $
    /// field stays $. A name IfcRoleEnum lacks makes Enum.Parse throw, and fewer than three fields
    /// fails on indexing.
    /// </summary>
    internal static IfcActorRole Parse(string strDef)
    {
        IfcActorRole r = new IfcActorRole();
        List<string> f = UtilityIFC.Options.SplitFields(strDef);
        r.Role = (IfcRoleEnum)Enum.Parse(typeof(IfcRoleEnum), f[0].Replace(".", ""));
        r.UserDefinedRole = f[1].Replace("'", "");
        r.Description = f[2].Replace("'", "");
        return r;
    }
    internal override string STPData()
    {
        // Example: Role NOTDEFINED, UserDefinedRole "$" and Description "Lead" give
        // .NOTDEFINED.,$,'Lead'.
        return "." + Role.ToString() + "." + (UserDefinedRole == "$" ? ",$" : ",'" + UserDefinedRole + "'") + (Description == "$" ? ",$" : ",'" + Description + "'");
    }
}
}

/// <summary>
/// IfcWorkControl: the control fields after the tag are kept as read; GetStartTime gives the start time.
/// </summary>
internal abstract partial class IfcWorkControl : IfcControl
{
    /// <summary>
    /// Every field after the ones ParseTagFields consumes, kept verbatim with its quotes or $ so it
    /// writes back unchanged.
    /// </summary>
    internal List<string> ControlFields = new List<string>();

    protected IfcWorkControl() { }
    protected IfcWorkControl(IfcWorkControl a) : base(a) { ControlFields = new List<string>(a.ControlFields); }

    /// <summary>
    /// ParseTagFields moves ipos past the inherited fields. The loop then takes every remaining
    /// field to the end of the record, leaving nothing for a caller to read afterwards.
    /// </summary>
    protected static void ReadControlFields(IfcWorkControl a, List<string> arrFields, ref int ipos)
    {
        ParseTagFields(a, arrFields, ref ipos);
        while (ipos < arrFields.Count)
            a.ControlFields.Add(arrFields[ipos++]);
    }
    internal override string STPData()
    {
        // With no control fields only the inherited text is written, so no trailing comma appears.
        return base.STPData() + (ControlFields.Count == 0 ? "" : "," + string.Join(",", ControlFields.ToArray()));
    }

    /// <summary>
    /// The start time: the sixth control field under IFC2x3 (after the identifier), the seventh
    /// otherwise; MinValue when it is not a date written out.
    /// </summary>
    internal DateTime GetStartTime()
    {
        // The position counts within ControlFields, not the whole record. Under IFC2x3 it is index
        // 5, otherwise index 6. If the list is too short, or the field is $ or not a date,
        // TryParse fails and MinValue is returned.
        int i = mModel.ExportFlag == Schema.IFC2x3 ? 5 : 6;
        DateTime t;
        if (i < ControlFields.Count && DateTime.TryParse(ControlFields[i].Replace("'", ""), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out t))
            return t;
        return DateTime.MinValue;
    }
}

namespace DALSALIO.IFC
{
internal partial class IfcWorkPlan : IfcWorkControl
{
    internal static string WorkPlanKeyWord = "IFCWORKPLAN";
    public override string KeyWord { get { return WorkPlanKeyWord; } }
    internal IfcWorkPlan() { }
    /// <summary>
    /// The work plan adds no fields of its own: everything after the tag fields lands in
    /// ControlFields.
    /// </summary>
    internal static IfcWorkPlan Parse(string strDef)
    {
        IfcWorkPlan w = new IfcWorkPlan();
        int ipos = 0;
        ReadControlFields(w, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return w;
    }
}
}

namespace DALSALIO.IFC
{
internal partial class IfcWorkSchedule : IfcWorkControl
{
    internal static string WorkScheduleKeyWord = "IFCWORKSCHEDULE";
    public override string KeyWord { get { return WorkScheduleKeyWord; } }
    internal IfcWorkSchedule() { }
    /// <summary>
    /// Parsed the same way as IfcWorkPlan; only the keyword differs.
    /// </summary>
    internal static IfcWorkSchedule Parse(string strDef)
    {
        IfcWorkSchedule w = new IfcWorkSchedule();
        int ipos = 0;
        ReadControlFields(w, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return w;
    }
}
}

/// <summary>
/// IfcTask: the task fields after the process fields are kept as read.
/// </summary>
internal partial class IfcTask : IfcProcess
{
    internal static string ProcessKeyWord = "IFCTASK";
    public override string KeyWord { get { return ProcessKeyWord; } }
    /// <summary>
    /// The fields after those ParseFields consumes, kept verbatim in record order for writing back.
    /// </summary>
    internal List<string> TaskFields = new List<string>();

    internal IfcTask() { }
    /// <summary>
    /// The list is copied so that the copy and the source do not share it.
    /// </summary>
    internal IfcTask(IfcTask p) : base(p) { TaskFields = new List<string>(p.TaskFields); }

    internal static IfcTask Parse(string strDef)
    {
        IfcTask p = new IfcTask();
        int ipos = 0;
        List<string> f = UtilityIFC.Options.SplitFields(strDef);
        ParseFields(p, f, ref ipos);
        while (ipos < f.Count)
            p.TaskFields.Add(f[ipos++]);
        return p;
    }
    internal override string STPData()
    {
        return base.STPData() + (TaskFields.Count == 0 ? "" : "," + string.Join(",", TaskFields.ToArray()));
    }
}


/// <summary>
/// IfcRelSequence: RelatingProcess, RelatedProcess, TimeLag, SequenceType,
/// UserDefinedSequenceType. GetRelatingProcess gives the relating process and GetTimeLag the lag.
/// </summary>
internal partial class IfcRelSequence : IfcRelConnects
{
    internal static string SequenceKeyWord = "IFCRELSEQUENCE";
    public override string KeyWord { get { return SequenceKeyWord; } }
    /// <summary>
    /// Indices into mModel.Entities, taken from the parsed ids. They are resolved to processes only
    /// when they are needed.
    /// </summary>
    internal int RelatingProcessIndex;
    internal int RelatedProcessIndex;
    internal string TimeLag = "$";
    internal IfcSequenceEnum SequenceType = IfcSequenceEnum.NOTDEFINED;
    internal string UserDefinedSequenceType = "$";

    internal IfcRelSequence() { }
    internal IfcRelSequence(IfcRelSequence r) : base(r)
    {
        RelatingProcessIndex = r.RelatingProcessIndex;
        RelatedProcessIndex = r.RelatedProcessIndex;
        TimeLag = r.TimeLag;
        SequenceType = r.SequenceType;
        UserDefinedSequenceType = r.UserDefinedSequenceType;
    }

    /// <summary>
    /// Returns null when the entity at that index is not an IfcProcess.
    /// </summary>
    internal IfcProcess GetRelatingProcess() { return mModel.Entities[RelatingProcessIndex] as IfcProcess; }
    /// <summary>
    /// A lag written as a number of seconds (IFC2x3); a lag entity or none gives zero.
    /// </summary>
    internal TimeSpan GetTimeLag()
    {
        double s;
        // Only a plain number parses. For example, "7200." gives two hours. An entity id such as a
        // lag entity, or $, fails TryParse and gives zero.
        return double.TryParse(TimeLag, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out s) ? TimeSpan.FromSeconds(s) : TimeSpan.Zero;
    }

    internal static IfcRelSequence Parse(string strDef)
    {
        IfcRelSequence r = new IfcRelSequence();
        int ipos = 0;
        List<string> f = UtilityIFC.Options.SplitFields(strDef);
        // parseFields reads the inherited relationship fields and leaves ipos on the relating
        // process.
        parseFields(r, f, ref ipos);
        r.RelatingProcessIndex = UtilityIFC.Options.ParseId(f[ipos++]);
        r.RelatedProcessIndex = UtilityIFC.Options.ParseId(f[ipos++]);
        r.TimeLag = f[ipos++];
        string s = f[ipos++];
        // Only a dotted value is parsed. Any other value, such as $, leaves NOTDEFINED, which
        // STPData then writes as .NOTDEFINED.
        if (s[0] == '.') r.SequenceType = (IfcSequenceEnum)Enum.Parse(typeof(IfcSequenceEnum), s.Replace(".", ""));
        // The user-defined type is optional at the end of the record; when it is absent, $ is
        // kept.
        if (ipos < f.Count) r.UserDefinedSequenceType = f[ipos++].Replace("'", "");
        return r;
    }
    internal override string STPData()
    {
        // TimeLag is written exactly as read. Under IFC2x3 the record ends after the sequence
        // type, for example ...,$,.NOTDEFINED.; otherwise ,$ or the quoted user-defined type
        // follows.
        return base.STPData() + "," + UtilityIFC.Options.FormatId(RelatingProcessIndex) + "," + UtilityIFC.Options.FormatId(RelatedProcessIndex)
            + "," + TimeLag + ",." + SequenceType.ToString() + "." + (mModel.ExportFlag == Schema.IFC2x3 ? "" : UserDefinedSequenceType == "$" ? ",$" : ",'" + UserDefinedSequenceType + "'");
    }
    /// <summary>
    /// Adds this relation to the relating process's Successors and the related process's
    /// Predecessors. The Contains checks keep a repeated call from adding it twice, and a missing
    /// or non-process entity is skipped.
    /// </summary>
    internal override void LinkToElements()
    {
        IfcProcess a = GetRelatingProcess();
        IfcProcess b = mModel.Entities[RelatedProcessIndex] as IfcProcess;
        if (a != null && !a.Successors.Contains(this)) a.Successors.Add(this);
        if (b != null && !b.Predecessors.Contains(this)) b.Predecessors.Add(this);
    }
}

/// <summary>
/// IfcRelAssignsToProcess: RelatingProcess, QuantityInProcess.
/// </summary>
internal partial class ProcessAssignment : IfcRelAssigns
{
    internal static string ProcessAssignmentKeyWord = "IFCRELASSIGNSTOPROCESS";
    public override string KeyWord { get { return ProcessAssignmentKeyWord; } }
    internal int RelatingProcessIndex;
    /// <summary>
    /// Index of the quantity, parsed as an id like the process.
    /// </summary>
    internal int QuantityIndex;

    internal ProcessAssignment() { }
    internal ProcessAssignment(ProcessAssignment r) : base(r)
    {
        RelatingProcessIndex = r.RelatingProcessIndex;
        QuantityIndex = r.QuantityIndex;
    }

    internal static ProcessAssignment Parse(string strDef)
    {
        ProcessAssignment r = new ProcessAssignment();
        int ipos = 0;
        List<string> f = UtilityIFC.Options.SplitFields(strDef);
        parseFields(r, f, ref ipos);
        r.RelatingProcessIndex = UtilityIFC.Options.ParseId(f[ipos++]);
        r.QuantityIndex = UtilityIFC.Options.ParseId(f[ipos++]);
        return r;
    }
    internal override string STPData()
    {
        // A relation without related objects produces an empty string in place of a record.
        if (RelatedObjectIds.Count == 0)
            return "";
        return base.STPData() + ",$," + UtilityIFC.Options.FormatId(RelatingProcessIndex) + "," + UtilityIFC.Options.FormatId(QuantityIndex);
    }
    internal override void RegisterReferences()
    {
        // Registers this assignment once on the relating process's Assignments3 and then lets the
        // base class register its own references.
        IfcProcess p = mModel.Entities[RelatingProcessIndex] as IfcProcess;
        if (p != null && !p.Assignments3.Contains(this))
            p.Assignments3.Add(this);
        base.RegisterReferences();
    }
}

/// <summary>
/// IfcRelAssociatesLibrary: RelatingLibrary.
/// </summary>
internal partial class ExternalItem : IfcRelAssociates
{
    internal static string ExternalItemKeyWord = "IFCRELASSOCIATESLIBRARY";
    public override string KeyWord { get { return ExternalItemKeyWord; } }
    internal int RelatingLibraryIndex;

    internal ExternalItem() { }
    internal ExternalItem(ExternalItem r) : base(r) { RelatingLibraryIndex = r.RelatingLibraryIndex; }

    internal static ExternalItem Parse(string strDef)
    {
        ExternalItem r = new ExternalItem();
        int ipos = 0;
        List<string> f = UtilityIFC.Options.SplitFields(strDef);
        parseFields(r, f, ref ipos);
        r.RelatingLibraryIndex = UtilityIFC.Options.ParseId(f[ipos++]);
        return r;
    }
    internal override string STPData()
    {
        string s = base.STPData();
        // An empty base result is passed on as empty, so no lone library id is written.
        return s == "" ? "" : s + "," + UtilityIFC.Options.FormatId(RelatingLibraryIndex);
    }
}

/// <summary>
/// IfcAppliedValue: Name, Description, AppliedValue, UnitBasis, ApplicableDate, FixedUntilDate,
/// and under IFC4 Category, Condition, ArithmeticOperator, Components. The value, dates and
/// operator are kept as written; CostType and CostCondition are the two fields a cost value adds under IFC2x3.
/// </summary>
internal partial class StepComplexEntity : STPEntity
{
    internal static string ComplexKeyWord = "IFCAPPLIEDVALUE";
    public override string KeyWord { get { return ComplexKeyWord; } }
    /// <summary>
    /// The text fields hold STEP text, including quotes or $, so STPData concatenates them without
    /// formatting.
    /// </summary>
    internal string NameValue = "$", DescriptionValue = "$", AppliedValue = "$", ApplicableDate = "$", FixedUntilDate = "$", Category = "$", Condition = "$", ArithmeticOperator = "$";
    internal int UnitBasisIndex;
    internal List<int> ComponentIndices = new List<int>();
    internal string CostType = ResourceStrings.LookupString(6139), CostCondition = ResourceStrings.LookupString(6139);

    internal StepComplexEntity() { }
    internal StepComplexEntity(StepComplexEntity e) : base(e)
    {
        NameValue = e.NameValue; DescriptionValue = e.DescriptionValue; AppliedValue = e.AppliedValue; UnitBasisIndex = e.UnitBasisIndex;
        ApplicableDate = e.ApplicableDate; FixedUntilDate = e.FixedUntilDate; Category = e.Category; Condition = e.Condition;
        ArithmeticOperator = e.ArithmeticOperator; ComponentIndices = new List<int>(e.ComponentIndices); CostType = e.CostType; CostCondition = e.CostCondition;
    }
    /// <summary>
    /// A value that is an STPEntity is stored as its id; any other value is stored through
    /// ToString. DateTime.MinValue means "no date" and leaves $. The category and condition are
    /// also kept unquoted in CostType and CostCondition. A non-null unitBasis, date or time entity
    /// is read only for its Index.
    /// </summary>
    internal StepComplexEntity(STPModelData m, string name, string description, IStepSerializable value, IfcMeasureWithUnit unitBasis, DateTime applicable, DateTime fixedUntil,
        string category, string condition, IfcArithmeticOperatorEnum op, List<StepComplexEntity> components, List<int> genData) : base(m, genData)
    {
        if (!string.IsNullOrEmpty(name)) NameValue = "'" + name.Replace("'", "") + "'";
        if (!string.IsNullOrEmpty(description)) DescriptionValue = "'" + description.Replace("'", "") + "'";
        STPEntity v = value as STPEntity;
        if (v != null) AppliedValue = UtilityIFC.Options.FormatId(v.Index);
        else if (value != null) AppliedValue = value.ToString();
        if (unitBasis != null) UnitBasisIndex = unitBasis.Index;
        // Dates are written date-only in yyyy-MM-dd form inside quotes; the time of day is
        // dropped.
        if (applicable != DateTime.MinValue) ApplicableDate = "'" + applicable.ToString("yyyy-MM-dd") + "'";
        if (fixedUntil != DateTime.MinValue) FixedUntilDate = "'" + fixedUntil.ToString("yyyy-MM-dd") + "'";
        if (!string.IsNullOrEmpty(category)) Category = "'" + (CostType = category.Replace("'", "")) + "'";
        if (!string.IsNullOrEmpty(condition)) Condition = "'" + (CostCondition = condition.Replace("'", "")) + "'";
        // The operator is always set from op, so a constructed value never writes $ here.
        ArithmeticOperator = "." + op.ToString() + ".";
        if (components != null) ComponentIndices = components.ConvertAll(c => c.Index);
    }

    internal static StepComplexEntity Parse(string strDef)
    {
        StepComplexEntity e = new StepComplexEntity();
        int ipos = 0;
        ReadAppliedValueFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
    /// <summary>
    /// Reads six fields, then stops when the current UtilityIFC.ModelData is IFC2x3. With no
    /// ModelData, all ten fields are read, so a six-field record fails on indexing. Reading checks
    /// UtilityIFC.ModelData, while writing checks this entity's mModel.
    /// </summary>
    internal static void ReadAppliedValueFields(StepComplexEntity e, List<string> f, ref int ipos)
    {
        e.NameValue = f[ipos++];
        e.DescriptionValue = f[ipos++];
        e.AppliedValue = f[ipos++];
        e.UnitBasisIndex = UtilityIFC.Options.ParseId(f[ipos++]);
        e.ApplicableDate = f[ipos++];
        e.FixedUntilDate = f[ipos++];
        if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
            return;
        e.Category = f[ipos++];
        e.Condition = f[ipos++];
        e.ArithmeticOperator = f[ipos++];
        string s = f[ipos++];
        // A $ gives an empty component list; otherwise the parenthesised list is parsed into ids.
        e.ComponentIndices = s == "$" ? new List<int>() : UtilityIFC.Options.ParseIdList(s);
    }
    internal override string STPData()
    {
        string s = NameValue + "," + DescriptionValue + "," + AppliedValue + "," + UtilityIFC.Options.FormatId(UnitBasisIndex) + "," + ApplicableDate + "," + FixedUntilDate;
        // IFC2x3 output stops after the six common fields, matching what ReadAppliedValueFields
        // reads under that schema.
        if (mModel.ExportFlag == Schema.IFC2x3)
            return s;
        string c = "";
        for (int i = 0; i < ComponentIndices.Count; i++)
            c += (i == 0 ? "" : ",") + UtilityIFC.Options.FormatId(ComponentIndices[i]);
        // Two components give a parenthesised list of their two ids separated by a comma; none
        // gives $.
        return s + "," + Category + "," + Condition + "," + ArithmeticOperator + (ComponentIndices.Count == 0 ? ",$" : ",(" + c + ")");
    }
}

internal partial class AppliedValueEntity : StepComplexEntity
{
    /// <summary>
    /// Shares the IFCAPPLIEDVALUE keyword of its base, so both types read and write the same record
    /// name.
    /// </summary>
    internal static string AppliedValueKeyWord { get { return ComplexKeyWord; } }
}

/// <summary>
/// IfcStructuralLoadOrResult, and the loads the reader names: their components follow the name,
/// $ read as 0.
/// </summary>
internal abstract partial class PointEntity : NamedStpEntity
{
    /// <summary>
    /// Its length is fixed by each subclass's constructor and decides how many fields
    /// ReadComponents consumes.
    /// </summary>
    internal double[] Components;

    protected PointEntity(int n) { Components = new double[n]; }
    /// <summary>
    /// The array is cloned so that the copy and the source do not share their components.
    /// </summary>
    protected PointEntity(PointEntity e) : base(e) { Components = (double[])e.Components.Clone(); }

    protected static void ReadComponents(PointEntity e, List<string> f, ref int ipos)
    {
        // The name is read first, and then exactly Components.Length numbers follow it.
        ParseLabel(e, f, ref ipos);
        for (int i = 0; i < e.Components.Length; i++)
        {
            string s = f[ipos++];
            // A $ is stored as 0, so STPData writes it back as a number rather than $.
            e.Components[i] = s == "$" ? 0 : UtilityIFC.Options.ParseDouble(s);
        }
    }
    internal override string STPData()
    {
        // Each component is appended after the inherited name text, in array order.
        string s = base.STPData();
        foreach (double d in Components)
            s += "," + UtilityIFC.Options.FormatDouble(d);
        return s;
    }
}

internal partial class IfcStructuralLoadLinearForce : PointEntity
{
    internal static string CurveLoadKeyWord = "IFCSTRUCTURALLOADLINEARFORCE";
    public override string KeyWord { get { return CurveLoadKeyWord; } }
    /// <summary>
    /// Six components follow the name in this record.
    /// </summary>
    internal IfcStructuralLoadLinearForce() : base(6) { }
    internal static IfcStructuralLoadLinearForce Parse(string strDef)
    {
        IfcStructuralLoadLinearForce e = new IfcStructuralLoadLinearForce();
        int ipos = 0;
        ReadComponents(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
}

internal partial class IfcStructuralLoadPlanarForce : PointEntity
{
    internal static string BoundedPlacementKeyWord = "IFCSTRUCTURALLOADPLANARFORCE";
    public override string KeyWord { get { return BoundedPlacementKeyWord; } }
    /// <summary>
    /// Three components follow the name in this record.
    /// </summary>
    internal IfcStructuralLoadPlanarForce() : base(3) { }
    internal static IfcStructuralLoadPlanarForce Parse(string strDef)
    {
        IfcStructuralLoadPlanarForce e = new IfcStructuralLoadPlanarForce();
        int ipos = 0;
        ReadComponents(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
}

internal partial class DirectedPlacement : PointEntity
{
    internal static string DirectedPlacementKeyWord = "IFCSTRUCTURALLOADSINGLEDISPLACEMENT";
    public override string KeyWord { get { return DirectedPlacementKeyWord; } }
    /// <summary>
    /// Six components follow the name in this record.
    /// </summary>
    internal DirectedPlacement() : base(6) { }
    internal static DirectedPlacement Parse(string strDef)
    {
        DirectedPlacement e = new DirectedPlacement();
        int ipos = 0;
        ReadComponents(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
        return e;
    }
}

/// <summary>
/// Bases of the dimension entities: they add no fields.
/// </summary>
internal abstract partial class EntityBase : STPEntity
{
    protected EntityBase() { }
    protected EntityBase(EntityBase e) : base(e) { }
    /// <summary>
    /// Reads nothing and leaves ipos where it was.
    /// </summary>
    protected static void parseFields(EntityBase e, List<string> f, ref int ipos) { }
}
internal abstract partial class EntityTypeBase : EntityBase
{
    protected EntityTypeBase() { }
    protected EntityTypeBase(EntityTypeBase e) : base(e) { }
}

/// <summary>
/// Switches read when generic elements are baked into the document.
/// </summary>
internal static partial class Graph
{
    /// <summary>
    /// True by default, so generic elements are baked unless this is switched off.
    /// </summary>
    internal static bool BakeGenericElements = true;
}

/// <summary>
/// IfcDateAndTime (IFC2x3): DateComponent, TimeComponent.
/// </summary>
internal partial class StepDateReference : STPEntity
{
    internal static string DateReferenceKeyWord = "IFCDATEANDTIME";
    public override string KeyWord { get { return DateReferenceKeyWord; } }
    internal int DateIndex;
    internal int TimeIndex;

    internal StepDateReference() { }
    internal StepDateReference(StepDateReference d) : base(d)
    {
        DateIndex = d.DateIndex;
        TimeIndex = d.TimeIndex;
    }
    /// <summary>
    /// Both date and time must be non-null, since their Index is read.
    /// </summary>
    internal StepDateReference(STPModelData m, CalendarDate date, ScalarPropertyEntity time, List<int> genData) : base(m, genData)
    {
        DateIndex = date.Index;
        TimeIndex = time.Index;
    }

    internal static StepDateReference Parse(string strDef)
    {
        StepDateReference d = new StepDateReference();
        List<string> f = UtilityIFC.Options.SplitFields(strDef);
        // The two fields are read by position only; the schema is not checked.
        d.DateIndex = UtilityIFC.Options.ParseId(f[0]);
        d.TimeIndex = UtilityIFC.Options.ParseId(f[1]);
        return d;
    }
    internal override string STPData()
    {
        return UtilityIFC.Options.FormatId(DateIndex) + "," + UtilityIFC.Options.FormatId(TimeIndex);
    }
}

/// <summary>
/// IfcDimensionalExponents: the seven exponents of length, mass, time, electric current,
/// temperature, amount of substance and luminous intensity.
/// </summary>
internal partial class DimensionalExponents : STPEntity
{
    internal static string ExponentsKeyWord = "IFCDIMENSIONALEXPONENTS";
    public override string KeyWord { get { return ExponentsKeyWord; } }
    /// <summary>
    /// Length, mass, time, current, temperature, substance and intensity, in that order. A parsed
    /// record with fewer than seven values leaves the rest at 0.
    /// </summary>
    internal int[] Exponents = new int[7];

    internal DimensionalExponents() { }
    internal DimensionalExponents(DimensionalExponents d) : base(d) { Exponents = (int[])d.Exponents.Clone(); }
    internal DimensionalExponents(STPModelData m, int length, int mass, int time, int current, int temperature, int substance, int intensity, List<int> genData) : base(m, genData)
    {
        Exponents = new int[] { length, mass, time, current, temperature, substance, intensity };
    }

    internal static DimensionalExponents Parse(string strDef)
    {
        DimensionalExponents d = new DimensionalExponents();
        List<string> f = UtilityIFC.Options.SplitFields(strDef);
        // int.Parse throws on a field that is not an integer, such as $. Fields beyond the seventh
        // are ignored.
        for (int i = 0; i < 7 && i < f.Count; i++)
            d.Exponents[i] = int.Parse(f[i]);
        return d;
    }
    internal override string STPData()
    {
        // Example: an area (length 2, all others 0) writes 2,0,0,0,0,0,0.
        return string.Join(",", Array.ConvertAll(Exponents, e => e.ToString()));
    }
}
