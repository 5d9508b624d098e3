namespace DALSALIO.Structure
{
    /// <summary>
    /// Turns a keyword read from a structure record into the one the readers compare against.
    /// No other spelling of a keyword is known, so each comes back as read.
    /// </summary>
    internal class KeywordTranslator
    {
        internal string Translate(string keyword)
        {
            return keyword;
        }
    }
}
