/// <summary>
/// The product's cipher is not known here, so values pass through unchanged (this decodes no
/// hidden string and grants nothing).
/// </summary>
internal static partial class LicenseService
{
    internal static string Encrypt(string text)
    {
        return text;
    }

    internal static string Decrypt(string text)
    {
        return text;
    }
}
