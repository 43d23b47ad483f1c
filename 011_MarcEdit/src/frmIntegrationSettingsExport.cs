using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace MarcEdit
{
    /// <summary>
    /// Writes an integration profile package that "Import Integration Settings" reads: the
    /// integrations node (ILS settings), the oclcapi node, and the Z39.50 service entries of the
    /// batch database that the ILS settings point to.
    /// </summary>
    public class frmIntegrationSettingsExport : Form
    {
        private CheckBox ckILS, ckOCLC;
        private Label label1;
        private TextBox txtSave;
        private Button cmdBrowse, cmdExport, cmdClose;

        public frmIntegrationSettingsExport()
        {
            InitializeComponent();
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            string s = cglobal.mglobal.SaveFile("", "XML Files (*.xml)|*.xml|All Files (*.*)|*.*", ".xml", "Integration Profile Package");
            if (!string.IsNullOrEmpty(s)) txtSave.Text = s;
        }

        private void cmdExport_Click(object sender, EventArgs e)
        {
            if (txtSave.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Please select a file to save the package to.");
                return;
            }

            XmlDocument config = new XmlDocument();
            if (File.Exists(cglobal.mglobal.IntegrationConfigPath()))
                config.Load(cglobal.mglobal.IntegrationConfigPath());
            XmlDocument batch = new XmlDocument();
            if (File.Exists(cglobal.mglobal.MEBatchPath()))
                batch.Load(cglobal.mglobal.MEBatchPath());

            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>").Append(Environment.NewLine).Append("<integration_package>");
            if (ckILS.Checked)
            {
                XmlNode integrations = config.SelectSingleNode("/appsettings/integrations");
                if (integrations != null)
                {
                    sb.Append(integrations.OuterXml);
                    // The Z39.50 servers the ILS settings name travel with them.
                    foreach (XmlNode n in integrations.SelectNodes("*"))
                    {
                        if (!n.Name.EndsWith("z3950_id") || n.InnerText.Trim().Length == 0) continue;
                        foreach (XmlNode service in batch.SelectNodes("/mebatch_db/service"))
                        {
                            if (service.Attributes?["id"]?.Value == n.InnerText.Trim())
                                sb.Append(service.OuterXml);
                        }
                    }
                }
            }
            if (ckOCLC.Checked)
            {
                XmlNode oclc = config.SelectSingleNode("/appsettings/oclcapi");
                if (oclc != null) sb.Append(oclc.OuterXml);
            }
            sb.Append("</integration_package>");
            // Written indented.
            XmlDocument package = new XmlDocument();
            package.LoadXml(sb.ToString());
            using (XmlWriter writer = XmlWriter.Create(txtSave.Text, new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) }))
                package.Save(writer);
            cglobal.mglobal.RaiseMessage("Files have been generated");
            this.Close();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.ckILS = new CheckBox(); this.ckOCLC = new CheckBox();
            this.label1 = new Label();
            this.txtSave = new TextBox();
            this.cmdBrowse = new Button(); this.cmdExport = new Button(); this.cmdClose = new Button();
            this.SuspendLayout();
            this.ckILS.Location = new Point(12, 12); this.ckILS.Size = new Size(250, 20); this.ckILS.Text = "ILS integration settings"; this.ckILS.Checked = true;
            this.ckOCLC.Location = new Point(12, 36); this.ckOCLC.Size = new Size(250, 20); this.ckOCLC.Text = "OCLC API settings"; this.ckOCLC.Checked = true;
            this.label1.Location = new Point(12, 67); this.label1.Size = new Size(70, 20); this.label1.Text = "Save to:";
            this.txtSave.Location = new Point(85, 64); this.txtSave.Size = new Size(280, 22); this.txtSave.Name = "txtSave";
            this.cmdBrowse.Location = new Point(370, 63); this.cmdBrowse.Size = new Size(30, 24); this.cmdBrowse.Text = "...";
            this.cmdBrowse.Click += new EventHandler(this.cmdBrowse_Click);
            this.cmdExport.Location = new Point(244, 97); this.cmdExport.Size = new Size(75, 25); this.cmdExport.Text = "Export";
            this.cmdExport.Click += new EventHandler(this.cmdExport_Click);
            this.cmdClose.Location = new Point(325, 97); this.cmdClose.Size = new Size(75, 25); this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.ClientSize = new Size(412, 134);
            this.Controls.AddRange(new Control[] { this.ckILS, this.ckOCLC, this.label1, this.txtSave, this.cmdBrowse, this.cmdExport, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmIntegrationSettingsExport";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Export Integration Settings";
            this.ResumeLayout(false);
        }
    }
}
