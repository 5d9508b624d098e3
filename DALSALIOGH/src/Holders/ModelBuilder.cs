/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class ModelBuilder
{
    internal static string rootName = HiddenText.Of("rootName");
    internal static string componentGroupRoot3 = HiddenText.Of("componentGroupRoot3");
}
