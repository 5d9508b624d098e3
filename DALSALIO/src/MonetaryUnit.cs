/*
 * A currency unit that stores its currency as a single string and writes it after a fixed
 * unit-type field. Both writing and parsing depend on the schema: IFC2x3 keeps the currency
 * unquoted, and other schemas wrap it in single quotes.
 */
using Rhino.Geometry;
using DALSALIO.IFC;
using DALSALIO.Forms;
using System;
using System.Collections.Generic;

internal class MonetaryUnit : STPEntity, IfcUnit, IfcInterface
{
    #region Properties
    public override string KeyWord { get { return monetaryKeyword; }}

    STPModelData IfcUnit.Model
    {
        get { return Model; }
    }
    #endregion

    #region Variables
    internal static string monetaryKeyword = ResourceStrings.LookupString(32307);

    /// <summary>
    /// Holds '$' until a constructor or FillFromFields sets it.
    /// </summary>
    internal string currency = "$";
    #endregion

    #region Constructors
    internal MonetaryUnit(MonetaryUnit u)
        : base(u)
    {
        this.currency = u.currency;
    }

    internal MonetaryUnit() { }

    internal MonetaryUnit(STPModelData model, string strName, List<int> genData)
        : base(model, genData)
    {
        // The name is stored as given, without quoting or stripping.
        this.currency = strName;

    }
    #endregion     

    #region STPData
    internal override string STPData()
    {
        // For IFC2x3 the currency is written bare with a trailing ",$". For other schemas it is
        // quoted.
        return base.STPData() + ((Model.SPFFSchema == IfcSPFFSchema.IFC2x3) ?
            ",.LENGTHUNIT.," + currency + ",$" : ",.LENGTHUNIT.,'" + currency + "'");
    }
    #endregion

    #region ParseFields
    internal static void FillFromFields(MonetaryUnit monetaryUnit, List<string> arrFields, ref int ipos)
    {
        // Only one field is read. For IFC2x3 every '$' is removed, and otherwise every single
        // quote. The schema comes from UtilityIFC.ModelData, not from this instance's Model.
        monetaryUnit.currency = arrFields[ipos++].Replace(UtilityIFC.ModelData.SPFFSchema == IfcSPFFSchema.IFC2x3 ? "$" : "'", "");
    }
    #endregion

    #region Parse
    internal static MonetaryUnit Parse(string strDef)
    {
        MonetaryUnit aDerivedMeasureDimension = new MonetaryUnit();
        int ipos = 0;
        FillFromFields(aDerivedMeasureDimension, UtilityIFC.Options.SplitArguments(strDef), ref ipos);
        return aDerivedMeasureDimension;
    }
    #endregion

}
