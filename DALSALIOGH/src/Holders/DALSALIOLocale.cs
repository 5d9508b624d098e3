/// <summary>
/// Hidden strings: each is a placeholder made from its name or id (a GUID where callers need one).
/// </summary>
internal partial class DALSALIOLocale
{
    /// <summary>
    /// Each Of field holds its own field name between « and », so ParameterNameKey reads
    /// «ParameterNameKey». The value is built once, when the class is first touched, and takes no
    /// culture or locale into account.
    /// </summary>
    internal static string ParameterNameKey = HiddenText.Of("ParameterNameKey");
    internal static string ParameterNameNicknameKey = HiddenText.Of("ParameterNameNicknameKey");
    internal static string ParameterNameDescriptionKey = HiddenText.Of("ParameterNameDescriptionKey");
    /// <summary>
    /// Name, nickname and description are three separate fields for each quantity, giving
    /// «VolumeKey», «VolumeNicknameKey» and «VolumeDescriptionKey»; only the shared stem of their
    /// names ties them together.
    /// </summary>
    internal static string VolumeKey = HiddenText.Of("VolumeKey");
    internal static string VolumeNicknameKey = HiddenText.Of("VolumeNicknameKey");
    internal static string VolumeDescriptionKey = HiddenText.Of("VolumeDescriptionKey");
    internal static string UnitTypeKey = HiddenText.Of("UnitTypeKey");
    internal static string UnitTypeNicknameKey = HiddenText.Of("UnitTypeNicknameKey");
    internal static string UnitTypeDescriptionKey = HiddenText.Of("UnitTypeDescriptionKey");
    internal static string EParameterKey = HiddenText.Of("EParameterKey");
    internal static string EParameterNicknameKey = HiddenText.Of("EParameterNicknameKey");
    /// <summary>
    /// A message rather than a key. Its value «ItemColorAmountError» has no slot such as {0}, so
    /// string.Format returns it unchanged.
    /// </summary>
    internal static string ItemColorAmountError = HiddenText.Of("ItemColorAmountError");
    /// <summary>
    /// GuidOf hashes the UTF-8 bytes of "DALSALIOLocale.ParameterVolumeGUID" with MD5 and reads the
    /// 16 bytes as a Guid, giving a lowercase hyphenated string. The class prefix in the id keeps
    /// it apart from a field with the same name in another class.
    /// </summary>
    internal static string ParameterVolumeGUID = HiddenText.GuidOf("DALSALIOLocale.ParameterVolumeGUID");
    internal static string AreaKey = HiddenText.Of("AreaKey");
    internal static string AreaNicknameKey = HiddenText.Of("AreaNicknameKey");
    internal static string AreaDescriptionKey = HiddenText.Of("AreaDescriptionKey");
    /// <summary>
    /// Built the same way as ParameterVolumeGUID. Changing the id text changes the GUID, and any
    /// stored copy of the old value will no longer match.
    /// </summary>
    internal static string ParameterAreaGUID = HiddenText.GuidOf("DALSALIOLocale.ParameterAreaGUID");
    internal static string ValueEnclosure = HiddenText.Of("ValueEnclosure");
    internal static string NoValueText = HiddenText.Of("NoValueText");
    internal static string ElementTypeDefaultName = HiddenText.Of("ElementTypeDefaultName");
    internal static string NameKey = HiddenText.Of("NameKey");
    internal static string NameNicknameKey = HiddenText.Of("NameNicknameKey");
    internal static string ElementTypeNameDesc = HiddenText.Of("ElementTypeNameDesc");
    internal static string Geom_RepresentationMap = HiddenText.Of("Geom_RepresentationMap");
    /// <summary>
    /// GlobalId holds «GlobalId», not a GUID. The only GUID-form values here are
    /// ParameterVolumeGUID, ParameterAreaGUID and CreateIFCElementTypeGUID.
    /// </summary>
    internal static string GlobalId = HiddenText.Of("GlobalId");
    internal static string ElementTypeGlobalIdDesc = HiddenText.Of("ElementTypeGlobalIdDesc");
    internal static string RevitDescription = HiddenText.Of("RevitDescription");
    internal static string RevitType = HiddenText.Of("RevitType");
    internal static string RevitTag = HiddenText.Of("RevitTag");
    internal static string ElementTypeDescriptionKey = HiddenText.Of("ElementTypeDescriptionKey");
    internal static string ElementTypeDescriptionDesc = HiddenText.Of("ElementTypeDescriptionDesc");
    internal static string ElementTypePredefinedTagKey = HiddenText.Of("ElementTypePredefinedTagKey");
    internal static string PredefinedTypeTagNicknameKey = HiddenText.Of("PredefinedTypeTagNicknameKey");
    internal static string PredefinedTypeTagDesc = HiddenText.Of("PredefinedTypeTagDesc");
    internal static string Some_Proxies = HiddenText.Of("Some_Proxies");
    internal static string PredefinedTypeError = HiddenText.Of("PredefinedTypeError");
    /// <summary>
    /// The GUID is recomputed from the same id on every run, so it stays the same across sessions.
    /// </summary>
    internal static string CreateIFCElementTypeGUID = HiddenText.GuidOf("DALSALIOLocale.CreateIFCElementTypeGUID");
}
