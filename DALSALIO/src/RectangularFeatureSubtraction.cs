/*
 * Subtraction features with numeric sizes. DepthFeatureSubtraction adds a Depth read after the
 * subtraction-feature fields, and RectangularFeatureSubtraction adds Width and Height after Depth,
 * so a line holds the base fields, then Depth, Width and Height in that order. STPData writes them
 * in the same order, each after a looked-up string and formatted by FormatDouble.
 */
using System.Collections.Generic;
using DALSALIO.IFC;

internal class DepthFeatureSubtraction : IfcFeatureElementSubtraction
{
    internal double Depth;
    /// <summary>
    /// Protected constructors mean only subclasses create it, and it declares no keyword of its
    /// own.
    /// </summary>
    protected DepthFeatureSubtraction() {
    }
    protected DepthFeatureSubtraction(DepthFeatureSubtraction f)
    : base(f) {
        Depth = f.Depth;
    }

    protected static void ReadFields(DepthFeatureSubtraction f, List<string> arrFields, ref int ipos) {
        IfcFeatureElementSubtraction.parseFields(f, arrFields, ref ipos);
        f.Depth = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
    }

    internal override string STPData() { //Supply STEP DATA section representation for this Entity only
        return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(Depth);
    }
}//DepthFeatureSubtraction

internal class RectangularFeatureSubtraction : DepthFeatureSubtraction
{
    internal double Width;
    internal double Height;
    public override string KeyWord { get { return RectangularFeatureKeyWord; } }
    internal RectangularFeatureSubtraction() {
    }
    internal RectangularFeatureSubtraction(RectangularFeatureSubtraction r)
    : base(r) {
        Width = r.Width;
        Height = r.Height;
    }

    /// <summary>
    /// Named apart from the inherited ReadFields, which it calls first so Depth is read before
    /// Width and Height; ipos ends just after Height.
    /// </summary>
    internal static void ReadRectangularFields(RectangularFeatureSubtraction r, List<string> arrFields, ref int ipos) {
        DepthFeatureSubtraction.ReadFields(r, arrFields, ref ipos);
        r.Width = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
        r.Height = UtilityIFC.Options.ParseDouble(arrFields[ipos++]);
    }

    internal static RectangularFeatureSubtraction Parse(string strDef) {
        RectangularFeatureSubtraction r = new RectangularFeatureSubtraction();
        int ipos = 0;
        ReadRectangularFields(r, UtilityIFC.Options.SplitLineFields(strDef), ref ipos);
        return r;
    }

    internal override string STPData() { //Supply STEP DATA section representation for this Entity only
        return base.STPData() + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(Width) + ResourceStrings.LookupString(5752) + UtilityIFC.Options.FormatDouble(Height);
    }

    internal static string RectangularFeatureKeyWord = ResourceStrings.LookupString(13220);
}//RectangularFeatureSubtraction
