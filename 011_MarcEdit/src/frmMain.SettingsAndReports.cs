/*
 * Handles main-window menu, combo and link events: exporting and importing settings, importing an
 * integration profile package, opening tools and data folders, starting and ending the watcher
 * process, resetting configuration, and producing two MARC reports. The integration import reads
 * an XML package and replaces the integrations and oclcapi sections of the integration config. It
 * appends service entries to the batch database and renumbers Z39.50 ids that already exist there,
 * so that later service elements match the new ids. Both reports convert a non-mnemonic input into
 * a temporary mnemonic file with the MARC engine, tally line data in hashtables, sort the keys for
 * output and delete the temporary file. The Linux launcher boxes and links forward to the existing
 * menu handlers, so both entry points share one code path.
 */
using MarcEdit.Resources;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace MarcEdit
{
    public partial class frmMain : Form
    {
        #region Events
        /// <summary>
        /// Opens the tool chosen in the recent-tools combo. The key is looked up in
        /// program_key_list by the combo's selected index, so the list and the combo items must
        /// stay in the same order. Any exception, including one from opening the chosen form, is
        /// caught and passed to RaiseError instead of escaping the event.
        /// </summary>
        private void cmbLastToolUsed_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                string sKey = program_key_list[cmbLastToolUsed.SelectedIndex];
                // IndexOf matches anywhere in the key, so any key that contains "skip", not only
                // one equal to it, ends the handler without opening anything.
                if (sKey.IndexOf("skip") != -1) return;
                // External keys are handled by existing menu handlers rather than by reflection.
                // An external key that matches neither case still reaches the return below and
                // opens nothing.
                if (sKey.IndexOf("external") != -1)
                {
                    switch (sKey)
                    {
                        case "external_delimiter":
                            mnuAddinTranslator_Click(this, new EventArgs());
                            break;
                        case "external_explorer":
                            toolStripMenuItem3_Click(this, new EventArgs());
                            break;
                    }
                    return;
                }
                // The editor is built with a null argument, so it needs its own branch instead of
                // the parameterless creation used below.
                if (sKey == "meEditor")
                {
                    Form o = new meEditor(null);
                    o.Show();
                }
                else
                {
                    // Reflection builds the form from its type name using the parameterless
                    // constructor; for example, the key "frmExpressionStore" creates
                    // MarcEdit.frmExpressionStore. If no type has that name, or the type is not a
                    // Form, o is null and Show throws, which the catch reports.
                    Form o = Assembly.GetExecutingAssembly().CreateInstance("MarcEdit." + sKey) as Form;
                    o.Show();
                }
            }
            catch (Exception ex)
            {
                cglobal.mglobal.RaiseError(ex.ToString());
            }
        }
        /// <summary>
        /// Asks for confirmation only while the editor instance count is above zero. If the count
        /// is zero or below, e.Cancel is left as it came in and the close goes ahead without a
        /// prompt.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (cglobal.pEditorInstances > 0)
            {
                if (MessageBox.Show("The MarcEditor still appears to be open.  Closing the program now will lose any unsaved worked.  Are you sure you want to continue?", "Closing MarcEdit", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The count is set to -1 before the close is allowed, so code that checks for
                    // a positive count no longer sees an open editor.
                    cglobal.pEditorInstances = -1;
                    e.Cancel = false;
                }
                else
                    e.Cancel = true;
            }

        }
        private void mnuToolsExpressionStore_Click(object sender, EventArgs e)
        {
            frmExpressionStore o = new frmExpressionStore();
            o.Show();
        }
        private void temporaryDataPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mglobal.OpenFileOrFolder(cglobal.mglobal.GetTempPath());
        }
        private void exportSettingsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmExportSettings export_form = new frmExportSettings();
            export_form.ShowDialog();
        }
        private void importSettingsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Only a non-empty path goes on to the import; an empty result from the dialog ends
            // the handler.
            string sFile = cglobal.mglobal.OpenFile("", "Export File (*.export)|*.export", ".export", "Open Export File");
            if (sFile != "")
            {
                import_settings_class iClass = new import_settings_class();
                iClass.ImportSharedSettings(sFile, false);
            }
        }
        private void exportIntegrationSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmIntegrationSettingsExport exp = new frmIntegrationSettingsExport();
            exp.ShowDialog();
        }
        /// <summary>
        /// Imports an integration profile package. It first backs up the current files, then
        /// replaces the integrations and oclcapi nodes in the integration config and appends
        /// service nodes to the batch database. Z39.50 ids that collide with ids already in the
        /// batch database are renumbered on the way in.
        /// </summary>
        private void importIntegrationSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string SPath = "";
            // The last "open" folder setting, or My Documents if there is none, is used as the
            // starting folder for the file dialog.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), ref SPath);
            string oFile = cglobal.mglobal.OpenFile(SPath, "XML Files (*.xml)|*.xml|All Files (*.*)|*.*", "xml", "Integration Profile Package");

            // A null or empty path means no file was chosen, so the handler returns before any
            // file is copied or changed.
            if (String.IsNullOrEmpty(oFile)) return;

            if (!File.Exists(oFile))
            {
                cglobal.mglobal.RaiseError("Import package does not appear to exist.");
                return;
            }

            string xmlvalue;
            Dictionary<string, string> idReplacement = new Dictionary<string, string>();

            // The whole package is read into memory so that the reader below can parse it from a
            // string.
            xmlvalue = File.ReadAllText(oFile, new UTF8Encoding(false));
            XmlTextReader reader;

            // If the user has no integration config yet, it is seeded from the shadow copy. A copy
            // failure is ignored, and any later write to the missing file then fails inside the
            // main try.
            if (!File.Exists(cglobal.mglobal.IntegrationConfigPath()))
                try { File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "integrations.xml", cglobal.mglobal.IntegrationConfigPath(), true); }
                catch { }

            try
            {
                // Both files are backed up before anything is changed. The two copies share one
                // try, so if the first copy throws, the second is skipped and the import still
                // continues without that backup.
                File.Copy(cglobal.mglobal.IntegrationConfigPath(), cglobal.mglobal.NextAvailableFilename(cglobal.mglobal.IntegrationConfigPath() + ".bak"), true);
                File.Copy(cglobal.mglobal.MEBatchPath(), cglobal.mglobal.NextAvailableFilename(cglobal.mglobal.MEBatchPath() + ".bak"), true);
            }
            catch { }

            try
            {
                // The XmlTextReader constructor does not parse the text, so malformed markup
                // normally shows up at Read, inside the catch around the loop below.
                reader = new XmlTextReader(xmlvalue, XmlNodeType.Document, null);
            }
            catch (Exception)
            {
                cglobal.mglobal.RaiseError("Error Processing Config file.  If this continues, please review the xml file for errors.");
                return;
            }

            try
            {
                // ReadOuterXml and ReadInnerXml leave the reader on the node after the element, so
                // that node is handled without another Read, or a sibling written right after it
                // would be skipped.
                bool skipRead = false;
                while (skipRead || reader.Read())
                {
                    skipRead = false;
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        string strName = reader.LocalName;

                        // The package's integrations element replaces the config's node as a
                        // whole: the old node is deleted first so that only one integrations node
                        // exists under /appsettings. The copied markup is then scanned again so
                        // that its ils values can be rewritten.
                        if (reader.LocalName == "integrations")
                        {
                            string singleNode = reader.ReadOuterXml();
                            skipRead = true;
                            cglobal.cxmlini.DeleteConfigNode(cglobal.mglobal.IntegrationConfigPath(), "integrations");
                            cglobal.cxmlini.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "/appsettings", singleNode);

                            // This reader parses the copy taken from the package, not the config
                            // file, so renumbering in the config happens through SaveSettings
                            // below.
                            XmlTextReader subReader = new XmlTextReader(singleNode, XmlNodeType.Element, null);

                            bool skipSubRead = false;
                            while (skipSubRead || subReader.Read())
                            {
                                skipSubRead = false;
                                string sName = subReader.LocalName;
                                // Only elements whose names start with "ils" are processed, apart
                                // from ils_service. ReadInnerXml returns the element's content;
                                // for example, an element holding 12 yields "12".
                                if (sName.StartsWith("ils") && sName != "ils_service")
                                {
                                    string sValue = subReader.ReadInnerXml();
                                    skipSubRead = true;

                                    // The batch database is checked with the XPath
                                    // service[@id='...']. For example, if id 12 already exists and
                                    // the next free id is 40, the map records 12 → 40 and 40 is
                                    // the value saved in the config.
                                    if (sName.EndsWith("z3950_id"))
                                    {
                                        //This is an Z3950 value, check to see if the ID has been duplicated
                                        if (cglobal.cxmlini.BatchIdExists(cglobal.mglobal.MEBatchPath(), "service[@id='" + sValue + "']"))
                                        {
                                            int new_id = cglobal.cxmlini.BatchGetNextAvailableId(cglobal.mglobal.MEBatchPath(), false);
                                            // Dictionary.Add throws on a repeated key. Because of
                                            // the catch below, a second reference to the same
                                            // colliding id ends the import with an error at that point.
                                            idReplacement.Add(sValue, new_id.ToString());
                                            sValue = new_id.ToString();
                                        }
                                    }

                                    // This overwrites the value in the integrations node that was
                                    // just appended, so the config holds the renumbered id rather
                                    // than the one from the package.
                                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sName, sValue);
                                }
                            }
                        }
                        else if (reader.LocalName == "oclcapi")
                        {
                            // The oclcapi section is replaced whole, the same way as integrations,
                            // with no id renumbering.
                            string singleNode = reader.ReadOuterXml();
                            skipRead = true;
                            cglobal.cxmlini.DeleteConfigNode(cglobal.mglobal.IntegrationConfigPath(), "oclcapi");
                            cglobal.cxmlini.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "/appsettings", singleNode);
                        }
                        else if (reader.LocalName == "service")
                        {
                            // The id attribute must be read before ReadOuterXml, because that call
                            // moves the reader past the element. An element with no id gives null,
                            // and ContainsKey(null) throws into the catch below.
                            string id = reader.GetAttribute("id");
                            string singleNode = reader.ReadOuterXml();
                            skipRead = true;

                            // Only ids renumbered by an integrations element seen earlier in the
                            // package are in the map. Replace changes every double-quoted value in
                            // the element text that equals the old id; for example, "12" becomes
                            // "40".
                            if (idReplacement.ContainsKey(id))
                                singleNode = singleNode.Replace("\"" + id + "\"", "\"" + idReplacement[id] + "\"");

                            // Existing services are not removed first, so imported services are
                            // added alongside the ones already in the batch database.
                            cglobal.cxmlini.AppendNode(cglobal.mglobal.MEBatchPath(), "/mebatch_db", singleNode);
                        }
                    }
                }
                // Any parse or write error jumps past Close to the catch, which reports it in place
                // of the completion message.
                reader.Close();
            }
            catch
            {
                // Nodes written before the failure stay in place; the .bak copies made above are
                // what remain of the earlier state.
                cglobal.mglobal.RaiseError("Error Processing Config file.  If this continues, please review the xml file for errors.");
                return;
            }

            cglobal.mglobal.RaiseMessage("Import has completed.");
        }
        private void mnutoolsVirtualKeyboard_Click(object sender, EventArgs e)
        {
            frmVirtualKeyboard o = new frmVirtualKeyboard();
            o.Show();
        }
        private void cmdUnicodeHelp_Click(object sender, EventArgs e)
        {
            mglobal.OpenURL("https://unicode-help.example/replacement-unicode-fonts");
        }
        private void startWatcherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts a second copy of this executable with /headless, which runs as the watcher.
            cglobal.mglobal.ExecuteExternalProgram(Application.ExecutablePath, "/headless", false);
        }
        private void endWatcherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int processid = -1;
            // The watcher is started headless and so has no main window; it records its process id.
            // If there is none, processid stays -1 and GetProcessById throws.
            foreach (Process p in cglobal.mglobal.WatcherProcesses())
                processid = p.Id;

            // When several watcher processes are listed, the loop keeps only the last one's id, so
            // only that process is named and killed.
            if (MessageBox.Show("Are you sure you want to close the Watcher (id: " + processid.ToString() + ")", "Close MarcEdit Watcher", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // GetProcessById throws if the process has already exited; this handler does not
                // catch that.
                Process p = Process.GetProcessById(processid);
                p.Kill();

                cglobal.mglobal.RaiseMessage("Process has been shutdown.");
            }
        }
        /// <summary>
        /// Builds a tab-delimited report that counts how often each tag occurs and how often each
        /// subfield code occurs under each tag. The input is converted to mnemonic text first if
        /// needed, scanned line by line, and the report is written to a file the user chooses.
        /// </summary>
        private void fieldCountReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string SPath;
            SPath = "";

            // Column headers come from the localized message dictionary, and the last argument is
            // the fallback text.
            string fieldheader = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_header_field", "Field");
            string subheader = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_header_subfield", "Subfield");
            string totalheader = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_header_total", "Total");

            string fName = "";

            // SPath is reused: it first holds the "open" folder for the input dialog and is then
            // overwritten with the "save" folder.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref SPath);
            fName = cglobal.mglobal.OpenFile(SPath, "MARC Files (*.mrc)|*.mrc|MARC-8 MARC File (*.mrc)|*.mrc|UTF-8 MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*", "*.mrc", "Select File for Report");

            if (String.IsNullOrEmpty(fName)) return;

            if (File.Exists(fName) == false)
            {
                cglobal.mglobal.RaiseError("Defined file does not appear to exist.");
                return;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref SPath);
            string ff, flt;
            ff = "Tabbed Delimited File (*.txt)|*.txt|All Files (*.*)|*.*";
            flt = "*.txt";

            string sFile = cglobal.mglobal.SaveFile(SPath, ff, flt, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));
            // The chosen file's folder is stored as the new "save" setting; an empty result from
            // the save dialog ends the handler before any output file is created.
            if (sFile.Length != 0) cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", sFile.Substring(0, sFile.LastIndexOf(mglobal.gslash)));
            else return;


            System.Text.UTF8Encoding UTF8 = new System.Text.UTF8Encoding(false);
            // The output file is created or truncated here, but its text is only written once
            // counting is finished.
            FileStream fs = new FileStream(sFile, FileMode.Create, FileAccess.Write);
            IDictionaryEnumerator ienum;

            Hashtable hResults = new Hashtable();
            int ii = 0;
            string sField = "";
            string[] split;
            Hashtable subf = new Hashtable();
            string strFile = "";
            string TXT = "";
            StreamReader sr;

            frmStatus frm = new frmStatus();
            frm.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/title", ("MarcEdit: Generating Report"));
            frm.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/status_window", "Generating Report...Please wait.");
            frm.Show();
            Application.DoEvents();

            //Check to see if it's in mnemonic format, if not, do a conversion
            if (cglobal.mglobal.IsMnemonicFile(fName) == false)
            {
                // The MARC engine writes a mnemonic copy of the input into a new temporary file,
                // and only that copy is read below.
                int iConversionType = 0;
                strFile = cglobal.mglobal.GenerateTempFile("");

                mengine60.mengine60 mEngine = cglobal.mglobal.CreateMARCEngine();
                mEngine.ReadMarc(ref fName, ref strFile, ref iConversionType);
            }
            else
                strFile = fName;

            Application.DoEvents();
            //Recors are in mnemonics, let's read the data
            sr = new StreamReader(strFile, System.Text.Encoding.UTF8);
            // Peek returns -1 at the end of the stream, so the loop reads every line, including
            // blank ones, which the next check skips.
            while (sr.Peek() > -1)
            {
                TXT = sr.ReadLine();
                if (TXT.Trim().Length != 0)
                {
                    // The leader is renamed "=000" so that it is counted and sorted as tag 000,
                    // ahead of 001.
                    if (TXT.Substring(0, 4).ToLower() == "=ldr") TXT = "=000" + TXT.Substring(4);
                    // Only lines longer than four characters are counted; a line holding just a
                    // tag such as "=001" is skipped.
                    if (TXT.Length > 4)
                    {
                        sField = TXT.Substring(1, 3);
                        // Splitting on '$' leaves the tag and indicators in split[0], and each
                        // later piece starts with its subfield code. For example, "=245
                        // 10$aTitle$cName" counts a and c once each under 245.
                        split = TXT.Split("$".ToCharArray());
                        // The subfield table for a tag is created the first time the tag is seen,
                        // even when the tag has no subfields, so the cast in the output loop
                        // always finds a table.
                        if (!subf.ContainsKey(sField)) subf.Add(sField, new Hashtable());
                        //Collect the information on field+subfield
                        for (ii = 1; ii < split.Length; ii++)
                        {
                            Hashtable objTMP = (Hashtable)subf[sField];
                            // Empty pieces, such as the one produced by "$$", are skipped because
                            // they have no code.
                            if (split[ii].Length >= 1)
                            {
                                if (objTMP.ContainsKey(split[ii].Substring(0, 1)))
                                {
                                    // Counts are stored as boxed ints, so they are converted back
                                    // to int before being incremented.
                                    objTMP[split[ii].Substring(0, 1)] = Convert.ToInt32(objTMP[split[ii].Substring(0, 1)].ToString()) + 1;
                                    subf[sField] = objTMP;
                                }
                                else
                                {
                                    objTMP.Add(split[ii].Substring(0, 1), 1);
                                    subf[sField] = objTMP;
                                }
                            }
                        }
                        //Collect the field
                        if (hResults.ContainsKey(TXT.Substring(1, 3))) hResults[TXT.Substring(1, 3)] = Convert.ToInt32(hResults[TXT.Substring(1, 3)].ToString()) + 1;
                        else hResults.Add(TXT.Substring(1, 3), 1);
                    }
                }
            }
            sr.Close();


            string[] arrResults = new string[hResults.Keys.Count];
            hResults.Keys.CopyTo(arrResults, 0);
            // Sorting gives the report ascending tag order, for example 000, 001, 245.
            Array.Sort(arrResults);
            ii = 0;
            //format our results
            TXT = fieldheader + "\t" + subheader + "\t" + totalheader + Environment.NewLine;
            foreach (String s in arrResults)
            {
                // Every count starts at 1, so every collected tag passes this check and is
                // written.
                if (Convert.ToInt32(hResults[s].ToString()) > 0)
                {
                    // Subfield rows follow the hashtable's enumeration order, not alphabetical
                    // order.
                    ienum = ((Hashtable)subf[s]).GetEnumerator();
                    ii++;
                    TXT += s.PadRight(3, '0') + "\t\t" + hResults[s].ToString() + Environment.NewLine;
                    while (ienum.MoveNext())
                    {
                        // Each subfield row has the form tab, "$a", tab, count, under its tag's
                        // row.
                        TXT += "\t$" + ienum.Key + "\t" + ienum.Value + Environment.NewLine;
                    }
                }
            }

            // The file is deleted only when it is a temporary conversion copy, so the user's input
            // is never removed. A failed delete is ignored.
            if (strFile != fName) { try { File.Delete(strFile); } catch { }; }

            frm.Close();

            // The writer wraps the stream opened earlier, and closing the writer also closes that
            // stream. Text is written as UTF-8 without a byte order mark.
            StreamWriter ooo = new StreamWriter(fs, UTF8);
            ooo.Write(TXT);
            ooo.Close();

            cglobal.mglobal.RaiseMessage("Your report has been generated");
        }
        /// <summary>
        /// Counts records in eight material categories based on leader bytes 06 and 07, then breaks
        /// each category down by form of item from the 008 or, if that gives nothing, by 245 $h.
        /// The results are shown in a results window and are not saved to a file.
        /// </summary>
        private void materialTypeReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // All eight categories are preset to 0, so the increments below and the int casts in
            // the output loop always find an entry.
            Hashtable htBreak = new Hashtable();
            Hashtable htSub = new Hashtable();
            htBreak.Add("Books", 0);
            htBreak.Add("Continuing Resources", 0);
            htBreak.Add("Visual Materials", 0);
            htBreak.Add("Mixed Materials", 0);
            htBreak.Add("Maps", 0);
            htBreak.Add("Scores", 0);
            htBreak.Add("Sound Recordings", 0);
            htBreak.Add("Computer Files", 0);

            string strFile = "";
            string TXT = "";
            string fName;
            string MatType = "";
            string MatSubType = "";
            string sPath = "";
            // br008 is reset at each leader and set when the 008 yields a form. A later 245 $h is
            // counted only while it is still false, which depends on the leader, 008 and 245
            // appearing in that order within a record.
            bool br008 = false;
            StreamReader sr;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref sPath);
            fName = cglobal.mglobal.OpenFile(sPath, "MARC Files (*.mrc)|*.mrc|MARC-8 MARC File (*.mrc)|*.mrc|UTF-8 MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*", "*.mrc", "Select File for Report");
            if (String.IsNullOrEmpty(fName)) return;

            if (File.Exists(fName) == false)
            {
                cglobal.mglobal.RaiseError("Defined file does not appear to exist.");
                return;
            }

            frmStatus frm = new frmStatus();
            frm.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/title", ("MarcEdit: Generating Report"));
            frm.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/status_window", "Generating Report...Please wait.");
            frm.Show();
            Application.DoEvents();
            //Check to see if it's in mnemonic format, if not, do a conversion
            if (cglobal.mglobal.IsMnemonicFile(fName) == false)
            {
                int iConversionType = 0;
                strFile = cglobal.mglobal.GenerateTempFile("");

                mengine60.mengine60 mEngine = cglobal.mglobal.CreateMARCEngine();
                mEngine.ReadMarc(ref fName, ref strFile, ref iConversionType);
            }
            else
                strFile = fName;

            //Recors are in mnemonics, let's read the data
            sr = new StreamReader(strFile, new UTF8Encoding(false), false);
            while (sr.Peek() > -1)
            {
                TXT = sr.ReadLine();
                if (TXT.Trim().Length != 0)
                {
                    // The mnemonic prefix "=LDR" plus two spaces is six characters long, so string
                    // index 12 is leader byte 06 (type of record) and index 13 is byte 07
                    // (bibliographic level).
                    if (TXT.Substring(0, 4).ToLower() == "=ldr" || TXT.Substring(0, 4).ToLower() == "=000")
                    {
                        string x = TXT.Substring(12, 1);
                        MatType = TXT.Substring(13, 1);
                        br008 = false;

                        switch (x.ToLower())
                        {
                            case "a":
                            case "t":
                                // For types a and t, bibliographic levels a, c, d and m count as
                                // Books; any other level, such as s, counts as Continuing
                                // Resources.
                                Regex f = new Regex("[acdm]");
                                if (f.IsMatch(MatType))
                                {
                                    htBreak["Books"] = Convert.ToInt32(htBreak["Books"]) + 1;
                                    MatSubType = "Books";
                                }
                                else
                                {
                                    htBreak["Continuing Resources"] = Convert.ToInt32(htBreak["Continuing Resources"]) + 1;
                                    MatSubType = "Continuing Resources";
                                }
                                break;
                            case "g":
                            case "k":
                            case "o":
                            case "r":
                                htBreak["Visual Materials"] = Convert.ToInt32(htBreak["Visual Materials"]) + 1;
                                MatSubType = "Visual Materials";
                                break;
                            case "p":
                                htBreak["Mixed Materials"] = Convert.ToInt32(htBreak["Mixed Materials"]) + 1;
                                MatSubType = "Mixed Materials";
                                break;
                            case "e":
                            case "f":
                                htBreak["Maps"] = Convert.ToInt32(htBreak["Maps"]) + 1;
                                MatSubType = "Maps";
                                break;
                            case "c":
                            case "d":
                                htBreak["Scores"] = Convert.ToInt32(htBreak["Scores"]) + 1;
                                MatSubType = "Scores";
                                break;
                            case "i":
                            case "j":
                                htBreak["Sound Recordings"] = Convert.ToInt32(htBreak["Sound Recordings"]) + 1;
                                MatSubType = "Sound Recordings";
                                break;
                            case "m":
                                htBreak["Computer Files"] = Convert.ToInt32(htBreak["Computer Files"]) + 1;
                                MatSubType = "Computer Files";
                                break;
                        }
                    }
                    else if (TXT.Substring(0, 4) == "=008")
                    {
                        string set = "";
                        // The same six-character offset applies: index 35 is 008/29, the form of
                        // item for maps and visual materials, and index 29 is 008/23 for the other
                        // categories.
                        if (MatSubType == "Maps" || MatSubType == "Visual Materials")
                            set = TXT.Substring(35, 1);
                        else
                            set = TXT.Substring(29, 1);

                        // Codes not listed map to an empty string, so nothing is counted and br008
                        // stays false, which leaves the 245 fallback open.
                        switch (set.ToLower())
                        {
                            case "a":
                                set = "Microfilm";
                                break;
                            case "b":
                                set = "Microform";
                                break;
                            case "c":
                                set = "Microopaque";
                                break;
                            case "d":
                                set = "Large Print";
                                break;
                            case "f":
                                set = "Brailie";
                                break;
                            case "o":
                                set = "Online";
                                break;
                            case "q":
                                set = "Direct Electronic";
                                break;
                            case "r":
                                set = "Regular Print Reproduction";
                                break;
                            case "s":
                                set = "Electronic";
                                break;
                            default:
                                set = "";
                                break;
                        }

                        if (set != "")
                        {
                            br008 = true;
                            // Sub-keys join the category and the form with an underscore, for
                            // example "Books_Online".
                            if (!htSub.ContainsKey(MatSubType + "_" + set)) htSub.Add(MatSubType + "_" + set, 1);
                            else htSub[MatSubType + "_" + set] = Convert.ToInt32(htSub[MatSubType + "_" + set]) + 1;
                        }
                    }
                    else if (TXT.Substring(0, 4) == "=245")
                    {
                        string SET = "";
                        if (br008 == false && TXT.IndexOf("$h") > -1)
                        {
                            string[] sSplit = TXT.Split("$".ToCharArray());
                            foreach (string s in sSplit)
                            {
                                if (s.StartsWith("h"))
                                {
                                    // For example, "h[electronic resource] /" loses the h and the
                                    // brackets, is trimmed to "electronic resource" and is then
                                    // capitalized to "Electronic resource".
                                    SET = s.Substring(1).Replace("[", "").Replace("]", "").TrimEnd(" /.:;".ToCharArray());
                                    SET = SET.Substring(0, 1).ToUpper() + SET.Substring(1);
                                    break;
                                }
                            }

                            // The earlier IndexOf check guarantees that a piece starting with h
                            // exists, so SET is taken from the first such piece.
                            if (!htSub.ContainsKey(MatSubType + "_" + SET)) htSub.Add(MatSubType + "_" + SET, 1);
                            else htSub[MatSubType + "_" + SET] = Convert.ToInt32(htSub[MatSubType + "_" + SET]) + 1;
                        }
                    }
                }
            }
            sr.Close();
            //That's all the counting done.  Now we need to write the output.
            frmResults o = new frmResults();
            string results = "Material Type Report Results" + Environment.NewLine + Environment.NewLine;
            string[] arrBreak = new string[htBreak.Count];
            string[] arrSubs = new string[htSub.Count];
            htBreak.Keys.CopyTo(arrBreak, 0);
            htSub.Keys.CopyTo(arrSubs, 0);
            Array.Sort(arrSubs);
            Array.Sort(arrBreak);

            foreach (string s in arrBreak)
            {
                // Categories with no records are left out of the results.
                if ((int)htBreak[s] > 0)
                {
                    results += s + ": " + Convert.ToString((int)htBreak[s]) + Environment.NewLine;
                    foreach (string sr2 in arrSubs)
                    {
                        // Sub-keys are matched by prefix, and the "Category_" part is removed;
                        // "Maps_Online" prints as "Online" under Maps. None of the eight names is
                        // a prefix of another, so each sub-key is listed under exactly one
                        // category.
                        if (sr2.StartsWith(s))
                            results += "\t" + sr2.Substring(s.Length + 1) + ": " + Convert.ToString((int)htSub[sr2]) + Environment.NewLine;
                    }
                }
            }

            if (strFile != fName) { try { File.Delete(strFile); } catch { }; }

            frm.Close();

            o.rEdit.Text = results;
            o.Show();

        }
        private void fileCharacterizationReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmFileCharacterizations o = new frmFileCharacterizations();
            o.Show();
        }

        private void restoreConfigurationDataFromBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmRestoreBackup restore = new frmRestoreBackup();
            restore.ShowDialog();
        }

        /// <summary>
        /// Deletes the configuration folder and, on Windows only, copies a fresh configs folder
        /// back from the application folder or the shadow folder. Every exception is swallowed, so
        /// the user sees no message whether the reset works or fails.
        /// </summary>
        private void resetConfigurationDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to reset your configuration data?", "Reset Configuration Data?", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            try
            {
                if (Directory.Exists(cglobal.mglobal.ConfigDataPath()))
                    Directory.Delete(cglobal.mglobal.ConfigDataPath(), true);

                string strDest, strSource;
                strDest = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                if (cglobal.IsWindows)
                {
                    if (!strDest.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        strDest += Path.DirectorySeparatorChar;

                    strSource = "configs";

                    // The application folder's copy is used first; the shadow copy is used only
                    // when the application copy is missing. Neither is copied if the user's
                    // configs folder already exists.
                    if (Directory.Exists(cglobal.mglobal.AppPath() + strSource) && !Directory.Exists(cglobal.mglobal.UserDataPath() + strSource))
                        cglobal.mglobal.CopyFolder(cglobal.mglobal.AppPath() + strSource, cglobal.mglobal.UserDataPath() + strSource);
                    else if (Directory.Exists(cglobal.mglobal.ShadowPath() + strSource) && !Directory.Exists(cglobal.mglobal.UserDataPath() + strSource))
                        cglobal.mglobal.CopyFolder(cglobal.mglobal.ShadowPath() + strSource, cglobal.mglobal.UserDataPath() + strSource);

                    // Path fixing in the fresh config.xml is attempted, and any failure is
                    // ignored.
                    try { cglobal.mglobal.FixFilePaths(cglobal.mglobal.ConfigDataPath() + "config.xml"); } catch { }

                    Directory.CreateDirectory(cglobal.mglobal.UserDataPath() + "temp");
                }
            }
            catch
            {
            }

        }

        #region HighlightBox_Workings
        /// <summary>
        /// A box at its stored full height is collapsed; a box at any other height is expanded back
        /// to full height.
        /// </summary>
        private void pictOpenClose_Click(object sender, EventArgs e)
        {
            SizeF size = TextRenderer.MeasureText(groupBox1.Text, groupBox1.Font);
            if (groupBox1.Height == this.original_groupbox_height)
                this.SetHightlight(false);
            else
                this.SetHightlight(true);
        }
        /// <summary>
        /// Passing false shrinks the group box to the measured height of its caption, so only the
        /// title line stays visible and pictureBox1 is shown. Passing true restores the stored full
        /// height and hides pictureBox1.
        /// </summary>
        private void SetHightlight(bool set)
        {
            if (!set)
            {
                pictOpenClose.Image = Properties.Resources.minus;
                SizeF size = TextRenderer.MeasureText(groupBox1.Text, groupBox1.Font);
                groupBox1.Height = (int)size.Height;
                pictureBox1.Visible = true;
            }
            else
            {
                pictOpenClose.Image = Properties.Resources.plus_boarder;
                groupBox1.Height = this.original_groupbox_height;
                pictureBox1.Visible = false;
            }
        }
        #endregion
        private void resetZ3950SettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Overwrites the batch database with the shadow file of the same name. If the copy
                // fails, no message is shown at all.
                File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + Path.GetFileName(cglobal.mglobal.MEBatchPath()), cglobal.mglobal.MEBatchPath(), true);
                cglobal.mglobal.RaiseMessage("Settings have been reset.");
            }
            catch { }
        }
        /// <summary>
        /// Migrates settings from an older install. It exports them in migration mode to a
        /// temporary file through the export form, then imports that file, and closes this form
        /// after either branch.
        /// </summary>
        private void importSettingsFromAPreviousVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string loc = "";

            // If the application data folder is not writable, loc stays empty, Directory.Exists
            // returns false for it, and the not-found message is shown.
            if (cglobal.mglobal.IsDirectoryWritable(path))
            {
                if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    path += Path.DirectorySeparatorChar;

                loc = path + @"marcedit" + Path.DirectorySeparatorChar;
            }

            if (Directory.Exists(loc))
            {
                string filename = cglobal.mglobal.GenerateTempFile("");
                import_settings_class iClass = new import_settings_class();
                try
                {
                    frmExportSettings export_form = new frmExportSettings();
                    export_form.pSaveFile = filename;
                    export_form.MigrateData = true;
                    // Errors from the export dialog are swallowed, and the import below is still
                    // attempted on the temporary file.
                    export_form.ShowDialog();
                }
                catch { }

                try
                {
                    iClass.ImportSharedSettings(filename, true);
                    cglobal.mglobal.RaiseMessage("Data has been imported and will be applied when MarcEdit is restarted.");
                }
                catch
                {
                    cglobal.mglobal.RaiseMessage("An error occurred while trying to import data.");
                }

            }
            else
            {
                cglobal.mglobal.RaiseMessage("This tool is designed to automatically import content from the last major release of \nof MarcEdit (currently 6.x).  This tool has been unable to locate any configuration data from a supported version\nto import.");
            }

            this.Close();
        }

        private void scheduleOAIJobToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the Windows Task Scheduler console from the system32 folder; this path exists
            // only on Windows.
            cglobal.mglobal.ExecuteExternalProgram(Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\system32\\taskschd.msc", " /s", false);
        }

        private void mARCToolsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenTools(opt_type.breaker);
        }

        private void marcEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form o = new meEditor(null);
            o.Show();
        }

        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mnuToolsPreferences_Click(this, new EventArgs());
        }
        private void cmbQuickHelp_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        private void linux_box_tools_Click(object sender, EventArgs e)
        {
            OpenTools(opt_type.breaker);
        }
        private void linux_box_editor_Click(object sender, EventArgs e)
        {
            Form o = new meEditor(null);
            o.Show();
        }
        /// <summary>
        /// The link handlers in this group call the matching box handlers, so a box and its link
        /// always open the same tool.
        /// </summary>
        private void linux_link_tools_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linux_box_tools_Click(this, new EventArgs());
        }
        private void linux_link_editor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linux_box_editor_Click(this, new EventArgs());
        }
        private void linux_box_next_Click(object sender, EventArgs e)
        {
            frmMarcNext o = new frmMarcNext();
            o.Show();
        }
        private void linux_link_next_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linux_box_next_Click(this, new EventArgs());
        }
        private void linux_box_translator_Click(object sender, EventArgs e)
        {
            mnuAddinTranslator_Click(this, new EventArgs());
        }
        private void linux_link_translator_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linux_box_translator_Click(this, new EventArgs());
        }
        private void linux_box_harvester_Click(object sender, EventArgs e)
        {
            harvestOAIRecordsToolStripMenuItem_Click(this, new EventArgs());
        }
        private void linux_box_z3950_Click(object sender, EventArgs e)
        {
            mnuAddinZ39_50_Click(this, new EventArgs());
        }
        private void linux_link_z3950_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linux_box_z3950_Click(this, new EventArgs());
        }
        private void linux_box_rda_Click(object sender, EventArgs e)
        {
            toolStripMenuItem5_Click(this, new EventArgs());
        }
        private void linux_link_rda_helper_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linux_box_rda_Click(this, new EventArgs());
        }
        /// <summary>
        /// On Windows, cmd /K runs cmarcedit.exe with -hmin and keeps the console open afterward.
        /// On a Mac, the program is started directly from the application path, and that path is
        /// logged first.
        /// </summary>
        private void mnuToolsTerminal_Click(object sender, EventArgs e)
        {
            if (cglobal.IsWindows)
            {
                cglobal.mglobal.ExecuteExternalProgram("cmd", "/K \"" + cglobal.mglobal.AppPath() + "cmarcedit.exe\" -hmin", false);
            }
            else
            {
                string xpath = "";
                if (cglobal.IsMac)
                {
                    xpath = cglobal.mglobal.AppPath();
                    cglobal.mglobal.LogError("terminal path set: " + xpath + "cmarcedit.exe");
                    cglobal.mglobal.ExecuteExternalProgram(xpath + "cmarcedit.exe", false);
                }
                else
                {
                    // On systems other than Windows and Mac, xpath stays empty, so Mono receives
                    // only the quoted file name "cmarcedit.exe".
                    cglobal.mglobal.ExecuteExternalProgram(cglobal.MonoPath,
                        "\"" + xpath + "cmarcedit.exe\"", false);
                }
            }
        }

        private void taskDataPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mglobal.OpenFileOrFolder(cglobal.mglobal.TaskDataPath(false));
        }
        #endregion
        #region Unmodifed Events
        private void Control_TabIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
