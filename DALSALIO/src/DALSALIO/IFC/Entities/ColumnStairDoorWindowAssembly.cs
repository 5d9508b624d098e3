/*
 * Defines STEP entities for columns, stair flights, doors, window types and element assemblies.
 * Each one's Parse reads fields in order from a split definition, and its STPData writes them back
 * in the same order. Parsing passes one ipos cursor through the base class's parseFields first, so
 * each subclass reads only the fields its base left, and STPData appends to base.STPData() the
 * same way. Unset enums and zero numbers are written as "$". Some keywords and fields depend on
 * the owning model's ExportFlag, which is read when the entity is written.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
  /// <summary>
  /// IfcColumn with the standard case keyword outside IFC2x3 when a model view is chosen.
  /// </summary>
  public partial class IfcColumnStandardCase : IfcColumn
  {
    internal static string ColumnStandardCaseKeyWord = "IFCCOLUMNSTANDARDCASE";
    /// <summary>
    /// The keyword is chosen each time it is read, not stored. So the same column writes as
    /// IFCCOLUMNSTANDARDCASE only when the schema is not IFC2x3 and CurrentModelView is nonzero; in
    /// any other case it writes under the base keyword.
    /// </summary>
    public override string KeyWord
    {
      get { return mModel.ExportFlag != Schema.IFC2x3 && mModel.CurrentModelView != 0 ? ColumnStandardCaseKeyWord : base.KeyWord; }
    }

    internal IfcColumnStandardCase() { }
    internal IfcColumnStandardCase(IfcColumnStandardCase e) : base(e) { }
    public IfcColumnStandardCase(IfcProduct container, IfcColumnType type, Line l, Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings)
      : base(container, type, l, orient, ip, clippings, new List<int>()) { }
    internal IfcColumnStandardCase(IfcProduct container, IfcColumnType type, Line l, Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings, List<int> genData)
      : base(container, type, l, orient, ip, clippings, genData) { }

    /// <summary>
    /// Hides the base Parse so the returned object is the standard-case type. It is filled by the
    /// inherited parseFields, so it reads exactly the base column's fields.
    /// </summary>
    internal new static IfcColumnStandardCase Parse(string strDef)
    {
      IfcColumnStandardCase e = new IfcColumnStandardCase();
      int ipos = 0;
      parseFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return e;
    }
  }

  /// <summary>
  /// ENTITY IfcStairFlight: NumberOfRiser, NumberOfTreads, RiserHeight, TreadLength, and the
  /// predefined type outside IFC2x3. Unset numbers are kept as 0 and written as $.
  /// </summary>
  public partial class IfcStairFlight : IfcBuildingElement
  {
    internal static string StairFlightKeyWord = "IFCSTAIRFLIGHT";
    public override string KeyWord { get { return StairFlightKeyWord; } }
    /// <summary>
    /// A value of 0 stands for unset. A parsed "$" and a real zero both become 0, and both are
    /// written back as "$".
    /// </summary>
    internal int NumberOfRiser, NumberOfTreads;
    internal double RiserHeight, TreadLength;
    internal IfcStairFlightTypeEnum PredefinedType = IfcStairFlightTypeEnum.NOTDEFINED;

    internal IfcStairFlight() { }
    internal IfcStairFlight(IfcStairFlight e) : base(e)
    {
      NumberOfRiser = e.NumberOfRiser;
      NumberOfTreads = e.NumberOfTreads;
      RiserHeight = e.RiserHeight;
      TreadLength = e.TreadLength;
      PredefinedType = e.PredefinedType;
    }
    internal IfcStairFlight(IfcProduct container, IfcRepresentationItem rep, List<int> genData) : base(container, rep, genData) { }
    internal IfcStairFlight(IfcProduct container, IfcStairFlightType type, IfcRepresentationItem rep, List<int> genData) : base(container, type, rep, genData) { }

    internal static IfcStairFlight Parse(string strDef)
    {
      IfcStairFlight e = new IfcStairFlight();
      int ipos = 0;
      parseFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return e;
    }
    /// <summary>
    /// Reads four fields after the building-element fields, in order: riser count, tread count,
    /// riser height and tread length.
    /// </summary>
    protected static void parseFields(IfcStairFlight e, List<string> arrFields, ref int ipos)
    {
      IfcBuildingElement.parseFields(e, arrFields, ref ipos);
      string s = arrFields[ipos++];
      e.NumberOfRiser = s == "$" ? 0 : int.Parse(s);
      s = arrFields[ipos++];
      e.NumberOfTreads = s == "$" ? 0 : int.Parse(s);
      s = arrFields[ipos++];
      e.RiserHeight = s == "$" ? 0 : UtilityIFC.Options.ParseDouble(s);
      s = arrFields[ipos++];
      e.TreadLength = s == "$" ? 0 : UtilityIFC.Options.ParseDouble(s);
      // The predefined-type field is read unless a model is set whose export schema is IFC2x3.
      // With no ModelData, the field is still consumed.
      if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
        return;
      s = arrFields[ipos++];
      // Only an enumeration token such as ".NOTDEFINED." is parsed, after its dots are stripped. A
      // "$" leaves the default NOTDEFINED.
      if (s[0] == '.') e.PredefinedType = (IfcStairFlightTypeEnum)Enum.Parse(typeof(IfcStairFlightTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
      // For example, 12 risers, 11 treads and zero lengths give ",12,11,$,$". Outside IFC2x3, a
      // NOTDEFINED type adds ",$"; under IFC2x3 nothing is added, which matches the field count
      // parseFields expects.
      return base.STPData() + (NumberOfRiser == 0 ? ",$" : "," + NumberOfRiser) + (NumberOfTreads == 0 ? ",$" : "," + NumberOfTreads)
        + (RiserHeight == 0 ? ",$" : "," + UtilityIFC.Options.FormatDouble(RiserHeight)) + (TreadLength == 0 ? ",$" : "," + UtilityIFC.Options.FormatDouble(TreadLength))
        + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcStairFlightTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
  }

  /// <summary>
  /// IfcDoor with the standard case keyword; it adds no fields.
  /// </summary>
  public partial class DoorStandardCase : IfcDoor
  {
    internal static string DoorStandardCaseKeyWord = "IFCDOORSTANDARDCASE";
    /// <summary>
    /// Unlike the column, this ignores the model view: any schema other than IFC2x3 gives the
    /// standard-case keyword.
    /// </summary>
    public override string KeyWord { get { return mModel.ExportFlag != Schema.IFC2x3 ? DoorStandardCaseKeyWord : base.KeyWord; } }

    internal DoorStandardCase() { }

    /// <summary>
    /// Hides the base Parse. It reads with ReadFields, so the door's field list is the base door's.
    /// </summary>
    internal new static DoorStandardCase Parse(string strDef)
    {
      DoorStandardCase e = new DoorStandardCase();
      int ipos = 0;
      ReadFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return e;
    }
  }

  /// <summary>
  /// ENTITY IfcWindowType: PredefinedType, PartitioningType, ParameterTakesPrecedence,
  /// UserDefinedPartitioningType.
  /// </summary>
  public partial class IfcWindowType : IfcBuildingElementType
  {
    internal static string WindowTypeKeyWord = "IFCWINDOWTYPE";
    public override string KeyWord { get { return WindowTypeKeyWord; } }
    internal IfcWindowTypeEnum PredefinedType = IfcWindowTypeEnum.NOTDEFINED;
    internal IfcWindowTypePartitioningEnum PartitioningType = IfcWindowTypePartitioningEnum.NOTDEFINED;
    internal bool ParameterTakesPrecedence;
    /// <summary>
    /// "$" marks no user-defined partitioning. Any other value is stored without quotes and quoted
    /// when written.
    /// </summary>
    internal string UserDefinedPartitioningType = "$";

    internal IfcWindowType() { }
    internal IfcWindowType(IfcWindowType t) : base(t)
    {
      PredefinedType = t.PredefinedType;
      PartitioningType = t.PartitioningType;
      ParameterTakesPrecedence = t.ParameterTakesPrecedence;
      UserDefinedPartitioningType = t.UserDefinedPartitioningType;
    }
    internal IfcWindowType(STPModelData m, string name, IfcWindowTypeEnum type, IfcWindowTypePartitioningEnum partitioning, List<int> genData) : base(m, name, genData)
    {
      PredefinedType = type;
      PartitioningType = partitioning;
    }
    internal IfcWindowType(STPModelData m, string name, IfcWindowTypeEnum type, List<int> genData) : this(m, name, type, IfcWindowTypePartitioningEnum.NOTDEFINED, genData) { }
    internal IfcWindowType(STPModelData m, string name, IfcWindowTypeEnum type, IfcWindowTypePartitioningEnum partitioning, bool parameterTakesPrecedence, List<int> genData)
      : this(m, name, type, partitioning, genData) { ParameterTakesPrecedence = parameterTakesPrecedence; }
    /// <summary>
    /// As the door type: the lining and panel properties become property sets of the type.
    /// </summary>
    internal IfcWindowType(STPModelData m, string name, IfcWindowTypeEnum type, IfcWindowTypePartitioningEnum partitioning, string userDefinedPartitioning,
      IfcWindowLiningProperties lining, List<IfcWindowPanelProperties> panels, List<int> genData) : this(m, name, type, partitioning, genData)
    {
      if (lining != null) hasPropertySets.Add(lining.StepId);
      if (panels != null) hasPropertySets.AddRange(panels.ConvertAll(p => p.StepId));
      // Quotes are removed so that the single quotes STPData wraps around the value are the only
      // ones.
      if (!string.IsNullOrEmpty(userDefinedPartitioning)) UserDefinedPartitioningType = userDefinedPartitioning.Replace("'", "");
    }

    internal static IfcWindowType Parse(string strDef)
    {
      IfcWindowType t = new IfcWindowType();
      int ipos = 0;
      parseFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return t;
    }
    protected static void parseFields(IfcWindowType t, List<string> arrFields, ref int ipos)
    {
      IfcBuildingElementType.parseFields(t, arrFields, ref ipos);
      // Both enumeration fields must hold a named value once their dots are stripped. Unlike the
      // optional fields elsewhere, "$" is not accepted here.
      t.PredefinedType = (IfcWindowTypeEnum)Enum.Parse(typeof(IfcWindowTypeEnum), arrFields[ipos++].Replace(".", ""));
      t.PartitioningType = (IfcWindowTypePartitioningEnum)Enum.Parse(typeof(IfcWindowTypePartitioningEnum), arrFields[ipos++].Replace(".", ""));
      // Only ".T." gives true; ".F.", "$" or any other token gives false.
      t.ParameterTakesPrecedence = arrFields[ipos++] == ".T.";
      // A "$" field stays "$", keeping the unset marker. A quoted string loses its quotes.
      t.UserDefinedPartitioningType = arrFields[ipos++].Replace("'", "");
    }
    internal override string STPData()
    {
      // The two enums are always written, even as NOTDEFINED. The boolean is written as .T. or .F.
      // and never as "$".
      return base.STPData() + ",." + PredefinedType.ToString() + ".,." + PartitioningType.ToString() + "."
        + (ParameterTakesPrecedence ? ",.T." : ",.F.") + (UserDefinedPartitioningType == "$" ? ",$" : ",'" + UserDefinedPartitioningType + "'");
    }
  }

  /// <summary>
  /// ENTITY IfcElementAssembly: AssemblyPlace, PredefinedType. Its parts are aggregated to it.
  /// </summary>
  public partial class IfcElementAssembly : IfcElement
  {
    internal static string AssemblyKeyWord = "IFCELEMENTASSEMBLY";
    public override string KeyWord { get { return AssemblyKeyWord; } }
    internal IfcAssemblyPlaceEnum AssemblyPlace = IfcAssemblyPlaceEnum.NOTDEFINED;
    internal IfcElementAssemblyTypeEnum PredefinedType = IfcElementAssemblyTypeEnum.NOTDEFINED;

    internal IfcElementAssembly() { }
    internal IfcElementAssembly(IfcElementAssembly e) : base(e)
    {
      AssemblyPlace = e.AssemblyPlace;
      PredefinedType = e.PredefinedType;
    }
    /// <summary>
    /// The cast picks the base constructor that takes a representation item, and the assembly gets
    /// none. AssemblyPlace stays NOTDEFINED until it is parsed or set.
    /// </summary>
    internal IfcElementAssembly(IfcProduct container, IfcElementAssemblyType type, IfcElementAssemblyTypeEnum kind, List<int> genData)
      : base(container, type, (IfcRepresentationItem)null, genData)
    {
      PredefinedType = kind;
    }

    /// <summary>
    /// Drops the assembly's aggregations, once its last part has gone.
    /// </summary>
    internal void ClearAggregation()
    {
      // Empties the Aggregates list only. It neither checks for remaining parts nor touches the
      // parts themselves.
      Aggregates.Clear();
    }

    internal static IfcElementAssembly Parse(string strDef)
    {
      IfcElementAssembly e = new IfcElementAssembly();
      int ipos = 0;
      parseFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return e;
    }
    protected static void parseFields(IfcElementAssembly e, List<string> arrFields, ref int ipos)
    {
      IfcElement.parseFields(e, arrFields, ref ipos);
      string s = arrFields[ipos++];
      // Each of the two optional enum fields is parsed only when it starts with '.'. A "$" keeps
      // the NOTDEFINED default.
      if (s[0] == '.') e.AssemblyPlace = (IfcAssemblyPlaceEnum)Enum.Parse(typeof(IfcAssemblyPlaceEnum), s.Replace(".", ""));
      s = arrFields[ipos++];
      if (s[0] == '.') e.PredefinedType = (IfcElementAssemblyTypeEnum)Enum.Parse(typeof(IfcElementAssemblyTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
      // AssemblyPlace NOTDEFINED is written as "$". PredefinedType is always written, so a parsed
      // "$" comes back as ".NOTDEFINED.".
      return base.STPData() + (AssemblyPlace == IfcAssemblyPlaceEnum.NOTDEFINED ? ",$" : ",." + AssemblyPlace.ToString() + ".")
        + ",." + PredefinedType.ToString() + ".";
    }
  }

  /// <summary>
  /// ENTITY IfcElementAssemblyType: PredefinedType, always written.
  /// </summary>
  public partial class IfcElementAssemblyType : IfcElementType
  {
    internal static string AssemblyTypeKeyWord = "IFCELEMENTASSEMBLYTYPE";
    public override string KeyWord { get { return AssemblyTypeKeyWord; } }
    internal IfcElementAssemblyTypeEnum PredefinedType = IfcElementAssemblyTypeEnum.NOTDEFINED;

    internal IfcElementAssemblyType() { }
    internal IfcElementAssemblyType(IfcElementAssemblyType t) : base(t) { PredefinedType = t.PredefinedType; }
    internal IfcElementAssemblyType(STPModelData m, string name, IfcElementAssemblyTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static IfcElementAssemblyType Parse(string strDef)
    {
      IfcElementAssemblyType t = new IfcElementAssemblyType();
      int ipos = 0;
      parseFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return t;
    }
    protected static void parseFields(IfcElementAssemblyType t, List<string> arrFields, ref int ipos)
    {
      IfcElementType.parseFields(t, arrFields, ref ipos);
      string s = arrFields[ipos++];
      // A "$" field keeps NOTDEFINED. Since STPData always writes the enum, that value is written
      // out as ".NOTDEFINED.".
      if (s[0] == '.') t.PredefinedType = (IfcElementAssemblyTypeEnum)Enum.Parse(typeof(IfcElementAssemblyTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
      return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
  }
}
