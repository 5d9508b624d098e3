/*
 * Models a cost item control entity whose cost values and quantities are held as lists of StepIds.
 * Constructors can nest a new item under a parent item or aggregate it under a cost schedule after
 * the shared setup. Reading and writing both depend on the IFC2X3 flag: in that schema only the
 * control fields are used, and otherwise the item type, value references and quantity references
 * follow in that order.
 */
using DALSALIO.IFC;
using System;
using System.Collections.Generic;


class IfcCostItem : IfcControl
{
    public override string  KeyWord
    {
        get { return CostItemKeyword; }
    }

    internal List<int>      CostValues = new List<int>();
    internal List<int>      CostQuantities = new List<int>();

    internal IfcCostItemTypeEnum CostItemType = IfcCostItemTypeEnum.NOTDEFINED;

    internal IfcCostItem() {}
    /// <summary>
    /// New lists are made so that changes to the copy do not alter the source item's references.
    /// </summary>
    internal IfcCostItem(IfcCostItem ci) : base(ci) { CostItemType = ci.CostItemType; CostValues = new List<int>(ci.CostValues); CostQuantities = new List<int>(ci.CostQuantities); }

    internal IfcCostItem(STPModelData m, List<IfcCostValue> costValues, List<IfcPhysicalQuantity> quantityValues, IfcCostItem costItem, List<int> genData) : this(m, costValues, quantityValues, genData)
    {
        // This runs after the shared constructor, so the item already has its references when it
        // is nested; costItem must not be null.
        costItem.NestObject(this);
    }
    internal IfcCostItem(STPModelData m, List<IfcCostValue> costValues, List<IfcPhysicalQuantity> quantityValues, IfcCostSchedule cSchedule, List<int> genData) : this(m, costValues, quantityValues, genData)
    {
        cSchedule.AggregateObject(this);
    }

    internal IfcCostItem(STPModelData m, List<IfcCostValue> costValues, List<IfcPhysicalQuantity> quantityValues, List<int> genData) : base(m, genData)
    {
        // A null or empty list keeps the empty default, which STPData writes as an unset field.
        if (costValues != null)
        {
            if (costValues.Count > 0) CostValues = costValues.ConvertAll(cv => cv.StepId);
        }
        if (quantityValues != null)
        {
            if (quantityValues.Count > 0) CostQuantities = quantityValues.ConvertAll(cv => cv.StepId);
        }
    }

    internal static IfcCostItem Parse(string strDef)
    {
        IfcCostItem ip = new IfcCostItem(); int pos = 0;


        List<string> arrFields = UtilityIFC.Options.Split(strDef);
        ReadFields(ip, arrFields, ref pos);
        return ip;
    }

    internal static void ReadFields(IfcCostItem ip, List<string> fields, ref int i)
    { 
        IfcControl.ParseTagFields(ip, fields, ref i);
        // The schema is read from UtilityIFC.ModelData, not from this item's own model.
        if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2X3)
            return;
        string tmp = fields[i++];
        // Only a dotted token is parsed as the type; anything else leaves NOTDEFINED, but the
        // field is still consumed.
        if (tmp.StartsWith(".")) 
            ip.CostItemType = (IfcCostItemTypeEnum)Enum.Parse(typeof(IfcCostItemTypeEnum), tmp.Replace(".", ""));

        tmp = fields[i++];

        if (tmp != NULL)
        {
            ip.CostValues = UtilityIFC.Options.ParseRefs(tmp);
        }
        tmp = fields[i++];

        // A NULL quantities field leaves the list empty.
        if (tmp == NULL) return;
        ip.CostQuantities = UtilityIFC.Options.ParseRefs(tmp);
    }

    internal static string CostItemKeyword = "IFCCOSTITEM";
    internal override string STPData()
    {
        string s = base.STPData();
        // IFC2X3 output stops after the control fields, matching what ReadFields consumes.
        if (ModelContext.ExportFlag == Schema.IFC2X3)
            return s;
        s += "," + "." + CostItemType.ToString() + ".";

        if (CostValues.Count == 0)
            s += ",$";
        else
        {
            // References are comma-separated in parentheses; for example, StepIds 12 and 15 give
            // ",(" plus the formatted 12, ", " plus the formatted 15, then ")".
            s += ",(" + UtilityIFC.Options.FormatRefValue(CostValues[0]);
            for (int i = 1; i < CostValues.Count; i++)
                s += ", " + UtilityIFC.Options.FormatRefValue(CostValues[i]);
            s += ")";
        }

        if (CostQuantities.Count == 0)
            s += "," + NULL;
        else
        {
            s += ",(" + UtilityIFC.Options.FormatRefValue(CostQuantities[0]);
            for (int i = 1; i < CostQuantities.Count; i++)
                s += ", " + UtilityIFC.Options.FormatRefValue(CostQuantities[i]);
            s += ")";
        }
        return s;
    }
}
