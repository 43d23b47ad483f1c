/*
 * Rewrites text made of tagged lines such as "=245  10$aTitle", where records begin at an "=LDR"
 * or "=000" line and are separated by blank lines. Each public operation reads the source one line
 * at a time through a TextReader and writes every line, edited or not, to a TextWriter. In file
 * mode the source path is read with FileEncoding, the output goes to a new temp file, and the
 * method returns that file's path. In string mode the source is the text itself, and the method
 * returns the edited text. Edit_Field changes field content, Copy_Fields copies or retags fields
 * and passes each record through a sort helper, and Change_Indicators rewrites the characters from
 * position 6 of matching lines, with each method counting its changes in an out parameter and
 * logging them under a running record counter.
 */
using System;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;

namespace meedit60
{
    /// <summary>
    /// Keeps no state between calls beyond its two fields; each public method builds its own
    /// reader, writer and counters every time it runs.
    /// </summary>
    class EditField
    {
        /// <summary>
        /// Backing store for FileEncoding, used both to read the source and to write the temp file
        /// in file mode. StreamReader and StreamWriter reject a null encoding, so it must be set
        /// before any file-mode call.
        /// </summary>
        private Encoding pEncoding;
        /// <summary>
        /// Read only in string mode, where its by_record_task_index seeds the record counter used
        /// as the log id; when it is null the counter starts at 0.
        /// </summary>
        internal meedit60 parent_Object;
        public Encoding FileEncoding
        {
            get { return pEncoding; }
            set { pEncoding = value; }
        }

        /// <summary>
        /// Edits the content of every line whose tag matches sField. sField may carry a slice as
        /// "tag|start:length" or an occurrence as "tag[n]". An empty sFind overwrites the slice
        /// with sReplace; otherwise int_case selects case-sensitive, case-insensitive or regex
        /// replacement. Because sField and sReplace are passed by ref, the caller's variables end
        /// up holding the bare tag and the expanded replacement.
        /// </summary>
        public String Edit_Field(ref string sSource, ref string sField, ref string sFind, ref string sReplace, int int_case, out int lCount, bool isFile = true)
        {
            string strLine = "";
            string strRecord = "";
            string sFieldInfo = "";
            // -1 edits every occurrence of the tag. A value from "tag[n]" limits edits to the n-th
            // occurrence, counted from 1 and reset at each record start.
            int iInstance = -1;
            int iInstanceCount = 0;

            // iStart and iLength mark the slice of the field text that is edited. They stay 0
            // unless "tag|start:length" parses, and iLength is widened to the whole field text
            // later when no slice info was given.
            int iStart = 0;
            int iLength = 0;
            int iNextpos = 0;
            int iStrLen = 0;
            // Used only as the log id. It is bumped on each "=LDR" or "=000" line, so in file mode
            // the first record logs as 1.
            long mytransID = 0;

            // For example, "245|2:3" gives sField "245", iStart 2 and iLength 3. A non-numeric
            // part such as "245|a:3" falls back to 0 and 0.
            if (sField.IndexOf("|") > -1)
            {
                String[] arrArgs = sField.Split("|".ToCharArray());
                sField = arrArgs[0];
                sFieldInfo = arrArgs[1];
                // Slice text without ":" leaves iStart and iLength at 0 but still counts as slice
                // info in the checks below.
                if (sFieldInfo.IndexOf(":") > -1)
                {
                    arrArgs = sFieldInfo.Split(":".ToCharArray());
                    try {
                        iStart = Convert.ToInt32(arrArgs[0]);
                        iLength = Convert.ToInt32(arrArgs[1]);
                    } catch {
                        iStart = 0;
                        iLength = 0;
                    }
                }
            } else if (sField.IndexOf("[") > -1 && sField.IndexOf("]") > -1) {
                String[] arrArgs = sField.Split("[".ToCharArray());
                sField = arrArgs[0];
                sFieldInfo = arrArgs[1].TrimEnd(']', ' ');

                try {
                  iInstance = Convert.ToInt32(sFieldInfo);
                } catch (System.Exception) {
                  iInstance = -1;
                }
            }

            // sTemp is the prefix that each line is compared against. An "=" is added when
            // missing. When an "x" or "*" is present, the text is lowercased and those characters
            // are removed, so "65x" becomes "=65" and matches both "=650" and "=651".
            String sTemp = sField;
            if (!sTemp.StartsWith("="))
            {
                sTemp = "=" + sTemp;
            }

            if (sTemp.ToLower().IndexOf("x") > -1) {
                sTemp = sTemp.ToLower().Replace("x", "");
            }

           if (sTemp.ToLower().IndexOf("*") > -1) {
               sTemp = sTemp.ToLower().Replace("*", "");
           }

          
            sReplace = helpers.Expand_Functions(sReplace);

            // A backslash followed by n in the replacement becomes a real line break. A doubled
            // backslash before n is first parked in a placeholder, the remaining pairs are
            // converted, and the placeholder is then restored as a single backslash-n. This lets a
            // doubled backslash escape the conversion.
            if (sReplace.IndexOf("\\n") > -1)
            {
                if (sReplace.IndexOf("\\\\n") == -1)
                {
                    sReplace = sReplace.Replace("\\n", Environment.NewLine);
                }
                else
                {
                    sReplace = sReplace.Replace("\\\\n", "{me__n}");
                    sReplace = sReplace.Replace("\\n", Environment.NewLine);
                    sReplace = sReplace.Replace("{me__n}", "\\n");

                }
            }

            // Set before the early return so that the out parameter is assigned on every path.
            lCount = 0;

            // In file mode, a missing source returns an empty string and nothing is written. In
            // string mode sSource holds the text itself, so this check does not stop the call.
            if (!File.Exists(sSource))
            {
                if (isFile)
                {
                    return "";
                }
            }


            StringBuilder sNewSource = null;
            TextReader tr = null;
            TextWriter tw = null;

            if (isFile)
            {
                // Here the StringBuilder only carries the temp file path, which is what the method
                // returns. The reader has byte-order-mark detection turned off, so the source is
                // decoded with FileEncoding alone, and the writer overwrites the temp file.
                sNewSource = new StringBuilder(helpers.GenerateTempFile());
                tr = new StreamReader(sSource, FileEncoding, false);
                tw = new StreamWriter(sNewSource.ToString(), false, FileEncoding);
                helpers.PreserveTempFile(sNewSource.ToString());
            }
            else
            {
                // Seeds the log id from the parent's current record index instead of 0.
                if (parent_Object != null)
                    mytransID = parent_Object.by_record_task_index;

                // Here the StringBuilder collects the output through the StringWriter, and its
                // contents are returned.
                sNewSource = new StringBuilder();
                tr = new StringReader(sSource);
                tw = new StringWriter(sNewSource);
            }




            // Peek returns -1 at the end of input for both StreamReader and StringReader.
            while (tr.Peek() > -1)
            {
                strLine = tr.ReadLine();
                // Whitespace-only lines are written out as empty lines, so any blanks on them are
                // dropped.
                if (strLine.Trim().Length == 0)
                {
                    tw.WriteLine("");
                }
                else
                {

                    string sHeader = "";
                    string sFieldLine = "";
                    string sTempVal = "";

                    // A record start resets the occurrence count, so "tag[n]" counts within each
                    // record.
                    if (strLine.ToLower().StartsWith("=ldr") || strLine.ToLower().StartsWith("=000")) { mytransID++; iInstanceCount = 0; }

                    // Only the first sTemp.Length characters are compared, and the comparison is
                    // case-sensitive. Non-blank lines are expected to be at least that long,
                    // because Substring throws otherwise, and this check sits outside the try
                    // below.
                    if (strLine.Substring(0, sTemp.Length) == sTemp)
                    {
                        iInstanceCount++;
                        // A line containing "$" is split at its first "$". For "=245  10$aTitle"
                        // the header is "=245  10", the field text is "$aTitle" and sTempVal is
                        // "$a". Lines without "$" are split after six characters, so "=001  12345"
                        // gives the header "=001  " and the field text "12345", with sTempVal left
                        // empty.
                        if (strLine.IndexOf("$") > -1)
                        {
                            sHeader = strLine.Substring(0, strLine.IndexOf("$"));
                            sFieldLine = strLine.Substring(strLine.IndexOf("$"));
                            sTempVal = sFieldLine.Substring(0, 2);
                        }
                        else
                        {
                            sHeader = strLine.Substring(0, 6);
                            sFieldLine = strLine.Substring(6);
                        }

                        // Without slice info the slice becomes the whole field text (iStart is
                        // still 0), so the later Substring(iStart, iLength) calls cover all of it.
                        if (sFieldInfo.Trim().Length == 0)
                        {
                            iLength = sFieldLine.Length;
                        }

                        // Any exception raised during the edit, such as a slice past the end of
                        // the field text or an invalid pattern, goes to the catch, and the line is
                        // written unchanged.
                        try
                        {
                            // The skipped occurrence is written here because continue bypasses the
                            // shared write at the end of the loop body.
                            if (iInstance != -1 && iInstance != iInstanceCount)
                            {
                                tw.WriteLine(strLine);
                                strRecord = "";
                                continue;
                            }
                            else if (sFind.Length == 0)
                            {

                                // With no search text the slice is overwritten outright. For field
                                // text "$aabcdef" with iStart 2 and iLength 3, the result is "$a"
                                // + sReplace + "def".
                                if (sTemp.ToLower().StartsWith("=ldr") || sTemp.StartsWith("=000") || ((sTemp.Length > 3) && (helpers.IsNumeric(sTemp.Substring(1, 3))) && (Convert.ToInt32(sTemp.Substring(1, 3)) < 10)))
                                {
                                    strRecord = sHeader + sFieldLine.Substring(0, iStart) + sReplace + sFieldLine.Substring(iStart + iLength);
                                }
                                else
                                {
                                    strRecord = sHeader + sFieldLine.Substring(0, iStart) + sReplace + sFieldLine.Substring(iStart + iLength);
                                }

                                // Adds one per edited line; this path writes no log entry.
                                lCount += 1;

                            }
                            else
                            {
                                switch (int_case)
                                {
                                    // 0 regular, 1 text, 2 regex
                                    case (int)meedit60.TextCompare.binary:
                                        // The line qualifies only when the field text is longer
                                        // than iStart and the slice contains sFind, compared
                                        // case-sensitively. The count rises by one per line,
                                        // however many occurrences are replaced.
                                        if ((sFieldLine.Length > iStart) && (sFieldLine.Substring(iStart, iLength).IndexOf(sFind) > -1))
                                        {
                                            if (sFieldInfo.Trim().Length == 0)
                                            {
                                                // Without slice info, every occurrence in the field
                                                // text is replaced. With slice info, only the
                                                // occurrences inside the slice are replaced, and the
                                                // text on both sides is kept.
                                                strRecord = sHeader + sFieldLine.Replace(sFind, sReplace);
                                            }
                                            else
                                            {
                                                strRecord = sHeader + sFieldLine.Substring(0, iStart) + sFieldLine.Substring(iStart, iLength).Replace(sFind, sReplace) + sFieldLine.Substring(iStart + iLength);
                                            }
                                            helpers.LogString(mytransID.ToString(), strLine, strRecord, "Edit Field");
                                            lCount += 1;
                                        }
                                        else
                                            strRecord = strLine;
                                        break;
                                    // Case-insensitive matching works by lowercasing both sides.
                                    // Whole field text and a slice are handled separately.
                                    case (int)meedit60.TextCompare.text:
                                        iNextpos = 0;
                                        strRecord = "";
                                        if (sFieldInfo.Trim().Length == 0)
                                        {
                                            do
                                            {
                                                // iNextpos stays 0, so each pass searches the
                                                // shrinking sFieldLine from its start. The text
                                                // before the match plus sReplace is appended to
                                                // strRecord, and everything up to the end of the
                                                // match is removed. For "$aFoo bar foo" with sFind
                                                // "foo" and sReplace "X", pass one gives "$aX" and
                                                // leaves " bar foo", pass two gives "$aX bar X" and
                                                // leaves "", and lCount rises by 2.
                                                iStrLen = sFieldLine.ToLower().IndexOf(sFind.ToLower(), iNextpos);
                                                if (iStrLen > -1)
                                                {
                                                    strRecord += sFieldLine.Substring(iNextpos, iStrLen) + sReplace;
                                                    sFieldLine = sFieldLine.Remove(0, iStrLen + sFind.Length);
                                                    helpers.LogString(mytransID.ToString(), strLine, strRecord, "Edit Field");
                                                    lCount += 1;
                                                }
                                                else
                                                {
                                                    // Reached only when the first search finds nothing.
                                                    // The whole field text is moved into strRecord so
                                                    // the line is written unchanged.
                                                    if (strLine.Length > 0)
                                                    {
                                                        strRecord += sFieldLine;
                                                        sFieldLine = "";
                                                    }
                                                    break;
                                                }
                                            }
                                            while (sFieldLine.ToLower().IndexOf(sFind.ToLower()) > -1);

                                        }
                                        else
                                        {
                                            // With a slice, matches inside that slice are
                                            // replaced regardless of case. The whole line then
                                            // counts as one change.
                                            iStrLen = sFieldLine.Substring(iStart, iLength).ToLower().IndexOf(sFind.ToLower());
                                            if (iStrLen > -1)
                                            {
                                                // Regex.Escape makes sFind literal, and doubling "$"
                                                // stops the replacement from being read as group
                                                // references. Clearing sFieldLine keeps the step
                                                // below from appending the field text a second time.
                                                strRecord = sFieldLine.Substring(0, iStart) + Regex.Replace(sFieldLine.Substring(iStart, iLength), Regex.Escape(sFind), sReplace.Replace("$", "$$"), RegexOptions.IgnoreCase) + sFieldLine.Substring(iStart + iLength);
                                                sFieldLine = "";
                                                helpers.LogString(mytransID.ToString(), strLine, strRecord, "Edit Field");
                                                lCount += 1;
                                            }
                                        }
                                        // Appends the text not yet consumed: the tail after the
                                        // last case-insensitive match, or the whole field text
                                        // when a slice had no match, which leaves the line
                                        // unchanged.
                                        if (sFieldLine.Length > 0)
                                        {
                                            strRecord += sFieldLine;
                                        }

                                        // The header is added last because strRecord was built
                                        // from the field text only.
                                        strRecord = sHeader + strRecord;
                                        break;
                                    case (int)meedit60.TextCompare.regex:
                                        // enableDebug is always true, so the "starting here",
                                        // "count:", "enters here", "1", "2" and final "Edit Field"
                                        // entries below are written for every regex edit of a
                                        // matching line.
                                        Boolean enableDebug = true;
                                        if (enableDebug)
                                        {
                                            helpers.LogString(mytransID.ToString(), sFieldLine, strRecord, "starting here");
                                        }
                                        // Singleline lets "." match line breaks. This pattern
                                        // object drives the match count and the slice and
                                        // per-match replacements. The whole-field replacement
                                        // below calls the static Regex.Replace, which runs without
                                        // this option.
                                        var tempRegex = new System.Text.RegularExpressions.Regex(sFind, System.Text.RegularExpressions.RegexOptions.Singleline);
                                        System.Text.RegularExpressions.MatchCollection matches = null;
                                        // Both are zero when slice info was given but did not
                                        // yield a start and length, including the "tag[n]" form;
                                        // in that case the whole field text is searched. Without
                                        // slice info, iLength already equals the field length, so
                                        // the else branch also covers the whole text.
                                        if (iStart == 0 && iLength == 0)
                                        {
                                            matches = tempRegex.Matches(sFieldLine);
                                        }
                                        else
                                        {
                                            matches = tempRegex.Matches(sFieldLine.Substring(iStart, iLength));
                                        }

                                        // Every match adds one before any replacement is tried.
                                        // The case-helper paths below add their own count on top
                                        // of this.
                                        lCount = lCount + matches.Count;
                                        if (enableDebug)
                                        {
                                            helpers.LogString(mytransID.ToString(), sFieldLine, strRecord, "count: " + lCount.ToString());
                                        }
                                        if (matches.Count > 0)
                                        {
                                            if (sFieldInfo.Trim().Length == 0)
                                            {
                                                // A replacement that ends in "/r" splits the field,
                                                // turning each match into an output line of its own.
                                                if (!sReplace.EndsWith("/r"))
                                                {
                                                    if ((sReplace.IndexOf("ucase(") == -1) && (sReplace.IndexOf("lcase(") == -1) && (sReplace.IndexOf("titlecase(") == -1))
                                                    {
                                                        // iStart is 0 and iLength is the field length here,
                                                        // so the replacement runs over the whole field text.
                                                        strRecord = Regex.Replace(sFieldLine.Substring(iStart, iLength), sFind, sReplace);
                                                    }
                                                    else
                                                    {
                                                        int localcount = 0;
                                                        // When the replacement names ucase(, lcase( or
                                                        // titlecase(, specialRegExtensions performs the
                                                        // replacement and reports its own count through
                                                        // localcount.
                                                        strRecord = helpers.specialRegExtensions(sFieldLine.Substring(iStart, iLength), sFind, sReplace, out localcount);
                                                        lCount += localcount;
                                                    }
                                                    strRecord = sHeader + strRecord;
                                                }
                                                else
                                                {
                                                    // Drops the trailing "/r". Each match is replaced on
                                                    // its own, and each non-blank result becomes a line
                                                    // of header plus result, prefixed with sTempVal
                                                    // unless the result already starts with "$". For
                                                    // "=500  \\$aten two" with sFind "t\w+" and sReplace
                                                    // "$0/r", the matches "ten" and "two" give the lines
                                                    // "=500  \\$aten" and "=500  \\$atwo".
                                                    String newReplace = sReplace.Substring(0, sReplace.Length - 2);
                                                    String tempRecord = "";
                                                    foreach (System.Text.RegularExpressions.Match m in matches)
                                                    {
                                                        if ((newReplace.IndexOf("ucase(") == -1) && (newReplace.IndexOf("lcase(") == -1) && (newReplace.IndexOf("titlecase(") == -1))
                                                        {
                                                            tempRecord = tempRegex.Replace(m.Value, newReplace);
                                                        }
                                                        else
                                                        {
                                                            int localCount = 0;
                                                            tempRecord = helpers.specialRegExtensions(m.Value, sFind, newReplace, out localCount);
                                                            lCount += localCount;
                                                        }

                                                        // A match whose replacement is blank produces no
                                                        // line, so this form can also drop content.
                                                        if (tempRecord.Trim().Length > 0)
                                                        {
                                                            if (tempRecord.StartsWith("$") == false)
                                                            {
                                                                strRecord = strRecord + sHeader + sTempVal + tempRecord + Environment.NewLine;
                                                            }
                                                            else
                                                                strRecord = strRecord + sHeader + tempRecord + Environment.NewLine;
                                                        }
                                                    }

                                                    // Removes the line break after the last generated
                                                    // line, because the shared WriteLine adds one.
                                                    strRecord = strRecord.TrimEnd(Environment.NewLine.ToCharArray());

                                                }
                                            }
                                            else
                                            {
                                                if (enableDebug)
                                                {
                                                    helpers.LogString(mytransID.ToString(), sFieldLine, strRecord, "enters here");
                                                }


                                                // Slice edit: only the characters from iStart for
                                                // iLength go to the regex, and the text on both
                                                // sides is kept.
                                                if ((sReplace.IndexOf("ucase(") == -1) && (sReplace.IndexOf("lcase(") == -1) && (sReplace.IndexOf("titlecase") == -1))
                                                {
                                                    if (enableDebug)
                                                    {
                                                        helpers.LogString(mytransID.ToString(), sFieldLine, strRecord, "1");

                                                    }
                                                    strRecord = sFieldLine.Substring(0, iStart) + tempRegex.Replace(sFieldLine.Substring(iStart, iLength), sReplace) + sFieldLine.Substring(iStart + iLength);
                                                }
                                                else
                                                {
                                                    if (enableDebug)
                                                    {
                                                        helpers.LogString(mytransID.ToString(), sFieldLine, strRecord, "2");
                                                    }


                                                    int localcount = 0;
                                                    // The case-helper path here works on the slice only,
                                                    // keeping the text around it.
                                                    strRecord = sFieldLine.Substring(0, iStart) + helpers.specialRegExtensions(sFieldLine.Substring(iStart, iLength), sFind, sReplace, out localcount) + sFieldLine.Substring(iStart + iLength);
                                                    lCount += localcount;
                                                }
                                                strRecord = sHeader + strRecord;
                                            }
                                            if (enableDebug)
                                            {
                                                helpers.LogString(mytransID.ToString(), sFieldLine, strRecord, "Edit Field");
                                            }
                                        }
                                        else
                                        {
                                            // Without a match the line is kept exactly as read.
                                            strRecord = strLine;
                                        }
                                        break;

                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // Logged under the id "-1" instead of the record counter, and the
                            // original line is kept.
                            helpers.LogString("-1", strLine, ex.Message, "Edit Field: Error attempting to process this operation");
                            strRecord = strLine;
                        }
                    }
                    else
                    {
                        strRecord = strLine;
                    }
                    // This single write serves every line that reaches this point. Clearing
                    // strRecord keeps its content out of the next line.
                    tw.WriteLine(strRecord);
                    strRecord = "";

                }
            }


            // Closing the writer flushes the temp file in file mode before the path or the
            // collected text is returned.
            tr.Close();
            tw.Close();

            return sNewSource.ToString();
        }


        //<summary>
        //Copies Field
        //</summary>
        //<param name="ref string sSource/Output String">Source Data (file or string)</param>
        //<param name="ref string[] sargs">Paramter Filter Array: 0 - field to copy, 1 (if 5 is set) - new field, 2 - preserve field, 3 - use regex, 4 - regex replacement
        //<param name="ref string sFind"> RegEx Statement</param>
        //<param name="out int lCount"> Out parameter to return the total number of replacements made - lCount</param>
        //<param idFile="bool isFile"> Specifies whether it's file or text based</param>
        //<returns>Returns string</returns>
        public String Copy_Fields(ref string sSource, ref string[] sargs, ref string sFind, out int lCount, bool isFile = true)
        {
            // Set first so that the out parameter is assigned on every early return. Fewer than
            // five entries in sargs returns an empty string and writes nothing; entries past index
            // 5 are ignored.
            lCount = 0;
            if (sargs.Length < 5)
            {
                return "";
            }
            if (!File.Exists(sSource))
            {
                if (isFile)
                {
                    return "";
                }
            }

            string sCopyField = sargs[0];
            string sNewField = sargs[1];
            string sPreserveField = sargs[2];
            string useRegex = sargs[3];
            string regexVal = sargs[4];
            string strLine = "";
            string strRecord = "";


            StringBuilder sNewSource = null;

            Boolean allowed = false;
            int sIndicatorNumber = 1;

            // sargs[5] turns on keep-one mode unless it is blank or "false". The text after its
            // first ":" selects which occurrence of the tag in each record stays untouched, so
            // "keep:2" keeps the second. A missing colon or a non-numeric value leaves this at 1.
            // The mode also forces sPreserveField to "true", so the other occurrences are retagged
            // instead of duplicated.
            if (sargs.Length > 5)
            {
                if ((sargs[5].Trim() == "false") || (sargs[5].Trim().Length == 0))
                {
                    allowed = false;
                }
                else
                {
                    allowed = true;
                    try
                    {
                        string[] arrX = sargs[5].Split(":".ToCharArray());
                        string newTarget = arrX[1];
                        if (helpers.IsNumeric(newTarget))
                            sIndicatorNumber = Convert.ToInt32(newTarget);
                    }
                    catch
                    {
                        sIndicatorNumber = 1;
                    }
                    sPreserveField = "true";

                }
            }


            // Both tags get a leading "=" so that Substring(1, 3) below yields the three-character
            // tag, turning "650" into "=650".
            if (sCopyField.StartsWith("=") == false)
            {
                sCopyField = "=" + sCopyField;
            }

            if (sNewField.StartsWith("=") == false)
            {
                sNewField = "=" + sNewField;
            }
            TextReader tr;
            TextWriter tw;
            long mytask = 0;
            // The sort key for CustomSort is the raw sargs[1] without the "=" prefix. When it
            // contains "$" only its first four characters are kept, so "690$a" becomes "690$".
            String sortField = sargs[1];
            if (sortField.IndexOf("$") > -1)
            {
                sortField = sortField.Substring(0, 4);
            }

            if (isFile)
            {
                sNewSource = new StringBuilder(helpers.GenerateTempFile());
                tr = new StreamReader(sSource, FileEncoding, false);
                tw = new StreamWriter(sNewSource.ToString(), false, FileEncoding);
                helpers.PreserveTempFile(sNewSource.ToString());
            }
            else
            {
                if (parent_Object != null)
                    mytask = parent_Object.by_record_task_index;

                sNewSource = new StringBuilder();
                tr = new StringReader(sSource);
                tw = new StringWriter(sNewSource);
            }

            // Counts occurrences of the copied tag within the current record; it is reset at each
            // record start.
            int fieldTracker = 0;
            while (tr.Peek() > -1)
            {
                strLine = tr.ReadLine();
                // A blank line ends a record. The buffered lines go through CustomSort, trailing
                // line breaks are trimmed, and the record is written followed by one empty line.
                // Consecutive blank lines add nothing because the buffer is empty.
                if (strLine.Trim().Length == 0)
                {
                    if (string.IsNullOrEmpty(strRecord) == false)
                    {
                        strRecord = helpers.CustomSort(sortField, strRecord);
                        strRecord = strRecord.TrimEnd("\r\n".ToCharArray());
                        tw.WriteLine(strRecord + Environment.NewLine);
                    }
                    strRecord = "";
                }
                else
                {
                    if (strLine.ToLower().StartsWith("=ldr") || strLine.ToLower().StartsWith("=000")) { fieldTracker = 0; mytask++; }

                    // Only characters 1 to 3 are compared, so wildcards have no effect here.
                    // Non-blank lines need at least four characters, because Substring throws
                    // otherwise.
                    if (strLine.Substring(1, 3) == sCopyField.Substring(1, 3))
                    {
                        fieldTracker += 1;
                        // When this is the chosen occurrence, it is buffered unchanged and the
                        // tracker moves past the chosen number, so later occurrences can never
                        // equal it. With the number 1, the first occurrence stays and the second
                        // and later ones are retagged.
                        if (allowed && (fieldTracker == sIndicatorNumber))
                        {
                            fieldTracker += 1;
                            strRecord = strRecord + strLine + Environment.NewLine;
                            continue;
                        }
                        // With search text, only the occurrences that contain it are copied.
                        // Without search text, every occurrence is copied.
                        if (sFind.Trim().Length > 0)
                        {
                            // Only the exact string "false" selects the plain substring test; any
                            // other value of sargs[3] uses sFind as a regex against the whole
                            // line.
                            if (useRegex == "false")
                            {
                                if ((strLine.IndexOf(sFind) > -1))
                                {
                                    // The value "true" replaces the original line with one
                                    // carrying the new tag. Any other value keeps the original
                                    // line and adds the copy on the next line.
                                    if (sPreserveField == "true")
                                    {
                                        // Tags 001 to 009 get a fixed layout: two spaces, two
                                        // backslashes, then the "$" code from the new tag (or
                                        // "$a"), then the data from position 6. Copying "=001
                                        // 12345" to "=035$a" gives "=035  \\$a12345". Other tags
                                        // keep everything from position 4, so "=650  \0$aX" copied
                                        // to "690" gives "=690  \0$aX".
                                        if (helpers.IsNumeric(sCopyField.Substring(1, 3)) && Convert.ToInt32(sCopyField.Substring(1, 3)) < 10)
                                        {
                                            if (sNewField.IndexOf("$") > -1)
                                                strLine = "=" + sNewField.Substring(1, 3) + "  \\\\" + sNewField.Substring(4) + strLine.Substring(6);
                                            else
                                                strLine = "=" + sNewField.Substring(1, 3) + "  \\\\" + "$a" + strLine.Substring(6);
                                        }
                                        else
                                            strLine = "=" + sNewField.Substring(1, 3) + strLine.Substring(4);
                                    }
                                    else
                                    {
                                        if (helpers.IsNumeric(sCopyField.Substring(1, 3)) && Convert.ToInt32(sCopyField.Substring(1, 3)) < 10)
                                        {
                                            // In this no-preserve branch for control fields, the
                                            // copy is written on its own line after the original.
                                            if (sNewField.IndexOf("$") > -1)
                                                strLine = strLine + Environment.NewLine + "=" + sNewField.Substring(1, 3) + "  \\\\" + sNewField.Substring(4) + strLine.Substring(6);
                                            else
                                                strLine = strLine + Environment.NewLine + "=" + sNewField.Substring(1, 3) + "  \\\\" + "$a" + strLine.Substring(6);
                                        }
                                        else
                                        {
                                            // The copy sits in the same strLine after a line
                                            // break, so both lines are buffered together and reach
                                            // CustomSort as separate lines.
                                            strLine = strLine + Environment.NewLine + "=" + sNewField.Substring(1, 3) + strLine.Substring(4);
                                        }
                                    }
                                    helpers.LogString(mytask.ToString(), "", strLine, "Copy Field");
                                    lCount += 1;
                                }

                            }
                            else //UseRegex is true
                            {
                                // The match is tested against the whole line. regexVal, however,
                                // is applied only to the text from position 6 onward, and the new
                                // line's tag and spacing are built separately.
                                if (Regex.IsMatch(strLine, sFind))
                                {
                                    // For tags of 010 and above, this path writes positions 4 and
                                    // 5 as two spaces and then appends the replaced text from
                                    // position 6.
                                    if (sPreserveField == "true")
                                    {
                                        if (helpers.IsNumeric(sCopyField.Substring(1, 3)) && Convert.ToInt32(sCopyField.Substring(1, 3)) < 10)
                                        {
                                            if (sNewField.IndexOf("$") > -1)
                                                strLine = "=" + sNewField.Substring(1, 3) + "  \\\\" + sNewField.Substring(4) + Regex.Replace(strLine.Substring(6), sFind, regexVal);
                                            else
                                                strLine = "=" + sNewField.Substring(1, 3) + "  \\\\" + "$a" + Regex.Replace(strLine.Substring(6), sFind, regexVal);
                                        }
                                        else
                                            strLine = "=" + sNewField.Substring(1, 3) + "  " + Regex.Replace(strLine.Substring(6), sFind, regexVal);

                                    }
                                    else
                                    {
                                        if (helpers.IsNumeric(sCopyField.Substring(1, 3)) && Convert.ToInt32(sCopyField.Substring(1, 3)) < 10)
                                        {
                                            if (sNewField.IndexOf("$") > -1)
                                                strLine = strLine + Environment.NewLine + "=" + sNewField.Substring(1, 3) + "  \\\\" + sNewField.Substring(4) + Regex.Replace(strLine.Substring(6), sFind, regexVal);
                                            else
                                                strLine = strLine + Environment.NewLine + "=" + sNewField.Substring(1, 3) + "  \\\\" + "$a" + Regex.Replace(strLine.Substring(6), sFind, regexVal);
                                        }
                                        else
                                        {
                                            strLine = strLine + Environment.NewLine + "=" + sNewField.Substring(1, 3) + "  " + Regex.Replace(strLine.Substring(6), sFind, regexVal);
                                        }
                                    }
                                    helpers.LogString(mytask.ToString(), "", strLine, "Copy Field");
                                    lCount += 1;

                                }
                            }
                        }
                        else
                        {
                            if (allowed && (fieldTracker == sIndicatorNumber))
                            {
                                fieldTracker += 1;
                                strRecord = strRecord + strLine + Environment.NewLine;
                                continue;
                            }
                            // Without search text, every occurrence that is not kept is copied or
                            // retagged in the same way as in the plain-text branch.
                            if (sPreserveField == "true")
                            {

                                if (helpers.IsNumeric(sCopyField.Substring(1, 3)) && Convert.ToInt32(sCopyField.Substring(1, 3)) < 10)
                                {
                                    if (sNewField.IndexOf("$") > -1)
                                        strLine = "=" + sNewField.Substring(1, 3) + "  \\\\" + sNewField.Substring(4) + strLine.Substring(6);
                                    else
                                        strLine = "=" + sNewField.Substring(1, 3) + "  \\\\" + "$a" + strLine.Substring(6);
                                }
                                else
                                    strLine = "=" + sNewField.Substring(1, 3) + strLine.Substring(4);
                            }
                            else
                            {
                                if (helpers.IsNumeric(sCopyField.Substring(1, 3)) && Convert.ToInt32(sCopyField.Substring(1, 3)) < 10)
                                {
                                    if (sNewField.IndexOf("$") > -1)
                                        strLine = strLine + Environment.NewLine + "=" + sNewField.Substring(1, 3) + "  \\\\" + sNewField.Substring(4) + strLine.Substring(6);
                                    else
                                        strLine = strLine + Environment.NewLine + "=" + sNewField.Substring(1, 3) + "  \\\\" + "$a" + strLine.Substring(6);
                                }
                                else
                                    strLine = strLine + Environment.NewLine + "=" + sNewField.Substring(1, 3) + strLine.Substring(4);
                            }
                            // One log entry and one count for each copied or retagged line.
                            helpers.LogString(mytask.ToString(), "", strLine, "Copy Field");
                            lCount += 1;
                        }
                        // Tag lines that failed the search test also arrive here unchanged, so
                        // every line with the copied tag is buffered in either its original or its
                        // edited form.
                        strRecord = strRecord + strLine + Environment.NewLine;
                    }
                    else
                    {
                        // Lines with other tags, including the record start, are buffered
                        // unchanged.
                        strRecord = strRecord + strLine + Environment.NewLine;
                    }
                }
            }

            // Flushes the last record when the input does not end with a blank line. It gets the
            // same sort, trim and trailing empty line.
            if (string.IsNullOrEmpty(strRecord) == false)
            {
                strRecord = helpers.CustomSort(sortField, strRecord);
                strRecord = strRecord.TrimEnd("\r\n".ToCharArray());
                tw.WriteLine(strRecord + Environment.NewLine);
                strRecord = "";
            }

            // Closing the writer flushes the temp file; in file mode the return value is its path.
            tr.Close();
            tw.Close();

            return sNewSource.ToString();


        }

        //<summary>
        //Change_Indicators
        //</summary>
        //<param name="ref string sSource/Output String">Source Data (file or string)</param>
        //<param name="ref string[] sargs">Paramter Filter Array: 0 - field, 1 - new indicator value, 2 - apply if, 3 - apply filter</param>
        //<param name="out int lCount"> Out parameter to return the total number of replacements made - lCount</param>
        //<param idFile="bool isFile"> Specifies whether it's file or text based</param>
        //<returns>Returns string</returns>
        public String Change_Indicators(ref string sSource, ref string[] sargs, out int lCount, bool isFile = true)
        {
            // Replaces characters from position 6 of matching lines, one position at a time.
            // sargs[1] is the pattern those characters must fit, with "*" for any character.
            // sargs[2] is optional text the line must contain, and sargs[3] gives the new
            // characters, where "*" keeps the original. The count rises once per character
            // replaced, so a line with both characters changed counts 2.
            long mytask = 0;
            lCount = 0;
            // Fewer than four entries returns an empty string; lCount is already 0.
            if (sargs.Length < 4)
                return "";
            if (!File.Exists(sSource))
            {
                if (isFile)
                {
                    return "";
                }
            }

            String strLine = "";
            String sTarget = ""; //The Text we are trying to change.
            String sTemp = "";


            StringBuilder sNewSource = null;

            string sField = sargs[0];
            string sValue = sargs[1];
            string sApplyIf = sargs[2];
            string sApplyFilter = sargs[3];
            if (sField.StartsWith("=") == false)
            {
                sField = "=" + sField;
            }

          
            // As in Edit_Field, "x" and "*" are dropped, so "65x" matches every "=65" line. The
            // comparison with lines stays case-sensitive.
            if (sField.ToLower().IndexOf("x") > -1) {
                sField = sField.ToLower().Replace("x", "");
            }

           if (sField.ToLower().IndexOf("*") > -1) {
               sField = sField.ToLower().Replace("*", "");
           }
            // Both values are padded to two characters with "*": "1" becomes "1*" and "" becomes
            // "**". A short pattern therefore accepts any character in the missing places, and a
            // short filter leaves those places unchanged.
            if (sValue.Length < 2)
            {
                sValue = sValue.PadRight(2, '*');
            }
            if (sApplyFilter.Length < 2)
            {
                sApplyFilter = sApplyFilter.PadRight(2, '*');
            }
            TextReader tr;
            TextWriter tw;

            if (isFile)
            {
                sNewSource = new StringBuilder(helpers.GenerateTempFile());
                tr = new StreamReader(sSource, FileEncoding, false);
                tw = new StreamWriter(sNewSource.ToString(), false, FileEncoding);
                helpers.PreserveTempFile(sNewSource.ToString());
            }
            else
            {
                if (parent_Object != null)
                    mytask = parent_Object.by_record_task_index;


                sNewSource = new StringBuilder();
                tr = new StringReader(sSource);
                tw = new StringWriter(sNewSource);
            }




            while (tr.Peek() > -1)
            {
                strLine = tr.ReadLine();
                if (strLine.Trim().Length > 0)
                {

                    // The last line of input gets an extra line break before it is written, so the
                    // output ends with an empty line.
                    if (tr.Peek() == -1)
                    {
                        strLine += Environment.NewLine;
                    }

                    if (strLine.ToLower().StartsWith("=ldr") || strLine.ToLower().StartsWith("=000")) { mytask++; }

                    // The same prefix comparison as in Edit_Field; a non-blank line shorter than
                    // the prefix makes Substring throw.
                    if (strLine.Substring(0, sField.Length) == sField)
                    {
                        bool isApplicable = false;
                        if (sApplyIf.Length > 0)
                        {
                            // sTarget holds as many characters from position 6 as the pattern is
                            // long. For "=245  10$aTitle" with a two-character pattern, it is
                            // "10".
                            sTarget = strLine.Substring(6, sValue.Length);
                            // sApplyIf is a plain, case-sensitive substring test against the whole
                            // line, tag included. When it fails, the line is written unchanged.
                            if ((strLine.IndexOf(sApplyIf) > -1))
                            {
                                // Without "*" the pattern must equal the target exactly. With "*",
                                // the pattern becomes a regex in which backslash and dot are
                                // escaped and each "*" becomes "."; so "1*" becomes "1." and fits
                                // "10" as well as "1" followed by a backslash.
                                if (sValue.IndexOf("*") < 0)
                                {
                                    if (sTarget == sValue)
                                    {
                                        isApplicable = true;
                                    }
                                }
                                else
                                {
                                    if (Regex.IsMatch(sTarget, sValue.Replace("\\", "\\\\").Replace(".", "\\.").Replace("*", ".")))
                                    {
                                        isApplicable = true;
                                    }
                                }
                                // Rebuilds the target one character at a time. Where the pattern
                                // character equals the target's or is "*", a filter character
                                // other than "*" takes its place and is counted and logged. Every
                                // other position keeps the target's character. For "=245
                                // 10$aTitle" with pattern "1*" and filter "*4", the result is
                                // "=245  14$aTitle" with a count of 1.
                                if (isApplicable)
                                {
                                    sTarget = strLine.Substring(6, sValue.Length);
                                    for (int i = 0; i < sValue.Length; i++)
                                    {
                                        if ((sTarget.Substring(i, 1) == sValue.Substring(i, 1)) || (sValue.Substring(i, 1) == "*"))
                                        {
                                            if (sApplyFilter.Length > i)
                                            {
                                                if (sApplyFilter.Substring(i, 1) != "*")
                                                {
                                                    sTemp += sApplyFilter.Substring(i, 1);
                                                    // Logs the line as read, before the rebuild, once
                                                    // for every replaced character.
                                                    lCount++;

                                                    helpers.LogString(mytask.ToString(), "", strLine, "Change Indicators");
                                                }
                                                else
                                                {
                                                    sTemp = sTemp + sTarget.Substring(i, 1);
                                                }
                                            }
                                            else
                                            {
                                                // Reached when the pattern is longer than the
                                                // filter; those positions keep their original
                                                // character.
                                                sTemp += sTarget.Substring(i, 1);
                                            }
                                        }
                                        else
                                        {
                                            sTemp += sTarget.Substring(i, 1);
                                        }
                                    }
                                }
                                else
                                {
                                    // A target that does not fit is copied back unchanged, so the
                                    // rebuilt line below equals the original.
                                    sTemp = sTarget;
                                }
                                // Splices the new characters over exactly sTarget.Length positions
                                // after the first six and leaves the rest of the line intact.
                                // Clearing sTemp lets the next line start empty.
                                strLine = strLine.Substring(0, 6) + sTemp + strLine.Substring(6 + sTarget.Length);
                                sTemp = "";
                                tw.WriteLine(strLine);
                            }
                            else
                            {
                                sTemp = "";
                                tw.WriteLine(strLine);
                            }

                        }
                        else
                        {
                            // Without sApplyIf, the same fit test and rebuild run on every line
                            // with the tag.
                            sTarget = strLine.Substring(6, sValue.Length);
                            if (sValue.IndexOf("*") < 0)
                            {
                                if (sTarget == sValue)
                                {
                                    isApplicable = true;
                                }
                            }
                            else
                            {
                                if (Regex.IsMatch(sTarget, sValue.Replace("\\", "\\\\").Replace(".", "\\.").Replace("*", ".")))
                                {
                                    isApplicable = true;
                                }
                            }
                            if (isApplicable)
                            {
                                for (int i = 0; i < sValue.Length; i++)
                                {
                                    if (sTarget.Substring(i, 1) == sValue.Substring(i, 1) || sValue.Substring(i, 1) == "*")
                                    {
                                        if (sApplyFilter.Length > i)
                                        {
                                            if (sApplyFilter.Substring(i, 1) != "*")
                                            {
                                                sTemp += sApplyFilter.Substring(i, 1);
                                                helpers.LogString(mytask.ToString(), "", strLine, "Change Indicators");
                                                lCount++;
                                            }
                                            else
                                            {
                                                sTemp += sTarget.Substring(i, 1);
                                            }
                                        }
                                        else
                                        {
                                            sTemp += sTarget.Substring(i, 1);
                                        }
                                    }
                                    else
                                    {
                                        sTemp += sTarget.Substring(i, 1);
                                    }
                                }
                            }
                            else
                            {
                                sTemp = sTarget;
                            }
                            strLine = strLine.Substring(0, 6) + sTemp + strLine.Substring(6 + sTarget.Length);
                            sTemp = "";
                            tw.WriteLine(strLine);
                        }
                    }
                    else
                    {
                        sTemp = "";
                        tw.WriteLine(strLine);
                    }

                }
                else
                {
                    // Blank or whitespace-only lines are written as empty lines.
                    tw.WriteLine("");
                }
            }
            // Closing the writer flushes the temp file. The return value is its path in file mode
            // or the edited text in string mode.
            tr.Close();
            tw.Close();

            return sNewSource.ToString();

        }
    }
}
