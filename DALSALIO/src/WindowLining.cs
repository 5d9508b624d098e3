/*
 * Stores a property definition made of eleven real values and one private reference id, and
 * converts it to and from STEP text. The full constructor clamps the fifth to eighth values into
 * the range 0 to 1, while ReadFields stores values exactly as parsed from text. ReadFields and
 * STPData handle the first eight reals and the reference under every schema. They add the last
 * three reals only when the export flag is not IFC2x3, so reading and writing must see matching
 * flags.
 */
using System.Collections.Generic;
using DALSALIO.IFC;
using System;
namespace DALSALIO.IFC
{
class IfcWindowLiningProperties : PropertyDefinitionBase
{
    internal double FirstValue;
    internal double SecondValue;
    internal double ThirdValue;
    internal double FourthValue;
    internal double FifthValue;
    internal double SixthValue;
    internal double SeventhValue;
    internal double EighthValue;
    /// <summary>
    /// Holds an entity reference number, which is read with ParseRefValue and written with
    /// FormatRefValue; the full constructor leaves it at 0.
    /// </summary>
    private int ShapeAspectStyleId;
    internal double NinthValue;
    internal double TenthValue;
    internal double EleventhValue;
    /// <summary>
    /// Keyword for adding to IFC STEP data.
    /// </summary>
    public override string KeyWord
    {
        get { return WindowLiningKeyWord; }
    }
    internal IfcWindowLiningProperties() : base() { }

    internal IfcWindowLiningProperties(IfcWindowLiningProperties a) : base(a)
    {
        this.FirstValue = a.FirstValue;
        this.SecondValue = a.SecondValue;
        this.ThirdValue = a.ThirdValue;
        this.FourthValue = a.FourthValue;
        this.FifthValue = a.FifthValue;
        this.SixthValue = a.SixthValue;
        this.SeventhValue = a.SeventhValue;
        this.EighthValue = a.EighthValue;
        this.ShapeAspectStyleId = a.ShapeAspectStyleId;
        this.NinthValue = a.NinthValue;
        this.TenthValue = a.TenthValue;
        this.EleventhValue = a.EleventhValue;
    }
    /// <summary>
    /// Passes the model, name and id list to the base, then assigns the eleven reals in parameter
    /// order to FirstValue through EleventhValue.
    /// </summary>
    internal IfcWindowLiningProperties(STPModelData a, string b, double c, double d, double e, double f,
        double g, double h, double i, double l, double m, double n, double o,
        List<int> p) : base(a, b, p)
    {
        this.FirstValue = c;
        this.SecondValue = d;
        this.ThirdValue = e;
        this.FourthValue = f;

        // Clamps into 0 to 1 by taking Max with 0.0 and then Min with 1.0: 1.3 becomes 1.0, -0.2
        // becomes 0.0, and 0.45 stays 0.45.
        this.FifthValue = System.Math.Min(1.0, System.Math.Max(0.0, g));
        this.SixthValue = System.Math.Min(1.0, System.Math.Max(0.0, h));
        this.SeventhValue = System.Math.Min(1.0, System.Math.Max(0.0, i));
        this.EighthValue = System.Math.Min(1.0, System.Math.Max(0.0, l));
        this.NinthValue = m;
        this.TenthValue = n;
        this.EleventhValue = o;
    }
    internal static IfcWindowLiningProperties Parse(string strDef)
    {
        int i;
        IfcWindowLiningProperties rv = new IfcWindowLiningProperties();

        // Runs ReadFields once, with the token index starting at 0; the loop ends after i++.
        for (i = 0; i < 1; i++)
            ReadFields(rv, UtilityIFC.Options.Split(strDef), ref i);

        return rv;
    }
    internal static void ReadFields(IfcWindowLiningProperties a, List<string> b, ref int c)
    {
        IfcPropertySetDefinition.ReadFields(a, b, ref c);
        a.FirstValue = UtilityIFC.Options.ParseReal(b[c++]);
        a.SecondValue = UtilityIFC.Options.ParseReal(b[c++]);
        a.ThirdValue = UtilityIFC.Options.ParseReal(b[c++]);
        a.FourthValue = UtilityIFC.Options.ParseReal(b[c++]);
        a.FifthValue = UtilityIFC.Options.ParseReal(b[c++]);
        a.SixthValue = UtilityIFC.Options.ParseReal(b[c++]);
        a.SeventhValue = UtilityIFC.Options.ParseReal(b[c++]);
        a.EighthValue = UtilityIFC.Options.ParseReal(b[c++]);
        // The reference token comes right after the eighth real, matching where STPData writes it.
        a.ShapeAspectStyleId = UtilityIFC.Options.ParseRefValue(b[c++]);
        // In IFC2x3 mode reading stops here, so the ninth to eleventh values keep their default of
        // 0 and any remaining tokens are not consumed.
        if (UtilityIFC.ModelData.ExportFlag == Schema.IFC2x3) return;
        a.NinthValue = UtilityIFC.Options.ParseReal(b[c++]);
        a.TenthValue = UtilityIFC.Options.ParseReal(b[c++]);
        a.EleventhValue = UtilityIFC.Options.ParseReal(b[c++]);
    }
    /// <summary>
    /// Writes the base record, then each value after the same resource separator. The ninth to
    /// eleventh values are appended only when ModelContext.ExportFlag is not IFC2x3, which mirrors
    /// the check in ReadFields.
    /// </summary>
    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(FirstValue) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(SecondValue) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(ThirdValue) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(FourthValue) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(FifthValue) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(SixthValue) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(SeventhValue) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(EighthValue) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatRefValue(ShapeAspectStyleId) +
            (ModelContext.ExportFlag == Schema.IFC2x3 ? "" : (
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(NinthValue) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(TenthValue) +
            ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(EleventhValue)
            ));
    }
    internal static string WindowLiningKeyWord = ResourceStrings.LookupString(31248);
}
}
