/*
 * Checks name and subject headings in a MARC mnemonic file against linked-data authority services,
 * and reports which headings were found, which were not found and which differ from the preferred
 * form. The Process handler turns the chosen source (the attached editor, a binary MARC file or a
 * mnemonic file) into mnemonic text and reads it line by line. It looks each eligible heading up
 * through a per-run cache, and can rewrite fields to the preferred form or append $0 URIs into a
 * temp file that then replaces the source. While it runs it fills RecordIndex and sTabbed with the
 * records that had problems. The Extract button and the Save Delimited link read those lists
 * afterwards, and both stay unavailable until a run has flagged at least one record. Side outputs
 * are brief personal-name authority records built from missing headings, and full authority
 * records downloaded for each newly resolved URI.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    public partial class frmValidateHeadings : System.Windows.Forms.Form
    {
        /// <summary>
        /// Backing field for MarcEditor_Window. When it is set, Process reads the "[marceditor]"
        /// source from this editor and sends corrected records back through it. When it is null,
        /// the rewritten text goes to the file on disk instead.
        /// </summary>
        private meEditor pMarcEditor_Window;
        public bool gMarcEditor;
        /// <summary>
        /// Whether the editor's file has been prepared. The constructor sets it to false, and only
        /// UpdatePrepStatus changes it afterwards.
        /// </summary>
        internal bool p_bPreppedFile;

        internal meEditor MarcEditor_Window
        {
            get
            {
                return pMarcEditor_Window;
            }
            set
            {
                pMarcEditor_Window = value;
            }
        }
        /// <summary>
        /// Set from each record's leader as the record is read. Leader position 9 "a" means UTF-8
        /// data, and any other value is treated as MARC-8. It picks the encoding byte for generated
        /// authorities and decides whether replacement text from ReadXML is converted back to
        /// MARC-8, so it must always describe the record currently being read.
        /// </summary>
        private bool isMARC8 = true;
        /// <summary>
        /// Zero-based numbers of the records that had a missing heading or an uncorrected variant.
        /// Process fills it in file order, and Extract uses it to copy just those records. Each
        /// Process run replaces the list.
        /// </summary>
        private ArrayList RecordIndex = new ArrayList();
        /// <summary>
        /// Tab-separated report rows, one per flagged record: the record number, then the
        /// colon-joined 1xx, 6xx and 7xx terms. Process clears it at the start of a run, and the
        /// Save Delimited link writes it out.
        /// </summary>
        private string sTabbed = "";
        public string CurrentFile = "";
        public frmValidateHeadings()
        {
            InitializeComponent();
            p_bPreppedFile = false;
        }

        /// <summary>
        /// Shows the preparation state of the editor file in lbprep. False shows a "preparing"
        /// message on a tinted background; true restores the form's own background and brings the
        /// form to the front. Application.DoEvents makes the label repaint at once rather than
        /// after the current handler returns.
        /// </summary>
        internal void UpdatePrepStatus(bool b)
        {
            p_bPreppedFile = b;
            if (!p_bPreppedFile)
            {
                lbprep.Text = "Preparing MarcEditor file for validation";
                lbprep.BackColor = cglobal.mglobal.ChangeColorBrightness(Color.Firebrick, 0.5f);

                Application.DoEvents();
            }
            else
            {
                lbprep.Text = "MarcEditor file has been prepped and is awaiting validation";
                lbprep.BackColor = this.BackColor;

                this.BringToFront();
                Application.DoEvents();
            }
        }

        private void cmdClose_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Converts a normalized heading that still holds MARC-8 mnemonic brace codes into UTF-8
        /// text. Diacritic mnemonics are replaced first, then the MARC-8 string is converted. If
        /// the engine throws, the string is returned as it stood at that point, so the lookup still
        /// goes ahead with unconverted text.
        /// </summary>
        private string ConvertToUTF8(string smarc8)
        {
            try
            {
                mengine60.mengine60 objMarc = cglobal.mglobal.CreateMARCEngine();
                smarc8 = objMarc.Replace_Diacritics(smarc8, 1);
                return objMarc.ConvertMARC8String(smarc8);
            }
            catch
            {
                return smarc8;
            }
        }

        /// <summary>
        /// Runs the whole validation synchronously inside the click handler. It syncs the
        /// linked-data profile, loads field rules, opens the optional output files and prepares the
        /// source as mnemonic text. It then scans the text record by record, looking up each
        /// eligible heading. At the end it closes the writers, writes changes back when needed and
        /// shows a results window.
        /// </summary>
        private void cmdProcess_Click(System.Object sender, System.EventArgs e)
        {
            string ar;
            // Terms for which a brief authority has already been queued in this run. It is checked
            // before queuing, so a term that recurs in later records still produces at most one
            // generated record.
            Hashtable ht = new Hashtable();
            RecordIndex = new ArrayList();
            // Two-level lookup cache for this run: resolver service → (normalized term → result
            // table from ResolveTerm). A term seen again under the same service reuses the stored
            // result instead of calling the service, so an authority download can only follow the
            // first lookup of that term.
            Hashtable HashCache = new Hashtable();
            // Source fields whose headings were not found and were queued for brief authority
            // generation. The list is drained into BuildAuthority and cleared at the end of each
            // record.
            ArrayList authorities = new ArrayList();
            string sAppender;
            string str100 = null;
            string sString = "";
            string s1xx = "";
            string s6xx = "";
            string s7xx = "";
            string sResults = "";
            string sBuilder = "";
            string rTitle = "";
            // Set when the current record has a missing heading or an uncorrected variant. At
            // record end it adds the record to sTabbed and RecordIndex, and it is then reset.
            bool tag_record = false;
            sTabbed = "";
            // Seconds spent in lookups. Together with recordCount2, which counts every lookup
            // including cache hits, it gives the average response time in the report.
            double dResponse = 0;
            int recordCount = 0;
            int found1 = 0;
            int found6 = 0;
            int found7 = 0;
            int notfound1 = 0;
            int notfound6 = 0;
            int notfound7 = 0;
            int change1 = 0;
            int change6 = 0;
            int change7 = 0;
            int records = 0;
            int recordCount2 = 0;
            string ts;
            DateTime dMessageStart = DateTime.Now;
            DateTime dMessageEnd;
            DateTime dLookupStart;
            Hashtable dr;
            // Field rules keyed by bare tag (for example "650") or by tag plus record type (for
            // example "650_Authority"). LoadRules below fills it, and every heading is checked
            // against it.
            Hashtable RulesCache = new Hashtable();
            var doc = cglobal.mglobal.CreateMEditObject(null);
            doc.MARCEDIT_VERSION = global::MarcEdit.Properties.Settings.Default["Version"].ToString();

            // Config copy and shadow copy of the linked-data profile. The block below refreshes
            // the config copy from the shadow copy when the config copy is missing, or when the
            // sizes differ and the config copy is older. Any IO error is ignored and the existing
            // copy is used; this includes a missing shadow file, which makes its Length throw.
            var local_linked_file = new FileInfo(cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml");
            var shadow_linked_file = new FileInfo(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml");

            try
            {
                if (!File.Exists(cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml"))
                {
                    if (File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml"))
                    {
                        File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml", cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", true);
                    }
                }
                else if (local_linked_file.Length != shadow_linked_file.Length && local_linked_file.LastWriteTime < shadow_linked_file.LastWriteTime)
                {
                    File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml", cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", true);
                }
            }
            catch
            {
                    
            }

            // With no profile on disk, path stays empty, so File.Exists is false and the rules
            // built into the engine are loaded instead.
            var path = string.Empty;
            if (File.Exists(cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml"))
            {
                path =  cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml";

            }

            if (!File.Exists(path))
                doc.LoadRules(doc.ReturnInternalRulesFile(), ref RulesCache);
            else
            {
                StreamReader sr;
                sr = new StreamReader(path, System.Text.Encoding.UTF8);
                sString = sr.ReadToEnd();
                sr.Close();
                doc.LoadRules(sString, ref RulesCache);
            }

            // x starts as the source path and is replaced below by the temp mnemonic file that is
            // actually read. Comparing it with txt_Source.Text at the end tells whether the source
            // was converted.
            string x = txt_Source.Text;

            StreamWriter sw = null;
            string tmp_file = "";
            StreamWriter _SW = null;
            StreamWriter variantWriter = null;
            string f = "";
            // The authority output file is opened only if the user picks a path. If the dialog is
            // cancelled, _SW stays null and no authorities are downloaded.
            if (ck_download_authorities.Checked)
            {
                string ofile = cglobal.mglobal.SaveFile(
                    Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                    "MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*",
                    "mrc",
                    "Select Save Path for Authority File");

                if (ofile.Trim().Length > 0)
                {
                    _SW = new StreamWriter(ofile, false, new UTF8Encoding(false));
                }
            }

            // Brief authorities are written only when the option is on and a target path was
            // entered. Otherwise sw stays null, and queued authorities are still built but
            // discarded.
            if ((ckGenerateBriefHeadings.Checked && (txt_Authorities.Text).Length > 0))
                sw = new StreamWriter(txt_Authorities.Text, false, new UTF8Encoding(false));

            // For the editor source, the editor content is saved to a temp file and that file is
            // read instead. If UpdateModFile reports true, the editor is re-paged from the same
            // temp file.
            if (x.ToLower() == "[marceditor]")
            {
                ts = cglobal.mglobal.GenerateTempFile("");
                MarcEditor_Window.SaveFile(ts, false, false);
                if (cglobal.mglobal.UpdateModFile(MarcEditor_Window, ts))
                    MarcEditor_Window.RePageDocument(ts);
                x = ts;
            }
            // A binary MARC source is read as mnemonic text broken into a temp file, as Extract
            // reads it.
            else if (cglobal.mglobal.IsMARC(x))
                x = cglobal.mglobal.BreakToTempFile(x);

            // The rewrite target is a temp file that receives every record line, with corrections
            // and URIs applied. It is opened whenever correction or URI embedding is on, and
            // appendVariant is true exactly when this writer exists.
            bool appendVariant = false;
            if (ckVariant.Checked || ckAddURIs.Checked)
            {
                f = cglobal.mglobal.GenerateTempFile("");
                appendVariant = true;
                tmp_file = f;
                variantWriter = new StreamWriter(tmp_file, false, new UTF8Encoding(false));
            }

            // One resolver instance serves normalization, term lookups and URI reads for the whole
            // run.
            melinked_data.resolve_element objService = new melinked_data.resolve_element();
            objService.MARCEDIT_VERSION = global::MarcEdit.Properties.Settings.Default["Version"].ToString();


            // Engine used at the end to turn a rewritten mnemonic temp file back into a binary
            // source.
            mengine60.mengine60 objMarc = cglobal.mglobal.CreateMARCEngine();

            // Record type used for typed rule keys. It starts as Books and becomes Authority the
            // first time a tag has an "_Authority" rule. It is not reset per record, so later
            // typed lookups in the same run use Authority.
            meedit60.BibFrameTools.rec_type iRecordType = meedit60.BibFrameTools.rec_type.Books;

            // The source is read as UTF-8 without byte-order-mark detection. Both the converted
            // temp files and a mnemonic source go through this reader.
            StreamReader objReader = new StreamReader(x, System.Text.Encoding.UTF8, false);

            string tmp_ar = "";

            // Lines of the current record as they will be written to the rewrite file, with any
            // corrections applied; flushed at each record end.
            string linkHeader = "";
            // Number of the current record. It starts at -1 so that the first leader line makes it
            // 0; RecordIndex, sTabbed and the report headings all use this numbering.
            int linkIndex = -1;

            // Per-record report text (variants and headings not found) that is appended to the
            // results window.
            string sOrigURL = "";

            while (objReader.Peek() > -1)
            {
                tmp_ar = objReader.ReadLine();

                // A record ends at a blank line or when the line just read is the last one in the
                // file. A last line that is a field is buffered with its record. Everything
                // collected for the record is flushed here and the per-record state is cleared.
                if (tmp_ar.Trim().Length == 0 || objReader.Peek() == -1)
                {
                    if (tmp_ar.Trim().Length != 0)
                        linkHeader = linkHeader + tmp_ar + Environment.NewLine;
                    // Only records with something to report get a section. For example, a record 3
                    // with one variant adds "Record #3" followed by its Term in Record, LC
                    // Preferred Term and URL lines.
                    if (sBuilder.Trim().Length > 0 || s1xx.Length > 0)
                        sOrigURL += "Record #" + linkIndex + Environment.NewLine + sBuilder + s1xx + Environment.NewLine;

                    records++;

                    if (tag_record)
                    {
                        // Example: a flagged record 2 whose only problem is a missing 100 term
                        // "Smith, John" produces the row "2", tab, "Smith, John:", tab, empty,
                        // tab, empty.
                        sTabbed = sTabbed + linkIndex + "\t" + str100 + "\t" + s6xx + "\t" + s7xx + Environment.NewLine;

                        RecordIndex.Add(linkIndex);
                        recordCount++;
                    }

                    // Writes the buffered record, and WriteLine adds the blank line that separates
                    // it from the next record in the rewrite file.
                    if (appendVariant || ckAddURIs.Checked)
                        variantWriter.WriteLine(linkHeader);

                    if (authorities.Count > 0)
                    {
                        string str100X = null;
                        foreach (string x_loopVariable in authorities)
                        {
                            str100X = x_loopVariable;
                            // The encoding byte passed to BuildAuthority follows the source
                            // record, as read from its leader: blank for MARC-8, "a" for UTF-8.
                            if (isMARC8)
                                sAppender = " ";
                            else
                                sAppender = "a";

                            // rTitle is the title from the most recent 245 line read, and it
                            // becomes the $b of the generated 670 citation.
                            var record = BuildAuthority(str100X, rTitle, sAppender);
                            if (!string.IsNullOrEmpty(record) && sw != null)
                                sw.WriteLine(record);
                        }

                        authorities.Clear();
                    }


                    // Resets the per-record accumulators. isMARC8, rTitle, iRecordType, ht and
                    // HashCache are not reset and carry across records.
                    str100 = "";
                    s6xx = "";
                    s7xx = "";
                    s1xx = "";
                    sBuilder = "";
                    linkHeader = "";
                    tag_record = false;
                }
                else
                {
                    // Mnemonic lines look like "=650  \0$aCats$xBehavior.": the tag is at
                    // positions 1–3, the indicators at 6 and 7, and the subfield data starts at 8.
                    // Every Substring below relies on this layout.
                    switch (tmp_ar.Substring(0, 4))
                    {
                        case "=245":
                            // The title is kept without subfield codes; for example "$aCats /$cJ.
                            // Smith." becomes "Cats /J. Smith.".
                            rTitle = tmp_ar.Substring(8);
                            rTitle = NormalizeMARC(rTitle);
                            break;
                        case "=LDR":
                        case "=ldr":
                        case "=000":
                            // Index 15 is leader position 9, because the "=LDR  " prefix takes six
                            // characters.
                            if (tmp_ar.Substring(15, 1) == "a")
                                isMARC8 = false;
                            else
                                isMARC8 = true;

                            if (ckVariant.Checked)
                            {
                                // With correction on, the leader starts linkHeader directly and
                                // tmp_ar is blanked, so the append at the bottom of the loop does
                                // not add it twice. Without correction, linkHeader is cleared here
                                // and the leader is added by that append.
                                linkHeader = tmp_ar + Environment.NewLine;
                                // Do not write the linkHeader here..
                                tmp_ar = "";
                            }
                            else
                                linkHeader = "";

                            // Each leader starts a new record number. DoEvents lets the status
                            // label repaint during the long loop.
                            linkIndex += 1;
                            lbStatus.Text = "Processing Record #" + linkIndex + "...Please wait.";
                            Application.DoEvents();
                            break;
                        case "=100" //A Personal name
                        :
                        case "=110" //A Corporate name
                        :
                        case "=111" //A Meeting name
                        :
                        case "=130" //A Title
                        :
                        case "=600" //A Personal name
                        :
                        case "=610" //A Corporate name
                        :
                        case "=611" //A Meeting name
                        :
                        case "=700" //A Personal name
                        :
                        case "=710" //A Corporate Name
                        :
                        case "=711" //A Meeting Name
                        :
                        case "=730": //A Title
                            // Name fields (100–130, 600–611, 700–730) are governed by the first
                            // checkbox.
                            if (ck_1xx.Checked)
                            {
                                // Skips 600, 610 and 611 whose second indicator is not 0, for
                                // example "=600  17$a…". Non-6xx tags always continue.
                                if (tmp_ar.Substring(0, 2) == "=6" && tmp_ar.Substring(7, 1) != "0")
                                { }
                                else
                                {
                                    // Only tags that have a rule are looked up. The rule is taken
                                    // from the "_Authority" key first, then from the bare tag,
                                    // then from the current record-type key.
                                    if (RulesCache.ContainsKey(tmp_ar.Substring(1, 3)) || RulesCache.ContainsKey(tmp_ar.Substring(1, 3) + "_" + iRecordType.ToString()) || RulesCache.ContainsKey(tmp_ar.Substring(1, 3) + "_" + meedit60.BibFrameTools.rec_type.Authority.ToString()))
                                    {
                                        meedit60.BibFrameTools.FIELD_RULE objRule = new meedit60.BibFrameTools.FIELD_RULE();
                                        if (RulesCache.ContainsKey((tmp_ar.Substring(1, 3) + "_" + meedit60.BibFrameTools.rec_type.Authority.ToString())))
                                        {
                                            iRecordType = meedit60.BibFrameTools.rec_type.Authority;
                                            objRule = (meedit60.BibFrameTools.FIELD_RULE)RulesCache[tmp_ar.Substring(1, 3) + "_" + iRecordType];
                                        }
                                        else if (RulesCache.ContainsKey(tmp_ar.Substring(1, 3)))
                                            objRule = (meedit60.BibFrameTools.FIELD_RULE)RulesCache[tmp_ar.Substring(1, 3)];
                                        else
                                            objRule = (meedit60.BibFrameTools.FIELD_RULE)RulesCache[tmp_ar.Substring(1, 3) + "_" + iRecordType];



                                        // 100, 600, 610 and 700 go through the name path with the
                                        // last argument true. When only subfield a is wanted, 600
                                        // and 610 still keep subfields abcdqnpt. 611 uses "a"
                                        // alone when that option is on. The remaining tags (110,
                                        // 111, 130, 710, 711, 730) always use the rule's subfield
                                        // list with false.
                                        if ((tmp_ar.Substring(0, 3) == "=10" | tmp_ar.Substring(0, 3) == "=60") | tmp_ar.Substring(0, 4) == "=610" | tmp_ar.Substring(0, 3) == "=70")
                                        {
                                            if (tmp_ar.Substring(0, 3) == "=60" | tmp_ar.Substring(0, 4) == "=610")
                                            {
                                                if (ckonlyA.Checked)
                                                    sString = objService.NormalizeNameEx(tmp_ar.Substring(8), "abcdqnpt", true);
                                                else
                                                    sString = objService.NormalizeNameEx(tmp_ar.Substring(8), objRule.subfield, true);
                                            }
                                            else
                                                sString = objService.NormalizeNameEx(tmp_ar.Substring(8), objRule.subfield, true);
                                        }
                                        else if (tmp_ar.Substring(0, 2) == "=6")
                                        {
                                            if (ckonlyA.Checked)
                                                sString = objService.NormalizeNameEx(tmp_ar.Substring(8), "a", false);
                                            else
                                                sString = objService.NormalizeNameEx(tmp_ar.Substring(8), objRule.subfield, false);
                                        }
                                        else
                                            sString = objService.NormalizeNameEx(tmp_ar.Substring(8), objRule.subfield, false);

                                        // A "{" means MARC-8 mnemonic character codes remain, so
                                        // the term is converted to UTF-8 before the lookup. The
                                        // converted string is also the cache key.
                                        if (sString.IndexOf("{") > -1)
                                            sString = ConvertToUTF8(sString);

                                        // dr receives the result fields read below, "X-URI" and
                                        // "X-PrefLabel"; a cache hit swaps it for the stored
                                        // table.
                                        dr = new Hashtable();
                                        dLookupStart = DateTime.Now;
                                        //'***** Call the method
                                        melinked_data.resolve_element.LinkResolverService vService = 0;

                                        // The default service comes from the rule's
                                        // second-indicator "0" mapping. The special instructions
                                        // below can override it.
                                        if (objRule.ind2 != null)
                                        {
                                            if (objRule.ind2.ContainsKey("0"))
                                                vService = doc.GetVocabService(objRule.ind2["0"].ToString());
                                        }

                                        // Resolver-linked-data rules always use the
                                        // Library_of_Congress service. Each route checks HashCache
                                        // before calling ResolveTerm, and writes a downloaded
                                        // authority only after a fresh lookup that returned a URI.
                                        if (objRule.special_instructions == meedit60.BibFrameTools.processing_instructions.proc_resolver_linked_data)
                                        {
                                            vService = melinked_data.resolve_element.LinkResolverService.Library_of_Congress;
                                            if (!HashCache.ContainsKey(vService))
                                            {
                                                // First lookup for this service: the empty table
                                                // added here is replaced at the end of the block by
                                                // athash, which holds this term's result.
                                                HashCache.Add(melinked_data.resolve_element.LinkResolverService.Library_of_Congress, new Hashtable());

                                                ar = objService.ResolveTerm(sString, melinked_data.resolve_element.LinkResolverService.Library_of_Congress, string.Empty, ref dr, string.Empty, string.Empty, null);

                                                Hashtable athash = new Hashtable();
                                                athash.Add(sString, dr);

                                                // Download depends on _SW, which is open only when
                                                // the save dialog was accepted.
                                                if (_SW != null && dr["X-URI"] != null)
                                                    _SW.Write(DownloadLCCN((string)dr["X-URI"]));

                                                HashCache[vService] = athash;
                                            }
                                            else
                                            {
                                                // Cache hit: the stored result is reused and ar is
                                                // taken from its URI, so a repeated term causes no
                                                // network call and no second download.
                                                if (((Hashtable)HashCache[vService]).ContainsKey(sString))
                                                {
                                                    dr = (Hashtable)((Hashtable)HashCache[vService])[sString];
                                                    ar = (string)dr["X-URI"];
                                                }
                                                else
                                                {
                                                    ar = objService.ResolveTerm(sString, melinked_data.resolve_element.LinkResolverService.Library_of_Congress,
                                                                                 string.Empty, ref dr, string.Empty, string.Empty, null);
                                                    Hashtable hash = (Hashtable)HashCache[vService];
                                                    hash.Add(sString, dr);
                                                    HashCache[vService] = hash;

                                                    if (_SW != null && dr["X-URI"] != null)
                                                        _SW.Write(DownloadLCCN((string)dr["X-URI"]));
                                                }
                                            }
                                        }
                                        else if ((objRule.special_instructions == meedit60.BibFrameTools.processing_instructions.proc_linked_data ||
                                                  objRule.special_instructions == meedit60.BibFrameTools.processing_instructions.proc_resolver_none) && vService == 0)
                                        {
                                            // This route is taken only for linked-data or
                                            // no-resolver rules when no service was mapped from
                                            // the rule. Its cache and download steps match the
                                            // route above.
                                            vService = melinked_data.resolve_element.LinkResolverService.Library_of_Congress_Linked_Data;
                                            if (!HashCache.ContainsKey(vService))
                                            {
                                                HashCache.Add(melinked_data.resolve_element.LinkResolverService.Library_of_Congress_Linked_Data, new Hashtable());
                                                ar = objService.ResolveTerm(sString, melinked_data.resolve_element.LinkResolverService.Library_of_Congress_Linked_Data,
                                                                            string.Empty, ref dr, string.Empty, string.Empty, null);

                                                Hashtable athash = new Hashtable();
                                                athash.Add(sString, dr);
                                                HashCache[vService] = athash;

                                                if (_SW != null && dr["X-URI"] != null)
                                                    _SW.Write(DownloadLCCN((string)dr["X-URI"]));
                                            }
                                            else
                                            {
                                                if (((Hashtable)HashCache[vService]).ContainsKey(sString))
                                                {
                                                    dr = (Hashtable)((Hashtable)HashCache[vService])[sString];
                                                    ar = (string)dr["X-URI"];
                                                }
                                                else
                                                {
                                                    ar = objService.ResolveTerm(sString, melinked_data.resolve_element.LinkResolverService.Library_of_Congress_Linked_Data, string.Empty, ref dr, string.Empty, string.Empty, null);
                                                    Hashtable hash = (Hashtable)HashCache[vService];
                                                    hash.Add(sString, dr);
                                                    HashCache[vService] = hash;
                                                    if (_SW != null && dr["X-URI"] != null)
                                                        _SW.Write(DownloadLCCN((string)dr["X-URI"]));
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Fallback route: the mapped service, or service 0
                                            // when the rule mapped none, with the same
                                            // cache-then-lookup steps.
                                            if (!HashCache.ContainsKey(vService))
                                            {
                                                HashCache.Add(vService, new Hashtable()); //Create a hashcache for the service
                                                ar = objService.ResolveTerm(sString, vService, "", ref dr, "", "", null); //Lookup the term
                                                Hashtable hash = new Hashtable(); //Create a hash table for the string + Hashresult set
                                                hash.Add(sString, dr);
                                                HashCache[vService] = hash; //Add the string and result set to the master hashcache table
                                                if (_SW != null && dr["X-URI"] != null)
                                                    _SW.Write(DownloadLCCN((string)dr["X-URI"]));
                                            }
                                            else
                                            {
                                                if (((Hashtable)HashCache[vService]).ContainsKey(sString)) //was in cache
                                                {

                                                    dr = (Hashtable)((Hashtable)HashCache[vService])[sString];
                                                    ar = (string)dr["X-URI"];
                                                }
                                                else
                                                {
                                                    ar = objService.ResolveTerm(sString, vService, string.Empty, ref dr, string.Empty, string.Empty, null);
                                                    Hashtable hash = (Hashtable)HashCache[vService];
                                                    hash.Add(sString, dr);
                                                    HashCache[vService] = hash;
                                                    if (_SW != null && dr["X-URI"] != null)
                                                        _SW.Write(DownloadLCCN((string)dr["X-URI"]));
                                                }
                                            }
                                        }
                                        // Cache hits are timed and counted as well, so they are
                                        // included in the average response time.
                                        dMessageEnd = DateTime.Now;
                                        dResponse += dMessageEnd.Subtract(dLookupStart).TotalSeconds;
                                        recordCount2 += 1;
                                        // A URI in the result overrides the value returned by
                                        // ResolveTerm, so ar holds the heading's URI whenever one
                                        // is known.
                                        if (dr["X-URI"] != null)
                                            ar = (string)dr["X-URI"];
                                        string sLCPrefTerm = (string)dr["X-PrefLabel"];
                                        string sLCuri = (string)dr["X-URI"];
                                        // A heading counts as matched when a URI came back and the
                                        // field does not already contain it. A field that already
                                        // carries the URI goes to the else branch and is only
                                        // counted as found.
                                        if (ar.Trim().Length > 0 && tmp_ar.IndexOf(ar) < 0) //Found it
                                        {
                                            if (tmp_ar.Substring(1, 1) == "1")
                                            {
                                                // A variant is a match whose preferred label differs
                                                // from the record term after lower-casing, trimming
                                                // and Unicode normalization. For example, "smith,
                                                // j." against "Smith, John" counts as a variant,
                                                // while "Smith, John" against "smith, john" does
                                                // not.
                                                if (sLCPrefTerm.Trim().Length > 0 && sString.ToLowerInvariant().Trim().Normalize() != sLCPrefTerm.ToLowerInvariant().Trim().Normalize())
                                                {
                                                    sBuilder += "Term in Record: " + sString.Normalize() + Environment.NewLine + "LC Preferred Term: " + sLCPrefTerm.Normalize() + Environment.NewLine + "URL: " + ar + Environment.NewLine + Environment.NewLine;
                                                    change1 += 1;
                                                    if (ckVariant.Checked)
                                                    {
                                                        int iFlag = 1;
                                                        if (isMARC8)
                                                            iFlag = 3;
                                                        // Fetches the authority as MARCXML from the URI plus
                                                        // ".marcxml.xml". Encoding the text to code page
                                                        // 1252 and decoding those bytes as UTF-8 rejoins
                                                        // UTF-8 sequences that appear as runs of single 1252
                                                        // characters.
                                                        string str = Encoding.UTF8.GetString(Encoding.GetEncoding(1252).GetBytes(objService.ReadUri(ar + ".marcxml.xml", "")));
                                                        // The authority field is "1" plus the last two tag
                                                        // digits plus the space that follows the tag: 100
                                                        // gives "100 ", and ReadXML returns that field's
                                                        // data from position 8.
                                                        string swap = ReadXML(str, "1" + tmp_ar.Substring(2, 3), iFlag);
                                                        if (swap.Trim().Length > 0)
                                                        {
                                                            // The field data is replaced by the authority's
                                                            // data, and each original subfield whose code is
                                                            // absent from the new text is re-added. For example,
                                                            // "=100  1\$aSmith, J.$d1900-$eauthor." with swap
                                                            // "$aSmith, John,$d1900-" becomes "=100  1\$aSmith,
                                                            // John,$d1900-$eauthor.".
                                                            string[] swaps = tmp_ar.Split("$".ToCharArray());
                                                            tmp_ar = tmp_ar.Substring(0, 8) + swap;
                                                            string builder = "";
                                                            for (int p = 1, loopTo = swaps.Length - 1; p <= loopTo; p++)
                                                            {
                                                                if (tmp_ar.IndexOf("$" + swaps[p].Substring(0, 1)) == -1)
                                                                    builder += "$" + swaps[p];
                                                            }

                                                            if (!string.IsNullOrEmpty(builder))
                                                                tmp_ar += builder;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // With correction off, the variant stays in the
                                                        // record, its term joins the 1xx report column and
                                                        // the record is flagged.
                                                        str100 = str100 + sString + ":";
                                                        tag_record = true;
                                                    }
                                                }
                                                else if (sLCPrefTerm.Trim().Length == 0)
                                                {
                                                    s1xx = s1xx + "Heading not found for: " + sString + Environment.NewLine;
                                                    // Not found: with brief headings on, a 100 term seen
                                                    // for the first time in this run is queued for a
                                                    // generated authority. It is then not counted as not
                                                    // found and does not flag the record.
                                                    if (ckGenerateBriefHeadings.Checked && tmp_ar.Substring(1, 2) == "10" && !ht.ContainsKey(sString))
                                                    {
                                                        s1xx = s1xx + "Heading automatically generate for: " + sString + Environment.NewLine;
                                                        ht.Add(sString, tmp_ar);
                                                        authorities.Add(tmp_ar);
                                                    }
                                                    else
                                                    {
                                                        str100 = str100 + sString + ":";
                                                        notfound1 += 1;
                                                        tag_record = true;
                                                    }
                                                }
                                                else
                                                    found1 += 1;
                                            }
                                            else if (tmp_ar.Substring(1, 1) == "7")
                                            {
                                                if (sLCPrefTerm.Trim().Length > 0 && sString.ToLowerInvariant().Trim().Normalize() != sLCPrefTerm.ToLowerInvariant().Trim().Normalize())
                                                {
                                                    sBuilder += "Term in Record: " + sString.Normalize() + Environment.NewLine + "LC Preferred Term: " + sLCPrefTerm.Normalize() + Environment.NewLine + "URL: " + ar + Environment.NewLine;
                                                    change7 += 1;
                                                    if (ckVariant.Checked)
                                                    {
                                                        int iFlag = 1;
                                                        if (isMARC8)
                                                            iFlag = 3;
                                                        string str = Encoding.UTF8.GetString(Encoding.GetEncoding(1252).GetBytes(objService.ReadUri(ar + ".marcxml.xml", "")));
                                                        // The same field mapping applies to 7xx, so 700 also
                                                        // reads the authority's "100 " field.
                                                        string swap = ReadXML(str, "1" + tmp_ar.Substring(2, 3), iFlag);
                                                        if (swap.Trim().Length > 0)
                                                        {
                                                            string[] swaps = tmp_ar.Split("$".ToCharArray());
                                                            tmp_ar = tmp_ar.Substring(0, 8) + swap;
                                                            string builder = "";
                                                            for (int p = 1, loopTo1 = swaps.Length - 1; p <= loopTo1; p++)
                                                            {
                                                                if (tmp_ar.IndexOf("$" + swaps[p].Substring(0, 1)) == -1)
                                                                    builder += "$" + swaps[p];
                                                            }

                                                            if (!string.IsNullOrEmpty(builder))
                                                                tmp_ar += builder;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        s7xx += sString + ":";
                                                        tag_record = true;
                                                    }
                                                }
                                                else if (sLCPrefTerm.Trim().Length == 0)
                                                {
                                                    // Unlike the 1xx branch, s7xx receives the term even
                                                    // when a brief authority is queued for it.
                                                    s7xx = s7xx + sString + ":";
                                                    s1xx = s1xx + "Heading not found for: " + sString + Environment.NewLine;
                                                    if (ckGenerateBriefHeadings.Checked && tmp_ar.Substring(1, 2) == "70" && !ht.ContainsKey(sString))
                                                    {
                                                        s1xx = s1xx + "Heading automatically generate for: " + sString + Environment.NewLine;
                                                        authorities.Add(tmp_ar);
                                                        ht.Add(sString, tmp_ar);
                                                    }
                                                    else
                                                    {
                                                        notfound7 += 1;
                                                        tag_record = true;
                                                    }
                                                }
                                                else
                                                    found7 += 1;
                                            }
                                            else if (tmp_ar.Substring(1, 1) == "6")
                                            {
                                                if (sLCPrefTerm.Trim().Length > 0 && sString.ToLowerInvariant().Trim().Normalize() != sLCPrefTerm.ToLowerInvariant().Trim().Normalize())
                                                {
                                                    sBuilder += "Term in Record: " + sString.Normalize() + Environment.NewLine + "LC Preferred Term: " + sLCPrefTerm.Normalize() + Environment.NewLine + "URL: " + ar + Environment.NewLine;
                                                    change6 += 1;
                                                    if (ckVariant.Checked)
                                                    {
                                                        int iFlag = 1;
                                                        if (isMARC8)
                                                            iFlag = 3;
                                                        string str = Encoding.UTF8.GetString(Encoding.GetEncoding(1252).GetBytes(objService.ReadUri(ar + ".marcxml.xml", "")));
                                                        string swap = ReadXML(str, "1" + tmp_ar.Substring(2, 3), iFlag);
                                                        if (swap.Trim().Length > 0)
                                                        {
                                                            string[] swaps = tmp_ar.Split("$".ToCharArray());
                                                            tmp_ar = tmp_ar.Substring(0, 8) + swap;
                                                            string builder = "";
                                                            for (int p = 1, loopTo2 = swaps.Length - 1; p <= loopTo2; p++)
                                                            {
                                                                if (tmp_ar.IndexOf("$" + swaps[p].Substring(0, 1)) == -1)
                                                                    builder += "$" + swaps[p];
                                                            }

                                                            if (!string.IsNullOrEmpty(builder))
                                                                tmp_ar += builder;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        s6xx += sString + ":";
                                                        tag_record = true;
                                                    }
                                                }
                                                else if (sLCPrefTerm.Trim().Length == 0)
                                                {
                                                    s1xx = s1xx + "Heading not found for: " + sString + Environment.NewLine;
                                                    s6xx = s6xx + sString + ":";
                                                    notfound6 += 1;
                                                    tag_record = true;
                                                }
                                                found6 += 1;
                                            }
                                        }
                                        else //Not found
                                        {
                                            // Not matched: if the field already contains the
                                            // returned URI, the heading counts as found. Otherwise
                                            // nothing usable came back, and the heading is
                                            // reported as not found, with brief-authority queuing
                                            // for 100 and 700 as above.
                                            if (ar.Trim().Length > 0 && tmp_ar.IndexOf(ar) > -1)
                                            {
                                                if (tmp_ar.Substring(1, 1) == "1")
                                                    found1 += 1;
                                                else if (tmp_ar.Substring(1, 1) == "7")
                                                    found7 += 1;
                                                else if (tmp_ar.Substring(1, 1) == "6")
                                                    found6 += 1;
                                            }
                                            else
                                            {
                                                s1xx = s1xx + "Heading not found for: " + sString + Environment.NewLine;
                                                if (tmp_ar.Substring(1, 1) == "1")
                                                {
                                                    if (ckGenerateBriefHeadings.Checked && tmp_ar.Substring(1, 2) == "10" && !ht.ContainsKey(sString))
                                                    {
                                                        s1xx = s1xx + "Heading automatically generate for: " + sString + Environment.NewLine;
                                                        authorities.Add(tmp_ar);
                                                        ht.Add(sString, tmp_ar);
                                                    }
                                                    else
                                                    {
                                                        str100 = str100 + sString + ":";
                                                        notfound1 += 1;
                                                    }
                                                }
                                                else if (tmp_ar.Substring(1, 1) == "6")
                                                {
                                                    s6xx = s6xx + sString + ":";
                                                    notfound6 += 1;
                                                }
                                                else
                                                {
                                                    if (ckGenerateBriefHeadings.Checked && tmp_ar.Substring(1, 2) == "70" && !ht.ContainsKey(sString))
                                                    {
                                                        s1xx = s1xx + "Heading automatically generate for: " + sString + Environment.NewLine;
                                                        authorities.Add(tmp_ar);
                                                        ht.Add(sString, tmp_ar);
                                                    }
                                                    else
                                                    {
                                                        s7xx = s7xx + sString + ":";
                                                        notfound7 += 1;
                                                    }
                                                }
                                                tag_record = true;
                                            }
                                        }

                                        // With URI embedding on, the URI is appended as a $0
                                        // subfield unless the field already has one. This happens
                                        // after any correction; for example "…$aSmith, John"
                                        // becomes "…$aSmith, John$0" followed by the URI.
                                        if (sLCuri == "" | tmp_ar.IndexOf("$0") > -1 | !System.Convert.ToBoolean(ckAddURIs.Checked)) { }
                                        else
                                            tmp_ar = tmp_ar + "$0" + sLCuri;
                                    }
                                }
                            }

                            break;
                        case "=150":
                        case "=151":
                        case "=630":
                        case "=648":
                        case "=650":
                        case "=651":
                            // Subject fields (150, 151, 630, 648, 650, 651) are governed by the
                            // second checkbox.
                            if (ck_6xx.Checked)
                            {
                                // 6xx subjects with a second indicator other than 0 are skipped
                                // here. The indicator check a few lines down also applies to 150
                                // and 151, so every subject field is looked up only when its
                                // second indicator is 0.
                                if (tmp_ar.Substring(0, 2) == "=6" && tmp_ar.Substring(7, 1) != "0")
                                { }
                                else
                                {
                                    if (RulesCache.ContainsKey(tmp_ar.Substring(1, 3)) || RulesCache.ContainsKey(tmp_ar.Substring(1, 3) + "_" + iRecordType.ToString()) || RulesCache.ContainsKey(tmp_ar.Substring(1, 3) + "_" + meedit60.BibFrameTools.rec_type.Authority.ToString()))
                                    {
                                        meedit60.BibFrameTools.FIELD_RULE objRule = new meedit60.BibFrameTools.FIELD_RULE();
                                        if (RulesCache.ContainsKey((tmp_ar.Substring(1, 3) + "_" + meedit60.BibFrameTools.rec_type.Authority.ToString())))
                                        {
                                            // Rule selection mirrors the name branch: the
                                            // "_Authority" key is tried first, and finding one
                                            // switches iRecordType for the rest of the run.
                                            iRecordType = meedit60.BibFrameTools.rec_type.Authority;
                                            objRule = (meedit60.BibFrameTools.FIELD_RULE)RulesCache[tmp_ar.Substring(1, 3) + "_" + iRecordType.ToString()];
                                        }
                                        else if (RulesCache.ContainsKey(tmp_ar.Substring(1, 3)))
                                            objRule = (meedit60.BibFrameTools.FIELD_RULE)RulesCache[tmp_ar.Substring(1, 3)];
                                        else
                                            objRule = (meedit60.BibFrameTools.FIELD_RULE)RulesCache[tmp_ar.Substring(1, 3) + "_" + iRecordType];


                                        // When only subfield a is wanted, just $a is normalized
                                        // (with true); otherwise the rule's subfields are used
                                        // (with false).
                                        if (System.Convert.ToBoolean(ckonlyA.Checked))
                                            sString = objService.NormalizeSubjectEx(tmp_ar.Substring(8), "a", true);
                                        else
                                            sString = objService.NormalizeSubjectEx(tmp_ar.Substring(8), objRule.subfield, false);

                                        if (sString.IndexOf("{") > -1)
                                            sString = ConvertToUTF8(sString);

                                        //*** checks for second indicator checking
                                        if (tmp_ar.Substring(7, 1) == "0")
                                        {
                                            dr = new Hashtable();
                                            dLookupStart = DateTime.Now;
                                            //'***** Call the method
                                            melinked_data.resolve_element.LinkResolverService vService = 0;

                                            if (objRule.ind2 != null)
                                            {
                                                if (objRule.ind2.ContainsKey("0"))
                                                    vService = doc.GetVocabService(objRule.ind2["0"].ToString());
                                            }

                                            // Here the Library_of_Congress service is used for
                                            // resolver-linked-data rules and for plain resolver
                                            // rules with no mapped service. Every other case uses
                                            // the mapped service, or service 0, and there is no
                                            // separate Library_of_Congress_Linked_Data route as
                                            // there is for names.
                                            if (objRule.special_instructions == meedit60.BibFrameTools.processing_instructions.proc_resolver_linked_data || (objRule.special_instructions == meedit60.BibFrameTools.processing_instructions.proc_resolver && vService == 0))
                                            {
                                                vService = melinked_data.resolve_element.LinkResolverService.Library_of_Congress;
                                                if (!HashCache.ContainsKey(vService))
                                                {
                                                    HashCache.Add(melinked_data.resolve_element.LinkResolverService.Library_of_Congress, new Hashtable());
                                                    ar = objService.ResolveTerm(sString, melinked_data.resolve_element.LinkResolverService.Library_of_Congress,
                                                                                 string.Empty, ref dr, string.Empty, string.Empty, null);
                                                    Hashtable athash = new Hashtable();
                                                    athash.Add(sString, dr);
                                                    HashCache[vService] = athash;
                                                    if (_SW != null && dr["X-URI"] != null)
                                                        _SW.Write(DownloadLCCN((string)dr["X-URI"]));
                                                }
                                                else
                                                {
                                                    if (((Hashtable)HashCache[vService]).ContainsKey(sString))
                                                    {
                                                        dr = (Hashtable)((Hashtable)HashCache[vService])[sString];
                                                        ar = (string)dr["X-URI"];
                                                    }
                                                    else
                                                    {
                                                        ar = objService.ResolveTerm(sString, melinked_data.resolve_element.LinkResolverService.Library_of_Congress, string.Empty, ref dr, string.Empty, string.Empty, null);
                                                        Hashtable hash = (Hashtable)HashCache[vService];
                                                        hash.Add(sString, dr);
                                                        HashCache[vService] = hash;
                                                        if (_SW != null && dr["X-URI"] != null)
                                                            _SW.Write(DownloadLCCN((string)dr["X-URI"]));
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                if (!HashCache.ContainsKey(vService))
                                                {
                                                    HashCache.Add(vService, new Hashtable());
                                                    ar = objService.ResolveTerm(sString, vService, string.Empty, ref dr, string.Empty, string.Empty, null);
                                                    Hashtable athash = new Hashtable();
                                                    athash.Add(sString, dr);
                                                    HashCache[vService] = athash;

                                                    if (_SW != null && dr["X-URI"] != null)
                                                        _SW.Write(DownloadLCCN((string)dr["X-URI"]));
                                                }
                                                else
                                                {
                                                    if (((Hashtable)HashCache[vService]).ContainsKey(sString))
                                                    {
                                                        dr = (Hashtable)((Hashtable)HashCache[vService])[sString];
                                                        ar = (string)dr["X-URI"];
                                                    }
                                                    else
                                                    {
                                                        ar = objService.ResolveTerm(sString, vService, string.Empty, ref dr, string.Empty, string.Empty, null);
                                                        Hashtable hash = (Hashtable)HashCache[vService];
                                                        hash.Add(sString, dr);
                                                        HashCache[vService] = hash;
                                                        if (_SW != null && dr["X-URI"] != null)
                                                            _SW.Write(DownloadLCCN((string)dr["X-URI"]));
                                                    }
                                                }
                                            }

                                            dMessageEnd = DateTime.Now;
                                            dResponse += dMessageEnd.Subtract(dLookupStart).TotalSeconds;
                                            recordCount2 += 1;
                                            string sLCPrefTerm = (string)dr["X-PrefLabel"];
                                            string sLCURI = (string)dr["X-URI"];
                                            // Matching follows the name branch. In the report
                                            // line, the record term is shown lower-cased and
                                            // trimmed.
                                            if (ar.Trim().Length > 0 && tmp_ar.IndexOf(ar) < 0) //Found it
                                            {
                                                if (sLCPrefTerm.Trim().Length > 0 && sString.ToLowerInvariant().Trim().Normalize() != sLCPrefTerm.ToLowerInvariant().Trim().Normalize())
                                                {
                                                    sBuilder += "Term in Record: " + sString.ToLower().Trim().Normalize() + Environment.NewLine + "LC Preferred Term: " + sLCPrefTerm.Trim().Normalize() + Environment.NewLine + "URL: " + ar + Environment.NewLine;

                                                    change6 += 1;

                                                    if (ckVariant.Checked)
                                                    {
                                                        int iFlag = 1;


                                                        if (isMARC8)
                                                            iFlag = 3;
                                                        // Same download and re-decode as for names. The
                                                        // authority field follows the tag, so 650 reads "150
                                                        // " and 651 reads "151 ".
                                                        string xmlRecord = Encoding.UTF8.GetString(Encoding.GetEncoding(1252).GetBytes(objService.ReadUri(ar + ".marcxml.xml", "")));
                                                        string swap = ReadXML(xmlRecord, "1" + tmp_ar.Substring(2, 3), iFlag);
                                                        // In "only subfield a" mode, only the "$a" + term
                                                        // text is replaced, so the other subdivisions stay.
                                                        // A replacement that already starts with "$" is
                                                        // inserted in place of the whole "$a…" run.
                                                        // Otherwise the field's data is replaced outright.
                                                        // An empty replacement leaves the field as it is.
                                                        if (ckonlyA.Checked && swap.Trim().Length > 0)
                                                        {
                                                            // Example: with sString "Cats" and swap "Cats,
                                                            // Domestic", "$aCats$xBehavior." becomes "$aCats,
                                                            // Domestic$xBehavior.". The replacement only happens
                                                            // when "$a" plus the normalized term appears
                                                            // literally in the field.
                                                            if (!swap.StartsWith("$"))
                                                                tmp_ar = tmp_ar.Replace("$a" + sString, "$a" + swap);
                                                            else
                                                                tmp_ar = tmp_ar.Replace("$a" + sString, swap);
                                                        }
                                                        else if (swap.Trim().Length > 0)
                                                            tmp_ar = tmp_ar.Substring(0, 8) + swap;
                                                    }
                                                    else
                                                    {
                                                        s6xx = s6xx + sString + ":";
                                                        tag_record = true;
                                                    }
                                                }
                                                else if (sLCPrefTerm.Trim().Length == 0)
                                                {
                                                    s6xx = s6xx + sString + ":";
                                                    s1xx = s1xx + "Heading not found for:  " + sString + Environment.NewLine;
                                                    notfound6 += 1;
                                                    tag_record = true;
                                                }
                                                found6 += 1;
                                            }
                                            else //Not found
                                            {
                                                // A subject field that already holds the returned
                                                // URI is only counted as found.
                                                if (ar.Trim().Length > 0 && tmp_ar.IndexOf(ar) > -1)
                                                {
                                                    if (tmp_ar.Substring(1, 1) == "6")
                                                        found6 += 1;
                                                }
                                                else
                                                {
                                                    s6xx = s6xx + sString + ":";
                                                    s1xx = s1xx + "Heading not found for: " + sString + Environment.NewLine;
                                                    notfound6 += 1;
                                                    tag_record = true;
                                                }
                                            }

                                            // URI embedding works as for names: the $0 is added
                                            // only when the field has none and the option is on.
                                            if (sLCURI != "" && tmp_ar.IndexOf("$0") <= -1 && ckAddURIs.Checked)
                                                tmp_ar = tmp_ar + "$0" + sLCURI;
                                        }
                                    }
                                }
                            }

                            break;
                        default:
                            break;
                    }

                    // Every remaining line, edited or not, is buffered for the rewrite file. Lines
                    // blanked above, such as the leader in correction mode, are skipped.
                    if (appendVariant || ckAddURIs.Checked)
                    {
                        if (tmp_ar.Trim().Length > 0)
                            linkHeader = linkHeader + tmp_ar + Environment.NewLine;
                    }
                }
            }

            // All writers are closed before any file is copied or loaded, so the rewrite file is
            // complete when it replaces the source.
            objReader.Close();
            if (_SW is not null)
            {
                _SW.Flush();
                _SW.Close();
            }

            if (variantWriter != null)
                variantWriter.Close();

            if (!(sw == null))
            {
                sw.Flush();
                sw.Close();

                // An authorities file that received nothing is deleted, and a failed delete is
                // ignored.
                FileInfo fi2 = new FileInfo(txt_Authorities.Text);
                if (fi2.Length == 0)
                {
                    try
                    {
                        File.Delete(txt_Authorities.Text);
                    }
                    catch
                    {
                    }
                }
            }

            dMessageEnd = DateTime.Now;

            lbStatus.Text = "";
            // The report gives elapsed minutes, average seconds per lookup, total and flagged
            // record counts, and found, not-found and variant counts per tag group, followed by
            // the per-record details gathered in sOrigURL.
            sResults = "Validation Results:" + Environment.NewLine + "Process completed in: " + dMessageEnd.Subtract(dMessageStart).TotalMinutes + " minutes. " + Environment.NewLine + "Average Response Time from LC: " + (dResponse / recordCount2) + Environment.NewLine + "Total Records: " + records + Environment.NewLine + "Records with Invalid Headings: " + recordCount + Environment.NewLine + "**************************************************************" + Environment.NewLine + "1xx Headings Found: " + found1 + Environment.NewLine + "6xx Headings Found: " + found6 + Environment.NewLine + "7xx Headings Found: " + found7 + Environment.NewLine + "**************************************************************" + Environment.NewLine + "1xx Headings Not Found: " + notfound1 + Environment.NewLine + "6xx Headings Not Found: " + notfound6 + Environment.NewLine + "7xx Headings Not Found: " + notfound7 + Environment.NewLine + "**************************************************************" + Environment.NewLine + "1xx Variants Found: " + change1 + Environment.NewLine + "6xx Variants Found: " + change6 + Environment.NewLine + "7xx Variants Found: " + change7 + Environment.NewLine + "***************************************************************" + Environment.NewLine + Environment.NewLine + sOrigURL;

            // Extract and Save Delimited become available only when at least one record was
            // flagged. Both then work from RecordIndex and sTabbed of this run.
            if (recordCount > 0)
            {
                cmdExtract.Enabled = true;
                lnkDelimited.Visible = true;
            }

            // The rewritten temp file replaces the source only after a correction was made with
            // correction on, or whenever URIs were being added. It goes back through the editor
            // when one is attached; otherwise it is copied over the file on disk, or made into
            // binary MARC over a binary source.
            if ((change1 + change6 + change7 > 0 && ckVariant.Checked) || ckAddURIs.Checked)
            {
                if (!(MarcEditor_Window == null))
                    cglobal.mglobal.UpdateEditor(MarcEditor_Window, x, tmp_file, 1, true, false);
                else if (x != txt_Source.Text)
                {
                    string src = txt_Source.Text;
                    int iStatus = 0;
                    objMarc.ReadMnemonic(ref tmp_file, ref src, ref iStatus);
                }
                else
                    File.Copy(tmp_file, x, true);
            }

            // The results window is shown without blocking, so this form stays usable.
            frmResults fR = new frmResults();
            fR.rEdit.Text = sResults;
            fR.Show();
        }

        /// <summary>
        /// Turns a resolved URI into a downloaded authority. The text after the last "/" is taken
        /// as the LCCN; for example, a URI ending "/names/n12345678" requests n12345678. Its
        /// MARCXML is fetched from the LCCN permalink service and converted with the configured
        /// MARCXML stylesheet, or with the bundled mnemonic stylesheet when none is set or the file
        /// is missing. A conversion error returns "", so nothing is written for that heading.
        /// </summary>
        private string DownloadLCCN(string xurl)
        {
            var url = "https://lccn.loc.gov/" + xurl.Substring(xurl.LastIndexOf("/") + 1) + "/marcxml";
            var o = cglobal.mglobal.GetURL(url);
            var doc = cglobal.mglobal.CreateMARCEngine();

            int recordStatus = 0;
            string xsltLocation = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xsltLocation);
            if (xsltLocation.Trim() == "" || !File.Exists(xsltLocation))
                xsltLocation = cglobal.mglobal.AppPath() + "xslt\\MARC21slim2Mnemonic.xsl";

            try
            {
                return doc.ReadMARCXMLStreamtoMARC(o, xsltLocation, false, ref recordStatus, 2);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Builds one brief authority in mnemonic text from a source name field. It has a leader
        /// with the given encoding byte at leader position 9, and an 008 dated today. Its 100
        /// always takes indicators "10" with the source's subfield data, and its 670 cites the
        /// heading and the title. Example: "=700  1\$aSmith, John." with title "Cats" gives "=100
        /// 10$aSmith, John." and "=670  \\$aSmith, John. $bCats".
        /// </summary>
        private string BuildAuthority(string ar, string record_Title, string encoding)
        {
            string sOut = "=LDR  00000nz  " + encoding + "2200000o  4500" + Environment.NewLine;
            // The 008 starts with today's date as yyMMdd, followed by fixed coded values; "\" is a
            // blank.
            sOut = sOut + "=008  " + DateTime.Now.ToString("yyMMdd") + "n|\\acannaabn\\\\\\\\\\\\\\\\\\\\|n\\a|d\\\\\\\\||" + Environment.NewLine;
            sOut = sOut + "=100  10" + ar.Substring(8) + Environment.NewLine;
            sOut = sOut + "=670  \\\\$a" + NormalizeMARC(ar.Substring(8)).TrimEnd(". ".ToCharArray()) + ". $b" + record_Title + Environment.NewLine;

            return sOut;
        }

        /// <summary>
        /// Removes every subfield code, meaning a "$" followed by a lowercase letter or digit, and
        /// leaves the data and any other "$". For example, "$aSmith, John,$d1900-" becomes "Smith,
        /// John,1900-", while "$A" stays.
        /// </summary>
        private string NormalizeMARC(string record_Title)
        {
            System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex("\\$[a-z0-9]", System.Text.RegularExpressions.RegexOptions.Singleline);

            record_Title = rgx.Replace(record_Title, "");

            return record_Title;
        }

        private bool SaveAuthority(string db, string term, string normalize_term, string uri, string vocab_index)
        {
            try
            {
                var _Win = cglobal.IsWindows;
                local_api.Bib_Actions Bibact = new local_api.Bib_Actions
                {
                    Database_Host = db
                };

                if (!File.Exists(db))
                    Bibact.CreateDatabase(db, "");
                else
                {
                    var sSQL = "INSERT INTO Authority_db (vocab_index, display_text, normalize_text, uris) VALUES (@vocab_index, @display_text, @normalize_text, @uris) SELECT id'  WHERE NOT EXISTS(SELECT id FROM Authority_db WHERE vocab_id = @vocab_index AND normalized_text = @normalized_text)";
                    Hashtable paras = new Hashtable();
                    paras.Add("vocab_index", vocab_index);
                    paras.Add("display_text", term);
                    paras.Add("normalized_text", normalize_term);
                    paras.Add("uris", uri);
                    Bibact.UpdateSQL(db, sSQL, paras);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Converts downloaded MARCXML into mnemonic text with the configured MARCXML stylesheet,
        /// or the bundled one, and returns the data of the first line for the given field. It
        /// returns "" when the conversion yields nothing, the field is absent or any step throws.
        /// iFlag goes to the engine unchanged; when it is not 1, MARC21 format is set and the
        /// current record is MARC-8, the result is converted from UTF-8 to MARC-8 to match the
        /// record it is spliced into.
        /// </summary>
        private string ReadXML(string preferred_term_xml, string field, int iFlag)
        {
            mengine60.mengine60 objMarc = cglobal.mglobal.CreateMARCEngine();

            try
            {
                string sSettings = "";

                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref sSettings);
                if (sSettings.Trim() == "" || !File.Exists(sSettings))
                    sSettings = cglobal.mglobal.AppPath() + "xslt\\MARC21slim2Mnemonic.xsl";

                int processing_result = 0;
                string sMARC = objMarc.ReadMARCXMLStreamtoMnemonic(preferred_term_xml, sSettings, false, ref processing_result, iFlag);

                if (sMARC.Trim().Length > 0)
                {
                    sMARC = FindField(sMARC, field);
                    if (iFlag != 1 && cglobal.IsMARC21Format)
                    {
                        if (isMARC8)
                            sMARC = objMarc.ConvertUTF8String(sMARC);
                    }
                }

                return sMARC;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the data of the first mnemonic line that starts with "=" plus field. For
        /// example, "150 " matches "=150  \0$aCats." and returns "$aCats.". TrimEnd removes the
        /// "\r" left by splitting on "\n", and "" means no line matched.
        /// </summary>
        private string FindField(string data, string field)
        {
            var ar = data.Split("\n".ToCharArray());
            foreach (string str in ar)
            {
                if (str.StartsWith("=" + field))
                {
                    return str.Substring(8).TrimEnd();
                }
            }
            return "";
        }

        private void label1_Click(System.Object sender, System.EventArgs e)
        {
        }

        private void textBox2_TextChanged(System.Object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Sizes the labels and centres the form when it loads.
        /// </summary>
        private void frmValidateHeadings_Load(System.Object sender, System.EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this, false);
            this.ReallyCenterToScreen();
        }

        /// <summary>
        /// Copies the flagged records into a new mnemonic file and opens it in a new editor window.
        /// The source is prepared as in Process: editor content is saved to a temp file, a binary
        /// file is converted to mnemonic text, and a mnemonic file is read directly. With no
        /// flagged records it only shows a message.
        /// </summary>
        private void button1_Click(System.Object sender, System.EventArgs e)
        {
            mengine60.mengine60 objMarc = cglobal.mglobal.CreateMARCEngine();
            string ts = "";

            if (RecordIndex.Count > 0)
            {
                RecordIndex.Sort();
                string src = txt_Source.Text;
                if (txt_Source.Text.ToLower() == "[marceditor]")
                {
                    ts = cglobal.mglobal.GenerateTempFile("");
                    MarcEditor_Window.SaveFile(ts, false, false);
                    src = ts;
                }
                else if (cglobal.mglobal.IsMARC(txt_Source.Text))
                {
                    string t1 = cglobal.mglobal.GenerateTempFile("");
                    int intRecordStatus = 0;
                    objMarc.ReadMarc(ref src, ref t1, ref intRecordStatus);
                    src = t1;
                }
                else
                    src = txt_Source.Text;

                var f = cglobal.mglobal.GenerateTempFile("") + ".mrk";

                var sr = new StreamReader(src, Encoding.GetEncoding(1252), false);
                var sw = new StreamWriter(f, false, Encoding.GetEncoding(1252));
                int counter = 0;
                string inA = "";
                string lineA = "";
                while (sr.Peek() > -1)
                {
                    inA = sr.ReadLine();
                    // Records are numbered from 0 in file order to match linkIndex from the
                    // validation pass. The last line of the file is added to its record and
                    // closes it.
                    if (inA.Trim().Length == 0 || sr.Peek() == -1)
                    {
                        if (inA.Trim().Length != 0)
                            lineA = lineA + inA + Environment.NewLine;
                        // A blank line with nothing buffered does not advance counter, so runs of
                        // blank lines between records do not shift the numbering.
                        if (lineA.Length > 0)
                        {
                            if (RecordIndex.Contains(counter))
                                sw.WriteLine(lineA);
                            lineA = "";
                            counter += 1;
                        }
                    }
                    else
                    {
                        lineA = lineA + inA + Environment.NewLine;
                    }
                }

                sr.Close();
                sw.Close();
                // The extracted file opens in a new editor instance, and the editor attached to
                // this form is left as it is.
                meEditor frmMain = new meEditor();
                frmMain.LoadFile(f, true, true);
                frmMain.Show();

                cglobal.mglobal.RaiseMessage("Files have been extracted");
            }
            else
                cglobal.mglobal.RaiseMessage("No records are tagged to be extracted.");
        }

        /// <summary>
        /// Writes the tab-delimited report from the last Process run: a header row, then sTabbed.
        /// The dialog starts in the saved "save" folder, and a cancelled dialog writes nothing.
        /// </summary>
        private void lnkDelimited_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string sSettings = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", "", ref sSettings);
            string sFilename = cglobal.mglobal.SaveFile(sSettings, "Tab Delimited File (*.txt)|*.txt|All Files (*.*)|*.*", ".txt", "Save as Delimited Text");
            if (sFilename.Trim().Length > 0)
            {
                string sHeader = "Record ID\t1xx Headings\t6xx Headings\t7xx Headings" + Environment.NewLine;
                // The file is written in code page 1252, so characters outside it are replaced by
                // the encoder's fallback.
                var sw = new StreamWriter(sFilename, false, Encoding.GetEncoding(1252));
                sw.WriteLine(sHeader + sTabbed);
                sw.Close();
            }
        }

        /// <summary>
        /// Picks the source file. The dialog starts in the saved "open" folder, defaulting to the
        /// user data path, and a cancelled dialog leaves the text box unchanged.
        /// </summary>
        private void cmdOpen_Click(System.Object sender, System.EventArgs e)
        {
            string sFilename = "";
            string sFilter = "MARC Text File (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Files (*.mrc)|*.mrc|Text Files (*.txt)|*.txt|MARC21XML, MODS (*.xml)|*.xml|MARC21XML (*.mrcx)|*.mrcx|All Files (*.*)|*.*";
            string sSettings = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref sSettings);
            sFilename = cglobal.mglobal.OpenFile(sSettings, sFilter, "*.mrk", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"));
            if (sFilename.Length != 0)
            {
                txt_Source.Text = sFilename;
            }
        }

        /// <summary>
        /// Picks the path where Process writes generated brief authorities. The choice only lands
        /// in txt_Authorities, which Process reads when a run starts.
        /// </summary>
        private void cmdAuthorities_Click(System.Object sender, System.EventArgs e)
        {
            string sFilename = "";
            string sFilter = "MARC Text File (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Files (*.mrc)|*.mrc|Text Files (*.txt)|*.txt|MARC21XML, MODS (*.xml)|*.xml|MARC21XML (*.mrcx)|*.mrcx|All Files (*.*)|*.*";
            string sSettings = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref sSettings);
            sFilename = cglobal.mglobal.SaveFile(sSettings, sFilter, "*.mrk", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));
            if (sFilename.Length != 0)
            {
                txt_Authorities.Text = sFilename;
            }
        }

        /// <summary>
        /// The authorities path controls are shown only while brief-heading generation is on, and
        /// their values are kept while they are hidden.
        /// </summary>
        private void ckGenerateBriefHeadings_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            bool bGenerateBriefHeadings = ckGenerateBriefHeadings.Checked;
            label3.Visible = bGenerateBriefHeadings;
            txt_Authorities.Visible = bGenerateBriefHeadings;
            cmdAuthorities.Visible = bGenerateBriefHeadings;
        }

        /// <summary>
        /// Any drag over the source box is accepted as a copy; DragDrop then reads the dropped file
        /// name.
        /// </summary>
        private void txt_Source_DragEnter(System.Object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Takes the first of the dropped names. On Windows it is expanded to its long form before
        /// it is shown.
        /// </summary>
        private void txt_Source_DragDrop(System.Object sender, System.Windows.Forms.DragEventArgs e)
        {
            string string_file = ((string[])e.Data.GetData("FileName"))[0];
            if (cglobal.IsWindows)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder(255);
                string_file = cglobal.mglobal.ToLongName(string_file);
            }

            txt_Source.Text = string_file;
        }

        private void lbStatus_Click(System.Object sender, System.EventArgs e)
        {
        }
    }
}
