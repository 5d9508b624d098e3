/*
 * Converts STEP Part 21 field text to C# values and back. Two scanners do the structural work.
 * Split cuts a whole argument string into trimmed fields. GetNextParameter reads one field at a
 * time and advances a position the caller holds, so readers built on it consume an entity's
 * arguments in order. Both track bracket depth and quote state, so a comma inside a nested list or
 * a string never ends a field. Typed readers (ids, reals, flags, logicals, tuples, strings) parse
 * single fields, and the writers FormatRefValue, FormatReal and Encode produce text those readers
 * accept. Most of the remaining members forward unchanged to one of these.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Rhino.Geometry;

namespace DALSALIO.IFC
{
    /// <summary>
    /// Reads and writes STEP (Part 21) values: splits an entity's field text, and converts ids
    /// (#12), numbers, flags (.T./.F.), lists and strings both ways. The callers reach one job
    /// under many names; each name below is a plain alias of the job above it.
    /// </summary>
    internal partial class IfcValueConverter
    {
        internal string Unset = "$";

        /// <summary>
        /// Splits at the commas outside brackets and quotes; each field is trimmed. An outer
        /// pair of brackets around the whole text is not removed.
        /// </summary>
        internal List<string> Split(string s)
        {
            // Example: "#1,(#2,#3),'a,b'" gives "#1", "(#2,#3)" and "'a,b'", because the second
            // comma sits at depth 1 and the third sits inside quotes.
            List<string> res = new List<string>();
            // Null gives an empty list rather than throwing.
            if (s == null) return res;
            int level = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                // A doubled quote inside a string, as Encode writes it, toggles twice and so
                // leaves the quoted state unchanged: in "'it''s',1" the comma after the string
                // still splits.
                if (c == '\'') quoted = !quoted;
                else if (quoted) continue;
                else if (c == '(') level++;
                else if (c == ')') level--;
                else if (c == ',' && level == 0)
                {
                    // Fields are trimmed, so spaces around commas vanish, and the comma itself is
                    // never part of a field.
                    res.Add(s.Substring(start, i - start).Trim());
                    start = i + 1;
                }
            }
            // Once any comma has been seen, the text after the last comma is always a field, so
            // "a," gives "a" and an empty field. Blank text with no comma gives no fields at all.
            string last = s.Substring(start).Trim();
            if (last.Length > 0 || res.Count > 0) res.Add(last);
            return res;
        }

        /// <summary>
        /// "#12" or "12" gives 12; "$", "*" and anything else give 0.
        /// </summary>
        internal int ParseRefValue(string s)
        {
            int i;
            // Every leading '#' is removed, then the rest must be an invariant-culture integer. A
            // sign is allowed, so "#-3" gives -3, while "$", "*", "1.5" and blank text all fall to
            // 0.
            s = (s ?? "").Trim().TrimStart('#');
            return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : 0;
        }
        /// <summary>
        /// Zero and negative ids write "$", mirroring ParseRefValue, which reads "$" as 0, so an
        /// unset reference survives a read and a write as "$".
        /// </summary>
        internal string FormatRefValue(int id) { return id > 0 ? "#" + id : "$"; }

        /// <summary>
        /// "(#1,#2)" gives [1, 2]; "$" gives an empty list.
        /// </summary>
        internal List<int> ParseRefs(string s)
        {
            s = (s ?? "").Trim();
            // Only one outer bracket pair is removed. "((#1))" leaves "(#1)", a single field that
            // ParseRefValue reads as 0.
            if (s.StartsWith("(") && s.EndsWith(")")) s = s.Substring(1, s.Length - 2);
            // Items that are "$" or "*" become 0, so "(#1,$,#3)" gives [1, 0, 3]. "()" gives an
            // empty list, because Split of blank text yields no fields.
            return s == "$" ? new List<int>() : Split(s).ConvertAll(ParseRefValue);
        }
        /// <summary>
        /// An empty or null list writes "$", not "()". Each id of 0 or less writes "$" inside the
        /// brackets, as FormatRefValue does.
        /// </summary>
        internal string FormatRefs(List<int> ids) { return ids == null || ids.Count == 0 ? "$" : "(" + string.Join(",", ids.ConvertAll(FormatRefValue)) + ")"; }

        /// <summary>
        /// A STEP real; a typed value such as IFCLENGTHMEASURE(2.5) gives its number, "$" gives 0.
        /// </summary>
        internal double ParseReal(string s)
        {
            double d;
            s = (s ?? "").Trim();
            int b = s.IndexOf('(');
            // Only a name before the bracket (b > 0) marks a typed value. In
            // "IFCLENGTHMEASURE(2.5)" the bracket is at index 16, leaving "2.5"; a bare "(2.5)" is
            // not unwrapped and reads as 0.
            if (b > 0 && s.EndsWith(")")) s = s.Substring(b + 1, s.Length - b - 2);
            // Float style accepts STEP forms such as "1." and "1.E-05". Any text that still fails,
            // "$" included, gives 0 rather than NaN, which is why doubleOptional checks for "$"
            // first.
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0.0;
        }
        /// <summary>
        /// A STEP real always has a decimal point ("1.", "0.25", "1.E-05"); NaN is written "$".
        /// </summary>
        internal string FormatReal(double d)
        {
            if (double.IsNaN(d)) return "$";
            // The round-trip format keeps every digit needed to read the same double back.
            string s = d.ToString("R", CultureInfo.InvariantCulture);
            if (s.IndexOf('.') >= 0) return s;
            // A value printed without a decimal point gets one: 2 becomes "2.", and 1E-05 becomes
            // "1.E-05", with the point placed before the exponent.
            int e = s.IndexOf('E');
            return e < 0 ? s + "." : s.Substring(0, e) + "." + s.Substring(e);
        }
        /// <summary>
        /// Pairs with FormatReal: "$" reads as NaN and NaN writes back as "$", while any other text
        /// reads through ParseReal.
        /// </summary>
        internal double doubleOptional(string s) { return (s ?? "").Trim() == "$" ? double.NaN : ParseReal(s); }

        /// <summary>
        /// ".T." is true; ".F.", ".U." and "$" are false.
        /// </summary>
        internal bool ParseFlag(string s) { return (s ?? "").Trim().ToUpperInvariant() == ".T."; }

        /// <summary>
        /// Text to the body of a STEP string: \ and ' are doubled, characters above 126 go as
        /// \X2\hhhh\X0\.
        /// </summary>
        internal string Encode(string s)
        {
            // Null gives an empty body. Surrounding quotes are not added here; WrapBString adds
            // them.
            if (s == null) return "";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                // Backslash and quote are doubled so that Decode and Split can tell them apart
                // from escape starts and string ends.
                if (c == '\\') sb.Append("\\\\");
                else if (c == '\'') sb.Append("''");
                else if (c < 127 && c >= 32) sb.Append(c);
                else
                {
                    sb.Append("\\X2\\");
                    // A run of consecutive characters outside 32..126 shares one \X2\...\X0\
                    // block, with four upper-case hex digits per UTF-16 unit: "é" alone gives
                    // \X2\00E9\X0\. Control characters such as line breaks are written the same
                    // way.
                    for (; i < s.Length && (s[i] >= 127 || s[i] < 32); i++) sb.Append(((int)s[i]).ToString("X4"));
                    sb.Append("\\X0\\");
                    // The inner loop stops on the first printable character after the run.
                    // Stepping back lets the outer loop's increment land on that character instead
                    // of skipping it.
                    i--;
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// A STEP string field without its surrounding quotes; any other text, "$" included, as it is.
        /// </summary>
        internal string Unquote(string s) { return s != null && s.Length > 1 && s[0] == '\'' && s[s.Length - 1] == '\'' ? s.Substring(1, s.Length - 2) : s; }
        /// <summary>
        /// The body of a STEP string back to text; surrounding quotes, if any, are dropped.
        /// </summary>
        internal string Decode(string s)
        {
            if (s == null) return "";
            // Quotes are dropped first, so a whole quoted field and a bare body decode alike.
            s = Unquote(s);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                // Doubled quotes and backslashes are tested before escape starts, so an escaped
                // backslash followed by X2 reads as text: the body "\\X2\\" decodes to "\X2\", the
                // text Encode was given.
                if (s[i] == '\'' && i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i++; }
                else if (s[i] == '\\' && i + 1 < s.Length && s[i + 1] == '\\') { sb.Append('\\'); i++; }
                else if (string.CompareOrdinal(s, i, "\\X2\\", 0, 4) == 0)
                {
                    int end = s.IndexOf("\\X0\\", i + 4);
                    // A block with no closing \X0\ runs to the end of the text.
                    if (end < 0) end = s.Length;
                    // Only whole groups of four hex digits are read, so trailing digits short of
                    // four are dropped. A group holding non-hex characters makes int.Parse throw.
                    for (int k = i + 4; k + 4 <= end; k += 4) sb.Append((char)int.Parse(s.Substring(k, 4), NumberStyles.HexNumber));
                    // This leaves i on the last character of \X0\, which the loop increment steps
                    // past. With no closing marker, i lands beyond the end and the loop stops.
                    i = end + 3;
                }
                else if (string.CompareOrdinal(s, i, "\\X\\", 0, 3) == 0 && i + 5 <= s.Length)
                {
                    // \X\hh gives one character from two hex digits. The length check makes sure
                    // both digits exist, and i += 4 plus the loop increment skips all five
                    // characters.
                    sb.Append((char)int.Parse(s.Substring(i + 3, 2), NumberStyles.HexNumber));
                    i += 4;
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Writes an id reference ("#12", or "$" for 0 or less), not a plain integer; toString(int)
        /// below does the same.
        /// </summary>
        internal string formatInt(int id) { return FormatRefValue(id); }
        internal string toString(int id) { return FormatRefValue(id); }
        internal string toString(bool b) { return b ? ".T." : ".F."; }
        internal string STPWrite(double d) { return FormatReal(d); }
        internal string Attribute(double d) { return FormatReal(d); }
        internal List<int> ParseListRef(string s) { return ParseRefs(s); }
        internal string getReference(int id) { return FormatRefValue(id); }
        internal List<int> ParseInts(string s) { return ParseRefs(s); }
        /// <summary>
        /// Reads the next field at pos and parses it as an id, moving pos past its comma.
        /// </summary>
        internal int ParseRef(string s, ref int pos) { return ParseRefValue(GetNextParameter(s, ref pos)); }
        internal string Logical(bool b) { return b ? ".T." : ".F."; }
        /// <summary>
        /// Timestamps are written as plain integers; the optional form writes 0 as "$".
        /// </summary>
        internal string formatTimeStamp(int t) { return t.ToString(CultureInfo.InvariantCulture); }
        internal string formatOptionalTimeStamp(int t) { return t == 0 ? "$" : formatTimeStamp(t); }

        /// <summary>
        /// ".T.", ".F." or ".U." and back.
        /// </summary>
        internal IfcLogicalEnum ParseLogicalEnum(string s)
        {
            s = (s ?? "").Trim().ToUpperInvariant();
            // Case is ignored. Unlike ParseFlag, "$" and any unrecognised text give UNKNOWN rather
            // than false.
            return s == ".T." ? IfcLogicalEnum.TRUE : s == ".F." ? IfcLogicalEnum.FALSE : IfcLogicalEnum.UNKNOWN;
        }
        internal IfcLogicalEnum parseLogical(string s) { return ParseLogicalEnum(s); }
        /// <summary>
        /// Any value other than TRUE or FALSE writes ".U.".
        /// </summary>
        internal string StrEnum(IfcLogicalEnum l) { return l == IfcLogicalEnum.TRUE ? ".T." : l == IfcLogicalEnum.FALSE ? ".F." : ".U."; }
        internal string formatLogical(IfcLogicalEnum l) { return StrEnum(l); }

        /// <summary>
        /// The numbers of each innermost bracket pair: "((1.,2.),(3.,4.))" gives [1,2] and [3,4].
        /// </summary>
        internal List<double[]> Tuples(string s)
        {
            List<double[]> res = new List<double[]>();
            // The pattern matches only bracket pairs with no bracket inside, so nesting depth does
            // not matter and each point becomes one array. Null text gives no tuples, and "()"
            // gives an empty array.
            foreach (Match m in Regex.Matches(s ?? "", @"\(([^()]*)\)"))
                res.Add(Split(m.Groups[1].Value).ConvertAll(ParseReal).ToArray());
            return res;
        }
        /// <summary>
        /// Each tuple must hold at least three numbers, or indexing throws. The cast to int
        /// truncates toward zero, so 2.9 gives 2.
        /// </summary>
        internal Tuple<int, int, int>[] ParseIntTriples(string s) { return Tuples(s).ConvertAll(t => Tuple.Create((int)t[0], (int)t[1], (int)t[2])).ToArray(); }
        internal Tuple<double, double, double>[] ParseRealTriples(string s) { return Tuples(s).ConvertAll(t => Tuple.Create(t[0], t[1], t[2])).ToArray(); }
        /// <summary>
        /// Only the first top-level field is read, so the whole argument text can be passed:
        /// "((0.,0.,0.),(1.,0.,0.)),$" gives two points. Blank text has no first field, and the
        /// indexing then throws.
        /// </summary>
        internal Point3d[] parseCoordList3d(string s) { return Tuples(Split(s)[0]).ConvertAll(t => new Point3d(t[0], t[1], t[2])).ToArray(); }
        internal Point2d[] parseCoordList2d(string s) { return Tuples(Split(s)[0]).ConvertAll(t => new Point2d(t[0], t[1])).ToArray(); }
        /// <summary>
        /// A direction with two numbers gets z = 0, so 2D and 3D direction lists read alike.
        /// </summary>
        internal List<Vector3d> ParseDirectionList(string s) { return Tuples(s).ConvertAll(t => new Vector3d(t[0], t[1], t.Length > 2 ? t[2] : 0)); }

        /// <summary>
        /// A layer name without the characters Rhino does not allow in one.
        /// </summary>
        internal string replaceIllegalCharsLayer(string s) { return Regex.Replace(Decode(s), @"[\[\]{}()\\/:;""<>|*?]", "_"); }

        /// <summary>
        /// Despite its name, this adds no quotes; it returns only Encode's body.
        /// </summary>
        internal string putQuotes(string s) { return Encode(s); }
        /// <summary>
        /// Decodes escapes as well as dropping quotes.
        /// </summary>
        internal string RemoveQuotes(string s) { return Decode(s); }

        /// <summary>
        /// The field that starts at character pos of the argument text; pos moves past its comma.
        /// </summary>
        internal string GetNextParameter(string s, ref int pos)
        {
            // Uses the same depth and quote tracking as Split but stops at the first top-level
            // comma. Example with "#5,.T.,(#1,#2)" and pos 0: the first call gives "#5" and sets
            // pos to 3, the second gives ".T." with pos 7, and the third gives "(#1,#2)" with pos
            // 14.
            int level = 0, start = pos;
            bool quoted = false;
            for (; pos < s.Length; pos++)
            {
                char c = s[pos];
                if (c == '\'') quoted = !quoted;
                else if (quoted) continue;
                else if (c == '(') level++;
                else if (c == ')') level--;
                else if (c == ',' && level == 0) break;
            }
            string field = s.Substring(start, pos - start).Trim();
            // pos steps over the comma only when a comma stopped the scan. At the end it stays at
            // s.Length, so any further call returns an empty field.
            if (pos < s.Length) pos++;
            return field;
        }
        /// <summary>
        /// The field is read and thrown away, so only pos moves.
        /// </summary>
        internal void SkipField(string s, ref int pos) { GetNextParameter(s, ref pos); }
        internal List<int> ParseList(string s) { return ParseRefs(s); }
        /// <summary>
        /// Reads the next field as a list of ids; "$" yields an empty list.
        /// </summary>
        internal List<int> ParseList(string s, ref int pos) { return ParseRefs(GetNextParameter(s, ref pos)); }
        internal List<int> ParseListRef(string s, ref int pos) { return ParseList(s, ref pos); }
        internal List<int> ParseIdListAt(string s, ref int pos) { return ParseList(s, ref pos); }
        internal List<int> matchTwoLevelLineNums(string s, ref int pos) { return ParseList(s, ref pos); }
        internal int GetIntegerSingleArg(string s, ref int pos) { return ParseRef(s, ref pos); }
        internal string ParseAsString(string s, ref int pos) { return GetNextParameter(s, ref pos); }
        internal IfcLogicalEnum ParseAsLogical(string s, ref int pos) { return ParseLogicalEnum(GetNextParameter(s, ref pos)); }
        /// <summary>
        /// ParseAsLogical keeps ".U." and "$" as UNKNOWN, while this reads anything but ".T." as
        /// false.
        /// </summary>
        internal bool GetOrientationSingleArg(string s, ref int pos) { return ParseFlag(GetNextParameter(s, ref pos)); }

        // split
        internal List<string> parseFields(string s) { return Split(s); }
        /// <summary>
        /// Every member from here to strListParse forwards unchanged to Split. Fields are trimmed,
        /// blank text yields none, and the outer brackets of a list are kept.
        /// </summary>
        internal List<string> SplitLineFields(string s) { return Split(s); }
        internal List<string> SplitFields(string s) { return Split(s); }
        internal List<string> SplitArguments(string s) { return Split(s); }
        internal List<string> ParseLineIntoFields(string s) { return Split(s); }
        internal List<string> ParseFields(string s) { return Split(s); }
        internal List<string> SplitParameters(string s) { return Split(s); }
        internal List<string> SplitLineToArray(string s) { return Split(s); }
        internal List<string> SplitStepFields(string s) { return Split(s); }
        internal List<string> STPFieldSplitter(string s) { return Split(s); }
        internal List<string> StepSplitter(string s) { return Split(s); }
        internal List<string> Args(string s) { return Split(s); }
        internal List<string> breakLimbs(string s) { return Split(s); }
        internal List<string> SplitSTEPString(string s) { return Split(s); }
        internal List<string> ParseAttributes(string s) { return Split(s); }
        internal List<string> splitSTPParams(string s) { return Split(s); }
        internal List<string> splitLimitedSTPAggregates(string s) { return Split(s); }
        internal List<string> SplitParams(string s) { return Split(s); }
        internal List<string> SplitLineIntoSegments(string s) { return Split(s); }
        internal List<string> ParseStringToFields(string s) { return Split(s); }
        internal List<string> ParseLOL(string s) { return Split(s); }
        internal List<string> splitLineFields(string s) { return Split(s); }
        internal List<string> commaSplitter(string s) { return Split(s); }
        internal List<string> SplitListOfAttributes(string s) { return Split(s); }
        internal List<string> Parse(string s) { return Split(s); }
        internal List<string> parseLstFields(string s) { return Split(s); }
        internal List<string> parseIFCline(string s) { return Split(s); }
        internal List<string> argumentArray(string s) { return Split(s); }
        internal List<string> ParseFieldsInDef(string s) { return Split(s); }
        internal List<string> GetParams(string s) { return Split(s); }
        internal List<string> CrackList(string s) { return Split(s); }
        internal List<string> matchTwoLevelSplitArgsRegExMax(string s) { return Split(s); }
        internal List<string> extractArguments(string s) { return Split(s); }
        internal List<string> splitParameter(string s) { return Split(s); }
        internal List<string> deSTPLine(string s) { return Split(s); }
        internal List<string> strListParse(string s) { return Split(s); }
        // A list of strings: "('a','b')" gives its two items; "$" gives none.
        internal List<string> ParseStringList(string s) { s = (s ?? "").Trim(); return s.StartsWith("(") && s.EndsWith(")") ? Split(s.Substring(1, s.Length - 2)) : new List<string>(); }
        // pref
        internal int ParseIndex(string s) { return ParseRefValue(s); }
        /// <summary>
        /// Every member of this run forwards to ParseRefValue, so a plain integer and a "#" id read
        /// alike, and unparsable text gives 0 rather than throwing.
        /// </summary>
        internal int ParseRef(string s) { return ParseRefValue(s); }
        internal int Int(string s) { return ParseRefValue(s); }
        internal int ParseId(string s) { return ParseRefValue(s); }
        internal int ParseLink(string s) { return ParseRefValue(s); }
        internal int Parse_Int32_From_Ref(string s) { return ParseRefValue(s); }
        internal int str2int(string s) { return ParseRefValue(s); }
        internal int getRef(string s) { return ParseRefValue(s); }
        internal int ParseTarget(string s) { return ParseRefValue(s); }
        internal int parseStr(string s) { return ParseRefValue(s); }
        internal int parseIntInt(string s) { return ParseRefValue(s); }
        internal int parseIfcEntityRef(string s) { return ParseRefValue(s); }
        internal int parseID(string s) { return ParseRefValue(s); }
        internal int ParseIfcEntity(string s) { return ParseRefValue(s); }
        internal int ParseID(string s) { return ParseRefValue(s); }
        internal int ParseEntityId(string s) { return ParseRefValue(s); }
        internal int IFCRef2Int(string s) { return ParseRefValue(s); }
        internal int parseRef(string s) { return ParseRefValue(s); }
        internal int parseId(string s) { return ParseRefValue(s); }
        internal int RefAttribute(string s) { return ParseRefValue(s); }
        internal int ParseIfcRef(string s) { return ParseRefValue(s); }
        internal int ConvertToInteger(string s) { return ParseRefValue(s); }
        internal int strToInt(string s) { return ParseRefValue(s); }
        internal int deSTPReference(string s) { return ParseRefValue(s); }
        internal int matchLineNumber(string s) { return ParseRefValue(s); }
        internal int ToEntityID(string s) { return ParseRefValue(s); }
        internal int IndexOfHandle(string s) { return ParseRefValue(s); }
        internal int INumberValue(string s) { return ParseRefValue(s); }
        internal int argumentInt(string s) { return ParseRefValue(s); }
        internal int IntValue(string s) { return ParseRefValue(s); }
        internal int ParseAsInt(string s) { return ParseRefValue(s); }
        internal int parseInt(string s) { return ParseRefValue(s); }
        internal int ParseInteger(string s) { return ParseRefValue(s); }
        internal int ParseInt(string s) { return ParseRefValue(s); }
        internal int parseIntDef(string s) { return ParseRefValue(s); }
        internal int parseInteger(string s) { return ParseRefValue(s); }
        // fref
        internal string WriteIndex(int id) { return FormatRefValue(id); }
        /// <summary>
        /// Like FormatRefValue, each member of this run writes "#n", and "$" for 0 or less.
        /// </summary>
        internal string wrapRef(int id) { return FormatRefValue(id); }
        internal string WriteEntity(int id) { return FormatRefValue(id); }
        internal string STEPString(int id) { return FormatRefValue(id); }
        internal string FormatId(int id) { return FormatRefValue(id); }
        internal string argValue(int id) { return FormatRefValue(id); }
        internal string WriteEntityREF(int id) { return FormatRefValue(id); }
        internal string Format_Ref(int id) { return FormatRefValue(id); }
        internal string Ref(int id) { return FormatRefValue(id); }
        internal string streamID(int id) { return FormatRefValue(id); }
        internal string WriteIfcItem(int id) { return FormatRefValue(id); }
        internal string STPWrite(int id) { return FormatRefValue(id); }
        internal string FormatLink(int id) { return FormatRefValue(id); }
        internal string writeRef(int id) { return FormatRefValue(id); }
        internal string Attribute(int id) { return FormatRefValue(id); }
        internal string formatId(int id) { return FormatRefValue(id); }
        internal string ConvertToSTPAttribute(int id) { return FormatRefValue(id); }
        internal string Int2IFC(int id) { return FormatRefValue(id); }
        internal string FormatReference(int id) { return FormatRefValue(id); }
        internal string FormatIndex(int id) { return FormatRefValue(id); }
        internal string FormatEntityId(int id) { return FormatRefValue(id); }
        internal string formatSTPRef(int id) { return FormatRefValue(id); }
        internal string WriteId(int id) { return FormatRefValue(id); }
        internal string FormatStepReference(int id) { return FormatRefValue(id); }
        internal string FormatID(int id) { return FormatRefValue(id); }
        internal string ConstructTagFromInteger(int id) { return FormatRefValue(id); }
        internal string intToStr(int id) { return FormatRefValue(id); }
        internal string STPReference(int id) { return FormatRefValue(id); }
        internal string STPRef(int id) { return FormatRefValue(id); }
        internal string FormatHandle(int id) { return FormatRefValue(id); }
        // fint
        internal string FormatInteger(int i) { return i.ToString(CultureInfo.InvariantCulture); }
        /// <summary>
        /// These write plain digits, zero and negatives included, unlike the reference writers.
        /// </summary>
        internal string StrInteger(int i) { return i.ToString(CultureInfo.InvariantCulture); }
        internal string writeInt(int i) { return i.ToString(CultureInfo.InvariantCulture); }
        internal string streamInt(int i) { return i.ToString(CultureInfo.InvariantCulture); }
        internal string formatIntValue(int i) { return i.ToString(CultureInfo.InvariantCulture); }
        internal string STPInteger(int i) { return i.ToString(CultureInfo.InvariantCulture); }
        internal string WriteIntIndex(int i) { return i.ToString(CultureInfo.InvariantCulture); }
        internal string ToStpInt(int i) { return i.ToString(CultureInfo.InvariantCulture); }
        /// <summary>
        /// int2str and IndexStringCommaless go through FormatRefValue instead: 5 writes "#5" and 0
        /// writes "$".
        /// </summary>
        internal string int2str(int i) { return FormatRefValue(i); }
        internal string IndexStringCommaless(int i) { return FormatRefValue(i); }
        // fdbl
        internal string FormatDouble(double d) { return FormatReal(d); }
        /// <summary>
        /// Each of these gives FormatReal's text, which always has a decimal point and writes NaN
        /// as "$".
        /// </summary>
        internal string writeDouble(double d) { return FormatReal(d); }
        internal string DoubleToIFC(double d) { return FormatReal(d); }
        internal string STPReal(double d) { return FormatReal(d); }
        internal string ConvertDoubleToPart21(double d) { return FormatReal(d); }
        internal string toString(double d) { return FormatReal(d); }
        internal string double_str(double d) { return FormatReal(d); }
        internal string WriteDouble(double d) { return FormatReal(d); }
        internal string toSTPstring(double d) { return FormatReal(d); }
        internal string formatFloat(double d) { return FormatReal(d); }
        internal string Float(double d) { return FormatReal(d); }
        internal string ToStpReal(double d) { return FormatReal(d); }
        internal string STPDouble(double d) { return FormatReal(d); }
        internal string FormatRealNumber(double d) { return FormatReal(d); }
        internal string PackageDoubleForIFC(double d) { return FormatReal(d); }
        internal string ToStringSTP(double d) { return FormatReal(d); }
        internal string Format_Double(double d) { return FormatReal(d); }
        internal string Double2IFC(double d) { return FormatReal(d); }
        internal string streamReal(double d) { return FormatReal(d); }
        internal string double2str(double d) { return FormatReal(d); }
        internal string dblToStr(double d) { return FormatReal(d); }
        internal string STPDoubleReal(double d) { return FormatReal(d); }
        internal string FormatDoubleForIFC(double d) { return FormatReal(d); }
        internal string WriteMeasure(double d) { return FormatReal(d); }
        internal string formatNumber(double d) { return FormatReal(d); }
        internal string formatLength(double d) { return FormatReal(d); }
        internal string getFieldValue(double d) { return FormatReal(d); }
        internal string doubleOptional_str(double d) { return FormatReal(d); }
        // pdbl
        internal double ParseDouble(string s) { return ParseReal(s); }
        /// <summary>
        /// Each of these reads through ParseReal, so "$" gives 0; doubleOptional is the reader that
        /// gives NaN.
        /// </summary>
        internal double parseDouble(string s) { return ParseReal(s); }
        internal double DNumberValue(string s) { return ParseReal(s); }
        internal double ConvertStrToDouble(string s) { return ParseReal(s); }
        internal double Double(string s) { return ParseReal(s); }
        internal double parseFltDef(string s) { return ParseReal(s); }
        internal double StpFormatDouble(string s) { return ParseReal(s); }
        internal double ConvertToDoubleInvariant(string s) { return ParseReal(s); }
        internal double Parse_Double(string s) { return ParseReal(s); }
        internal double ParseAsDouble(string s) { return ParseReal(s); }
        internal double ToDoubleIfcValue(string s) { return ParseReal(s); }
        internal double ParseRealNumber(string s) { return ParseReal(s); }
        internal double IFC2Double(string s) { return ParseReal(s); }
        internal double str2double(string s) { return ParseReal(s); }
        internal double parseReal(string s) { return ParseReal(s); }
        internal double DoubleAttribute(string s) { return ParseReal(s); }
        // pbool
        internal bool ParseBool(string s) { return ParseFlag(s); }
        /// <summary>
        /// Only ".T.", in any case, is true; ".U." and "$" read as false.
        /// </summary>
        internal bool parseBool(string s) { return ParseFlag(s); }
        internal bool argumentBool(string s) { return ParseFlag(s); }
        internal bool Logical(string s) { return ParseFlag(s); }
        internal bool parseBoolean(string s) { return ParseFlag(s); }
        internal bool matchTFlag(string s) { return ParseFlag(s); }
        internal bool ConvertToBoolean(string s) { return ParseFlag(s); }
        internal bool ParseBoolean(string s) { return ParseFlag(s); }
        internal bool IfcIsTrue(string s) { return ParseFlag(s); }
        // fbool
        internal string FormatBool(bool b) { return b ? ".T." : ".F."; }
        /// <summary>
        /// The bool writers give only ".T." or ".F."; the IfcLogicalEnum overloads, from
        /// Logical(IfcLogicalEnum) on, can also give ".U.".
        /// </summary>
        internal string FormatBoolean(bool b) { return b ? ".T." : ".F."; }
        internal string writeBool(bool b) { return b ? ".T." : ".F."; }
        internal string formatLogical(bool b) { return b ? ".T." : ".F."; }
        internal string formatBool(bool b) { return b ? ".T." : ".F."; }
        internal string WriteLogical(bool b) { return b ? ".T." : ".F."; }
        internal string WriteBool(bool b) { return b ? ".T." : ".F."; }
        internal string IfcBoolToString(bool b) { return b ? ".T." : ".F."; }
        internal string stTFlag(bool b) { return b ? ".T." : ".F."; }
        internal string ConvertToSTPAttributeEnumeration(bool b) { return b ? ".T." : ".F."; }
        /// <summary>
        /// The overload is picked by argument type: Logical(string) parses to a bool, while
        /// Logical(bool) and this one write text.
        /// </summary>
        internal string Logical(IfcLogicalEnum l) { return StrEnum(l); }
        internal string FormatBool(IfcLogicalEnum l) { return StrEnum(l); }
        internal string FormatBoolean(IfcLogicalEnum l) { return StrEnum(l); }
        internal string writeBool(IfcLogicalEnum l) { return StrEnum(l); }
        internal string formatBool(IfcLogicalEnum l) { return StrEnum(l); }
        internal string WriteLogical(IfcLogicalEnum l) { return StrEnum(l); }
        internal string WriteBool(IfcLogicalEnum l) { return StrEnum(l); }
        internal string IfcBoolToString(IfcLogicalEnum l) { return StrEnum(l); }
        internal string stTFlag(IfcLogicalEnum l) { return StrEnum(l); }
        internal string ConvertToSTPAttributeEnumeration(IfcLogicalEnum l) { return StrEnum(l); }
        // prefs
        internal List<int> ParseIndices(string s) { return ParseRefs(s); }
        /// <summary>
        /// Each list reader here removes one bracket pair and reads ids, so "$" gives an empty list
        /// and "$" items give 0.
        /// </summary>
        internal List<int> ParseIntList(string s) { return ParseRefs(s); }
        internal List<int> parseIntList(string s) { return ParseRefs(s); }
        internal List<int> ParseIdList(string s) { return ParseRefs(s); }
        internal List<int> ParseIDList(string s) { return ParseRefs(s); }
        internal List<int> parseLstIfcItem(string s) { return ParseRefs(s); }
        internal List<int> matchTwoLevelLineNum(string s) { return ParseRefs(s); }
        internal List<int> Parse_List_Of_Integers(string s) { return ParseRefs(s); }
        internal List<int> ParseReferenceList(string s) { return ParseRefs(s); }
        internal List<int> ParseAsList(string s) { return ParseRefs(s); }
        internal List<int> ParseIndexList(string s) { return ParseRefs(s); }
        internal List<int> parseIdList(string s) { return ParseRefs(s); }
        internal List<int> parseIdArray(string s) { return ParseRefs(s); }
        internal List<int> getSet(string s) { return ParseRefs(s); }
        internal List<int> aggregate2intList(string s) { return ParseRefs(s); }
        internal List<int> RefListValue(string s) { return ParseRefs(s); }
        internal List<int> RefET_Arr(string s) { return ParseRefs(s); }
        internal List<int> ParseStepReferences(string s) { return ParseRefs(s); }
        internal List<int> ParseAsIntList(string s) { return ParseRefs(s); }
        internal List<int> ParseAggregateIndex(string s) { return ParseRefs(s); }
        internal List<int> ConvertToIntegerArray(string s) { return ParseRefs(s); }
        internal List<int> SplitListClosedFields(string s) { return ParseRefs(s); }
        internal List<int> parseLink(string s) { return ParseRefs(s); }
        // frefs
        internal string FormatIndices(List<int> ids) { return FormatRefs(ids); }
        /// <summary>
        /// An empty list writes "$" rather than "()".
        /// </summary>
        internal string WriteIndexList(List<int> ids) { return FormatRefs(ids); }
        // enc
        internal string EncodeString(string s) { return Encode(s); }
        /// <summary>
        /// Each of these returns the escaped body without quotes; only WrapBString adds them.
        /// </summary>
        internal string encodeString(string s) { return Encode(s); }
        internal string streamString(string s) { return Encode(s); }
        /// <summary>
        /// Example: "it's" becomes "'it''s'".
        /// </summary>
        internal string WrapBString(string s) { return "'" + Encode(s) + "'"; }
        internal string FormatString(string s) { return Encode(s); }
        // dec
        internal string DecodeString(string s) { return Decode(s); }
        /// <summary>
        /// Each decoder accepts a field with or without its surrounding quotes.
        /// </summary>
        internal string decodeString(string s) { return Decode(s); }
        internal string parseString(string s) { return Decode(s); }
        internal string UnwrapBString(string s) { return Decode(s); }
        internal string STPUnTrim(string s) { return Decode(s); }
    }
}
