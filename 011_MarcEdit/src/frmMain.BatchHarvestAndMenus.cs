/*
 * Handles main-window menu, toolbar, picture-box, link and keyboard events, many of which just
 * open a tool window or a web page. The largest handler runs a batch harvest: it reads a
 * tab-separated job file, harvests each row through clsOAIHarvest into one output file, and
 * rewrites the job file so that successful rows carry a new from-date. The font download splits
 * its work across three methods, which share the fields downloadfile, objS and bytecount: the menu
 * handler sets them, the progress callback updates the status form, and the completion callback
 * unpacks and registers the fonts. Several handlers call other handlers directly (the picture-box
 * dispatcher, keyboard shortcuts, link labels), so changing one handler can change several entry
 * points.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;
using ICSharpCode.SharpZipLib.Zip;
using mengine60;
using System.Drawing.Printing;
using System.Security.Cryptography;
using System.Linq;
using System.Net;
using Microsoft.Win32;
using System.Runtime.Versioning;
using System.Text.Json;

namespace MarcEdit
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// Runs a saved harvest job. Header lines set modes, every other non-blank line is one
        /// source, each source is harvested in order into one output file, and the job file is
        /// rebuilt so that sources that returned data get a new from-date for the next run.
        /// </summary>
        void runBatchHarvestToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            var path = "";
            // A blank result from the file dialog ends the handler before any file is read or
            // written.
            path = cglobal.mglobal.OpenFile(cglobal.mglobal.UserDataPath(), "MarcEdit OAI Batch Jobs (*.oai)|*.oai", ".oai", "Select your OAI Job");
            if ((path.Trim().Length > 0))
            {
                string strDatasource = "";
                // These flags come from the job's header lines and are written back at the top of
                // the rebuilt job file, so they survive the rewrite.
                bool _contrlField = false, _Israw = false;
                string strTempFile = "";
                System.IO.StreamReader objReader = new System.IO.StreamReader(path, false);
                ArrayList rows = new ArrayList();
                string strTemp = "";
                // Peek returns -1 at end of stream, so the loop reads every line once; blank lines
                // are dropped and are not written back.
                while ((objReader.Peek() > -1))
                {
                    strTemp = objReader.ReadLine();
                    // A "#setdata" header only sets a flag here; it is not added as a harvest row.
                    if (strTemp.StartsWith("#setdata"))
                  _contrlField = true;
                    else if (strTemp.StartsWith("#rawdata"))
                    {
                        // Raw mode saves harvested data to a folder instead of one MARC file, so a
                        // folder is asked for while the file is still being read.
                        _Israw = true;
                        MarcEdit.BrowseForFolder fld = new MarcEdit.BrowseForFolder();
                        strTempFile = fld.browseDialog("Select Save Folder");
                   // Cancelling the folder choice returns at once, before the backup and before
                   // the job file is touched.
                   if (string.IsNullOrEmpty(strTempFile)) {
                return;
                }
                    }
                    else if ((strTemp.Trim().Length > 0))
                        rows.Add(strTemp); // Make a list collection of the rows
                }
                objReader.Close();
                // This is reached only when no raw folder was chosen. The save dialog starts in
                // the folder stored under the "save" setting, or the user data path if that
                // setting is missing.
                if (string.IsNullOrEmpty(strTempFile))
                {
                    var tempvalue = "";

                   cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref tempvalue);
                    strTempFile = cglobal.mglobal.SaveFile(tempvalue, "MARC Text File (*.mrk)|*.mrk|MARC File (*.mrc)|*.mrc", "mrk", "Save Harvested Data");
                }
                try
                {
                    // The job file is overwritten below, so a copy is kept as path + ".bak" first;
                    // a failed copy is ignored and the run goes on.
                    File.Copy(path, path + ".bak", true);
                }
                catch { }
                if (rows.Count > 0)
                {
                    // Results are appended row by row, so an existing output file is deleted first
                    // so that old data is not mixed in; a failed delete is ignored.
                    if (System.IO.File.Exists(strTempFile))
                    {
                        try
                        {
                            File.Delete(strTempFile);
                        }
                        catch { }
                    }
                    // This reopens the job file itself and truncates it. Every row is written back
                    // in the loop, whether or not it succeeds, so the job list is rebuilt in its
                    // original order with only dates changed.
                    System.IO.StreamWriter objWriter = new System.IO.StreamWriter(path, false, new UTF8Encoding(false));
                    if (_contrlField)
                    {
                        objWriter.WriteLine("#setdata");
                    }
                    if (_Israw)
                    {
                        objWriter.WriteLine("#rawdata");
                    }
                    var form = new MarcEdit.frmStatus();
                    form.lbCaption.Text = "Starting to process records";
                    // The cancel button is hidden because the loop offers no way to stop part way
                    // through.
                    form.cmdCancel.Visible = false;
                    form.Show();
                    string strOutput = "";
                    foreach (string row in rows)
                    {
                        // A new harvester is made for each row, so its TotalRecords, TotalTokens
                        // and LastError in the summary belong to that row alone.
                        MarcEdit.clsOAIHarvest objOAIProcess = new MarcEdit.clsOAIHarvest();
                        // Expected columns are 0 base URL, 1 set, 2 metadata prefix or its code, 3
                        // crosswalk, 4 from-date, 6 engine, 7 user agent, 8 timeout and 9 proxy;
                        // column 5 is not read here. At least four columns are needed before the
                        // padding below applies.
                        string[] strData = row.Split("\t".ToCharArray());
                        // Keys are seeded with empty strings so the harvester gets a value for
                        // each one even when the row omits that column.
                        Hashtable pString = new Hashtable();
                        pString.Add("baseURL", "");
                        pString.Add("set", "");
                        pString.Add("prefix", "");
                        pString.Add("from", "");
                        pString.Add("timeout", "");
                        pString.Add("useragent", "");
                        pString.Add("proxy", "");
                        if (_Israw)
                        {
                            pString.Add("israw", "1");
                        }
                        pString["baseURL"] = strData[0];
                        pString["set"] = strData[1];
                        // Codes "0" to "3" are mapped to prefix names. Any other non-empty text is
                        // passed through as is, and an empty column becomes "oai_dc". For example,
                        // a row with "3" requests "marc21xml" and a row with "mods" requests
                        // "mods" directly.
                        switch (strData[2])
                        {
                            case "0":
                                pString["prefix"] = "dublin core";
                                break;
                            case "1":
                                pString["prefix"] = "oai marc";
                                break;
                            case "2":
                                pString["prefix"] = "mods";
                                break;
                            case "3":
                                pString["prefix"] = "marc21xml";
                                break;
                            default:
                                if (strData[2].Length > 0)
                                {
                                    pString["prefix"] = strData[2];
                                }
                                else
                                {
                                    pString["prefix"] = "oai_dc";
                                }
                                break;
                        }

                        // A row without a from-date is padded so that index 4 exists; a successful
                        // harvest later writes today's date there.
                        if (strData.Length < 5)
                        {
                            pString["from"] = "";
                            Array.Resize(ref strData, 5);
                            strData[4] = "";
                        }
                        else
                        {
                            pString["from"] = strData[4];
                        }
                        // In raw mode this is replaced just below by the chosen folder, so the
                        // crosswalk column is ignored for raw jobs.
                        pString["crosswalk"] = strData[3];

                        if (_Israw)
                        {
                            pString["crosswalk"] = strTempFile;
                        }

                        // These resizes pad short rows so that later indexes can be written and
                        // the row is written back with a fixed width. A four-column row becomes 5,
                        // then 6, 7, 8 and finally 9 columns. Added slots are null, which
                        // string.Join writes as empty fields.
                        if (strData.Length < 7)
                        {
                            pString["engine"] = "";
                            Array.Resize(ref strData, 6);
                        }
                        else
                        {
                            pString["engine"] = strData[6];
                        }

                        if (strData.Length >= 8)
                        {
                            pString["useragent"] = strData[7];
                        }
                        else
                        {
                            Array.Resize(ref strData, 7);
                        }

                        if (strData.Length >= 9)
                        {
                            pString["timeout"] = strData[8];
                        }
                        else
                        {
                            Array.Resize(ref strData, 8);
                        }

                        if (strData.Length >= 10)
                        {
                            pString["proxy"] = strData[9];
                        }
                        else
                        {
                            Array.Resize(ref strData, 9);
                        }

                        // DoEvents lets the status form repaint between sources, because the
                        // harvest runs on the UI thread.
                        form.lbCaption.Text = "Processing: " + pString["baseURL"];
                        Application.DoEvents();
                        try
                        {
                            // The return value is used as the path of a temporary file. In normal
                            // mode it is appended to the output and then deleted.
                            strDatasource = objOAIProcess.HarvestResource(pString);
                            if (_Israw == false)
                            {
                                if ((strDatasource.Trim().Length > 0))
                                {
                                    objOAIProcess.AppendFile(strDatasource, strTempFile);
                                    // The from-date is written as year-month-day with two-digit
                                    // month and day; month 3, day 5 gives "-03-05" after the year.
                                    // Later runs then ask only for records since this run.
                                    strData[4] = DateTime.Now.Year + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00");
                                    objWriter.WriteLine(string.Join("\t", strData));
                                }
                                else
                                {
                                    // A blank result keeps the row's existing from-date, so the
                                    // same range is tried again next time.
                                    objWriter.WriteLine(string.Join("\t", strData));
                                }
                                try
                                {
                                    File.Delete(strDatasource);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                // Raw rows are written back unchanged, so their from-date never
                                // advances here.
                                objWriter.WriteLine(string.Join("\t", strData));
                            }
                        }
                        catch
                        {
                            // If the harvest throws, the row is still written back unchanged, so
                            // the job file keeps every source even after a failed harvest.
                            objWriter.WriteLine(string.Join("\t", strData));
                        }
                        // if everything worked out, then write out the new date.
                        // if not, there's always tomorrow.
                        strOutput = strOutput + "Host: " + pString["baseURL"] + "\nSet: " + pString["set"] + "\nTotal Records Processed: " + objOAIProcess.TotalRecords + "\nTotal ResumptionTokens: " + objOAIProcess.TotalTokens + "\nOAI Error Messages: \n" + objOAIProcess.LastError + "\n**********************************************************\n";
                    }
                    // The job file and status form are closed only after every row has been
                    // written back.
                    objWriter.Close();
                    form.Close();

                    // Harvested data is mnemonic text. When an .mrc file was chosen, it is
                    // converted through a temporary file and then copied over the output.
                    if (strTempFile.EndsWith(".mrc"))
                    {
                        var objMarcEngine = MarcEdit.cglobal.mglobal.CreateMARCEngine();
                        var tmpTemp = MarcEdit.cglobal.mglobal.GenerateTempFile("");
                        int intError = 0;
                        // The copy is attempted only when ReadMnemonic returns a value above -1.
                        // If the copy fails, an error is shown and the output keeps its mnemonic
                        // text.
                        if (objMarcEngine.ReadMnemonic(ref strTempFile, ref tmpTemp, ref intError) > -1)
                        {
                            try
                            {
                                File.Copy(tmpTemp, strTempFile, true);
                            }
                            catch
                            {
                                cglobal.mglobal.RaiseError("Harvested data could not be translated...Check the results for errors.");
                            }
                        }
                    }
                    // The output path is placed before the per-source summaries shown in the
                    // results window.
                    strOutput = "Output to: " + strTempFile + "\n**********************************************************\n" + strOutput;

                    MarcEdit.frmResults objR = new MarcEdit.frmResults();
                    objR.rEdit.Text = strOutput;
                    objR.Show();
                }
            }
        }


        /// <summary>
        /// Opens the batch job editor as a modal dialog, so the main window waits until it closes.
        /// </summary>
        void createBatchJobToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            var form = new MarcEdit.frmHarvestBatch();
            form.ShowDialog();
        }

        /// <summary>
        /// Opens the RDA tool window. The "rda" picture-box tag and its menu entry both route here.
        /// </summary>
        void toolStripMenuItem5_Click(object sender, System.EventArgs e)
        {
            var rdaForm = new MarcEdit.frmRDA();
            rdaForm.Show();
        }

        void aboutTheAuthorToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            var form = new frmAbout();
            form.PAbout.BringToFront();
            form.Show();
        }

        /// <summary>
        /// Dispatches a picture-box click to the handler named by the box's Tag, compared in lower
        /// case. A tag not listed here does nothing.
        /// </summary>
        void UserDefinedPictureBox_Click(System.Object sender, System.EventArgs e)
        {
            // Ok...so here, we will identify which picture box was clicked and either
            // do some external action, or execute the tool that's bound to it.
            var objT = (PictureBox)sender;
            switch (objT.Tag.ToString().ToLower())
            {
                case "hexeditor":
                    {
                        mnuFileMARCSpy_Click(sender, new System.EventArgs());
                        break;
                    }

                case "unimarctools":
                    {
                        mnuToolsUnimarcTools_Click(sender, new System.EventArgs());
                        break;
                    }

                case "characterconvert":
                    {
                        convertToolStripMenuItem_Click(sender, new System.EventArgs());
                        break;
                    }

                case "robertcompare":
                    {
                        muntoolsMarcCompare_Click(sender, new System.EventArgs());
                        break;
                    }

                case "delimiter":
                    {
                        // Delimited-text and explorer launches are recorded in the recent-programs
                        // list before the tool opens; the other tools are not recorded here.
                        var str = new string[]{"external_delimiter", "Delimited Text Translator"};
                        cglobal.mglobal.SaveRecentPrograms(str);
                        mnuAddinTranslator_Click(sender, new System.EventArgs());
                        break;
                    }

                case "openrefine":
                    {
                        mnuToolOpenRefineExport_Click(sender, new System.EventArgs());
                        break;
                    }

                case "explorer":
                    {
                        var str = new string[]{"external_explorer", "MARC SQL Explorer"};
                        cglobal.mglobal.SaveRecentPrograms(str);
                        toolStripMenuItem3_Click(sender, new System.EventArgs());
                        break;
                    }

                case "harvester":
                    {
                        // The harvester is opened inside a new editor window, whose OAI menu
                        // handler is then called so the harvester belongs to that editor.
                        var form = new MarcEdit.meEditor(null);
                        form.Show();
                        form.mnuToolsOAI_Click(sender, new System.EventArgs());
                        break;
                    }

                case "z3950":
                    {
                        mnuAddinZ39_50_Click(sender, new System.EventArgs());
                        break;
                    }

                case "join":
                    {
                        mnuToolsJoin_Click(sender, new System.EventArgs());
                        break;
                    }

                case "split":
                    {
                        mnuToolsSplit_Click(sender, new System.EventArgs());
                        break;
                    }

                case "merge":
                    {
                        mnutoolsmerge_Click(sender, new System.EventArgs());
                        break;
                    }

                case "rda":
                    {
                        toolStripMenuItem5_Click(sender, new System.EventArgs());
                        break;
                    }

                case "validator":
                    {
                        mnuAddinValidator_Click(sender, new System.EventArgs());
                        break;
                    }

                case "exporttab":
                    {
                        mnuToolsTabbed_Click(sender, new System.EventArgs());
                        break;
                    }

                case "callnum":
                    {
                        mnuGenerateCallnumber_Click(sender, new System.EventArgs());
                        break;
                    }

                case "batchprocess":
                    {
                        mnuFileToolsBatch_Click(sender, new System.EventArgs());
                        break;
                    }

                case "clustering":
                    {
                        toolClusterData_Click(sender, new System.EventArgs());
                        break;
                    }

                case "extractselected":
                    {
                        mnuToolsExtract_Click(sender, new System.EventArgs());
                        break;
                    }

                case "xmleditor":
                    {
                        // The XML editor is a plug-in: it starts as its Plug-ins menu entry does.
                        item_Click(new ToolStripMenuItem { Tag = "xmleditor" }, e);
                        break;
                    }
            }
        }



        void mnuHelpTutorials_Click(object sender, System.EventArgs e)
        {
            mglobal.OpenURL("https://marcedit.example/tutorials");
        }

        void toolStripMenuItem3_Click_1(object sender, System.EventArgs e)
        {
        }

        void pictureBox3_Click(object sender, System.EventArgs e)
        {
            mglobal.OpenURL("https://blog.example");
        }

        /// <summary>
        /// Reuses the Preferences menu handler, passing this form as the sender.
        /// </summary>
        void cmdConfig_Click(object sender, System.EventArgs e)
        {
            mnuToolsPreferences_Click(this, new System.EventArgs());
        }

        /// <summary>
        /// Opens the tools window in its breaker mode.
        /// </summary>
        void pictureBox7_Click(object sender, System.EventArgs e)
        {
            OpenTools(opt_type.breaker);
        }

        void pictEditor_Click(object sender, System.EventArgs e)
        {
            var objE = new MarcEdit.meEditor(null);
            objE.Show();
        }

        void toolStripMenuItem3_Click_2(object sender, System.EventArgs e)
        {
            var objF = new frm_FASTHeadings();
            objF.Show();
        }

        /// <summary>
        /// Opens the shared actions form on its third tab (index 2). The upload and downloader
        /// handlers below open the same form on tabs 1 and 0.
        /// </summary>
        void updateWorldCatRecordHoldingsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            var tempvalue = "1";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "use_oclc_hub", "1", ref tempvalue);
            var form = new MarcEdit.frmOCLCActions();
            form.tabControl1.SelectedIndex = 2;
            form.Show();
        }

        void uploadBibliographRecordsToWorldCatToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            var tempvalue = "1";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "use_oclc_hub", "1", ref tempvalue);
            var form = new MarcEdit.frmOCLCActions();
            form.tabControl1.SelectedIndex = 1;
            form.Show();
        }

        void marcEditEULAToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The agreement file is opened only if it exists in the application folder; otherwise
            // nothing happens.
            if (System.IO.File.Exists(cglobal.mglobal.AppPath() + "eula_new.rtf"))
                mglobal.OpenFileOrFolder(cglobal.mglobal.AppPath() + "eula_new.rtf");
        }

        void marcEditKnownIssuesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            mglobal.OpenURL("https://marcedit.example/marcedit-6-known-issues");
        }

        /// <summary>
        /// Centres the link label under its picture box: with the box at Left 100 and Width 64 and
        /// a label Width 40, Left becomes 100 + 32 - 20 = 112. The three handlers below do the same
        /// for the other pairs.
        /// </summary>
        void lnkUserDefined2_Resize(object sender, System.EventArgs e)
        {
            lnkUserDefined2.Left = pictUserDefined2.Left + (pictUserDefined2.Width / 2) - (lnkUserDefined2.Width / 2);
        }

        void lnkUserDefined1_Resize(object sender, System.EventArgs e)
        {
            lnkUserDefined1.Left = pictUserDefined1.Left + (pictUserDefined1.Width / 2) - (lnkUserDefined1.Width / 2);
        }

        void lnkUserDefined3_Resize(object sender, System.EventArgs e)
        {
            lnkUserDefined3.Left = pictUserDefined3.Left + (pictUserDefined3.Width / 2) - (lnkUserDefined3.Width / 2);
        }

        void lnkUserDefined4_Resize(object sender, System.EventArgs e)
        {
            lnkUserDefined4.Left = pictUserDefined4.Left + (pictUserDefined4.Width / 2) - (lnkUserDefined4.Width / 2);
        }

        void cmdResearchBox_Click(object sender, System.EventArgs e)
        {
            var form = new frmMarcNext();
            form.Show();
        }

        /// <summary>
        /// The link label and the research button open the same window through one handler.
        /// </summary>
        void lnkResearch_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            cmdResearchBox_Click(sender, new System.EventArgs());
        }

        void pictUpdate_Click(object sender, System.EventArgs e)
        {
            updateMarcEditToolStripMenuItem_Click(sender, new System.EventArgs());
        }

        void oCLCRecordDownloaderToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            var tempvalue = "1";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "use_oclc_hub", "1", ref tempvalue);
            var form = new MarcEdit.frmOCLCActions();
            form.tabControl1.SelectedIndex = 0;
            form.Show();
        }

        void mnuToolsValidateHeadings_Click(object sender, System.EventArgs e)
        {
            var form = new frmValidateHeadings();
            form.Show();
        }

        /// <summary>
        /// The same form serves export and import; the radio button set before Show chooses the
        /// mode.
        /// </summary>
        void mnuToolOpenRefineExport_Click(object sender, System.EventArgs e)
        {
            var form = new MarcEdit.frmOpenRefine();
            form.rdExport.Checked = true;
            form.Show();
        }

        void mnuToolOpenRefineImport_Click(object sender, System.EventArgs e)
        {
            var form = new MarcEdit.frmOpenRefine();
            form.rdImport.Checked = true;
            form.Show();
        }

        /// <summary>
        /// Starts the conversion form with encoding 0 and the first entry in both combo boxes, and
        /// shows it modally with this window as owner.
        /// </summary>
        private void convertToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            frmCharacterConversions objC = new frmCharacterConversions();
            objC.charEncoding = 0;
            objC.cmd_encoding.SelectedIndex = 0;
            objC.cmbfinal.SelectedIndex = 0;
            objC.ShowDialog(this);
        }

        private void characterDetectionToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            var form = new frmCharacterDetection();
            form.Show();
        }

        /// <summary>
        /// ShowInTaskbar is set so the tool window gets its own taskbar entry apart from the main
        /// window.
        /// </summary>
        void mnuToolsUnimarcTools_Click(System.Object sender, System.EventArgs e)
        {
            var objUni = new MarcEdit.frmUnimarc();
            objUni.ShowInTaskbar = true;
            objUni.Show();
        }

        /// <summary>
        /// Lists the temp folder before asking, so only files present at that moment are
        /// considered.
        /// </summary>
        void mnuHelpDeleteTempFiles_Click(System.Object sender, System.EventArgs e)
        {
            string strPath = cglobal.mglobal.GetTempPath();
            var array = Directory.GetFiles(strPath);
            if ((MessageBox.Show("Are you sure you want to remove MarcEdit's temporary files from \n" + strPath + "?  \nThis cannot be undone.", "Temporary File Cleanup", MessageBoxButtons.YesNo) == DialogResult.Yes))
            {
                MarcEdit.frmStatus status = new MarcEdit.frmStatus();
                status.lbCaption.Text = "Removing temporary files...please wait.";
                status.Show();
                Application.DoEvents();
                int y = 0;
                foreach (string file in array)
                {
                    try
                    {
                        // A file is deleted when its full path contains "marc" (case-sensitive) or
                        // it ends in ".tmp". A file that cannot be deleted, such as one in use, is
                        // skipped silently and is not counted.
                        if ((file.IndexOf("marc") > -1) || (file.EndsWith(".tmp")))
                        {
                            System.IO.File.Delete(file);
                            y += 1;
                            // The count rises only after a delete succeeds, and DoEvents repaints
                            // the status form so it stays current.
                            status.lbCaption.Text = "Clean files..." + y + " deleted.";
                            Application.DoEvents();
                        }
                    }
                    catch 
                    {
                    }
                }
                status.Close();
            }
        }

        /// <summary>
        /// The editor is given the rules file path and loads it before it is shown.
        /// </summary>
        void editXMLRulesFileToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            var form = new MarcEdit.frmEditLinkedDataRulesFile();
            form.FileName = cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml";
            form.LoadFile();
            form.Show();
        }

        void howDoIProfileNewEndPointsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            mglobal.OpenURL("https://marcedit.example/editing-marcedits-linked-data-rules-file");
        }

        /// <summary>
        /// Downloads the rules file and replaces the local copy only when the text does not start
        /// with "error" (any case) and its character count differs from the local file's byte
        /// length; an equal length is taken to mean no change and shows no message.
        /// </summary>
        void updateRulesFileToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string xml = cglobal.mglobal.GetURL("https://marcedit.example/software/linked_data_profile.xml");
            // Get the byteCount of the current file
            var localfile = new System.IO.FileInfo(cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml");
            if (xml.ToLower().StartsWith("error") == false && localfile.Length != xml.Length)
            {
                try
                {
                    // The current file is copied to a .bak file before being overwritten. Any
                    // failure in the copy or write shows the same up-to-date message as the catch
                    // below.
                    System.IO.File.Copy((cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml"), (cglobal.mglobal.ConfigDataPath() + "linked_data_profile.bak"), true);
                    System.IO.StreamWriter objWriter = new System.IO.StreamWriter((cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml"), false, new UTF8Encoding(false));
                    objWriter.Write(xml);
                    objWriter.Close();
                    cglobal.mglobal.RaiseMessage("Linked Data Rules file has been updated.");
                }
                catch
                {
                    cglobal.mglobal.RaiseMessage("Linked Data Rules file appears to be up to date.");
                }
            }
        }

        void viewAllLogFilesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            mglobal.OpenFileOrFolder(cglobal.mglobal.LogDataPath());
        }

        /// <summary>
        /// Tries to delete every file in the log folder. Files that cannot be deleted, such as the
        /// log currently being written, stay, and the message says only unused logs were removed.
        /// </summary>
        void deleteLogFilesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string[] fles = System.IO.Directory.GetFiles(cglobal.mglobal.LogDataPath());
            foreach (string file in fles)
            {
                if (System.IO.File.Exists(file))
                {
                    try
                    {
                        System.IO.File.Delete(file);
                    }
                    catch
                    {
                    }
                }
            }

            cglobal.mglobal.RaiseMessage("Log files not in use at: " + cglobal.mglobal.LogDataPath() + " have been deleted.");
        }

        /// <summary>
        /// Opens the log manager with no log file chosen and the records box enabled. The logs are
        /// loaded before the modal dialog opens.
        /// </summary>
        void advancedLogManagementToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            var form = new MarcEdit.frmLogManager();
            string logFile = "";
            form.txtLogFile.Text = logFile;
            form.txtRecords.Text = @"";
            form.txtRecords.Enabled = true;
            form.cmdOpen.Visible = true;
            form.LoadLogs();
            form.ShowDialog();
        }

        /// <summary>
        /// Acts only when the task folder is on a network drive: the local ".network" mirror is
        /// then copied back over the network folder. For a local task folder, or when no mirror
        /// exists, nothing happens.
        /// </summary>
        void restoreFromBackupToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            var BackupFolder = cglobal.mglobal.TaskDataPath(false);
            if (cglobal.mglobal.IsNetworkDrive(BackupFolder) == true)
            {
                // Change the backup folder to local holder
                string pLocal = cglobal.mglobal.TaskDataPath(true) + ".network" + System.IO.Path.DirectorySeparatorChar;
                // Check to see if the directory exists
                if (Directory.Exists(pLocal))
                {
                    try
                    {
                        cglobal.mglobal.CopyFolder(cglobal.mglobal.TaskDataPath(true) + ".network" + System.IO.Path.DirectorySeparatorChar, cglobal.mglobal.TaskDataPath(false), true);
                    }
                    catch
                    {
                        cglobal.mglobal.RaiseError("Unable to copy the contents of the backup folder to the network folder");
                    }
                }
            }
        }
        /// <summary>
        /// Adds chosen task files to the task index. The dialog allows several files and returns
        /// their paths joined with "|", which is split below.
        /// </summary>
        void selectTasksToRelinkToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            var selectedFiles = cglobal.mglobal.OpenFile(cglobal.mglobal.TaskDataPath(false), "Task Files *.txt|*.txt|All Files *.*|*.*", "*.txt", "Open File", true);
            if (selectedFiles.Length > 0)
            {
                // Add in path...
                string tasks = System.IO.File.ReadAllText(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt", System.Text.Encoding.UTF8);
                // The existing index is given a trailing newline first so the first added entry
                // doesn't join its last line.
                if (!tasks.EndsWith(System.Environment.NewLine))
                {
                    tasks += System.Environment.NewLine;
                }

                var splitFiles = selectedFiles.Split("|".ToCharArray());

                foreach (var strFile in splitFiles)
                {
                    // Each file is added by its name only, in two tab-separated columns, one file
                    // per line.
                    tasks += System.IO.Path.GetFileName(strFile) + "\t" + System.IO.Path.GetFileName(strFile) + "\t" + System.Environment.NewLine;
                }

                // The whole index is rewritten in UTF-8, existing lines followed by the new ones.
                // A file already listed is added again.
                System.IO.File.WriteAllText(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt", tasks, System.Text.Encoding.UTF8);

                cglobal.mglobal.RaiseMessage("Selected files have been added to the current task index at: \nFile: " + cglobal.mglobal.TaskDataPath(false) + "_tasks.txt");

            }
        }
        void serviceStatusToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            cglobal.mglobal.PingLinkedDataServers();
        }

        /// <summary>
        /// Key presses, text changes and drop-down closing in the help search box are all passed to
        /// shared help helpers, together with this form's help fields by reference, so the helpers
        /// can replace those fields.
        /// </summary>
        private void mnuContextHelp_KeyDown(object sender, KeyEventArgs e)
        {
            cglobal.mglobal.Help_KeyDownEvent(ref mnuContextHelp, ref pContext_Hash, ref tmp_strip, ref private_place_holder, e);
        }

        private void mnuContextHelp_TextChanged(object sender, EventArgs e)
        {
            cglobal.mglobal.Help_TextChanged(ref mnuContextHelp, ref pContextHelp_Collection);
        }

        private void mnuContextHelp_Click(object sender, EventArgs e)
        {

        }
        private void tmp_strip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            cglobal.mglobal.Help_Update_Parent(ref private_place_holder, ref tmp_strip);
        }

        /// <summary>
        /// Ctrl shortcuts: K focuses the help box, P opens the recent-tools list on its first
        /// entry, M and B open the tools window in maker or breaker mode, and E opens a new editor.
        /// Each branch handles one key, and keys without Ctrl are ignored.
        /// </summary>
        private void frmMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control == true)
            {
                if (e.KeyCode == Keys.K)
                {
                    this.mnuContextHelp.Focus();
                    return;
                }

                if (e.KeyCode == Keys.P)
                {
                    cmbLastToolUsed.DroppedDown = true;
                    cmbLastToolUsed.SelectedIndex = 0;
                    return;
                }

                if (e.KeyCode == Keys.M)
                {
                    OpenTools(MarcEdit.frmMain.opt_type.maker);
                    return;
                }

                if (e.KeyCode == Keys.B)
                {
                    OpenTools(MarcEdit.frmMain.opt_type.breaker);
                    return;
                }
                if (e.KeyCode == Keys.E)
                {
                    pictEditor_Click(this, new System.EventArgs());
                }
            }
        }
        private void troubleshootingWizardToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            var objform = new MarcEdit.frmTroubleShootingWizard();
            objform.Show();
        }
        /// <summary>
        /// Starts the 32-bit launcher from the application folder and then exits this instance; the
        /// launcher is started first so exiting doesn't stop it from being launched.
        /// </summary>
        void mnuRestartIn32bitMode_Click(object sender, EventArgs e)
        {
            string objTempFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RunAsX86.exe");
            cglobal.mglobal.ExecuteExternalProgram(objTempFile);
            Application.Exit();
        }

        void muntoolsMarcCompare_Click(object sender, EventArgs e)
        {
            var objCompare = new frmRobertCompare();
            objCompare.Show();
        }

        void lCSubjectHeadingsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            var objform = new frmGenerateLCSH();
            objform.Show();
        }
        void pictTools_Click(object sender, System.EventArgs e)
        {
            OpenTools(MarcEdit.frmMain.opt_type.breaker);
        }

        void lnkMarcToolsStart_LinkClicked_1(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            //This calls the line above
            pictTools_Click(this, new System.EventArgs());
        }

        /// <summary>
        /// Any exception while creating or showing the hex viewer is shown in full in a message box
        /// instead of reaching the caller.
        /// </summary>
        private void mnuFileMARCSpy_Click(object sender, System.EventArgs e)
        {
            try
            {
                HexView objhex = new HexView();
                objhex.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        void themeDataPathToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            mglobal.OpenFileOrFolder(cglobal.mglobal.ThemeDataPath());
        }


        void lnkTopic1_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            mglobal.OpenURL("https://marcedit.example/learning_marcedit/welcome-to-marcedit/chapter-3-editing-my-first-record/");
        }
        void lnkTopic3_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            mglobal.OpenURL("https://marcedit.example/learning_marcedit/9-2/chapter-4-merging-marc-data-sets/");
        }

        void lnkTopic2_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            mglobal.OpenURL("https://marcedit.example/harvest-oai-data-in-marcedit");
        }
        /// <summary>
        /// The clustering window is opened with no caller set, so it runs on its own rather than
        /// for an open editor.
        /// </summary>
        void toolClusterData_Click(object sender, EventArgs e)
        {
            MarcEdit.frmClustering frm = new frmClustering();
            frm.pCaller = null;
            frm.Show();
        }

        /// <summary>
        /// Starts an asynchronous download into a temp file. downloadfile, objS and bytecount are
        /// set here before the download begins, because the two callbacks below read them.
        /// </summary>
        private void downloadNotoFontsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cglobal.mglobal.RaiseMessage("Beginning download of the Noto Fonts -- please note, this download is ~1.2 GBs");
            var url = "https://marcedit.example/software/noto_font/noto_fonts.zip";
            downloadfile = MarcEdit.cglobal.mglobal.GenerateTempFile("");
            objS = new frmStatus();
            objS.cmdCancel.Visible = false;
            objS.Show();
            // bytecount counts progress events. Starting at 1 means the caption is first updated
            // on the tenth event.
            bytecount = 1;
            System.Net.WebClient MarcEditRequest = new System.Net.WebClient();
            MarcEditRequest.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(DownloadCompleted);
            MarcEditRequest.DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(DownloadProgressChanged);
            MarcEditRequest.DownloadFileAsync(new Uri(url), downloadfile);
        }

        /// <summary>
        /// The caption changes on every tenth progress event: the test uses the value before the
        /// increment, so it is true when bytecount is 10, 20 and so on, which limits label
        /// repaints. Errors while updating the label are ignored.
        /// </summary>
        private void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            { 
                if (bytecount++ % 10 == 0)
                {
                    objS.lbCaption.Text = SizeSuffix(e.BytesReceived, 1) +  " of " + SizeSuffix(e.TotalBytesToReceive, 1) + " downloaded...please wait.";
                }
            }
            catch { }
        }

        /// <summary>
        /// On error or cancel the status form is closed, the partial temp file is removed and the
        /// user is told; nothing is unpacked.
        /// </summary>
        private void DownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null || e.Cancelled)
            {
                objS.Close();
                try { File.Delete(downloadfile); } catch { }
                cglobal.mglobal.RaiseError("The font download did not complete.  Please try again.");
                return;
            }
            objS.lbCaption.Text = "Font Downloaded...Uncompressing and installing.  Please wait.";
            Application.DoEvents();
            var downloadedFile = downloadfile;
            if (System.IO.File.Exists(downloadedFile))
            {
                // The private fonts folder is created if missing; a failure here is ignored, and
                // the extract below then reports its own error.
                if (!(System.IO.Directory.Exists(MarcEdit.cglobal.mglobal.PrivateFontsPath())))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(MarcEdit.cglobal.mglobal.PrivateFontsPath());
                    }
                    catch { }
                }

                var zip = new ICSharpCode.SharpZipLib.Zip.FastZip();
                // The archive is unpacked into the private fonts folder and then deleted from the
                // temp location.
                zip.ExtractZip(downloadedFile, MarcEdit.cglobal.mglobal.PrivateFontsPath(), "");
                File.Delete(downloadedFile);
                objS.lbCaption.Text = "Font Uncompressed...Creating PrivateFontCollection";
                Application.DoEvents();

                // Every file now in the folder is added to the shared private font collection,
                // including fonts added by earlier runs. A file that fails to load is skipped.
                var file = System.IO.Directory.GetFiles(MarcEdit.cglobal.mglobal.PrivateFontsPath());
                int intTemp = file.Length;
                for (int x = 0; x < intTemp; x++)
                {
                    try
                    {
                        MarcEdit.cglobal.pfc.AddFontFile(file[x]);
                    }
                    catch { }
                }

                objS.Close();
                MessageBox.Show("Font has been installed.  You can now select this font from the Preferences.");
            }
        }

        /// <summary>
        /// Formats a byte count with a unit suffix from SizeSuffixes. For 1,572,864 bytes the log
        /// base 1024 is 2, so mag is 2 and the value is 1,572,864 / 1,048,576 = 1.5, shown as "1.5"
        /// with SizeSuffixes[2].
        /// </summary>
        private static string SizeSuffix(long value, int decimalPlaces = 1)
        {
            // Negative values are formatted as their absolute value with a leading minus sign, and
            // zero gets a fixed string, because Math.Log is undefined there.
            if (value < 0) { return "-" + SizeSuffix(-value, 1); }
            if (value == 0) { return "0.0 bytes"; }

            // mag is 0 for bytes, 1 for KB, 2, for MB, etc.
            var mag = (int)Math.Log(value, 1024);

            // 1L << (mag * 10) == 2 ^ (10 * mag) 
            // [i.e. the number of bytes in the unit corresponding to mag]
            decimal adjustedSize = (decimal)value / (1L << (mag * 10));

            // make adjustment when the value is large enough that
            // it would round up to 1000 or more
            if (Math.Round(adjustedSize, decimalPlaces) >= 1000)
            {
                // This step keeps the number below 1000. For 1,048,000 bytes mag is 1 and the
                // value is 1023.4375, which rounds to 1000 or more, so mag becomes 2 and the value
                // becomes about 0.9995, shown as "1.0" with SizeSuffixes[2].
                mag++;
                adjustedSize /= 1024;
            }

            // The format string is built from decimalPlaces, so 1 gives "{0:n1}", which uses group
            // separators and one decimal place.
            return string.Format("{0:n" + decimalPlaces + "} {1}",
                adjustedSize,
                SizeSuffixes[mag]);
        }

        /// <summary>
        /// Each topic link opens a fixed help page in the default browser.
        /// </summary>
        private void lnkTopic4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mglobal.OpenURL("https://marcedit.example/translating-excel-data-to-marc");
        }

        private void lnkTopic5_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mglobal.OpenURL("https://marcedit.example/working-with-linked-data-in-marcedit");
        }
    }
}
