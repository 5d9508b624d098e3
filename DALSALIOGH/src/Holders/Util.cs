/// <summary>
/// Hidden strings: each is a placeholder made from its name.
/// </summary>
namespace DALSALIO.IFC
{
    internal partial class Util
    {
        internal static string owerHistoryChineseCaption = HiddenText.Of("owerHistoryChineseCaption");
        internal static string processIdentifierMethodExplanation() { return HiddenText.Of("processIdentifierMethodExplanation"); }
    }
}
