using System;
using System.Globalization;

/// <summary>
/// Parser for comma-separated lists whose entries may carry a parenthesised suffix.
/// </summary>
internal class ParenthesisListParser : zv
{
    internal ParenthesisListParser()
    {
        gza = ',';
        gzd = acf.pmp(28916).ToCharArray();
    }

    /// <summary>
    /// Returns the text before the first '(', or the whole text when there is none.
    /// </summary>
    internal override string __n7097acaff887f30a1ada2cdc(string text)
    {
        int index = text.IndexOf('(');
        if (index >= 0)
            return text.Substring(0, index);
        return text;
    }

    /// <summary>
    /// A case-insensitive prefix match counts as accepted before the base test runs.
    /// </summary>
    internal override bool __nb50c70715eb4c08cb9cacfe3(string text)
    {
        if (text.StartsWith(acf.pmp(5361), true, CultureInfo.CurrentCulture))
            return true;
        return base.__nb50c70715eb4c08cb9cacfe3(text);
    }
}
