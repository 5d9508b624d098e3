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
        // The base profile fields come first, so the four rendering factors begin at whatever
        // position that parse leaves in ipos.
        ProfileSectionProperties.ParseProfileFields(r, arrFields, ref ipos);
        r.Ambient = UtilityIFC.Options.hgf(arrFields[ipos++]);
        r.Diffuse = UtilityIFC.Options.hgf(arrFields[ipos++]);
        r.Specular = UtilityIFC.Options.hgf(arrFields[ipos++]);
        r.Transparency = UtilityIFC.Options.hgf(arrFields[ipos++]);
    }
    internal static RenderingStyle Parse(string strDef)
    {
        RenderingStyle r = new RenderingStyle();
        int ipos = 0;
        ReadFields(r, UtilityIFC.Options.hfp(strDef), ref ipos);
        return r;
    }
    internal override string STPData()
    {
        return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.hgg(Ambient) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.hgg(Diffuse) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.hgg(Specular) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.hgg(Transparency);
    }
}
