/*
 * Line-oriented find and replace over text divided into records, where a line starting with =LDR
 * or =000 opens a record and a blank line ends one. Find_Special scans a file and returns the
 * matching lines, each tagged with its record number, plus a hit count; FindInstances does the
 * counting for the substring modes. Replace_Special rewrites a file into a temp file, or a string
 * into a new string, either line by line or by gathering each record. It can make each record's
 * replacement depend on an AND/OR/NOT condition evaluated through the four private search helpers.
 * FileEncoding must be set before any file is read, and changes are reported through
 * helpers.LogString.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using static meedit60.meedit60;

namespace meedit60
{
    class FindReplace
    {
        private Encoding pEncoding;
        /// <summary>
        /// Used only in string mode of Replace_Special, where its by_record_task_index seeds the
        /// record counter used for log entries; when null, numbering starts at 0.
        /// </summary>
        internal meedit60 parent_Object;
        /// <summary>
        /// Encoding handed to every reader and writer that Find_Special and the file mode of
        /// Replace_Special open, so the temp file is written in the same encoding the source was
        /// read with; assign it before those calls.
        /// </summary>
        public Encoding FileEncoding
        {
            get { return pEncoding; }
            set { pEncoding = value; }
        }

        #region Search Tools
        /// <summary>
        /// Case-insensitive substring test combined with the current result, so a false earlier
        /// in the chain stays false.
        /// </summary>
        private bool AndSearch(string haystack, string needle, bool bCurrent)
        {
            // The && short-circuits, so once the chain is false the lowercasing and the scan are
            // skipped and false is returned.
            if (bCurrent && haystack.ToLower().IndexOf(needle.ToLower()) > -1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// OR step of the condition chain: a case-insensitive hit returns true, otherwise the
        /// earlier result is passed through, so a chain that is already true stays true. Unlike
        /// OrRegEx, the scan still runs when bCurrent is already true.
        /// </summary>
        private bool OrSearch(string haystack, string needle, bool bCurrent)
        {
            if (haystack.ToLower().IndexOf(needle.ToLower()) > -1)
                return true;
            else
                return bCurrent;
        }
        /// <summary>
        /// Regex OR step: a chain that is already true returns at once without running the pattern;
        /// otherwise the result is only whether the pattern matches. No RegexOptions are given, so
        /// matching is case-sensitive and ^ and $ anchor to the whole text.
        /// </summary>
        private bool OrRegEx(string haystack, string needle, bool bCurrent)
        {
            if (bCurrent == true) { return bCurrent; }

            return Regex.IsMatch(haystack, needle);
        }

        /// <summary>
        /// Pattern test combined with the current value, the regex counterpart of
        /// AndSearch.
        /// </summary>
        private bool AndRegEx(string haystack, string needle, bool bCurrent)
        {
            // A false chain skips the pattern entirely; unlike AndSearch, the match is
            // case-sensitive.
            if (bCurrent && Regex.IsMatch(haystack, needle))
                return true;
            else
                return false;
        }

        #endregion

        /// <summary>
        /// Scans the file at sSource line by line and returns Find_Enum entries, each holding a
        /// matching line or block and its record number. lCount gets the total number of hits,
        /// which can exceed the entry count when one line holds several. int_case selects the test:
        /// 1 is a case-insensitive substring, 0 a case-sensitive substring, 4 the ordinal helper
        /// from MarcEdit.Essentials and 2 a regex per line. With TextCompare.regex_find_multiple,
        /// int_case becomes TextCompare.regex and the pattern is matched against blocks of lines
        /// gathered by the value-2 branch.
        /// </summary>
        public ArrayList Find_Special(ref string sSource, ref string sFind,
        int int_case, out int lCount, string[] customFields = null)
        {
            ArrayList arrayFoundLine = new ArrayList();


            // The file is opened read-only; both streams are closed only after the loop has
            // finished.
            FileStream fs = new FileStream(sSource, System.IO.FileMode.Open,
            System.IO.FileAccess.Read);
            StreamReader sr = new StreamReader(fs, FileEncoding);
            int intPos = -1;


            // int_case is rewritten to the plain regex value, so intPos becomes the only marker of
            // block matching for the rest of the scan; in every other mode it stays -1.
            if (int_case == Convert.ToInt32(TextCompare.regex_find_multiple))
            {
                int_case = Convert.ToInt32(TextCompare.regex);
                intPos = Convert.ToInt32(TextCompare.regex_find_multiple);
            }


            lCount = 0;
            string sIn = "";
            // Record counter: 0 until the first header line, then raised by each line starting
            // with =LDR, =000 or =ldr, so hits before any header report record 0.
            long li_count =0;
            // Block of lines gathered in multi mode, each followed by a line break.
            string multi_line = "";

            while (sr.Peek() > -1)
            {
                sIn = sr.ReadLine();

                // Block flush in multi mode: reading a blank line, or the last line, runs the
                // pattern over the gathered block before the current line is added to it. A block
                // with matches adds every match to lCount but yields only one entry, which holds
                // the whole block. multi_line is not cleared here; only the next header line
                // empties it.
                if ((sIn.Trim().Length == 0 || sr.Peek() == -1) && intPos == Convert.ToInt32(TextCompare.regex_find_multiple) && multi_line.Trim().Length > 0)
                {
                    // The pattern is compiled without options, so . stops at the line breaks
                    // inside the block, and ^ and $ match only at the block's ends.
                    Regex rRegEx = new Regex(sFind, RegexOptions.None);
                    MatchCollection mMatch = rRegEx.Matches(multi_line);

                    if (mMatch.Count > 0)
                    {
                        lCount += mMatch.Count;
                        Find_Enum fFound = new Find_Enum();
                        fFound.found_line = multi_line;
                        // li_count still holds the number of the record being gathered, because it
                        // only moves when the next header line arrives.
                        fFound.record_number = li_count;
                        arrayFoundLine.Add(fFound);
                    }
                }

                // The header check runs after the flush, so the block matched above is credited to
                // the record that just ended. Clearing multi_line here starts the next record's
                // block.
                if (sIn.StartsWith("=LDR") || sIn.StartsWith("=000") || sIn.StartsWith("=ldr"))
                {
                    li_count++;
                    multi_line = "";
                }

                // Case-insensitive mode lowers both strings for the test and for the count. E.g.
                // line 'Abc abc' with find 'ABC' gives one entry and adds 2 to lCount.
                if (int_case == 1)
                {
                    if (sIn.ToLower().IndexOf(sFind.ToLower()) > -1)
                    {
                        Find_Enum fFound = new Find_Enum();
                        fFound.found_line = sIn;
                        fFound.record_number = li_count;
                        arrayFoundLine.Add(fFound);
                        lCount = lCount + FindInstances(sIn.ToLower(), sFind.ToLower());
                    }
                }

                else if (int_case == 0)
                {
                    // Case-sensitive mode uses the default culture-aware comparison of IndexOf,
                    // and FindInstances without the flag counts with that same comparison.
                    if (sIn.IndexOf(sFind) > -1)
                    {
                        Find_Enum fFound = new Find_Enum();
                        fFound.found_line = sIn;
                        fFound.record_number = li_count;
                        arrayFoundLine.Add(fFound);
                        lCount = lCount + FindInstances(sIn, sFind);
                    }
                }
                else if (int_case == 4)
                {
                    // Passing true makes FindInstances count with the same ordinal helper used for
                    // the test, so the count agrees with the hit.
                    if (MarcEdit.Essentials.StringNormalizations.IndexOfOrdinal(sIn, sFind) > -1)
                    {
                        Find_Enum fFound = new Find_Enum();
                        fFound.found_line = sIn;
                        fFound.record_number = li_count;
                        arrayFoundLine.Add(fFound);
                        lCount = lCount + FindInstances(sIn, sFind, true);
                    }
                }
                else if (int_case == 2)
                {
                    // Outside multi mode each line is matched on its own and every match is
                    // counted. In multi mode the line is only appended to the block, which is
                    // matched at the next flush.
                    if (intPos != Convert.ToInt32(TextCompare.regex_find_multiple))
                    {
                        Regex rRegEx = new Regex(sFind, RegexOptions.None);
                        MatchCollection mMatch = rRegEx.Matches(sIn);

                        if (mMatch.Count > 0)
                        {
                            lCount = lCount + mMatch.Count;
                            Find_Enum fFound = new Find_Enum();
                            fFound.found_line = sIn;
                            fFound.record_number = li_count;
                            arrayFoundLine.Add(fFound);
                        }
                    }
                    else
                    {
                        multi_line += sIn + System.Environment.NewLine;
                    }
                }
            }

            sr.Close();
            fs.Close();


            // Entries appear in file order.
            return arrayFoundLine;
        }
        //Multi Purpose Replace Function
        public string Replace_Special(string sSource, string sFind, string sReplace,
            int int_case, out int lCount, string sConString="", int int_case_2=-1, bool isFile = true)
        {
            //Strings To Read & Write
            StringBuilder tempFile = null;
            // Replace_Special reads sSource either as a file path (isFile) or as the text itself.
            // It writes the result to a temp file or to a StringWriter and returns the temp file
            // path or the new text, with lCount reporting the replacements. int_case chooses
            // binary, text or regex matching, and a non-empty sConString, together with
            // int_case_2, makes each record's replacement conditional.
            string sIn = "";
            string sOut = "";
            //Integers
            int iPos = 0;
            // Holds a match position in text mode and a match count in regex mode.
            int intFoundCount = 0;
            // When true, each line is replaced and written as soon as it is read, unless a
            // condition is set. When false (from a /m suffix), lines are gathered and regex
            // matching waits for the record end.
            bool bSingleLine = true;
            // Start index of the regex condition fold: 1 when the first term has already matched,
            // 0 when it must be read again as part of the chain.
            int intTake;


            //- Track the number of replacements.
            sReplace = helpers.Expand_Functions(sReplace);

            // Each test strips only the last two characters, and /s is checked before /m. E.g.
            // 'abc/m' becomes 'abc' with multi-line on, while 'abc/s' becomes 'abc' and stays
            // single-line.
            if (sFind.EndsWith("/s") == true)
            {
                bSingleLine = true;
                sFind = sFind.Substring(0, sFind.Length - 2);
            }

            if (sFind.EndsWith("/m") == true)
            {
                //multi-line
                bSingleLine = false;
                sFind = sFind.Substring(0, sFind.Length - 2);
            }

            // In regex mode the two characters \n become a line break, but an escaped \\n is first
            // parked in the {me__n} placeholder and so comes out as a literal \n. E.g. the
            // replacement a\nb\\nc becomes a, a line break, then b\nc.
            if (int_case == Convert.ToInt32(TextCompare.regex) && sReplace.IndexOf("\\n") > -1)
            {
                if (sReplace.IndexOf("\\\\n") == -1)
                {
                    sReplace = sReplace.Replace("\\n", System.Environment.NewLine);
                }
                else
                {
                    sReplace = sReplace.Replace("\\\\n", "{me__n}");
                    sReplace = sReplace.Replace("\\n", System.Environment.NewLine);
                    sReplace = sReplace.Replace("{me__n}", "\\n");
                }
            }

            // Every other mode turns each \n into a line break, with no escape.
            // regex_find_multiple takes this path too, because it is converted to regex only
            // further down.
            if (int_case != Convert.ToInt32(TextCompare.regex) && sReplace.IndexOf("\\n") > -1)
                sReplace = sReplace.Replace("\\n", Environment.NewLine);

            lCount = 0;

            // A missing file yields an empty string with lCount 0 and no output. In string mode
            // the check is ignored, because sSource is the text itself.
            if (File.Exists(sSource) == false)
            {
                if (isFile)
                    return "";
            }

            TextReader sr = null;
            TextWriter sw = null;
            long record_number = 0;

            // File mode: output goes to a temp file whose path is kept in tempFile, so
            // tempFile.ToString() at the end returns that path rather than the text.
            if (isFile)
            {
                sr = new StreamReader(sSource, FileEncoding, false);
                tempFile = new StringBuilder(helpers.GenerateTempFile());
                sw = new StreamWriter(tempFile.ToString(), false, FileEncoding);
                helpers.PreserveTempFile(tempFile.ToString());
            }
            else
            {
                // String mode: record numbers continue from the parent's by_record_task_index, and
                // the output accumulates in the tempFile StringBuilder.
                if (parent_Object != null)
                    record_number = parent_Object.by_record_task_index;

                tempFile = new StringBuilder();
                sr = new StringReader(sSource);
                sw = new StringWriter(tempFile);
            }

            // i_result counts replacements in the current record and is cleared at each record
            // end; i_count sums i_result only over records whose condition passed. in_1 gathers
            // the record's lines after replacement and in_2 the same lines as read, each ending in
            // a line break.
            int i_result = 0;
            int i_count = 0;
            string in_1 = "";
            string in_2 = "";


            // Whole-word search: the literal is escaped and wrapped in \b. E.g. 'cat' becomes
            // \bcat\b, which matches 'cat' but not 'catalog'.
            if (int_case == Convert.ToInt32(TextCompare.regex_find_multiple))
            {
                int_case = Convert.ToInt32(TextCompare.regex);
                sFind = "\\b" + Regex.Escape(sFind) + "\\b";
            }

            while (sr.Peek() > -1)
            {
                sIn = sr.ReadLine();
                // Header lines are matched case-insensitively here. The counter is raised before
                // the line is processed, so the header line itself belongs to the new record.
                if (sIn.ToLower().StartsWith("=ldr") || (sIn.ToLower().StartsWith("=000")))
                    record_number++;
                // Record end: a blank line, or the last line of input when lines are held for the
                // record end. Gathered text in in_1 and in_2 is flushed here and the buffers are
                // cleared. The ending line itself is not processed further.
                if (sIn.Trim().Length == 0 || (sr.Peek() == -1 && !(string.IsNullOrEmpty(sConString) && bSingleLine == true)))
                {
                    // Multi-line regex without a condition: the pattern runs over the gathered
                    // record in one pass. in_1 already ends with a line break, so WriteLine leaves
                    // an empty line after the record in place of the blank separator, which is not
                    // written separately.
                    if (int_case == Convert.ToInt32(TextCompare.regex) && bSingleLine == false && string.IsNullOrEmpty(sConString))
                    {
                        // Singleline lets . match the line breaks that join the gathered lines, so
                        // one match can span several lines of the record.
                        Regex rRegEx = new Regex(sFind, RegexOptions.Singleline);
                        MatchCollection mMatchCollection = rRegEx.Matches(in_1);
                        lCount = lCount + mMatchCollection.Count;

                        if (mMatchCollection.Count > 0)
                        {
                            // A replacement using ucase(, lcase( or titlecase( is passed, together
                            // with the pattern text, to helpers.specialRegExtensions; otherwise
                            // the compiled Regex replaces directly. The helper's rep_count is
                            // discarded here, because lCount has already taken the match count.
                            if (sReplace.IndexOf("ucase(") == -1 &&
                                sReplace.IndexOf("lcase(") == -1 && sReplace.IndexOf("titlecase(") == -1)
                            {
                                sOut = rRegEx.Replace(in_1, sReplace);
                                helpers.LogString(record_number.ToString(), in_1, sOut, "Replace All");
                            }
                            else
                            {
                                int rep_count = 0;
                                sOut = helpers.specialRegExtensions(in_1, sFind, sReplace, out rep_count);
                                helpers.LogString(record_number.ToString(), in_1, sOut, "Replace All");
                            }
                        }
                        else
                        {
                            sOut = in_1;
                        }

                        sw.WriteLine(sOut);
                        sOut = "";
                        in_1 = "";
                        in_2 = "";
                        i_result = 0;

                    }
                    else if (int_case == Convert.ToInt32(TextCompare.regex) && bSingleLine == false && string.IsNullOrEmpty(sConString) == false)
                    {
                        Regex rRegEx = new Regex(sFind, RegexOptions.Singleline);
                        MatchCollection mMatchCollection = rRegEx.Matches(in_1);
                        lCount = lCount + mMatchCollection.Count;
                        i_result += mMatchCollection.Count;

                        if (mMatchCollection.Count > 0)
                        {
                            if (sReplace.IndexOf("ucase(") == -1 &&
                                sReplace.IndexOf("lcase(") == -1 && sReplace.IndexOf("titlecase(") == -1)
                            {
                                sOut = rRegEx.Replace(in_1, sReplace);
                                helpers.LogString(record_number.ToString(), in_1, sOut, "Replace All");
                            }
                            else
                            {
                                int rep_count = 0;
                                sOut = helpers.specialRegExtensions(in_1, sFind, sReplace, out rep_count);
                                helpers.LogString(record_number.ToString(), in_1, sOut, "Replace All");
                            }
                        }
                        else
                        {
                            sOut = in_1;
                        }

                        // int_case_2 decides how the condition terms are tested: as
                        // case-insensitive substrings or as regex patterns.
                        switch ((TextCompare)int_case_2)
                        {
                            case TextCompare.text:
                                {
                                    //Perform an or
                                    bool not_present = false;
                                    string subj = sConString;

                                    // Only a leading upper-case 'NOT ' is recognised, and it
                                    // negates the first term alone; the later terms are read as
                                    // they stand.
                                    if (subj.StartsWith("NOT "))
                                    {
                                        not_present = true;
                                        subj = subj.Substring("NOT ".Length);
                                    }

                                    // The operator words are case-sensitive and need a space on
                                    // each side. The split drops them, so each later term's
                                    // operator is recovered by searching subj for ' OR term' or '
                                    // AND term'. E.g. 'NOT 856 AND 650' gives subj '856 AND 650'
                                    // and parts ['856', '650'].
                                    string[] parts = subj.Split(new string[] { " AND ", " OR " }, StringSplitOptions.None);

                                    // First term present: the chain starts true and the remaining
                                    // terms are folded left to right. E.g. '245 AND 650' replaces
                                    // only when both occur, and '245 OR 650' always replaces once
                                    // 245 is there. A missing first term drops to the final else,
                                    // so in text mode a later OR cannot rescue it.
                                    if (not_present == false && in_2.ToLower().IndexOf(parts[0].ToLower()) > -1)
                                    {
                                    bool trigger_replace = true;

                                    // With more terms, the result starts true from the first term
                                    // and the chain is folded onto it.

                                    //Conduct the replacement if
                                    for (int i = 1; i < parts.Length; i++)
                                    {
                                        // The operator is looked up in the whole of subj, so if
                                        // the same term text follows both an OR and an AND, the OR
                                        // reading is used.
                                        if (subj.IndexOf(" OR " + parts[i]) > -1)
                                            trigger_replace = OrSearch(in_2, parts[i], trigger_replace);
                                        else if (subj.IndexOf(" AND " + parts[i]) > -1)
                                            trigger_replace = AndSearch(in_2, parts[i], trigger_replace);
                                        else
                                            trigger_replace = false;
                                    }

                                        // A passing record adds its i_result to i_count and is
                                        // written replaced; a failing record is written exactly as
                                        // read.
                                        if (trigger_replace == true)
                                        {
                                            sw.WriteLine(sOut);
                                            helpers.LogString(record_number.ToString(), in_2, sOut, "Replace All: Conditional Replace");
                                            i_count += i_result;
                                        }
                                        else
                                        {
                                            sw.WriteLine(in_2);
                                        }
                                    }
                                    else if (not_present == true && in_2.ToLower().IndexOf(parts[0].ToLower()) == -1)
                                    {
                                        //Conduct the replacement if
                                        bool trigger_replace = true;

                                    for (int i = 1; i < parts.Length; i++)
                                    {
                                        if (subj.IndexOf(" OR " + parts[i]) > -1)
                                            trigger_replace = OrSearch(in_2, parts[i], trigger_replace);
                                        else if (subj.IndexOf(" AND " + parts[i]) > -1)
                                            trigger_replace = AndSearch(in_2, parts[i], trigger_replace);
                                        else
                                            trigger_replace = false;
                                    }

                                        if (trigger_replace == true)
                                        {
                                            sw.WriteLine(sOut);
                                            helpers.LogString(record_number.ToString(), in_2, sOut, "Replace All: Conditional Replace");
                                            i_count += i_result;
                                        }
                                        else
                                        {
                                            sw.WriteLine(in_2);
                                        }
                                    }
                                    else if (not_present == true && in_2.ToLower().IndexOf(parts[0].ToLower()) > -1 && parts.Length>1)
                                    {
                                        if (subj.IndexOf(" OR " + parts[1]) > -1)
                                        {
                                            if (OrSearch(in_2, parts[1], false) == true)
                                            {
                                                //Conduct the replacement if
                                                bool trigger_replace = true;
                                                for (int i = 2; i < parts.Length; i++)
                                                {
                                                    if (subj.IndexOf(" OR " + parts[i]) > -1)
                                                        trigger_replace = OrSearch(in_2, parts[i], trigger_replace);
                                                    else if (subj.IndexOf(" AND " + parts[i]) > -1)
                                                        trigger_replace = AndSearch(in_2, parts[i], trigger_replace);
                                                    else
                                                        trigger_replace = false;
                                                }

                                                if (trigger_replace == true)
                                                {
                                                    sw.WriteLine(sOut);
                                                    helpers.LogString(record_number.ToString(), in_2, sOut, "Replace All: Conditional Replace");
                                                    i_count += i_result;
                                                }
                                                else
                                                {
                                                    sw.WriteLine(in_2);
                                                }
                                            }
                                            else
                                            {
                                                sw.WriteLine(in_2);
                                            }
                                        }
                                        else
                                        {
                                            sw.WriteLine(in_2);
                                        }
                                    }
                                    else
                                    {
                                        sw.WriteLine(in_2);
                                    }
                                    break;
                                }
                            // Same grammar as the text branch, but the terms are regex patterns
                            // matched case-sensitively with IsMatch, and the OR/AND helpers are
                            // the regex ones.
                            case TextCompare.regex:
                                {
                                    //Perform an or
                                    bool not_present = false;
                                    string subj = sConString;

                                    if (subj.StartsWith("NOT "))
                                    {
                                        not_present = true;
                                        subj = subj.Substring("NOT ".Length);
                                    }

                                    string[] parts = subj.Split(new string[] {" AND ", " OR " }, StringSplitOptions.None);

                                    if (not_present == false)
                                    {
                                        bool trigger_replace = true;

                                        // With more than one term the chain starts false, so a
                                        // first pattern that fails can still be rescued by a later
                                        // OR. A single term ends true only if it matches.
                                        if (parts.Length > 1)
                                            trigger_replace = false;

                                        // intTake 1 skips the first term, which has already
                                        // matched. intTake 0 reads it again in the fold, where it
                                        // normally follows no operator in subj and so sets the
                                        // chain false.
                                        if (!Regex.IsMatch(in_2, parts[0]))
                                            intTake = 0;
                                        else
                                        {
                                            intTake = 1;
                                            trigger_replace = true;
                                        }

                                    // E.g. 'A OR B' with only B matching: i=0 gives false, then
                                    // i=1 gives OrRegEx(false), which is IsMatch(B) and so true,
                                    // and the record is replaced. 'A AND B' with A failing stays
                                    // false.
                                    for (int i = intTake; i < parts.Length; i++)
                                    {
                                        if (subj.IndexOf(" OR " + parts[i]) > -1)
                                            trigger_replace = OrRegEx(in_2, parts[i], trigger_replace);
                                        else if (subj.IndexOf(" AND " + parts[i]) > -1)
                                            trigger_replace = AndRegEx(in_2, parts[i], trigger_replace);
                                        else
                                            trigger_replace = false;
                                    }

                                        if (trigger_replace == true)
                                        {
                                            sw.WriteLine(sOut);
                                            helpers.LogString(record_number.ToString(), in_2, sOut, "Replace All: Conditional Replace");
                                            i_count += i_result;
                                        }
                                        else
                                        {
                                            sw.WriteLine(in_2);
                                        }
                                    }
                                    else if (not_present == true && !Regex.IsMatch(in_2, parts[0]))
                                    {
                                        //Conduct the replacement if
                                        bool trigger_replace = true;

                                    for (int i = 1; i < parts.Length; i++)
                                    {
                                        if (subj.IndexOf(" OR " + parts[i]) > -1)
                                            trigger_replace = OrRegEx(in_2, parts[i], trigger_replace);
                                        else if (subj.IndexOf(" AND " + parts[i]) > -1)
                                            trigger_replace = AndRegEx(in_2, parts[i], trigger_replace);
                                        else
                                            trigger_replace = false;
                                    }

                                        if (trigger_replace == true)
                                        {
                                            sw.WriteLine(sOut);
                                            helpers.LogString(record_number.ToString(), in_2, sOut, "Replace All: Conditional Replace");
                                            i_count += i_result;
                                        }
                                        else
                                        {
                                            sw.WriteLine(in_2);
                                        }
                                    }
                                    else if (not_present == true && Regex.IsMatch(in_2, parts[0]) && parts.Length>1)
                                    {
                                        if (subj.IndexOf(" OR " + parts[1]) > -1)
                                        {
                                            if (OrRegEx(in_2, parts[1], false) == true)
                                            {
                                                //Conduct the replacement if
                                                bool trigger_replace = true;
                                                for (int i = 2; i < parts.Length; i++)
                                                {
                                                    if (subj.IndexOf(" OR " + parts[i]) > -1)
                                                        trigger_replace = OrRegEx(in_2, parts[i], trigger_replace);
                                                    else if (subj.IndexOf(" AND " + parts[i]) > -1)
                                                        trigger_replace = AndRegEx(in_2, parts[i], trigger_replace);
                                                    else
                                                        trigger_replace = false;
                                                }

                                                if (trigger_replace == true)
                                                {
                                                    sw.WriteLine(sOut);
                                                    helpers.LogString(record_number.ToString(), in_2, sOut, "Replace All: Conditional Replace");
                                                    i_count += i_result;
                                                }
                                                else
                                                {
                                                    sw.WriteLine(in_2);
                                                }
                                            }
                                            else
                                            {
                                                sw.WriteLine(in_2);
                                            }
                                        }
                                        else
                                        {
                                            sw.WriteLine(in_2);
                                        }
                                    }
                                    else
                                    {
                                        sw.WriteLine(in_2);
                                    }
                                    break;
                                }
                        }

                        sOut = "";
                        in_1 = "";
                        in_2 = "";
                        i_result = 0;

                    }
                    else
                    {
                        // Record end in single-line mode, or in a non-regex mode. With a
                        // condition, the test on in_2 chooses between in_1, already replaced line
                        // by line, and in_2. Without one, only an empty line is written, which in
                        // single-line mode restores the blank separator.
                        if (string.IsNullOrEmpty(sConString) == false)
                        {
                            // Same condition evaluation as in the multi-line branch above, except
                            // that a passing record writes in_1 instead of sOut.
                            switch ((TextCompare)int_case_2)
                            {
                                case TextCompare.text:
                                    {
                                        //Perform an or
                                        bool not_present = false;
                                        string subj = sConString;

                                        if (subj.StartsWith("NOT "))
                                        {
                                            not_present = true;
                                            subj = subj.Substring("NOT ".Length);
                                        }

                                        string[] parts = subj.Split(new string[] { " AND ", " OR " }, StringSplitOptions.None);

                                        // First term present: the remaining terms are folded
                                        // starting from true; a missing first term falls through
                                        // to the last else.
                                        if (not_present == false && in_2.ToLower().IndexOf(parts[0].ToLower()) > -1)
                                        {
                                        bool trigger_replace = true;

                                        //Conduct the replacement if
                                        for (int i = 1; i < parts.Length; i++)
                                        {
                                            if (subj.IndexOf(" OR " + parts[i]) > -1)
                                                trigger_replace = OrSearch(in_2, parts[i], trigger_replace);
                                            else if (subj.IndexOf(" AND " + parts[i]) > -1)
                                                trigger_replace = AndSearch(in_2, parts[i], trigger_replace);
                                            else
                                                trigger_replace = false;
                                        }

                                            // Both in_1 and in_2 already end with a line break, so
                                            // WriteLine adds an empty line after the record in
                                            // place of the blank separator that was read.
                                            if (trigger_replace == true)
                                            {
                                                sw.WriteLine(in_1);
                                                helpers.LogString(record_number.ToString(), in_2, in_1, "Replace All: Conditional Replace");
                                                i_count += i_result;
                                            }
                                            else
                                            {
                                                sw.WriteLine(in_2);
                                            }
                                        }
                                        else if (not_present == true && in_2.ToLower().IndexOf(parts[0].ToLower()) == -1)
                                        {
                                            //Conduct the replacement if
                                            bool trigger_replace = true;

                                        // NOT with the first term absent: the chain starts true.
                                        for (int i = 1; i < parts.Length; i++)
                                        {
                                            if (subj.IndexOf(" OR " + parts[i]) > -1)
                                                trigger_replace = OrSearch(in_2, parts[i], trigger_replace);
                                            else if (subj.IndexOf(" AND " + parts[i]) > -1)
                                                trigger_replace = AndSearch(in_2, parts[i], trigger_replace);
                                            else
                                                trigger_replace = false;
                                        }

                                            if (trigger_replace == true)
                                            {
                                                sw.WriteLine(in_1);
                                                helpers.LogString(record_number.ToString(), in_2, in_1, "Replace All: Conditional Replace");
                                                i_count += i_result;
                                            }
                                            else
                                            {
                                                sw.WriteLine(in_2);
                                            }
                                        }
                                        else if (not_present == true && in_2.ToLower().IndexOf(parts[0].ToLower()) > -1 && parts.Length > 1)
                                        {
                                            // NOT with the first term present: only a second term
                                            // that is joined by OR and occurs can lead to a
                                            // replacement.
                                            if (subj.IndexOf(" OR " + parts[1]) > -1)
                                            {
                                                if (OrSearch(in_2, parts[1], false) == true)
                                                {
                                                    //Conduct the replacement if
                                                    bool trigger_replace = true;
                                                    for (int i = 2; i < parts.Length; i++)
                                                    {
                                                        if (subj.IndexOf(" OR " + parts[i]) > -1)
                                                            trigger_replace = OrSearch(in_2, parts[i], trigger_replace);
                                                        else if (subj.IndexOf(" AND " + parts[i]) > -1)
                                                            trigger_replace = AndSearch(in_2, parts[i], trigger_replace);
                                                        else
                                                            trigger_replace = false;
                                                    }

                                                    if (trigger_replace == true)
                                                    {
                                                        sw.WriteLine(in_1);
                                                        helpers.LogString(record_number.ToString(), in_2, in_1, "Replace All: Conditional Replace");
                                                        i_count += i_result;
                                                    }
                                                    else
                                                    {
                                                        sw.WriteLine(in_2);
                                                    }
                                                }
                                                else
                                                {
                                                    sw.WriteLine(in_2);
                                                }
                                            }
                                            else
                                            {
                                                sw.WriteLine(in_2);
                                            }
                                        }
                                        else
                                        {
                                            // Any other outcome writes the record unchanged.
                                            sw.WriteLine(in_2);
                                        }
                                        break;
                                    }
                                // Regex version of the condition, using case-sensitive patterns.
                                case TextCompare.regex:
                                    {
                                        //Perform an or
                                        bool not_present = false;
                                        string subj = sConString;

                                        if (subj.StartsWith("NOT "))
                                        {
                                            not_present = true;
                                            subj = subj.Substring("NOT ".Length);
                                        }

                                        string[] parts = subj.Split(new string[] { " AND ", " OR " }, StringSplitOptions.None);

                                        if (not_present == false)
                                        {
                                            bool trigger_replace = true;

                                            // As above, several terms start false, so a later OR
                                            // can rescue a first pattern that failed.
                                            if (parts.Length > 1)
                                                trigger_replace = false;

                                            if (!Regex.IsMatch(in_2, parts[0]))
                                                intTake = 0;
                                            else
                                            {
                                                intTake = 1;
                                                trigger_replace = true;
                                            }

                                        // The fold starts at intTake. With 0 the first pattern is
                                        // read again and normally sets the chain false before the
                                        // later terms are applied.
                                        for (int i = intTake; i < parts.Length; i++)
                                        {
                                            if (subj.IndexOf(" OR " + parts[i]) > -1)
                                                trigger_replace = OrRegEx(in_2, parts[i], trigger_replace);
                                            else if (subj.IndexOf(" AND " + parts[i]) > -1)
                                                trigger_replace = AndRegEx(in_2, parts[i], trigger_replace);
                                            else
                                                trigger_replace = false;
                                        }

                                            if (trigger_replace == true)
                                            {
                                                sw.WriteLine(in_1);
                                                helpers.LogString(record_number.ToString(), in_2, in_1, "Replace All: Conditional Replace");
                                                i_count += i_result;
                                            }
                                            else
                                            {
                                                sw.WriteLine(in_2);
                                            }
                                        }
                                        else if (not_present == true && !Regex.IsMatch(in_2, parts[0]))
                                        {
                                            //Conduct the replacement if
                                            bool trigger_replace = true;

                                        // NOT with the first pattern not matching: the fold runs
                                        // from the second term, starting true.
                                        for (int i = 1; i < parts.Length; i++)
                                        {
                                            if (subj.IndexOf(" OR " + parts[i]) > -1)
                                                trigger_replace = OrRegEx(in_2, parts[i], trigger_replace);
                                            else if (subj.IndexOf(" AND " + parts[i]) > -1)
                                                trigger_replace = AndRegEx(in_2, parts[i], trigger_replace);
                                            else
                                                trigger_replace = false;
                                        }

                                            if (trigger_replace == true)
                                            {
                                                sw.WriteLine(in_1);
                                                helpers.LogString(record_number.ToString(), in_2, in_1, "Replace All: Conditional Replace");
                                                i_count += i_result;
                                            }
                                            else
                                            {
                                                sw.WriteLine(in_2);
                                            }
                                        }
                                        else if (not_present == true && Regex.IsMatch(in_2, parts[0]) && parts.Length>1)
                                        {
                                            // NOT with the first pattern matching: the second term
                                            // must be joined by OR and match.
                                            if (subj.IndexOf(" OR " + parts[1]) > -1)
                                            {
                                                if (OrRegEx(in_2, parts[1], false) == true)
                                                {
                                                    //Conduct the replacement if
                                                    bool trigger_replace = true;
                                                    for (int i = 2; i < parts.Length; i++)
                                                    {
                                                        if (subj.IndexOf(" OR " + parts[i]) > -1)
                                                            trigger_replace = OrRegEx(in_2, parts[i], trigger_replace);
                                                        else if (subj.IndexOf(" AND " + parts[i]) > -1)
                                                            trigger_replace = AndRegEx(in_2, parts[i], trigger_replace);
                                                        else
                                                            trigger_replace = false;
                                                    }

                                                    if (trigger_replace == true)
                                                    {
                                                        sw.WriteLine(in_1);
                                                        helpers.LogString(record_number.ToString(), in_2, in_1, "Replace All: Conditional Replace");
                                                        i_count += i_result;
                                                    }
                                                    else
                                                    {
                                                        sw.WriteLine(in_2);
                                                    }
                                                }
                                                else
                                                {
                                                    sw.WriteLine(in_2);
                                                }
                                            }
                                            else
                                            {
                                                sw.WriteLine(in_2);
                                            }
                                        }
                                        else
                                        {
                                            sw.WriteLine(in_2);
                                        }
                                        break;
                                    }
                            }
                        }
                        else
                        { sw.WriteLine(""); }
                    }

                    // The buffers and the per-record count are cleared at every record end, so the
                    // next record starts empty.
                    sOut = "";
                    in_1 = "";
                    in_2 = "";
                    i_result = 0;
                }
                else
                {
                    // prev_text keeps the line as read, because the text branch consumes sIn.
                    // l_result is lCount before this line and is used below so that only lines
                    // that changed are logged.
                    string prev_text = sIn;
                    int l_result = lCount;

                    switch ((TextCompare)int_case)
                    {
                        // Binary mode tests with an ordinal, case-sensitive search, and
                        // String.Replace replaces every ordinal occurrence. lCount and i_result
                        // rise by one per line, not per occurrence, so a line holding the text
                        // three times adds 1.
                        case TextCompare.binary:
                            if (sIn.IndexOf(sFind, StringComparison.Ordinal) > -1)
                            {
                                sOut = sIn.Replace(sFind, sReplace);
                                lCount += 1;
                                i_result++;
                            }
                            else
                                sOut = sIn;

                            break;

                        case TextCompare.text:
                            // iPos is never moved from 0, because sIn itself is cut down after
                            // each hit; positions are always relative to the text that remains.
                            iPos = 0;
                            sOut = "";
                            do
                            {
                                //- Find the position of the string being searched for.
                                //- The partent string is the record currently being read.
                                //- The sub-string is the string we searched for.
                                //- ex: Parent String - XXXXSearchStringXXXX
                                //-     SubString - SearchString
                                //-     position - 4

                                intFoundCount = sIn.ToLower().IndexOf(sFind.ToLower());

                                // Trace: sIn 'abcABCx', sFind 'abc', sReplace 'Z'. A hit at 0
                                // gives sOut 'Z' and sIn 'ABCx'; the next hit at 0 gives 'ZZ' and
                                // sIn 'x'. No hits remain, so 'x' is appended for 'ZZx' and lCount
                                // rises by 2.
                                if (intFoundCount > -1) // - If the string we searched for is found
                                {
                                    sOut = string.Concat(sOut,
                                            // - Add everything before the search string
                                        sIn.Substring(iPos, intFoundCount),

                                            // - Add the Replace String
                                        sReplace);
                                    //- clear everything up to and including the searched string
                                    sIn = sIn.Remove(0, intFoundCount + sFind.Length);
                                    //- Count the replacements.
                                    lCount++;
                                    i_result++;
                                }
                                else
                                {
                                    //If we didn't find it then lets include the string and escape the loop.
                                    if (sIn.Length > 0)
                                    {
                                        sOut = string.Concat(sOut, sIn);
                                        sIn = "";
                                        break;
                                    }
                                } //- end find false
                            }

                            //- Repeat search if there are more instances of the substring
                            while (sIn.ToLower().IndexOf(sFind.ToLower()) > -1);

                            //- Anything left over is appended.
                            if (sIn.Length > 0)
                                sOut = string.Concat(sOut, sIn);

                            break;

                        // Regex mode: in single-line mode each line is replaced now; in multi-line
                        // mode the line is left unchanged for the record-end pass.
                        case TextCompare.regex:

                            if (bSingleLine == true)
                            {
                                //- Check the number of times we found and replaced the regular expression.
                                intFoundCount = Regex.Matches(sIn, sFind, RegexOptions.None).Count;
                                lCount = lCount + intFoundCount;
                                i_result += intFoundCount;

                                //If the count is greater than zero, then we need to replace based on a
                                //pattern that's available
                                if (intFoundCount > 0)
                                {
                                    // The ucase(, lcase( and titlecase( forms go through
                                    // helpers.specialRegExtensions, and its rep_count is added to
                                    // i_result on top of the match count already added.
                                    if (sReplace.IndexOf("ucase(") == -1 && sReplace.IndexOf("lcase(") == -1 && sReplace.IndexOf("titlecase(") == -1)
                                    {
                                        sOut = Regex.Replace(sIn, sFind, sReplace);
                                    }
                                    else
                                    {
                                        int rep_count = 0;
                                        sOut = helpers.specialRegExtensions(sIn, sFind, sReplace, out rep_count);
                                        i_result += rep_count;
                                    }
                                }
                                else
                                {
                                    //Copy the in-line to the out-line
                                    sOut = sIn;
                                }
                            }
                            else
                            {
                                // Multi-line regex defers all matching to the record end, where
                                // in_1 is processed with Singleline.
                                sOut = sIn;
                            }
                            break;
                    }//- switch

                    // Without a condition, single-line output is written straight away and logged
                    // only when lCount rose for this line. Otherwise the line goes into the
                    // buffers to wait for the record end.
                    if (string.IsNullOrEmpty(sConString) && bSingleLine == true)
                    {
                        if (lCount > l_result)
                            helpers.LogString(record_number.ToString(), prev_text, sOut, "Replace All");

                        sw.WriteLine(sOut);
                        sOut = "";
                    }
                    else
                    {
                        // in_2 receives the line as read and in_1 the replaced line, so the
                        // condition can be tested on the original text while in_1 is ready for
                        // writing.
                        in_2 = in_2 + prev_text + System.Environment.NewLine;
                        in_1 = in_1 + sOut + System.Environment.NewLine;
                        sOut = "";
                    }
                }
            }

            sr.Close();
            sw.Close();

            // With a condition, the count becomes i_count, so replacements in records that failed
            // the condition are left out.
            if (string.IsNullOrEmpty(sConString) == false)
                lCount = i_count;

            // File mode returns the temp file path held in the builder; string mode returns the
            // rewritten text.
            return tempFile.ToString();
        }

        //Case-insensitive replacement of every occurrence of a pattern
        public string ReplaceEx(string original,
		        string pattern, string replacement)
        {
            // ReplaceEx replaces every occurrence of pattern in original, ignoring case. It
            // searches upper-cased copies but copies characters from original, so the untouched
            // text keeps its case. pattern must be non-empty, since a zero length throws
            // DivideByZeroException in the size estimate.
            int count, position0, position1;
	        count = position0 = position1 = 0;
	        string upperString = original.ToUpper();
	        string upperPattern = pattern.ToUpper();
	        // Upper bound on growth: there are at most original.Length / pattern.Length matches,
	        // each adding replacement.Length - pattern.Length characters; a shorter replacement
	        // needs no extra room. E.g. 'aXbXc' with 'x' replaced by 'yy' gives inc 5 and a
	        // 10-character buffer.
	        int inc = (original.Length/pattern.Length) *
	        (replacement.Length-pattern.Length);
	        char [] chars = new char[original.Length + Math.Max(0, inc)];
	        // Each pass copies the text between matches and then the replacement. position0 moves
	        // past the match, so matches never overlap. Trace for 'aXbXc': 'a', 'yy', 'b', 'yy',
	        // then the tail 'c', giving 'ayybyyc'.
	        while( (position1 = upperString.IndexOf(upperPattern,
	        position0)) != -1 )
	        {
		        for(int i=position0 ; i < position1 ; ++i)
			        chars[count++] = original[i];
                for (int i = 0; i < replacement.Length; ++i)
			        chars[count++] = replacement[i];
		        position0 = position1+pattern.Length;
	        }
	        // position0 still at 0 means no match was found, since any match moves it forward, so
	        // the original string is returned as it is.
	        if(position0 == 0) return original;
	        for(int i=position0 ; i < original.Length ; ++i)
		        chars[count++] = original[i];
	        // Only the first count characters are used, because the buffer was sized for the worst
	        // case.
	        return new string(chars, 0, count);
        }
        #region Privare routines for regex instances

        /// <summary>
        /// Counts non-overlapping occurrences of pattern in text, scanning on from the end of each
        /// hit; bordinal switches to the MarcEdit.Essentials ordinal helper. E.g. 'aaaa' with 'aa'
        /// has hits at 0 and 2 and returns 2.
        /// </summary>
        private int FindInstances(string text, string pattern, bool bordinal=false)
        {
            int count = 0;
            if (!bordinal)
            {
                int i = 0;
                while ((i = text.IndexOf(pattern, i)) != -1)
                {
                    i += pattern.Length;
                    count++;
                    // The scan stops once its position reaches the end of the text, since no
                    // further hit can start there.
                    if (i >= text.Length) break;
                }
            }
            else
            {
                int i = 0;
                while ((i = MarcEdit.Essentials.StringNormalizations.IndexOfOrdinal(text, pattern, i)) != -1)
                {
                    i += pattern.Length;
                    count++;
                    if (i >= text.Length) break;
                }
            }

            return count;
        }
        #endregion
    }
}
