/*
 * Parses comma-separated lists, keying each entry by its text before the first parenthesis.
 */
using System;
using System.Globalization;

internal class ParenthesisListParser : ListParser
{
    internal ParenthesisListParser()
    {
        separator = ',';
        trimmedChars = acf.pmp(28916).ToCharArray();
    }

    internal override string EntryKey(string text)
    {
        int index = text.IndexOf('(');
        // For "Foo(1,2)" the key is "Foo"; text without "(" is its own key.
        if (index >= 0)
            return text.Substring(0, index);
        return text;
    }

    internal override bool IsAccepted(string text)
    {
        // Text starting with this prefix, in any letter case, is accepted before the base check
        // runs.
        if (text.StartsWith(acf.pmp(5361), true, CultureInfo.CurrentCulture))
            return true;
        return base.IsAccepted(text);
    }
}
