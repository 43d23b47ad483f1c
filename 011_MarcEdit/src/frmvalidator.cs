/*
 * Drives the MARC validation dialog: the user picks a source file, a rules file and one of four
 * actions, and cmd_Ok_Click routes the request to a marcvalidator.Validator call (rules-based tag
 * validation, structure checking of binary or mnemonic files, or removal of invalid records) or
 * opens a hex viewer. Results appear in a frmResults window, either loaded from the validator's
 * output file or, for large mnemonic logs, as a pointer to the moved log file. When the editor
 * hosts the form, CurrentFile holds the editor's working file and the source box shows a
 * placeholder. In that case UpdatePrepStatus must report the file as prepared before OK can
 * proceed, because cmd_Ok_Click waits until p_bPreppedFile is true. Progress from the validator
 * arrives through ObjV_UpdateStatus, which shares update_count with cmd_Ok_Click, and on load any
 * missing rules files are copied from the shadow config folder and newer shadow copies can replace
 * local ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Text.Json;


namespace MarcEdit
{
  public partial class frmvalidator : System.Windows.Forms.Form
  {
    /// <summary>
    /// Marks an action as in progress; cmd_Ok_Click sets it at the start and clears it before
    /// showing results or a message.
    /// </summary>
    bool pIsAlive = false;
    const int CHUNK_SIZE = 8256;
    const int MAX_RECORD_SIZE = 99999;
    const int ME_YES = 1;
    const int ME_NO = -1;
    const int MAKE_BUFFER = 9999;
    const int FIELD_BUFFER = 15688;
    const int ISMARC = 500;
    /// <summary>
    /// Placeholder shown in the source box when the editor's working file is the input;
    /// cmd_Ok_Click and CheckFile map it back to CurrentFile.
    /// </summary>
    const string CONST_SOURCE = "[Current File]";
    /// <summary>
    /// When true, the identify and remove actions take the mnemonic path, and the remove action
    /// reads CurrentFile instead of the source box.
    /// </summary>
    public bool gMarcEditor = false;
    /// <summary>
    /// Passed to the results window as its gEditor by the validate action.
    /// </summary>
    internal meEditor pEditorObject;
    internal Label lbstatus;
    /// <summary>
    /// Counts validator progress callbacks; reset to zero at the start of each OK click.
    /// </summary>
    long update_count = 0;

    /// <summary>
    /// Becomes true only through UpdatePrepStatus(true); cmd_Ok_Click waits on it when the
    /// placeholder source is in use.
    /// </summary>
    internal bool p_bPreppedFile = false;
    /// <summary>
    /// Path of the file to check when hosted by the editor; a name ending in "tmp" marks it as the
    /// editor's working copy (see MarcEditorLoad).
    /// </summary>
    public string CurrentFile = "";
    /// <summary>
    /// When true, closing this form ends the whole application (see frmvalidator_FormClosed).
    /// </summary>
    private bool pb_taskbar = false;

    public frmvalidator(bool b_taskbar = false)
    {
      InitializeComponent();
      // Starts unprepared, so an OK click on the placeholder source waits until
      // UpdatePrepStatus(true) arrives.
      this.p_bPreppedFile = false;
      this.pb_taskbar = b_taskbar;
    }

    /// <summary>
    /// This function is called by MarcEditor to set validator form controls
    /// </summary>
    public void MarcEditorLoad() 
    {
        // Any CurrentFile ending in "tmp" is treated as the editor's working copy: its path is
        // hidden behind the placeholder, and the source box and open button are disabled so the
        // user cannot replace it. Any other path is shown as it is and stays editable.
        if (this.CurrentFile.EndsWith("tmp")) 
        {
            this.txt_Source.Text = CONST_SOURCE;
            this.txt_Source.Enabled = false;
            this.cmd_Open.Enabled = false;
            this.optIdentify.Enabled = true;
            this.opt_remove.Enabled = true;
            return;
        }

        this.txt_Source.Text = CurrentFile;
    }

    /// <summary>
    /// Called while the editor prepares its file. Each UI change goes through Invoke, so it runs on
    /// the form's thread even when the caller is on another thread, and DoEvents then lets the
    /// label repaint. Passing true releases the wait loop in cmd_Ok_Click and brings this form to
    /// the front.
    /// </summary>
    internal void UpdatePrepStatus(bool b)
    {
      this.p_bPreppedFile = b;

      if (this.p_bPreppedFile == false)
      {
        this.lbstatus.Invoke(new MethodInvoker(()=> {
                    this.lbstatus.Text = "Preparing MarcEditor file for validation";
                    // Firebrick at half brightness flags the not-ready state; the ready state
                    // resets the label to the form's own background.
                    this.lbstatus.BackColor = cglobal.mglobal.ChangeColorBrightness(Color.Firebrick, .5f); 
        }));
        Application.DoEvents();
      }
      else
      {
        this.lbstatus.Invoke(new MethodInvoker(()=> 
        {
                    this.lbstatus.Text = "MarcEditor file has been prepped and is awaiting validation";
                    this.lbstatus.BackColor = this.BackColor;
        }));
        this.Invoke(new MethodInvoker(() => 
        {
            this.BringToFront();
        }));
        
        Application.DoEvents();
      }
    }

    internal void LoadForm()
    {      
    }

        private void frmvalidator_Load(object sender, System.EventArgs e)
        {

            // Copy any missing rules files before the timestamp checks below look at them.
            RulesFilesPresent();
            cglobal.mglobal.SaveRecentPrograms(new string[] { this.Name, this.Text });
            string sA = "";
            string sB = "";
            // sA holds the last rules path saved by cmd_Ok_Click; sB controls whether newer shadow
            // rules files are offered.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "MARCValidator", "Rules", "", ref sA);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "MARCValidator", "Update_Rules", "", ref sB);
            // Any exception from these checks or copies is swallowed so loading continues.
            try
            {
                // An empty Update_Rules setting counts as enabled, so a fresh install still checks
                // for newer master rules. Only a Yes answer overwrites; No and Cancel keep the
                // local file.
                if (sB.ToLower() == "true" || sB.Trim().Length <= 0)
                {
                    FileInfo f1 = new FileInfo(cglobal.mglobal.ConfigDataPath() + "marcrules.txt");
                    FileInfo f2 = new FileInfo(cglobal.mglobal.ShadowConfigsDataPath() + "marcrules.txt");

                    // The shadow copy is offered only when it was written later than the local
                    // file, so a local file edited after install is newer and is not offered a
                    // replacement.
                    if (f1.LastWriteTime < f2.LastWriteTime)
                    {
                        if (MessageBox.Show("The master MARC21 validation file has been updated since the last install.  Would you like to replace your local rules file?", "File Update", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                            f2.CopyTo(cglobal.mglobal.ConfigDataPath() + "marcrules.txt", true);
                    }

                    f1 = new FileInfo(cglobal.mglobal.ConfigDataPath() + "unimarcrules.txt");
                    f2 = new FileInfo(cglobal.mglobal.ShadowConfigsDataPath() + "unimarcrules.txt");

                    if (f1.LastWriteTime < f2.LastWriteTime)
                    {
                        if (MessageBox.Show("The master UNIMARC validation file has been updated since the last install.  Would you like to replace your local rules file?", "File Update", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                            f2.CopyTo(cglobal.mglobal.ConfigDataPath() + "unimarcrules.txt", true);
                    }
                }
            }
            catch
            {
            }

            // A saved rules path that no longer exists falls back to the local MARC21 rules file;
            // with no saved path the combo text is left unchanged.
            if (sA.Length > 0)
            {
                if (File.Exists(sA) == false)
                    sA = cglobal.mglobal.ConfigDataPath() + "marcrules.txt";

                txt_Rules.Text = sA;
            }

            // Group-by-error starts disabled in the designer and applies only to rules validation,
            // so it is enabled here when that option starts checked.
            if (this.opt_validate.Checked == true)
            {
                this.ckgroupbyerror.Enabled = true;
            }

            cglobal.mglobal.SizeLabels(this);
        }

        #region BaseLineMarcRules

    /// <summary>
    /// Seeds the user's config folder with the MARC21 and UNIMARC rules files from the shadow
    /// config folder when they are absent. Existing files are left alone, and copy failures are
    /// ignored, so later steps may still find a file missing.
    /// </summary>
    private void RulesFilesPresent()
    {
      string marc21rulesfile = cglobal.mglobal.ConfigDataPath() + "marcrules.txt";
      string marc21shadowrulesfile = cglobal.mglobal.ShadowConfigsDataPath() + "marcrules.txt";

      if (!System.IO.File.Exists(marc21rulesfile))
      {
        try
        {
          System.IO.File.Copy(marc21shadowrulesfile, marc21rulesfile, true);
        }
        catch
        {
        }
      }


      string unimarcrulesfile = cglobal.mglobal.ConfigDataPath() + "unimarcrules.txt";
      string unimarcshadowrulesfile = cglobal.mglobal.ShadowConfigsDataPath() + "unimarcrules.txt";

      if (!System.IO.File.Exists(unimarcrulesfile))
      {
        try
        {
          System.IO.File.Copy(unimarcshadowrulesfile, unimarcrulesfile, true);
        }
        catch
        {
        }
      }
    }

        #endregion

        private void cmd_close_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void cmd_Ok_Click(object sender, System.EventArgs e)
        {

            // Reset so progress numbering starts from one for this run.
            update_count = 0;
            string sFilename = txt_Source.Text;
            bool isMARC = true;

            // With the editor's placeholder, wait for the editor to finish preparing its file.
            // Each pass sleeps ISMARC milliseconds (500) and pumps messages so UpdatePrepStatus
            // can run. There is no timeout; the loop ends only when p_bPreppedFile is set.
            if (sFilename == CONST_SOURCE)
            {
                while (this.p_bPreppedFile == false)
                {
                    System.Threading.Thread.Sleep(ISMARC);
                    Application.DoEvents();
                }

                // The editor's working file is treated as mnemonic here; the validate branch below
                // recomputes this from the file itself.
                isMARC = false;
                sFilename = CurrentFile;
            }

            // Only an existing rules path is remembered, so frmvalidator_Load can restore it next
            // time.
            if (File.Exists(txt_Rules.Text))
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "MARCValidator", "Rules", txt_Rules.Text);

            pIsAlive = true;

            lbstatus.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "validator", "Begin", "Beginning record processing...please wait");
            Application.DoEvents();

            // Hex view takes priority and returns at once; no validator runs and the status text
            // is left as it is.
            if (rdHex.Checked == true)
            {
                HexView selectedform = new HexView();
                selectedform.OpenFile(sFilename);
                selectedform.Show();
                return;
            }

            if (opt_validate.Checked == true)  //validate
            {
                marcvalidator.Validator objV = new marcvalidator.Validator();
                objV.UpdateStatus += new marcvalidator.ProcessedRecord(ObjV_UpdateStatus);
                string sReturnFile = "";
                int i = 0;
                // Detected from the file contents by IsMARC, overriding the value chosen above.
                isMARC = cglobal.mglobal.IsMARC(sFilename);

                // An empty return path means the validator produced no output, which is reported
                // as a failure below.
                sReturnFile = objV.Validate_Tags(txt_Rules.Text, sFilename, isMARC, out i);

                if (sReturnFile.Length > 0)
                {
                    //Test the groupby choice
                    if (this.ckgroupbyerror.Checked == true)
                    {
                        // Sort type 1 regroups the output by error; if resorting yields nothing,
                        // the unsorted file is still shown.
                        string sOutput = objV.ResortOutputFile(sReturnFile, (marcvalidator.Validator.SORT_TYPE)1);
                        if (string.IsNullOrEmpty(sOutput) == false)
                            sReturnFile = sOutput;
                    }


                    frmResults frmS = new frmResults();
                    // Grouped output is shown without word wrap.
                    if (this.ckgroupbyerror.Checked == true)
                    {
                        frmS.ck_wordwrap.Checked = false;
                    }
                    frmS.rEdit.DetectUrls = true;
                    // The results window receives the editor and the source file so it can refer
                    // back to them; it is shown non-modal and topmost so it stays above this
                    // dialog.
                    frmS.gEditor = this.pEditorObject;
                    frmS.pEditorFile = sFilename;
                    frmS.LoadFile(sReturnFile);
                    pIsAlive = false;
                    Application.DoEvents();
                    frmS.cmdSave.Visible = true;
                    frmS.TopMost = true;
                    frmS.Show();
                    cmd_close.Focus();

                    Application.DoEvents();
                    lbstatus.Text = "";
                }
                else
                {
                    pIsAlive = false;
                    Application.DoEvents();
                    MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "validator", "Failed", "Error -- validation could not be completed"));
                    lbstatus.Text = "";
                }

                return;
            }

            // Structure check: mnemonic input goes through ReadMnemonicFile and binary MARC
            // through ReadFile. A file counts as mnemonic when the form is hosted by the editor,
            // when its name ends in .mrk, or when IsMARC rejects it.
            if (optIdentify.Checked == true)
            {
                frmResults objF = new frmResults();
                if (gMarcEditor == true || txt_Source.Text.EndsWith(".mrk") || cglobal.mglobal.IsMARC(txt_Source.Text) == false)
                {
                    // A user-entered path replaces CurrentFile in standalone use, and a user-entered
                    // .mrk path always does. The editor's temporary file keeps its own path.
                    if (txt_Source.Enabled && (gMarcEditor == false || txt_Source.Text.EndsWith(".mrk")))
                        CurrentFile = txt_Source.Text;

                    ReadMnemonicFile(CurrentFile, objF);
                    // Any text in the results box means there are problems or a log path to
                    // report; an empty box is reported as no invalid records.
                    if (objF.rEdit.Text.Length > 0)
                    {
                        pIsAlive = false;
                        Application.DoEvents();
                        objF.cmdSave.Visible = true;
                        objF.Show();
                        Application.DoEvents();
                        lbstatus.Text = "";
                    }
                    else
                    {
                        pIsAlive = false;

                        Application.DoEvents();
                        MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "validator", "NoInvalidRecs", "No invalid records found."));
                        cmd_close.Focus();
                        lbstatus.Text = "";
                    }
                }
                else
                {
                    // Binary results are shown modally, unlike the mnemonic path, so focus returns
                    // to the Close button only after that window is dismissed.
                    ReadFile(false, objF);
                    if (objF.rEdit.Text.Length > 0)
                    {
                        pIsAlive = false;
                        objF.cmdSave.Visible = true;
                        objF.ShowDialog();
                        cmd_close.Focus();
                        Application.DoEvents();
                        lbstatus.Text = "";
                    }
                    else
                    {
                        pIsAlive = false;
                        Application.DoEvents();
                        MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "validator", "NoInvalidRecs", "No invalid records found."));
                        cmd_close.Focus();
                        lbstatus.Text = "";
                    }
                }

                return;
            }

            //Check file for remove option
            if (gMarcEditor == true || txt_Source.Text.EndsWith(".mrk") || cglobal.mglobal.IsMARC(txt_Source.Text) == false)
            {
                // Remove action on mnemonic input: the validator writes cleaned and error copies
                // next to the source, and the summary header names both.
                pIsAlive = false;
                Application.DoEvents();
                frmResults frmR = new frmResults();

                string sFile = "";

                if (gMarcEditor == true)
                    sFile = CurrentFile;
                else
                    sFile = txt_Source.Text;


                // Close stays disabled while the removal runs, because DoEvents inside the
                // progress callback would otherwise let a Close click be handled mid-run.
                cmd_close.Enabled = false;                

                ReadMnemonicFile(sFile, frmR, true);
                cmd_close.Enabled = true;

                frmR.cmdSave.Visible = true;

                frmR.ShowDialog();
            }

            else
            {
                pIsAlive = false;
                Application.DoEvents();
                frmResults frmR = new frmResults();
                cmd_close.Enabled = false;

                // Binary removal: CheckFile returns the error file path first and the cleaned file
                // path second, and the message shows them in that order.
                string[] s = ReadFileArray(true, frmR);
                MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Q_010", "Invalid records have been removed and saved to: ") +
              s[0] + System.Environment.NewLine + cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Q_011", "Cleaned File has been saved to: ") + s[1]);
                cmd_close.Enabled = true;
            }

            cmd_close.Focus();
            lbstatus.Text = "";

    }

        private void ShowStatus()
        {
            pIsAlive = true;

            frmStatus frmS = new frmStatus();
            frmS.lbCaption.SendToBack();
            frmS.lbCaption.Visible = false;
            frmS.progressBar1.Visible = true;
            frmS.Show();

            bool b_decrement = false;
            while (pIsAlive == true)
            {
                if (frmS.progressBar1.Value == 0 && b_decrement == true)   //zero
                {
                    frmS.progressBar1.Value = frmS.progressBar1.Value + 10;
                    b_decrement = false;
                }
                else if ((frmS.progressBar1.Value < 100 & b_decrement == false) || frmS.progressBar1.Value == 0)
                {
                    frmS.progressBar1.Value = frmS.progressBar1.Value + 10;
                }
                else if (frmS.progressBar1.Value > 0 & b_decrement == true)
                {
                    frmS.progressBar1.Value = frmS.progressBar1.Value - 10;
                }
                else if (frmS.progressBar1.Value == 100)
                {
                    frmS.progressBar1.Value = frmS.progressBar1.Value - 10;
                    b_decrement = true;
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(ISMARC);
            }
            //If not in Windows, we will hide the form.
            if (cglobal.IsWindows == false)
            {
                frmS.Hide();
                Application.DoEvents();                
            }

            frmS.Close();
            Application.DoEvents();
        }

        /// <summary>
        /// Runs the mnemonic validator on sSource and puts its report into the results window. With
        /// bprint true the validator also writes cleaned and error copies, and a header naming them
        /// is prepended. When smartlist.txt exists in the config folder, it is passed to the
        /// validator as SMARTCHAR_PATH.
        /// </summary>
        private void ReadMnemonicFile(string sSource, frmResults rEdit, bool bprint = false)
        {
            if (!File.Exists(sSource))
            {
                cglobal.mglobal.RaiseMessage("Unable to check file.");
                return;
            }

            string results = "";

            marcvalidator.Validator objV = new marcvalidator.Validator();
            objV.UpdateStatus += new marcvalidator.ProcessedRecord(ObjV_UpdateStatus);
            if (File.Exists(cglobal.mglobal.ConfigDataPath() + "smartlist.txt"))
                objV.SMARTCHAR_PATH = cglobal.mglobal.ConfigDataPath() + "smartlist.txt";

            results = objV.ValidateMnemonic(sSource, bprint);

            string s_results = "";
            if (bprint == true)
            {
                s_results = "File has been cleaned." + System.Environment.NewLine + "Cleaned File: " + sSource + "_clean_rev.mrk" + System.Environment.NewLine + "Error File: " + sSource + "_errors_rev.mrk" + System.Environment.NewLine + System.Environment.NewLine;
            }

            // Reports above 10260 bytes are not loaded into the text box. Instead, the log is
            // moved to the user data folder under a name built from the current millisecond, such
            // as valiatorlog437.log, and only its size and location are shown. If the move fails,
            // the original path is shown instead.
            FileInfo finfo = new FileInfo(results);
            if (finfo.Length > 10260)
            {
                string newName = cglobal.mglobal.UserDataPath() + "valiatorlog" + System.DateTime.Now.Millisecond.ToString() + ".log";
                // An older log with the same name is deleted first so the move can succeed.
                if (File.Exists(newName))
                {
                    try
                    {
                        File.Delete(newName);
                        File.Move(results, newName);
                        //Log file is too big
                        rEdit.rEdit.Text = s_results + "Log file generated is " + finfo.Length.ToString() + "\n" + "Log file can be found at: " + newName;
                    }
                    catch
                    {
                        rEdit.rEdit.Text = s_results + "Log file generated is " + finfo.Length.ToString() + "\n" + "Log file can be found at: " + results;
                    }
                }
                else
                {
                    try
                    {
                        File.Move(results, newName);
                        rEdit.rEdit.Text = s_results + "Log file generated is " + finfo.Length.ToString() + "\n" + "Log file can be found at: " + newName;
                    }
                    catch
                    {
                        rEdit.rEdit.Text = s_results + "Log file generated is " + finfo.Length.ToString() + "\n" + "Log file can be found at: " + results;
                    }
                }
            }
            else 
            {
                // Smaller reports are loaded as plain text and the cleaning header, if any, is put
                // in front; links are detected only for the plain check.
                if (!bprint)
                  rEdit.rEdit.DetectUrls = true;

                rEdit.pEditorFile = sSource;
                rEdit.rEdit.LoadFile(results, RichTextBoxStreamType.PlainText);
                
                rEdit.rEdit.Text = s_results + rEdit.rEdit.Text;
            }
        }

        /// <summary>
        /// Called by the validator as records are processed. The label updates on every call up to
        /// 9999, then only on multiples of 1000 (11000, 12000, ...), which keeps UI work small on
        /// large files. DoEvents lets the label redraw during the synchronous run.
        /// </summary>
        private void ObjV_UpdateStatus(object sender, EventArgs e)
        {
            update_count++;

            if (update_count < 10000)
            {
                lbstatus.Text = "Approximate record number: " + update_count.ToString() + " has been processed.";
                Application.DoEvents();
            }
            else if (update_count > 10000 && update_count % 1000 == 0)
            {
                lbstatus.Text = "Approximate record number: " + update_count.ToString() + " has been processed.";
                Application.DoEvents();
            }

        }

        private string ReadFile(bool print, frmResults rEdit)
        {
            return CheckFile(print, rEdit)[0];
        }

        private string[] ReadFileArray(bool print, frmResults rEdit)
        {
            return this.CheckFile(print, rEdit);
        }

        /// <summary>
        /// Checks the binary source with the validator and loads its report (results[0]) into the
        /// results window when that file exists. A three-element result yields its second and third
        /// paths, and any other result yields two empty strings. A missing source shows a message
        /// and returns a single empty string.
        /// </summary>
        private string[] CheckFile(bool print, frmResults rEdit)
        {
            cglobal.mglobal.CreateMARCEngine();
            string source = txt_Source.Text;
            if (source == CONST_SOURCE)
                source = CurrentFile;

            if (!System.IO.File.Exists(source))
            {
                MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/nofile", "Source/Input file does not appear to exist."));
                return new string[] { "" };
            }

            marcvalidator.Validator objV = new marcvalidator.Validator();
            objV.UpdateStatus += new marcvalidator.ProcessedRecord(ObjV_UpdateStatus);

            string[] results = objV.CheckFile(source, print);

            if (results.Length >= 1 && System.IO.File.Exists(results[0]))
            {
                rEdit.LoadFile(results[0]);
            }

            if (results.Length == 3)
                return new string[] { results[1], results[2] };

            return new string[] { "", "" };
        }

        private bool ValidateFields(string s, bool print, frmResults rEdit, int cCount)
        {
            string FieldLengths = "";
            string[] fieldArray;
            string strField;
            int i;

            fieldArray = s.Substring(24).Split((char)0x1e);

            if (fieldArray.Length > 1)
            {

                FieldLengths = fieldArray[0];
                i = 1;
                while (FieldLengths.Length > 0)
                {
                    strField = FieldLengths.Substring(0, 3);
                    FieldLengths = FieldLengths.Remove(0, 3);
                    strField = FieldLengths.Substring(0, 4);
                    FieldLengths = FieldLengths.Remove(0, 4);
                    FieldLengths.Substring(0, 5);
                    FieldLengths = FieldLengths.Remove(0, 5);
                    try
                    {
                        if ((fieldArray[i].Length + 1) != System.Convert.ToInt32(strField))
                        {
                            if (print == false)
                            {
                                rEdit.rEdit.AppendText("Record Number: " + cCount.ToString() + "\nError: Field Length doesn't match the recorded lengths" + "\nRecord Text: \n" + s + "\n----------------------------------------\n");
                            }
                            return false;
                        }
                    }
                    catch
                    {
                        return false;
                    }
                    i = i + 1;
                }
            }
            return true;
        }

        /// <summary>
        /// Opens a file picker in the last used folder and saves the chosen file's folder, found by
        /// cutting the path at its last separator. An empty result saves nothing.
        /// </summary>
        private void cmd_Open_Click(object sender, System.EventArgs e)
        {
            string sOpen = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref sOpen);

            string s_filter = "MARC Files (*.mrc)|*.mrc" + "|" + "All Files (*.*)|*.*";

            string s_ext = ".mrc";
            string s_tooltip = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global/tooltip", "open", "Open File:");

            txt_Source.Text = cglobal.mglobal.OpenFile(sOpen, s_filter, s_ext, s_tooltip);

            if (txt_Source.Text.Length > 0)
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", txt_Source.Text.Substring(0, txt_Source.Text.LastIndexOf(mglobal.gslash)));
        }

        /// <summary>
        /// The rules picker always starts in the config folder, and the chosen path replaces the
        /// combo text directly.
        /// </summary>
        private void cmd_Rules_Click(object sender, System.EventArgs e)
        {
            string sOpen = "";
            sOpen = cglobal.mglobal.ConfigDataPath();

            string s_filter = "Text Files (*.txt)|*.txt";
            string s_ext = ".txt";
            string s_tooltip = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global/tooltip", "open", "Open File:");

            txt_Rules.Text = cglobal.mglobal.OpenFile(sOpen, s_filter, s_ext, s_tooltip);
        }

        /// <summary>
        /// Any drag over the source box is accepted as a copy.
        /// </summary>
        private void txt_Source_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Takes the first dropped file; on Windows the path is expanded to its long name before it
        /// is shown.
        /// </summary>
        private void txt_Source_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            string[] fArray = (string[])e.Data.GetData("FileName");
            string sFilename = fArray[0];

            if (cglobal.IsWindows)
            {
                StringBuilder lpszLongPath = new StringBuilder(255);
                sFilename = cglobal.mglobal.ToLongName(sFilename);
            }

            txt_Source.Text = sFilename;
        }

        /// <summary>
        /// Group-by-error applies only to rules validation, so leaving that option also unchecks
        /// the box, keeping a checked state from lingering while the box is disabled.
        /// </summary>
        private void opt_validate_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.opt_validate.Checked == true)
            {
                this.ckgroupbyerror.Enabled = true;
            }
            else
            {
                this.ckgroupbyerror.Checked = false;
                this.ckgroupbyerror.Enabled = false;
            }
        }

        /// <summary>
        /// Maps the two built-in entries to the local rules file paths. The assignment is queued
        /// with BeginInvoke so it runs after the combo box finishes applying the selected item's
        /// text, which would otherwise replace the path.
        /// </summary>
        private void txt_Rules_SelectedIndexChanged(object sender, EventArgs e)
        {
            string marc21rulesfile = cglobal.mglobal.ConfigDataPath() + "marcrules.txt";
            string unimarcrulesfile = cglobal.mglobal.ConfigDataPath() + "unimarcrules.txt";
            switch (txt_Rules.SelectedIndex)
            {
                case 0:
                    this.BeginInvoke(new MethodInvoker(() => { this.txt_Rules.Text = marc21rulesfile; }));
                    break;
                case 1:
                    this.BeginInvoke(new MethodInvoker(() => { this.txt_Rules.Text = unimarcrulesfile; }));
                    break;
            };
        }

        /// <summary>
        /// Opens the current rules path with the system's default handler; any failure is ignored.
        /// </summary>
        private void lnkEditRules_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                mglobal.OpenFileOrFolder(this.txt_Rules.Text);
            }
            catch {  }
        }

        /// <summary>
        /// When the form was created with b_taskbar true, closing it ends the application.
        /// </summary>
        private void frmvalidator_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.pb_taskbar == true)
                Application.Exit();
        }
    }
}
