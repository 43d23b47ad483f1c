/*
 * Implements the editor window's life cycle, from reading settings to opening files to the cleanup
 * and prompts when it closes. The constructor picks the text encoding, logging and word wrap from
 * the XML settings. The Load handler then applies the display settings, window metrics, ILS and
 * plugin menus, autosave recovery and line numbers, and starts the help search. Opening a file or
 * template closes the current file first and then loads the new one through the LoadFile
 * overloads, which all forward to the four-argument version. The shared counter cglobal.gEditors
 * goes up in Load and down in Closed, and the last editor to close ends the UI thread when no main
 * form is shown.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MarcEdit
{
    public partial class meEditor : Form, Interfaces.IHost
    {

        //Constructors
        public meEditor(string encoding_string = null)
        {
            InitializeComponent();

            // The handler must be attached before any load runs, so that status updates raised
            // during loading reach meEditor_LoadStatus.
            this.LoadStatus += new UpdateLoadStatus(this.meEditor_LoadStatus);

            pPreview.Visible = false;

            string encode = "";
            int encoding_int = 0;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "defaultencoding", "MARC8", ref encode);

            toolStripEncoding.Visible = true;

            // This call reuses the same variable, so the "editor_encoding" value replaces the
            // "defaultencoding" value read above. A non-null constructor argument then overrides
            // both.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "editor_encoding", "UTF8", ref encode);

            if (encoding_string != null)
                encode = encoding_string;

            if (encode.ToLower() != "utf8")
                toolStripEncoding.Visible = true;

            // FindString returns -1 when no list entry starts with the text, and then the raw
            // setting is shown as typed text instead of a selection.
            if (toolStripEncoding.FindString(encode) > -1)
                toolStripEncoding.SelectedIndex = toolStripEncoding.FindString(encode);
            else
                toolStripEncoding.Text = encode;

            // An empty value or "ansel" goes to the final else branch (code page 1252), and "utf8"
            // goes to the middle branch. Any other value is parsed as a code page number.
            if (encode != "" && encode.ToLower() != "ansel" && encode.ToLower() != "utf8")
            {
                try
                {
                    // Keeps the text before the space that comes ahead of the parenthesis. For
                    // example, "1250 (Central European)" has "(" at index 5, so Substring(0, 4)
                    // gives "1250". Without a "(", IndexOf returns -1, Substring(0, -2) throws,
                    // and the catch falls back to UTF-8.
                    encode = encode.Substring(0, encode.IndexOf("(") - 1).Trim();
                    encoding_int = Convert.ToInt32(encode);
                    if (encoding_int == CP_UTF8)
                    {
                        // The false argument makes this UTF8Encoding write no byte order mark.
                        pEncoding = new UTF8Encoding(false);
                    }
                    else
                    {
                        pEncoding = Encoding.GetEncoding(encoding_int);
                    }
                }
                catch
                {
                    pEncoding = new UTF8Encoding(false);
                }
            }
            else if (encode.ToLower() == "utf8")
            {
	        	pEncoding = new UTF8Encoding(false);
	        }
            else
            {
                pEncoding = Encoding.GetEncoding(1252);
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor", "false", ref encode);

            // Only the exact string "false" turns logging off, so "False" or any other value turns
            // it on.
            if (encode == "false")
                bRunLogging = false;
            else
                bRunLogging = true;

            if (bRunLogging)
            {
                try
                {
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor_path", cglobal.mglobal.LogDataPath(), ref encode);
                    string filename = cglobal.mglobal.GenerateLogFile(encode);
                    // The log writer uses pEncoding, so it has to be created after the encoding is
                    // chosen above. If creating the file fails, logfilehandle stays null and
                    // editing goes on without a log.
                    logfilehandle = new StreamWriter(filename, false, pEncoding);
                }
                catch
                {
                }
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "wordwrap", "yes", ref encode);
            // Any value other than "no", including an empty or unknown one, turns word wrap on.
            switch (encode.ToLower())
            {
                case "no":
                    mnuEditWrap.Checked = false;
                    rtxt_Edit.WordWrap = false;
                    break;
                case "yes":
                default:
                    mnuEditWrap.Checked = true;
                    rtxt_Edit.WordWrap = true;
                    break;
            }

            LoadOverride = false;
        }

        internal void LoadForm()
        {
        }

        //Events
        public event UpdateLoadStatus LoadStatus;

        private void rtxt_Edit_MouseMove(object sender, MouseEventArgs e)
        {


        }

        public string TaskStatusMessage
        {
            get { return pTaskMessage; }
            set { pTaskMessage = value; }
        }

        public file_types edit_stream
        {
            get { return pedit_stream; }
            set { pedit_stream = value; }
        }

        public bool txt_change
        {
            get { return ptxt_change; }
            set { ptxt_change = value; }
        }

        public string GetText
        {
            get { return rtxt_Edit.Text; }
            set { rtxt_Edit.Text = value; }
        }

        /// <summary>
        /// Unlike the GetText setter, this setter also invalidates the control so that it repaints
        /// the new text at once.
        /// </summary>
        public string SetText
        {
            set
            {
                rtxt_Edit.Text = value;
                rtxt_Edit.Invalidate();
            }
        }

        public string Loaded_File
        {
            get { return pLoaded_File; }
            set { pLoaded_File = value; }
        }

        private void meEditor_Closing(object sender, CancelEventArgs e)
        {
            // Closing the find/replace window 
            try
            {
                if (gFindReplace != null)
                    gFindReplace.Close();
            }
            catch
            {
            }

            EventArgs evt = new EventArgs();

            // The save prompt appears when the text has changed, when a manual edit happened, when
            // a temporary special or mod file path is set, or when any page is tracked in
            // Page_Table. Pending paged edits therefore count as unsaved.
            if (txt_change || bool_manual_edit || gTempSpecial != "" || gModFile != "" || Page_Table.Count > 0)
            {
                DialogResult diag = MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/challenge_file_has_changed", "The file has changed.  Would you like to save the changes?"), cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), MessageBoxButtons.YesNoCancel);
                switch (diag)
                {
                    case DialogResult.Yes:

                        // With no file name, Save As runs first. If the user cancels that dialog,
                        // Loaded_File stays empty, nothing is saved, and the close is cancelled.
                        if (Loaded_File.Length == 0)
                        {
                            mnuFileSaveAs_Click(sender, evt);
                            if (Loaded_File.Length > 0)
                                SaveFile(Loaded_File);
                            else
                            {
                                // Setting Cancel keeps the form open, so the user does not lose
                                // edits after backing out of Save As.
                                e.Cancel = true;
                                break;
                            }
                        }
                        else
                            SaveFile(Loaded_File);

                        // The auto backup is removed only after a successful save or an explicit
                        // No. A Cancel leaves it in place because the form stays open.
                        DeleteAutoBackUp();
                        // Disposing the large text control and forcing a collection releases its
                        // memory right away, instead of waiting for the form to be finalized.
                        rtxt_Edit.Dispose();
                        System.GC.Collect();
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;

                    case DialogResult.No:
                    default:
                        DeleteAutoBackUp();
                        rtxt_Edit.Dispose();
                        System.GC.Collect();
                        break;
                }
            }
            else
                DeleteAutoBackUp();
        }

        private void meEditor_Closed(object sender, EventArgs e)
        {
            try
            {
                // This decrement pairs with the increment in meEditor_Load. The exit check further
                // down relies on the counter reaching 0.
                cglobal.gEditors--;
                rtxt_Edit.Text = "";

                // The size and position are saved only for a normal window state, so a maximized
                // or minimized editor keeps the last normal bounds for the next launch.
                if (WindowState == FormWindowState.Maximized)
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "windowstate", "max");
                }
                else if (WindowState == FormWindowState.Minimized)
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "windowstate", "min");
                }
                else
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "windowstate", "");
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "height", this.Height.ToString());
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "width", this.Width.ToString());
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "x", this.Top.ToString());
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "y", this.Left.ToString());
                }

                if (bRunLogging)
                {
                    try
                    {
                        if (logfilehandle != null)
                        {
                            // The file name has to be read before Close, because the base stream
                            // cannot be used afterwards. A log that is still empty at close is
                            // deleted, so sessions with nothing logged leave no file behind.
                            string fname = ((FileStream)this.logfilehandle.BaseStream).Name;
                            logfilehandle.Close();

                            FileInfo info = new FileInfo(fname);
                            if (info.Length == 0)
                                File.Delete(fname);
                        }
                    }
                    catch
                    {
                    }
                }

                // Temporary work files belong to this editor instance and are removed when it
                // closes. Empty or whitespace paths are skipped.
                if (gTempSpecial.Trim().Length > 0 && File.Exists(gTempSpecial))
                    File.Delete(gTempSpecial);

                if (gModFile.Trim().Length > 0 && File.Exists(gModFile))
                    File.Delete(gModFile);

                // The UI thread ends only when no main form exists, _showMain is false, and this
                // was the last open editor. This lets a standalone editor shut down the
                // application.
                if (cglobal.gfrmMain == null && _showMain == false && cglobal.gEditors == 0)
                {
                    Application.ExitThread();
                    return;
                }

                Application.DoEvents();
            }
            catch
            {
            }
        }

        private void meEditor_Load(object sender, EventArgs e)
        {
            // This static setting turns off the WinForms cross-thread access check for every
            // control in the process, not just for this form.
            Control.CheckForIllegalCrossThreadCalls = false;

            // pEditorInstances is incremented here but is not decremented in Closed. Because of
            // this, the autosave recovery prompt below appears only in the first editor opened
            // during the process.
            cglobal.pEditorInstances++;
            cglobal.gEditors++;

            string stemp = "";
            string stemp1 = "";
            string sfont = "";
            string stemp2 = "";
            string stemp3 = "";
            string stemp5 = "";
            string stemp8 = "";

            var os = cglobal.IsWindows;


            cglobal.mglobal.SaveRecentPrograms(new string[] { this.Name, this.Text });

            string validate = "0";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "IsValidate", "0", ref validate);
            // The OCLC menu is enabled only when the integration config marks the API setup as
            // validated with a value other than "0".
            if (validate == "0")
                mnuOCLC.Enabled = false;
            else
                mnuOCLC.Enabled = true;

            if (cglobal.AllowZ3950 == false)
                mnuToolsZ3950.Visible = false;
            string result = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "editor_dohighlight", "0", ref result);
            if (result == "1")
            {
                g_bDoHighlight = true;
                rtxt_Edit.ShouldHighlightLine = true;
            }
            else
                g_bDoHighlight = false;

            // Load the highlight color from settings
            string highlightColorHex = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "editor_highlight_color", "#FFFF33", ref highlightColorHex);
            if (!string.IsNullOrEmpty(highlightColorHex))
            {
                try
                {
                    // FromHtml accepts "#RRGGBB" or named colors. If the value cannot be parsed,
                    // the control's existing highlight color is kept.
                    rtxt_Edit.HighlightColor = ColorTranslator.FromHtml(highlightColorHex);
                }
                catch
                {
                    // Keep default if parsing fails
                }
            }

            // Check if AtomPub should be enabled
            string enableAtomPub = "false";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_enable", "false", ref enableAtomPub);
            if (enableAtomPub.ToLower() == "true")
            {
                this.toolbar_atompublish.Visible = true;
            }

            // This sets the page number to 0
            CurrentPage = 0;



            if (os)
            {

                // The editor is stretched by the height of the hidden group box, so the freed
                // space is not left blank.
                groupBox1.Visible = false;
                rtxt_Edit.Height += groupBox1.Height;
            }


            //search for ILS information
            string ils_enabled = "";
            string temp_ils = "";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_enabled", "0", ref ils_enabled);
            // The enabled flag variable is reused to hold the ILS display name. For a profile
            // named "abc", the key read is "ils_abcname", while the "default" profile reads
            // "ils_name".
            if (ils_enabled == "1")
            {
                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_default_profile", "default", ref temp_ils);
                if (temp_ils != "default")
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_" + temp_ils + "name", "", ref ils_enabled);
                else
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_name", "", ref ils_enabled);

                // _ils_default_profile receives the display name read above, not the profile key.
                _ils_default_profile = ils_enabled;
                mnu_ILS.Text = ils_enabled;
                mnu_ILS.Visible = true;
            }
            //ils integration

            //Color
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "font", "color/red", "0", ref stemp3);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "font", "color/green", "0", ref stemp2);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "font", "color/blue", "0", ref stemp5);
            try
            {
                // Each part has to parse as an integer from 0 to 255. A bad string or an
                // out-of-range value throws, and the text color falls back to black.
                rtxt_Edit.ForeColor = Color.FromArgb( Convert.ToInt32(stemp3), Convert.ToInt32(stemp2), Convert.ToInt32(stemp5));
            }
            catch
            {
                rtxt_Edit.ForeColor = Color.Black;
            }

            // Enlarge Form Labels
            cglobal.mglobal.SizeLabels(this,false);

            // Color and font
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "font", "size", "10", ref stemp8);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "font", "name", "Arial", ref sfont);
            // A system-installed font is tried first, then a locally bundled family. If neither is
            // found, the control keeps its designer font.
            if (cglobal.mglobal.IsFontInstalled(sfont))
            {
                rtxt_Edit.Font = new Font(sfont, Convert.ToInt32(stemp8));
            }
            else
            {
                Tuple<bool,FontFamily> exists = cglobal.mglobal.IsLocalInstalledFont(sfont);
                if (exists.Item1 == true)
                {
                    rtxt_Edit.Font = new Font(exists.Item2, Convert.ToInt32(stemp8));
                }
            }

            // The flags are reset after the font and color changes above, so this setup is not
            // treated as an edit.
            txt_change = false;
            bool_manual_edit = false;

            // Center the desktop
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "height", "", ref stemp);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "width", "", ref stemp1);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "windowstate", "", ref stemp2);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "x", "", ref stemp3);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "y", "", ref stemp5);

            if (stemp2.ToLower() == "max")
            {
                WindowState = FormWindowState.Maximized;
            }
            else if (stemp2.ToLower() == "min")
            {
                this.Height = 500;
                this.Width = 500;
                CenterToScreen();
            }
            else
            {
                try
                {
                    if (cglobal.mglobal.IsNumeric(stemp))
                        Height = Convert.ToInt32(stemp);
                    if (cglobal.mglobal.IsNumeric(stemp1))
                        Width = Convert.ToInt32(stemp1);
                    // Settings are missing on first run, and Convert.ToInt32("") then throws a
                    // FormatException. The catch falls back to a centered 500x500 window, even if
                    // Height or Width were already set from valid values. A saved position beyond
                    // the primary screen's right or bottom edge centers the window instead.
                    if (Screen.PrimaryScreen.Bounds.Right < Convert.ToInt32(stemp3) || Screen.PrimaryScreen.Bounds.Bottom < Convert.ToInt32(stemp5))
                        StartPosition = FormStartPosition.CenterScreen;
                    else
                    {
                        if (cglobal.mglobal.IsNumeric(stemp3))
                            Top = Convert.ToInt32(stemp3);
                        if (cglobal.mglobal.IsNumeric(stemp5))
                            Left = Convert.ToInt32(stemp5);
                    }
                }
                catch
                {
                    Height = 500;
                    Width = 500;
                    CenterToScreen();
                }
            }

            LoadRecentList();

            SetMenus();
            this.SetTaskData();
            SetConstantData();
            Application.DoEvents();
            // The keys are copied to an array before the loop. Each menu item stores the plugin's
            // obj_name in Tag, and item_Click uses that Tag to look the plugin up again in
            // mglobal.domains.
            if (mglobal.domains.Count > 0)
            {
                string[] keys = new string[mglobal.domains.Count];
                mglobal.domains.Keys.CopyTo(keys, 0);
                foreach (string key in keys)
                {
                    mglobal.plugin_funct function = (mglobal.plugin_funct)mglobal.domains[key];

                    ToolStripMenuItem member = new ToolStripMenuItem();
                    member.Text = function.name;
                    member.Tag = function.obj_name;
                    member.Click += new EventHandler(item_Click);

                    pluginsToolStripMenuItem.DropDownItems.Add(member);
                }
            }

            // Starts the autosaving of files
            string autosave = "-1";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autosave", "-1", ref autosave);

            // Only the exact value "1" starts the autosave timer. The default "-1" and any other
            // value leave autosave off.
            if (autosave == "1")
            {
                timer_autosave.Enabled = true;

                if (Directory.Exists(cglobal.mglobal.AutoSavePath()))
                {
                    // Recovery is offered only in the first editor of the process, and only when
                    // the autosave folder holds at least one file.
                    if (cglobal.pEditorInstances == 1 && Directory.GetFiles(cglobal.mglobal.AutoSavePath()).GetLength(0) > 0 )
                    {
                        if (MessageBox.Show("Autosave files currently exist.  Would you like to view the available files?", "Autosave files", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            try
                            {
                                // The existing files are deleted only if this File.Exists check on
                                // the autosave path passes. Otherwise the folder is left
                                // unchanged.
                                if (File.Exists(cglobal.mglobal.AutoSavePath()))
                                {
                                    foreach (string temp in Directory.GetFiles(cglobal.mglobal.AutoSavePath()))
                                    {
                                        File.Delete(temp);
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            frmAutoSave auto = new frmAutoSave();
                            auto.pCaller = this;
                            auto.ShowDialog();
                            auto.TopMost = true;
                        }
                    }

                }
            }

            // Initialize Help Search
            Task.Run(()=> { 
                cglobal.mglobal.Help_Initialize_Search(ref this.mnuObj, ref this.pContext_Hash, ref this.pContextHelp_Collection);
            });

            string showlines = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "showlinenumbers", "0", ref showlines);
            // The line number box uses the same font as the editor, so each number lines up with
            // its text line.
            LineNumberTextBox.Font = rtxt_Edit.Font;
            LineNumberTextBox.ForeColor = Color.RoyalBlue;
            if (showlines == "1")
            {
                bShowLines = true;
                // Line numbers are turned on through the same handler the menu item uses, so the
                // display follows the same path as a manual toggle.
                mnuShowLineNumbers_Click(this, new EventArgs());
            }
            else
                bShowLines = false;
            Application.DoEvents();
        }

        private void item_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // The Tag set when the plugin menu was built in meEditor_Load is the lookup key here.
            // The found assembly is handed to RunPlugin together with this editor as the host.
            mglobal.plugin_funct func = (mglobal.plugin_funct)mglobal.domains[item.Tag];
            Assembly asm = func.assembly;

            cglobal.mglobal.RunPlugin(asm, this);
        }

        private void mnuFileOpen_Click(object sender, EventArgs e)
        {
            bdecision = false;
            // If this editor already has text and the "new_window" setting is "1", the open runs
            // in a fresh editor and this one is left untouched. The new editor's change flags are
            // cleared afterwards, so loading there does not count as an unsaved edit.
            if (this.rtxt_Edit.TextLength > 0)
            {
                string open_new_window = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "new_window", "0", ref open_new_window);

                if (open_new_window == "1")
                {
                    meEditor newWind = new meEditor();
                    newWind.Show();
                    newWind.mnuFileOpen_Click(sender, e);
                    newWind.txt_change = false;
                    newWind.bool_manual_edit = false;
                    return;
                }
            }

            // The previous file's recovery versions are cleared and their menu is disabled before
            // a new file is chosen.
            this.RecoveryFiles.Clear();
            this.recoverPreviousVersionToolStripMenuItem.DropDownItems.Clear();
            this.recoverPreviousVersionToolStripMenuItem.Enabled = false;

            string spath = "";
            string result = "";

            CurrentPage = 0; // always clear the current page
            LoadOverride = false;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref spath);
            result = cglobal.mglobal.OpenFile(spath, "MARC Text File (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Files (*.mrc)|*.mrc|Text Files (*.txt)|*.txt|MARC21XML, MODS (*.xml)|*.xml|MARC21XML (*.mrcx)|*.mrcx|BIBFRAME 2.0 (*.rdf)|*.rdf|All Files (*.*)|*.*", "*.mrk", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"));

            // An empty result means the dialog was cancelled, and the current file stays open.
            if (result.Length == 0)
                return;

            // The current file is closed, through the Close menu's handler, before the new one
            // loads.
            mnuFileClose_Click(this, new EventArgs());

            try
            {
                // Saves the folder of the chosen file, meaning everything before the last path
                // separator, so the next Open dialog starts there.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", result.Substring(0, result.LastIndexOf(mglobal.gslash)));
                Application.DoEvents();

                frmStatus _pStatus = new frmStatus();
                // The status form is also stored in a field, so that progress updates raised
                // during LoadFile can reach it.
                this._pStatus = _pStatus; // need to store to trigger update

                _pStatus.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/title_loading", "MarcEdit: Loading file");
                _pStatus.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_window", "Loading file....Please wait.");
                _pStatus.Show();
                Application.DoEvents();
                this.LoadFile(result);
                _pStatus.Close();
                Application.DoEvents();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
        }

        private void LoadTemplate(string sfilename)
        {
            string sResult = "";
            string smot = "";
            string sautogenerate = "";
            string sprefix = "";
            string sdigit = "";
            string sdigit_length = "";

            //This get's the settings to determine whether I'm to open or append a new file...
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "use_append", "no", ref sResult);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "rda_templates", "0", ref smot);
            // When RDA templates are on, "name.mot" is swapped for "name_rda.mot", but only if
            // that file exists.
            if (smot == "1")
            {
                string temp = sfilename.Replace(".mot", "_rda.mot");
                if (System.IO.File.Exists(temp))
                    sfilename = temp;
            }

            if (sResult.ToLower() == "no")
            {
                // The template is loaded without a status window and without taking its path as
                // the file name. Loaded_File is then cleared, so saving asks for a new name
                // instead of overwriting the template.
                LoadFile(sfilename, false, false);
                SetMenus(true);
                ////Determine whether I'm to autogenerate- if I am autogenerate a field
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autogenerate", "no", ref sautogenerate);
                if (sautogenerate.ToLower() == "yes")
                {
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "prefix", "", ref sprefix);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "digit", "0", ref sdigit);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "digit_length", "0", ref sdigit_length);

                    if (cglobal.mglobal.IsNumeric(sdigit) == true)
                    {
                        // The stored counter is advanced for the next template, while this record
                        // uses the value read before the increment. For example, prefix "ocm",
                        // digit "7" and digit_length "5" insert "=001  ocm00007" and store "8".
                        int temp = Convert.ToInt32(sdigit) + 1;
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "digit", temp.ToString()); 
                    }

                    if (cglobal.mglobal.IsNumeric(sdigit_length) == true)
                    {
                        sdigit = sdigit.PadLeft(Convert.ToInt32(sdigit_length), '0');
                    }

                    // Replace acts on every "=008" in the text, so each record in the template
                    // gets the same 001 line, placed just before its 008.
                    rtxt_Edit.Text = rtxt_Edit.Text.Replace("=008", "=001  " + sprefix + sdigit + Environment.NewLine + "=008");
                }

                Loaded_File = "";
            }
            else
            {
                // Appended templates are always read as UTF-8, whatever encoding the editor uses.
                System.IO.StreamReader sReader = new System.IO.StreamReader(sfilename, System.Text.Encoding.UTF8);
                string stemp = sReader.ReadToEnd();
                sReader.Close();
                
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autogenerate", "no", ref sautogenerate);
                if (sautogenerate.ToLower() == "yes")
                {
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "prefix", "", ref sprefix);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "digit", "0", ref sdigit);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "digit_length", "0", ref sdigit_length);


                    if (cglobal.mglobal.IsNumeric(sdigit) == true)
                    {
                        int temp = Convert.ToInt32(sdigit) + 1;
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "digit", temp.ToString());
                    }

                    if (cglobal.mglobal.IsNumeric(sdigit_length) == true)
                    {
                        sdigit = sdigit.PadLeft(Convert.ToInt32(sdigit_length), '0');
                    }

                    stemp = stemp.Replace("=008", "=001  " + sprefix + sdigit + Environment.NewLine + "=008");
                }

                rtxt_Edit.AppendText(stemp);
            }

            // Loading a template, whether by replacing or appending, ends by calling
            // ClearFilePointersHelper.
            ClearFilePointersHelper();
        }

        /// <summary>
        /// Follows the same replace-or-append rule as LoadTemplate, but without the RDA file swap
        /// or the 001 generation.
        /// </summary>
        private void LoadAuthorityTemplate(string sfilename)
        {
            string sResult = "";

            //This get's the settings to determine whether I'm to open or append a new file...
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "use_append", "no", ref sResult);

            if (sResult.ToLower() == "no")
            {
                LoadFile(sfilename, false, false);
                SetMenus(true);
                Loaded_File = "";
            }
            else
            {
                System.IO.StreamReader sReader = new System.IO.StreamReader(sfilename, System.Text.Encoding.UTF8);
                string stemp = sReader.ReadToEnd();
                sReader.Close();
                rtxt_Edit.AppendText(stemp);
            }

            ClearFilePointersHelper();
        }

        private void LoadPage(string sfilename)
        {
            // The whole page file is read into the editor with the editor's own encoding,
            // replacing the current text.
            FileStream holder = new FileStream(sfilename, FileMode.Open, FileAccess.Read);
            StreamReader sReader = new StreamReader(holder, this.pEncoding);

            rtxt_Edit.Text = sReader.ReadToEnd();

            string recordsperpage = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "100", ref recordsperpage);
            // The page count is worked out from the "recordsperpage" setting (default 100) and
            // TotalRecords. A non-numeric setting makes Convert throw here, before the reader is
            // closed.
            this.SetMaxPage(Convert.ToInt32(recordsperpage), TotalRecords);

            sReader.Close();
            holder.Close();
        }

        public void LoadFile(string sfilename)
        {
            // Both short overloads pass false as the final flag. This one also shows the status
            // window and sets the file name.
            LoadFile(sfilename, true, true);
        }

        public void LoadFile(string sfilename, bool showstatus, bool setFileName)
        {
            LoadFile(sfilename, showstatus, setFileName, false);
        }


        //Variables

        private int pLineHeight = 15;

        /// <summary>
        /// RecoveryFiles is emptied each time a file is opened, together with the recovery menu
        /// entries.
        /// </summary>
        private readonly List<LinkSpan> _links = new List<LinkSpan>();
        private List<string> RecoveryFiles = new List<string>();

        private System.Collections.Hashtable tasks_in_process = new System.Collections.Hashtable();
        private Stack<IUndoCommand> redoStack = new Stack<IUndoCommand>();

        private IntPtr pEventMask = IntPtr.Zero;

        public string gLineString = "";
        internal string previewed_mrc_file_name = "";


        //holder for loaded files
        private string pLoaded_File = "";
        internal string gTempSpecial = "";
        internal string gModFile = "";

        private string overflow_buffer = "";
        private string[] macrofiles = new string[10];
        private string[] constantfiles = new string[10];

        //Recent files
        private Hashtable gRecentF = new Hashtable();

        //Source File
        string select_source_file = "";
        internal string array_DestFile = "";

        private bool m_canRedraw = true;

        //Status Variables
        private string pTaskMessage = "";

        //AutoSave 
        private string pAutoSaveFile = cglobal.mglobal.AutoSavePath() + System.Guid.NewGuid().ToString() + ".asf";

        //Tasks  
        private string[] taskfiles = new string[20];

        //Typing
        string typed = "";

        //Pagination Pointers
        internal System.Collections.ArrayList File_Positions = new System.Collections.ArrayList();
        /// <summary>
        /// A non-empty Page_Table makes closing the window prompt for a save, even when the visible
        /// text has not changed.
        /// </summary>
        internal System.Collections.Hashtable Page_Table = new System.Collections.Hashtable();

        //MarcEdit Help
        List<String> pContextHelp_Collection = new List<String>();
        Hashtable pContext_Hash = new Hashtable();

        /// <summary>
        /// Serves the tasking routine as a temporary input and output file path.
        /// </summary>
        internal String tmp_task_special_file = "";	// used to by the tasking routine to as a temp input/output source

        //Last Known Position
        private LastKnownPosition pLastKnown = new LastKnownPosition(-1, -1, "");

        internal string _ils_default_profile = "";

    }
}
