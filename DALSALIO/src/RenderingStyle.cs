/*
 * Holds four rendering coefficients on top of profile section properties: ambient, diffuse,
 * specular and transparency. ReadFields reads the profile fields first and then one real per
 * coefficient. STPData appends the coefficients in that same order after the base output, so the
 * two methods must change together.
 */
using System.Collections.Generic;

using DALSALIO.IFC;

internal class RenderingStyle : ProfileSectionProperties
{
    internal static string RenderingKeyword = ResourceStrings.LookupString(17848);
    public override string KeyWord { get { return RenderingKeyword; } }
    internal double Ambient;
    internal double Diffuse;
    internal double Specular;
    internal double Transparency;

    internal RenderingStyle()
    {
    }
    internal RenderingStyle(RenderingStyle r)
        : base(r)
    {
        Ambient = r.Ambient;
        Diffuse = r.Diffuse;
        Specular = r.Specular;
        Transparency = r.Transparency;
    }
    internal static void ReadFields(RenderingStyle r, List<string> arrFields, ref int ipos)
    {
        // The profile fields come first, so ipos already points past them when the coefficients
        // are read.
        ProfileSectionProperties.ParseProfileFields(r, arrFields, ref ipos);
        r.Ambient = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
        r.Diffuse = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
        r.Specular = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
        r.Transparency = UtilityIFC.Options.ParseReal(arrFields[ipos++]);
    }
    internal static RenderingStyle Parse(string strDef)
    {
        RenderingStyle r = new RenderingStyle();
        int ipos = 0;
        ReadFields(r, UtilityIFC.Options.Split(strDef), ref ipos);
        return r;
    }
    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(Ambient) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(Diffuse) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(Specular) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(Transparency);
    }
}
