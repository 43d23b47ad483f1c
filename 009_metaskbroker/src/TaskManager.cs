using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace me_taskbroker
{
    /// <summary>
    /// The broker's shared holder, which the task debugger names (using raven = globals); it
    /// holds nothing the callers read.
    /// </summary>
    public static class globals
    {
    }

    /// <summary>
    /// Runs a task: a list of steps, each a tab-split line as the task editor writes it
    /// ("ADD\t500\t\\\\$aNote\t100\t"), applied in order to a mnemonic file through meedit60.
    /// By default the records are processed RECORDS_TO_BUFFER at a time, every step over each
    /// batch; a task list marked #OVERRIDE# runs each step over the whole file instead.
    /// </summary>
    public class TaskManager
    {
        public const int RECORDS_TO_BUFFER = 100;

        /// <summary>Raised before each step (by file) or each batch of records (by record).</summary>
        public event ProcessedRecord StartedRecord;

        /// <summary>Raised after each step (by file) or each batch of records (by record).</summary>
        public event ProcessedRecord CompletedRecord;

        public string CurrentTaskProcess = "";
        public Encoding FileEncoding = new UTF8Encoding(false);
        public bool EnforceNormalization = false;
        public NormalizationForm UseNormalization = NormalizationForm.FormC;
        public bool MARC21Rules = true;
        public bool g880SpecialRules = true;
        public StreamWriter LogFileHandle = null;
        public bool OverrideBroker = false;
        public string LinkedDataRulesFilePath = "";
        public string AbbrevFile = "";
        public string AbbrevFieldFile = "";
        public string RemoveISBDFile = "";
        public string SmartCharactersFile = "";

        private string pSource = "";

        public bool ProcessByFile
        {
            get { return OverrideBroker; }
        }

        /// <summary>
        /// Applies every step to sSource. outFile receives the edited file, errorLog the results
        /// of each step (and each step that could not be run), recordCount the records processed.
        /// </summary>
        public bool RunTaskBroker(string sSource, ArrayList steps, ref string outFile, ref string errorLog, ref int recordCount)
        {
            recordCount = 0;
            outFile = "";
            if (!File.Exists(sSource) || steps == null || steps.Count == 0)
            {
                errorLog += "No task steps or source file to process.\n";
                return false;
            }

            pSource = sSource;
            var counts = new int[steps.Count];
            var unknown = new bool[steps.Count];
            string sOut = Path.GetTempFileName();

            if (ProcessByFile)
            {
                string current = sSource;
                recordCount = ReadRecords(sSource).Count;
                for (int i = 0; i < steps.Count; i++)
                {
                    string[] step = (string[])steps[i];
                    CurrentTaskProcess = step[0];
                    StartedRecord?.Invoke(this, EventArgs.Empty);
                    current = RunStep(current, step, ref counts[i], ref unknown[i]);
                    CompletedRecord?.Invoke(this, EventArgs.Empty);
                }

                File.Copy(current, sOut, true);
                if (current != sSource)
                    File.Delete(current);
            }
            else
            {
                List<string> records = ReadRecords(sSource);
                recordCount = records.Count;
                using (var writer = new StreamWriter(sOut, false, FileEncoding))
                {
                    for (int start = 0; start < records.Count; start += RECORDS_TO_BUFFER)
                    {
                        StartedRecord?.Invoke(this, EventArgs.Empty);
                        string current = Path.GetTempFileName();
                        File.WriteAllText(current, string.Join("", records.GetRange(start, Math.Min(RECORDS_TO_BUFFER, records.Count - start))), FileEncoding);
                        for (int i = 0; i < steps.Count; i++)
                        {
                            string[] step = (string[])steps[i];
                            CurrentTaskProcess = step[0];
                            current = RunStep(current, step, ref counts[i], ref unknown[i]);
                        }

                        writer.Write(File.ReadAllText(current, FileEncoding));
                        File.Delete(current);
                        CompletedRecord?.Invoke(this, EventArgs.Empty);
                    }
                }
            }

            for (int i = 0; i < steps.Count; i++)
            {
                string name = ((string[])steps[i])[0];
                if (unknown[i])
                    errorLog += "Task step " + (i + 1) + " (" + name + ") is not a task this broker can run and was skipped.\n\n";
                else if (!IsMarker(name))
                    errorLog += name + " Results: " + counts[i] + " modifications were made.\n\n";
            }

            CurrentTaskProcess = "";
            outFile = sOut;
            return true;
        }

        /// <summary>
        /// Records of a mnemonic file, each as its lines followed by a blank line.
        /// </summary>
        private List<string> ReadRecords(string sFile)
        {
            var records = new List<string>();
            var sb = new StringBuilder();
            foreach (string line in File.ReadAllLines(sFile, FileEncoding))
            {
                if (line.Trim().Length == 0)
                {
                    if (sb.Length > 0)
                        records.Add(sb.Append(Environment.NewLine).ToString());
                    sb.Clear();
                }
                else
                    sb.Append(line).Append(Environment.NewLine);
            }

            if (sb.Length > 0)
                records.Add(sb.Append(Environment.NewLine).ToString());
            return records;
        }

        // Included task lists are already expanded in place by the callers; loop and block
        // markers carry no edit of their own.
        private static bool IsMarker(string name)
        {
            return name.StartsWith("#") || name.Trim().ToUpper() == "TASK_LIST";
        }

        private static string Col(string[] step, int i)
        {
            return step.Length > i ? step[i] : "";
        }

        private static bool Flag(string[] step, int i)
        {
            bool b;
            return bool.TryParse(Col(step, i), out b) && b;
        }

        /// <summary>
        /// The smart character list as the editor reads it: "find TAB replace" lines, the first
        /// of a find wins; after a "#...regex" header the finds are patterns; a "#...basic"
        /// header ends the list.
        /// </summary>
        private static Hashtable LoadSmartCharacters(string sFile)
        {
            var ht = new Hashtable();
            string sType = "";
            foreach (string sLine in File.ReadAllLines(sFile, Encoding.UTF8))
            {
                if (sLine.Trim().Length == 0)
                    continue;
                if (sLine.StartsWith("#") && sLine.ToLower().IndexOf("basic") > -1)
                    break;
                if (sLine.StartsWith("#") && sLine.ToLower().IndexOf("regex") > -1)
                    sType = "#regex_";
                if (sLine.IndexOf("\t") > -1)
                {
                    string[] parts = sLine.Split('\t');
                    if (!ht.ContainsKey(sType + parts[0]))
                        ht.Add(sType + parts[0], parts[1]);
                }
            }

            return ht;
        }

        /// <summary>
        /// The ISBD punctuation rules as the editor reads them: "field TAB pattern TAB replacement"
        /// lines ("#" lines are comments), grouped by field in file order, every pattern a regex.
        /// </summary>
        private static Hashtable LoadISBDRules(string sFile)
        {
            var tbl = new Hashtable();
            foreach (string ln in File.ReadAllLines(sFile, Encoding.UTF8))
            {
                if (ln.Trim().Length == 0 || ln.StartsWith("#") || ln.IndexOf("\t") < 0)
                    continue;
                string[] chk = ln.Split('\t');
                var opt = new meedit60.meedit60.ISBD_Options();
                opt.IsRegEx = true;
                opt.spattern = chk[1];
                opt.sreplacement = chk[2];
                if (!tbl.ContainsKey(chk[0]))
                    tbl.Add(chk[0], new List<meedit60.meedit60.ISBD_Options>());
                ((List<meedit60.meedit60.ISBD_Options>)tbl[chk[0]]).Add(opt);
            }

            return tbl;
        }

        /// <summary>
        /// Runs one step over sFile and returns the file holding the result.
        /// </summary>
        private string RunStep(string sFile, string[] step, ref int count, ref bool unknown)
        {
            var objEdit = new meedit60.meedit60("");
            objEdit.FileEncoding = FileEncoding;
            objEdit.EnforceNormalization = EnforceNormalization;
            objEdit.UseNormalization = UseNormalization;
            objEdit.MARC21Rules = MARC21Rules;
            objEdit.g880SpecialRules = g880SpecialRules;
            objEdit.LogFileHandle = LogFileHandle;
            // A step's find and replace text is compared in the form the file is in: a file in
            // UseNormalization form (as the edits write it when normalization is enforced) gets
            // the step's text in that form too.
            if (File.ReadAllText(sFile, FileEncoding).IsNormalized(UseNormalization))
                step = Array.ConvertAll(step, s => s.Normalize(UseNormalization));

            string name = step[0].Trim().ToUpper();
            string field = Col(step, 1);
            string result = "";
            int n = 0;
            int num;
            switch (name)
            {
                case "ADD":
                    {
                        // ADD  field  data  mode  [find]
                        string cmd = "=" + field + "  " + Col(step, 2);
                        int.TryParse(Col(step, 3), out num);
                        if (Col(step, 4).Trim().Length > 0)
                            result = objEdit.AddField(ref sFile, ref cmd, num, Col(step, 4), ref n, true);
                        else
                            result = objEdit.AddField(ref sFile, ref cmd, num, ref n);
                        break;
                    }
                case "DELETE":
                    {
                        // DELETE  field  find  compare  dedup  removeifnot  batch  byposition  invalidchars
                        string cmd = "=" + field;
                        string find = Col(step, 2);
                        int.TryParse(Col(step, 3), out num);
                        if (Flag(step, 6))
                            result = objEdit.DeleteFieldBatch(ref sFile, ref cmd, ref find, num, ref n);
                        else
                            result = objEdit.DeleteField(ref sFile, ref cmd, ref find, num, Flag(step, 4), Flag(step, 5), Flag(step, 7), Flag(step, 8), ref n, true);
                        break;
                    }
                case "EDITFIELD":
                    {
                        // EDITFIELD  field  find  mode  replace  position (control fields and LDR)
                        string find = Col(step, 2);
                        string replace = Col(step, 4);
                        int.TryParse(Col(step, 3), out num);
                        int tag;
                        if (field.ToLower() == "ldr" || (int.TryParse(field, out tag) && tag < 10))
                            field += "|" + Col(step, 5);
                        result = objEdit.Edit_Field(ref sFile, ref field, ref find, ref replace, num, ref n, true);
                        break;
                    }
                case "SUBFIELD_EDIT":
                    {
                        // SUBFIELD_EDIT  field  subfield  find  replace  mode|compare
                        string[] modes = Col(step, 5).Split('|');
                        int[] opts = new int[2];
                        int.TryParse(modes[0], out opts[0]);
                        if (modes.Length > 1)
                            int.TryParse(modes[1], out opts[1]);
                        string[] args = new string[] { "=" + field, Col(step, 2).Replace("$", ""), Col(step, 3), Col(step, 4) };
                        if (opts[1] == Convert.ToInt32(meedit60.meedit60.TextCompare.RegularExpression) ||
                            opts[1] == Convert.ToInt32(meedit60.meedit60.TextCompare.RegularExpressionPreserveSubfieldCode))
                            args[3] = objEdit.fixRegEx(args[3]);

                        int tag;
                        if (opts[0] == 103)
                            result = objEdit.Advanced_Edit(ref sFile, ref args, ref opts, ref n);
                        else if (field.ToLower() == "ldr" || (int.TryParse(field, out tag) && tag < 10))
                            result = objEdit.Edit_ControlField(ref sFile, ref args, ref n);
                        else
                            result = objEdit.Edit_Subfield(ref sFile, ref args, ref opts, ref n);
                        break;
                    }
                case "SUBFIELD_REMOVE":
                    {
                        // SUBFIELD_REMOVE  field  subfield  find  mode|compare (mode 9: remove repeats)
                        string[] modes = Col(step, 4).Split('|');
                        int[] opts = new int[3];
                        int.TryParse(modes[0], out opts[0]);
                        if (modes.Length > 1)
                            int.TryParse(modes[1], out opts[1]);
                        if (opts[0] == 9)
                        {
                            opts[0] = 107;
                            opts[2] = 1;
                        }

                        string[] args = new string[] { "=" + field, Col(step, 2), Col(step, 3), "  " };
                        if (opts[0] == 107 || opts[0] == 109)
                            result = objEdit.Remove_Subfield(ref sFile, ref args, ref opts, ref n);
                        else
                            result = objEdit.Remove_Subfield_Text(ref sFile, ref args, ref opts, ref n);
                        break;
                    }
                case "REPLACE":
                    {
                        // REPLACE  find  replace  compare  qualifier  qualifier-compare  list-files
                        string find = Col(step, 1);
                        string replace = Col(step, 2);
                        string qualifier = Col(step, 4);
                        int regexOptions;
                        int.TryParse(Col(step, 3), out num);
                        int.TryParse(Col(step, 5), out regexOptions);
                        if (Flag(step, 6))
                            result = objEdit.Replace_Special_Batch(ref sFile, ref find, ref replace, num, ref qualifier, regexOptions, ref n, true);
                        else
                        {
                            if (num == Convert.ToInt32(meedit60.meedit60.TextCompare.RegEx))
                                replace = objEdit.fixRegEx(replace);
                            result = objEdit.Replace_Special(ref sFile, ref find, ref replace, num, ref qualifier, regexOptions, ref n, true);
                        }
                        break;
                    }
                case "COPY":
                    {
                        // COPY  source  destination  delete  find  subfield  regex  move-spec
                        bool regex = Col(step, 6).ToLower() == "true";
                        string[] args = new string[] { "=" + field, "=" + Col(step, 2), Col(step, 3), regex ? "true" : "false", regex ? Col(step, 5) : "", Col(step, 7) };
                        string find = Col(step, 4);
                        result = objEdit.Copy_Fields(ref sFile, ref args, ref find, ref n, true);
                        break;
                    }
                case "INDICATOR":
                    {
                        // INDICATOR  field  indicator  find  replace
                        string[] args = new string[] { "=" + field, Col(step, 2), Col(step, 3), Col(step, 4) };
                        result = objEdit.Change_Indicators(ref sFile, ref args, ref n, true);
                        break;
                    }
                case "SWAP":
                    {
                        // SWAP  field  ind  subfields  find  to-field  to-ind  to-subfields  copy  add|override
                        //       sort  to-find  once-per-record  regex  match-all
                        string[] source = new string[] { field, Col(step, 2), Col(step, 3), Col(step, 4), Col(step, 14) };
                        if (source[1].Length == 0)
                            source[1] = "**";
                        string[] target = new string[] { Col(step, 5), Col(step, 6), Col(step, 7), Col(step, 11), (Col(step, 13) == "1").ToString() };
                        if (target[1].Length == 0)
                            target[1] = source[1];
                        if (target[2].Length == 0)
                            target[2] = source[2];
                        int[] opts = new int[4];
                        int.TryParse(Col(step, 8), out opts[0]);
                        int.TryParse(Col(step, 9), out opts[1]);
                        int.TryParse(Col(step, 10), out opts[2]);
                        int.TryParse(Col(step, 12), out opts[3]);
                        result = objEdit.Swap_Fields(ref sFile, ref source, ref target, ref opts, ref n);
                        break;
                    }
                case "SORTBY":
                    {
                        // SORTBY  0XX | ALL  880sort  880sortinfile | TITLE  tag | AUTHOR  tag  title-tag | CALLNO  tag | NUMBER  tag
                        switch (field.Trim().ToUpper())
                        {
                            case "0XX":
                                result = objEdit.Sort0xxFields(ref sFile, true);
                                break;
                            case "ALL":
                                result = objEdit.SortFields(ref sFile, Flag(step, 2), Flag(step, 3), true);
                                break;
                            case "TITLE":
                                result = objEdit.SortByTitle(ref sFile, Col(step, 2), true, false);
                                break;
                            case "AUTHOR":
                                result = objEdit.SortByAuthor(ref sFile, Col(step, 2), Col(step, 3));
                                break;
                            case "CALLNO":
                                result = objEdit.SortByCall(ref sFile, Col(step, 2));
                                break;
                            case "NUMBER":
                                result = objEdit.SortByControlNumber(ref sFile, Col(step, 2));
                                break;
                        }
                        break;
                    }
                case "LOWERCASE":
                case "UPPERCASE":
                case "TITLECASE":
                case "INITIALCASE":
                case "INITIALCHARACTERCASE":
                    {
                        // LOWERCASE  245$a : a regular-expression subfield edit, as the editor runs it.
                        string[] list = field.Split('$');
                        if (list.Length < 2)
                            return sFile;
                        string find = "(.)(.*)", replace = "$1lcase($+)";
                        if (name == "UPPERCASE")
                            replace = "$1ucase($+)";
                        else if (name == "TITLECASE")
                            replace = "$1titlecase($2)";
                        else if (name == "INITIALCASE")
                        {
                            find = "(.)(.)(.*)";
                            replace = "$1ucase($2)lcase($3)";
                        }
                        else if (name == "INITIALCHARACTERCASE")
                        {
                            find = "(^.)(.)";
                            replace = "$1ucase($2)";
                        }
                        field = list[0];
                        step = new string[] { name, field, list[1], find, replace, "0|" + Convert.ToInt32(meedit60.meedit60.TextCompare.RegularExpression) };
                        goto case "SUBFIELD_EDIT";
                    }
                case "CLEANSMARTCHARACTERS":
                    {
                        bool changed;
                        int records;
                        result = objEdit.CleanSmartCharaters(sFile, LoadSmartCharacters(SmartCharactersFile), out changed, out records);
                        if (changed)
                            n = records;
                        break;
                    }
                case "REMOVEISBD":
                case "CLEANISBDCHARACTERS": // the record editor's ISBD clean-up, recorded from a task
                    {
                        bool changed = false;
                        result = objEdit.CleanISBDCharaters(sFile, LoadISBDRules(RemoveISBDFile), ref changed, ref n, true);
                        break;
                    }
                case "CONVERTTODECIMAL":
                    result = objEdit.ConvertToDecimalDegrees(sFile, field, ref n, true);
                    break;
                case "REMOVEBLANKLINES":
                    result = objEdit.RemoveBlankLines(ref sFile, ref n);
                    break;
                case "LIMITFIELDS":
                    {
                        // LIMITFIELDS  945=100
                        string[] limit = field.Split('=');
                        bool changed = false;
                        if (limit.Length > 1 && int.TryParse(limit[1], out num))
                            result = objEdit.LimitFields(sFile, limit[0], num, ref changed, ref n, true);
                        break;
                    }
                case "REPLACEHTMLENTITIES":
                    {
                        bool ok = false;
                        result = objEdit.ReplaceNRCNotations(sFile, ref ok, ref n, true);
                        break;
                    }
                case "SET005":
                    {
                        bool modified = false;
                        result = objEdit.Update005(sFile, ref modified, field);
                        break;
                    }
                case "LCCUTTER":
                case "SANBORNCUTTER":
                    {
                        // LCCUTTER  call-field  title(0/1)  type(0/1)  field  instring
                        var type = name == "LCCUTTER" ? meedit60.meedit60.CutterTypes.LC : meedit60.meedit60.CutterTypes.Sanborn3;
                        string option = Col(step, 4);
                        var options = new Hashtable();
                        if (option.Length > 0)
                        {
                            options["FIELD"] = option;
                            options["INSTRING"] = Col(step, 5);
                        }
                        result = objEdit.GenerateCutter(ref sFile, field, Col(step, 2) == "1", type, options);
                        break;
                    }
                case "LINKEDDATA":
                    {
                        // LINKEDDATA  lcid  autosubject  viaf  oclcworkid  oclc-field  3xx  profile (1/0 flags);
                        // BuildLinks reads the name, subject and 3xx options; the profile is the one the
                        // caller set in LinkedDataRulesFilePath.
                        var options = new Hashtable();
                        if (Col(step, 1) == "1") options["LCID"] = true;
                        if (Col(step, 2) == "1") options["AUTOSUBJECT"] = true;
                        if (Col(step, 6) == "1") options["F3xx"] = true;
                        if (File.Exists(LinkedDataRulesFilePath)) options["RULESFILE"] = LinkedDataRulesFilePath;
                        result = objEdit.BuildLinks(sFile, Path.GetTempFileName(), options, true);
                        break;
                    }
                default:
                    // BUILDNEWFIELD and RDAHELPER have no edit in meedit60.
                    unknown = !IsMarker(step[0]);
                    return sFile;
            }

            count += n;
            if (string.IsNullOrEmpty(result) || result == sFile)
                return sFile;
            // Each step works on the previous step's temp file, which is no longer needed.
            if (sFile != pSource)
                File.Delete(sFile);
            return result;
        }
    }
}
