using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// WorldCat Metadata API actions of the current OCLC profile. Tab 1 adds or replaces the
    /// records of a file (or of the calling editor, "[MarcEditor]") in WorldCat, or as local
    /// bibliographic data (ckLocalBibData_Bib), where they can also be deleted. Tab 0 (record
    /// download) and tab 2 (holdings) hold their inputs only: the OCLC library has no calls for them.
    /// </summary>
    public class frmOCLCActions : Form
    {
        internal meEditor frmG = null;
        internal TabControl tabControl1;
        internal TextBox txt_Records_Bib;
        internal TextBox txt_Records_Holdings;
        internal CheckBox ckLocalBibData_Bib;
        private TextBox txt_Numbers;
        private Button cmdBrowseBib, cmdUpload, cmdDelete, cmdClose;

        public frmOCLCActions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The records to send as a binary MARC file: the editor's records ("[MarcEditor]") or a
        /// MARC text file are compiled to a temp file; a MARC file is used as it is.
        /// </summary>
        internal static string PrepareMARCFile(meEditor editor, string source)
        {
            string mnemonic = source;
            if (source == "[MarcEditor]")
            {
                mnemonic = cglobal.mglobal.GenerateTempFile("");
                editor.SaveFile(mnemonic, false, false);
            }
            else if (!source.ToLower().EndsWith(".mrk"))
                return source;
            string marc = cglobal.mglobal.GenerateTempFile("");
            int status = 0;
            cglobal.mglobal.CreateMARCEngine().ReadMnemonic(ref mnemonic, ref marc, ref status);
            return marc;
        }

        internal static oclc_api.oclc_api_metadata CreateMetadataClient(out mglobal.oclc_profile profile)
        {
            profile = cglobal.mglobal.LoadOCLCCurrentProfile("");
            return new oclc_api.oclc_api_metadata(profile.metadata_key, profile.secret_key, profile.principalID, profile.principalDNS);
        }

        private void RunBib(bool delete)
        {
            string source = txt_Records_Bib.Text;
            if (source != "[MarcEditor]" && !File.Exists(source))
            {
                cglobal.mglobal.RaiseMessage("Please select the records to process.");
                return;
            }
            mglobal.oclc_profile profile;
            oclc_api.oclc_api_metadata objM = CreateMetadataClient(out profile);
            string marc = PrepareMARCFile(frmG, source);
            var status = new frmStatus();
            status.lbCaption.Text = "Processing records...";
            status.Show();
            string response;
            if (delete)
                cglobal.mglobal.BatchDeleteLocalOCLCRecords(marc, objM, profile.inst_code, profile.schema, profile.holdings_code, status, out response);
            else if (ckLocalBibData_Bib.Checked)
                cglobal.mglobal.BatchUploadLocalOCLCRecords(marc, objM, profile.inst_code, profile.schema, profile.holdings_code, status, out response);
            else
                cglobal.mglobal.BatchUploadOCLCRecords(marc, objM, profile.inst_code, profile.schema, profile.holdings_code, status, out response);
            status.Close();
            var results = new frmResults();
            results.LoadString(response);
            results.Show();
        }

        private void cmdBrowseBib_Click(object sender, EventArgs e)
        {
            string file = cglobal.mglobal.OpenFile(cglobal.mglobal.UserDataPath(), "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrc", "Records to send");
            if (file != "") txt_Records_Bib.Text = file;
        }

        private void InitializeComponent()
        {
            this.tabControl1 = new TabControl();
            var tabDownload = new TabPage("Download Records");
            var tabBib = new TabPage("Bibliographic Records");
            var tabHoldings = new TabPage("Holdings");
            this.txt_Numbers = new TextBox();
            this.txt_Records_Bib = new TextBox();
            this.txt_Records_Holdings = new TextBox();
            this.ckLocalBibData_Bib = new CheckBox();
            this.cmdBrowseBib = new Button();
            this.cmdUpload = new Button();
            this.cmdDelete = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            // Download tab
            tabDownload.Controls.Add(new Label { Text = "OCLC numbers (one a line). Downloading needs a record read call the OCLC library does not have.", Location = new Point(8, 8), Size = new Size(480, 32) });
            this.txt_Numbers.Multiline = true;
            this.txt_Numbers.Location = new Point(8, 45);
            this.txt_Numbers.Size = new Size(480, 120);
            tabDownload.Controls.Add(this.txt_Numbers);
            // Bibliographic tab
            tabBib.Controls.Add(new Label { Text = "Records:", Location = new Point(8, 13), Size = new Size(70, 20) });
            this.txt_Records_Bib.Location = new Point(80, 10);
            this.txt_Records_Bib.Size = new Size(370, 20);
            this.txt_Records_Bib.Name = "txt_Records_Bib";
            this.cmdBrowseBib.Location = new Point(455, 8);
            this.cmdBrowseBib.Size = new Size(33, 23);
            this.cmdBrowseBib.Text = "...";
            this.cmdBrowseBib.Click += new EventHandler(this.cmdBrowseBib_Click);
            this.ckLocalBibData_Bib.Text = "Local bibliographic data";
            this.ckLocalBibData_Bib.Location = new Point(80, 40);
            this.ckLocalBibData_Bib.Size = new Size(250, 20);
            this.ckLocalBibData_Bib.Name = "ckLocalBibData_Bib";
            this.ckLocalBibData_Bib.CheckedChanged += (s, e) => this.cmdDelete.Enabled = this.ckLocalBibData_Bib.Checked;
            this.cmdUpload.Location = new Point(332, 135);
            this.cmdUpload.Size = new Size(75, 23);
            this.cmdUpload.Text = "Send";
            this.cmdUpload.Click += (s, e) => RunBib(false);
            this.cmdDelete.Location = new Point(413, 135);
            this.cmdDelete.Size = new Size(75, 23);
            this.cmdDelete.Text = "Delete";
            this.cmdDelete.Enabled = false;
            this.cmdDelete.Click += (s, e) => RunBib(true);
            tabBib.Controls.AddRange(new Control[] { this.txt_Records_Bib, this.cmdBrowseBib, this.ckLocalBibData_Bib, this.cmdUpload, this.cmdDelete });
            // Holdings tab
            tabHoldings.Controls.Add(new Label { Text = "Records. Setting holdings needs a holdings call the OCLC library does not have.", Location = new Point(8, 8), Size = new Size(480, 32) });
            this.txt_Records_Holdings.Location = new Point(8, 45);
            this.txt_Records_Holdings.Size = new Size(480, 20);
            this.txt_Records_Holdings.Name = "txt_Records_Holdings";
            tabHoldings.Controls.Add(this.txt_Records_Holdings);
            this.tabControl1.TabPages.AddRange(new[] { tabDownload, tabBib, tabHoldings });
            this.tabControl1.Location = new Point(12, 12);
            this.tabControl1.Size = new Size(504, 195);
            this.tabControl1.Name = "tabControl1";
            this.cmdClose.Location = new Point(441, 215);
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += (s, e) => this.Close();
            this.ClientSize = new Size(528, 250);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmdClose);
            this.Name = "frmOCLCActions";
            this.Text = "OCLC WorldCat Actions";
            this.ResumeLayout(false);
        }
    }
}
