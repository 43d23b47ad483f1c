/*
 * Validates MARC records and writes its findings to temporary report files. Records come either as
 * binary records ended by the 0x1D terminator, or as mnemonic text where each field is a line
 * starting "=tag" and a blank line ends a record. Validate_Tags loads a tab-separated rules file
 * through Read_List into arrays indexed by tag number, builds each record's field list in tMARC
 * and ptr_fields, and runs check_record, whose messages gather in gWarning via warnings.
 * CheckForDuplicate tracks CONTROL_FIELDS values across a file; Test_Structure, CheckFile and
 * ValidateFields check binary lengths; ValidateMnemonic checks mnemonic syntax; ResortOutputFile
 * regroups a report by message. Because gWarning, gHeader and ptr_fields are instance state,
 * concurrent calls on one instance would mix their output.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace marcvalidator
{
    public class Validator
    {
        /// <summary>
        /// Holds one rule slot from the rules file. Validate_Tags keeps five arrays of it, indexed
        /// by tag number 0 to 999 with 1000 for non-numeric tags, and each array reads ptr_repeat
        /// differently: NR or R for tag rows, a regular expression for valid rows, the allowed
        /// indicator characters for ind1 and ind2 rows, and the allowed subfield codes for subfield
        /// rows.
        /// </summary>
        private struct tyRules
        {
            public string ptr_tag;
            /// <summary>
            /// Parsed from a "|n" suffix on the repeat column of a tag row, such as "NR|1";
            /// check_record reports a missing tag only when this is exactly 1.
            /// </summary>
            public int lrequired;
            public string ptr_repeat;
            public string ptr_desc;
            public bool ptr_obsolete;
            /// <summary>
            /// A "|"-separated list of other tags, such as "100|110", each of which check_record
            /// expects to be present whenever this tag is.
            /// </summary>
            public string ptr_paired;
            /// <summary>
            /// Maps "marc" to a default length rule, and single characters to rules for fields
            /// whose data starts with that character; each value is a "|"-separated list of
            /// accepted lengths. "marc" = "null" means no length row was read, and "0" means only
            /// the per-character entries apply.
            /// </summary>
            public Hashtable length;
            /// <summary>
            /// For tag rows this is the numeric tag; for child rows (valid, ind1, ind2, subfield)
            /// Read_List copies llength, which a blank line in the rules file resets to 0.
            /// </summary>
            public int ltag;
         
        }

        /// <summary>
        /// Subfield code rules for one tag, built by Read_List as three "|"-terminated strings
        /// whose positions line up. Rows "a\tNR|1" then "b\tR" give ptr_tag "a|b|", ptr_repeat
        /// "NR|R|" and ptr_required "1||". check_record therefore reads code a as non-repeatable
        /// and required, and b as repeatable and optional.
        /// </summary>
        private struct tyCodeRules
        {
            public string ptr_tag;
            public string ptr_required;
            public string ptr_repeat;
            public string ptr_desc;
            public int ltag;
           
        }

        /// <summary>
        /// One field of the record being gathered. ptr_tagno is the three characters after "=",
        /// ptr_ind two indicator characters (or two spaces when the field has none), lsubfields the
        /// ptr_fields index holding the field data, and ltag the numeric tag, or 1000 when the tag
        /// is not numeric. Slot 0 stays default because field numbering starts at 1.
        /// </summary>
        private struct tyMARC
        {
            public string ptr_tagno;
            public string ptr_ind;
            public int lsubfields;
            public int ltag;
        }

        /// <summary>
        /// ResortOutputFile regroups only for batch; record makes it return an empty string.
        /// </summary>
        public enum SORT_TYPE
        {
            record,
            batch
        }

      
        /// <summary>
        /// Rule for a tag group read from the first two rules-file lines, or for a "userdefined"
        /// row. For the first two, ptr_repeat is the highest allowed count as text and ptr_desc is
        /// the message reported when that count is exceeded.
        /// </summary>
        private struct tyPrivate
        {
            public string ptr_tag;
            public string ptr_repeat;
            public string ptr_desc;
        }

        /// <summary>
        /// Set from the first rules-file line; ptr_tag may end in x's to cover a range of tags, so
        /// "1xx" covers 100 to 199 in check_record.
        /// </summary>
        tyPrivate ty_Personal;
        /// <summary>
        /// Set from the second rules-file line; check_record compares its ptr_tag exactly with each
        /// field tag and reports ptr_desc when the count is zero or above ptr_repeat.
        /// </summary>
        tyPrivate ty_Title;

        /// <summary>
        /// When gbduplicates is set, Validate_Tags puts this text in front of the report at the
        /// end. The {match} placeholder becomes CONTROL_FIELDS and {p_flagged_dup} the repeated
        /// value.
        /// </summary>
        const string DUPLICATE_HEADER = "*******************************************************************\nTHIS FILE LIKELY HAS DUPLICATE RECORDS. DUPLICATES DETERMINED BY USING  THE FOLLOWING CRITERIA: {match} AS MATCH POINTS.\n\nThe first value that appears to be a duplicate is: {p_flagged_dup}\n*******************************************************************";
        /// <summary>
        /// Written by IsDuplicate when it finds a repeated value; Quick_Dup_Test clears it before
        /// scanning.
        /// </summary>
        string p_flagged_dup = "";

        /// <summary>
        /// Report text for the record under check. warnings appends to it, and Validate_Tags writes
        /// it out when non-empty after each record and then clears it.
        /// </summary>
        string gWarning = "";
        /// <summary>
        /// Header block for the current record: record number, 001, 245 and user-defined values.
        /// check_record appends it to gWarning ahead of its messages. Validate_Tags empties it once
        /// parse-time messages already carry it, so it is not repeated ahead of those messages.
        /// </summary>
        string gHeader = "";

        /// <summary>
        /// Number of characters each Read call pulls from the input when scanning for 0x1D record
        /// terminators.
        /// </summary>
        private const int CHUNK_SIZE = 8256;
        /// <summary>
        /// Records longer than this many characters are reported instead of broken into fields in
        /// Validate_Tags, and logged as too long in CheckFile.
        /// </summary>
        private const int MAX_RECORD_SIZE = 99999;
        private const int ME_YES = 1;
        private const int ME_NO = -1;
        private const int MAKE_BUFFER = 9999;
        private const int FIELD_BUFFER = 15688;
        private const int ISMARC = 500;
        private const string CONST_SOURCE = "[Current File]";
        /// <summary>
        /// Set by warnings whenever a message is recorded; Validate_Tags clears it at the start and
        /// adds a no-errors note when it is still false at the end.
        /// </summary>
        bool gbfound = false;
        /// <summary>
        /// Once CheckForDuplicate reports a repeat, Validate_Tags stops calling it for the rest of
        /// the file and later adds DUPLICATE_HEADER to the report.
        /// </summary>
        bool gbduplicates = false;

        string psmart_path = "";
        /// <summary>
        /// Comma-separated match points for duplicate detection. A bare tag takes the field data,
        /// and "tag$codes" joins the named subfields in the listed order, so "245$ab" compares $a
        /// followed by $b. An empty value turns duplicate checks off.
        /// </summary>
        string pcontrol_fields = "001,035$a,245$ab,856$u";

        /// <summary>
        /// Field data of the current record. The "" placeholder at index 0 makes field numbers,
        /// which start at 1, line up with data indexes. Its Count also decides when tMARC is
        /// enlarged.
        /// </summary>
        System.Collections.ArrayList ptr_fields = new System.Collections.ArrayList();
        /// <summary>
        /// User-defined tags from "userdefined" rule rows, keyed by tag; ptr_desc optionally names
        /// a subfield whose value is copied into the record header.
        /// </summary>
        System.Collections.Generic.Dictionary<string, tyPrivate> ty_UserDefined = new Dictionary<string, tyPrivate>();
        /// <summary>
        /// Encoding the current input was decoded with; check_record passes it to
        /// helpers.IsLegalUnicode for each field.
        /// </summary>
        internal System.Text.Encoding char_val_encoding = null;

        /// <summary>
        /// Raised once per record by Validate_Tags, ValidateMnemonic and CheckFile; exceptions
        /// thrown by handlers are caught and ignored.
        /// </summary>
        public event ProcessedRecord UpdateStatus;

        public Validator()
        {
            // On .NET Core and later, code page 1252, used throughout this class, is only
            // available after this provider is registered; without it Encoding.GetEncoding(1252)
            // throws.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <summary>
        /// Read_List can replace this from a "dedup" row or clear it from a "#dedup" row, so after
        /// Validate_Tags the value may differ from what the caller set.
        /// </summary>
        public string CONTROL_FIELDS
        {
            get { return pcontrol_fields; }
            set { pcontrol_fields = value; }
        }

        /// <summary>
        /// Normalizer file read by ValidateMnemonic; an empty or nonexistent path skips the
        /// problem-character check.
        /// </summary>
        public string SMARTCHAR_PATH
        {
            get { return psmart_path; }
            set { psmart_path = value; }
        }


        /// <summary>
        /// Records needle in the haystack set and returns true only when it was already there. Null
        /// or empty needles are neither stored nor reported. Whitespace-only needles go straight to
        /// Add, which throws ArgumentException on a repeat; the caller, CheckForDuplicate, catches
        /// that and treats it as not a duplicate.
        /// </summary>
        internal bool IsDuplicate(string needle, ref Hashtable haystack)
        {
            if (string.IsNullOrEmpty(needle) == true) { return false; }

            if (haystack.Count == 0)
            {
                haystack.Add(needle, "");
                return false;
            }
            else
            {
             
                if (needle.Trim().Length > 0)
                {
                    if (haystack.ContainsKey(needle))
                    {
                        // Kept so Validate_Tags can name the repeated value in the report header.
                        p_flagged_dup = needle;
                        return true;
                    }
                    else
                    {
                        haystack.Add(needle, "");
                        return false;
                    }
                }
                else
                {
                    haystack.Add(needle, "");
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns true as soon as one CONTROL_FIELDS value repeats within the file, using a fresh
        /// haystack per call. With bMARC set, mengine60's ReadMarc is given a temp path, and when
        /// it returns a positive value that temp file is read in place of sSource. Either way the
        /// text is read line by line as mnemonic fields through CheckForDuplicate.
        /// </summary>
        public bool Quick_Dup_Test(string sSource, bool bMARC = false)
        {
            p_flagged_dup = "";
            string sLine = "";

            // GetTempFileName creates an empty file; it is deleted at the end whether or not
            // ReadMarc used it, and a failed delete is ignored.
            string sTemp = System.IO.Path.GetTempFileName();

            if (bMARC == true)
            {
                int lErrorCode = 0;
                mengine60.mengine60 mEngine = new mengine60.mengine60();
                if (mEngine.ReadMarc(ref sSource, ref sTemp, ref lErrorCode) > 0)
                {
                    sSource = sTemp;
                }
            }

            // Read as code page 1252, one character per byte.
            StreamReader objReader = new StreamReader(sSource, Encoding.GetEncoding(1252));
            Hashtable haystack = new Hashtable();
            bool lfound_dup = false;

            // The loop stops right after the first duplicate, so p_flagged_dup names the first
            // repeated value in file order.
            while (objReader.Peek() > -1)
            {
                if (lfound_dup == true)
                    break;
                else
                {
                    sLine = objReader.ReadLine();
                    lfound_dup = CheckForDuplicate(sLine, ref haystack);
                }
            }

            objReader.Close();

            //Try to delete the file...
            try
            {
                System.IO.File.Delete(sTemp);
            }
            catch { }

            return lfound_dup;
        }

        /// <summary>
        /// Takes one mnemonic line and returns true when its match-point value was seen before in
        /// ids; characters 1 to 3 are the tag. For "=245  10$aCats$bPets" with CONTROL_FIELDS
        /// "001,245$ab", the key "245$ab" matches. The line splits on "$" into "=245  10", "aCats"
        /// and "bPets", and the value "CatsPets" goes to IsDuplicate.
        /// </summary>
        bool CheckForDuplicate(string sline, ref Hashtable ids)
        {
            if (this.CONTROL_FIELDS == "") { return false; }

            // Each key is a three-character tag, optionally followed by "$" and subfield codes
            // starting at index 4.
            string[] keys = this.CONTROL_FIELDS.Split(",".ToCharArray());
            bool dup = false;
            if (sline.Trim().Length > 0)
            {
                // A substring test against the whole list works as a quick filter; the exact tag
                // comparison happens per key below.
                if (this.CONTROL_FIELDS.IndexOf(sline.Substring(1, 3)) > -1)
                {

                    foreach (string key in keys)
                    {
                        if (sline.Substring(1, 3) == key.Substring(0, 3))
                        {
                            if (key.IndexOf("$") > -1)
                            {
                                ///This is a subfield
                                string subfield = key.Substring(4);
                                string[] fields = sline.Split("$".ToCharArray());
                                string val = "";
                                // Codes are taken in key order, and only the first subfield with
                                // each code contributes, because of the break after a match.
                                for (int i = 0; i < subfield.Length; i++)
                                {
                                    for (int j = 1; j < fields.Length; j++)
                                    {
                                        if (fields[j].StartsWith(subfield[i].ToString()))
                                        {
                                            val += fields[j].Substring(1);
                                            break;
                                        }
                                    }
                                }
                                try
                                {
                                    if (!string.IsNullOrEmpty(val))
                                    {
                                        dup = IsDuplicate(val, ref ids);
                                    }

                                }
                                catch
                                {
                                    dup = false;
                                }
                            }
                            else
                            {
                                // Keys without "$" take the field data, and lines of seven
                                // characters or fewer yield no value. When a "$" appears from
                                // position 6 on, the value starts at index 10, past "=TTT  ", two
                                // indicators and the first "$x", so "=035  \\$a(X)12" gives
                                // "(X)12". Otherwise it starts at index 6, so "=001  abc" gives
                                // "abc".
                                if (sline.Length > 7)
                                {
                                    if (sline.Substring(6).IndexOf("$") > -1)
                                    {
                                        ///This is a Variable user field, indicators need to be ignored
                                        try
                                        {
                                            if (string.IsNullOrEmpty(sline) == false)
                                            {
                                                // A line of 8 or 9 characters makes Substring(10)
                                                // throw, and the catch returns no duplicate for it.
                                                dup = IsDuplicate(sline.Substring(10), ref ids);
                                                if (dup == true)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            dup = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        //Field doesn't have a subfield, and it is correctly sized
                                        try
                                        {
                                            if (string.IsNullOrEmpty(sline) == false)
                                            {
                                                dup = IsDuplicate(sline.Substring(6), ref ids);
                                                if (dup == true)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            dup = false;
                                            break;
                                        }
                                    }


                                }


                            }
                        }
                        // Stops scanning keys once one key reports a duplicate.
                        if (dup == true)
                        {
                            break;
                        }
                    }
                }
            }
            return dup;

        }


        /// <summary>
        /// Test a file to see if it is structured correctly.
        /// </summary>
        /// <param name="sSource">Source file to structurally test</param>
        /// <param name="sDest">Destination file for clean records</param>
        /// <param name="sBad">Destination file for Bad Records</param>
        /// <returns></returns>
        public int Test_Structure(string sSource, out string sDest, out string sBad)
        {
            // Splits a binary file on 0x1D and compares each record's five-digit length prefix
            // with its character count, copying matching records to one temp file and the rest to
            // another. Returns -1 when sSource does not exist, otherwise the number of mismatched
            // records. When that number is above zero, both temp paths come back through sDest and
            // sBad for the caller to own; when it is zero, both files are deleted and the paths
            // left empty.
            sDest = "";
            sBad = "";

            if (System.IO.File.Exists(sSource) == false)
            {
                return -1;
            }

            string Goodfile = System.IO.Path.GetTempFileName();
            string Badfile = System.IO.Path.GetTempFileName();

            //Create a few streams
            Stream SourceFile = new FileStream(sSource, FileMode.Open, FileAccess.Read);
            StreamReader objReader = new StreamReader(SourceFile, Encoding.GetEncoding(1252));
            StreamWriter objWriter = new StreamWriter(Goodfile, false, Encoding.GetEncoding(1252));
            StreamWriter badWriter = new StreamWriter(Badfile, false, Encoding.GetEncoding(1252));
            // Appending past the 150000-character maximum capacity throws, so at most that much
            // unterminated text can be pending.
            StringBuilder SB = new StringBuilder(3500, 150000);

            char[] buffer = new char[CHUNK_SIZE];
            string record = "";
            //This is the bad record counter
            int ibadCount = 0;
            int cCount = 0;
            int lReadSize = 0;
            while (objReader.Peek() > -1)
            {
                lReadSize = objReader.Read(buffer, 0, CHUNK_SIZE);
                ///Read the file in chunk by chunk.
                SB.Append(buffer, 0, lReadSize);
                //.............loop to EOR, close file, delete if empty, return file name...............
                cCount = SB.ToString().IndexOf((char)0x1D);
                while (cCount > -1)
                {
                    record = SB.ToString().Substring(0, cCount + 1);
                    // Replacing each CR LF pair with two spaces keeps the character count
                    // unchanged, so the length comparison is not affected by embedded line breaks.
                    record = record.Replace("\r\n", "  ");
                    record = record.TrimEnd(new char[] { '\0', ' ', '\r', '\n' });
                    // A record shorter than five characters, or one with a non-numeric prefix,
                    // makes this line throw out of the method. A record starting "00045" passes
                    // when it holds exactly 45 characters, terminator included.
                    if (Convert.ToInt32(record.Substring(0, 5)) == record.Length)
                    {
                        objWriter.Write(record);
                    }
                    else
                    {
                        badWriter.Write(record);
                        ibadCount++;
                    }

                    // Removes the record just handled so the next IndexOf finds the following
                    // terminator.
                    SB.Remove(0, record.Length);

                    cCount = SB.ToString().IndexOf((char)0x1D);
                }

            }
            objWriter.Close();
            badWriter.Close();

            objReader.Close();
            SourceFile.Close();

            //Try to delete the file...
            if (ibadCount > 0)
            {
                // Bad records exist, so both files are kept for the caller.
                sDest = Goodfile;

                sBad = Badfile;


                return ibadCount;
            }

            // No bad records, so both temp files are discarded.
            if (System.IO.File.Exists(Goodfile))
            {
                System.IO.File.Delete(Goodfile);
            }

            if (System.IO.File.Exists(Badfile))
            {
                System.IO.File.Delete(Badfile);
            }
            sDest = "";

            sBad = "";

            return ibadCount;
        }


        /// <summary>
        /// This is the default function MARCValidator uses.  It passes through the rules file, source file (either MARC or Mnemonic) as the record passes through to the Compile technology.  When the file has finished processing the MARCValidator will display results to the user.
        /// </summary>
        /// <param name="sReadList">Rule File:  Must be UTF-8 encoding (for now)</param>
        /// <param name="sSource">Source File: </param>
        /// <returns></returns>
        public string Validate_Tags(string sReadList, string sSource, out int errCode)
        {
            // Treats sSource as binary MARC.
            return this.Validate_Tags(sReadList, sSource, true, out errCode);
        }

        /// <summary>
        /// This is the overloaded function MARCValidator uses to validate the checks.  It accepts a rules file, but can process Mnemonic data as well.
        /// </summary>
        /// <param name="sReadList">Rules File: Must be encoded in UTF-8</param>
        /// <param name="sSource">Source file</param>
        /// <param name="isMARC">Is the file in MARC  or Mnemonic</param>
        /// <returns></returns>
        /// 
        public string Validate_Tags(string sReadList, string sSource, bool isMARC, out int errCode)
        {
            // Returns the path of a temporary report file, or "" when Read_List returns false. The
            // rules are loaded first. The input is then read either as UTF-8 mnemonic lines or as
            // 1252 binary records broken into mnemonic text by mengine60's MarcBreak. Both paths
            // parse fields into tMARC and ptr_fields, call check_record at each record end, and
            // write gWarning with a per-record header to the report. Duplicate detection runs per
            // field until the first hit, and UpdateStatus fires per record.
            errCode = 0;
            Hashtable haystack = new Hashtable();
            //Start declaring variables
            tyRules[] tags = new tyRules[1001];
            // tags and these arrays hold 1001 slots, so tag numbers 0 to 999 index them directly
            // and slot 1000 collects every non-numeric tag.
            tyRules[] valid = new tyRules[1001];
            tyRules[] ind1 = new tyRules[1001];
            tyRules[] ind2 = new tyRules[1001];
            tyRules[] subfields = new tyRules[1001];
            tyCodeRules[] codes = new tyCodeRules[1001];
            ArrayList people_names = new System.Collections.ArrayList();
            // Starts with 101 field slots and is enlarged while fields are added; slot 0 is never
            // filled.
            tyMARC[] tMARC = new tyMARC[101];
            tyMARC[] hMARC;
            int lfield = 0;
            int lerrorcount = 0;
            int llength = 0;
            string ssubfields = "";
            string sPersonName = "";
            string sTitle = "";
            string sTemp = "";

            mengine60.mengine60 mEngine = new mengine60.mengine60();

            string tFile = System.IO.Path.GetTempFileName();
            //Error File
            string Errorfile = System.IO.Path.GetTempFileName();


            // Reset so the no-errors note at the end reflects only this call's messages.
            gbfound = false;

            // Marks every slot "xxx" before the rules are read; check_record skips field checks
            // for tags whose slot still holds "xxx".
            fill_tags(ref tags);

            gWarning = "";
            lerrorcount = 0;

            // ptr_fields is an instance field, so what a previous call left behind is cleared
            // before the placeholder is added.
            ptr_fields.Clear();
            ptr_fields.Add("");


            // Read_List also sets ty_Personal and ty_Title, adds to ty_UserDefined, and can change
            // CONTROL_FIELDS on this instance.
            if (Read_List(sReadList, ref tags, ref valid, ref ind1, ref ind2, ref subfields, ref codes, out errCode) == false)
            {
                return "";
            }

            if (isMARC == true)
            {
                tFile = sSource;
            }
            else
            {
                tFile = sSource;
            }

            FileStream objFile = new FileStream(tFile, FileMode.Open, FileAccess.Read, FileShare.Read);
            StreamReader objReader = null;
            Encoding file_encoding = null;
            // Binary input is decoded with the single-byte code page 1252, so each byte becomes
            // one character and character counts match the byte counts in the leader and
            // directory. Mnemonic input is read as UTF-8.
            if (isMARC == true)
            {
                objReader = new StreamReader(objFile, Encoding.GetEncoding(1252));
                file_encoding = Encoding.GetEncoding(1252);
            }
            else
            {
                objReader = new StreamReader(objFile, Encoding.UTF8);
                file_encoding = Encoding.UTF8;
            }

            this.char_val_encoding = file_encoding;

            FileStream objstreamFile = new FileStream(Errorfile, FileMode.Create, FileAccess.Write);
            // The report uses the same encoding as the input.
            StreamWriter objWriter = new StreamWriter(objstreamFile, file_encoding);

            // Field numbering starts at 1, matching the "" placeholder at ptr_fields index 0.
            lfield = 1;
            if (isMARC == false) ///if not a MARC file
            {
                while (objReader.Peek() > -1)
                {
                    sTemp = objReader.ReadLine();

                    if (sTemp.Trim().Length > 0)
                    {
                        try
                        {
                            // ptr_fields.Count is 1 plus the number of fields stored, so this
                            // fires when Count reaches 100, before the 100th field is stored. The
                            // two copies leave tMARC with its old contents and 102 more slots; for
                            // example, 101 slots grow to 203.
                            if (ptr_fields.Count % 100 == 0)
                            {
                                hMARC = new tyMARC[tMARC.Length + 101];
                                System.Array.Copy(tMARC, hMARC, tMARC.Length);
                                tMARC = new tyMARC[hMARC.Length + 1];
                                System.Array.Copy(hMARC, tMARC, hMARC.Length);
                                System.Array.Clear(hMARC, 0, hMARC.Length);
                            }
                            // The warning is added to gWarning, and lfield is stepped back to undo
                            // the increment below. A bad line therefore does not take a field
                            // slot, and the end-of-file check still runs.
                            if (sTemp.Length < 4 || sTemp.Substring(0, 1) != "=")
                            { gWarning += "Invalid data field format.  Data is either too short or missing the beginning of field marker (=): " + sTemp + "\n"; lfield--; }
                            else
                            {
                                // Holds the 001 value for the report header, taken from after the
                                // tag and trimmed.
                                if (sTemp.Substring(1, 3) == "001")
                                {
                                    sPersonName = sTemp.Substring(4).Trim();
                                }

                                // Index 10 skips "=245", two spaces, two indicators and the first
                                // "$x", so "=245  10$aCats" gives "Cats".
                                if (sTemp.Substring(1, 3) == "245")
                                {
                                    sTitle = sTemp.Substring(10).Trim();
                                }
                                try
                                {
                                    // Adds a header line for a user-defined tag. With ptr_desc
                                    // set, it uses the value of that subfield when the field has
                                    // it; with ptr_desc empty, the text after the first "$" and
                                    // its code; with no "$", everything after the tag. Any
                                    // exception while building the line is ignored.
                                    if (ty_UserDefined.Count > 0 && ty_UserDefined.ContainsKey(sTemp.Substring(1, 3)) == true)
                                    {
                                        if (sTemp.IndexOf("$") > -1)
                                        {
                                            if (string.IsNullOrEmpty(ty_UserDefined[sTemp.Substring(1, 3)].ptr_desc) == false)
                                            {
                                                if (sTemp.IndexOf("$" + ty_UserDefined[sTemp.Substring(1, 3)].ptr_desc) > -1)
                                                {

                                                    ssubfields += ty_UserDefined[sTemp.Substring(1, 3)].ptr_tag + "$" + ty_UserDefined[sTemp.Substring(1, 3)].ptr_desc + " (if defined) " + this.ExtractSubfield(sTemp, ty_UserDefined[sTemp.Substring(1, 3)].ptr_desc) + System.Environment.NewLine;
                                                }

                                            }
                                            else
                                            {
                                                ssubfields += ty_UserDefined[sTemp.Substring(1, 3)].ptr_tag + " (if defined) " + sTemp.Substring((sTemp.IndexOf("$")) + 2) + System.Environment.NewLine;
                                            }


                                        }
                                        else
                                        {
                                            ssubfields += ty_UserDefined[sTemp.Substring(1, 3)].ptr_tag + " (if defined) " + sTemp.Substring(4) + System.Environment.NewLine;
                                        }
                                    }

                                }
                                catch
                                {
                                }

                                // A leader line "=LDR" is renamed "=000" so it uses tag slot 0 and
                                // check_record's leader tests. Its byte count also restarts
                                // llength, since the leader begins a record.
                                if (sTemp.Substring(1, 3).ToLower() == "ldr")
                                {
                                    sTemp = "=000" + sTemp.Substring(4);

                                    // llength sums the 1252 byte counts of the mnemonic lines,
                                    // "=tag" prefixes included; this is the size estimate compared
                                    // with 80000 when the record ends.
                                    llength = Encoding.GetEncoding(1252).GetByteCount(sTemp);

                                }
                                else
                                    llength += Encoding.GetEncoding(1252).GetByteCount(sTemp);

                                // After the first duplicate in the file, no more values are
                                // collected.
                                if (gbduplicates == false)
                                {
                                    gbduplicates = CheckForDuplicate(sTemp, ref haystack);
                                }
                                tMARC[lfield].ptr_tagno = sTemp.Substring(1, 3);
                                // Tags below 10 and non-numeric tags take indicators from
                                // positions 6 and 7 only when the line has a "$", and otherwise
                                // get two spaces. Tags 10 and above always take positions 6 and 7,
                                // so "=245  10$aCats" gives "10".
                                if (IsNumeric(tMARC[lfield].ptr_tagno) == true)
                                {
                                    if (Convert.ToInt32(tMARC[lfield].ptr_tagno) < 10)
                                    {
                                        if (sTemp.IndexOf("$") == -1)
                                        {
                                            tMARC[lfield].ptr_ind = "  ";
                                        }
                                        else
                                        {
                                            tMARC[lfield].ptr_ind = sTemp.Substring(6, 2);
                                        }
                                    }
                                    else
                                    {
                                        tMARC[lfield].ptr_ind = sTemp.Substring(6, 2);
                                    }
                                }
                                else
                                {
                                    if (sTemp.IndexOf("$") == -1)
                                    {
                                        tMARC[lfield].ptr_ind = "  ";
                                    }
                                    else
                                    {
                                        tMARC[lfield].ptr_ind = sTemp.Substring(6, 2);
                                    }
                                }

                                // Data without "$" starts at index 6, after "=tag" and two spaces.
                                // Data with "$" starts at index 8, after the indicators, so "=245
                                // 10$aCats" stores "$aCats".
                                if (sTemp.IndexOf("$") == -1)
                                {
                                    ptr_fields.Add(sTemp.Substring(6));
                                }
                                else
                                {
                                    ptr_fields.Add(sTemp.Substring(8));
                                }

                                // Set to lfield, which is the index the data was just added at, as
                                // long as every earlier field of this record was added too.
                                tMARC[lfield].lsubfields = lfield;
                                if (IsNumeric(tMARC[lfield].ptr_tagno))
                                {
                                    tMARC[lfield].ltag = Convert.ToInt32(tMARC[lfield].ptr_tagno);
                                }
                                else
                                {
                                    // Non-numeric tags share slot 1000, where Read_List also puts
                                    // rules for non-numeric tags other than LDR.
                                    tMARC[lfield].ltag = 1000;
                                }

                            }


                        }
                        catch
                        {
                            // The slot is still used up, since lfield is increased below even
                            // after this message.
                            gWarning += "\tMalformed Field: \n" + sTemp + "\n";
                        }
                        // Runs for every non-blank line; the invalid-format branch has already
                        // stepped lfield back by one to cancel this.
                        lfield++;
                    }

                    // A blank line ends the record, and so does the last line of the file, so a
                    // final record needs no trailing blank line.
                    if (sTemp.Trim().Length == 0 || objReader.Peek() == -1)
                    {
                        // Only a record with at least one stored field is checked; runs of blank
                        // lines are skipped.
                        if (ptr_fields.Count > 1)
                        {
                            // Copies slots 0 to lfield-1 (slot 0 empty, the rest this record's
                            // fields), so check_record sees no unused slots.
                            hMARC = new tyMARC[lfield];
                            System.Array.Copy(tMARC, hMARC, lfield);

                            // lerrorcount counts records handed on so far, so the header number is
                            // the 1-based record position, not an error count.
                            gHeader = "Record #:  " + (lerrorcount + 1).ToString() + " www.GoToRecord" + (lerrorcount + 1).ToString() + System.Environment.NewLine +
                                "001 (if defined):  " + sPersonName + System.Environment.NewLine +
                                "245 (if defined):  " + sTitle + System.Environment.NewLine +
                                ssubfields + "Errors: " + System.Environment.NewLine;

                            // Messages raised while parsing get the header in front; gHeader is
                            // emptied so check_record does not put it in a second time.
                            if (gWarning.Length != 0)
                            {
                                gWarning = gHeader + gWarning;
                                gHeader = "";
                            }

                            // Records counted at 80000 bytes or more get the size message through
                            // warnings, which also sets gbfound.
                            if (llength >= 80000)
                            {
                                if (gWarning.Length == 0)
                                {
                                    gHeader = "Record #:  " + (lerrorcount + 1).ToString() + " www.GoToRecord" + (lerrorcount + 1).ToString() + System.Environment.NewLine +
                                 "001 (if defined):  " + sPersonName + System.Environment.NewLine +
                                 "245 (if defined):  " + sTitle + System.Environment.NewLine + ssubfields + "Errors: " + System.Environment.NewLine;
                                }

                                gWarning = gHeader;
                                gHeader = "";
                                warnings("\tMARC records are limited to 99,999 bytes.  This record appears to be too long and likely will need to have it's size reduced in order to process it.\n");

                            }

                            // Increased before check_record, matching the number already placed in
                            // the header.
                            lerrorcount++;

                            // Any exception inside check_record becomes the malformed-record
                            // message, and processing continues with the next record.
                            try
                            {
                                check_record(ref hMARC, ref tags, ref valid, ref ind1, ref ind2, ref subfields, ref codes);


                            }
                            catch (System.Exception)
                            {
                                gWarning += "\tMalformed Record Format...unable to process this record\n";
                                gWarning += "\tThe record structure is invalid and cannot be validated.  Please evaluate the  record's fixed fields, control fields, indicators, and subfield structure.";
                            }

                            lfield = 1;

                            // Records with no messages leave nothing in the report.
                            if (gWarning.Length != 0)
                            {
                                objWriter.WriteLine(gWarning);
                            }

                            gWarning = "";
                            sPersonName = "";
                            sTitle = "";
                            ssubfields = "";

                            // Fresh arrays and the placeholder entry ready the state for the next
                            // record.
                            tMARC = new tyMARC[101];
                            hMARC = new tyMARC[0];
                            ptr_fields.Clear();
                            ptr_fields.Add("");
                            // Handler exceptions are swallowed, so progress reporting cannot stop
                            // validation.
                            if (UpdateStatus != null)
                            {
                                try
                                {
                                    UpdateStatus(this, new System.EventArgs());
                                }
                                catch
                                {
                                }
                            }


                        }


                    }


                }//End of While

            }
            else ///else it is a MARC file
            {
                // Binary path: the file is read in CHUNK_SIZE pieces and split on 0x1D, and each
                // record is passed to MarcBreak. The returned text is split into lines and parsed
                // as in the mnemonic path, then checked when a blank line appears. Unlike that
                // path, no byte total is gathered, so the 80000 size message is not produced, and
                // bad lines are skipped with continue without using a field number.
                char[] buffer = new char[CHUNK_SIZE];
                StringBuilder SB = new StringBuilder(3500, 150000);
                string Record = "";
                string mRecord = "";
                int cCount = 0;
                int lReadSize = 0;
                int err_no = 0;
                try
                {
                    while (objReader.Peek() > -1)
                    {
                        lReadSize = objReader.Read(buffer, 0, CHUNK_SIZE);
                        ///Read the file in chunk by chunk.
                        SB.Append(buffer, 0, lReadSize);
                        //.............loop to EOR, close file, delete if empty, return file name...............
                        cCount = SB.ToString().IndexOf((char)0x1D);
                        while (cCount > -1)
                        {
                            Record = SB.ToString().Substring(0, cCount + 1);
                            // CR and LF are each replaced by one space, so the record's character
                            // count is unchanged.
                            Record = Record.Replace("\r", " ");
                            Record = Record.Replace("\n", " ");
                            Record = Record.TrimEnd(new char[] { '\0', ' ', '\r', '\n' });
                            mRecord = "";

                            // Records over MAX_RECORD_SIZE characters are not broken. Record is
                            // emptied so the second Remove below takes nothing more.
                            if (Record.Length > MAX_RECORD_SIZE)
                            {
                                gWarning += "Record is longer than maxium record length.\n";
                                SB.Remove(0, Record.Length);
                                Record = "";
                            }
                            else
                            {
                                try
                                {
                                    // A thrown exception leaves mRecord empty, which sends the
                                    // record down the no-fields branch below.
                                    mRecord = mEngine.MarcBreak(Record, 1, false, ref err_no);
                                }
                                catch
                                {
                                    gWarning += "Malformed Record...unable to process through the MARC Breaker\n";
                                }

                            }

                            // Drops the record just read from the buffer; the next IndexOf then
                            // finds the following terminator, if it has been read yet.
                            SB.Remove(0, Record.Length);

                            cCount = SB.ToString().IndexOf((char)0x1D);

                            if (mRecord.Length > 0)
                            {
                                // Carriage returns are dropped so the lines split on "\n" carry no
                                // trailing "\r".
                                mRecord = mRecord.Replace("\r", "");

                                // Non-blank lines end their iteration with continue after being
                                // stored or rejected; only a blank line reaches the record-end
                                // block below.
                                foreach (string strFile in mRecord.Split("\n".ToCharArray()))
                                {
                                    sTemp = strFile;
                                    if (sTemp.Trim().Length != 0)
                                    {
                                        try
                                        {
                                            if (ptr_fields.Count % 100 == 0)
                                            {
                                                hMARC = new tyMARC[tMARC.Length + 101];
                                                System.Array.Copy(tMARC, hMARC, tMARC.Length);
                                                tMARC = new tyMARC[hMARC.Length + 1];
                                                System.Array.Copy(hMARC, tMARC, hMARC.Length);
                                                System.Array.Clear(hMARC, 0, hMARC.Length);
                                            }
                                            // Unlike the mnemonic path, a bad line here neither
                                            // uses a field number nor enters ptr_fields.
                                            if (sTemp.Length < 4 || sTemp.Substring(0, 1) != "=")
                                            { gWarning += "Invalid data field format.  Data is either too short or missing the beginning of field marker (=): " + sTemp + "\n"; continue; }
                                            else
                                            {
                                                if (sTemp.Substring(1, 3) == "001")
                                                {
                                                    sPersonName = sTemp.Substring(4).Trim();
                                                }

                                                if (sTemp.Substring(1, 3) == "245")
                                                {
                                                    sTitle = sTemp.Substring(10).Trim();
                                                }
                                                try
                                                {
                                                    if (ty_UserDefined.ContainsKey(sTemp.Substring(1, 3)) == true)
                                                    {
                                                        if (sTemp.IndexOf("$") > -1)
                                                        {
                                                            if (string.IsNullOrEmpty(ty_UserDefined[sTemp.Substring(1, 3)].ptr_desc) == false)
                                                            {
                                                                if (sTemp.IndexOf("$" + ty_UserDefined[sTemp.Substring(1, 3)].ptr_desc) > -1)
                                                                {
                                                                    ssubfields += ty_UserDefined[sTemp.Substring(1, 3)].ptr_tag + "$" + ty_UserDefined[sTemp.Substring(1, 3)].ptr_desc + " (if defined) " + this.ExtractSubfield(sTemp, ty_UserDefined[sTemp.Substring(1, 3)].ptr_desc) + System.Environment.NewLine;
                                                                }

                                                            }
                                                            else
                                                            {
                                                                ssubfields += ty_UserDefined[sTemp.Substring(1, 3)].ptr_tag + " (if defined) " + sTemp.Substring((sTemp.IndexOf("$")) + 2) + System.Environment.NewLine;
                                                            }

                                                        }
                                                        else
                                                        {
                                                            // Unlike the mnemonic path, this line has no " (if
                                                            // defined) " label between tag and value.
                                                            ssubfields += ty_UserDefined[sTemp.Substring(1, 3)].ptr_tag + sTemp.Substring(4) + System.Environment.NewLine;
                                                        }
                                                    }

                                                }
                                                catch
                                                {
                                                }

                                                // The leader is renamed "=000" as in the mnemonic
                                                // path, so check_record finds it in slot 0.
                                                if (sTemp.Substring(1, 3).ToLower() == "ldr")
                                                {
                                                    sTemp = "=000" + sTemp.Substring(4);

                                                }

                                                if (gbduplicates == false)
                                                {
                                                    gbduplicates = CheckForDuplicate(sTemp, ref haystack);
                                                }
                                                tMARC[lfield].ptr_tagno = sTemp.Substring(1, 3);
                                                if (IsNumeric(tMARC[lfield].ptr_tagno) == true)
                                                {
                                                    if (Convert.ToInt32(tMARC[lfield].ptr_tagno) < 10)
                                                    {
                                                        if (sTemp.IndexOf("$") == -1)
                                                        {
                                                            tMARC[lfield].ptr_ind = "  ";
                                                        }
                                                        else
                                                        {
                                                            tMARC[lfield].ptr_ind = sTemp.Substring(6, 2);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        tMARC[lfield].ptr_ind = sTemp.Substring(6, 2);
                                                    }
                                                }
                                                else
                                                {
                                                    if (sTemp.IndexOf("$") == -1)
                                                    {
                                                        tMARC[lfield].ptr_ind = "  ";
                                                    }
                                                    else
                                                    {
                                                        tMARC[lfield].ptr_ind = sTemp.Substring(6, 2);
                                                    }
                                                }



                                                if (sTemp.IndexOf("$") == -1)
                                                {
                                                    ptr_fields.Add(sTemp.Substring(6));
                                                }
                                                else
                                                {
                                                    ptr_fields.Add(sTemp.Substring(8));
                                                }

                                                tMARC[lfield].lsubfields = lfield;
                                                if (IsNumeric(tMARC[lfield].ptr_tagno))
                                                {
                                                    tMARC[lfield].ltag = Convert.ToInt32(tMARC[lfield].ptr_tagno);
                                                }
                                                else
                                                {
                                                    tMARC[lfield].ltag = 1000;
                                                }

                                                lfield++;
                                                continue;
                                            }


                                        }
                                        catch
                                        {
                                            gWarning += "\tMalformed Field: \n" + sTemp + "\n";
                                            continue;
                                        }

                                    }



                                    // Same record-end steps as the mnemonic path, except that
                                    // lerrorcount is increased inside the try and the exception
                                    // text is added to the message.
                                    if (ptr_fields.Count > 1)
                                    {
                                        hMARC = new tyMARC[lfield];
                                        System.Array.Copy(tMARC, hMARC, lfield);
                                        gHeader = "Record #:  " + (lerrorcount + 1).ToString() + " www.GoToRecord" + (lerrorcount + 1).ToString() + System.Environment.NewLine +
                                            "001 (if defined):  " + sPersonName + System.Environment.NewLine +
                                            "245 (if defined):  " + sTitle + System.Environment.NewLine +
                                            ssubfields + "Errors: " + System.Environment.NewLine;

                                        if (gWarning.Length != 0)
                                        {

                                            gWarning = gHeader + gWarning;
                                            gHeader = "";
                                        }

                                        try
                                        {
                                            lerrorcount++;
                                            check_record(ref hMARC, ref tags, ref valid, ref ind1, ref ind2, ref subfields, ref codes);
                                        }
                                        catch (System.Exception ex)
                                        {
                                            gWarning += "\tMalformed Record Format...unable to process this record\n";
                                            gWarning += ex.ToString();
                                        }
                                        lfield = 1;

                                        if (gWarning.Length != 0)
                                        {
                                            objWriter.WriteLine(gWarning);

                                        }

                                        gWarning = "";

                                        sPersonName = "";
                                        sTitle = "";
                                        ssubfields = "";
                                        tMARC = new tyMARC[101];
                                        hMARC = new tyMARC[0];
                                        ptr_fields.Clear();
                                        ptr_fields.Add("");
                                        if (UpdateStatus != null)
                                        {
                                            try
                                            {
                                                UpdateStatus(this, new System.EventArgs());
                                            }
                                            catch
                                            {
                                            }
                                        }

                                    }


                                }


                            }
                            else
                            {
                                // Reached when mRecord is empty because the record was too long,
                                // MarcBreak threw, or it returned no text. The header and any
                                // message are written and the record is counted, but check_record
                                // is not run.
                                gHeader = "Record #:  " + (lerrorcount + 1).ToString() + " www.GoToRecord" + (lerrorcount + 1).ToString() + System.Environment.NewLine +
                                    "001 (if defined):  " + sPersonName + System.Environment.NewLine +
                                    "245 (if defined):  " + sTitle + System.Environment.NewLine +
                                    ssubfields + "Errors: " + System.Environment.NewLine;

                                if (gWarning.Length != 0)
                                {
                                    gWarning = gHeader + gWarning;
                                    gHeader = "";
                                }

                                lerrorcount++;


                                lfield = 1;

                                if (gWarning.Length != 0)
                                {
                                    objWriter.WriteLine(gWarning);

                                }

                                gWarning = "";

                                sPersonName = "";
                                sTitle = "";
                                ssubfields = "";
                                tMARC = new tyMARC[101];
                                hMARC = new tyMARC[0];
                                ptr_fields.Clear();
                                ptr_fields.Add("");

                                if (UpdateStatus != null)
                                {
                                    try
                                    {
                                        UpdateStatus(this, new System.EventArgs());
                                    }
                                    catch
                                    {
                                    }
                                }

                            }



                        }

                    }
                }
                catch
                {
                    // Any exception in the binary loop ends the scan. The note goes through
                    // warnings, so gbfound is set and the note is written.
                    warnings("MarcEdit's MARCValidator.  " + System.Environment.NewLine + "Rules File:  " + sReadList + System.Environment.NewLine + "File:  " + sSource + System.Environment.NewLine + "An unrecoverable error has occurred while processing the file.");
                    objWriter.WriteLine(gWarning);
                }
            }

            // gbfound stays false when warnings was never called during the file, and this note is
            // then added to the report.
            if (gbfound == false)
            {
                warnings("MarcEdit's MARCValidator.  " + System.Environment.NewLine + "Rules File:  " + sReadList + System.Environment.NewLine + "File:  " + sSource + System.Environment.NewLine + "No errors were reported using the specified rules file.");
                objWriter.WriteLine(gWarning);
            }



            objReader.Close();
            objWriter.Close();
            objFile.Close();
            objstreamFile.Close();

            // The finished report is read back and rewritten with DUPLICATE_HEADER at the top,
            // naming the match points and the repeated value.
            if (gbduplicates == true)
            {
                string file_data = System.IO.File.ReadAllText(Errorfile, Encoding.GetEncoding(1252));
                file_data = DUPLICATE_HEADER.Replace("{match}", CONTROL_FIELDS).Replace("{p_flagged_dup}", p_flagged_dup) + System.Environment.NewLine + file_data;
                System.IO.File.WriteAllText(Errorfile, file_data, file_encoding);
            }

            // Closing an already closed stream again has no effect.
            objFile.Close();
            objstreamFile.Close();

            if ((System.IO.File.Exists(tFile)) && (tFile != sSource))
            {
                System.IO.File.Delete(tFile);
            }

            // The caller owns the returned temporary file.
            return Errorfile;
        }

        /// <summary>
        /// Returns the text after the code letter of the first "$"-delimited piece that starts with
        /// subfield. Returns "" when subfield is empty or no piece matches. For "=650
        /// \\0$aCats$xPets" and "x", the result is "Pets".
        /// </summary>
        private string ExtractSubfield(string field, string subfield)
        {

            if (string.IsNullOrEmpty(subfield) == false)
            {
                foreach (string f in field.Split("$".ToCharArray()))
                {
                    if (f.StartsWith(subfield) == true)
                    {
                        try
                        {
                            return f.Substring(1);
                        }
                        catch
                        {
                            return f;
                        }
                    }

                }
            }

            return "";
        }

        /// <summary>
        /// Every check message passes through here: it is trimmed, tab-indented, and ended with a
        /// newline. It also sets gbfound so Validate_Tags knows at least one message was raised.
        /// </summary>
        private void warnings(string str_message)
        {
            gWarning += "\t" + str_message.Trim() + System.Environment.NewLine;
            gbfound = true;
        }

        /// <summary>
        /// Pads a split rule row to lcount entries with "" so later code can index the expected
        /// columns. "245\tNR" splits into two items and becomes "245", "NR", "". Arrays that are
        /// already long enough are returned as they are.
        /// </summary>
        private object[] SafeArray(object[] tmp, int lcount)
        {
            if (tmp.Length < lcount)
            {
                object[] tmp_worker = new object[lcount];
                tmp.CopyTo(tmp_worker, 0);
                for (int i = 0; i < lcount; i++)
                {
                    if (tmp_worker[i] == null)
                    {
                        tmp_worker[i] = "";
                    }

                }
                return tmp_worker;
            }
            else
            {
                return tmp;
            }
        }

        //==========================


        private bool Read_List(string sSource, ref tyRules[] tags, ref tyRules[] valid, ref tyRules[] ind1, ref tyRules[] ind2, ref tyRules[] subfields, ref tyCodeRules[] codes, out int errCode)
        {
            // Reads the rules file as 1252 text. The first line sets ty_Personal and the second
            // ty_Title, each as tag, count and message in tab columns. Each later row does one of
            // three things: sets instance options (dedup, #dedup, userdefined); starts a tag block
            // when its first column has three characters; or adds a rule to the most recent tag
            // block (valid, ind1, ind2, subfield, length, obsolete, paired, or a one-character
            // subfield code). Returns true after reading to the end.
            errCode = 0;
            string[] arrFile;
            string t = "";
            string fld = "";
            int llength = 0;

            int ltag = 0;
            FileStream objStream = new FileStream(sSource, FileMode.Open, FileAccess.Read);

            StreamReader objReader = new StreamReader(objStream, Encoding.GetEncoding(1252));
            t = objReader.ReadLine();

            arrFile = t.Split("\t".ToCharArray());
            
            // ConvertAll turns the padded object array back into strings.
            arrFile = Array.ConvertAll(SafeArray(arrFile, 3), Convert.ToString);

            ty_Personal.ptr_tag = arrFile[0];
            ty_Personal.ptr_repeat = arrFile[1];
            ty_Personal.ptr_desc = arrFile[2];

            t = objReader.ReadLine();
            arrFile = t.Split("\t".ToCharArray());

            arrFile = Array.ConvertAll(SafeArray(arrFile, 3), Convert.ToString);

            ty_Title.ptr_tag = arrFile[0];
            ty_Title.ptr_repeat = arrFile[1];
            ty_Title.ptr_desc = arrFile[2];


            // ltag persists across rows, so each child row attaches to the last tag row above it.
            while (objReader.Peek() > -1)
            {
                t = objReader.ReadLine();
                if (t.Trim().Length > 0)
                {
                    // "dedup\t001,245$ab" replaces CONTROL_FIELDS; without a second column the old
                    // value is kept.
                    if (t.ToLower().StartsWith("dedup")==true)
                    {
                        string old_data = this.CONTROL_FIELDS;
                        try
                        {
                            this.CONTROL_FIELDS = t.Split("\t".ToCharArray())[1];
                        }
                        catch
                        {
                            this.CONTROL_FIELDS = old_data;
                        }
                        continue;
                    }

                    // "#dedup" turns duplicate checks off by emptying CONTROL_FIELDS.
                    if (t.ToLower().StartsWith("#dedup") == true)
                    {
                        this.CONTROL_FIELDS = "";
                        continue;
                    }

                    // Row format is "userdefined\ttag\tcode". The first row for a tag wins and
                    // later rows for that tag are ignored; a missing code leaves ptr_desc null.
                    if (t.ToLower().StartsWith("userdefined") == true)
                    {
                        string[] field = t.Split("\t".ToCharArray());
                        tyPrivate user = new tyPrivate();
                        try
                        {
                            if (this.ty_UserDefined.ContainsKey(field[1]) == false)
                            {

                                user.ptr_tag = field[1];
                                try
                                {
                                    user.ptr_desc = field[2];
                                }
                                catch { }
                                this.ty_UserDefined.Add(field[1], user);
                            }

                        }
                        catch
                        {
                            continue;
                        }
                        
                        continue;
                    }
                    // The first column, up to the first tab, decides the row type.
                    if (t.IndexOf("\t") > -1)
                    {
                        fld = t.Substring(0, t.IndexOf("\t"));
                    }
                    else
                    {
                        fld = t;
                    }
                    // A first column of three characters starts a tag block. "ldr" maps to slot 0
                    // and every other non-numeric tag to slot 1000, so several such tags share one
                    // slot and overwrite it.
                    if (fld.Trim().Length == 3)
                    {
                        arrFile = t.Split("\t".ToCharArray());

                        arrFile = Array.ConvertAll(SafeArray(arrFile, 3), Convert.ToString);

                        if (IsNumeric(arrFile[0]) == false)
                        {
                            if (arrFile[0].ToLower() == "ldr")
                                arrFile[0] = "000";
                            else
                                arrFile[0] = "1000";
                        }

                        ltag = Convert.ToInt32(arrFile[0]);

                        tags[ltag].ptr_tag = arrFile[0];
                        // Each tag row resets the length rules to "null", meaning none, until a
                        // length row follows.
                        tags[ltag].length = new Hashtable();
                        tags[ltag].length["marc"] = "null";
                        // "NR|1" sets lrequired to 1 and keeps "NR" as the repeat code; with no
                        // "|" the tag is optional.
                        if (arrFile[1].IndexOf("|") > -1)
                        {
                            tags[ltag].lrequired = Convert.ToInt32(arrFile[1].Substring(arrFile[1].IndexOf("|") + 1));
                            arrFile[1] = arrFile[1].Substring(0, arrFile[1].IndexOf("|"));
                        }
                        else
                        {
                            tags[ltag].lrequired = 0;
                        }

                        tags[ltag].ptr_repeat = arrFile[1];
                        tags[ltag].ptr_desc = arrFile[2];
                        tags[ltag].ptr_obsolete = false;
                        tags[ltag].ptr_paired = "";
                        tags[ltag].ltag = Convert.ToInt32(tags[ltag].ptr_tag);
                        // llength carries the tag number into the ltag of the child rows that
                        // follow.
                        llength = tags[ltag].ltag;
                    }
                

                       else if (fld.StartsWith("valid"))
                        {
                            // Rows whose first column starts with "valid". A plain "valid" row
                            // holds a regular expression for the whole field; "validX" rows hold
                            // one for subfield X. Several rows for a tag are joined with 0x1D, so
                            // "valida" then "validc" give ptr_tag "valida", 0x1D, "validc", with
                            // the patterns joined the same way in ptr_repeat.
                            arrFile = t.Split("\t".ToCharArray());

                            arrFile = Array.ConvertAll(SafeArray(arrFile, 3), Convert.ToString);

                            if (valid[ltag].ptr_tag == null)
                            {
                                valid[ltag].ptr_tag = arrFile[0];
                                valid[ltag].ptr_repeat = arrFile[1];
                                valid[ltag].ptr_desc = arrFile[2];
                                valid[ltag].ltag = llength;
                            }
                            else
                            {
                                valid[ltag].ptr_tag += '\x1d' + arrFile[0];
                                valid[ltag].ptr_repeat += '\x1d' + arrFile[1];
                                valid[ltag].ptr_desc += '\x1d' + arrFile[2];
                                valid[ltag].ltag = llength;
                            }
                        }
                        else if (fld == "ind1")
                        {
                            arrFile = t.Split("\t".ToCharArray());

                            arrFile = Array.ConvertAll(SafeArray(arrFile, 3), Convert.ToString);

                            ind1[ltag].ptr_tag = arrFile[0];
                            ind1[ltag].ptr_repeat = arrFile[1];
                            // Apart from "blank", each "b" in the allowed list becomes two
                            // backslash characters. Inside the regex character class built in
                            // check_record, these match the backslash that mnemonic text uses for
                            // a blank indicator, so "b01" becomes a class matching backslash, 0 or
                            // 1.
                            if (ind1[ltag].ptr_repeat.ToLower().Trim() != "blank")
                            {
                                ind1[ltag].ptr_repeat = ind1[ltag].ptr_repeat.Replace("b", "\\\\");
                            }
                            ind1[ltag].ptr_desc = arrFile[2];
                            ind1[ltag].ltag = llength;

                        }
                        else if (fld == "ind2")
                        {
                            arrFile = t.Split("\t".ToCharArray());

                            arrFile = Array.ConvertAll(SafeArray(arrFile, 3), Convert.ToString);

                            ind2[ltag].ptr_tag = arrFile[0];
                            ind2[ltag].ptr_repeat = arrFile[1];
                            if (ind2[ltag].ptr_repeat.ToLower().Trim() != "blank")
                            {
                                ind2[ltag].ptr_repeat = ind2[ltag].ptr_repeat.Replace("b", "\\\\");
                            }
                            ind2[ltag].ptr_desc = arrFile[2];
                            ind2[ltag].ltag = llength;
                        }
                        else if (fld == "subfield")
                        {
                            // ptr_repeat lists the subfield codes allowed in the field, for
                            // example "abc6".
                            arrFile = t.Split("\t".ToCharArray());

                            arrFile = Array.ConvertAll(SafeArray(arrFile, 3), Convert.ToString);

                            subfields[ltag].ptr_tag = arrFile[0];
                            subfields[ltag].ptr_repeat = arrFile[1];
                            subfields[ltag].ptr_desc = arrFile[2];
                            subfields[ltag].ltag = llength;
                        }
                        else if (fld == "length")
                        {
                            // "length\t40" sets the default to 40. "length\ta:40|41,b:38" sets
                            // "marc" to "0" and maps "a" to "40|41" and "b" to "38", keyed by the
                            // first character of the field data.
                            arrFile = t.Split("\t".ToCharArray());

                            arrFile = Array.ConvertAll(SafeArray(arrFile, 2), Convert.ToString);

                            if (arrFile[1].IndexOf(":") > -1)
                            {
                                tags[ltag].length["marc"] = "0";
                                foreach (string hld in (arrFile[1].Split(",".ToCharArray())))
                                {
                                    string[] wrkarr = hld.Split(":".ToCharArray());
                                    tags[ltag].length[wrkarr[0]] = wrkarr[1];

                                }
                            }
                            else
                            {
                                tags[ltag].length["marc"] = arrFile[1];
                            }

                        }
                        else if (fld == "obsolete")
                        {
                            // Flags the current tag so check_record reports it whenever it
                            // appears.
                            tags[ltag].ptr_obsolete = true;
                        }
                        else if (fld == "paired")
                        {
                            arrFile = t.Split("\t".ToCharArray());

                            arrFile = Array.ConvertAll(SafeArray(arrFile, 2), Convert.ToString);

                            // The second column is the "|"-separated list of tags this one
                            // requires.
                            tags[ltag].ptr_paired = arrFile[1];
                        }

                        else if (fld.Trim().Length == 1)
                        {
                            // A one-character first column is a subfield code row such as
                            // "a\tNR|1". Code, repeat and required flag are appended to the tag's
                            // three "|"-terminated lists, with an empty required entry when no "|"
                            // is given, so positions stay aligned.
                            arrFile = t.Split("\t".ToCharArray());

                            arrFile = Array.ConvertAll(SafeArray(arrFile, 2), Convert.ToString);

                            if (codes[ltag].ptr_tag == null)
                                codes[ltag].ptr_tag = "";
                            t = codes[ltag].ptr_tag.TrimEnd().Replace("\0", "");
                            t = t + arrFile[0] + "|";
                            codes[ltag].ptr_tag = t;

                            if (arrFile[1].IndexOf("|") > -1)
                            {
                                if (codes[ltag].ptr_required == null)
                                    codes[ltag].ptr_required = "";
                                t = codes[ltag].ptr_required.TrimEnd().Replace("\0", "");
                                t = t + arrFile[1].Substring(arrFile[1].IndexOf("|") + 1) + "|";
                                codes[ltag].ptr_required = t;
                                arrFile[1] = arrFile[1].Substring(0, arrFile[1].IndexOf("|"));
                            }
                            else
                            {
                                if (codes[ltag].ptr_required == null)
                                    codes[ltag].ptr_required = "";
                                t = codes[ltag].ptr_required.TrimEnd().Replace("\0", "");
                                t += "|";
                                codes[ltag].ptr_required = t;
                            }
                            if (codes[ltag].ptr_repeat == null)
                                codes[ltag].ptr_repeat = "";
                            t = codes[ltag].ptr_repeat.TrimEnd().Replace("\0", "");
                            t = t + arrFile[1] + "|";
                            codes[ltag].ptr_repeat = t;
                            codes[ltag].ltag = llength;

                        }
                    }
                
                else
                {
                    // A blank line resets llength to 0. ltag keeps its value, so child rows after
                    // a blank line still go to the same tag slot but record ltag 0.
                    llength = 0;
                }

                }

            return true;
        }

        //=======

        private void fill_tags(ref tyRules[] tags)
        {

            // Every slot gets "xxx", so tags with no rule row can be told apart in check_record
            // and never match a real tag in Found_Tag.
            for (int i = 0; i < tags.Length; i++)
            {


                tags[i].ptr_tag = "xxx";
            }

        }

        /// <summary>
        /// Runs the rule checks for one record whose fields are MARC[1] onward, with each field's
        /// data at ptr_fields[MARC[i].lsubfields]. Record-wide checks come first: leader position,
        /// the personal-name range count, the title count, and for every rule slot the required,
        /// obsolete and paired tests. Each field then gets dangling-subfield, character and format
        /// tests. When its tag has rules, it also gets length, repeat, valid pattern, indicator,
        /// allowed-subfield and subfield-code tests. hName keeps gHeader from entering gWarning
        /// more than once.
        /// </summary>
        private void check_record(ref tyMARC[] MARC, ref tyRules[] tags, ref tyRules[] valid, ref tyRules[] ind1, ref tyRules[] ind2, ref tyRules[] subfields, ref tyCodeRules[] code)
        {
            int i = 0;
            int itag = 0;
            int lfindtag = 0;
            // Per-tag occurrence counts for the NR test, indexed by numeric tag.
            int[] lRepeat = new int[1001];
            string sVal = "";
            string sIRValue = "";
            string sAllowed = "";
            string sCheck = "";
            string hName = "";
            string[] arrFile;

            int lpos = 0;
            int lcounter = 0;


            // Turns the personal-name tag pattern into a range. With no x, "100" gives 100 to 100;
            // with the last x at index 2, "1xx" gives 100 to 199; with the last x at index 1,
            // "1x0" gives 100 to 109.
            sCheck = ty_Personal.ptr_tag.ToLower();
            lfindtag = sCheck.LastIndexOf("x");

            switch (lfindtag)
            {
                case -1:
                    ///No X's in string
                    lpos = Convert.ToInt32(ty_Personal.ptr_tag);
                    lcounter = lpos;
                    break;
                case 1:
                    sIRValue = ty_Personal.ptr_tag.Replace("x", "0");
                    lpos = Convert.ToInt32(sIRValue);
                    lcounter = lpos + 9;
                    break;
                case 2:
                    sIRValue = ty_Personal.ptr_tag.Replace("x", "0");
                    lpos = Convert.ToInt32(sIRValue);
                    lcounter = lpos + 99;
                    break;

            }


            ///cycle through Personal names
            int icounter = 0;
            int lcount = 0;
            // Includes slot 0, whose null tag is turned into "1000" below like any non-numeric
            // tag.
            for (i = 0; i < MARC.Length; i++)
            {
                // Slot 1 is the record's first field and must be the leader, renamed 000 during
                // parsing.
                if (i == 1 && (MARC[i].ptr_tagno != "000"))
                {
                    if (hName.Length == 0)
                    {
                        hName = gHeader;
                        gWarning += gHeader;
                    }
                    warnings("Critical Error:  Leader does not appear to be present at the start of the record.");
                }

                if (MARC[i].ptr_tagno == "000" && i > 1)
                {
                    if (hName.Length == 0)
                    {
                        hName = gHeader;
                        gWarning += gHeader;
                    }
                    warnings("Critical Error:  Leader appears in the body of the record.");
                }

                // Non-numeric tags are set to "1000" so the numeric comparisons below can convert
                // them.
                if (IsNumeric(MARC[i].ptr_tagno) == false)
                {
                    MARC[i].ptr_tagno = "1000";
                }

                // Counts fields whose tag lies in the lpos to lcounter range.
                if (Convert.ToInt32(MARC[i].ptr_tagno) >= lpos)
                {
                    if (Convert.ToInt32(MARC[i].ptr_tagno) <= lcounter)
                    {
                        icounter++;
                    }
                }

                // Counts fields whose tag equals the title tag exactly.
                if (MARC[i].ptr_tagno == ty_Title.ptr_tag)
                {
                    lcount++;
                }
            }


            // Too many fields in the personal-name range raises the rule's own message text.
            if (icounter > Convert.ToInt32(ty_Personal.ptr_repeat))
            {
                if (hName.Length == 0)
                {
                    hName = gHeader;
                    gWarning += gHeader;
                }
                warnings(ty_Personal.ptr_desc);
            }

            // The title tag must occur at least once and at most ptr_repeat times.
            if ((lcount > Convert.ToInt32(ty_Title.ptr_repeat)) || lcount == 0)
            {
                if (hName.Length == 0)
                {
                    hName = gHeader;
                    gWarning += gHeader;
                }
                warnings(ty_Title.ptr_desc);
            }

            ///Tags is the array of tags that the record minimally has to have.
            for (i = 0; i < tags.Length; i++)
            {

                lfindtag = 0;
                // Found_Tag returns 1 or 0. Slots never filled by a tag row hold "xxx" and
                // lrequired 0, so they raise nothing.
                lfindtag = Found_Tag(MARC, tags[i].ptr_tag);
                if (tags[i].lrequired == 1 & lfindtag <= 0)
                {
                    if (hName.Length == 0)
                    {
                        hName = gHeader;
                        gWarning += gHeader;
                    }
                    warnings("Warning:  " + tags[i].ptr_tag + " has been marked as required and does not appear within the record.");
                }


                if (lfindtag > 0)
                {
                    if (tags[i].ptr_obsolete == true)
                    {
                        if (hName.Length == 0)
                        {
                            hName = gHeader;
                            gWarning += gHeader;
                        }
                        warnings("Warning:  " + tags[i].ptr_tag + " has been marked as obsolete and should be updated to reflect current practice.");
                    }
                    if (tags[i].ptr_paired != "")
                    {
                        // Each paired tag missing from the record gives its own message.
                        foreach (string strTag in tags[i].ptr_paired.Split("|".ToCharArray()))
                        {
                            if (Found_Tag(MARC, strTag.Trim()) <= 0)
                            {
                                if (hName.Length == 0)
                                {
                                    hName = gHeader;
                                    gWarning += gHeader;
                                }
                                warnings("Warning:  " + tags[i].ptr_tag + " has been paired with field: " + strTag + ".  " + strTag + " is not present in this record.");
                            }

                        }
                    }
                }

            }

            // Starts at 1 because slot 0 holds no field.
            for (i = 1; i < MARC.Length; i++)
            {

                //==========new tests for dangling $'s and invalid characters.

                Regex tsubCheck = new Regex(@"\$[^a-zA-Z0-9]|\$$", RegexOptions.Singleline);

                // The pattern matches a "$" followed by anything other than a letter or digit, or
                // a "$" at the very end, so "$aCats$ " and "$aCats$" are both reported.
                if (tsubCheck.Matches(ptr_fields[MARC[i].lsubfields].ToString(), 0).Count > 0)
                {
                    if (hName.Length == 0)
                    {
                        gWarning += gHeader;
                        hName = gHeader;
                    }
                    warnings(tags[MARC[i].ltag].ptr_tag + "-Incomplete or Dangling Subfield: " + ptr_fields[MARC[i].lsubfields].ToString() + ". ");
                }

                // Reported when helpers.IsLegalUnicode returns false for the field data with the
                // input's encoding.
                if (helpers.IsLegalUnicode(ptr_fields[MARC[i].lsubfields].ToString(), this.char_val_encoding) == false)
                {
                    warnings(tags[MARC[i].ltag].ptr_tag + "-Invalid UTF8 Characters Detected: " + ptr_fields[MARC[i].lsubfields].ToString() + ". ");
                }

                // Data is stored from just after the indicators, so anything before the first "$"
                // lies between the indicators and the first subfield.
                if (ptr_fields[MARC[i].lsubfields].ToString().IndexOf("$") > -1 &&
                    ptr_fields[MARC[i].lsubfields].ToString().StartsWith("$") == false)
                {
                    if (hName.Length == 0)
                    {
                        gWarning += gHeader;
                        hName = gHeader;
                    }
                    warnings(tags[MARC[i].ltag].ptr_tag + "-Invalid field format; invalid characters present between the indicator and first subfield: " + ptr_fields[MARC[i].lsubfields].ToString() + ". ");
                }

                //===============================


                itag = MARC[i].ltag;
                // The remaining tests need a rule row for the tag; slots still holding "xxx" are
                // skipped.
                if (tags[MARC[i].ltag].ptr_tag.IndexOf("xxx") == -1)
                {
                    if (MARC[i].ltag < 10)
                    {
                        // Control fields are length-tested only when a length row exists. The
                        // first character of the data selects a per-character rule if one is
                        // defined; otherwise the default list applies unless it is "0". With a
                        // rule of "40|41", a 41-character value passes and a 39-character one is
                        // reported.
                        if ((string)tags[MARC[i].ltag].length["marc"] != "null")
                        {
                            string expected_length = "";
                            if (tags[MARC[i].ltag].length.ContainsKey(ptr_fields[MARC[i].lsubfields].ToString()[0].ToString()) == true)
                            {
                                expected_length = (string)tags[MARC[i].ltag].length[ptr_fields[MARC[i].lsubfields].ToString()[0].ToString()];
                            }
                            else if ((string)tags[MARC[i].ltag].length["marc"] != "0")
                            {
                                expected_length = (string)tags[MARC[i].ltag].length["marc"];
                            }

                            if (!string.IsNullOrEmpty(expected_length))
                            {
                                string[] lengthtest = expected_length.Split("|".ToCharArray());
                                bool matched = false;
                                foreach (string op in lengthtest)
                                {
                                    if (ptr_fields[MARC[i].lsubfields].ToString().Length == Convert.ToInt32(op))
                                    {
                                        matched = true;
                                        break;
                                    }

                                }

                                if (matched == false)
                                {
                                    if (hName.Length == 0)
                                    {
                                        gWarning += gHeader;
                                        hName = gHeader;
                                    }
                                    warnings(tags[MARC[i].ltag].ptr_tag + ":  Length appears to be invalid.  Reported length is: " + ptr_fields[MARC[i].lsubfields].ToString().Length.ToString() + ".  Expected length: " + expected_length);
                                }
                            }
                            else
                            {
                                // Reached when neither a per-character nor a default rule applies.
                                // Unless the whole data string is itself a key, process_length
                                // stays null and nothing is reported.
                                string exp_l = "";
                                string[] process_length = null;
                                try
                                {
                                    if (tags[MARC[i].ltag].length.ContainsKey(ptr_fields[MARC[i].lsubfields].ToString()) == true)
                                    {
                                        process_length = ((string)tags[MARC[i].ltag].length[ptr_fields[MARC[i].lsubfields].ToString().Substring(0, 1)]).Split("|".ToCharArray());
                                        exp_l = (string)tags[MARC[i].ltag].length[ptr_fields[MARC[i].lsubfields].ToString().Substring(0, 1)];
                                    }
                                    else
                                    {
                                        process_length = null;
                                        exp_l = "No length defined for this subfield.";
                                    }
                                    
                                }
                                catch
                                {
                                    process_length = null;
                                    exp_l = "No length defined for this subfield.";
                                }

                                bool matched = false;

                                if (process_length != null)
                                {
                                    foreach (string op in process_length)
                                    {
                                        if (ptr_fields[MARC[i].lsubfields].ToString().Length == Convert.ToInt32(op))
                                        {
                                            matched = true;
                                            break;
                                        }

                                    }
                                }

                                if (matched == false && process_length != null)
                                {
                                    if (hName.Length == 0)
                                    {
                                        gWarning += gHeader;
                                        hName = gHeader;
                                    }
                                    warnings(tags[MARC[i].ltag].ptr_tag + ":  Length appears to be invalid.  Reported length is: " + ptr_fields[MARC[i].lsubfields].ToString().Length.ToString() + ".  Expected length: " + exp_l);
                                }
                            }
                        }
                    }

                    // The first occurrence of an NR tag is counted, and each later occurrence in
                    // the record raises the non-repeating message.
                    if ((tags[MARC[i].ltag].ptr_repeat.ToUpper().TrimEnd()) == "NR")
                    {
                        if (lRepeat[MARC[i].ltag] > 0)
                        {
                            if (hName.Length == 0)
                            {
                                hName = gHeader;
                                gWarning += gHeader;
                            }
                            sVal = tags[MARC[i].ltag].ptr_tag + ":  Has been marked as a non-repeating field.";
                            warnings(sVal);
                        }
                        else
                        {
                            lRepeat[MARC[i].ltag]++;
                        }
                    }

                    if (itag >= 0)
                    {                    
                            // This tag has valid rules only when a valid row set ptr_repeat.
                            if (valid[MARC[i].ltag].ptr_repeat != null)
                            {
                                // Whole-field pattern. Each "$" plus a digit or lowercase letter
                                // is removed first, so "$aabc$b12" is tested as "abc12". If the
                                // pattern contains no space, the value is cut at its first space.
                                // A pattern starting with "[^" lists forbidden characters and is
                                // reported on a match; any other pattern must match.
                                if (valid[MARC[i].ltag].ptr_tag == "valid")
                                {
                                    sVal = ptr_fields[MARC[i].lsubfields].ToString();
                                    Regex r = new Regex(@"\$[0-9a-z]", RegexOptions.Singleline);
                                    sVal = r.Replace(sVal, "");
                                    if (valid[MARC[i].ltag].ptr_repeat.IndexOf(" ") == -1)
                                    {
                                        if (sVal.IndexOf(" ") > -1)
                                        {
                                            sVal = sVal.Substring(0, sVal.IndexOf(" "));
                                        }
                                    }

                                    r = new Regex(valid[MARC[i].ltag].ptr_repeat, RegexOptions.Singleline);
                                    if (valid[MARC[i].ltag].ptr_repeat.StartsWith("[^"))
                                    {
                                        if (r.IsMatch(sVal) == true)
                                        {
                                            if (hName.Length == 0)
                                            {
                                                gWarning += gHeader;
                                                hName = gHeader;
                                            }
                                            warnings(tags[MARC[i].ltag].ptr_tag + "-Invalid data found in field: " + ptr_fields[MARC[i].lsubfields].ToString() + ".  Only " + valid[MARC[i].ltag].ptr_repeat + " is valid within this field.");

                                        }
                                    }
                                    else
                                    {
                                        if (r.IsMatch(sVal) == false)
                                        {
                                            if (hName.Length == 0)
                                            {
                                                gWarning += gHeader;
                                                hName = gHeader;
                                            }
                                            warnings(tags[MARC[i].ltag].ptr_tag + "-Invalid data found in field: " + ptr_fields[MARC[i].lsubfields].ToString() + ".  Only " + valid[MARC[i].ltag].ptr_repeat + " is valid within this field.");

                                        }
                                    }
                                }
                                else
                                {
                                    // Per-subfield patterns: validTag and validData are parallel
                                    // lists. For each "validX" entry, only the first subfield with
                                    // code X is tested, with the same "[^" forbidden-character
                                    // rule as above.
                                    string[] arrField = ptr_fields[MARC[i].lsubfields].ToString().Split("$".ToCharArray());
                                    string[] validTag = valid[MARC[i].ltag].ptr_tag.Split(((char)0x1d).ToString().ToCharArray());
                                    string[] validData = valid[MARC[i].ltag].ptr_repeat.Split(((char)0x1d).ToString().ToCharArray());
                                    int mCount = 0;
                                    foreach (string strTest in validTag)
                                    {
                                        // The character right after "valid" is the subfield code.
                                        string stag = strTest.Substring("valid".Length, 1);
                                        foreach (string subs in arrField)
                                        {
                                            if (subs != "" && stag == subs.Substring(0, 1))
                                            {
                                                Regex r = new Regex(validData[mCount], RegexOptions.Singleline);
                                                if (validData[mCount].StartsWith("[^"))
                                                {
                                                    if (r.IsMatch(subs.Substring(1)) == true)
                                                    {
                                                        if (hName.Length == 0)
                                                        {
                                                            gWarning += gHeader;
                                                            hName = gHeader;
                                                        }
                                                        warnings(tags[MARC[i].ltag].ptr_tag + "-Invalid data found in field: " + subs.Substring(1) + ".  Only " + validData[mCount] + " is valid within this field.");
                                                    }
                                                    break;
                                                }

                                                if (r.IsMatch(subs.Substring(1)) == false)
                                                {
                                                    if (hName.Length == 0)
                                                    {
                                                        gWarning += gHeader;
                                                        hName = gHeader;
                                                    }
                                                    warnings(tags[MARC[i].ltag].ptr_tag + "-Invalid data found in field: " + subs.Substring(1) + ".  Only " + validData[mCount] + " is valid within this field.");
                                                }
                                                break;
                                            }
                                        }
                                        mCount++;
                                    }
                                }
                            }

                            ///===========Check the indicator
                            sVal = MARC[i].ptr_ind.Substring(0, 1);
                            // Indicator 1 rules. A "blank" rule requires the backslash that
                            // mnemonic text uses for a blank indicator, but for tags below 10 it
                            // reports only when the data has a "$". Otherwise the allowed
                            // characters form a regex class, and the message shows backslash pairs
                            // as "b" again.
                            if (ind1[MARC[i].ltag].ptr_repeat != null)
                            {
                                if (ind1[MARC[i].ltag].ptr_repeat.ToUpper().IndexOf("BLANK") > -1)
                                {
                                    if (MARC[i].ltag < 10)
                                    {
                                        //We need to reverse the logic here, since there's no way 
                                        //to know if the field is a control field or something else 
                                        //(Just look for $'s)

                                        if (ptr_fields[MARC[i].lsubfields].ToString().IndexOf("$") > -1)
                                        {
                                            if (hName.Length == 0)
                                            {
                                                gWarning += gHeader;
                                                hName = gHeader;
                                            }
                                            warnings(tags[MARC[i].ltag].ptr_tag + "-" + ind1[MARC[i].ltag].ptr_tag + ":  Invalid data (" + sVal + ")   Indicator should be undefined.");
                                        }

                                    }
                                    else if (sVal != @"\")
                                    {
                                        if (hName.Length == 0)
                                        {
                                            gWarning += gHeader;
                                            hName = gHeader;
                                        }
                                        warnings(tags[MARC[i].ltag].ptr_tag + "-" + ind1[MARC[i].ltag].ptr_tag + ":  Invalid data (" + sVal + ")  Indicator should be undefined.");
                                    }
                                }
                                else
                                {
                                    if (ind1[MARC[i].ltag].ptr_repeat.Trim().Length != 0)
                                    {
                                        Regex r = new Regex("[" + ind1[MARC[i].ltag].ptr_repeat + "]");
                                        if (!r.Match(sVal).Success)
                                        {
                                            sAllowed = ind1[MARC[i].ltag].ptr_repeat.Replace(@"\\", "b");
                                            if (hName.Length == 0)
                                            {
                                                gWarning += gHeader;
                                                hName = gHeader;
                                            }
                                            warnings(tags[MARC[i].ltag].ptr_tag + "-" + ind1[MARC[i].ltag].ptr_tag + ":  Invalid data (" + sVal + ")  Indicator can only be " + sAllowed + ".");
                                        }
                                    }
                                }
                            }


                            //=======================
                            sVal = MARC[i].ptr_ind.Substring(1, 1);
                            // Indicator 2 follows the same rules as indicator 1.
                            if (ind2[MARC[i].ltag].ptr_repeat != null)
                            {
                                if (ind2[MARC[i].ltag].ptr_repeat.ToUpper().IndexOf("BLANK") > -1)
                                {
                                    if (MARC[i].ltag < 10)
                                    {                                    
                                        if (ptr_fields[MARC[i].lsubfields].ToString().IndexOf("$") > -1)
                                        {
                                            if (hName.Length == 0)
                                            {
                                                gWarning += gHeader;
                                                hName = gHeader;
                                            }
                                            warnings(tags[MARC[i].ltag].ptr_tag + "-" + ind2[MARC[i].ltag].ptr_tag + ":  Invalid data (" + sVal + ")   Indicator should be undefined.");
                                        }
                                    }
                                    else if (sVal != @"\")
                                    {
                                        if (hName.Length == 0)
                                        {
                                            gWarning += gHeader;
                                            hName = gHeader;
                                        }
                                        warnings(tags[MARC[i].ltag].ptr_tag + "-" + ind2[MARC[i].ltag].ptr_tag + ":  Invalid data (" + sVal + ")  Indicator should be undefined.");
                                    }
                                }
                                else
                                {
                                    if (ind2[MARC[i].ltag].ptr_repeat.Trim().Length != 0)
                                    {
                                        Regex r = new Regex("[" + ind2[MARC[i].ltag].ptr_repeat + "]");
                                        if (!r.Match(sVal).Success)
                                        {

                                            sAllowed = ind2[MARC[i].ltag].ptr_repeat.Replace(@"\\", "b");
                                            if (hName.Length == 0)
                                            {
                                                gWarning += gHeader;
                                                hName = gHeader;
                                            }
                                            warnings(tags[MARC[i].ltag].ptr_tag + "-" + ind2[MARC[i].ltag].ptr_tag + ":  Invalid data (" + sVal + ")  Indicator can only be " + sAllowed + ".");
                                        }
                                    }
                                }
                            }
                    }


                        // Each "$"-delimited piece must start with a code listed in the subfield
                        // row. The code is used as a regex against the allowed list, so "$x" with
                        // allowed "abc6" is reported. Blank pieces, such as the one before a
                        // leading "$", are skipped.
                        if (subfields[MARC[i].ltag].ptr_repeat != null)
                        {
                            if (subfields[MARC[i].ltag].ptr_repeat.Trim().Length != 0)
                            {
                                if (ptr_fields[MARC[i].lsubfields].ToString().IndexOf("$") > -1)
                                {

                                    sIRValue = subfields[MARC[i].ltag].ptr_repeat.Trim();

                                    arrFile = ptr_fields[MARC[i].lsubfields].ToString().Split("$".ToCharArray());
                                    foreach (string sSub in arrFile)
                                    {
                                        if (sSub.Trim().Length > 0)
                                        {

                                            Regex r = new Regex(sSub.Substring(0, 1));
                                            MatchCollection matches = r.Matches(sIRValue);
                                            if (matches.Count == 0)
                                            {
                                                if (hName.Length == 0)
                                                {
                                                    gWarning += gHeader;
                                                    hName = gHeader;
                                                }
                                                warnings(tags[itag].ptr_tag + "-  $" + sSub.Substring(0, 1) + ":  Subfield cannot be defined in this field.");
                                            }
                                        }



                                    }


                                }

                            }
                        }

                        // Tags without code rows get empty strings so the splits below work.
                        if (code[itag].ptr_tag == null)
                        {
                            code[itag].ptr_tag = "";
                        }

                        if (code[itag].ptr_repeat == null)
                        {
                            code[itag].ptr_repeat = "";
                        }

                        if (code[itag].ptr_required == null)
                        {
                            code[itag].ptr_required = "";
                        }
                        // Splitting "a|b|" gives "a", "b" and a trailing "", with matching
                        // positions in the repeat and required lists. The trailing entry's pattern
                        // matches any "$", but its repeat and required entries are empty, so it
                        // raises nothing.
                        arrFile = code[itag].ptr_tag.Split("|".ToCharArray());

                        string[] arrbFile = code[itag].ptr_repeat.Split("|".ToCharArray());

                        string[] arrCFile = code[itag].ptr_required.Split("|".ToCharArray());
                        int iFile = 0;
                        

                        Regex rs;

                        if (code[itag].ptr_tag.Trim().Length > 0)
                        {
                            if (ptr_fields[MARC[i].lsubfields].ToString().IndexOf("$") > -1)
                            {
                                for (iFile = 0; iFile < arrFile.Length; iFile++)
                                {
                                    if (arrFile[iFile] == "" && arrFile.Length == 0)
                                    {
                                        if (ptr_fields[MARC[i].lsubfields].ToString().IndexOf("$") > -1)
                                        {
                                            if (hName.Length == 0)
                                            {
                                                gWarning += gHeader;
                                                hName = gHeader;
                                            }
                                            warnings(tags[itag].ptr_tag + "-" + arrFile[iFile] + ":  Subfield cannot be defined for this field.");
                                        }
                                    }
                                    else
                                    {
                                        // Counts occurrences of "$" followed by the code in the
                                        // field data.
                                        rs = new Regex(@"\$" + arrFile[iFile]);
                                        MatchCollection matches = rs.Matches(ptr_fields[MARC[i].lsubfields].ToString());
                                        // "nr" with more than one occurrence is reported as
                                        // repeating; otherwise a required code ("1") with no
                                        // occurrence is reported as missing.
                                        if (arrbFile[iFile].ToLower() == "nr" && matches.Count > 1)
                                        {
                                            if (hName.Length == 0)
                                            {
                                                gWarning += gHeader;
                                                hName = gHeader;
                                            }
                                            warnings(tags[itag].ptr_tag + "-  $" + arrFile[iFile] + ":  Subfield cannot repeat.");
                                        }
                                        else
                                            if (matches.Count == 0 && arrCFile[iFile] == "1")
                                            {
                                                if (hName.Length == 0)
                                                {
                                                    gWarning += gHeader;
                                                    hName = gHeader;
                                                }
                                                warnings(tags[itag].ptr_tag + "-  $" + arrFile[iFile] + ":  Subfield has been marked as required and is not present in this record.");
                                            }
                                    }
                                }

                            }
                            else
                            {
                                // The tag has code rules but the data holds no "$".
                                if (hName.Length == 0)
                                {
                                    gWarning += gHeader;
                                    hName = gHeader;
                                }
                                warnings(tags[itag].ptr_tag + "-  No subfields have been defined in this record and it appears that there should be.");

                            }


                        }


                }


            }
        }

        /// <summary>
        /// Returns 1 when any slot, slot 0 included, has exactly this tag string, otherwise 0.
        /// </summary>
        private int Found_Tag(tyMARC[] MARC, string tag)
        {
            for (int i = 0; i < MARC.Length; i++)
            {
                if (MARC[i].ptr_tagno == (tag))
                {
                    return 1;
                }
            }
            return 0;
        }

        //=======

        public bool IsNumeric(string s)
        {
            // Char.IsNumber accepts any Unicode number character, not only ASCII 0 to 9, so a true
            // result alone does not mean Convert.ToInt32 will succeed. Null and empty strings are
            // not numeric.
            if (s == null)
                return false;
            if (s.Length == 0)
                return false;
            for (int i = 0; i < s.Length; i++)
            {

                if (Char.IsNumber(s[i]) == false) return false;
            }
            return true;

        }

        //=== ValidateMnemonic =======================================
        public string ValidateMnemonic(string sSource, bool bprint = false)
        {
            // Checks a mnemonic file line by line and record by record, writing a report block for
            // each record that has messages; returns the report's temporary path. Line checks add
            // to sMessage as lines are read. At a blank line or the end of the file, record checks
            // are added (leader present, tabs, size, the ReadMnemonicString result) and the block
            // is written. With bprint, each record is also copied to an errors or clean file next
            // to sSource.
            string sDest = System.IO.Path.GetTempFileName();
            StreamReader objreader = new StreamReader(sSource, Encoding.GetEncoding(1252));

            StreamWriter objwriter = new StreamWriter(sDest, false);
            StringBuilder sb = new StringBuilder(3500, 150000);
            string sRecord = "";
            string sLine = "";
            string s001 = "";
            string s245 = "";
            string sMessage = "";
            // 1-based record number for the report.
            int cCount = 1;
            // Problem characters from the normalizer file; each mnemonic line is searched for
            // them.
            ArrayList rChars = new ArrayList();


            StreamWriter objcleanwriter = null;
            StreamWriter objerrorwriter = null;

            //read in the normalizer file
            if (psmart_path.Trim().Length != 0)
            {
                if (System.IO.File.Exists(psmart_path))
                {
                    StreamReader objnormalizer = new StreamReader(psmart_path, System.Text.Encoding.UTF8);
                    while (objnormalizer.Peek() > -1)
                    {
                        string line = objnormalizer.ReadLine();
                        // Normalizer lines hold a character in the first tab column, either
                        // literal or as an entity such as "&#x00A0;". The entity body is read as
                        // hex. Comment lines and lines starting with a tab are skipped.
                        if (line.Trim().Length > 0 && !line.StartsWith("#") && line.IndexOf("\t") != 0)
                        {
                            string[] fixed_data = line.Split("\t");

                            // Entries whose entity body fails to convert are dropped by the empty
                            // catch.
                            if (line.Length >= 2)
                            {
                                try
                                {
                                    
                                    string orchar = "";
                                    if (fixed_data[0].StartsWith("&"))
                                    {
                                        orchar = fixed_data[0].Replace("&", "").Replace("#", "").Replace(";", "");
                                        orchar = ((char)Convert.ToInt32(orchar, 16)).ToString();
                                        fixed_data[0] = orchar;
                                    }
                                    rChars.Add(fixed_data[0]);
                                }
                                catch { }
                            }

                            

                        }
                    }

                    objnormalizer.Close();
                }
            }


            if (bprint == true)
            {
                // Named by appending "_clean_rev.mrk" and "_errors_rev.mrk" to the source path;
                // existing files are overwritten.
                objcleanwriter = new StreamWriter(sSource + "_clean_rev.mrk", false, Encoding.GetEncoding(1252));

                objerrorwriter = new StreamWriter(sSource + "_errors_rev.mrk", false, Encoding.GetEncoding(1252));
            }


            // sLine starts as "", so the loop runs; it ends after the null read at end of file has
            // been handled.
            while (sLine != null)
            {
                sLine = objreader.ReadLine();

                // A blank line, or the end of the file (null), triggers processing of the record
                // gathered so far, so a last field without a blank line after it is included.
                if (sLine == null || sLine.Trim().Length == 0)
                {
                    ///Process the record....
                    if (sRecord != "")
                    {
                        // Byte size of the gathered text in code page 1252, newlines included.
                        int lsize = Encoding.GetEncoding(1252).GetByteCount(sRecord);
                        // A leader under either name anywhere in the record text satisfies this.
                        if (sRecord.IndexOf("=LDR") == -1 && sRecord.IndexOf("=000") == -1)
                        {
                            sMessage += "Critical:  No LDR element was located.  All records must have an LDR to compile. \n";
                        }
                        
                        if (sRecord.IndexOf("\t") > -1)
                        {

                            // Shows up to 150 characters, starting 25 before the first tab. A tab
                            // at index 100 gives the text from index 75, and a tab near the start
                            // begins at 0.
                            int iLocation = sRecord.IndexOf("\t");
                            int iRecW = 0;
                            if (iLocation > 25)
                            {
                                iLocation = iLocation - 25;
                            }
                            else
                            {
                                iLocation = 0;
                            }

                            if ((sRecord.Length - iLocation) > 150)
                            {
                                iRecW = 150;
                            }
                            else
                            {
                                iRecW = sRecord.Length - iLocation;
                            }

                            string recW = sRecord.Substring(iLocation, iRecW);

                            sMessage += "Critical: Tabs are not allowed to be embedded in MARC records.  While this will compile successfully they may (will) cause issues in most ILS systems.\nRecord Context: " + recW + "\n";
                        }

                        if (lsize >= 80000)
                        {
                            sMessage += "Critical: MARC records have a 99,999 byte limit.  This record appears to be too large to process.\n";
                        }
                        int err_no = 0;

                        try
                        {
                            mengine60.mengine60 mEngine = new mengine60.mengine60();
                            // An empty result or a non-zero error number counts as the engine
                            // being unable to read the record, and the whole record text is added
                            // to the message.
                            string ret_val = mEngine.ReadMnemonicString(sRecord, ref err_no, ME_YES);

                            if (ret_val == "" || err_no != 0)
                            {
                                sMessage += "Error processing record data: \n" + sRecord;
                            }
                        }
                        catch
                        {
                            sMessage += "Error processing record data: \n" + sRecord;
                        }

                        // A record with any message gets a numbered header with its 001 and 245
                        // values; s001 and s245 are set from lines as they are read.
                        if (sMessage != "")
                        {
                            sMessage = "Record #:  " + cCount.ToString() + " www.GoToRecord" + cCount.ToString() + System.Environment.NewLine +
                                "001 (if defined):  " + s001 + System.Environment.NewLine +
                                "245 (if defined):  " + s245 + System.Environment.NewLine +
                                "Errors: " + System.Environment.NewLine + sMessage + "\n";
                            objwriter.WriteLine(sMessage);
                            if (bprint == true)
                            {
                                objerrorwriter.WriteLine(sRecord);
                            }
                            sMessage = "";
                        }
                        else
                        {
                            if (bprint == true)
                            {
                                objcleanwriter.WriteLine(sRecord);
                            }



                        }
                        // cCount advances for every record, with or without messages.
                        sRecord = "";
                        //Increment the Global Record Counter for reporting to DataTable
                        cCount = cCount + 1;
                        if (UpdateStatus != null)
                        {
                            try
                            {
                                UpdateStatus(this, new System.EventArgs());
                            }
                            catch
                            {
                            }

                        }


                    }

                }
                else
                {
                    string strFld = "";
                    // The raw line is kept for the record-level checks and the bprint copies.
                    sRecord += sLine + "\n";

                    if (sLine.Length < 1)
                    {
                        sMessage += "Critical: Malformed field. Line: " + sLine + "\n";
                    }
                    else
                    {
                        // "#" is accepted as a field start as well as "=".
                        if ((sLine.Substring(0, 1) != "=") && (sLine.Substring(0, 1) != "#"))
                        {
                            sMessage += "Critical: Malformed field -- Field data must begin with a (=). " + sLine + "\n";
                        }

                    }

                    // The line's 1252 bytes are decoded again as UTF-8, so UTF-8 text that was
                    // read as 1252 shows its real characters before comparing with the normalizer
                    // list. At most one warning is given per line.
                    if (rChars != null && rChars.Count > 0)
                    {
                        string test_line = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.GetEncoding(1252).GetBytes(sLine));
                        foreach (string norm in rChars)
                        {
                            if (test_line.IndexOf(norm) > -1)
                            {

                                sMessage += "Warning: The following line may have smart characters or problematic character data in the field: \n" + test_line + "\n";

                                break;
                            }
                        }
                    }

                    ///Find a match.
                    Regex futa = new Regex("^[#=][0-9a-zA-Z]{3}");
                    // Requires "=" or "#" followed by three letters or digits at the start.
                    if (futa.IsMatch(sLine) == false)
                    {
                        sMessage += "Field formatted incorrectly.  Must be formatted as =###.  " + sLine + "\n";
                    }
                    else
                    {
                        //Making sure it meets metadata guidelines.
                        if (sLine.Length < 4)
                        {
                            sMessage += "Critical: Malformed field -- incomplete. Line: " + sLine;
                        }
                        else
                        {
                            strFld = sLine.Substring(1, 3);
                            if (strFld == "LDR" || strFld == "000")
                            {
                                // "=LDR  " is six characters, so a 30-character line holds a
                                // 24-character leader.
                                if (sLine.Length != 30)
                                {
                                    sMessage += "Warning: Leader length is not the required 24 bytes.\n";
                                }
                            }
                            else if (sLine.Length >= ("=000  \\".Length + 9950))
                            {
                                // "=000  \\" is seven characters, so lines of 9957 characters or
                                // more are reported, with only the first 256 shown.
                                sMessage += "Critical: Malformed field -- too long. Reported length: " + sLine.Length + System.Environment.NewLine + "Line: " + sLine.Substring(0, 256) + "...";
                            }
                        }

                        //Do some quick checks, first determine if the field is a Control Field.
                        if (IsNumeric(strFld) == true)
                        {
                            // Tags below 10 are control fields: two spaces must follow the tag,
                            // and a "$" only draws a warning.
                            if (Convert.ToInt32(strFld) < 10)
                            {
                                Regex cField = new Regex("^[#=]...  ");
                                if (cField.IsMatch(sLine) == false)
                                {
                                    sMessage += "Field formatted incorrectly.  You must have two spaces between the field and the field data.  " + sLine + "\n";
                                }
                                if (sLine.IndexOf("$") > -1)
                                {
                                    sMessage += "Warning: Control fields traditionally do not have subfields.\n";
                                }

                            }
                            else
                            {
                                // Tags 10 and above need two spaces, two non-"$" indicator
                                // characters, at least one subfield, and no dangling "$".
                                Regex vField = new Regex("^[#=]...  [^$]{2}");
                                if (vField.IsMatch(sLine) == false)
                                {
                                    sMessage += "Serious: Field formatted incorrectly.  You must have two spaces and indicators between the field and the field data.  " + sLine + "\n";
                                }

                                Regex subCheck = new Regex(@"\$[^a-zA-Z0-9]|\$$", RegexOptions.Singleline);
                                if (subCheck.IsMatch(sLine))
                                {
                                    sMessage += "Critical: Incomplete or Dangling Subfield: " + sLine + ". \n";
                                }

                                if (sLine.IndexOf("$") == -1)
                                {
                                    sMessage += "Critical: Variable length fields must have subfields: " + sLine + ". \n";
                                }

                            }
                        }
                        else
                        {
                            // Non-numeric tags get the variable-field tests, except that an "=ldr"
                            // line is not required to contain "$".
                            Regex tsub = new Regex("^[#=]...  [^$]{2}");
                            if (tsub.IsMatch(sLine) == false)
                            {
                                sMessage += "Serious: Field formatted incorrectly.  You must have two spaces and indicators between the field and the field data.  " + sLine + "\n";
                            }

                            Regex subCheck = new Regex(@"\$[^a-zA-Z0-9]|\$$", RegexOptions.Singleline);
                            if (subCheck.IsMatch(sLine))
                            {
                                sMessage += "Critical: Incomplete or Dangling Subfield: " + sLine + ". \n";
                            }

                            if (sLine.Length < 4)
                            {
                                sMessage += "Critical: Incomplete or Dangling Subfield: " + sLine + ". \n";
                            }
                            else
                                if (sLine.Substring(0, 4).ToLower() != "=ldr")
                            {

                                if (sLine.IndexOf("$") == -1)
                                {
                                    sMessage += "Critical: Variable length fields must have subfields: " + sLine + ". \n";
                                }

                            }

                        }

                        // Only lines longer than six characters can set the header values. 001 is
                        // taken from index 5 and trimmed; 245 is the whole line.
                        if (sLine.Length > 6)
                        {
                            strFld = sLine.Substring(1, 3);
                            if (strFld == "001")
                            {
                                s001 = sLine.Substring(5).Trim();
                            }

                            if (strFld == "245")
                            {
                                s245 = sLine;
                            }
                        }
                    }

                }
            }

            objreader.Close();
            objwriter.Close();

            // The extra writers exist only when bprint was set.
            if ((bprint == true) || objerrorwriter != null || objcleanwriter != null)
            {
                try
                {
                    objerrorwriter.Close();
                }
                catch { }

                try
                {
                    objcleanwriter.Close();
                }
                catch { }
            }


            return sDest;
        }



        /**
         * Validation Functions
         */


        public string[] CheckFile(string sSource, bool print)
        {
            // Reads a binary file as 1252, splits it on 0x1D, and runs each record through a chain
            // of tests. The first failing test writes a log entry and, with print, copies the
            // record to the errors file. Records that reach ValidateFields and pass it are tried
            // with mScript's MarcBreak and checked for "$$"; records failing it are examined with
            // mEngine's MarcBreak. Returns the log path, followed by the errors and clean file
            // paths when print is set.
            mengine60.mengine60 mEngine = new mengine60.mengine60();

            /// Open selected file.
            StreamReader objreader = new StreamReader(sSource, Encoding.GetEncoding(1252));
            StringBuilder sb = new StringBuilder();
            StreamWriter objWriter = null;
            StreamWriter objErrWriter = null;
            // Log file; its path is always the first element of the returned array.
            string Temp = System.IO.Path.GetTempFileName();
            StreamWriter objlogWriter = new StreamWriter(Temp, false, Encoding.GetEncoding(1252));
            if (print == true)
            {
                objWriter = new StreamWriter(sSource + "_clean_rev.mrc", false, Encoding.GetEncoding(1252));
                objErrWriter = new StreamWriter(sSource + "_errors_rev.mrc", false, Encoding.GetEncoding(1252));
            }
            char[] buffer = new char[CHUNK_SIZE];
            string record = "";
            string bdError = "";
            int cCount = 0;
            int ccounter = 0;
            int lReadSize = 0;
            int lErrVal = 0;
            mengine60.mengine60 mScript = new mengine60.mengine60();
            //Read whole file into a char buffer, until end of stream.
            while (objreader.Peek() > -1)
            {
                lReadSize = objreader.Read(buffer, 0, CHUNK_SIZE);
                ///Read the file in chunk by chunk.
                sb.Append(buffer, 0, lReadSize);
                //.............loop to EOR, close file, delete if empty, return file name...............
                cCount = sb.ToString().IndexOf((char)0x1D);
                while (cCount > -1)
                {
                    // 1-based record number used in log entries.
                    ccounter++;
                    record = sb.ToString().Substring(0, cCount + 1);
                    //Copy the record, so I can use the original record for writing out errors.
                    string lRecord = record;
                    //Record is too long to write out to a Binary MARC file
                    if (record.Length > MAX_RECORD_SIZE)
                    {
                        //First, check the record to see if it has Null Values.
                        if (record.IndexOf((char)0) > -1)
                        {
                            bdError = "Null characters are embedded in or around this record.  These characters will invalid the records around them.  MarcEdit will attempt to remove these values when printing out the impacted records." + System.Environment.NewLine;
                            // Null characters are stripped from the ends of the logged text only;
                            // lRecord keeps the original for the errors copy.
                            record = record.Trim((char)0);
                        }

                        objlogWriter.Write("Record Number: " + ccounter.ToString() + "\nError: " + bdError + "Record Length is longer than 99,999 bytes and is too long.\nRecord byte length: " + record.Length.ToString() + "\nRecord Text: \n" + record + "\n----------------------------------------\n");

                        if (print == true)
                        {
                            objErrWriter.Write(lRecord);
                        }

                        bdError = "";
                    }
                    else if (record.Length < 5)
                    {
                        //Record is to short to stream out (not enough room for the record length string)
                        objlogWriter.Write("Record Number: " + ccounter.ToString() + "\nError: Record length doesn't match reported record length.\nRecord Length: " + record.Length.ToString() + "\nRecord Text: \n" + record + "\n----------------------------------------\n");
                        // Fewer than five characters leaves no room for the length prefix.
                        if (print == true)
                        {
                            objErrWriter.Write(lRecord);
                        }
                    }
                    else if (IsNumeric(record.Substring(0, 5)) == false)
                    {
                        //Record Length string is corrupt (not a number, or in the format)
                        objlogWriter.Write("Record Number: " + ccounter.ToString() + "\nError: Record length doesn't match reported record length.\nRecord Length: " + record.Length.ToString() + "\nRecord Text: \n" + record + "\n----------------------------------------\n");
                        // A prefix that is not numeric gets the same length message.
                        if (print == true)
                        {
                            objErrWriter.Write(lRecord);
                        }
                    }
                    else if ((IsNumeric(record.Substring(0, 5)) == true) && record.Length != Convert.ToInt32(record.Substring(0, 5)))
                    {
                        //First, check the record to see if it has Null Values.
                        if (record.IndexOf((char)0) > -1)
                        {
                            // A numeric prefix that differs from the character count, terminator
                            // included; a record starting "00045" must hold exactly 45 characters.
                            bdError = "Null characters are embedded in or around this record.  These characters will invalid the records around them.  MarcEdit will attempt to remove these values when printing out the impacted records." + System.Environment.NewLine;
                            record = record.Trim((char)0);
                        }

                        objlogWriter.Write("Record Number: " + ccounter.ToString() + "\nError: " + bdError + "Record length doesn't match reported record length.\nRecord Length: " + record.Length.ToString() + "\nReported Length: " + record.Substring(0, 5) + "\nRecord Text: \n" + record + "\n----------------------------------------\n");
                        if (print == true)
                        {
                            objErrWriter.Write(lRecord);
                        }
                        bdError = "";
                    }
                    else if (IsNumeric(record.Substring(0, 5)) == false)
                    {
                        objlogWriter.Write("Record Number: " + ccounter.ToString() + "\nError: Record length doesn't match reported record length.\nRecord Length: " + record.Length.ToString() + "\nReported Length: " + record.Substring(0, 5) + "\nRecord Text: \n" + record + "\n----------------------------------------\n");
                        if (print == true)
                        {
                            objErrWriter.Write(lRecord);
                        }
                    }
                    else if (record.IndexOf((char)0x1E) == -1)
                    {
                        // Records with no 0x1E field terminator at all.
                        objlogWriter.Write("Record Number: " + ccounter.ToString() + "\nError: Records missing end of field markers.\nRecord Length: " + record.Length.ToString() + "\nReported Length: " + record.Substring(0, 5) + "\nRecord Text: \n" + record + "\n----------------------------------------\n");
                        if (print == true)
                        {
                            objErrWriter.Write(lRecord);
                        }
                    }
                    else if (this.ValidateFields(record, print, ref objlogWriter, ccounter) == true)
                    {
                        int lBreakErr = 0;
                        // An empty result from MarcBreak is logged as invalid leader data.
                        if (mScript.MarcBreak(record, 1, false, ref lBreakErr) == "")
                        {
                            objlogWriter.Write("Record Number: " + ccounter.ToString() + "\nError: Leader Data invalid.\nRecord Text: \n" + record + "\n----------------------------------------\n");
                            if (print == true)
                            {
                                objErrWriter.Write(record);
                            }
                        }
                        else if (record.IndexOf("$$") > -1)
                        {
                            // "$$" in the raw record text is logged as a hanging subfield.
                            objlogWriter.Write("Record Number: " + ccounter.ToString() + "\nError: Hanging Subfield ($$) in the record.\nRecord Text: \n" + record + "\n------------------------------------------\n");
                            if (print == true)
                            {
                                objErrWriter.Write(record);
                            }
                        }
                        else if (print == true)
                        {
                            // Only records passing every test reach the clean file.
                            objWriter.Write(record);
                        }
                    }
                    else
                    {
                        try
                        {
                            // After a ValidateFields failure, the record is broken with mode 2 and
                            // checked for "$$". Records without it go to the errors file with no
                            // extra log entry, and an exception logs lErrVal.
                            if (mEngine.MarcBreak(record, 2, ref lErrVal).IndexOf("$$") > -1)
                            {
                                //There is a hanging subfield in the record.  Flag as record corrupt, even though engine does not.
                                objlogWriter.Write("Record Number: " + ccounter.ToString() + "\nError: Hanging Subfield ($$) in the record.\nRecord Text: \n" + record + "\n------------------------------------------\n");
                                if (print == true)
                                {
                                    objErrWriter.Write(record);
                                }

                            }
                            else
                            {
                                ///write the record to the error file, since its field lengths failed
                                if (print == true)
                                {
                                    objErrWriter.Write(record);
                                }
                            }
                        }
                        catch
                        {
                            objlogWriter.Write("Record Number: " + ccounter.ToString() + "\nError Number: " + lErrVal.ToString() + "\nRecord Text: \n" + record + "\n----------------------------------------\n");
                            if (print == true)
                            {
                                objErrWriter.Write(lRecord);
                            }
                        }

                    }


                    // Raised once per record found.
                    if (UpdateStatus != null)
                    {
                        try
                        {
                            UpdateStatus(this, new System.EventArgs());
                        }
                        catch { }
                    }

                    //get rid of it...
                    sb.Remove(0, record.Length);

                    //look for the next one.
                    cCount = sb.ToString().IndexOf((char)0x1D);
                }

            }

            // Text left after the last terminator makes one file-level log entry.
            if ((sb.Length > 0) && (sb.ToString().IndexOf((char)0x1D) == -1))
            {
                objlogWriter.Write("Record Number: All Records\nError: The end of Record Marker isn't present within this file or at the end of any record.\nRecord Text: \n" + record + "\n----------------------------------------\n");
                if (print == true)
                {
                    objErrWriter.Write(record);
                }
            }

            if (print == true)
            {
                objWriter.Close();
                objErrWriter.Close();
            }
            objreader.Close();
            objlogWriter.Close();

            if (print == true)
            {
                // Order is log, errors, clean.
                return new string[] { Temp, sSource + "_errors_rev.mrc", sSource + "_clean_rev.mrc" };
            }
            else
            {
                return new string[] { Temp };
            }


        }

        /// <summary>
        /// Checks each directory entry's length against the field it points to. The 24-character
        /// leader is skipped and the rest split on 0x1E, so arrFld[0] is the directory and
        /// arrFld[k] the k-th field without its terminator. Each 12-character entry holds tag (3),
        /// length (4) and start (5): "245002000123" means tag 245, length 20, start 123, and passes
        /// when its field has 19 characters, the +1 covering the terminator. Returns false at the
        /// first failure; returns true when all lengths match or no 0x1E is present.
        /// </summary>
        private bool ValidateFields(string s, bool print, ref StreamWriter logwriter, int cCount)
        {
            string sDir = "";
            string[] arrFld = s.Substring(24).Split(new char[] { (char)0x1E });

            if (arrFld.Length > 1)
            {

                //First, get the directory
                sDir = arrFld[0];
                // Pairs the k-th directory entry with arrFld[k].
                int fakecount = 1;
                while (sDir.Length > 0)
                {
                    try
                    {
                        // A directory shorter than a full entry makes Substring throw, which the
                        // outer catch logs as corrupt.
                        string tag = sDir.Substring(0, 3);
                        sDir = sDir.Remove(0, 3);

                        string fieldlength = sDir.Substring(0, 4);
                        sDir = sDir.Remove(0, 4);

                        string startingpos = sDir.Substring(0, 5);
                        sDir = sDir.Remove(0, 5);

                        try
                        {
                            if ((arrFld[fakecount].Length + 1) != Convert.ToInt32(fieldlength)) //+1 because there is the terminating character at the end
                            {

                                logwriter.Write("Record Number: " + cCount.ToString() + "\nError: Field Length doesn't match the recorded lengths\nField Number: " + tag + "\nField Position: " + startingpos + "\nReported Field Length: " + fieldlength + "\nActual Field Length: " + (arrFld[fakecount].Length + 1).ToString() + "\nProblem Field: " + arrFld[fakecount] + "\nRecord Text: \n" + s + "\n----------------------------------------\n");
                                return false;
                            }
                        }
                        catch
                        {
                            // More entries than fields, or a non-numeric length, returns false
                            // without a log entry.
                            return false;
                        }
                    }
                    catch
                    {
                        try
                        {
                            logwriter.Write("Record Number: " + cCount.ToString() + "\nError: Directory information is corrupt.\nRecord Text: \n" + s + "\n------------------------------------------------\n");
                            return false;
                        }
                        catch
                        {
                            return false;
                        }

                    }
                    fakecount++;


                }//while


            }

            return true;
        }

        /// <summary>
        /// Turns a Validate_Tags report into a list grouped by message. In each record block, the
        /// header lines between the "Record" line and the "Errors" line are joined with tabs. Each
        /// message line after "Errors" collects those joined headers, so records sharing a message
        /// are listed together. Messages are sorted and written with their records to a temporary
        /// file whose path is returned; SORT_TYPE.record returns "".
        /// </summary>
        public string ResortOutputFile(string sfile, SORT_TYPE sType)
        {
            Dictionary<string, string> dupSets = new Dictionary<string, string>();
            if (sType == SORT_TYPE.batch)
            {
                string line = "";
                string clist = "";
                string head = "";
                bool v_flag = false;

                // true lets StreamReader pick the encoding from a byte order mark.
                using (StreamReader sr = new StreamReader(sfile, true))
                {
                    while (sr.Peek() > -1)
                    {
                        line = sr.ReadLine();
                        // A line starting with "**" is the duplicate banner; it and the next two
                        // lines are kept as the heading of the output.
                        if (line.StartsWith("**"))
                        {
                            head = line + System.Environment.NewLine + sr.ReadLine() + System.Environment.NewLine + sr.ReadLine() + System.Environment.NewLine;
                            line = sr.ReadLine();
                        }

                        // A "Record" line starts a new block and clears the collected header
                        // values.
                        if (line.StartsWith("Record"))
                        {
                            v_flag = false;
                            clist = "";
                            continue;
                        }

                        // Before "Errors", lines are header values such as the 001 and 245 lines.
                        if (v_flag == false && string.IsNullOrEmpty(line) == false && line.StartsWith("Record") == false && line.StartsWith("Error") == false)
                        {
                            clist += line + "\t";
                        }
                        else if (line.StartsWith("Error"))
                        {
                            v_flag = true;
                        }
                        else if (v_flag == true && string.IsNullOrEmpty(line) == false)
                        {
                            // warnings tab-indented each message; stripping the tabs lets
                            // identical messages from different records share one key.
                            line = line.TrimStart("\t".ToCharArray());
                            // For a message seen before, this record's header values are appended
                            // on a new line.
                            if (dupSets.ContainsKey(line))
                            {
                                dupSets[line] += System.Environment.NewLine + "\t" + clist;
                            }
                            else
                            {
                                dupSets.Add(line, "\t" + clist);
                            }
                        }

                    }

                }

                Dictionary<string, string>.KeyCollection keys = dupSets.Keys;
                string[] aKeys = new string[keys.Count];
                keys.CopyTo(aKeys, 0);
                // Keys are sorted with the default string comparison, so messages starting with
                // the same tag sit together.
                Array.Sort(aKeys);

                string tFile = System.IO.Path.GetTempFileName();
                using (StreamWriter sw = new StreamWriter(tFile, false))
                {
                    // head stays "" when the report had no duplicate banner, giving an empty first
                    // line.
                    sw.WriteLine(head);
                    foreach (string skey in aKeys)
                    {
                        sw.WriteLine(skey);
                        sw.WriteLine(dupSets[skey] + System.Environment.NewLine);
                    }
                }
                return tFile;
            }
            return "";
        }
    }
}
