/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class Text
{
    /// <summary>
    /// These fields are static but not readonly, so they can be reassigned; each gets its value
    /// when the class is first initialized.
    /// </summary>
    internal static string mIFC = HiddenText.Of("mIFC");
    internal static string mBAKE = HiddenText.Of("mBAKE");
    internal static string bIFCRevit = HiddenText.Of("bIFCRevit");

    /// <summary>
    /// A nested static class that holds a second group of strings, reached as Text.CE plus the
    /// field name.
    /// </summary>
    internal static class CE
    {
        internal static string Bake = HiddenText.Of("Bake");
        internal static string DWG = HiddenText.Of("DWG");
        internal static string DefaultRepMap = HiddenText.Of("DefaultRepMap");
        internal static string ExportMessageTitle = HiddenText.Of("ExportMessageTitle");
        internal static string NoHeader = HiddenText.Of("NoHeader");
        internal static string NoHeaderMSG = HiddenText.Of("NoHeaderMSG");
        internal static string NoRep = HiddenText.Of("NoRep");
        internal static string RhinoAccurate = HiddenText.Of("RhinoAccurate");
        internal static string SAT = HiddenText.Of("SAT");
        /// <summary>
        /// The bar splits the text before it from the pattern *.*, which matches every file name,
        /// in the form a file dialog filter uses.
        /// </summary>
        internal static string STFilter = HiddenText.Of("STFilter") + "|*.*";
        internal static string SaveState = HiddenText.Of("SaveState");
        /// <summary>
        /// This one uses GuidOf with the full dotted path, not a bare name, so callers get a GUID.
        /// </summary>
        internal static string StructureGuid = HiddenText.GuidOf("Text.CE.StructureGuid");
        internal static string UIDMin = HiddenText.Of("UIDMin");
        internal static string messagePrefix = HiddenText.Of("messagePrefix");
    }
}
