/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class ParamNames
{
    /// <summary>
    /// These are static fields, not constants. Each is filled by HiddenText.Of when ParamNames is
    /// first used, in the order written, and because none is readonly, any internal code can later
    /// assign another value to it.
    /// </summary>
    internal static string param_ContainedInStructure = HiddenText.Of("param_ContainedInStructure");
    internal static string param_IfcPile = HiddenText.Of("param_IfcPile");
    internal static string param_IfcRailing = HiddenText.Of("param_IfcRailing");
    internal static string param_IfcSlab = HiddenText.Of("param_IfcSlab");
    internal static string param_IfcWall = HiddenText.Of("param_IfcWall");
    /// <summary>
    /// The material name, description and nickname placeholders come from three separate calls with
    /// three different keys, so none of them is built from another.
    /// </summary>
    internal static string param_Material = HiddenText.Of("param_Material");
    internal static string param_MaterialDesc = HiddenText.Of("param_MaterialDesc");
    internal static string param_MaterialNick = HiddenText.Of("param_MaterialNick");
    internal static string param_Placement = HiddenText.Of("param_Placement");
    internal static string param_PropertySet = HiddenText.Of("param_PropertySet");
    internal static string param_RoofPrimitive = HiddenText.Of("param_RoofPrimitive");
    internal static string param_SlabType = HiddenText.Of("param_SlabType");
    internal static string param_elementParams = HiddenText.Of("param_elementParams");
    internal static string param_representation = HiddenText.Of("param_representation");
}
