using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Validates records against WorldCat's rules through the Metadata API of the current OCLC
    /// profile: the records of a file, or of the calling editor ("[MarcEditor]" in txt_Records).
    /// </summary>
    public class frmOCLCValidate : Form
    {
        internal meEditor frmG = null;
        internal TextBox txt_Records;
        private Button cmdBrowse, cmdValidate, cmdClose;

        public frmOCLCValidate()
        {
            InitializeComponent();
        }

        private void cmdValidate_Click(object sender, EventArgs e)
        {
            string source = txt_Records.Text;
            // "[MarcEditor]" stands for the records of the calling editor. Any other text must
            // name an existing file.
            if (source != "[MarcEditor]" && !File.Exists(source))
            {
                cglobal.mglobal.RaiseMessage("Please select the records to validate.");
                return;
            }
            mglobal.oclc_profile profile;
            // CreateMetadataClient fills profile, and its inst_code and schema are passed to the
            // validation call with the records.
            oclc_api.oclc_api_metadata objM = frmOCLCActions.CreateMetadataClient(out profile);
            string marc = frmOCLCActions.PrepareMARCFile(frmG, source);
            var status = new frmStatus();
            status.lbCaption.Text = "Validating records...";
            status.Show();
            string response;
            cglobal.mglobal.BatchValidateOCLCRecords(marc, objM, profile.inst_code, profile.schema, status, out response);
            status.Close();
            var results = new frmResults();
            results.LoadString(response);
            results.Show();
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            string file = cglobal.mglobal.OpenFile(cglobal.mglobal.UserDataPath(), "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrc", "Records to validate");
            // A cancelled dialog returns "", which keeps the current path.
            if (file != "") txt_Records.Text = file;
        }

        private void InitializeComponent()
        {
            this.txt_Records = new TextBox();
            this.cmdBrowse = new Button();
            this.cmdValidate = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.Controls.Add(new Label { Text = "Records:", Location = new Point(12, 15), Size = new Size(70, 20) });
            this.txt_Records.Location = new Point(85, 12);
            this.txt_Records.Size = new Size(360, 20);
            this.txt_Records.Name = "txt_Records";
            this.cmdBrowse.Location = new Point(450, 10);
            this.cmdBrowse.Size = new Size(33, 23);
            this.cmdBrowse.Text = "...";
            this.cmdBrowse.Click += new EventHandler(this.cmdBrowse_Click);
            this.cmdValidate.Location = new Point(327, 45);
            this.cmdValidate.Size = new Size(75, 23);
            this.cmdValidate.Text = "Validate";
            this.cmdValidate.Click += new EventHandler(this.cmdValidate_Click);
            this.cmdClose.Location = new Point(408, 45);
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += (s, e) => this.Close();
            this.ClientSize = new Size(495, 80);
            this.Controls.AddRange(new Control[] { this.txt_Records, this.cmdBrowse, this.cmdValidate, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmOCLCValidate";
            this.Text = "Validate Records (WorldCat)";
            this.ResumeLayout(false);
        }
    }
}
