using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Harvests an OAI-PMH repository (clsOAIHarvest: server, set, metadata format, the crosswalk
    /// stylesheet that turns the format into MARCXML, date range) and adds the harvested records
    /// to the calling editor (objEdit).
    /// </summary>
    public class frmOAIHarvest : Form
    {
        internal meEditor objEdit = null;
        private TextBox txtBaseURL, txtSet, txtCrosswalk, txtFrom, txtUntil;
        private ComboBox cboPrefix;
        private Button cmdBrowse, cmdHarvest, cmdClose;

        public frmOAIHarvest()
        {
            InitializeComponent();
        }

        private void cmdHarvest_Click(object sender, EventArgs e)
        {
            if (txtBaseURL.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("The server address cannot be left blank.");
                return;
            }
            var args = new Hashtable();
            args["baseURL"] = txtBaseURL.Text.Trim();
            args["set"] = txtSet.Text.Trim();
            args["prefix"] = cboPrefix.Text;
            args["crosswalk"] = txtCrosswalk.Text.Trim();
            args["from"] = txtFrom.Text.Trim();
            args["until"] = txtUntil.Text.Trim();

            var oai = new clsOAIHarvest();
            var status = new frmStatus();
            status.lbCaption.Text = "Harvesting: " + args["baseURL"];
            status.cmdCancel.Visible = false;
            // Status messages are stored in LastError rather than shown, so the error raised after
            // an empty harvest can quote the last one.
            oai.OnMessage += m => oai.LastError = m;
            // Private messages replace the progress caption while the harvest runs.
            oai.OnPrivateMessage += m => status.lbCaption.Text = m;
            status.Show();
            // Pumps pending messages once so the status window paints before the harvest blocks
            // the UI thread.
            Application.DoEvents();
            string file;
            try
            {
                file = oai.HarvestResource(args);
            }
            finally
            {
                status.Close();
            }
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                cglobal.mglobal.RaiseError("No records were harvested. " + oai.LastError);
                return;
            }
            string text = File.ReadAllText(file, Encoding.UTF8);
            File.Delete(file);
            RichEdit80 edit = objEdit.rtxt_Edit;
            // Appended records must start after a blank line. An editor ending in one newline gets
            // one more, one ending in text gets two, and an empty editor gets none.
            if (edit.TextLength > 0 && !edit.Text.EndsWith("\n\n")) edit.AppendText(edit.Text.EndsWith("\n") ? "\n" : "\n\n");
            edit.AppendText(text);
            cglobal.mglobal.RaiseMessage(oai.TotalRecords.ToString() + " records were harvested.");
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            string file = cglobal.mglobal.OpenFile(cglobal.mglobal.XSLTPath(), "XSLT Files (*.xsl)|*.xsl|All Files (*.*)|*.*", ".xsl", "Crosswalk to MARCXML");
            if (file != "") txtCrosswalk.Text = file;
        }

        private TextBox AddBox(string caption, int row)
        {
            this.Controls.Add(new Label { Text = caption, Location = new Point(12, 15 + row * 28), Size = new Size(110, 20) });
            var box = new TextBox { Location = new Point(125, 12 + row * 28), Size = new Size(330, 20) };
            this.Controls.Add(box);
            return box;
        }

        private void InitializeComponent()
        {
            this.cboPrefix = new ComboBox();
            this.cmdBrowse = new Button();
            this.cmdHarvest = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.txtBaseURL = AddBox("Server address:", 0);
            this.txtSet = AddBox("Set:", 1);
            this.Controls.Add(new Label { Text = "Metadata format:", Location = new Point(12, 71), Size = new Size(110, 20) });
            this.cboPrefix.Items.AddRange(new object[] { "marc21xml", "dublin core", "oai marc", "mods" });
            this.cboPrefix.SelectedIndex = 0;
            this.cboPrefix.Location = new Point(125, 68);
            this.cboPrefix.Size = new Size(150, 21);
            this.txtCrosswalk = AddBox("Crosswalk (XSLT):", 3);
            this.txtCrosswalk.Size = new Size(295, 20);
            this.cmdBrowse.Location = new Point(424, 94);
            this.cmdBrowse.Size = new Size(31, 23);
            this.cmdBrowse.Text = "...";
            this.cmdBrowse.Click += new EventHandler(this.cmdBrowse_Click);
            this.txtFrom = AddBox("From (yyyy-mm-dd):", 4);
            this.txtUntil = AddBox("Until (yyyy-mm-dd):", 5);
            this.cmdHarvest.Location = new Point(299, 180);
            this.cmdHarvest.Size = new Size(75, 23);
            this.cmdHarvest.Text = "Harvest";
            this.cmdHarvest.Click += new EventHandler(this.cmdHarvest_Click);
            this.cmdClose.Location = new Point(380, 180);
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += (s, e) => this.Close();
            this.ClientSize = new Size(467, 215);
            this.Controls.AddRange(new Control[] { this.cboPrefix, this.cmdBrowse, this.cmdHarvest, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmOAIHarvest";
            this.Text = "OAI Harvester";
            this.ResumeLayout(false);
        }
    }
}
