using System.Collections.Generic;
using DALSALIO.IFC;
/// <summary>
/// Implementation of IfcWindow entity.
/// <para>The IfcWindow describes the occurrence of a window. Windows are used to let light and air into the building and to allow for a view to the outside.</para>
/// </summary>
class ExtendedWindow : IfcWindow
{
    /// <summary>
    /// The extended keyword is used only for schemas after IFC2x3 and outside the certified
    /// coordination view 2.0. Otherwise it is written as a plain window.
    /// </summary>
    public override string KeyWord
    {
        get
        {
            if (ModelContext.ExportFlag != Schema.IFC2x3)
                if (ModelContext.CurrentModelView != IFC2x3Confomance.Coordination_View_Version_2_0_Certified)
                    return ExtendedWindowKeyWord;
            return base.KeyWord;
        }
    }
    internal ExtendedWindow() : base() { }

    internal ExtendedWindow(ExtendedWindow a) : base(a) { }
    internal static ExtendedWindow Parse(string strDef)
    {
        int i;
        ExtendedWindow rv = new ExtendedWindow();

        for (i = 0; i < 1; i++)
            ReadFields(rv, UtilityIFC.Options.Split(strDef), ref i);

        return rv;
    }
    /// <summary>
    /// This adds no fields, so it reads exactly like the base window, including the
    /// schema-dependent cut-off.
    /// </summary>
    internal static void ReadFields(ExtendedWindow a, List<string> b, ref int c)
    {
        IfcWindow.ReadFields(a, b, ref c);
    }
    internal static string ExtendedWindowKeyWord = ResourceStrings.LookupString(31269);
}
