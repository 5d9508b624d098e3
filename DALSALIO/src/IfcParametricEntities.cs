/*
 * Defines entity records that convert to and from one tokenised text line. A constructor builds an
 * entity from live model objects by storing their integer indices instead of object references.
 * Static Parse splits a line into tokens and hands them to ReadFields, which consumes them in a
 * fixed order through a shared position counter. STPData writes the same fields back, in the same
 * order, after base.STPData(), joined by separators fetched from ResourceStrings. Each concrete
 * class reports its record keyword through KeyWord, backed by a static field loaded from
 * ResourceStrings.
 */
using System;
using System.Collections.Generic;
using Rhino;
using Rhino.Collections;
using Rhino.Display;
using Rhino.DocObjects;
using Rhino.Geometry;
using DALSALIO.IFC;

/// <summary>
/// Holds a named definition with a marker reference, a tag, an integer Dimension and four flags.
/// Text fields start as the lookup-6139 string, which STPData treats as "not set" when choosing how
/// to write them.
/// </summary>
internal class MeasureDefinition : ParametricValueSelect, IfcInterface
{
    internal string Name5;
    internal int ReferenceIndex;
    internal int Dimension;
    /// <summary>
    /// Description and Tag default to the same lookup-6139 string, so an entity built without them
    /// writes the short "unset" form in STPData.
    /// </summary>
    internal string Description = ResourceStrings.LookupString(6139);
    internal string Tag = ResourceStrings.LookupString(6139);
    internal bool IsActive = true;
    internal bool IsVisible = true;
    internal bool IsLocked = true;
    internal bool IsDefault = true;
    internal static string EntityKeyword = ResourceStrings.LookupString(23557);
    public override string KeyWord
    {
        get { return EntityKeyword; }
    }
    #region Constructor

    internal MeasureDefinition()
    {
    }

    /// <summary>
    /// Copies every field, including the four flags, but not the model or inverse indices, because
    /// the parameterless base constructor runs here.
    /// </summary>
    internal MeasureDefinition(MeasureDefinition other)
    {
        this.Name5 = other.Name5;
        this.Description = other.Description;
        this.ReferenceIndex = other.ReferenceIndex;
        this.Tag = other.Tag;
        this.Dimension = other.Dimension;
        this.IsActive = other.IsActive;
        this.IsVisible = other.IsVisible;
        this.IsLocked = other.IsLocked;
        this.IsDefault = other.IsDefault;
    }

    /// <summary>
    /// A null or empty name, description or tag keeps the field default (null for Name5, the unset
    /// string for the others); a null marker leaves ReferenceIndex at 0.
    /// </summary>
    internal MeasureDefinition(STPModelData model, string name, string description, IMeasureMarker marker, string tag, int dimension, bool isActive, bool isVisible, bool isLocked, bool isDefault, List<int> _inverseIndices)
        : base(model, _inverseIndices)
    {
        // Every occurrence of the lookup-6137 substring is removed from incoming text, both here
        // and in ReadFields, so stored text never contains it.
        if ((!string.IsNullOrEmpty(name)))
        {
            this.Name5 = name.Replace(ResourceStrings.LookupString(6137), "");
        }
        if ((!string.IsNullOrEmpty(description)))
        {
            this.Description = description.Replace(ResourceStrings.LookupString(6137), "");
        }
        if ((marker != null))
        {
            this.ReferenceIndex = marker.Index;
        }
        if ((!string.IsNullOrEmpty(tag)))
        {
            this.Tag = tag.Replace(ResourceStrings.LookupString(6137), "");
        }
        this.Dimension = dimension;
        this.IsActive = isActive;
        this.IsVisible = isVisible;
        this.IsLocked = isLocked;
        this.IsDefault = isDefault;
    }

    #endregion
    #region Parse Methods

    /// <summary>
    /// Parses one line from token 0; the tokens must appear in the order ReadFields consumes them,
    /// or fields shift into the wrong members.
    /// </summary>
    internal static MeasureDefinition Parse(string strDef)
    {
        MeasureDefinition ent = new MeasureDefinition();
        int pos = 0;
        MeasureDefinition.ReadFields(ent, UtilityIFC.Options.SplitLineToArray(strDef), ref pos);
        return ent;
    }

    /// <summary>
    /// Consumes nine tokens in order and leaves pos just past the last one, so a caller can keep
    /// reading further tokens from the same list. Too few tokens makes the indexer throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    internal static void ReadFields(MeasureDefinition ent, List<string> param, ref int pos)
    {
        ent.Name5 = param[pos++].Replace(ResourceStrings.LookupString(6137), "");
        ent.Description = param[pos++].Replace(ResourceStrings.LookupString(6137), "");
        ent.ReferenceIndex = UtilityIFC.Options.ParseIfcEntity(param[pos++]);
        // Tag precedes the dimension token in the line; the token is parsed after it.
        ent.Tag = param[pos++].Replace(ResourceStrings.LookupString(6137), "");
        string dimension = param[pos++];
        // When the dimension token equals the unset string, Dimension keeps its default of 0; any
        // other token goes to int.Parse, which throws FormatException on non-numeric text.
        if (dimension != ResourceStrings.LookupString(6139))
        {
            ent.Dimension = int.Parse(dimension);
        }
        ent.IsActive = UtilityIFC.Options.ParseBool(param[pos++]);
        ent.IsVisible = UtilityIFC.Options.ParseBool(param[pos++]);
        ent.IsLocked = UtilityIFC.Options.ParseBool(param[pos++]);
        ent.IsDefault = UtilityIFC.Options.ParseBool(param[pos++]);
    }

    #endregion
    #region Format Methods

    /// <summary>
    /// Writes fields in the order ReadFields reads them. Description and Tag either emit a fixed
    /// unset token when they still equal the default string, or are wrapped between opening and
    /// closing separators. For example, Dimension 3 writes "3" followed by the lookup-5752
    /// separator, while Dimension -1 writes the lookup-2937 string instead.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(6027) + Name5
            + ((Description == ResourceStrings.LookupString(6139)) ? ResourceStrings.LookupString(13023) : ResourceStrings.LookupString(3967) + Description + ResourceStrings.LookupString(6068))
            + UtilityIFC.Options.FormatIndex(ReferenceIndex) + ResourceStrings.LookupString(5752)
            + ((Tag == ResourceStrings.LookupString(6139)) ? ResourceStrings.LookupString(6073) : ResourceStrings.LookupString(6027) + Tag + ResourceStrings.LookupString(6068))
            + ((Dimension >= 0) ? Dimension.ToString() + ResourceStrings.LookupString(5752) : ResourceStrings.LookupString(2937))
            + UtilityIFC.Options.FormatBool(IsActive) + ResourceStrings.LookupString(5752)
            + UtilityIFC.Options.FormatBool(IsVisible) + ResourceStrings.LookupString(5752)
            + UtilityIFC.Options.FormatBool(IsLocked) + ResourceStrings.LookupString(5752)
            + UtilityIFC.Options.FormatBool(IsDefault);
    }

    #endregion
}

/// <summary>
/// Pairs a named IfcValue with a unit reference; it has the same line round trip as
/// MeasureDefinition, but with four fields.
/// </summary>
internal class MeasureValue : ParametricValueSelect, IfcInterface
{
    internal string Name6;
    internal IfcValue Value;
    internal int UnitIndex;
    internal string Description = ResourceStrings.LookupString(6139);
    internal static string EntityKeyword = ResourceStrings.LookupString(23608);
    public override string KeyWord
    {
        get { return EntityKeyword; }
    }
    #region Constructor

    internal MeasureValue()
    {
    }

    /// <summary>
    /// Assigns the same Value instance to the copy rather than cloning it.
    /// </summary>
    internal MeasureValue(MeasureValue other)
    {
        this.Name6 = other.Name6;
        this.Description = other.Description;
        this.Value = other.Value;
        this.UnitIndex = other.UnitIndex;
    }

    /// <summary>
    /// A null unit leaves UnitIndex at 0. Value is stored as given, so a null value reaches
    /// STPData, where Value.ToString() throws NullReferenceException.
    /// </summary>
    internal MeasureValue(STPModelData model, string name, string description, IfcValue value, IfcUnit unit, List<int> _inverseIndices)
        : base(model, _inverseIndices)
    {
        if ((!string.IsNullOrEmpty(name)))
        {
            this.Name6 = name.Replace(ResourceStrings.LookupString(6137), "");
        }
        if ((!string.IsNullOrEmpty(description)))
        {
            this.Description = description.Replace(ResourceStrings.LookupString(6137), "");
        }
        this.Value = value;
        if ((unit != null))
        {
            this.UnitIndex = unit.Index;
        }
    }

    #endregion
    #region Parse Methods

    internal static MeasureValue Parse(string strDef)
    {
        MeasureValue ent = new MeasureValue();
        int pos = 0;
        MeasureValue.ReadFields(ent, UtilityIFC.Options.SplitLineToArray(strDef), ref pos);
        return ent;
    }

    /// <summary>
    /// Reads name, description, value and unit index in that order, advancing pos by four;
    /// STPEntity.ParseValue turns the third token into an IfcValue.
    /// </summary>
    internal static void ReadFields(MeasureValue ent, List<string> param, ref int pos)
    {
        ent.Name6 = param[pos++].Replace(ResourceStrings.LookupString(6137), "");
        ent.Description = param[pos++].Replace(ResourceStrings.LookupString(6137), "");
        ent.Value = STPEntity.ParseValue(param[pos++]);
        ent.UnitIndex = UtilityIFC.Options.ParseIfcEntity(param[pos++]);
    }

    #endregion
    #region Format Methods

    /// <summary>
    /// The Value text is written as produced by its own ToString, so ParseValue must accept that
    /// exact form for a round trip to succeed.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(6027) + Name6
            + ((Description == ResourceStrings.LookupString(6139)) ? ResourceStrings.LookupString(13023) : ResourceStrings.LookupString(3967) + Description + ResourceStrings.LookupString(6068))
            + Value.ToString() + ResourceStrings.LookupString(5752)
            + UtilityIFC.Options.FormatIndex(UnitIndex);
    }

    #endregion
}

namespace DALSALIO.IFC
{
/// <summary>
/// Describes a formula that applies Operator to a list of input values and produces output values;
/// both lists hold Index values of IIfcParametricValueSelect objects, not entity indices.
/// </summary>
internal class IfcParametricFormula : ParametricValueSelect, IfcInterface
{
    internal string Name7;
    internal IfcParametricOperatorEnum Operator;
    internal string Description = ResourceStrings.LookupString(6139);
    /// <summary>
    /// Inputs and Outputs start empty, so an entity parsed or built without inputs still formats as
    /// an empty index list instead of failing on null.
    /// </summary>
    internal List<int> Inputs = new List<int>();
    internal List<int> Outputs = new List<int>();
    internal string Label = ResourceStrings.LookupString(6139);
    internal bool IsValid = true;
    internal static string EntityKeyword = ResourceStrings.LookupString(23598);
    public override string KeyWord
    {
        get { return EntityKeyword; }
    }
    #region Constructor

    internal IfcParametricFormula()
    {
    }

    /// <summary>
    /// Copies both index lists into new lists, so editing the copy's Inputs or Outputs leaves the
    /// source entity unchanged.
    /// </summary>
    internal IfcParametricFormula(IfcParametricFormula other)
    {
        this.Name7 = other.Name7;
        this.Description = other.Description;
        this.Inputs = new List<int>(other.Inputs);
        this.Outputs = new List<int>(other.Outputs);
        this.Operator = other.Operator;
        this.Label = other.Label;
        this.IsValid = other.IsValid;
    }

    internal IfcParametricFormula(STPModelData model, string name, string description, List<IIfcParametricValueSelect> inputs, List<IIfcParametricValueSelect> outputs, IfcParametricOperatorEnum op, string label, bool isValid, List<int> _inverseIndices)
        : base(model, _inverseIndices)
    {
        if ((!string.IsNullOrEmpty(name)))
        {
            this.Name7 = name.Replace(ResourceStrings.LookupString(6137), "");
        }
        if ((!string.IsNullOrEmpty(description)))
        {
            this.Description = description.Replace(ResourceStrings.LookupString(6137), "");
        }
        // A null or empty inputs list keeps the default empty list.
        if ((inputs != null && inputs.Count > 0))
        {
            this.Inputs = inputs.ConvertAll<int>(delegate (IIfcParametricValueSelect e) { return e.Index; });
        }
        // Unlike inputs, outputs is converted without a null check, so callers must pass a list;
        // null raises NullReferenceException.
        this.Outputs = outputs.ConvertAll<int>(delegate (IIfcParametricValueSelect e) { return e.Index; });
        this.Operator = op;
        if ((!string.IsNullOrEmpty(label)))
        {
            this.Label = label.Replace(ResourceStrings.LookupString(6137), "");
        }
        this.IsValid = isValid;
    }

    #endregion
    #region Parse Methods

    internal static IfcParametricFormula Parse(string strDef)
    {
        IfcParametricFormula ent = new IfcParametricFormula();
        int pos = 0;
        IfcParametricFormula.ReadFields(ent, UtilityIFC.Options.SplitLineToArray(strDef), ref pos);
        return ent;
    }

    /// <summary>
    /// Consumes six tokens: name, description, inputs, outputs, operator and validity flag. Label
    /// is not read, so a parsed entity keeps the default Label.
    /// </summary>
    internal static void ReadFields(IfcParametricFormula ent, List<string> param, ref int pos)
    {
        ent.Name7 = param[pos++].Replace(ResourceStrings.LookupString(6137), "");
        ent.Description = param[pos++].Replace(ResourceStrings.LookupString(6137), "");
        ent.Inputs = UtilityIFC.Options.ParseIndices(param[pos++]);
        ent.Outputs = UtilityIFC.Options.ParseIndices(param[pos++]);
        // Strips every lookup-8080 substring from the token, then matches the remainder against
        // IfcParametricOperatorEnum member names; text that matches no name makes Enum.Parse throw
        // ArgumentException.
        ent.Operator = (IfcParametricOperatorEnum)Enum.Parse(typeof(IfcParametricOperatorEnum), param[pos++].Replace(ResourceStrings.LookupString(8080), ""));
        ent.IsValid = UtilityIFC.Options.ParseBool(param[pos++]);
    }

    #endregion
    #region Format Methods

    /// <summary>
    /// The operator is written by name through ToString, between the lookup-5656 and lookup-2932
    /// separators, which is the name form that Enum.Parse in ReadFields expects back.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(6027) + Name7
            + ((Description == ResourceStrings.LookupString(6139)) ? ResourceStrings.LookupString(13023) : ResourceStrings.LookupString(3967) + Description + ResourceStrings.LookupString(6068))
            + UtilityIFC.Options.FormatIndices(Inputs) + ResourceStrings.LookupString(5752)
            + UtilityIFC.Options.FormatIndices(Outputs) + ResourceStrings.LookupString(5656)
            + Operator.ToString() + ResourceStrings.LookupString(2932)
            + UtilityIFC.Options.FormatBool(IsValid);
    }

    #endregion
}
}

/// <summary>
/// Groups formula entities under a name and a marker reference; it derives directly from STPEntity
/// rather than from ParametricValueSelect.
/// </summary>
internal class ItemCollection : STPEntity
{
    internal string Name;
    internal int ReferenceIndex;
    internal string Description = ResourceStrings.LookupString(6139);
    internal List<int> ItemIndices = new List<int>();
    internal static string EntityKeyword = ResourceStrings.LookupString(23608);
    public override string KeyWord
    {
        get { return EntityKeyword; }
    }
    #region Constructor

    internal ItemCollection()
    {
    }

    /// <summary>
    /// AddRange copies the index values into this instance's own list, so the two collections stay
    /// independent.
    /// </summary>
    internal ItemCollection(ItemCollection other)
    {
        this.Name = other.Name;
        this.Description = other.Description;
        this.ReferenceIndex = other.ReferenceIndex;
        this.ItemIndices.AddRange(other.ItemIndices);
    }

    /// <summary>
    /// Items are stored by EntityIndex, not by IIfcParametricValueSelect.Index. A null items list leaves the
    /// default empty list.
    /// </summary>
    internal ItemCollection(STPModelData model, string name, string description, IMeasureMarker marker, List<IfcParametricFormula> items, List<int> _inverseIndices)
        : base(model, _inverseIndices)
    {
        if ((!string.IsNullOrEmpty(name)))
        {
            this.Name = name.Replace(ResourceStrings.LookupString(6137), "");
        }
        if ((!string.IsNullOrEmpty(description)))
        {
            this.Description = description.Replace(ResourceStrings.LookupString(6137), "");
        }
        if ((marker != null))
        {
            this.ReferenceIndex = marker.Index;
        }
        if ((items != null))
        {
            this.ItemIndices = items.ConvertAll<int>(delegate (IfcParametricFormula e) { return e.EntityIndex; });
        }
    }

    #endregion
    #region Parse Methods

    internal static ItemCollection Parse(string strDef)
    {
        ItemCollection ent = new ItemCollection();
        int pos = 0;
        ItemCollection.ReadFields(ent, UtilityIFC.Options.SplitLineToArray(strDef), ref pos);
        return ent;
    }

    /// <summary>
    /// Consumes four tokens in the same order STPData writes them; ItemIndices is replaced by
    /// whatever ParseIndices returns for the fourth token.
    /// </summary>
    internal static void ReadFields(ItemCollection ent, List<string> param, ref int pos)
    {
        ent.Name = param[pos++].Replace(ResourceStrings.LookupString(6137), "");
        ent.Description = param[pos++].Replace(ResourceStrings.LookupString(6137), "");
        ent.ReferenceIndex = UtilityIFC.Options.ParseIfcEntity(param[pos++]);
        ent.ItemIndices = UtilityIFC.Options.ParseIndices(param[pos++]);
    }

    #endregion
    #region Format Methods

    /// <summary>
    /// Ends with the formatted item index list; an empty ItemIndices still writes through
    /// FormatIndices, so the field is never missing from the line.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(6027) + Name
            + ((Description == ResourceStrings.LookupString(6139)) ? ResourceStrings.LookupString(13023) : ResourceStrings.LookupString(3967) + Description + ResourceStrings.LookupString(6068))
            + UtilityIFC.Options.FormatIndex(ReferenceIndex) + ResourceStrings.LookupString(5752)
            + UtilityIFC.Options.FormatIndices(ItemIndices);
    }

    #endregion
}

/// <summary>
/// Shared abstract base that adds no state; its constructors forward to STPEntity, and the copy
/// constructor copies nothing.
/// </summary>
internal abstract class ReferenceBase : STPEntity
{
    #region Constructor

    protected ReferenceBase()
    {
    }

    protected ReferenceBase(ReferenceBase other)
    {
    }

    protected ReferenceBase(STPModelData model, List<int> _inverseIndices)
        : base(model, _inverseIndices)
    {
    }

    #endregion
}

/// <summary>
/// Carries no fields of its own. ReadFields consumes no tokens and STPData is not overridden, so
/// its line holds only what the base writes. The two-index and element-list classes below derive
/// from it.
/// </summary>
internal class SimpleEntity : ReferenceBase
{
    internal static string EntityKeyword = ResourceStrings.LookupString(23749);
    /// <summary>
    /// KeyWord is virtual, so each subclass's override returns its own static keyword even when the
    /// object is used through a SimpleEntity reference.
    /// </summary>
    public override string KeyWord
    {
        get { return EntityKeyword; }
    }
    #region Constructor

    internal SimpleEntity()
    {
    }

    internal SimpleEntity(SimpleEntity other)
    {
    }

    internal SimpleEntity(STPModelData model, List<int> _inverseIndices)
        : base(model, _inverseIndices)
    {
    }

    #endregion
    #region Parse Methods

    internal static SimpleEntity Parse(string strDef)
    {
        SimpleEntity ent = new SimpleEntity();
        int pos = 0;
        SimpleEntity.ReadFields(ent, UtilityIFC.Options.SplitLineToArray(strDef), ref pos);
        return ent;
    }

    /// <summary>
    /// Reads nothing and leaves pos unchanged.
    /// </summary>
    internal static void ReadFields(SimpleEntity ent, List<string> param, ref int pos)
    {
    }

    #endregion
}

/// <summary>
/// Stores exactly two node references, taken from IndexedNode.Index, as a two-element array.
/// </summary>
internal class ArcPair : SimpleEntity
{
    /// <summary>
    /// The array is created with length 2 so the copy and model constructors can assign by position
    /// without allocating.
    /// </summary>
    internal int[] EndpointIndices = new int[2];
    internal static string EntityKeyword2 = ResourceStrings.LookupString(23802);
    public override string KeyWord
    {
        get { return EntityKeyword2; }
    }
    #region Constructor

    internal ArcPair()
    {
    }

    /// <summary>
    /// Copies element by element into this instance's own array, so the copy does not share storage
    /// with other.
    /// </summary>
    internal ArcPair(ArcPair other)
    {
        this.EndpointIndices[0] = other.EndpointIndices[0];
        this.EndpointIndices[1] = other.EndpointIndices[1];
    }

    internal ArcPair(STPModelData model, IndexedNode start, IndexedNode end, List<int> _inverseIndices)
        : base(model, _inverseIndices)
    {
        this.EndpointIndices[0] = start.Index;
        this.EndpointIndices[1] = end.Index;
    }

    #endregion
    #region Parse Methods

    internal static ArcPair Parse(string strDef)
    {
        ArcPair ent = new ArcPair();
        int pos = 0;
        ArcPair.ReadFields(ent, UtilityIFC.Options.SplitLineToArray(strDef), ref pos);
        return ent;
    }

    /// <summary>
    /// Replaces the array with whatever ParseIndices returns, so its length follows the token
    /// rather than staying at two. With fewer than two indices, STPData throws
    /// IndexOutOfRangeException on EndpointIndices[1].
    /// </summary>
    internal static void ReadFields(ArcPair ent, List<string> param, ref int pos)
    {
        ent.EndpointIndices = UtilityIFC.Options.ParseIndices(param[pos++]).ToArray();
    }

    #endregion
    #region Format Methods

    /// <summary>
    /// Writes both indices inside an opening and closing separator with a middle separator between
    /// them; for example, indices 12 and 15 give the 23395 string, "12", the 1242 string, "15",
    /// then the 5920 string.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(23395) + EndpointIndices[0] + ResourceStrings.LookupString(1242) + EndpointIndices[1] + ResourceStrings.LookupString(5920);
    }

    #endregion
}

/// <summary>
/// Keeps an ordered list of line-entity references stored as EntityIndex values; it matches
/// ElementSet except for the keyword.
/// </summary>
internal class ElementList : SimpleEntity
{
    internal List<int> ElementIndices = new List<int>();
    internal static string EntityKeyword3 = ResourceStrings.LookupString(23707);
    public override string KeyWord
    {
        get { return EntityKeyword3; }
    }
    #region Constructor

    internal ElementList()
    {
    }

    internal ElementList(ElementList other)
    {
        this.ElementIndices.AddRange(other.ElementIndices);
    }

    /// <summary>
    /// ConvertAll is called without a null check, so elements must be a list; it may be empty,
    /// which yields an empty index list.
    /// </summary>
    internal ElementList(STPModelData model, List<LineEntity> elements, List<int> _inverseIndices)
        : base(model, _inverseIndices)
    {
        this.ElementIndices = elements.ConvertAll<int>(delegate (LineEntity e) { return e.EntityIndex; });
    }

    #endregion
    #region Parse Methods

    internal static ElementList Parse(string strDef)
    {
        ElementList ent = new ElementList();
        int pos = 0;
        ElementList.ReadFields(ent, UtilityIFC.Options.SplitLineToArray(strDef), ref pos);
        return ent;
    }

    /// <summary>
    /// Takes exactly one token, the whole index list.
    /// </summary>
    internal static void ReadFields(ElementList ent, List<string> param, ref int pos)
    {
        ent.ElementIndices = UtilityIFC.Options.ParseIndices(param[pos++]);
    }

    #endregion
    #region Format Methods

    /// <summary>
    /// Writes a separator and then the index list after the base data, the same layout ElementSet
    /// uses.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatIndices(ElementIndices);
    }

    #endregion
}

/// <summary>
/// Same storage, parsing and format as ElementList; only the keyword returned by KeyWord differs.
/// </summary>
internal class ElementSet : SimpleEntity
{
    internal List<int> ElementIndices = new List<int>();
    internal static string EntityKeyword4 = ResourceStrings.LookupString(23738);
    public override string KeyWord
    {
        get { return EntityKeyword4; }
    }
    #region Constructor

    internal ElementSet()
    {
    }

    internal ElementSet(ElementSet other)
    {
        this.ElementIndices.AddRange(other.ElementIndices);
    }

    internal ElementSet(STPModelData model, List<LineEntity> elements, List<int> _inverseIndices)
        : base(model, _inverseIndices)
    {
        this.ElementIndices = elements.ConvertAll<int>(delegate (LineEntity e) { return e.EntityIndex; });
    }

    #endregion
    #region Parse Methods

    internal static ElementSet Parse(string strDef)
    {
        ElementSet ent = new ElementSet();
        int pos = 0;
        ElementSet.ReadFields(ent, UtilityIFC.Options.SplitLineToArray(strDef), ref pos);
        return ent;
    }

    internal static void ReadFields(ElementSet ent, List<string> param, ref int pos)
    {
        ent.ElementIndices = UtilityIFC.Options.ParseIndices(param[pos++]);
    }

    #endregion
    #region Format Methods

    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatIndices(ElementIndices);
    }

    #endregion
}

/// <summary>
/// Unlike the node-based pairs, its two endpoints are line entities, stored by EntityIndex rather
/// than Index.
/// </summary>
internal class RangePair : SimpleEntity
{
    internal int[] EndpointIndices = new int[2];
    internal static string EntityKeyword5 = ResourceStrings.LookupString(24411);
    public override string KeyWord
    {
        get { return EntityKeyword5; }
    }
    #region Constructor

    internal RangePair()
    {
    }

    internal RangePair(RangePair other)
    {
        this.EndpointIndices[0] = other.EndpointIndices[0];
        this.EndpointIndices[1] = other.EndpointIndices[1];
    }

    /// <summary>
    /// Both start and end must be non-null, because their EntityIndex is read directly.
    /// </summary>
    internal RangePair(STPModelData model, LineEntity start, LineEntity end, List<int> _inverseIndices)
        : base(model, _inverseIndices)
    {
        this.EndpointIndices[0] = start.EntityIndex;
        this.EndpointIndices[1] = end.EntityIndex;
    }

    #endregion
    #region Parse Methods

    internal static RangePair Parse(string strDef)
    {
        RangePair ent = new RangePair();
        int pos = 0;
        RangePair.ReadFields(ent, UtilityIFC.Options.SplitLineToArray(strDef), ref pos);
        return ent;
    }

    /// <summary>
    /// As with the other pairs, the parsed array takes the length of the token's index list, so
    /// STPData needs at least two indices.
    /// </summary>
    internal static void ReadFields(RangePair ent, List<string> param, ref int pos)
    {
        ent.EndpointIndices = UtilityIFC.Options.ParseIndices(param[pos++]).ToArray();
    }

    #endregion
    #region Format Methods

    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(23395) + EndpointIndices[0] + ResourceStrings.LookupString(1242) + EndpointIndices[1] + ResourceStrings.LookupString(5920);
    }

    #endregion
}

/// <summary>
/// Node-based pair with the same layout as ArcPair, distinguished only by its keyword.
/// </summary>
internal class SpanPair : SimpleEntity
{
    internal int[] EndpointIndices = new int[2];
    internal static string EntityKeyword6 = ResourceStrings.LookupString(24447);
    public override string KeyWord
    {
        get { return EntityKeyword6; }
    }
    #region Constructor

    internal SpanPair()
    {
    }

    internal SpanPair(SpanPair other)
    {
        this.EndpointIndices[0] = other.EndpointIndices[0];
        this.EndpointIndices[1] = other.EndpointIndices[1];
    }

    /// <summary>
    /// Stores start first and end second; STPData writes them in that order, so swapping the
    /// arguments reverses the written pair.
    /// </summary>
    internal SpanPair(STPModelData model, IndexedNode start, IndexedNode end, List<int> _inverseIndices)
        : base(model, _inverseIndices)
    {
        this.EndpointIndices[0] = start.Index;
        this.EndpointIndices[1] = end.Index;
    }

    #endregion
    #region Parse Methods

    internal static SpanPair Parse(string strDef)
    {
        SpanPair ent = new SpanPair();
        int pos = 0;
        SpanPair.ReadFields(ent, UtilityIFC.Options.SplitLineToArray(strDef), ref pos);
        return ent;
    }

    internal static void ReadFields(SpanPair ent, List<string> param, ref int pos)
    {
        ent.EndpointIndices = UtilityIFC.Options.ParseIndices(param[pos++]).ToArray();
    }

    #endregion
    #region Format Methods

    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(23395) + EndpointIndices[0] + ResourceStrings.LookupString(1242) + EndpointIndices[1] + ResourceStrings.LookupString(5920);
    }

    #endregion
}

/// <summary>
/// Third node-based pair with identical storage and round trip, differing only in the keyword.
/// </summary>
internal class SegmentPair : SimpleEntity
{
    internal int[] EndpointIndices = new int[2];
    internal static string EntityKeyword7 = ResourceStrings.LookupString(24349);
    public override string KeyWord
    {
        get { return EntityKeyword7; }
    }
    #region Constructor

    internal SegmentPair()
    {
    }

    internal SegmentPair(SegmentPair other)
    {
        this.EndpointIndices[0] = other.EndpointIndices[0];
        this.EndpointIndices[1] = other.EndpointIndices[1];
    }

    internal SegmentPair(STPModelData model, IndexedNode start, IndexedNode end, List<int> _inverseIndices)
        : base(model, _inverseIndices)
    {
        this.EndpointIndices[0] = start.Index;
        this.EndpointIndices[1] = end.Index;
    }

    #endregion
    #region Parse Methods

    internal static SegmentPair Parse(string strDef)
    {
        SegmentPair ent = new SegmentPair();
        int pos = 0;
        SegmentPair.ReadFields(ent, UtilityIFC.Options.SplitLineToArray(strDef), ref pos);
        return ent;
    }

    internal static void ReadFields(SegmentPair ent, List<string> param, ref int pos)
    {
        ent.EndpointIndices = UtilityIFC.Options.ParseIndices(param[pos++]).ToArray();
    }

    #endregion
    #region Format Methods

    /// <summary>
    /// Uses the same bracketed two-index layout as ArcPair, RangePair and SpanPair, so ReadFields
    /// reads all four back the same way.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(23395) + EndpointIndices[0] + ResourceStrings.LookupString(1242) + EndpointIndices[1] + ResourceStrings.LookupString(5920);
    }

    #endregion
}
