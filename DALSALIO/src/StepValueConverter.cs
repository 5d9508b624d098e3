/*
 * Converts between program values and text in the style of STEP physical files (ISO 10303-21):
 * '#n' references, '$' for unset, '.T.'-style logicals, apostrophe-quoted strings and
 * parenthesized lists. Whole text can enter through loadFile or loadClipboard, which split it into
 * lines using the delimiter fields, and pvt_split2, pvt_split and split_data then break a line
 * into tokens. Whole-token converters such as checkInt, get_int and frank_getIntList take one
 * value that has already been separated out. Cursor readers such as frank_getStr, frank_getIndex
 * and frank_getDouble take the whole line and a ref position, and move that position past the
 * value and the comma after it, so they must be called in attribute order. Writers such as
 * set_int, frank_setIndices, checkToLogical and frank_ifcMake produce the text form, and many
 * separators and placeholder tokens come from ResourceStrings lookups rather than literals.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;


/// <summary>
/// Holds only the four delimiter fields below, and no method in the class writes to them, so once
/// they are set one instance can serve many parses. The virtual pvt_ methods are the points a
/// subclass overrides to change slicing, splitting or string checks.
/// </summary>
internal class StepValueConverter
{
    /// <summary>
    /// Inserted between two lines when loadClipboard merges a line ending in mergeLine with the
    /// line after it.
    /// </summary>
    internal char delim = '\n';
    /// <summary>
    /// Marker that pvt_onlySpace looks for. While it keeps its default line feed (char 10),
    /// pvt_onlySpace returns false for every input.
    /// </summary>
    internal char delim2 = '\n';
    /// <summary>
    /// Line-continuation marker for loadClipboard. The default equals '~', which is exactly the
    /// value that makes loadClipboard skip merging and return the raw split pieces, so merging
    /// happens only after this field is set to another character.
    /// </summary>
    internal Char mergeLine = (Char)0X007E;
    /// <summary>
    /// Characters that loadClipboard splits on. The same resource string is first removed from the
    /// text as a whole, so only those of its characters that occur on their own still cause a
    /// split.
    /// </summary>
    internal Char[] delimSet = ResourceStrings.LookupString(24285).ToCharArray();

    internal StepValueConverter()
    {
    }

    /// <summary>
    /// 文字列 a の区切り文字が現れる前までの部分文字列を返す．
    /// </summary>
    internal virtual System.String pvt_slice(System.String a)
    {
        // Entry 8080 has priority: the prefix ends at its first occurrence even when entry 7548
        // appears earlier, and 7548 is searched only when 8080 is absent. With neither present,
        // the whole string comes back unchanged.
        System.Int32 index = a.IndexOf(ResourceStrings.LookupString(8080));
        if (index < 0)
        {
            index = a.IndexOf(ResourceStrings.LookupString(7548));
            if (index < 0)
            {
                return a;
            }
        }
        return a.Substring(0, index);
    }

    /// <summary>
    /// Tokenizes the line with pvt_split2, drops the first num_ff + 1 tokens and rejoins the rest
    /// with pvt_join. For example, five tokens with num_ff = 1 keep tokens 2, 3 and 4. The line
    /// must yield more than num_ff + 1 tokens, because pvt_join reads element 0 of what remains.
    /// </summary>
    internal System.String pvt_getParameters(System.String line, System.Int32 num_ff)
    {
        System.String[] str = this.pvt_split2(line);
        System.String[] ans = new System.String[str.Length - num_ff - 1];
        System.Array.Copy(str, num_ff + 1, ans, 0, str.Length - num_ff - 1);

        return this.pvt_join(ans);
    }

    /// <summary>
    /// Puts the separator from entry 29164 between elements and none at the ends, so {a, b, c}
    /// becomes a, separator, b, separator, c. A one-element array returns that element, and the
    /// array must not be empty.
    /// </summary>
    internal System.String pvt_join(System.String[] str)
    {
        System.String ans = str[0];
        for (System.Int32 i = 1; i < str.Length; i++)
        {
            ans = ans + ResourceStrings.LookupString(29164) + str[i];
        }
        return ans;
    }

    /// <summary>
    /// 文字列内の3つの数字をベクトルに変換する
    /// </summary>
    internal Rhino.Geometry.Vector3d pvt_create3DVector(System.String val)
    {
        // The value is split on each character of entry 5752, and GetUpperBound(0) == 2 means
        // exactly three parts. Adjacent separators create empty parts, which either change the
        // count or fail TryParse; both cases give Vector3d.Unset, so callers test for Unset rather
        // than null.
        System.String[] parts = val.Split(ResourceStrings.LookupString(5752).ToCharArray());
        if (parts.GetUpperBound(0) != 2)
        {
            return Rhino.Geometry.Vector3d.Unset;
        }
        System.Double number;
        Rhino.Geometry.Vector3d vector = new Rhino.Geometry.Vector3d();
        // Each coordinate is parsed with NumberStyles.Any and the ggBasic.NumberInfo format. The
        // first part that fails stops the method with Unset, so a half-filled vector is never
        // returned.
        if (System.Double.TryParse(parts[0], System.Globalization.NumberStyles.Any, DALSALIO.ggBasic.NumberInfo, out number))
        {
            vector.X = number;
        }
        else
        {
            return Rhino.Geometry.Vector3d.Unset;
        }
        if (System.Double.TryParse(parts[1], System.Globalization.NumberStyles.Any, DALSALIO.ggBasic.NumberInfo, out number))
        {
            vector.Y = number;
        }
        else
        {
            return Rhino.Geometry.Vector3d.Unset;
        }
        if (System.Double.TryParse(parts[2], System.Globalization.NumberStyles.Any, DALSALIO.ggBasic.NumberInfo, out number))
        {
            vector.Z = number;
        }
        else
        {
            return Rhino.Geometry.Vector3d.Unset;
        }

        return vector;
    }

    /// <summary>
    /// 最初に現れる英字の並びを返す
    /// </summary>
    internal System.String pvt_getWord(System.String a)
    {
        // Skips everything up to the first character for which char.IsLetter is true, then
        // collects letters until the next non-letter. For "12abc3d" the result is "abc". IsLetter
        // also accepts non-Latin letters.
        System.Int32 pos = 0;
        System.Int32 len = a.Length;
        while (pos < len)
        {
            System.Char code = a[pos++];
            if (char.IsLetter(code))
            {
                System.String word = code.ToString();
                while (pos < len)
                {
                    code = a[pos++];
                    if (!char.IsLetter(code))
                    {
                        return word;
                    }
                    word = word + code;
                }
                return word;
            }
        }
        // Reached only when the string holds no letter.
        return "";
    }

    /// <summary>
    /// 数字と英字の境目に区切り文字を入れる
    /// </summary>
    internal System.String pvt_separateDigits(System.String a)
    {
        // Inserts entry 6385 only where a digit directly follows a letter or a letter directly
        // follows a digit. Any other character clears both flags, so "ab12" becomes ab, separator,
        // 12, while "ab-12" is copied unchanged.
        System.String ans = "";
        System.Boolean inDigits = false;
        System.Boolean inLetters = false;
        foreach (System.Char code in a)
        {
            if (char.IsDigit(code))
            {
                inDigits = true;
                if (inLetters)
                {
                    inLetters = false;
                    ans = ans + ResourceStrings.LookupString(6385) + code;
                    continue;
                }
                ans = ans + code;
                continue;
            }
            if (char.IsLetter(code))
            {
                inLetters = true;
                if (inDigits)
                {
                    inDigits = false;
                    ans = ans + ResourceStrings.LookupString(6385) + code;
                    continue;
                }
                ans = ans + code;
                continue;
            }
            inDigits = false;
            inLetters = false;
            ans = ans + code;
        }
        return ans;
    }

    /// <summary>
    /// Returns the text before the first ')' that has no matching '(' earlier in the line, counting
    /// through balanced pairs. For "a(b)c)d" the inner pair raises and lowers level, and the second
    /// ')' at level 0 gives "a(b)c". A line without such a ')' yields an empty string, not the
    /// whole line. Parentheses inside quotes are counted like any others.
    /// </summary>
    public System.String upto_close_brace(System.String line)
    {
        int level = 0;
        int len = line.Length;
        char c;
        for (int i = 0; i < len; i += 1)
        {
            c = line[i];
            if (c == '(') level += 1;
            if (c == ')')
            {
                if (level == 0)
                    return line.Substring(0, i);
                level -= 1;
            }
        }
        return "";
    }

    /// <summary>
    /// Removes every occurrence of entry 29166, then splits on runs of whitespace. A double quote
    /// starts a run in which whitespace is kept, and the quotes themselves are dropped. So the text
    /// a, then b c in quotes, then d gives three tokens: a, b c and d.
    /// </summary>
    internal virtual System.String[] pvt_split2(System.String str)
    {
        System.String line = "";
        System.Collections.Generic.List<System.String> lines = new System.Collections.Generic.List<System.String>();

        str = str.Replace(ResourceStrings.LookupString(29166), "");
        System.Int32 strLength = str.Length;

        // consume whitespace
        System.Int32 ci = 0;
        while (ci < strLength && System.Char.IsWhiteSpace(str[ci]))
        {
            ++ci;
        }

        while (ci < strLength)
        {
            // Text right before an opening quote stays in the same token, so ab followed by a
            // quoted cd yields abcd. A closing quote ends the token even with no space after it,
            // and an empty pair of quotes adds an empty token.
            if (str[ci] == '\"')
            {
                ci += 1;	// skip open quote.
                while (ci < strLength && str[ci] != '\"')
                {
                    line += str[ci++];
                }
            }
            // An unterminated quote runs to the end of the string, and the text gathered so far is
            // added after the loop.
            if (ci >= strLength)
            {
                break;
            }
            // if we have terminated the accumulation of read characters
            // due to finding end-quote or whitespace.
            if (System.Char.IsWhiteSpace(str[ci]) || str[ci] == '\"')
            {
                lines.Add(line);
                line = "";

                ci += 1; // skip space or end quote.
                // keep going till we are out of whitespace.
                for (; ci < strLength && System.Char.IsWhiteSpace(str[ci]); ci += 1) ;
                // After the skip, ci sits on the next non-space character. The decrement cancels
                // the ci += 1 at the end of the loop so that this character is read as the start
                // of the next token.
                if (ci < strLength && !System.Char.IsWhiteSpace(str[ci]))
                    ci -= 1;	// no whitespace skipped - reverse increment above and accumulate character.
            }
            else
                line += str[ci];
            ci += 1;
        }

        // The last token is added only when it is non-empty, so trailing whitespace does not
        // create an empty token.
        if (line != "")
        {
            lines.Add(line); // put last word in list if there is one
        }

        return lines.ToArray();
    }

    /// <summary>
    /// The delim parameter hides the field of the same name, which this method does not read.
    /// Consecutive delimiters collapse into one split, so with ';' the text a;;b gives a and b. A
    /// delimiter right after the leading whitespace still produces an empty first token. The result
    /// is built in an ArrayList and converted to string[] at the end.
    /// </summary>
    internal System.String[] pvt_split(System.String str, System.Char delim)
    {
        System.String line = "";
        System.Collections.ArrayList lines = new System.Collections.ArrayList();

        str = str.Replace(ResourceStrings.LookupString(29166), "");
        System.Int32 strLength = str.Length;

        // consume whitespace
        System.Int32 ci = 0;
        while (ci < strLength && System.Char.IsWhiteSpace(str[ci]))
        {
            ++ci;
        }

        while (ci < strLength)
        {
            if (str[ci] == '\"')
            {
                line = ResourceStrings.LookupString(29072);
                while (ci < str.Length && str[ci] != '\"')
                {
                    line += str[ci++];
                }
            }
            if (str[ci] == delim)
            {
                lines.Add(line);
                line = "";
                ci += 1;
                // Skips the rest of a delimiter run. The decrement below balances the ci += 1 at
                // the end of the loop, so the first non-delimiter character is not lost.
                for (; ci < strLength && str[ci] == delim; ci += 1) ;
                ci -= 1;
            }
            else if (ci < strLength)
                line += str[ci];
            ci += 1;
        }

        if (line != "")
            lines.Add(line); // put last word in lists

        return (System.String[])lines.ToArray(typeof(System.String));
    }

    /// <summary>
    /// クォーテーションで括られた文字列を取り出す．クォーテーションがなければ文字列をそのまま返す
    /// 
    /// s1 = "str1" -> str1
    /// 21 -> 21
    /// "str1 -> str1
    /// </summary>
    internal System.String pvt_getStr(System.String str)
    {
        // Both checks test the original str, and each one drops exactly one character from a, so a
        // value marked at only one end loses just that end.
        System.String a = str;

        if (str.StartsWith(ResourceStrings.LookupString(29072)))
        {
            a = str.Substring(1);
        }
        if (str.EndsWith(ResourceStrings.LookupString(29072)))
        {   // " があれば切る
            a = a.Substring(0, a.Length - 1);
        }

        return a;
    }

    /// <summary>
    /// 空文字列を許さない場合はoverrideする
    /// </summary>
    internal virtual System.Boolean pvt_checkValidStr(System.String a)
    {
        // The base version accepts every string, empty ones included; a derived class returns
        // false to reject one.
        return true;
    }

    /// <summary>
    /// スペースのみの文字列かどうか
    /// </summary>
    internal virtual System.Boolean pvt_onlySpace(System.String input)
    {
        // Returns true only when delim2 appears before any other non-whitespace character, and a
        // string of only whitespace gives false. With delim2 set to ';', "  ;x" gives true and "
        // x;" gives false. The default line feed turns the check off.
        if (this.delim2 == (Char)10)
        {
            return false;
        }
        foreach (char n in input)
        {
            if (n == this.delim2)
            {
                return true;
            }
            else if (Char.IsWhiteSpace(n) == false)
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Always returns the string of entry 29074 and leaves input as it is; an override can change
    /// input through the ref parameter.
    /// </summary>
    internal virtual System.String pvt_subComment(ref System.String input)
    {
        return ResourceStrings.LookupString(29074);
    }

    /// <summary>
    /// read a file 
    /// </summary>
    internal System.Collections.Generic.List<System.String> loadFile(System.String filepath)
    {
        // read all
        System.IO.StreamReader sr = new System.IO.StreamReader(
            filepath, System.Text.Encoding.GetEncoding(ResourceStrings.LookupString(6686)));
        // The whole file is read in one call, using the encoding named by entry 6686. The text
        // then goes through the same splitting and merging as clipboard text.
        System.String str = sr.ReadToEnd();
        sr.Close();

        return this.loadClipboard(str);
    }

    /// <summary>
    /// open a file and read it.
    /// </summary>
    /// <returns>sucess : the list string which is in the file. failed: null</returns>
    internal System.Collections.Generic.List<System.String> loadFile(System.String alertString, out System.String filepath)
    {
        // alertString becomes the dialog's Filter, so it must follow the WinForms filter format of
        // description and pattern pairs separated by '|'. On cancel, filepath is set to an empty
        // string and null is returned, so callers must check for null.
        OpenFileDialog ofd = new OpenFileDialog();
        ofd.CheckFileExists = true;
        ofd.Filter = alertString;

        if (ofd.ShowDialog() == DialogResult.OK)
        {
            filepath = ofd.FileName;
            return this.loadFile(filepath);
        }
        else
        {
            filepath = "";
        }
        return null;
    }

    /// <summary>
    /// Clipboard content without a text format becomes an empty string through Convert.ToString,
    /// and loadClipboard(string) turns that into a list with one empty entry.
    /// </summary>
    internal System.Collections.Generic.List<System.String> loadClipboard()
    {
        IDataObject iData = Clipboard.GetDataObject();
        System.Collections.Generic.List<System.String> strList = new System.Collections.Generic.List<System.String>();
        System.String str = System.Convert.ToString(iData.GetData(DataFormats.Text));
        return this.loadClipboard(str);
    }

    /// <summary>
    /// Removes every occurrence of entries 29166 and 24285, then splits on the characters of
    /// delimSet. On both paths below, empty pieces from adjacent delimiters are kept as empty
    /// entries.
    /// </summary>
    internal System.Collections.Generic.List<System.String> loadClipboard(System.String str)
    {
        System.Collections.Generic.List<System.String> strList = new System.Collections.Generic.List<System.String>();
        System.String formattedStr = str.Replace(ResourceStrings.LookupString(29166), string.Empty);
        formattedStr = formattedStr.Replace(ResourceStrings.LookupString(24285), string.Empty);

        string[] strArray = formattedStr.Split(this.delimSet);
        int Count = strArray.GetUpperBound(0);
        // With mergeLine equal to '~', the pieces are returned exactly as split and are not
        // trimmed.
        if (this.mergeLine == '~')
        {
            strList.AddRange(strArray);
            return strList;
        }

        string mergeStr = this.mergeLine.ToString();
        // Each piece is trimmed. While it ends in mergeLine, the marker is cut off and the next
        // trimmed piece is appended after delim, and i advances so that piece is not added again.
        // With marker '&' and pieces "a &", " b&" and "c", the result is one entry: "a ", delim,
        // "b", delim, "c". The space before a removed marker stays.
        for (int i = 0; i <= Count; i += 1)
        {
            string cleanStr = strArray[i];
            cleanStr = cleanStr.Trim();

            // merge forward lines
            while (cleanStr.EndsWith(mergeStr))
            {
                cleanStr = cleanStr.Substring(0, cleanStr.Length - 1);
                i += 1;
                // A marker on the last piece is dropped with nothing appended.
                if (i > Count)
                {
                    break;
                }
                string secondStr = strArray[i];
                secondStr = secondStr.Trim();

                cleanStr = cleanStr + this.delim + secondStr;
            }

            strList.Add(cleanStr);
        }
        return strList;
    }

    /// <summary>
    /// Returns the text after the first occurrence of entry 7548, skipping one character at the
    /// match, or an empty string when the entry is absent. pvt_slice returns the text before the
    /// match instead.
    /// </summary>
    internal System.String slice(System.String str)
    {
        System.Int32 start = str.IndexOf(ResourceStrings.LookupString(7548));
        if (start < 0)
        {
            return "";
        }
        start += 1;
        return str.Substring(start);
    }

    /// <summary>
    /// keywordに対応する括弧の中を抽出する
    /// </summary>
    internal System.String getKeyContent(System.String etxt, System.String Key)
    {
        // Scans groups of the form {key:content}, compares each key with Key ignoring case, and
        // returns the content of the first match, or null when none matches. For "{a:1}{B:2}" and
        // Key "b", the first group fails and the second gives "2". Text outside groups is ignored,
        // and spaces belong to the key. Content ends at the first '}', so it cannot hold a nested
        // group.
        int idx = 0;
        int etxtlen = etxt.Length;

        while (idx < etxtlen)
        {
            string str = "";
            string tagstr = "";

            //pass until key char
            while (idx < etxtlen && '{' != (etxt[idx++]))
            {
            }

            //get key string
            while (idx < etxtlen && ':' != (etxt[idx++]))
            {
                str += etxt[idx - 1];
            }

            //get corresponding parentheses
            while (idx < etxtlen && '}' != (etxt[idx++])) tagstr += etxt[idx - 1];

            if (String.Compare(str, Key, true) == 0)
            {
                return tagstr;
            }
        }
        return null;
    }

    /// <summary>
    /// keywordに対応する部分を取り除いた文字列を返す
    /// </summary>
    internal System.String removeKeyContent(System.String etxt, System.String Key)
    {
        // Rebuilds the string group by group, using the same scan as getKeyContent. Text before
        // each '{' is kept, and each group whose key matches Key (ignoring case) is left out. The
        // other groups are written back as entry 29078, key, entry 7548, content, entry 13991.
        System.Int32 idx = 0;
        System.Int32 etxtlen = etxt.Length;
        System.String tagstr = "";

        while (idx < etxtlen)
        {
            System.String str = "";
            System.String restTag = "";

            //pass until key char
            while ((idx < etxtlen) && ('{' != (etxt[idx++]))) tagstr += etxt[idx - 1];

            //get key string
            while ((idx < etxtlen) && (':' != (etxt[idx++]))) str += etxt[idx - 1];

            //get corresponding parentheses
            while ((idx < etxtlen) && ('}' != (etxt[idx++]))) restTag += etxt[idx - 1];

            if (System.String.Compare(str, Key, true) == 0)
            {
                continue;
            }

            tagstr = tagstr + ResourceStrings.LookupString(29078) + str + ResourceStrings.LookupString(7548) + restTag + ResourceStrings.LookupString(13991);
        }
        return tagstr;
    }

    /// <summary>
    /// Writes every group back with entries 29078, 7548 and 13991 around key and content. The
    /// content of every group whose key matches Key (ignoring case) is replaced with KeyContent,
    /// since the scan does not stop at the first match. If no group matched, a new group for Key is
    /// appended, so "{a:1}" with Key "b" gives the group for a followed by a new group for b.
    /// </summary>
    internal System.String frank_wrapKeyContent(System.String args, System.String Key, System.String KeyContent)
    {
        System.Int32 idx = 0;
        System.Int32 etxtlen = args.Length;
        System.String tagstr = "";
        System.Boolean keyFound = false;
        System.String str = "";
        while ((idx < etxtlen))
        {
            str = "";

            //pass until key char
            while ((idx < etxtlen) && ('{' != (args[idx++]))) tagstr += args[idx - 1];

            //get key string
            System.String keyInStr = "";
            while ((idx < etxtlen) && (':' != (args[idx++]))) keyInStr += args[idx - 1];

            tagstr += ResourceStrings.LookupString(29078);
            tagstr += keyInStr;
            tagstr += ResourceStrings.LookupString(7548);

            //get corresponding parentheses
            while ((idx < etxtlen) && ('}' != (args[idx++])))
                str += args[idx - 1];

            if (System.String.Compare(keyInStr, Key, true) == 0)
            {
                keyFound = true;
                //found!! modify
                tagstr += KeyContent + ResourceStrings.LookupString(13991);
            }
            else
            {
                //not found!!! append rest tag
                tagstr += str + ResourceStrings.LookupString(13991);
            }
        }

        if (keyFound == false)
        {
            //not found!!! append key and content
            tagstr += ResourceStrings.LookupString(29078)
                + Key
                + ResourceStrings.LookupString(7548)
                + KeyContent
                + ResourceStrings.LookupString(13991);
        }
        return tagstr;
    }
    #region getIndices

    /// <summary>
    /// Collects the numbers after each '#' in a comma-separated reference list, and null, empty
    /// text or the entry 6139 token give an empty list. When the text does not start with entry
    /// 5949, "#1, #22" works like this: the first '#' is read up to the comma (1), the loop moves
    /// on to the next '#', and 22 is read to the end, giving [1, 22]. Characters outside a '#'
    /// number are skipped.
    /// </summary>
    internal System.Collections.Generic.List<System.Int32> frank_getIndices(System.String str_indices)
    {
        System.Collections.Generic.List<System.Int32> rr = new System.Collections.Generic.List<System.Int32>();
        if (string.IsNullOrEmpty(str_indices))
        {
            return rr;
        }
        if (ResourceStrings.LookupString(6139) == str_indices)
        {
            return rr;
        }

        System.String nn = "";
        System.Int32 leng = str_indices.Length;
        System.Int32 pos = 0;

        while (char.IsWhiteSpace(str_indices[pos]))
        {
            if (++pos >= leng) { break; }
        }

        while (char.IsWhiteSpace(str_indices[leng - 1]))
        {
            leng -= 1;
        }
        // The prefix test uses the untrimmed string and sets pos to 1, so it applies only when the
        // text starts with entry 5949 directly. In that case one trailing ')' is also cut off so
        // it never reaches Int32.Parse.
        if (str_indices.StartsWith(ResourceStrings.LookupString(5949)))
        {
            pos = 1;
            if (str_indices[leng - 1] == ')')
            {
                leng -= 1;// ")" remove
            }
        }

        // get strings in braces
        while (pos < leng)
        {
            System.Char Code = str_indices[pos];
            if (Code == '#')
            {
                pos += 1;
                // Each number runs from after '#' to the next comma or to the trimmed end, and
                // Int32.Parse throws on any other character inside it.
                for (; pos < leng; pos++)
                {
                    Code = str_indices[pos];
                    if (',' == Code)
                    {
                        rr.Add(System.Int32.Parse(nn));
                        nn = "";
                        break;
                    }
                    nn += Code;
                }
                if (nn != "")
                {
                    rr.Add(System.Int32.Parse(nn));
                }
            }

            pos += 1;
        }
        return rr;
    }

    /// <summary>
    /// Reads a list written as ((x,y,z),(x,y,z)) with no spaces, and posB starts at 2 to pass the
    /// two opening parentheses. For "((1,2,3),(4,5,6))" the first point ends at the ')' at index 7
    /// and index 8 is ','. posB += 2 then jumps over ",(" to the 4. After the second point the next
    /// character is ')', which ends the loop.
    /// </summary>
    internal Rhino.Geometry.Point3d[] frank_getPoint3DList(System.String str_indices)
    {
        System.Int32 pointsarraySize = 100;
        System.Int32 pointCounter = 0;
        System.Int32 posB = 2;
        System.Int32 leng = str_indices.Length;
        Rhino.Geometry.Point3d[] ppp = new Rhino.Geometry.Point3d[pointsarraySize];
        // For the entry 6139 token, the 100-slot buffer of default points is returned as it is
        // rather than an empty array.
        if (str_indices == ResourceStrings.LookupString(6139))
        {
            return ppp;
        }
        System.String strw = "";
        while (true)
        {
            System.Char Code = str_indices[posB];
            Rhino.Geometry.Point3d ctrPt = new Rhino.Geometry.Point3d();

            //get str_indices 'x'
            while (true)
            {
                Code = str_indices[posB];
                if (Code == ',')
                {
                    ctrPt.X = System.Double.Parse(strw, DALSALIO.ggBasic.niDOT);
                    strw = "";
                    break;
                }
                strw += Code;
                posB += 1;
            }

            //get str_indices 'y'
            posB += 1;
            for (; posB < leng; posB++)
            {
                Code = str_indices[posB];
                if (Code == ',')
                {
                    ctrPt.Y = System.Double.Parse(strw, DALSALIO.ggBasic.niDOT);
                    strw = "";
                    break;
                }
                strw += Code;
            }

            //get str_indices 'z'
            posB += 1;
            for (; posB < leng; posB++)
            {
                Code = str_indices[posB];
                if (Code == ')')
                {
                    ctrPt.Z = System.Double.Parse(strw, DALSALIO.ggBasic.niDOT);
                    strw = "";

                    // Array Expand
                    if (pointCounter == pointsarraySize)
                    {
                        Rhino.Geometry.Point3d[] tmpArray = ppp;
                        pointsarraySize *= 100;
                        ppp = new Rhino.Geometry.Point3d[pointsarraySize];
                        tmpArray.CopyTo(ppp, 0);
                    }

                    ppp[pointCounter++] = ctrPt;
                    break;
                }
                strw += Code;
            }

            Code = str_indices[++posB];
            if (Code == ')')
            {
                break;
            }
            posB += 1 + 1;
        }

        System.Int32 endnum = pointCounter;
        Rhino.Geometry.Point3d[] pList = new Rhino.Geometry.Point3d[endnum];
        for (System.Int32 i = 0; i < endnum; i++)
        {
            pList[i] = ppp[i];
        }
        return pList;
    }

    /// <summary>
    /// Same walk as frank_getPoint3DList for pairs: the input is ((x,y),(x,y)) without spaces, and
    /// y ends at ')'. The entry 6139 token returns the 100-slot default buffer here too.
    /// </summary>
    internal Rhino.Geometry.Point2d[] frank_getPoint2DList(System.String str_indices)
    {
        System.Int32 pointsarraySize = 100;
        System.Int32 pointCounter = 0;
        System.Int32 posB = 2;

        System.Int32 leng = str_indices.Length;
        Rhino.Geometry.Point2d[] ppp = new Rhino.Geometry.Point2d[pointsarraySize];
        if (str_indices == ResourceStrings.LookupString(6139))
        {
            return ppp;
        }
        System.String strw = "";
        System.Char Code;

        Rhino.Geometry.Point2d ctrPt;
        Rhino.Geometry.Point2d[] tmpArray;
        while (true)
        {
            Code = str_indices[posB];
            ctrPt = new Rhino.Geometry.Point2d();

            //get str_indices 'x'
            while (true)
            {
                Code = str_indices[posB];
                if (Code == ',')
                {
                    ctrPt.X = System.Double.Parse(strw, DALSALIO.ggBasic.niDOT);
                    strw = "";
                    break;
                }
                strw += Code;
                posB += 1;
            }

            //get str_indices 'y'
            posB += 1;
            for (; posB < leng; posB++)
            {
                Code = str_indices[posB];
                if (Code == ')')
                {
                    ctrPt.Y = System.Double.Parse(strw, DALSALIO.ggBasic.niDOT);
                    strw = "";

                    // Array Expand
                    if (pointCounter == pointsarraySize)
                    {
                        tmpArray = ppp;
                        pointsarraySize *= 100;
                        ppp = new Rhino.Geometry.Point2d[pointsarraySize];
                        tmpArray.CopyTo(ppp, 0);
                    }

                    ppp[pointCounter++] = ctrPt;
                    break;
                }
                strw += Code;
            }

            Code = str_indices[++posB];
            if (Code == ')')
            {
                break;
            }
            posB += 1 + 1;
        }

        tmpArray = new Rhino.Geometry.Point2d[pointCounter];

        for (System.Int32 i = 0; i < pointCounter; i++)
        {
            tmpArray[i] = ppp[i];
        }
        return tmpArray;
    }

    /// <summary>
    /// Expects a parenthesized list such as (1,2). The entry 6139 token, or a first non-space
    /// character other than '(', gives an empty list.
    /// </summary>
    internal System.Collections.Generic.List<System.Int32> frank_getIntList(System.String str_indices)
    {
        System.Collections.Generic.List<Int32> array = new System.Collections.Generic.List<Int32>();
        if (str_indices == ResourceStrings.LookupString(6139))
        {
            return array;    // 空の配列を返す
        }
        System.Int32 leng = str_indices.Length;
        System.Char Code;
        System.Int32 intVal = 0;

        System.Int32 pos = 0;
        // delete needless space
        while (char.IsWhiteSpace(str_indices[pos])) if (++pos >= leng) break;
        while (char.IsWhiteSpace(str_indices[leng - 1])) leng -= 1;
        Code = str_indices[pos];
        if (Code != '(')
        {
            return array;
        }

        pos += 1;
        // A number starts at any character other than ',' and continues through digits. It is
        // added only when a non-digit follows it within the trimmed text and int.TryParse accepts
        // it. So (1,2) gives [1, 2] and -5 is accepted, but a token that does not parse is
        // dropped, and a list without its closing ')' loses its last number.
        while (pos < leng)
        {
            Code = str_indices[pos];
            if (Code != ',')
            {
                System.String strw = "";
                strw += Code;
                pos += 1;
                while (pos < leng)
                {
                    Code = str_indices[pos];
                    if (char.IsDigit(Code) == false)
                    {
                        if (int.TryParse(strw, out intVal))
                        {
                            array.Add(intVal);
                        }
                        break;
                    }
                    strw += Code;
                    pos += 1;
                }
            }
            pos += 1;
        }

        return array;
    }

    /// <summary>
    /// Expects a parenthesized list of apostrophe-quoted strings, so ('a','b') gives [a, b].
    /// Characters outside quotes are ignored, and '' gives an empty entry.
    /// </summary>
    internal System.Collections.Generic.List<System.String> frank_getStringList(System.String str_indices)
    {
        System.Collections.Generic.List<System.String> array = new System.Collections.Generic.List<System.String>();
        if (str_indices == ResourceStrings.LookupString(6139))
        {
            return array;    // 空の配列を返す
        }
        System.Int32 leng = str_indices.Length;
        System.Char Code;

        System.Int32 pos = 0;
        // delete needless space
        while (char.IsWhiteSpace(str_indices[pos])) if (++pos >= leng) break;
        while (char.IsWhiteSpace(str_indices[leng - 1])) leng -= 1;
        Code = str_indices[pos];
        if (Code != '(')
        {
            return array;    // 空の配列を返す
        }
        pos += 1;
        while (pos < leng)
        {
            Code = str_indices[pos];
            if (Code == '\'')
            {
                System.String strw = "";
                pos += 1;
                for (; pos < leng; pos++)
                {
                    Code = str_indices[pos];
                    // A closing quote adds the string here and clears it, so the check below adds
                    // only a string left without a closing quote.
                    if (Code == '\'')
                    {
                        array.Add(strw);    // 取得した文字列
                        strw = "";
                        break;
                    }
                    strw += Code;
                }

                if (!string.IsNullOrEmpty(strw))
                {
                    array.Add(strw);
                }
            }
            pos += 1;
        }

        return array;
    }

    /// <summary>
    /// Expects ((x,y,z),(x,y,z)). An inner tuple is read only where a '(' is found, so spaces or
    /// other characters between tuples are passed over. Coordinates are parsed with the
    /// ggBasic.niDOT format, and Double.Parse throws on a malformed number.
    /// </summary>
    internal System.Collections.Generic.List<Rhino.Geometry.Vector3d> frank_getVector3DList(System.String str_indices)
    {
        System.Collections.Generic.List<Rhino.Geometry.Vector3d> array = new System.Collections.Generic.List<Rhino.Geometry.Vector3d>();
        if (str_indices == ResourceStrings.LookupString(6139))
        {
            return array;  //空の配列を返す
        }
        System.String strw = "";
        System.Int32 leng = str_indices.Length;
        System.Char Code;

        System.Int32 pos = 0;
        // delete needless space
        while (char.IsWhiteSpace(str_indices[pos])) if (++pos >= leng) break;
        while (char.IsWhiteSpace(str_indices[leng - 1])) leng -= 1;

        Code = str_indices[pos];
        if (Code != '(')
        {
            return array;  // 空の配列を返す
        }
        pos += 1;

        while (pos < leng)
        {
            Code = str_indices[pos];
            if (Code == '(')
            {
                Rhino.Geometry.Vector3d tmpDir = new Rhino.Geometry.Vector3d();

                //get  'x'
                pos += 1;
                for (; pos < leng; pos++)
                {
                    Code = str_indices[pos];
                    if (Code == ',')
                    {
                        tmpDir.X = System.Double.Parse(strw, DALSALIO.ggBasic.niDOT);
                        strw = "";
                        break;
                    }
                    strw += Code;
                }

                //get  'y'
                pos += 1;
                for (; pos < leng; pos++)
                {
                    Code = str_indices[pos];
                    if (Code == ',')
                    {
                        tmpDir.Y = System.Double.Parse(strw, DALSALIO.ggBasic.niDOT);
                        strw = "";
                        break;
                    }
                    strw += Code;
                }

                // get 'z'
                pos += 1;
                for (; pos < leng; pos++)
                {
                    Code = str_indices[pos];
                    if (Code == ')')
                    {
                        tmpDir.Z = System.Double.Parse(strw, DALSALIO.ggBasic.niDOT);
                        strw = "";
                        array.Add(tmpDir);
                        break;
                    }
                    strw += Code;
                }
            }

            pos += 1;
        }
        return array;
    }

    /// <summary>
    /// Same tuple walk as frank_getVector3DList, but with integers: "((1,2,3),(4,5,6))" gives the
    /// triples (1,2,3) and (4,5,6). The entry 6139 token, or a missing leading '(', gives an empty
    /// array.
    /// </summary>
    internal System.Tuple<System.Int32, System.Int32, System.Int32>[] frank_getIndexSet(System.String str_indices)
    {
        System.Collections.Generic.List<System.Tuple<System.Int32, System.Int32, System.Int32>> array =
            new System.Collections.Generic.List<System.Tuple<System.Int32, System.Int32, System.Int32>>(100);
        if (str_indices == ResourceStrings.LookupString(6139)) return new System.Tuple<System.Int32, System.Int32, System.Int32>[0];

        System.String strw = "";

        System.Int32 leng = str_indices.Length;
        System.Int32 pos = 0;
        // delete needless space
        while (char.IsWhiteSpace(str_indices[pos])) if (++pos >= leng) break;
        while (char.IsWhiteSpace(str_indices[leng - 1])) leng -= 1;

        char Code = str_indices[pos];
        if (Code != '(') return new System.Tuple<System.Int32, System.Int32, System.Int32>[0];
        pos += 1;

        while (pos < leng)
        {
            Code = str_indices[pos];

            if (Code == '(')
            {
                System.Int32 val0 = 0;
                System.Int32 val1 = 0;
                System.Int32 val2 = 0;

                for (pos += 1; pos < leng; pos++)
                {
                    Code = str_indices[pos];
                    if (Code == ',')
                    {
                        val0 = System.Int32.Parse(strw);
                        strw = "";
                        break;
                    }
                    strw += Code;
                }

                pos += 1;
                for (; pos < leng; pos++)
                {
                    Code = str_indices[pos];
                    if (Code == ',')
                    {
                        val1 = System.Int32.Parse(strw);
                        strw = "";
                        break;
                    }
                    strw += Code;
                }

                pos += 1;
                for (; pos < leng; pos++)
                {
                    Code = str_indices[pos];
                    if (Code == ')')
                    {
                        val2 = System.Int32.Parse(strw);
                        strw = "";
                        array.Add(new System.Tuple<System.Int32, System.Int32, System.Int32>(val0, val1, val2));
                        break;
                    }
                    strw += Code;
                }
            }

            pos += 1;
        }
        return array.ToArray();
    }
    #endregion// getIndices

    /// <summary>
    /// Double version of frank_getIndexSet, which parses each coordinate with the ggBasic.niDOT
    /// format.
    /// </summary>
    internal System.Tuple<System.Double, System.Double, System.Double>[] getVertexSet(System.String str_indices)
    {
        System.Collections.Generic.List<System.Tuple<System.Double, System.Double, System.Double>> array =
            new System.Collections.Generic.List<System.Tuple<System.Double, System.Double, System.Double>>(100);
        if (str_indices == ResourceStrings.LookupString(6139)) return new System.Tuple<System.Double, System.Double, System.Double>[0];

        System.String strw = "";

        System.Int32 leng = str_indices.Length;
        System.Int32 pos = 0;
        // delete needless space
        while (char.IsWhiteSpace(str_indices[pos])) if (++pos >= leng) break;
        while (char.IsWhiteSpace(str_indices[leng - 1])) leng -= 1;
        char Code = str_indices[pos];
        if (Code != '(') return new System.Tuple<System.Double, System.Double, System.Double>[0];
        pos += 1;

        while (pos < leng)
        {
            Code = str_indices[pos];

            if (Code == '(')
            {
                System.Double val0 = 0;
                System.Double val1 = 0;
                System.Double val2 = 0;

                for (pos += 1; pos < leng; pos++)
                {
                    Code = str_indices[pos];
                    if (Code == ',')
                    {
                        val0 = System.Double.Parse(strw, DALSALIO.ggBasic.niDOT);
                        strw = "";
                        break;
                    }
                    strw += Code;
                }

                pos += 1;
                for (; pos < leng; pos++)
                {
                    Code = str_indices[pos];
                    if (Code == ',')
                    {
                        val1 = System.Double.Parse(strw, DALSALIO.ggBasic.niDOT);
                        strw = "";
                        break;
                    }
                    strw += Code;
                }

                pos += 1;
                for (; pos < leng; pos++)
                {
                    Code = str_indices[pos];
                    if (Code == ')')
                    {
                        val2 = System.Double.Parse(strw, DALSALIO.ggBasic.niDOT);
                        strw = "";
                        array.Add(new System.Tuple<System.Double, System.Double, System.Double>(val0, val1, val2));
                        break;
                    }
                    strw += Code;
                }
            }

            pos += 1;
        }
        return array.ToArray();
    }

    /// <summary>
    /// Splits an attribute list at commas that lie outside quotes and parentheses, so a text like
    /// #1,(#2,#3),'x,y' gives three entries. Whitespace outside quotes and parentheses is dropped.
    /// An empty attribute between two commas gives an empty entry, but a trailing empty one is not
    /// added. args must be non-empty, since args[0] is read before any check.
    /// </summary>
    internal System.Collections.Generic.List<System.String> split_data(System.String args)
    {
        System.String result = "";
        System.Collections.Generic.List<System.String> resultArray = new System.Collections.Generic.List<System.String>();
        System.Int32 length = args.Length;
        System.Int32 pos = 0;
        System.Char Code = args[pos];

        // consume leading whitespace
        while (System.Char.IsWhiteSpace(Code))
        {
            if (++pos >= length) break;
            Code = args[pos];
        }

        while (pos < length)
        {
            Code = args[pos];
            while (System.Char.IsWhiteSpace(Code))
            {
                if (++pos >= length) break;
                Code = args[pos];
            }

            // A quoted string is copied with its quotes written as entry 6137, and a doubled quote
            // inside is kept as entry 6137 followed by a quote. The loop stops at the first single
            // quote. Code then holds the character after the closing quote, so the comma test
            // below sees it.
            if (Code == '\'')
            {
                result += ResourceStrings.LookupString(6137);
                pos += 1;
                for (; pos < length; pos++)
                {
                    Code = args[pos];
                    if (Code == '\'')
                    {
                        if (pos + 1 >= length || args[pos + 1] != '\'') break;
                        result += ResourceStrings.LookupString(6137);
                        pos += 1;
                    }
                    result = result + Code;
                }
                result += ResourceStrings.LookupString(6137);
                if (++pos < length) Code = args[pos];
            }
            else if (Code == '(')
            {
                // Nesting is tracked with level, so only the ')' that matches this '(' ends the
                // group. Quoted text inside is copied by the inner loop, so parentheses in it are
                // not counted, and the closing quote itself is appended by the line after the
                // level checks.
                pos += 1;
                result += ResourceStrings.LookupString(5949);
                System.Int32 level = 0;
                for (; pos < length; pos++)
                {
                    Code = args[pos];
                    if (Code == '\'')
                    {
                        result += ResourceStrings.LookupString(6137);
                        pos += 1;
                        for (; pos < length; pos++)
                        {
                            Code = args[pos];
                            if (Code == '\'')
                            {
                                if (pos + 1 >= length || args[pos + 1] != '\'') break;
                                result += ResourceStrings.LookupString(6137);
                                pos += 1;
                            }
                            result = result + Code;
                        }
                    }
                    if (Code == '(') level += 1;
                    if (Code == ')')
                    {
                        if (level == 0) break;
                        level -= 1;
                    }
                    result = result + Code;
                }
                result += ResourceStrings.LookupString(5920);
                if (++pos < length) Code = args[pos];
            }

            // Plain characters are appended one at a time, and a comma closes the current entry.
            if (pos < length)
            {
                if (Code == ',')
                {
                    resultArray.Add(result);
                    result = "";
                }
                else
                {
                    result = result + Code;
                }
            }
            pos += 1;
        }

        if (!string.IsNullOrEmpty(result))
        {
            resultArray.Add(result);
        }
        return resultArray;
    }

    /// <summary>
    /// 表示できない文字をコード表記に変換する
    /// </summary>
    internal System.String frank_ifcMake(System.String args)
    {
        // Each character with a code below 32 or above 126 is replaced by entry 29080, then its
        // code formatted by entry 29087 and upper-cased, then entry 29060. Printable ASCII is
        // copied unchanged, apostrophe and backslash included.
        System.String str = "";
        for (System.Int32 pos = 0; pos < args.Length; pos++)
        {
            System.Char code = args[pos];
            System.Int32 codeValue = code;
            if (codeValue < 32 || codeValue > 126)
            {
                str = str + ResourceStrings.LookupString(29080) + string.Format(ResourceStrings.LookupString(29087), codeValue).ToUpper() + ResourceStrings.LookupString(29060);
            }
            else
            {
                str = str + code;
            }
        }
        return str;
    }

    /// <summary>
    /// コード表記された文字を元の文字に戻す
    /// </summary>
    internal System.String frank_ifcUnmake(System.String args)
    {
        // Decodes escapes that start with a backslash. \S\c gives the character c shifted up by
        // 128, and \X\hh gives the character for two hex digits, so \X\41 gives 'A'. \X2\ starts
        // groups of four hex digits, each one UTF-16 unit, that run until the next backslash. The
        // loop stops four characters before the end, so the last four characters are never
        // decoded.
        System.Int32 limit = args.Length - 4;
        System.Int32 posB = 0;
        System.String str = "";
        while (posB < limit)
        {
            System.Char code = args[posB];
            if (code == '\\')
            {
                if (args[posB + 2] == '\\')
                {
                    if (args[posB + 1] == 'S')
                    {
                        System.Char UploadCode = args[posB + 3];
                        // For \S\A, the code of 'A' (65) plus 128 gives the character with code
                        // 193. posB += 3 and the loop's += 1 together step over all four
                        // characters.
                        str = str + ((System.Char)(UploadCode + 128));
                        posB += 3;
                    }
                    else if (args[posB + 1] == 'X' && args.Length > (posB + 4))
                    {
                        System.String ascCode = args.Substring(posB + 3, 2);
                        // The hex value is turned into bytes with BitConverter, and the first
                        // character decoded with the ASCII encoding is kept. posB += 4 plus the
                        // loop step passes the five characters of the escape.
                        code = System.Text.Encoding.ASCII.GetChars(System.BitConverter.GetBytes(System.Convert.ToInt32(ascCode, 16)))[0];
                        str = str + code;
                        posB += 4;
                    }
                    else
                    {
                        str = str + args[posB];
                    }
                }
                else if (args[posB + 3] == '\\' && args[posB + 2] == '2' && args[posB + 1] == 'X')
                {
                    // For \X2\00E9\X0\, the group 00E9 decodes to 'é'. The loop stops on the
                    // backslash of the closing \X0\, and posB += 3 plus the loop step passes those
                    // four characters without checking them.
                    posB += 4;
                    for (; args[posB] != '\\'; posB += 4)
                    {
                        System.String uniCode = args.Substring(posB, 4);
                        code = System.Text.Encoding.Unicode.GetChars(System.BitConverter.GetBytes(System.Convert.ToInt32(uniCode, 16)))[0];
                        str = str + code;
                    }
                    posB += 3;
                }
                else
                {
                    str = str + args[posB];
                }
            }
            else
            {
                str = str + args[posB];
            }
            posB += 1;
        }

        // Copies the tail that was not examined: the last four characters, or the whole string
        // when it is shorter than five.
        while (posB < args.Length)
        {
            str = str + args[posB++];
        }
        return str;
    }

    /// <summary>
    /// Reads a reference token. After trimming, the entry 6139 and entry 8410 tokens give 0.
    /// Otherwise the first character is dropped and the rest is parsed, so "#12" gives 12. set_int
    /// writes the matching form.
    /// </summary>
    internal System.Int32 get_int(System.String str_Int32)
    {
        System.String NoWhitespace = str_Int32.Trim();
        if (NoWhitespace == ResourceStrings.LookupString(6139))
        {
            return 0;
        }
        if (NoWhitespace == ResourceStrings.LookupString(8410))
        {
            return 0;
        }
        return System.Int32.Parse(NoWhitespace.Substring(1));
    }

    /// <summary>
    /// Zero is written as the entry 6139 token, which get_int reads back as 0. Any other value is
    /// written as entry 4412 followed by the number.
    /// </summary>
    internal System.String set_int(System.Int32 ii)
    {
        if (ii == 0) return ResourceStrings.LookupString(6139);
        return ResourceStrings.LookupString(4412) + ii;
    }

    /// <summary>
    /// Writes entry 23399 and the first index, entry 1242 before each further index, and entry 5920
    /// at the end, so [3, 7] becomes those texts around 3 and 7. An empty list gives the entry 6139
    /// token. Lists of more than 50 items use a StringBuilder, and both branches produce the same
    /// text.
    /// </summary>
    internal System.String frank_setIndices(System.Collections.Generic.List<System.Int32> inds)
    {
        if (inds.Count == 0)
        {
            return ResourceStrings.LookupString(6139);
        }
        if (inds.Count > 50)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(ResourceStrings.LookupString(23399) + inds[0]);
            for (System.Int32 ii = 1; ii < inds.Count; ii++)
            {
                sb.Append(ResourceStrings.LookupString(1242) + inds[ii]);
            }
            return sb.ToString() + ResourceStrings.LookupString(5920);
        }
        else
        {
            System.String ans = ResourceStrings.LookupString(23399) + inds[0];
            for (System.Int32 i = 1; i < inds.Count; i++)
            {
                ans += ResourceStrings.LookupString(1242) + inds[i];
            }
            return ans + ResourceStrings.LookupString(5920);
        }
    }

    /// <summary>
    /// Cursor reader for a quoted string. It skips whitespace, and for '$' it moves Idx past the
    /// next comma and returns the entry 6139 token. Otherwise the text must start with an
    /// apostrophe, or an exception with the message of entry 29067 is thrown.
    /// </summary>
    internal System.String frank_getStr(System.String etxt, ref System.Int32 Idx)
    {
        System.Int32 pos = Idx;
        System.Int32 etxtlen = etxt.Length;

        // skip whitespace
        while (char.IsWhiteSpace(etxt[pos]))
        {
            if (++pos == etxtlen)
            {
                break;
            }
        }

        //like $
        if ('$' == etxt[pos])
        {
            //pass '$' pass until searching ','
            if (++pos < etxtlen)
            {
                // For "$,#5" read from 0, this loop consumes the comma and leaves the position at
                // 2. A '$' at the very end leaves it at the string's length. The other cursor
                // readers skip '$' the same way.
                while (',' != etxt[pos++])
                {
                    if (pos == etxtlen)
                    {
                        break;
                    }
                }
            }
            Idx = pos;
            return ResourceStrings.LookupString(6139);
        }

        System.String str = "";

        if ('\'' != (etxt[pos++]))
        {
            throw new System.Exception(ResourceStrings.LookupString(29067));
        }

        while (pos < etxtlen)
        {
            System.Char Code = etxt[pos];
            // A doubled apostrophe is kept as two apostrophes: one is added here and the second by
            // the append below, after pos has moved onto it. A single apostrophe ends the string.
            if (Code == '\'')
            {
                if (((pos + 1) >= etxtlen) || (etxt[(pos + 1)] != '\''))
                {
                    break;	// Quote end
                }
                str = str + '\'';
                pos += 1;
            }
            str = str + Code;
            pos += 1;
        }

        // pos is on the closing apostrophe, and + 2 steps over it and one more character, the
        // comma. For "'ab',#5" read from 0, the closing quote is at 3 and Idx becomes 5, the '#'.
        // A space before the comma is not skipped.
        Idx = pos + 2;
        return str;
    }

    /// <summary>
    /// Reads a .X. logical. '$' gives UNKNOWN and moves past the next comma; T or t gives TRUE, F
    /// or f gives FALSE, and any other letter gives UNKNOWN. Text that does not start with '.'
    /// throws with the message of entry 29067.
    /// </summary>
    internal DALSALIO.IFC.IfcLogicalEnum frank_getLog(System.String etxt, ref System.Int32 Idx)
    {
        DALSALIO.IFC.IfcLogicalEnum logi = DALSALIO.IFC.IfcLogicalEnum.UNKNOWN;
        System.Int32 pos = Idx;
        System.Int32 etxtlen = etxt.Length;

        // skip whitespace
        while (System.Char.IsWhiteSpace(etxt[pos]))
        {
            if (++pos == etxtlen)
            {
                break;
            }
        }

        if ('$' == etxt[pos])
        {
            //pass until ','
            if (++pos < etxtlen)
            {
                while (',' != etxt[pos++])
                {
                    if (pos == etxtlen)
                    {
                        break;
                    }
                }
            }
            Idx = pos;
            return logi;
        }

        if ('.' != (etxt[pos++])) { throw new System.Exception(ResourceStrings.LookupString(29067)); }
        // For ".T.,#3" read from 0, the letter is read at index 1, pos becomes 2, and Idx is set
        // to 4, the '#'.
        System.Char letter = System.Char.ToUpper(etxt[pos++]);
        if ('T' == letter)
            logi = DALSALIO.IFC.IfcLogicalEnum.TRUE;
        else if ('F' == letter)
            logi = DALSALIO.IFC.IfcLogicalEnum.FALSE;

        Idx = pos + 2;// 後ろ二つ分「.,」を飛ばす
        return logi;
    }

    /// <summary>
    /// Boolean form of frank_getLog. '$' and every letter except T give false, so UNKNOWN cannot be
    /// told apart from FALSE here.
    /// </summary>
    internal System.Boolean frank_getLogical(System.String etxt, ref System.Int32 pos)
    {
        System.Int32 idx = pos;
        System.Int32 etxtlen = etxt.Length;

        // skip whitespace
        while (System.Char.IsWhiteSpace(etxt[idx]))
        {
            if (++idx == etxtlen)
            {
                break;
            }
        }

        if ('$' == etxt[idx])
        {
            //pass until ','
            if (++idx < etxtlen)
            {
                while (',' != etxt[idx++])
                {
                    if (idx == etxtlen)
                    {
                        break;
                    }
                }
            }
            pos = idx;
            return false;
        }

        if ('.' != (etxt[idx++])) throw new System.Exception(ResourceStrings.LookupString(29067));

        System.Boolean logi = (System.Char.ToUpper(etxt[idx++]) == 'T');

        pos = idx + 2;// 後ろ二つ分「.,」を飛ばす
        return logi;
    }

    /// <summary>
    /// Reads one raw attribute up to the next ',' or ')' outside quotes and parentheses, and
    /// returns it with its quotes and brackets as written. A '(' is copied through the first ')'
    /// after it that is outside quotes, so nested parentheses are not tracked. For "P(1,'a'),#2"
    /// the result is P(1,'a'), and pos ends after the comma because the terminator is skipped.
    /// </summary>
    internal System.String frank_getEnt(System.String etxt, ref System.Int32 pos)
    {
        System.Int32 idx = pos;
        System.Int32 etxtlen = etxt.Length;

        // skip whitespace
        while (System.Char.IsWhiteSpace(etxt[idx]))
        {
            if (++idx == etxtlen)
            {
                break;
            }
        }

        //eg " IfcGridAxis(....);"
        System.String str = "";
        while (etxt[idx] != ',' && etxt[idx] != ')')
        {
            char code = etxt[idx++];
            str += code;
            if (code == '\'') // pass when within quotes
            {
                //pass until the next quote character
                code = etxt[idx++];
                str += code;
                while (code != '\'')
                {
                    code = etxt[idx++];
                    str += code;
                }
            }
            else if (code == '(')
            {
                while (code != ')')
                {
                    code = etxt[idx++];
                    str += code;
                    if (code == '\'')
                    {
                        code = etxt[idx++];
                        str += code;
                        while (code != '\'')
                        {
                            code = etxt[idx++];
                            str += code;
                        }
                    }
                }
            }

            if (idx == etxtlen) break;
        }
        pos = idx + 1;
        return str;
    }

    /// <summary>
    /// 空の場合には0を返す
    /// </summary>
    internal System.Double frank_getDouble(System.String etxt, ref System.Int32 pos)
    {
        // Cursor reader for a number. '$' gives 0.0 and moves past the next comma. Otherwise the
        // reader collects digits, '.', 'e', 'E', '+' and '-', then moves past the next comma,
        // ignoring anything between the number and that comma. For "1.5E3 ,x" it returns 1500 and
        // leaves pos on the x.
        System.Int32 idx = pos;
        System.Int32 etxtlen = etxt.Length;

        // skip whitespace
        while (System.Char.IsWhiteSpace(etxt[idx]))
        {
            if (++idx == etxtlen)
            {
                break;
            }
        }

        if ('$' == etxt[idx])
        {
            //pass until ','
            if (++idx < etxtlen)
            {
                while (',' != etxt[idx++])
                {
                    if (idx == etxtlen)
                    {
                        break;
                    }
                }
            }
            pos = idx;
            return 0.0;
        }

        // A value with none of those characters leaves str empty, and Double.Parse then throws
        // FormatException.
        System.String str = "";

        // Check numeric characters
        while (System.Char.IsDigit(etxt[idx])
                || (etxt[idx] == '.')
                || (etxt[idx] == 'e')
                || (etxt[idx] == 'E')
                || (etxt[idx] == '+')
                || (etxt[idx] == '-'))
        {
            str = str + etxt[idx++];
            if (idx == etxtlen)
            {
                break;
            }
        }

        //pass until ','
        if (idx < etxtlen)
        {
            while (',' != etxt[idx++])
            {
                if (idx == etxtlen)
                {
                    break;
                }
            }
        }

        pos = idx;
        // Parsed with the fixed number format, like the other double readers.
        return System.Double.Parse(str, DALSALIO.ggBasic.niDOT);
    }

    /// <summary>
    /// 空の場合には0を返す
    /// </summary>
    internal System.Int32 frank_getIndex(System.String etxt, ref System.Int32 pos)
    {
        // Cursor reader for a '#n' reference. '$' gives 0, and a missing '#' throws with the
        // message of entry 29067. Otherwise the digits are read and the position moves past the
        // next comma. For "#12 ,#3" it returns 12 and leaves pos on the second '#'.
        System.Int32 idx = pos;
        System.Int32 etxtlen = etxt.Length;

        // skip whitespace
        while (System.Char.IsWhiteSpace(etxt[idx]))
        {
            if (++idx == etxtlen)
            {
                break;
            }
        }

        if ('$' == etxt[idx])
        {
            //pass until ','
            if (++idx < etxtlen)
            {
                while (',' != etxt[idx++])
                {
                    if (idx == etxtlen)
                    {
                        break;
                    }
                }
            }
            pos = idx;
            return 0;
        }

        if ('#' != etxt[idx++])
        {
            throw new System.Exception(ResourceStrings.LookupString(29067));
        }

        System.String str = "";
        while (System.Char.IsDigit(etxt[idx]))
        {
            str = str + etxt[idx++];
            if (idx == etxtlen)
            {
                break;
            }
        }

        //pass until ','
        if (idx < etxtlen)
        {
            while (',' != etxt[idx++])
            {
                if (idx == etxtlen)
                {
                    break;
                }
            }
        }

        pos = idx;
        return int.Parse(str);
    }

    /// <summary>
    /// Reads a reference list such as (#1, #2), and '$' gives an empty list. Otherwise '(' and '#'
    /// must come first, and each later reference must be ',' then '#', with spaces allowed around
    /// the comma. Any break in that shape throws with the message of entry 29067. An empty list ()
    /// throws too, since a '#' is required right after '('.
    /// </summary>
    internal System.Collections.Generic.List<System.Int32> frank_getIndexList(System.String etxt, ref System.Int32 pos)
    {
        System.Int32 idx = pos;
        System.Int32 etxtlen = etxt.Length;

        // skip whitespace
        while (System.Char.IsWhiteSpace(etxt[idx]))
        {
            if (++idx == etxtlen)
            {
                break;
            }
        }

        if ('$' == etxt[idx])
        {
            //pass until ','
            if (++idx < etxtlen)
            {
                while (',' != etxt[idx++])
                {
                    if (idx == etxtlen)
                    {
                        break;
                    }
                }
            }
            pos = idx;
            return new System.Collections.Generic.List<System.Int32>();
        }

        while (System.Char.IsWhiteSpace(etxt[idx])) idx++;
        if ('(' != etxt[idx++])
        {
            throw new System.Exception(ResourceStrings.LookupString(29067));
        }
        if ('#' != etxt[idx++])
        {
            throw new System.Exception(ResourceStrings.LookupString(29067));
        }

        System.Collections.Generic.List<System.Int32> inds = new System.Collections.Generic.List<System.Int32>();
        while (etxt[idx] != ')')
        {
            System.String str = "";
            while (System.Char.IsDigit(etxt[idx]))
            {
                str = str + etxt[idx++];
                if (idx == etxtlen)
                {
                    break;
                }
            }
            inds.Add(int.Parse(str));
            if (idx == etxtlen)
            {
                break;
            }

            while (System.Char.IsWhiteSpace(etxt[idx])) idx++;
            if (etxt[idx] == ')')
            {
                break;
            }
            if (',' != etxt[idx++])
            {
                throw new System.Exception(ResourceStrings.LookupString(29067));
            }
            while (System.Char.IsWhiteSpace(etxt[idx])) idx++;
            if ('#' != etxt[idx++])
            {
                throw new System.Exception(ResourceStrings.LookupString(29067));
            }
        }

        // idx is on the closing ')', and + 2 passes it and the following comma, so "(#1, #2),x"
        // leaves pos on the x.
        pos = idx + 2;
        return inds;
    }

    /// <summary>
    /// Whole-token integer. After trimming, the entry 6139 and entry 8410 tokens give 0. Anything
    /// else goes to int.Parse as it stands, without dropping a first character the way get_int
    /// does.
    /// </summary>
    internal System.Int32 checkInt(System.String alpha)
    {
        System.String trim = alpha.Trim();
        if (trim == ResourceStrings.LookupString(6139))
        {
            return 0;
        }
        if (trim == ResourceStrings.LookupString(8410))
        {
            return 0;
        }
        return int.Parse(trim);
    }

    /// <summary>
    /// Zero is written as the entry 6139 token rather than "0", while checkIntToStr2 uses the entry
    /// 8410 token. checkInt reads both back as 0.
    /// </summary>
    internal System.String checkIntToStr(System.Int32 ee)
    {
        if (ee == 0)
        {
            return ResourceStrings.LookupString(6139);
        }
        return ee.ToString();
    }

    internal System.String checkIntToStr2(System.Int32 ee)
    {
        if (ee == 0)
        {
            return ResourceStrings.LookupString(8410);
        }
        return ee.ToString();
    }

    /// <summary>
    /// 空文字は0.0を返す
    /// </summary>
    internal System.Double checkDouble(System.String alpha)
    {
        // Works like checkInt, but parses the number with the ggBasic.niDOT format.
        System.String trim = alpha.Trim();
        if (trim == ResourceStrings.LookupString(6139))
        {
            return 0;
        }
        if (trim == ResourceStrings.LookupString(8410))
        {
            return 0;
        }
        return System.Double.Parse(trim, DALSALIO.ggBasic.niDOT);
    }

    /// <summary>
    /// Non-zero values use the format string of entry 29118, and zero gives the entry 6139 token.
    /// </summary>
    internal System.String checkDouble4(System.Double ee_CBusNum)
    {
        if (ee_CBusNum != 0.0)
        {
            return string.Format(ResourceStrings.LookupString(29118), ee_CBusNum);
        }
        return ResourceStrings.LookupString(6139);
    }

    /// <summary>
    /// Uses the parameterless ToString, so the text follows the current culture rather than the
    /// fixed format of checkDouble4.
    /// </summary>
    internal System.String checkDouble2(System.Double val)
    {
        if (val != 0.0)
        {
            return val.ToString();
        }
        return ResourceStrings.LookupString(6139);
    }

    /// <summary>
    /// Always formats with entry 29118, so zero is written as a number instead of the entry 6139
    /// token.
    /// </summary>
    internal System.String checkDouble3(System.Double val)
    {
        return string.Format(ResourceStrings.LookupString(29118), val);
    }
    #region bool

    /// <summary>
    /// Removes every occurrence of entry 8080, then tests whether the first remaining character,
    /// upper-cased, is 'T'; any other first character gives false. At least one character must
    /// remain after the removal.
    /// </summary>
    internal System.Boolean checkBool(System.String alpha)
    {
        System.String trim = alpha.Trim();
        if (System.Char.ToUpper(trim.Replace(ResourceStrings.LookupString(8080), "")[0]) == 'T')
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// false maps to entry 6033 and true to entry 5934, the same texts that
    /// checkToLogical(IfcLogicalEnum) writes for FALSE and TRUE.
    /// </summary>
    internal System.String checkToLogical(System.Boolean val)
    {
        if (val == false)
        {
            return ResourceStrings.LookupString(6033);
        }
        else
        {
            return ResourceStrings.LookupString(5934);
        }
    }

    /// <summary>
    /// Only the exact entry 6139 token, compared before trimming, gives UNKNOWN at once. Otherwise
    /// the first character left after removing entry 8080 decides: T gives TRUE, F gives FALSE, and
    /// anything else gives UNKNOWN.
    /// </summary>
    internal DALSALIO.IFC.IfcLogicalEnum convIfcLogical(System.String alpha)
    {
        System.String trim = alpha.Trim();
        if (alpha == ResourceStrings.LookupString(6139))
        {
            return DALSALIO.IFC.IfcLogicalEnum.UNKNOWN;
        }
        System.Char letter = System.Char.ToUpper(trim.Replace(ResourceStrings.LookupString(8080), "")[0]);
        if (letter == 'T')
        {
            return DALSALIO.IFC.IfcLogicalEnum.TRUE;
        }
        if (letter == 'F')
        {
            return DALSALIO.IFC.IfcLogicalEnum.FALSE;
        }
        return DALSALIO.IFC.IfcLogicalEnum.UNKNOWN;
    }

    /// <summary>
    /// TRUE maps to entry 5934, FALSE to entry 6033, and every other value to entry 6023.
    /// </summary>
    internal System.String checkToLogical(DALSALIO.IFC.IfcLogicalEnum val)
    {
        switch (val)
        {
            case DALSALIO.IFC.IfcLogicalEnum.TRUE:
                return ResourceStrings.LookupString(5934);
            default:
                if (val == DALSALIO.IFC.IfcLogicalEnum.FALSE)
                {
                    return ResourceStrings.LookupString(6033);
                }
                return ResourceStrings.LookupString(6023);
        }
    }
    #endregion

    /// <summary>
    /// Parses the digits directly after a leading '#' and stops at the first non-digit, so
    /// "#123abc" gives 123. Strings shorter than two characters, or not starting with '#', give 0.
    /// A '#' followed by a non-digit leaves nothing to parse, and int.Parse throws.
    /// </summary>
    internal System.Int32 getNum(System.String str)
    {
        System.Int32 len = str.Length;
        if (len < 2)
        {
            return 0;
        }
        if (str[0] == '#')
        {
        }
        else
        {
            return 0;
        }
        System.Int32 pos;
        System.String strs = "";
        for (pos = 1; pos < len; pos += 1)
        {
            System.Char Code = str[pos];  // pick up charactor 
            if (char.IsDigit(Code))
            {
                strs = strs + Code;
                continue;
            }
            return int.Parse(strs);
        }
        return int.Parse(strs);
    }

    /// <summary>
    /// 文字列内の参照番号に kk を加える
    /// </summary>
    internal System.String shiftIndices(System.String str, Int32 kk)
    {
        // Adds kk to every '#n' reference outside apostrophe-quoted text. Quoted text is copied as
        // it stands, with its opening quote written as entry 6137. With kk = 10, #3 becomes entry
        // 4412 followed by 13, while a '#5' inside quotes is left alone. A '#' must be followed by
        // at least one digit, or int.Parse throws.
        System.String ss = "";
        System.Int32 last = str.Length - 1;
        for (Int32 pos = 0; pos < str.Length; pos++)
        {
            System.Char Code = str[pos];
            if (Code == '\'')
            {
                ss += ResourceStrings.LookupString(6137);
                while (pos < last)
                {
                    Code = str[pos + 1];
                    ss = ss + Code;
                    pos += 1;
                    if (Code == '\'')
                    {
                        break;
                    }
                }
                continue;
            }
            if (str[pos] == '#')
            {
                ss += ResourceStrings.LookupString(4412);
                System.String digits = "";
                // The loop looks one character ahead and stops with pos on the last digit, so the
                // outer loop's pos++ moves to the character after the number.
                for (; pos < last; pos++)
                {
                    Code = str[pos + 1];
                    if (!char.IsDigit(Code))
                    {
                        break;
                    }
                    digits = digits + Code;
                }
                System.Int32 shifted = int.Parse(digits) + kk;
                ss += shifted.ToString();
                continue;
            }
            ss = ss + Code;
        }
        return ss;
    }
}
