/*
 * Reads and writes the STEP records of columns, roofs, stairs, railings, ramps, ramp flights and
 * curtain walls, and of the type objects of these and of stair flights. Each Parse makes an empty
 * entity, splits the record text into fields and calls its parseFields. That method lets the base
 * class consume its fields first through the shared ipos cursor, then reads one enumerated
 * predefined type, and STPData appends that type after the base class's text in the same order.
 * Columns, ramp flights and curtain walls drop the field under IFC2x3; roofs, stairs, railings and
 * ramps always carry it, and every type class always writes it as an enumeration.
 */
using System;
using System.Collections.Generic;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
  /// <summary>
  /// ENTITY IfcColumn: the predefined type follows the element fields (not under IFC2x3).
  /// </summary>
  public partial class IfcColumn : IfcBuildingElement
  {
    /// <summary>
    /// The static field is shared by every column and KeyWord reads it, so assigning it changes the
    /// keyword of all columns at once.
    /// </summary>
    internal static string ColumnKeyWord = "IFCCOLUMN";
    public override string KeyWord { get { return ColumnKeyWord; } }
    /// <summary>
    /// Stays NOTDEFINED unless the copy constructor, the parser or a caller sets it; outside
    /// IFC2x3, NOTDEFINED is written as $.
    /// </summary>
    internal IfcColumnTypeEnum PredefinedType = IfcColumnTypeEnum.NOTDEFINED;

    internal IfcColumn() { }
    /// <summary>
    /// The base constructor copies the inherited fields; only the predefined type is copied here.
    /// </summary>
    internal IfcColumn(IfcColumn e) : base(e) { PredefinedType = e.PredefinedType; }
    internal IfcColumn(IfcProduct container, IfcRepresentationItem rep, List<int> genData) : base(container, rep, genData) { }
    internal IfcColumn(IfcProduct container, IfcColumnType type, IfcRepresentationItem rep, List<int> genData) : base(container, type, rep, genData) { }
    /// <summary>
    /// Builds the column from a straight line, an orientation vector, a cardinal point and clipping
    /// planes. The arc and curve overloads below differ only in the path, and only the curve
    /// overload takes a tolerance; all three hand the work to the base class.
    /// </summary>
    internal IfcColumn(IfcProduct container, IfcColumnType type, Line l, Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings, List<int> genData)
      : base(container, type, l, orient, ip, clippings, genData) { }
    internal IfcColumn(IfcProduct container, IfcColumnType type, Arc a, Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings, List<int> genData)
      : base(container, type, a, orient, ip, clippings, genData) { }
    internal IfcColumn(IfcProduct container, IfcColumnType type, Curve c, Vector3d orient, IfcCardinalPointReference ip, List<Plane> clippings, double tol, List<int> genData)
      : base(container, type, c, orient, ip, clippings, tol, genData) { }

    internal static IfcColumn Parse(string strDef)
    {
      // Fields start at index 0 of the split record, and each parseFields level moves ipos past
      // the fields it reads.
      IfcColumn e = new IfcColumn();
      int ipos = 0;
      parseFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return e;
    }
    protected static void parseFields(IfcColumn e, List<string> arrFields, ref int ipos)
    {
      // The base class must read first, so that ipos points at the predefined type when this level
      // reads.
      IfcBuildingElement.parseFields(e, arrFields, ref ipos);
      // The schema comes from the global UtilityIFC.ModelData, not from the entity's own model.
      // When no model is loaded, the field is read as under the newer schemas.
      if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
        return;
      string s = arrFields[ipos++];
      // Only a field starting with '.' is an enumeration, so '$' leaves NOTDEFINED. The dots are
      // removed before Enum.Parse, so '.NOTDEFINED.' gives NOTDEFINED, and a name not in the enum
      // makes Enum.Parse throw.
      if (s[0] == '.') e.PredefinedType = (IfcColumnTypeEnum)Enum.Parse(typeof(IfcColumnTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
      // Uses the schema of the entity's own model. Under IFC2x3 nothing is appended; otherwise
      // NOTDEFINED writes ',$' and any other value writes ',.' plus its name plus '.', which is
      // the form parseFields reads back.
      return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcColumnTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
  }

  /// <summary>
  /// ENTITY IfcRoof: the predefined type follows the element fields.
  /// </summary>
  public partial class IfcRoof : IfcBuildingElement
  {
    /// <summary>
    /// Keyword reported by KeyWord; the static field is shared by all roofs.
    /// </summary>
    internal static string RoofKeyWord = "IFCROOF";
    public override string KeyWord { get { return RoofKeyWord; } }
    internal IfcRoofTypeEnum PredefinedType = IfcRoofTypeEnum.NOTDEFINED;

    internal IfcRoof() { }
    internal IfcRoof(IfcRoof e) : base(e) { PredefinedType = e.PredefinedType; }
    internal IfcRoof(IfcProduct container, IfcRepresentationItem rep, List<int> genData) : base(container, rep, genData) { }
    /// <summary>
    /// Same as the column's representation constructors: the optional type and the representation
    /// item go to the base class, and PredefinedType stays NOTDEFINED.
    /// </summary>
    internal IfcRoof(IfcProduct container, IfcRoofType type, IfcRepresentationItem rep, List<int> genData) : base(container, type, rep, genData) { }

    internal static IfcRoof Parse(string strDef)
    {
      // A roof record must hold the predefined type after the element fields, because parseFields
      // reads it under every schema.
      IfcRoof e = new IfcRoof();
      int ipos = 0;
      parseFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return e;
    }
    protected static void parseFields(IfcRoof e, List<string> arrFields, ref int ipos)
    {
      IfcBuildingElement.parseFields(e, arrFields, ref ipos);
      // No schema check here, unlike IfcColumn: the field is always consumed, and '$' leaves
      // NOTDEFINED.
      string s = arrFields[ipos++];
      if (s[0] == '.') e.PredefinedType = (IfcRoofTypeEnum)Enum.Parse(typeof(IfcRoofTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
      // ',$' is written only for NOTDEFINED outside IFC2x3. Under IFC2x3, NOTDEFINED is written as
      // ',.NOTDEFINED.', so the field is present under every schema, as parseFields expects.
      return base.STPData() + (PredefinedType == IfcRoofTypeEnum.NOTDEFINED && mModel.ExportFlag != Schema.IFC2x3 ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
  }

  /// <summary>
  /// ENTITY IfcStair: the predefined type follows the element fields.
  /// </summary>
  public partial class IfcStair : IfcBuildingElement
  {
    internal static string StairKeyWord = "IFCSTAIR";
    public override string KeyWord { get { return StairKeyWord; } }
    /// <summary>
    /// Defaults to NOTDEFINED until the copy constructor, the parser or a caller sets it.
    /// </summary>
    internal IfcStairTypeEnum PredefinedType = IfcStairTypeEnum.NOTDEFINED;

    internal IfcStair() { }
    internal IfcStair(IfcStair e) : base(e) { PredefinedType = e.PredefinedType; }
    internal IfcStair(IfcProduct container, IfcRepresentationItem rep, List<int> genData) : base(container, rep, genData) { }
    internal IfcStair(IfcProduct container, IfcStairType type, IfcRepresentationItem rep, List<int> genData) : base(container, type, rep, genData) { }

    internal static IfcStair Parse(string strDef)
    {
      IfcStair e = new IfcStair();
      int ipos = 0;
      parseFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return e;
    }
    protected static void parseFields(IfcStair e, List<string> arrFields, ref int ipos)
    {
      // Element fields first; the stair's predefined type is the next field, read under every
      // schema.
      IfcBuildingElement.parseFields(e, arrFields, ref ipos);
      string s = arrFields[ipos++];
      // Enumeration values arrive as '.NAME.'; with the dots removed, Enum.Parse matches the
      // member name.
      if (s[0] == '.') e.PredefinedType = (IfcStairTypeEnum)Enum.Parse(typeof(IfcStairTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
      // Same rule as the roof: only NOTDEFINED outside IFC2x3 gives ',$'; every other case writes
      // the enumeration.
      return base.STPData() + (PredefinedType == IfcStairTypeEnum.NOTDEFINED && mModel.ExportFlag != Schema.IFC2x3 ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
  }

  /// <summary>
  /// ENTITY IfcRailing: the predefined type follows the element fields.
  /// </summary>
  public partial class IfcRailing : IfcBuildingElement
  {
    internal static string RailingKeyWord = "IFCRAILING";
    public override string KeyWord { get { return RailingKeyWord; } }
    /// <summary>
    /// Defaults to NOTDEFINED; written as $ only outside IFC2x3.
    /// </summary>
    internal IfcRailingTypeEnum PredefinedType = IfcRailingTypeEnum.NOTDEFINED;

    internal IfcRailing() { }
    internal IfcRailing(IfcRailing e) : base(e) { PredefinedType = e.PredefinedType; }
    internal IfcRailing(IfcProduct container, IfcRepresentationItem rep, List<int> genData) : base(container, rep, genData) { }
    internal IfcRailing(IfcProduct container, IfcRailingType type, IfcRepresentationItem rep, List<int> genData) : base(container, type, rep, genData) { }

    internal static IfcRailing Parse(string strDef)
    {
      IfcRailing e = new IfcRailing();
      int ipos = 0;
      parseFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return e;
    }
    protected static void parseFields(IfcRailing e, List<string> arrFields, ref int ipos)
    {
      // The base class reads the element fields and advances ipos; the railing's predefined type
      // follows in every schema.
      IfcBuildingElement.parseFields(e, arrFields, ref ipos);
      string s = arrFields[ipos++];
      if (s[0] == '.') e.PredefinedType = (IfcRailingTypeEnum)Enum.Parse(typeof(IfcRailingTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
      // Under IFC2x3, NOTDEFINED is written as ',.NOTDEFINED.'; otherwise as ',$'. Any other value
      // is always written as an enumeration.
      return base.STPData() + (PredefinedType == IfcRailingTypeEnum.NOTDEFINED && mModel.ExportFlag != Schema.IFC2x3 ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
  }

  /// <summary>
  /// ENTITY IfcRamp: the predefined type follows the element fields.
  /// </summary>
  public partial class IfcRamp : IfcBuildingElement
  {
    internal static string RampKeyWord = "IFCRAMP";
    public override string KeyWord { get { return RampKeyWord; } }
    /// <summary>
    /// Defaults to NOTDEFINED until the copy constructor, the parser or a caller sets it.
    /// </summary>
    internal IfcRampTypeEnum PredefinedType = IfcRampTypeEnum.NOTDEFINED;

    internal IfcRamp() { }
    internal IfcRamp(IfcRamp e) : base(e) { PredefinedType = e.PredefinedType; }
    internal IfcRamp(IfcProduct container, IfcRepresentationItem rep, List<int> genData) : base(container, rep, genData) { }
    /// <summary>
    /// Accepts any IfcElementType, not only an IfcRampType; the type goes to the base class
    /// unchanged.
    /// </summary>
    internal IfcRamp(IfcProduct container, IfcElementType type, IfcRepresentationItem rep, List<int> genData) : base(container, type, rep, genData) { }

    internal static IfcRamp Parse(string strDef)
    {
      IfcRamp e = new IfcRamp();
      int ipos = 0;
      parseFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return e;
    }
    protected static void parseFields(IfcRamp e, List<string> arrFields, ref int ipos)
    {
      // Element fields first, then the ramp's predefined type, read under every schema.
      IfcBuildingElement.parseFields(e, arrFields, ref ipos);
      string s = arrFields[ipos++];
      if (s[0] == '.') e.PredefinedType = (IfcRampTypeEnum)Enum.Parse(typeof(IfcRampTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
      // Same writing rule as roof, stair and railing, so the field is never left out.
      return base.STPData() + (PredefinedType == IfcRampTypeEnum.NOTDEFINED && mModel.ExportFlag != Schema.IFC2x3 ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
  }

  /// <summary>
  /// ENTITY IfcRampFlight: the predefined type follows the element fields (not under IFC2x3).
  /// </summary>
  public partial class IfcRampFlight : IfcBuildingElement
  {
    internal static string RampFlightKeyWord = "IFCRAMPFLIGHT";
    public override string KeyWord { get { return RampFlightKeyWord; } }
    /// <summary>
    /// Only written and read outside IFC2x3.
    /// </summary>
    internal IfcRampFlightTypeEnum PredefinedType = IfcRampFlightTypeEnum.NOTDEFINED;

    internal IfcRampFlight() { }
    internal IfcRampFlight(IfcRampFlight e) : base(e) { PredefinedType = e.PredefinedType; }
    internal IfcRampFlight(IfcProduct container, IfcRepresentationItem rep, List<int> genData) : base(container, rep, genData) { }
    /// <summary>
    /// Like IfcRamp, this takes any IfcElementType rather than a ramp flight type.
    /// </summary>
    internal IfcRampFlight(IfcProduct container, IfcElementType type, IfcRepresentationItem rep, List<int> genData) : base(container, type, rep, genData) { }

    internal static IfcRampFlight Parse(string strDef)
    {
      IfcRampFlight e = new IfcRampFlight();
      int ipos = 0;
      parseFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return e;
    }
    protected static void parseFields(IfcRampFlight e, List<string> arrFields, ref int ipos)
    {
      IfcBuildingElement.parseFields(e, arrFields, ref ipos);
      // Under IFC2x3 in the global model the record ends after the element fields, so ipos is not
      // advanced.
      if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
        return;
      string s = arrFields[ipos++];
      // '$' leaves NOTDEFINED; an enumeration field has its dots removed and is parsed by name.
      if (s[0] == '.') e.PredefinedType = (IfcRampFlightTypeEnum)Enum.Parse(typeof(IfcRampFlightTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
      // Mirrors parseFields: nothing is appended under IFC2x3, ',$' for NOTDEFINED otherwise, else
      // the enumeration.
      return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcRampFlightTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
  }

  /// <summary>
  /// ENTITY IfcCurtainWall: the predefined type follows the element fields (not under IFC2x3).
  /// </summary>
  public partial class IfcCurtainWall : IfcBuildingElement
  {
    internal static string CurtainWallKeyWord = "IFCCURTAINWALL";
    public override string KeyWord { get { return CurtainWallKeyWord; } }
    /// <summary>
    /// Defaults to NOTDEFINED; omitted entirely under IFC2x3.
    /// </summary>
    internal IfcCurtainWallTypeEnum PredefinedType = IfcCurtainWallTypeEnum.NOTDEFINED;

    internal IfcCurtainWall() { }
    internal IfcCurtainWall(IfcCurtainWall e) : base(e) { PredefinedType = e.PredefinedType; }
    internal IfcCurtainWall(IfcProduct container, IfcRepresentationItem rep, List<int> genData) : base(container, rep, genData) { }
    internal IfcCurtainWall(IfcProduct container, IfcCurtainWallType type, IfcRepresentationItem rep, List<int> genData) : base(container, type, rep, genData) { }

    internal static IfcCurtainWall Parse(string strDef)
    {
      IfcCurtainWall e = new IfcCurtainWall();
      int ipos = 0;
      parseFields(e, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return e;
    }
    protected static void parseFields(IfcCurtainWall e, List<string> arrFields, ref int ipos)
    {
      // The base fields are read first so that ipos lands on the curtain wall's predefined type.
      IfcBuildingElement.parseFields(e, arrFields, ref ipos);
      // The schema test uses the global model, not the model the entity will join; with no global
      // model the field is read.
      if (UtilityIFC.ModelData != null && UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3)
        return;
      string s = arrFields[ipos++];
      if (s[0] == '.') e.PredefinedType = (IfcCurtainWallTypeEnum)Enum.Parse(typeof(IfcCurtainWallTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
      // The schema test here uses mModel, the entity's own model; under IFC2x3 the output has one
      // field fewer than under the other schemas.
      return base.STPData() + (mModel.ExportFlag == Schema.IFC2x3 ? "" : PredefinedType == IfcCurtainWallTypeEnum.NOTDEFINED ? ",$" : ",." + PredefinedType.ToString() + ".");
    }
  }

  /// <summary>
  /// ENTITY IfcColumnType: PredefinedType, always written.
  /// </summary>
  public partial class IfcColumnType : IfcBuildingElementType
  {
    internal static string ColumnTypeKeyWord = "IFCCOLUMNTYPE";
    /// <summary>
    /// Another name for the keyword, reading the same static field.
    /// </summary>
    internal static string mKW { get { return ColumnTypeKeyWord; } }
    public override string KeyWord { get { return ColumnTypeKeyWord; } }
    /// <summary>
    /// Written as an enumeration even when left at NOTDEFINED.
    /// </summary>
    internal IfcColumnTypeEnum PredefinedType = IfcColumnTypeEnum.NOTDEFINED;

    internal IfcColumnType() { }
    internal IfcColumnType(IfcColumnType t) : base(t) { PredefinedType = t.PredefinedType; }
    /// <summary>
    /// Public entry point that starts an empty genData list and chains to the internal constructor.
    /// </summary>
    public IfcColumnType(STPModelData m, string name, IfcColumnTypeEnum type) : this(m, name, type, new List<int>()) { }
    internal IfcColumnType(STPModelData m, string name, IfcColumnTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }
    /// <summary>
    /// Wraps the single profile in a new IfcMaterialProfileSet named after the profile and built
    /// with the same genData list, then chains to the set overload.
    /// </summary>
    internal IfcColumnType(string name, IfcMaterialProfile mp, IfcColumnTypeEnum type, List<int> genData)
      : this(name, new IfcMaterialProfileSet(mp.Name, mp, genData), type, genData) { }
    /// <summary>
    /// The type joins the model of the profile set, since ps.Model is passed to the base class.
    /// </summary>
    internal IfcColumnType(string name, IfcMaterialProfileSet ps, IfcColumnTypeEnum type, List<int> genData) : base(ps.Model, name, genData)
    {
      PredefinedType = type;
      // The profile set becomes the type's material.
      MaterialSelect = ps;
    }

    internal static IfcColumnType Parse(string strDef)
    {
      IfcColumnType t = new IfcColumnType();
      int ipos = 0;
      parseFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return t;
    }
    protected static void parseFields(IfcColumnType t, List<string> arrFields, ref int ipos)
    {
      // Type records: the base type fields first, then the predefined type, read under every
      // schema.
      IfcBuildingElementType.parseFields(t, arrFields, ref ipos);
      string s = arrFields[ipos++];
      if (s[0] == '.') t.PredefinedType = (IfcColumnTypeEnum)Enum.Parse(typeof(IfcColumnTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
      // Always appends ',.' plus the name plus '.', with no '$' and no schema test; NOTDEFINED is
      // written as ',.NOTDEFINED.'.
      return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
  }

  /// <summary>
  /// ENTITY IfcRoofType: PredefinedType, always written.
  /// </summary>
  public partial class IfcRoofType : IfcBuildingElementType
  {
    internal static string RoofTypeKeyWord = "IFCROOFTYPE";
    public override string KeyWord { get { return RoofTypeKeyWord; } }
    /// <summary>
    /// Defaults to NOTDEFINED and is always written.
    /// </summary>
    internal IfcRoofTypeEnum PredefinedType = IfcRoofTypeEnum.NOTDEFINED;

    internal IfcRoofType() { }
    internal IfcRoofType(IfcRoofType t) : base(t) { PredefinedType = t.PredefinedType; }
    public IfcRoofType(STPModelData m, string name, IfcRoofTypeEnum type) : this(m, name, type, new List<int>()) { }
    internal IfcRoofType(STPModelData m, string name, IfcRoofTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static IfcRoofType Parse(string strDef)
    {
      IfcRoofType t = new IfcRoofType();
      int ipos = 0;
      parseFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return t;
    }
    /// <summary>
    /// The base type fields come first; the roof type's predefined type is the next field.
    /// </summary>
    protected static void parseFields(IfcRoofType t, List<string> arrFields, ref int ipos)
    {
      IfcBuildingElementType.parseFields(t, arrFields, ref ipos);
      string s = arrFields[ipos++];
      if (s[0] == '.') t.PredefinedType = (IfcRoofTypeEnum)Enum.Parse(typeof(IfcRoofTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
      // Writes the enumeration for every value and every schema.
      return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
  }

  /// <summary>
  /// ENTITY IfcStairType: PredefinedType, always written.
  /// </summary>
  public partial class IfcStairType : IfcBuildingElementType
  {
    internal static string StairTypeKeyWord = "IFCSTAIRTYPE";
    public override string KeyWord { get { return StairTypeKeyWord; } }
    /// <summary>
    /// Defaults to NOTDEFINED and is always written.
    /// </summary>
    internal IfcStairTypeEnum PredefinedType = IfcStairTypeEnum.NOTDEFINED;

    internal IfcStairType() { }
    internal IfcStairType(IfcStairType t) : base(t) { PredefinedType = t.PredefinedType; }
    public IfcStairType(STPModelData m, string name, IfcStairTypeEnum type) : this(m, name, type, new List<int>()) { }
    internal IfcStairType(STPModelData m, string name, IfcStairTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static IfcStairType Parse(string strDef)
    {
      IfcStairType t = new IfcStairType();
      int ipos = 0;
      parseFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return t;
    }
    protected static void parseFields(IfcStairType t, List<string> arrFields, ref int ipos)
    {
      // The base type fields come first; then the stair type's enumeration, where '$' leaves
      // NOTDEFINED.
      IfcBuildingElementType.parseFields(t, arrFields, ref ipos);
      string s = arrFields[ipos++];
      if (s[0] == '.') t.PredefinedType = (IfcStairTypeEnum)Enum.Parse(typeof(IfcStairTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
      // No '$' form: NOTDEFINED is written as ',.NOTDEFINED.'.
      return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
  }

  /// <summary>
  /// ENTITY IfcStairFlightType: PredefinedType, always written.
  /// </summary>
  public partial class IfcStairFlightType : IfcBuildingElementType
  {
    internal static string StairFlightTypeKeyWord = "IFCSTAIRFLIGHTTYPE";
    public override string KeyWord { get { return StairFlightTypeKeyWord; } }
    /// <summary>
    /// Defaults to NOTDEFINED and is always written.
    /// </summary>
    internal IfcStairFlightTypeEnum PredefinedType = IfcStairFlightTypeEnum.NOTDEFINED;

    internal IfcStairFlightType() { }
    internal IfcStairFlightType(IfcStairFlightType t) : base(t) { PredefinedType = t.PredefinedType; }
    public IfcStairFlightType(STPModelData m, string name, IfcStairFlightTypeEnum type) : this(m, name, type, new List<int>()) { }
    internal IfcStairFlightType(STPModelData m, string name, IfcStairFlightTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static IfcStairFlightType Parse(string strDef)
    {
      IfcStairFlightType t = new IfcStairFlightType();
      int ipos = 0;
      parseFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return t;
    }
    protected static void parseFields(IfcStairFlightType t, List<string> arrFields, ref int ipos)
    {
      // The base type fields come first; the stair flight type's predefined type follows under
      // every schema.
      IfcBuildingElementType.parseFields(t, arrFields, ref ipos);
      string s = arrFields[ipos++];
      if (s[0] == '.') t.PredefinedType = (IfcStairFlightTypeEnum)Enum.Parse(typeof(IfcStairFlightTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
      // Writes the enumeration for every value and every schema.
      return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
  }

  /// <summary>
  /// ENTITY IfcRampType: PredefinedType, always written.
  /// </summary>
  public partial class IfcRampType : IfcBuildingElementType
  {
    internal static string RampTypeKeyWord = "IFCRAMPTYPE";
    public override string KeyWord { get { return RampTypeKeyWord; } }
    /// <summary>
    /// Defaults to NOTDEFINED and is always written.
    /// </summary>
    internal IfcRampTypeEnum PredefinedType = IfcRampTypeEnum.NOTDEFINED;

    internal IfcRampType() { }
    internal IfcRampType(IfcRampType t) : base(t) { PredefinedType = t.PredefinedType; }
    public IfcRampType(STPModelData m, string name, IfcRampTypeEnum type) : this(m, name, type, new List<int>()) { }
    internal IfcRampType(STPModelData m, string name, IfcRampTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static IfcRampType Parse(string strDef)
    {
      IfcRampType t = new IfcRampType();
      int ipos = 0;
      parseFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return t;
    }
    protected static void parseFields(IfcRampType t, List<string> arrFields, ref int ipos)
    {
      // The base type fields come first; then the ramp type's enumeration, with its dots removed
      // before Enum.Parse.
      IfcBuildingElementType.parseFields(t, arrFields, ref ipos);
      string s = arrFields[ipos++];
      if (s[0] == '.') t.PredefinedType = (IfcRampTypeEnum)Enum.Parse(typeof(IfcRampTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
      // Always an enumeration; a NOTDEFINED ramp type is written as ',.NOTDEFINED.'.
      return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
  }

  /// <summary>
  /// ENTITY IfcRampFlightType: PredefinedType, always written.
  /// </summary>
  public partial class IfcRampFlightType : IfcBuildingElementType
  {
    internal static string RampFlightTypeKeyWord = "IFCRAMPFLIGHTTYPE";
    public override string KeyWord { get { return RampFlightTypeKeyWord; } }
    /// <summary>
    /// Defaults to NOTDEFINED and is always written.
    /// </summary>
    internal IfcRampFlightTypeEnum PredefinedType = IfcRampFlightTypeEnum.NOTDEFINED;

    internal IfcRampFlightType() { }
    internal IfcRampFlightType(IfcRampFlightType t) : base(t) { PredefinedType = t.PredefinedType; }
    public IfcRampFlightType(STPModelData m, string name, IfcRampFlightTypeEnum type) : this(m, name, type, new List<int>()) { }
    internal IfcRampFlightType(STPModelData m, string name, IfcRampFlightTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static IfcRampFlightType Parse(string strDef)
    {
      IfcRampFlightType t = new IfcRampFlightType();
      int ipos = 0;
      parseFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return t;
    }
    protected static void parseFields(IfcRampFlightType t, List<string> arrFields, ref int ipos)
    {
      // Unlike the IfcRampFlight occurrence, the type reads its predefined type under IFC2x3 too.
      IfcBuildingElementType.parseFields(t, arrFields, ref ipos);
      string s = arrFields[ipos++];
      if (s[0] == '.') t.PredefinedType = (IfcRampFlightTypeEnum)Enum.Parse(typeof(IfcRampFlightTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
      // Written under every schema, whereas the IfcRampFlight occurrence drops the field under
      // IFC2x3.
      return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
  }

  /// <summary>
  /// ENTITY IfcRailingType: PredefinedType, always written.
  /// </summary>
  public partial class IfcRailingType : IfcBuildingElementType
  {
    internal static string RailingTypeKeyWord = "IFCRAILINGTYPE";
    public override string KeyWord { get { return RailingTypeKeyWord; } }
    /// <summary>
    /// Defaults to NOTDEFINED and is always written.
    /// </summary>
    internal IfcRailingTypeEnum PredefinedType = IfcRailingTypeEnum.NOTDEFINED;

    internal IfcRailingType() { }
    internal IfcRailingType(IfcRailingType t) : base(t) { PredefinedType = t.PredefinedType; }
    public IfcRailingType(STPModelData m, string name, IfcRailingTypeEnum type) : this(m, name, type, new List<int>()) { }
    internal IfcRailingType(STPModelData m, string name, IfcRailingTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static IfcRailingType Parse(string strDef)
    {
      IfcRailingType t = new IfcRailingType();
      int ipos = 0;
      parseFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return t;
    }
    protected static void parseFields(IfcRailingType t, List<string> arrFields, ref int ipos)
    {
      // The base type fields come first; the railing type's predefined type is the next field.
      IfcBuildingElementType.parseFields(t, arrFields, ref ipos);
      string s = arrFields[ipos++];
      if (s[0] == '.') t.PredefinedType = (IfcRailingTypeEnum)Enum.Parse(typeof(IfcRailingTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
      // Always an enumeration, never '$'.
      return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
  }

  /// <summary>
  /// ENTITY IfcCurtainWallType: PredefinedType, always written.
  /// </summary>
  public partial class IfcCurtainWallType : IfcBuildingElementType
  {
    internal static string CurtainWallTypeKeyWord = "IFCCURTAINWALLTYPE";
    public override string KeyWord { get { return CurtainWallTypeKeyWord; } }
    /// <summary>
    /// Defaults to NOTDEFINED and is always written.
    /// </summary>
    internal IfcCurtainWallTypeEnum PredefinedType = IfcCurtainWallTypeEnum.NOTDEFINED;

    internal IfcCurtainWallType() { }
    internal IfcCurtainWallType(IfcCurtainWallType t) : base(t) { PredefinedType = t.PredefinedType; }
    public IfcCurtainWallType(STPModelData m, string name, IfcCurtainWallTypeEnum type) : this(m, name, type, new List<int>()) { }
    internal IfcCurtainWallType(STPModelData m, string name, IfcCurtainWallTypeEnum type, List<int> genData) : base(m, name, genData) { PredefinedType = type; }

    internal static IfcCurtainWallType Parse(string strDef)
    {
      IfcCurtainWallType t = new IfcCurtainWallType();
      int ipos = 0;
      parseFields(t, UtilityIFC.Options.SplitFields(strDef), ref ipos);
      return t;
    }
    protected static void parseFields(IfcCurtainWallType t, List<string> arrFields, ref int ipos)
    {
      // Unlike the IfcCurtainWall occurrence, the type reads its predefined type under every
      // schema.
      IfcBuildingElementType.parseFields(t, arrFields, ref ipos);
      string s = arrFields[ipos++];
      if (s[0] == '.') t.PredefinedType = (IfcCurtainWallTypeEnum)Enum.Parse(typeof(IfcCurtainWallTypeEnum), s.Replace(".", ""));
    }
    internal override string STPData()
    {
      // Written under IFC2x3 as well, whereas the IfcCurtainWall occurrence omits its field there.
      return base.STPData() + ",." + PredefinedType.ToString() + ".";
    }
  }

}
