/*
 * Adds an enabled flag and an ordinal to placed elements used as loads. Enabled starts as true.
 * HasExplicitValue records whether the flag was set through the IsEnabled setter or read from
 * data. STPData writes the flag only when it was explicit or the export schema is IFC2X3, and
 * writes Ordinal only for IFC2X3.
 */
using DALSALIO.Forms;
using DALSALIO.IFC;
using System;
using System.Collections.Generic;

internal abstract class StructuralLoadItem : PlacedElement
{
    internal bool HasExplicitValue;

    internal int Ordinal;

    public bool IsEnabled
    {
        get
        {
            return this.Enabled;
        }
        set
        {
            this.Enabled = value;
            this.HasExplicitValue = true;
        }
    }

    internal bool Enabled = true;

    protected StructuralLoadItem()
    {
    }

    protected StructuralLoadItem(StructuralLoadItem other) : base(other)
    {
        this.Enabled = other.Enabled;
        this.HasExplicitValue = other.HasExplicitValue;
        this.Ordinal = other.Ordinal;
    }

    /// <summary>
    /// Registers with the load case's first assignment, which must exist and be an
    /// IfcRelAssignsToGroup; otherwise indexing or the cast throws.
    /// </summary>
    protected StructuralLoadItem(IfcStructuralLoadCase loadCase, IStepObject assignedItem, NamedStpEntity item, bool global, List<int> ids) : base(loadCase.mModel, assignedItem, item, global, (IfcRelAssignsToGroup)loadCase.Assignments[0], ids)
    {
    }

    protected static void ReadValues(StructuralLoadItem loadItem, List<string> values, ref int index)
    {
        PlacedElement.ReadValues(loadItem, values, ref index);
        // The token is consumed whether or not it starts with resource string 8080, and only a
        // token with that prefix is read as the flag.
        string item = values[index];
        index++;
        if (item.StartsWith(ResourceStrings.LookupString(8080)))
        {
            loadItem.Enabled = UtilityIFC.Options.ParseFlag(item);
            loadItem.HasExplicitValue = true;
        }
        if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2X3)
        {
            loadItem.Ordinal = UtilityIFC.Options.ParseRefValue(values[index++]);
        }
    }

    internal override string STPData()
    {
        string[] fields = new string[5];
        fields[0] = base.STPData();
        // Example: IFC2X3 with Enabled true and Ordinal 7 writes base, 5752, FormatBool(true),
        // 5752, FormatRefValue(7). Outside IFC2X3 with no explicit value, it writes the base and
        // string 6051 only.
        fields[1] = (this.HasExplicitValue || mModel.ExportFlag == Schema.IFC2X3 ? ResourceStrings.LookupString(5752) : ResourceStrings.LookupString(6051));
        fields[2] = (this.HasExplicitValue || mModel.ExportFlag == Schema.IFC2X3 ? UtilityIFC.Options.FormatBool(this.Enabled) : "");
        fields[3] = (mModel.ExportFlag == Schema.IFC2X3 ? ResourceStrings.LookupString(5752) : "");
        fields[4] = (mModel.ExportFlag == Schema.IFC2X3 ? UtilityIFC.Options.FormatRefValue(this.Ordinal) : "");
        return string.Concat(fields);
    }
}
