/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class ggLibIFC
{
    internal static string CatIFC = HiddenText.Of("CatIFC");
    internal static string LibRevit = HiddenText.Of("LibRevit");
    internal static string Subsubsub_GenericModel = HiddenText.Of("Subsubsub_GenericModel");
    internal static string Subsubsub_AdaptiveFamily = HiddenText.Of("Subsubsub_AdaptiveFamily");
}
