/*
 * Entities that carry a text label, and a labelled list of point references, each paired with one
 * or two numbers. NamedStpEntity keeps a default label from the resource table and strips one
 * looked-up string from labels on construction and parse. It writes the label wrapped in looked-up
 * strings unless the label still equals the default, in which case a fixed placeholder string is
 * written. StructuralPointList parses and writes the label first, then the point references, then
 * the values, and resolves the references back to point entities through the model.
 */
using System;
using System.Collections.Generic;

using DALSALIO.IFC;

/// <summary>
/// STP entity carrying a label
/// </summary>
internal abstract class NamedStpEntity : STPEntity
{
    /// <summary>
    /// Default label; STPData compares against it to decide whether to write the placeholder.
    /// </summary>
    internal string Label = ResourceStrings.LookupString(6139);

    protected NamedStpEntity()
    {
    }

    protected NamedStpEntity(NamedStpEntity source)
    {
        Label = source.Label;
    }

    protected NamedStpEntity(STPModelData model, string label, List<int> owner) : base(model, owner)
    {
        // A null or empty label keeps the default; otherwise every occurrence of the looked-up
        // string is removed.
        if (!string.IsNullOrEmpty(label))
            Label = label.Replace(ResourceStrings.LookupString(6137), "");
    }

    protected static void ParseLabel(NamedStpEntity entity, List<string> p, ref int index)
    {
        // Parsing strips the same looked-up string, so a label read back compares the same way as
        // one passed to the constructor.
        entity.Label = p[index++].Replace(ResourceStrings.LookupString(6137), "");
    }

    internal override string STPData()
    {
        return base.STPData() + (Label == ResourceStrings.LookupString(6139)
            ? ResourceStrings.LookupString(6051)
            : ResourceStrings.LookupString(6027) + Label + ResourceStrings.LookupString(6137));
    }
}

/// <summary>
/// Labelled list of points, each with one or two values
/// </summary>
internal class StructuralPointList : NamedStpEntity
{
    public override string KeyWord { get { return PointListKeyword; } }
    internal static string PointListKeyword = ResourceStrings.LookupString(17287);

    /// <summary>
    /// Step ids of the points, kept in record order; GetPoints resolves them through the model.
    /// </summary>
    internal List<int> PointIds = new List<int>();
    /// <summary>
    /// Each inner list holds one or two numbers, and only the first two of an entry are written.
    /// </summary>
    internal List<List<double>> PointValues = new List<List<double>>();

    internal StructuralPointList()
    {
    }

    internal StructuralPointList(StructuralPointList source) : base(source)
    {
        PointIds = source.PointIds;
        PointValues = source.PointValues;
    }

    internal StructuralPointList(STPModelData model, string label, PointEntity point, double value, List<int> owner)
        : base(model, label, owner)
    {
        // Single-point form: one id and a value list holding one number.
        PointIds.Add(point.StepId);
        List<double> values = new List<double>(1);
        values.Add(value);
        PointValues.Add(values);
    }

    internal StructuralPointList(STPModelData model, string label, List<PointEntity> points, List<List<double>> values, List<int> owner)
        : base(model, label, owner)
    {
        PointIds = points.ConvertAll(point => point.StepId);
        // A null values list keeps the empty default.
        if (values != null)
            PointValues = values;
    }

    internal static StructuralPointList Parse(string strDef)
    {
        StructuralPointList list = new StructuralPointList();
        int index = 0;
        ParseCoordinates(list, UtilityIFC.Options.Split(strDef), ref index);
        return list;
    }

    internal static void ParseCoordinates(StructuralPointList list, List<string> p, ref int index)
    {
        ParseLabel(list, p, ref index);
        list.PointIds = UtilityIFC.Options.ParseRefs(p[index++]);
        string data = p[index++];
        // A values field equal to the default label string carries no values and leaves
        // PointValues empty.
        if (data != ResourceStrings.LookupString(6139))
        {
            List<string> items = UtilityIFC.Options.Split(data);
            char[] separators = ResourceStrings.LookupString(5752).ToCharArray();
            for (int i = 0; i < items.Count; i++)
            {
                List<double> values = new List<double>(2);
                // Each item loses its first and last characters and is split on the looked-up
                // separator characters; only the first one or two parts are parsed with the niDOT
                // format provider, so an item with three parts still yields two numbers.
                string[] parts = items[i].Substring(1, items[i].Length - 2).Split(separators);
                values.Add(double.Parse(parts[0], DALSALIO.ggBasic.niDOT));
                if (parts.Length > 1)
                    values.Add(double.Parse(parts[1], DALSALIO.ggBasic.niDOT));
                list.PointValues.Add(values);
            }
        }
    }

    internal override string STPData()
    {
        string values = ResourceStrings.LookupString(6051);
        // With no values the placeholder string is written. Otherwise the first entry opens the
        // list, each later entry follows another looked-up string, and an entry's second number is
        // written only when it has one.
        if (PointValues.Count > 0)
        {
            values = ResourceStrings.LookupString(2240) + UtilityIFC.Options.FormatReal(PointValues[0][0])
                + (PointValues[0].Count > 1 ? ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(PointValues[0][1]) : "");
            for (int i = 1; i < PointValues.Count; i++)
                values = values + ResourceStrings.LookupString(3962) + UtilityIFC.Options.FormatReal(PointValues[i][0])
                    + (PointValues[i].Count > 1 ? ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatReal(PointValues[i][1]) : "");
            values += ResourceStrings.LookupString(246);
        }
        // Output order is the inherited data with the label, then the point references, then the
        // values, matching ParseCoordinates.
        return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefs(PointIds) + values;
    }

    internal List<PointEntity> GetPoints()
    {
        // Ids whose entity is not a PointEntity become null entries, so the result keeps one entry
        // per id.
        return PointIds.ConvertAll(id => ModelContext.Entities[id] as PointEntity);
    }
}
