/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class GGConst
{
    /// <summary>
    /// Category and SubCategoryPrefix give «Category» and «SubCategoryPrefix», the same strings as
    /// the like-named fields of other holder classes, because Of takes only the bare name.
    /// </summary>
    internal static string ComponentPrefix = HiddenText.Of("ComponentPrefix");
    internal static string Category = HiddenText.Of("Category");
    internal static string SubCategoryPrefix = HiddenText.Of("SubCategoryPrefix");
    internal static string QuantityDescription = HiddenText.Of("QuantityDescription");
    internal static string ErrorPrefix = HiddenText.Of("ErrorPrefix");
    /// <summary>
    /// The GUID fields pass a class-qualified id such as "GGConst.QuantitivePropertySetGuid" to
    /// GuidOf. They therefore hash different text from any like-named field in another class.
    /// </summary>
    internal static string QuantitivePropertySetGuid = HiddenText.GuidOf("GGConst.QuantitivePropertySetGuid");
    internal static string RelDeclaresGuid = HiddenText.GuidOf("GGConst.RelDeclaresGuid");
    internal static string MissingPropertySetWarning = HiddenText.Of("MissingPropertySetWarning");
    internal static string AssignPropertiesGuid = HiddenText.GuidOf("GGConst.AssignPropertiesGuid");
    internal static string DecomposedWarningPrefix = HiddenText.Of("DecomposedWarningPrefix");
    internal static string DecomposedWarningSuffix = HiddenText.Of("DecomposedWarningSuffix");
    internal static string RelNestsGuid = HiddenText.GuidOf("GGConst.RelNestsGuid");
}
