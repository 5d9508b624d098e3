/*
 * Holds the hidden texts of ggStrings. Plain fields come from HiddenText.Of keyed by their own
 * names, and the fields ending in Guid come from HiddenText.GuidOf keyed by the class name plus
 * the field name. Numbered texts are looked up on demand through Get. The fields are filled once,
 * when the class is first used, while Get makes its text anew on each call.
 */
using System.Collections.Generic;

/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class ggStrings
{
    internal static string elements_global_actions = HiddenText.Of("elements_global_actions");
    internal static string elements = HiddenText.Of("elements");
    internal static string Unit0_ComponentName = HiddenText.Of("Unit0_ComponentName");
    internal static string Unit0_Abbreviation = HiddenText.Of("Unit0_Abbreviation");
    internal static string Unit0_ComponentGuid = HiddenText.GuidOf("ggStrings.Unit0_ComponentGuid");
    internal static string Unit1_ComponentName = HiddenText.Of("Unit1_ComponentName");
    /// <summary>
    /// A HashSet keeps the membership test in Get constant-time however many ids are listed here.
    /// </summary>
    private static readonly HashSet<int> GetGuids = new HashSet<int> { 153614, 153969, 154326, 154525, 155189, 155516 };
    /// <summary>
    /// Get uses GuidOf only for ids in GetGuids. For example, Get(153614) gives
    /// HiddenText.GuidOf("ggStrings.153614"), while Get(153615), which is not in the set, gives
    /// HiddenText.Of(153615).
    /// </summary>
    internal static string Get(int id) { return GetGuids.Contains(id) ? HiddenText.GuidOf("ggStrings." + id) : HiddenText.Of(id); }
    internal static string ForceUnit_Name = HiddenText.Of("ForceUnit_Name");
    internal static string ForceUnit_Guid = HiddenText.GuidOf("ggStrings.ForceUnit_Guid");
    internal static string MomentUnit_Name = HiddenText.Of("MomentUnit_Name");
    internal static string MomentUnit_Guid = HiddenText.GuidOf("ggStrings.MomentUnit_Guid");
    internal static string ForceUnitPerLength_Name = HiddenText.Of("ForceUnitPerLength_Name");
    internal static string ForcePerLength_Abbreviation = HiddenText.Of("ForcePerLength_Abbreviation");
    internal static string ForcePerLength_Description = HiddenText.Of("ForcePerLength_Description");
    internal static string ForceUnitPerLength_Guid = HiddenText.GuidOf("ggStrings.ForceUnitPerLength_Guid");
    internal static string Unit2_ComponentName = HiddenText.Of("Unit2_ComponentName");
    internal static string Byte = HiddenText.Of("Byte");
    internal static string MomentUnit_Abbreviation = HiddenText.Of("MomentUnit_Abbreviation");
    internal static string ParamStress_Guid = HiddenText.GuidOf("ggStrings.ParamStress_Guid");
}
