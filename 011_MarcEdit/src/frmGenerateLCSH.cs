/*
 * Adds subject headings to a file of bibliographic records by looking up each record's call number
 * and title in a remote catalog. The Process handler turns binary MARC input into mnemonic text
 * and walks it line by line. For each blank-line-delimited record that carries an 050, 090 or 099
 * call number, it asks GetSubjects for candidate 650/651 lines. These come from WorldCat through
 * the OCLC search API, whose SRU XML ParseSRU and ProcessSRUText turn into mnemonic text, or from
 * a Library of Congress Z39.50 search. ExtractSubjects tallies repeats in subject_count,
 * AddSubjects picks headings by those tallies and splices them into the record, and the rewritten
 * file is finally compiled to MARC or copied to the destination.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace MarcEdit
{
    public class frmGenerateLCSH : Form
    {
        private IContainer components;
        private Thread pThread;

        /// <summary>
        /// Count of records seen in the current run, shown in the status label; reset at the start
        /// of each Process click.
        /// </summary>
        private int processed = 0;

        /// <summary>
        /// Running total of heading lines spliced in by AddSubjects, reported once the run ends.
        /// </summary>
        private int inserted = 0;

        private bool pbringtofront = false;

        private bool bendthread = false;

        /// <summary>
        /// Set from the integration settings in the Load handler; when true, and the override box
        /// is unchecked, lookups go to WorldCat instead of the Library of Congress.
        /// </summary>
        private bool bUseOCLC = false;

        /// <summary>
        /// Maps each retrieved 650/651 line to the number of retrieved records it appeared in. It
        /// is cleared per record by GetSubjects, filled by ExtractSubjects, re-keyed by the Process
        /// handler and sorted and read by AddSubjects, so those calls must run in that order for
        /// each record.
        /// </summary>
        private Dictionary<string, int> subject_count = new Dictionary<string, int>();

        private Button cmd_Close;

        private Button button1;

        private Label label1;

        private Label label2;

        private TextBox txt_Source;

        private TextBox txtDest;

        private Label label3;

        private PictureBox cmdOpen;

        private PictureBox cmdSave;

        private PictureBox pictureBox1;

        private Label lbStatus;

        private CheckBox ckAddSubject;

        private CheckBox ckOverride;

        private CheckBox ckfast;
        /// <summary>
        /// SizeLabels runs here and again in the Load handler, after that handler may have made the
        /// two OCLC checkboxes visible.
        /// </summary>
        public frmGenerateLCSH()
        {
            this.InitializeComponent();
            cglobal.mglobal.SizeLabels(this, false);
        }

        private void cmd_Close_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Runs the whole job on the UI thread, keeping the window responsive by calling
        /// Application.DoEvents as each record starts.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.inserted = 0;
            this.processed = 0;
            string sSource = this.txt_Source.Text;
            string sDest = this.txtDest.Text;
            // A source path that does not exist gets the same blank-source message as an empty
            // one.
            if (string.IsNullOrEmpty(sSource) || System.IO.File.Exists(sSource) == false)
            {
                cglobal.mglobal.RaiseError("Source File cannot be left blank.");
                return;
            }

            if (string.IsNullOrEmpty(sDest))
            {
                cglobal.mglobal.RaiseError("Destination file cannot be left blank.");
                return;
            }

            mengine60.mengine60 breaker = cglobal.mglobal.CreateMARCEngine();
            string sMnemonicTemp = "";
            string sOutputTemp = cglobal.mglobal.GenerateTempFile("");
            // Binary MARC is first broken into mnemonic text in a temp file, because the loop
            // below reads one field per line in "=TAG" form.
            if (cglobal.mglobal.IsMARC(sSource))
            {
                sMnemonicTemp = cglobal.mglobal.GenerateTempFile("");
                int iStatus = 0;
                if (breaker.ReadMarc(ref sSource, ref sMnemonicTemp, ref iStatus) == -1)
                {
                    cglobal.mglobal.RaiseError("Error processing MARC file...stopping");
                    return;
                }

                sSource = sMnemonicTemp;
            }

            // Both streams use code page 1252, so each byte of the mnemonic file maps to exactly
            // one character and is written back unchanged.
            StreamReader reader = new StreamReader(sSource, Encoding.GetEncoding(1252), false);
            StreamWriter writer = new StreamWriter(sOutputTemp, false, Encoding.GetEncoding(1252));
            mengine60.mengine60 converter = cglobal.mglobal.CreateMARCEngine();
            string sRecord = "";
            string sLine = "";
            string sCallNumber = "";
            string sTitle = "";
            while (reader.Peek() > -1)
            {
                sLine = reader.ReadLine();
                // A blank line ends a record, and so does the file's last line, which is added to
                // the record first if it is not blank. Records without a call number are written
                // back unchanged.
                if (sLine.Trim().Length == 0 || reader.Peek() == -1)
                {
                    if (sLine.Trim().Length != 0)
                    {
                        sRecord = sRecord + sLine + Environment.NewLine;
                    }

                    if (!string.IsNullOrEmpty(sRecord) && !string.IsNullOrEmpty(sCallNumber))
                    {
                        string[] subjects = GetSubjects(sCallNumber, sTitle);
                        if (subjects != null && subjects.Length != 0)
                        {
                            byte[] bytes = Encoding.GetEncoding(1252).GetBytes(sRecord);
                            // If the record's bytes are not recognized as UTF-8, each heading is
                            // passed through ConvertUTF8String. Its subject_count entry is moved
                            // to the converted key so that AddSubjects can still find its tally.
                            if (converter.RecognizeUTF8(bytes) != 1)
                            {
                                for (int i = 0; i < subjects.Length; i++)
                                {
                                    if (this.subject_count.ContainsKey(subjects[i]))
                                    {
                                        int value = this.subject_count[subjects[i]];
                                        this.subject_count.Remove(subjects[i]);
                                        this.subject_count.Add(converter.ConvertUTF8String(subjects[i]), value);
                                    }

                                    subjects[i] = converter.ConvertUTF8String(subjects[i]);
                                }
                            }

                            sRecord = AddSubjects(sRecord, subjects);
                        }
                    }

                    // WriteLine plus the extra NewLine leaves the blank separator line between
                    // records in the output.
                    writer.WriteLine(sRecord + Environment.NewLine);
                    sCallNumber = "";
                    sTitle = "";
                    sRecord = "";
                    continue;
                }

                if (sLine.StartsWith("=000") || sLine.ToLower().StartsWith("=ldr"))
                {
                    this.processed++;
                    lbStatus.Text = "Processing Record...." + this.processed;
                    Application.DoEvents();
                }

                // Only the first $a of the call number field is kept, with "|" appended, and a
                // later 050/090/099 in the same record replaces an earlier one. For "=050
                // \\0$aQA76.73$bC6" the value is "QA76.73|", and GetSubjects later splits on "|"
                // and skips empty pieces.
                if (sLine.StartsWith("=050") || sLine.StartsWith("=090") || sLine.StartsWith("=099"))
                {
                    string[] subfields = sLine.Split("$".ToCharArray());
                    if (subfields.Length >= 2 && subfields[1].StartsWith("a"))
                    {
                        sCallNumber = subfields[1].Substring(1) + "|";
                    }
                }

                // The title $a is trimmed of edge punctuation and spaces, so "$aThe history of
                // Rome /" becomes "The history of Rome".
                if (sLine.StartsWith("=245") || sLine.StartsWith("=240"))
                {
                    string[] subfields = sLine.Split("$".ToCharArray());
                    if (subfields.Length >= 2 && subfields[1].StartsWith("a"))
                    {
                        sTitle = subfields[1].Substring(1).Trim(",;[]{}./:\\ ".ToCharArray());
                    }
                }

                if (sLine.StartsWith("=650") || sLine.StartsWith("=651"))
                {
                    _ = ckAddSubject.Checked;
                }

                sRecord = sRecord + sLine + Environment.NewLine;
            }

            reader.Close();
            writer.Close();
            // An .mrc destination is compiled from the mnemonic temp file; any other extension
            // receives the mnemonic text as is.
            if (sDest.ToLower().EndsWith(".mrc"))
            {
                int iStatus = 0;
                converter.ReadMnemonic(ref sOutputTemp, ref sDest, ref iStatus);
            }
            else
            {
                File.Copy(sOutputTemp, sDest, true);
            }

            // Temp-file cleanup ignores any error, so a locked or missing file does not stop the
            // status update.
            try
            {
                if (!string.IsNullOrEmpty(sOutputTemp) && File.Exists(sOutputTemp))
                {
                    File.Delete(sOutputTemp);
                }
            }
            catch
            {
            }

            try
            {
                if (!string.IsNullOrEmpty(sMnemonicTemp) && File.Exists(sMnemonicTemp))
                {
                    File.Delete(sMnemonicTemp);
                }
            }
            catch
            {
            }

            try
            {
                if (!string.IsNullOrEmpty(sOutputTemp) && File.Exists(sOutputTemp))
                {
                    File.Delete(sOutputTemp);
                }
            }
            catch
            {
            }

            lbStatus.Text = "Processed Completed...A total of " + this.inserted + " subject have been inserted.";
        }


        /// <summary>
        /// Returns null rather than an empty array when nothing was found, and the caller checks
        /// for both. Clearing subject_count first keeps tallies from one record out of the next.
        /// </summary>
        private string[] GetSubjects(string sCallNumber, string sTitle = "")
        {
            List<string> list = new List<string>();
            this.subject_count.Clear();
            if (this.bUseOCLC && !this.ckOverride.Checked)
            {
                list = this.GetSubjectsFromWorldCat(sCallNumber, sTitle);
            }
            else
            {
                list = this.GetSubjectsFromLC(sCallNumber, sTitle);
            }

            if (list.Count == 0)
            {
                return null;
            }

            return list.ToArray();
        }

        /// <summary>
        /// Each non-empty piece of the "|"-separated call number string is searched in turn, and
        /// all headings accumulate in one list. Any exception ends the loop quietly and returns
        /// what was gathered so far.
        /// </summary>
        private List<string> GetSubjectsFromWorldCat(string sCallNumber, string sTitle = "")
        {
            List<string> subjects = new List<string>();
            string[] callNumbers = sCallNumber.Split("|".ToCharArray());
            mengine60.mengine60 val = cglobal.mglobal.CreateMARCEngine();
            try
            {
                foreach (string callNumber in callNumbers)
                {
                    if (!string.IsNullOrEmpty(callNumber))
                    {
                        string sMARC = this.GetOCLCRecords(callNumber, sTitle);
                        this.ExtractSubjects(sMARC, ref subjects);
                    }
                } 
            }
            catch (Exception)
            {
            }

            return subjects;
        }

        /// <summary>
        /// Uses the metadata key from the current OCLC profile. With a title, the search pairs the
        /// call number term and the title term with "and". Results are sorted by relevance and
        /// limited to four, and the SRU response is flattened to mnemonic text by ParseSRU.
        /// </summary>
        private string GetOCLCRecords(string cs, string stitle = "")
        {
            oclc_api.oclc_api_search search = new oclc_api.oclc_api_search(cglobal.mglobal.LoadOCLCCurrentProfile("").metadata_key);
            ArrayList termList = new ArrayList();
            ArrayList typeList = new ArrayList();
            string boolean = "";
            termList.Add(cs);
            typeList.Add(oclc_api.oclc_api_search.Query_Type.gr_srw_lcs_any_creator);
            if (!string.IsNullOrEmpty(stitle))
            {
                termList.Add(stitle);
                typeList.Add(oclc_api.oclc_api_search.Query_Type.gr_srw_lcs_title_first_http___www_loc_gov_zing_srw_indexes_title_);
                boolean = "and";
            }

            string[] terms = new string[termList.Count];
            oclc_api.oclc_api_search.Query_Type[] types = new oclc_api.oclc_api_search.Query_Type[typeList.Count];
            termList.CopyTo(terms);
            typeList.CopyTo(types);
            string extraParameters = "&sortKeys=relevance,Date,0&maxrecords=4";
            string sResult = search.SearchWorldCatMulti(terms, types, boolean, extraParameters);
            return this.ParseSRU(sResult);
        }

        private List<string> GetSubjectsFromLC(string sCallNumber, string sTitle = "")
        {
            List<string> subjects = new List<string>();
            string[] callNumbers = sCallNumber.Split("|".ToCharArray());
            mengine60.mengine60 myEngine = cglobal.mglobal.CreateMARCEngine();
            string titleTerms = "";
            string andOperators = "";
            if (!string.IsNullOrEmpty(sTitle))
            {
                string[] titleWords = sTitle.Split(" ".ToCharArray());
                foreach (string value in titleWords)
                {
                    // Words are stripped of quotes and brackets and lowercased before the
                    // stop-word check, so "(The" is dropped like "the".
                    string word = value.Trim("\".:;,/\\[]{}()".ToCharArray()).ToLower();
                    switch (word)
                    {
                        case "and":
                        case "are":
                        case "but":
                        case "not":
                        case "for":
                        case "has":
                        case "its":
                        case "the":
                        case "was":
                        case "of":
                        case "or":
                        case "an":
                        case "in":
                        case "on":
                        case "as":
                        case "is":
                        case "at":
                        case "it":
                        case "be":
                        case "he":
                        case "by":
                        case "to":
                        case "with":
                        case "from":
                        case "that":
                        case "were":
                        case "will":
                        case "a":
                            break;
                        default:
                            titleTerms = titleTerms + "@attr 1=1016 \"" + word + "\" ";
                            andOperators += "@and ";
                            break;
                    }
                }

                // The leading space separates the title terms from the call number term they are
                // appended to.
                if (titleTerms.Length > 0)
                {
                    titleTerms = " " + titleTerms.TrimEnd();
                }
            }

            // Any failure in connecting or searching lands in the outer catch, and the headings
            // found before it are still returned.
            try
            {
                ulong recordCount = 4;
                Zoom.Net.YazSharp.Connection connection = new Zoom.Net.YazSharp.Connection("lx2.loc.gov", 210);
                connection.DatabaseName = "LCDB";
                connection.Options["charset"] = "UTF-8";
                connection.Options["preferredRecordSyntax"] = "marc21";
                connection.Options["count"] = recordCount.ToString();
                Zoom.Net.IQuery query = default;
                Zoom.Net.IResultSet results = default;
                foreach (string callNumber in callNumbers)
                {
                    if (string.IsNullOrEmpty(callNumber))
                    {
                        continue;
                    }

                    StringBuilder sb = new StringBuilder();
                    sb.Append(andOperators + "@attr 1=16 \"" + callNumber + "\"" + titleTerms);
                    query = new Zoom.Net.YazSharp.PrefixQuery(sb.ToString());
                    results = null;
                    try
                    {
                        results = connection.Search(query);
                    }
                    catch
                    {
                    }

                    // At most four records are read per call number. Five or more hits cap toRead
                    // at four, while fewer hits read all of them.
                    uint hits = (uint)results.Count;
                    if (hits > 5)
                    {
                        hits = 4u;
                    }

                    int toRead = 4;
                    int hitCount = (int)hits;
                    if (hitCount < toRead)
                    {
                        toRead = hitCount;
                    }

                    for (int j = 0; j < toRead; j++)
                    {
                        Zoom.Net.IRecord record = null;
                        try
                        {
                            record = results[j];
                        }
                        catch
                        {
                        }

                        byte[] content = record.Content;
                        string recordText = "";
                        try
                        {
                            // Each record is decoded as UTF-8 first and decoded again with code
                            // page 1252 when IsUTF8 rejects the bytes. MarcBreak then turns it
                            // into mnemonic lines for ExtractSubjects.
                            recordText = Encoding.UTF8.GetString(content);
                        }
                        catch
                        {
                        }

                        if (!cglobal.mglobal.IsUTF8(content))
                        {
                            try
                            {
                                recordText = Encoding.GetEncoding(1252).GetString(content);
                            }
                            catch
                            {
                            }
                        }

                        string sMARC = "";
                        int iRecordCount = 0;
                        sMARC = myEngine.MarcBreak(recordText, 2, ref iRecordCount);
                        this.ExtractSubjects(sMARC, ref subjects);
                    }
                }
            }
            catch (Exception)
            {
            }

            return subjects;
        }

        /// <summary>
        /// Scans mnemonic text for 650 and 651 lines. Unless the FAST box is checked, lines
        /// containing "fast" in any case are ignored.
        /// </summary>
        private void ExtractSubjects(string sMARC, ref List<string> returned_subjects)
        {
            sMARC = sMARC.Replace(Environment.NewLine, "\n");
            string[] lines = sMARC.Split("\n".ToCharArray());
            foreach (string line in lines)
            {
                if (line.Trim().Length <= 0)
                {
                    continue;
                }

                // Because ckfast stays hidden and unchecked when the OCLC integration is off, LC
                // lookups never keep lines naming fast.
                if ((line.StartsWith("=650") || line.StartsWith("=651")) && (this.ckfast.Checked || line.ToLower().IndexOf("fast") <= -1))
                {
                    if (!returned_subjects.Contains(line))
                    {
                        // A line new to the list is kept only if its second indicator, the
                        // character three past the tag in the mnemonic layout "=650  \\0$a...", is
                        // 0, or if it names fast. A kept line starts with a tally of 1.
                        if (Regex.IsMatch(line, "=65[01].{3}0") || line.ToLower().IndexOf("fast") > -1)
                        {
                            if (this.subject_count.ContainsKey(line))
                            {
                                this.subject_count[line]++;
                            }
                            else
                            {
                                this.subject_count.Add(line, 1);
                                returned_subjects.Add(line);
                            }
                        }
                    }
                    else if (this.subject_count.ContainsKey(line))
                    {
                        this.subject_count[line]++;
                    }
                    else
                    {
                        returned_subjects.Add(line);
                        this.subject_count.Add(line, 1);
                    }
                }
            }
        }

        /// <summary>
        /// A setting of "0" or a missing setting keeps lookups on the Library of Congress. Any
        /// other value turns on WorldCat and shows the override and FAST checkboxes.
        /// </summary>
        private void frmGenerateLCSH_Load(object sender, EventArgs e)
        {
            string Value = "0";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "IsValidate", "0", ref Value);
            if (Value == "0")
            {
                this.bUseOCLC = false;
            }
            else
            {
                this.bUseOCLC = true;
                this.ckOverride.Visible = true;
                this.ckfast.Visible = true;
            }

            cglobal.mglobal.SizeLabels(this, false);
        }

        /// <summary>
        /// The folder of the chosen file is saved as the starting folder for the next Open dialog.
        /// </summary>
        private void cmdOpen_Click(object sender, EventArgs e)
        {
            string text = "";
            string Value = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref Value);
            text = cglobal.mglobal.OpenFile(Value, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrk", "Open File for processing");
            this.txt_Source.Text = text;
            if (!string.IsNullOrEmpty(text))
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", System.IO.Path.GetDirectoryName(text));
            }
        }

        /// <summary>
        /// Like the Open handler, remembers the chosen folder under the "save" setting; the default
        /// extension offered is .mrc.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            string str = "";
            string Value = "";
            bool flag = this.txt_Source.Text.ToLower().EndsWith(".mrc");
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref Value);
            str = cglobal.mglobal.SaveFile(Value, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrc", "Save File for processing");
            this.txtDest.Text = str;
            if (!string.IsNullOrEmpty(str))
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", System.IO.Path.GetDirectoryName(str));
            }
        }

        /// <summary>
        /// Chooses which headings to insert by their tallies. If the most frequent heading was seen
        /// only once, every heading is eligible. Otherwise only headings seen more than once
        /// qualify. The counters are checked before they are incremented, so in the first case up
        /// to five 650s, five 651s and five FAST lines are taken, and in the second up to four 650s
        /// and four 651s. FAST lines share one counter across both tags.
        /// </summary>
        private string AddSubjects(string sMARC, string[] sSubjects)
        {
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            List<string> list = new List<string>();
            // Sorting descending puts the largest tally first, so its key decides the case. The
            // caller only gets here with a non-empty subject list, and every listed heading has a
            // tally, so First has an entry to return.
            subject_count = subject_count.OrderByDescending((KeyValuePair<string, int> x) => x.Value).ToDictionary((KeyValuePair<string, int> x) => x.Key, (KeyValuePair<string, int> x) => x.Value);
            string key = subject_count.Keys.First();
            if (subject_count[key] == 1)
            {
                string[] array = sSubjects;
                for (int i = 0; i < array.Length; i++)
                {
                    string text2 = array[i];
                    if (text2.StartsWith("=650"))
                    {
                        if (text2.IndexOf("fast") > -1 && num3 <= 4)
                        {
                            list.Add(text2);
                            num3++;
                        }
                        else if (num <= 4)
                        {
                            list.Add(text2);
                            num++;
                        }
                    }
                    else if (text2.StartsWith("=651"))
                    {
                        if (text2.IndexOf("fast") > -1 && num3 <= 4)
                        {
                            list.Add(text2);
                            num3++;
                        }
                        else if (num2 <= 4)
                        {
                            list.Add(text2);
                            num2++;
                        }
                    }
                }
            }
            else
            {
                string[] array = sSubjects;
                for (int i = 0; i < array.Length; i++)
                {
                    string text2 = array[i];
                    // Example: tallies {A:3, B:1, C:2} keep A and C and skip B, in the order the
                    // headings arrived.
                    if (subject_count.ContainsKey(text2) && subject_count[text2] > 1)
                    {
                        if (text2.StartsWith("=650"))
                        {
                            if (text2.IndexOf("fast") > -1 && num3 <= 4)
                            {
                                list.Add(text2);
                                num3++;
                            }
                            else if (num <= 3)
                            {
                                list.Add(text2);
                                num++;
                            }
                        }
                        else if (text2.StartsWith("=651"))
                        {
                            if (text2.IndexOf("fast") > -1 && num3 <= 4)
                            {
                                list.Add(text2);
                                num3++;
                            }
                            else if (num2 <= 3)
                            {
                                list.Add(text2);
                                num2++;
                            }
                        }
                    }
                }
            }

            inserted += list.Count;
            // The chosen lines are joined and end with a newline so they form whole fields when
            // inserted.
            string value = string.Join(Environment.NewLine, list.ToArray()) + Environment.NewLine;
            // Placement in the record: before the first occurrence of "=7", else after the line
            // holding the last "=5", else at the end. A record with 500 and 700 fields gets the
            // headings just before the 700.
            int num4 = sMARC.IndexOf("=7");
            int num5 = sMARC.LastIndexOf("=5");
            if (num4 > -1)
            {
                sMARC = sMARC.Insert(num4, value);
            }
            else if (num5 > -1)
            {
                sMARC = sMARC.Insert(sMARC.IndexOf(Environment.NewLine, num5) + Environment.NewLine.Length, value);
            }
            else
            {
                sMARC += value;
            }

            return sMARC;
        }

        /// <summary>
        /// Reads the SRU response, collecting the inner XML of each recordData element and the
        /// numberOfRecords value. A numeric count of zero or less returns an empty string.
        /// </summary>
        private string ParseSRU(string xml)
        {
            string text = "0";
            ArrayList arrayList = new System.Collections.ArrayList();
            System.Xml.XmlTextReader val = new System.Xml.XmlTextReader(xml, System.Xml.XmlNodeType.Document, null);
            // With no resolver set, the reader does not fetch external resources named in the
            // response.
            val.XmlResolver = null;
            while (val.Read())
            {
                if (val.NodeType != System.Xml.XmlNodeType.Element)
                {
                    continue;
                }

                if (val.Name.IndexOf("numberOfRecords") > -1)
                {
                    text = val.ReadString();
                }

                if (val.Name.IndexOf("recordData") > -1)
                {
                    arrayList.Add(val.ReadInnerXml());
                }

                if (val.Name.IndexOf("recordPosition") > -1)
                {
                    val.ReadString();
                }
            }

            val.Close();
            if (cglobal.mglobal.IsNumeric(text, "") == true && Convert.ToInt32(text) <= 0)
            {
                return "";
            }

            string text2 = "";
            // Up to eight records are converted, taken from the start of the collected list, and
            // their mnemonic texts are joined into one string for ExtractSubjects.
            var choose_from = 8;
            int count = arrayList.Count;

            if (count < choose_from)
            {
                choose_from = count;
            }

            List<int> vals = BuildRandom(0, count, choose_from);
            string text3 = "";
            for (int i = 0; i < choose_from; i++)
            {
                text3 = ProcessSRUText((string)arrayList[i], false);
                text2 += text3;
            }

            return text2;
        }

        /// <summary>
        /// Wraps one MARCXML record in a marc:collection root and writes it to a temp file.
        /// ReadMARCXMLtoMARC converts it to binary MARC in a second temp file. Unless IsMARC is
        /// set, ReadMarc then breaks that back into mnemonic text in the first file, which is read
        /// with code page 1252. Both temp files are deleted, and a failed conversion returns an
        /// empty string.
        /// </summary>
        private string ProcessSRUText(string v, bool IsMARC = false)
        {
            string text = cglobal.mglobal.GenerateTempFile("");
            string text2 = cglobal.mglobal.GenerateTempFile("");
            string text3 = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>\n<marc:collection xmlns:marc=\"http://www.loc.gov/MARC21/slim\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.loc.gov/MARC21/slim http://www.loc.gov/standards/marcxml/schema/MARC21slim.xsd\">";
            string text4 = "</marc:collection>";
            string text5 = "";
            StreamWriter val = new StreamWriter(text, false, new UTF8Encoding(false));
            val.Write(text3 + v + text4);
            val.Flush();
            val.Close();
            mengine60.mengine60 val2 = cglobal.mglobal.CreateMARCEngine();
            int iProcessed = 0;
            if (val2.ReadMARCXMLtoMARC(ref text, ref text2, ref iProcessed) > -1)
            {
                if (IsMARC == false)
                {
                    if (val2.ReadMarc(ref text2, ref text, ref iProcessed) > 0)
                    {
                        text5 = File.ReadAllText(text, Encoding.GetEncoding(1252));
                    }
                }
                else
                {
                    text5 = File.ReadAllText(text2, Encoding.GetEncoding(1252));
                }
            }

            if (File.Exists(text))
            {
                try
                {
                    File.Delete(text);
                }
                catch
                {
                }
            }

            if (File.Exists(text2))
            {
                try
                {
                    File.Delete(text2);
                }
                catch
                {
                }
            }

            return text5;
        }

        /// <summary>
        /// Returns size distinct integers from the end values starting at start, in random order;
        /// each call seeds a new Random.
        /// </summary>
        public static List<int> BuildRandom(int start, int end, int size)
        {
            Random rnd = new Random();
            var vals = System.Linq.Enumerable.Range(start, end).OrderBy(x => rnd.Next())
                .Take(size)
                .ToList();
            return vals;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the dialog's controls. The FAST and override checkboxes start hidden until the
        /// Load handler shows them, and "Only Add Subjects" starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarcEdit.frmGenerateLCSH));
            this.cmd_Close = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_Source = new System.Windows.Forms.TextBox();
            this.txtDest = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdOpen = new System.Windows.Forms.PictureBox();
            this.cmdSave = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbStatus = new System.Windows.Forms.Label();
            this.ckAddSubject = new System.Windows.Forms.CheckBox();
            this.ckOverride = new System.Windows.Forms.CheckBox();
            this.ckfast = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)this.cmdOpen).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.cmdSave).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
            base.SuspendLayout();
            this.cmd_Close.Location = new System.Drawing.Point(738, 80);
            this.cmd_Close.Name = "cmd_Close";
            this.cmd_Close.Size = new System.Drawing.Size(122, 40);
            this.cmd_Close.TabIndex = 43;
            this.cmd_Close.Text = "&Close";
            this.cmd_Close.UseVisualStyleBackColor = true;
            this.cmd_Close.Click += new System.EventHandler(cmd_Close_Click);
            this.button1.Location = new System.Drawing.Point(738, 15);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(122, 40);
            this.button1.TabIndex = 42;
            this.button1.Text = "&Process";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(button1_Click);
            this.label1.Location = new System.Drawing.Point(13, 9);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(689, 118);
            this.label1.TabIndex = 37;
            this.label1.Text = resources.GetString("label1.Text");
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 158);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 20);
            this.label2.TabIndex = 44;
            this.label2.Text = "Source File:";
            this.txt_Source.Location = new System.Drawing.Point(17, 181);
            this.txt_Source.Name = "txt_Source";
            this.txt_Source.Size = new System.Drawing.Size(557, 27);
            this.txt_Source.TabIndex = 45;
            this.txtDest.Location = new System.Drawing.Point(17, 253);
            this.txtDest.Name = "txtDest";
            this.txtDest.Size = new System.Drawing.Size(557, 27);
            this.txtDest.TabIndex = 47;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 230);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 20);
            this.label3.TabIndex = 46;
            this.label3.Text = "Save File:";
            this.cmdOpen.Image = (System.Drawing.Image)MarcEdit.Properties.Resources.open_32_t;
            this.cmdOpen.Location = new System.Drawing.Point(603, 181);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(28, 28);
            this.cmdOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdOpen.TabIndex = 48;
            this.cmdOpen.TabStop = false;
            this.cmdOpen.Click += new System.EventHandler(cmdOpen_Click);
            this.cmdSave.Image = (System.Drawing.Image)MarcEdit.Properties.Resources.save_32_t;
            this.cmdSave.Location = new System.Drawing.Point(603, 252);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(28, 28);
            this.cmdSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdSave.TabIndex = 49;
            this.cmdSave.TabStop = false;
            this.cmdSave.Click += new System.EventHandler(cmdSave_Click);
            this.pictureBox1.Image = (System.Drawing.Image)MarcEdit.Properties.Resources.lines;
            this.pictureBox1.Location = new System.Drawing.Point(702, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(3, 470);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 50;
            this.pictureBox1.TabStop = false;
            this.lbStatus.Location = new System.Drawing.Point(13, 392);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(554, 82);
            this.lbStatus.TabIndex = 51;
            this.lbStatus.Text = "Status:";
            this.ckAddSubject.AutoSize = true;
            this.ckAddSubject.Checked = true;
            this.ckAddSubject.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckAddSubject.Location = new System.Drawing.Point(17, 286);
            this.ckAddSubject.Name = "ckAddSubject";
            this.ckAddSubject.Size = new System.Drawing.Size(371, 24);
            this.ckAddSubject.TabIndex = 52;
            this.ckAddSubject.Text = "Only Add Subjects if No Subjects are Present";
            this.ckAddSubject.UseVisualStyleBackColor = true;
            this.ckOverride.AutoSize = true;
            this.ckOverride.Location = new System.Drawing.Point(17, 342);
            this.ckOverride.Name = "ckOverride";
            this.ckOverride.Size = new System.Drawing.Size(397, 24);
            this.ckOverride.TabIndex = 53;
            this.ckOverride.Text = "Override: Use US Library of Congress as Source";
            this.ckOverride.UseVisualStyleBackColor = true;
            this.ckOverride.Visible = false;
            this.ckfast.AutoSize = true;
            this.ckfast.Location = new System.Drawing.Point(17, 314);
            this.ckfast.Name = "ckfast";
            this.ckfast.Size = new System.Drawing.Size(207, 24);
            this.ckfast.TabIndex = 54;
            this.ckfast.Text = "Include FAST Headings";
            this.ckfast.UseVisualStyleBackColor = true;
            this.ckfast.Visible = false;
            base.AutoScaleDimensions = new System.Drawing.SizeF(120f, 120f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            base.ClientSize = new System.Drawing.Size(872, 492);
            base.Controls.Add(this.ckfast);
            base.Controls.Add(this.ckOverride);
            base.Controls.Add(this.ckAddSubject);
            base.Controls.Add(this.lbStatus);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.cmdSave);
            base.Controls.Add(this.cmdOpen);
            base.Controls.Add(this.txtDest);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.txt_Source);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.cmd_Close);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmGenerateLCSH";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Generate LCSH Headings";
            base.Load += new System.EventHandler(frmGenerateLCSH_Load);
            ((System.ComponentModel.ISupportInitialize)this.cmdOpen).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.cmdSave).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
