using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Build Links: adds linked data identifiers ($0 URIs) to the headings of the records through
    /// the edit library's BuildLinks, by the rules of the linked data profile. Works on the
    /// calling editor (gmeEditor, source and save "[MarcEditor]") or from a source file to a save
    /// file. In the task editor (bTask) the settings go back as a LINKEDDATA step of seven
    /// options: LC identifiers, detect the subject vocabulary, VIAF, OCLC work id, the field
    /// holding the OCLC number, the 3xx fields, and the profile file.
    /// </summary>
    public class frmBuildLinks : Form
    {
        internal meEditor gmeEditor = null;
        internal frmTaskEditor pTEdit = null;
        internal bool bTask = false;
        private bool SuppressMessages = false;

        internal TextBox txtSource;
        internal TextBox txtSave;
        private TextBox txtOCLCField, txtRules;
        private CheckBox ckLCID, ckAutoSubject, ckVIAF, ckOCLCWorkId, ck3xx;
        private Button cmdProcess, cmdClose;

        public frmBuildLinks()
        {
            InitializeComponent();
            string rules = "";
            // The config folder's linked_data_profile.xml is passed as the default for the
            // xmlrulesfile setting.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "xmlrulesfile", cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", ref rules);
            txtRules.Text = rules;
        }

        /// <summary>Fills the form from a task step (option1..option7); with bRun set the step is run at once, without messages.</summary>
        public void PopulateLinkedData(Hashtable args, bool bRun)
        {
            // Only the exact string "1" checks a box, so a missing option leaves it unchecked.
            ckLCID.Checked = (string)args["option1"] == "1";
            ckAutoSubject.Checked = (string)args["option2"] == "1";
            ckVIAF.Checked = (string)args["option3"] == "1";
            ckOCLCWorkId.Checked = (string)args["option4"] == "1";
            // Only a missing option5 becomes "001"; an empty string is kept.
            txtOCLCField.Text = (string)args["option5"] ?? "001";
            ck3xx.Checked = (string)args["option6"] == "1";
            // Without option7 the profile read from the settings stays.
            if (args["option7"] != null) txtRules.Text = (string)args["option7"];
            // Run mode always targets the calling editor and sends results to
            // gmeEditor.TaskStatusMessage, so gmeEditor must be set.
            if (bRun)
            {
                SuppressMessages = true;
                txtSource.Text = "[MarcEditor]";
                txtSave.Text = "[MarcEditor]";
                cmdProcess_Click(this, EventArgs.Empty);
            }
        }

        private static string Flag(CheckBox c) { return c.Checked ? "1" : "0"; }

        private Hashtable Options()
        {
            var ht = new Hashtable();
            if (ckLCID.Checked) ht["LCID"] = true;
            if (ckAutoSubject.Checked) ht["AUTOSUBJECT"] = true;
            if (ckVIAF.Checked)
            {
                ht["VIAF"] = true;
                // VIAF lookups always use the LC NACO index.
                ht["VIAFINDEX"] = melinked_data.KnownValues.VIAF_INDEX_LC_NACO;
            }
            if (ckOCLCWorkId.Checked)
            {
                ht["OCLCWORKID"] = true;
                ht["OCLCFIELD"] = txtOCLCField.Text.Trim().Length > 0 ? txtOCLCField.Text.Trim() : "001";
            }
            if (ck3xx.Checked) ht["F3xx"] = true;
            // A profile path that does not exist falls back to the default; if that is missing
            // too, RULESFILE is left out.
            string rules = File.Exists(txtRules.Text) ? txtRules.Text : cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml";
            if (File.Exists(rules)) ht["RULESFILE"] = rules;
            return ht;
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            if (bTask)
            {
                // The order here must match option1..option7 in PopulateLinkedData. The OCLC field
                // is written even when the work id box is off.
                pTEdit.SetTask = "LINKEDDATA\t" + Flag(ckLCID) + "\t" + Flag(ckAutoSubject) + "\t" + Flag(ckVIAF) + "\t" + Flag(ckOCLCWorkId) +
                                 "\t" + txtOCLCField.Text.Trim() + "\t" + Flag(ck3xx) + "\t" + txtRules.Text;
                this.Hide();
                return;
            }

            // Only "[MarcEditor]" with an editor attached works on the editor; any other text is
            // taken as a file path.
            bool toEditor = gmeEditor != null && txtSource.Text == "[MarcEditor]";
            string source = txtSource.Text;
            string save = txtSave.Text;
            if (toEditor)
            {
                source = cglobal.mglobal.GenerateTempFile("");
                // BuildLinks reads a file, so the editor's text is saved to a temp file first.
                gmeEditor.SaveFile(source, false, false);
            }
            else if (!File.Exists(source) || save.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("A source file and a save file must be given.");
                return;
            }

            mengine60.mengine60 engine = cglobal.mglobal.CreateMARCEngine();
            int status = 0;
            // Editor text and .mrk files are already MARC text; any other source, whatever its
            // extension's case, is treated as binary MARC.
            bool isMARC = !toEditor && !source.ToLower().EndsWith(".mrk");
            if (isMARC)
            {
                // Linking works on MARC text: binary records are broken first and compiled back after.
                string broken = cglobal.mglobal.GenerateTempFile("");
                engine.ReadMarc(ref source, ref broken, ref status);
                source = broken;
            }

            meedit60.meedit60 objE = cglobal.mglobal.CreateMEditObject(toEditor ? gmeEditor.pEncoding : null);
            string linked = objE.BuildLinks(source, cglobal.mglobal.GenerateTempFile(""), Options(), true);
            // An empty result means the run failed; the editor and the save file are left
            // untouched.
            if (linked == "")
            {
                if (SuppressMessages) gmeEditor.TaskStatusMessage += "Build Links: the process could not be completed.\n\n";
                else cglobal.mglobal.RaiseError("Linked data process could not be completed..No changes were made.");
                return;
            }

            if (toEditor)
                cglobal.mglobal.UpdateEditor(gmeEditor, source, linked, 1);
            else if (!save.ToLower().EndsWith(".mrk"))
                engine.ReadMnemonic(ref linked, ref save, ref status);
            else
                File.Copy(linked, save, true);

            if (SuppressMessages)
                gmeEditor.TaskStatusMessage += "Build Links Results:\nLinks have been built.\n\n";
            else
                cglobal.mglobal.RaiseMessage("Linked data process has finished.");
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            // Both browse buttons share this handler; the sender decides which box is filled, and
            // an empty result leaves it unchanged.
            TextBox target = sender == cmdSourceBrowse ? txtSource : txtSave;
            string file = sender == cmdSourceBrowse
                ? cglobal.mglobal.OpenFile(cglobal.mglobal.UserDataPath(), "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrc", "Source file")
                : cglobal.mglobal.SaveFile(cglobal.mglobal.UserDataPath(), "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrc", "Save file");
            if (file != "") target.Text = file;
        }

        private Button cmdSourceBrowse, cmdSaveBrowse;

        private void InitializeComponent()
        {
            this.txtSource = new TextBox();
            this.txtSave = new TextBox();
            this.txtOCLCField = new TextBox();
            this.txtRules = new TextBox();
            this.ckLCID = new CheckBox();
            this.ckAutoSubject = new CheckBox();
            this.ckVIAF = new CheckBox();
            this.ckOCLCWorkId = new CheckBox();
            this.ck3xx = new CheckBox();
            this.cmdSourceBrowse = new Button();
            this.cmdSaveBrowse = new Button();
            this.cmdProcess = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.Controls.Add(new Label { Text = "Source:", Location = new Point(12, 15), Size = new Size(80, 20) });
            this.txtSource.Location = new Point(95, 12);
            this.txtSource.Size = new Size(380, 20);
            this.txtSource.Name = "txtSource";
            this.cmdSourceBrowse.Location = new Point(480, 10);
            this.cmdSourceBrowse.Size = new Size(30, 23);
            this.cmdSourceBrowse.Text = "...";
            this.cmdSourceBrowse.Click += new EventHandler(this.cmdBrowse_Click);
            this.Controls.Add(new Label { Text = "Save:", Location = new Point(12, 43), Size = new Size(80, 20) });
            this.txtSave.Location = new Point(95, 40);
            this.txtSave.Size = new Size(380, 20);
            this.txtSave.Name = "txtSave";
            this.cmdSaveBrowse.Location = new Point(480, 38);
            this.cmdSaveBrowse.Size = new Size(30, 23);
            this.cmdSaveBrowse.Text = "...";
            this.cmdSaveBrowse.Click += new EventHandler(this.cmdBrowse_Click);
            this.ckLCID.Text = "Add LC identifiers";
            this.ckLCID.Location = new Point(12, 72);
            this.ckLCID.Size = new Size(240, 20);
            this.ckLCID.Checked = true;
            this.ckAutoSubject.Text = "Detect the subject vocabulary";
            this.ckAutoSubject.Location = new Point(12, 95);
            this.ckAutoSubject.Size = new Size(240, 20);
            this.ckVIAF.Text = "Add VIAF identifiers";
            this.ckVIAF.Location = new Point(12, 118);
            this.ckVIAF.Size = new Size(240, 20);
            this.ckOCLCWorkId.Text = "Add OCLC work id, OCLC number in:";
            this.ckOCLCWorkId.Location = new Point(260, 72);
            this.ckOCLCWorkId.Size = new Size(210, 20);
            this.txtOCLCField.Location = new Point(475, 70);
            this.txtOCLCField.Size = new Size(35, 20);
            this.txtOCLCField.Text = "001";
            this.ck3xx.Text = "Process 3xx fields";
            this.ck3xx.Location = new Point(260, 95);
            this.ck3xx.Size = new Size(240, 20);
            this.Controls.Add(new Label { Text = "Profile:", Location = new Point(12, 150), Size = new Size(80, 20) });
            this.txtRules.Location = new Point(95, 147);
            this.txtRules.Size = new Size(415, 20);
            this.cmdProcess.Location = new Point(354, 180);
            this.cmdProcess.Size = new Size(75, 23);
            this.cmdProcess.Text = "Process";
            this.cmdProcess.Click += new EventHandler(this.cmdProcess_Click);
            this.cmdClose.Location = new Point(435, 180);
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += (s, e) => this.Close();
            this.ClientSize = new Size(522, 215);
            this.Controls.AddRange(new Control[] { this.txtSource, this.cmdSourceBrowse, this.txtSave, this.cmdSaveBrowse, this.ckLCID, this.ckAutoSubject, this.ckVIAF,
                this.ckOCLCWorkId, this.txtOCLCField, this.ck3xx, this.txtRules, this.cmdProcess, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmBuildLinks";
            this.Text = "Build Links";
            this.ResumeLayout(false);
        }
    }
}
