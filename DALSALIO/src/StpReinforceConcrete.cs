/*
 * Defines entity classes that each read one STEP record into fields and write it back as STEP
 * text. Each Parse starts a shared position at 0, splits the definition with StepSplitter and
 * hands the tokens to ParseFields. Where a class builds on a base entity, ParseFields first lets
 * the base reader consume the inherited tokens and advance the position, then reads its own tokens
 * in a fixed order. STPData mirrors that order: it takes base.STPData() and appends the class's
 * own fields, each preceded by a separator. For several classes, ModelContext.ExportFlag decides
 * whether a trailing enumeration field is written at all and how an unset value is written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using DALSALIO.IFC;

#region IfcTendon
/// <summary>
/// IfcReinforcingElementの継承クラス
/// 緊張具
/// </summary>
internal class TendonType : IfcReinforcingElement
{
    /// <summary>
    /// The keyword is looked up once, when the static field is initialised, and every instance
    /// returns the same string.
    /// </summary>
    public override string KeyWord { get { return TendonTypeKeyword; } }

    /// <summary>
    /// Has no initialiser, so it keeps the enum's zero value when the parsed token does not start
    /// with '.'.
    /// </summary>
    internal IfcTendonTypeEnum PredefinedTypeValue;  // : OPTIONAL IfcTendonTypeEnum;
    public IfcTendonTypeEnum PredefinedType { get { return PredefinedTypeValue; } set { PredefinedTypeValue = value; } }

    /// <summary>
    /// The seven measures form one run of numeric fields after the predefined type. The full
    /// constructor maps them in order: noDia, area, tension, preStress, friction, slip, minCurve.
    /// </summary>
    internal double FirstMeasure;
    internal double SecondMeasure;
    internal double ThirdMeasure;
    internal double FourthMeasure;
    internal double FifthMeasure;
    internal double SixthMeasure;
    internal double SeventhMeasure;

    internal static string TendonTypeKeyword = ResourceStrings.LookupString(31088);

    internal TendonType() { }
    /// <summary>
    /// The base copy constructor copies the inherited state, and the lines below copy the type and
    /// all seven measures.
    /// </summary>
    internal TendonType(TendonType e) : base(e) 
    {
        this.PredefinedTypeValue = e.PredefinedTypeValue;
        this.FirstMeasure = e.FirstMeasure;
        this.SecondMeasure = e.SecondMeasure;
        this.ThirdMeasure = e.ThirdMeasure;
        this.FourthMeasure = e.FourthMeasure;
        this.FifthMeasure = e.FifthMeasure;
        this.SixthMeasure = e.SixthMeasure;
        this.SeventhMeasure = e.SeventhMeasure;
    }

    /// <summary>
    /// Passes a null element type to the base. The args list is forwarded to the base unchanged.
    /// </summary>
    internal TendonType(IfcProduct ifcproduct, IfcRepresentationItem ifcrepresentationitem
        , IfcTendonTypeEnum type, double noDia, double area, double tension, double preStress, double friction, double slip, double minCurve,
        List<int> args) : base(ifcproduct, (IfcReinforcingElementType)null, ifcrepresentationitem, args)
    {
        this.PredefinedTypeValue = type;
        this.FirstMeasure = noDia;
        this.SecondMeasure = area;
        this.ThirdMeasure = tension;
        this.FourthMeasure = preStress;
        this.FifthMeasure = friction;
        this.SixthMeasure = slip;
        this.SeventhMeasure = minCurve;
    }

    /// <summary>
    /// Parsing starts at position 0, so the definition must begin with the inherited fields and not
    /// with this class's own tokens.
    /// </summary>
    internal static TendonType Parse(string strDef)
    {
        TendonType p = new TendonType();
        int p1 = 0;
        ParseFields(p, UtilityIFC.Options.StepSplitter(strDef), ref p1);
        return p;
    }

    /// <summary>
    /// Consumes the inherited tokens, then exactly eight more: one type token and seven numbers. On
    /// return pos points just past SeventhMeasure, so a caller can keep reading from there.
    /// </summary>
    internal static void ParseFields(TendonType ifcTendon, List<string> fieldStrings, ref int pos)
    {
        IfcReinforcingElement.parseFields(ifcTendon, fieldStrings, ref pos);
        string x = fieldStrings[pos++];
        // Only a token that starts with '.' sets the type. Any other token, such as "$", leaves
        // the current value in place.
        if (x[0] == '.')
        {
            // Replace strips every dot, so a token ".X." is looked up as "X". Enum.Parse is
            // case-sensitive and throws ArgumentException for a name the enum lacks.
            ifcTendon.PredefinedTypeValue = (IfcTendonTypeEnum)Enum.Parse(typeof(IfcTendonTypeEnum), x.Replace(".", ""));
        }
        ifcTendon.FirstMeasure = UtilityIFC.Options.ParseDouble(fieldStrings[pos++]);
        ifcTendon.SecondMeasure = UtilityIFC.Options.ParseDouble(fieldStrings[pos++]);
        ifcTendon.ThirdMeasure = UtilityIFC.Options.ParseDouble(fieldStrings[pos++]);
        ifcTendon.FourthMeasure = UtilityIFC.Options.ParseDouble(fieldStrings[pos++]);
        ifcTendon.FifthMeasure = UtilityIFC.Options.ParseDouble(fieldStrings[pos++]);
        ifcTendon.SixthMeasure = UtilityIFC.Options.ParseDouble(fieldStrings[pos++]);
        ifcTendon.SeventhMeasure = UtilityIFC.Options.ParseDouble(fieldStrings[pos++]);
    }

    /// <summary>
    /// The type is written as .NAME. when ExportFlag is 0 or the type is set. Only a NOTDEFINED
    /// type with a nonzero flag becomes "$". With flag 0, a NOTDEFINED value is written as
    /// ".NOTDEFINED.".
    /// </summary>
    internal override string STPData()
    {
        return (string.Concat
            (
                    base.STPData(),
                    (ModelContext.ExportFlag == 0 || PredefinedTypeValue != IfcTendonTypeEnum.NOTDEFINED) ? ",." + PredefinedTypeValue + "." : ",$",
                    ",", UtilityIFC.Options.toSTPstring(FirstMeasure),
                    ",", UtilityIFC.Options.toSTPstring(SecondMeasure),
                    ",", UtilityIFC.Options.toSTPstring(ThirdMeasure),
                    ",", UtilityIFC.Options.toSTPstring(FourthMeasure),
                    ",", UtilityIFC.Options.toSTPstring(FifthMeasure),
                    ",", UtilityIFC.Options.toSTPstring(SixthMeasure),
                    ",", UtilityIFC.Options.toSTPstring(SeventhMeasure)
            ));
    }
}
#endregion IfcTendon

#region IfcTendonAnchor
// IfcReinforcingElement
internal class TendonAnchorType : IfcReinforcingElement 
{
    /// <summary>
    /// Returns a keyword that is looked up once and shared by all instances.
    /// </summary>
    public override string KeyWord { get { return AnchorTypeKeyword; } }

    /// <summary>
    /// Starts as NOTDEFINED, so a parsed token that does not start with '.' leaves it NOTDEFINED.
    /// </summary>
    internal IfcTendonAnchorTypeEnum PredefinedTypeValue = IfcTendonAnchorTypeEnum.NOTDEFINED;  // : OPTIONAL IfcTendonAnchorTypeEnum;
    public IfcTendonAnchorTypeEnum PredefinedType { get { return PredefinedTypeValue; } set { PredefinedTypeValue = value; } }

    internal static string AnchorTypeKeyword = ResourceStrings.LookupString(31098);

    internal TendonAnchorType() { }
    internal TendonAnchorType(TendonAnchorType e) : base(e) { this.PredefinedTypeValue = e.PredefinedTypeValue; }

    /// <summary>
    /// Passes null for the type to the base and leaves PredefinedTypeValue at NOTDEFINED.
    /// </summary>
    internal TendonAnchorType(IfcProduct ifcproduct,IfcRepresentationItem ifcrepresentationitem, List<int> args): 
        base(ifcproduct, null, ifcrepresentationitem, args)
    {
    }

    internal static TendonAnchorType Parse(string strDef)
    {
        TendonAnchorType p = new TendonAnchorType();
        int p1 = 0;
        ParseFields(p, UtilityIFC.Options.StepSplitter(strDef), ref p1);
        return p;
    }
    /// <summary>
    /// Reads one token after the inherited fields. Like TendonType, it applies that token only when
    /// it starts with '.'.
    /// </summary>
    internal static void ParseFields(TendonAnchorType ifcTendonAnchor, List<string> fieldStrings, ref int pos)
    {
        IfcReinforcingElement.parseFields(ifcTendonAnchor, fieldStrings, ref pos);
        string emp = fieldStrings[pos++];
        if (emp[0] == '.') ifcTendonAnchor.PredefinedTypeValue = (IfcTendonAnchorTypeEnum)Enum.Parse(typeof(IfcTendonAnchorTypeEnum), emp.Replace(".", ""));
    }

    internal override string STPData()
    {
        // With ExportFlag 0 nothing is appended, so the record ends with the base fields.
        // Otherwise NOTDEFINED is written as "$" and any other value as .NAME.
        return base.STPData() + ((ModelContext.ExportFlag == 0) ? "" : (PredefinedTypeValue == IfcTendonAnchorTypeEnum.NOTDEFINED) ? ",$" : ",." + PredefinedTypeValue + ".");
    }
}

#endregion IfcTendonAnchor

#region ReferenceListEntity
/// <summary>
/// Extends the fill-style base with a list field followed by four scalar fields that are stored as
/// raw tokens.
/// </summary>
internal class ReferenceListEntity : FillStyleBase
{
    public override string KeyWord { get { return ReferenceListKeyword; } }

    /// <summary>
    /// Holds the list items as raw token strings, in file order. Its initial capacity is only a
    /// sizing hint.
    /// </summary>
    internal List<string> ValueList = new List<string>(1);
    /// <summary>
    /// The first three values share one looked-up default. FourthValue stays null until it is
    /// parsed or assigned.
    /// </summary>
    internal string FirstValue = ResourceStrings.LookupString(6139);
    internal string SecondValue = ResourceStrings.LookupString(6139);
    internal string ThirdValue = ResourceStrings.LookupString(6139);
    internal string FourthValue;

    internal static string ReferenceListKeyword = ResourceStrings.LookupString(31082);

    internal ReferenceListEntity() { }
    internal ReferenceListEntity(ReferenceListEntity e) : base(e)
    {
        // Builds a new list from the items, so the copy and the original do not share one list
        // object.
        this.ValueList = new List<string>(e.ValueList.ToArray());
        this.FirstValue = e.FirstValue;
        this.SecondValue = e.SecondValue;
        this.ThirdValue = e.ThirdValue;
        this.FourthValue = e.FourthValue;
    }

    internal static ReferenceListEntity Parse(string strDef)
    {
        ReferenceListEntity p = new ReferenceListEntity();
        int p1 = 0;
        ParseFields(p, UtilityIFC.Options.StepSplitter(strDef), ref p1);
        return p;
    }

    internal static void ParseFields(ReferenceListEntity entity, List<string> fieldStrings, ref int pos)
    {
        FillStyleBase.ParseFillStyleBase(entity, fieldStrings, ref pos);
        string emp = fieldStrings[pos++];
        // The list token is expanded only when it differs from the looked-up marker string. In
        // that case Substring drops its first and last characters; for example, "(#1,#2)" becomes
        // "#1,#2" before the split.
        if (emp != ResourceStrings.LookupString(6139)) {
            List<string> values = UtilityIFC.Options.StepSplitter(emp.Substring(1, emp.Length - 2));
            // The items are appended and not assigned, so parsing into an entity that already
            // holds items adds to them.
            for (int i = 0; i < values.Count; i++)
                entity.ValueList.Add(values[i]);
        }
        // The four scalar tokens are kept verbatim, with quotes and markers intact, because
        // STPData writes them back unchanged.
        entity.FirstValue = fieldStrings[pos++];
        entity.SecondValue = fieldStrings[pos++];
        entity.ThirdValue = fieldStrings[pos++];
        entity.FourthValue = fieldStrings[pos++];
    }

    internal override string STPData()
    {
        string data = base.STPData();
        // A non-empty list is wrapped in two looked-up strings, and an empty list is replaced by a
        // third. FirstValue follows directly after these strings, so any separator before it has
        // to come from them.
        if (ValueList.Count > 0)
        {
            data = data + ResourceStrings.LookupString(2240) + ValueList[0];
            // The loop starts at index 1, so commas go only between items. Three items a, b and c
            // give "a,b,c".
            for (int i = 1; i < ValueList.Count; i++)
                data = data + "," + ValueList[i];
            data += ResourceStrings.LookupString(3962);
        }
        else
        {
            data += ResourceStrings.LookupString(6073);
        }
        return string.Concat(data, FirstValue, ",", SecondValue, ",", ThirdValue, ",", FourthValue);
    }
}
#endregion ReferenceListEntity

#region IndexPairEntity2
/// <summary>
/// Stands alone on STPEntity, with no inherited fields to parse. It holds only two integer indices.
/// </summary>
internal class IndexPairEntity2 : STPEntity
{
    public override string KeyWord { get { return IndexPairKeyword; } }

    internal int FirstIndex;
    internal int SecondIndex;

    internal static string IndexPairKeyword = ResourceStrings.LookupString(30976);

    internal IndexPairEntity2() { }
    internal IndexPairEntity2(IndexPairEntity2 e)
    {
        this.FirstIndex = e.FirstIndex;
        this.SecondIndex = e.SecondIndex;
    }

    internal static IndexPairEntity2 Parse(string strDef)
    {
        IndexPairEntity2 p = new IndexPairEntity2();
        int p1 = 0;
        ParseFields(p, UtilityIFC.Options.StepSplitter(strDef), ref p1);
        return p;
    }

    /// <summary>
    /// Reads two consecutive tokens starting at pos and advances pos by two. No base reader runs
    /// first.
    /// </summary>
    internal static void ParseFields(IndexPairEntity2 entity, List<string> fieldStrings, ref int pos)
    {
        entity.FirstIndex = UtilityIFC.Options.ParseInt(fieldStrings[pos++]);
        entity.SecondIndex = UtilityIFC.Options.ParseInt(fieldStrings[pos++]);
    }

    /// <summary>
    /// Writes the indices with ToStpInt, after the base output and in the same order they are
    /// parsed.
    /// </summary>
    internal override string STPData()
    {
        return string.Concat(base.STPData(), ",", UtilityIFC.Options.ToStpInt(FirstIndex), ",", UtilityIFC.Options.ToStpInt(SecondIndex));
    }
}
#endregion IndexPairEntity2

#region MeasureEntity
/// <summary>
/// Adds four real-valued fields after the fields read by MaterialReferenceBase.
/// </summary>
internal class MeasureEntity : MaterialReferenceBase, IMeasureMarker, IfcInterface
{
    public override string KeyWord { get { return MeasureEntityKeyword; } }

    internal double FirstMeasure;
    internal double SecondMeasure;
    internal double ThirdMeasure;
    internal double FourthMeasure;

    internal static string MeasureEntityKeyword = ResourceStrings.LookupString(31037);

    internal MeasureEntity() { }
    internal MeasureEntity(MeasureEntity e) : base(e)
    {
        this.FirstMeasure = e.FirstMeasure;
        this.SecondMeasure = e.SecondMeasure;
        this.ThirdMeasure = e.ThirdMeasure;
        this.FourthMeasure = e.FourthMeasure;
    }

    internal static MeasureEntity Parse(string strDef)
    {
        MeasureEntity p = new MeasureEntity();
        int p1 = 0;
        ParseFields(p, UtilityIFC.Options.StepSplitter(strDef), ref p1);
        return p;
    }

    /// <summary>
    /// Consumes the base tokens, then four numeric tokens. pos ends just past FourthMeasure.
    /// </summary>
    internal static void ParseFields(MeasureEntity entity, List<string> fieldStrings, ref int pos)
    {
        MaterialReferenceBase.ParseFields(entity, fieldStrings, ref pos);
        entity.FirstMeasure = UtilityIFC.Options.ParseDouble(fieldStrings[pos++]);
        entity.SecondMeasure = UtilityIFC.Options.ParseDouble(fieldStrings[pos++]);
        entity.ThirdMeasure = UtilityIFC.Options.ParseDouble(fieldStrings[pos++]);
        entity.FourthMeasure = UtilityIFC.Options.ParseDouble(fieldStrings[pos++]);
    }

    /// <summary>
    /// Writes the measures with ToStpReal, which differs from the toSTPstring writer used by
    /// TendonType.
    /// </summary>
    internal override string STPData()
    {
        return string.Concat(
            base.STPData(),
            ",", UtilityIFC.Options.ToStpReal(FirstMeasure),
            ",", UtilityIFC.Options.ToStpReal(SecondMeasure),
            ",", UtilityIFC.Options.ToStpReal(ThirdMeasure),
            ",", UtilityIFC.Options.ToStpReal(FourthMeasure));
    }
}
#endregion MeasureEntity

#region TimeFormatter
/// <summary>
/// A struct used only as a holder for a static formatting method. It has no instance state.
/// </summary>
internal struct TimeFormatter
{
    /// <summary>
    /// Uses only Hour, Minute and Second, so the date and any milliseconds are dropped. The
    /// looked-up string before each part depends only on whether the part has one digit or two. For
    /// 9:05:30, the hour and minute take their below-ten string and the second takes its two-digit
    /// string.
    /// </summary>
    internal static string FormatTime(DateTime time)
    {
        return string.Concat(
            time.Hour >= 10 ? ResourceStrings.LookupString(7546) : ResourceStrings.LookupString(14035),
            time.Hour,
            time.Minute < 10 ? ResourceStrings.LookupString(13857) : ResourceStrings.LookupString(7542),
            time.Minute,
            time.Second < 10 ? ResourceStrings.LookupString(13857) : ResourceStrings.LookupString(7542),
            time.Second);
    }
}
#endregion TimeFormatter

#region DateRangeEntity
internal class DateRangeEntity : STPEntity
{
    public override string KeyWord { get { return DateRangeKeyword; } }

    /// <summary>
    /// Both values are stored without quotes. STPData adds the quotes when writing.
    /// </summary>
    internal string StartDate;
    internal string EndDate;

    internal static string DateRangeKeyword = ResourceStrings.LookupString(31192);

    internal DateRangeEntity() { }
    internal DateRangeEntity(DateRangeEntity e)
    {
        this.StartDate = e.StartDate;
        this.EndDate = e.EndDate;
    }

    /// <summary>
    /// Each DateTime passes through FormatTime, so only its time of day is stored as text.
    /// </summary>
    internal DateRangeEntity(STPModelData spfdata, DateTime start, DateTime end, List<int> args) : base(spfdata, args)
    {
        this.StartDate = TimeFormatter.FormatTime(start);
        this.EndDate = TimeFormatter.FormatTime(end);
    }

    internal static DateRangeEntity Parse(string strDef)
    {
        DateRangeEntity p = new DateRangeEntity();
        int p1 = 0;
        ParseFields(p, UtilityIFC.Options.StepSplitter(strDef), ref p1);
        return p;
    }

    /// <summary>
    /// Reads exactly two tokens and no inherited fields, then advances pos by two.
    /// </summary>
    internal static void ParseFields(DateRangeEntity entity, List<string> fieldStrings, ref int pos)
    {
        // Parsed tokens are stored with their single quotes removed, because STPData adds quotes
        // of its own.
        entity.StartDate = fieldStrings[pos++].Replace("'", "");
        entity.EndDate = fieldStrings[pos++].Replace("'", "");
    }

    internal override string STPData()
    {
        // Wraps each stored value in single quotes and writes start before end, matching the parse
        // order.
        return (base.STPData() + ",'" + StartDate + "','" + EndDate + "'");
    }
}
#endregion DateRangeEntity

#region TimeSeriesBase
/// <summary>
/// An abstract base that reads and writes eight fields in a fixed order. Derived entities build on
/// it.
/// </summary>
internal abstract class TimeSeriesBase : STPEntity, IfcMetricValueSelect, IfcResourceObjectSelect, IfcInterface
{
    /// <summary>
    /// The attribute hides the property from property-grid style designers. The getter returns the
    /// backing list itself, so changes made through it change the entity.
    /// </summary>
    [Browsable(false)]
    public List<IfcExternalReferenceRelationship> HasExternalReferences { get { return ExternalReferenceList; } }
    [Browsable(false)]
    public List<IfcResourceConstraintRelationship> HasConstraintRelationships { get { return ConstraintRelationshipList; } }

    /// <summary>
    /// Identifier and Unit start from the same looked-up default. Name8 stays null until it is
    /// parsed or set.
    /// </summary>
    internal string Identifier = ResourceStrings.LookupString(6139);
    internal string Name8;
    internal int FirstIndex;
    internal int SecondIndex;
    internal IfcTimeSeriesDataTypeEnum TimeSeriesDataType = IfcTimeSeriesDataTypeEnum.NOTDEFINED;
    internal IfcDataOriginEnum DataOrigin = IfcDataOriginEnum.NOTDEFINED;
    internal string Unit = ResourceStrings.LookupString(6139);
    internal int ThirdIndex;
    /// <summary>
    /// The copy constructor does not touch these relationship lists, so a copy starts with both
    /// lists empty.
    /// </summary>
    internal List<IfcExternalReferenceRelationship> ExternalReferenceList = new List<IfcExternalReferenceRelationship>();
    internal List<IfcResourceConstraintRelationship> ConstraintRelationshipList = new List<IfcResourceConstraintRelationship>();

    protected TimeSeriesBase() { }
    protected TimeSeriesBase(TimeSeriesBase e)
    {
        this.Identifier = e.Identifier;
        this.Name8 = e.Name8;
        this.FirstIndex = e.FirstIndex;
        this.SecondIndex = e.SecondIndex;
        this.TimeSeriesDataType = e.TimeSeriesDataType;
        this.DataOrigin = e.DataOrigin;
        this.Unit = e.Unit;
        this.ThirdIndex = e.ThirdIndex;
    }

    protected TimeSeriesBase(STPModelData spfdata, List<int> args) : base(spfdata, args) { }

    /// <summary>
    /// Consumes eight tokens in this order: identifier, name, two integers, data type, origin,
    /// unit, then a third integer. The data type token is parsed without a '.' check, so it must be
    /// an enumeration token. The origin token is applied only when it starts with '.'.
    /// </summary>
    internal static void ParseFields(TimeSeriesBase timeSeries, List<string> fieldStrings, ref int pos)
    {
        string emp;
        // Replace removes every single quote in the token, which matches the quotes STPData adds
        // back around these two values.
        timeSeries.Identifier = fieldStrings[pos++].Replace("'", "");
        timeSeries.Name8 = fieldStrings[pos++].Replace("'", "");
        timeSeries.FirstIndex = UtilityIFC.Options.ParseInt(fieldStrings[pos++]);
        timeSeries.SecondIndex = UtilityIFC.Options.ParseInt(fieldStrings[pos++]);
        timeSeries.TimeSeriesDataType = (IfcTimeSeriesDataTypeEnum)Enum.Parse(typeof(IfcTimeSeriesDataTypeEnum), fieldStrings[pos++].Replace(".", ""));
        emp = fieldStrings[pos++];
        if (emp.StartsWith(".")) timeSeries.DataOrigin = (IfcDataOriginEnum)Enum.Parse(typeof(IfcDataOriginEnum), emp.Replace(".", ""));
        // Unit is stored as a raw token and written back without quotes.
        timeSeries.Unit = fieldStrings[pos++];
        timeSeries.ThirdIndex = UtilityIFC.Options.ParseInt(fieldStrings[pos++]);
    }

    /// <summary>
    /// Both enumerations are always written as .NAME., including NOTDEFINED, whatever the
    /// ExportFlag. A looked-up string closes the quoted name before the integers.
    /// </summary>
    internal override string STPData()
    {
        return string.Concat(new string[] {
            base.STPData(), ",'", Identifier, "','", Name8, ResourceStrings.LookupString(6068),
            UtilityIFC.Options.ToStpInt(FirstIndex), ",", UtilityIFC.Options.ToStpInt(SecondIndex),
            ",.", TimeSeriesDataType.ToString(), ".,.", DataOrigin.ToString(), ".,", Unit,
            ",", UtilityIFC.Options.ToStpInt(ThirdIndex) });
    }
}
#endregion TimeSeriesBase

#region TransformerDevice
internal class TransformerDevice : IfcEnergyConversionDevice
{
    /// <summary>
    /// With a nonzero ExportFlag the record uses this class's own keyword. With flag 0 it falls
    /// back to the inherited keyword.
    /// </summary>
    public override string KeyWord
    {
        get
        {
            if (ModelContext.ExportFlag != 0) return TransformerDeviceKeyword;
            return base.KeyWord;
        }
    }

    /// <summary>
    /// Starts as NOTDEFINED and is not set from the TransformerType passed to the constructor.
    /// </summary>
    internal IfcTransformerTypeEnum TransformerTypeValue = IfcTransformerTypeEnum.NOTDEFINED;

    internal static string TransformerDeviceKeyword = ResourceStrings.LookupString(31174);

    internal TransformerDevice() { }
    internal TransformerDevice(TransformerDevice e) : base(e) { this.TransformerTypeValue = e.TransformerTypeValue; }

    internal TransformerDevice(IfcProduct ifcproduct, TransformerType type, IfcRepresentationItem ifcrepresentationitem, IfcDistributionSystem system, List<int> args) :
        base(ifcproduct, type, ifcrepresentationitem, system, args)
    {
    }

    internal static TransformerDevice Parse(string strDef)
    {
        TransformerDevice p = new TransformerDevice();
        int p1 = 0;
        ParseFields(p, UtilityIFC.Options.StepSplitter(strDef), ref p1);
        return p;
    }

    /// <summary>
    /// Reads one token after the inherited fields and applies it only when it starts with '.'.
    /// </summary>
    internal static void ParseFields(TransformerDevice device, List<string> fieldStrings, ref int pos)
    {
        IfcEnergyConversionDevice.parseFields(device, fieldStrings, ref pos);
        string emp = fieldStrings[pos++];
        if (emp[0] == '.') device.TransformerTypeValue = (IfcTransformerTypeEnum)Enum.Parse(typeof(IfcTransformerTypeEnum), emp.Replace(".", ""));
    }

    internal override string STPData()
    {
        // With ExportFlag 0 nothing is appended, so the record matches the inherited keyword
        // chosen above. Otherwise NOTDEFINED is written as a looked-up string and any other value
        // as .NAME.
        return base.STPData() + ((ModelContext.ExportFlag == 0) ? "" : (TransformerTypeValue == IfcTransformerTypeEnum.NOTDEFINED) ? ResourceStrings.LookupString(6051) : ",." + TransformerTypeValue + ".");
    }
}
#endregion TransformerDevice

#region TransformerType
internal class TransformerType : EnergyConversionDeviceType
{
    public override string KeyWord { get { return TransformerTypeKeyword; } }

    /// <summary>
    /// Reads and writes the same backing field as PredefinedTypeValue.
    /// </summary>
    internal IfcTransformerTypeEnum PredefinedType { get { return PredefinedTypeValue; } set { PredefinedTypeValue = value; } }

    internal IfcTransformerTypeEnum PredefinedTypeValue = IfcTransformerTypeEnum.NOTDEFINED;

    internal static string TransformerTypeKeyword = ResourceStrings.LookupString(31223);

    internal TransformerType() { }
    internal TransformerType(TransformerType e) : base(e) { this.PredefinedTypeValue = e.PredefinedTypeValue; }

    internal TransformerType(STPModelData spfdata, string name, IfcTransformerTypeEnum type, List<int> args) : base(spfdata, name, args)
    {
        this.PredefinedTypeValue = type;
    }

    internal static TransformerType Parse(string strDef)
    {
        TransformerType p = new TransformerType();
        int p1 = 0;
        ParseFields(p, UtilityIFC.Options.StepSplitter(strDef), ref p1);
        return p;
    }

    /// <summary>
    /// The predefined type token is required: it is parsed without a '.' check, so a
    /// non-enumeration token throws ArgumentException.
    /// </summary>
    internal static void ParseFields(TransformerType type, List<string> fieldStrings, ref int pos)
    {
        EnergyConversionDeviceType.ReadEnergyTypeFields(type, fieldStrings, ref pos);
        type.PredefinedTypeValue = (IfcTransformerTypeEnum)Enum.Parse(typeof(IfcTransformerTypeEnum), fieldStrings[pos++].Replace(".", ""));
    }

    internal override string STPData()
    {
        // Always appends .NAME., including NOTDEFINED, with no dependence on ExportFlag.
        return base.STPData() + ",." + PredefinedTypeValue + ".";
    }
}
#endregion TransformerType

#region IfcTransportElement
/// <summary>
/// Adds no fields of its own. Parsing delegates to IfcElement, and output comes from the inherited
/// STPData.
/// </summary>
internal class IfcTransportElement : IfcElement
{
    public override string KeyWord { get { return ElementEntityKeyword; } }

    internal static string ElementEntityKeyword = ResourceStrings.LookupString(31208);

    internal IfcTransportElement() { }
    internal IfcTransportElement(IfcTransportElement e) : base(e) { }

    /// <summary>
    /// Passes a null object placement to the base, together with the given type and representation
    /// item.
    /// </summary>
    internal IfcTransportElement(IfcProduct ifcproduct, IfcRepresentationItem ifcrepresentationitem, IfcTransportElementType type, List<int> args) :
        base(ifcproduct, type, (IfcObjectPlacement)null, ifcrepresentationitem, args)
    {
    }

    internal static IfcTransportElement Parse(string strDef)
    {
        IfcTransportElement p = new IfcTransportElement();
        int p1 = 0;
        ParseFields(p, UtilityIFC.Options.StepSplitter(strDef), ref p1);
        return p;
    }

    /// <summary>
    /// Consumes only the inherited element tokens, so pos ends where IfcElement's reader leaves it.
    /// </summary>
    internal static void ParseFields(IfcTransportElement entity, List<string> fieldStrings, ref int pos)
    {
        IfcElement.parseFields(entity, fieldStrings, ref pos);
    }
}
#endregion IfcTransportElement
