using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Edits one Z39.50 or SRU server of the database list (mebatch_db.xml, service[@id=_id]).
    /// The panel in front (pZ3950 or PSRU) decides which kind of server is saved.
    /// </summary>
    public class frm_z3950_preferences : Form
    {
        internal string _id = "";

        internal Panel pZ3950;
        internal Panel PSRU;
        private TextBox txtName, txtHost, txtPort, txtDatabase, txtSyntax, txtUsername, txtPassword;
        private TextBox txtSruName, txtSruHost, txtSruVersion, txtSruSyntax, txtSruParams;
        private Button cmdSave, cmdCancel;

        public frm_z3950_preferences()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One caption and box per row, 30 pixels apart: row 2 puts the box at y 70 and its label
        /// at y 73.
        /// </summary>
        private static TextBox AddField(Panel panel, string caption, int row)
        {
            panel.Controls.Add(new Label { Text = caption, Location = new Point(10, 13 + row * 30), Size = new Size(120, 20) });
            TextBox box = new TextBox { Location = new Point(135, 10 + row * 30), Size = new Size(300, 20) };
            panel.Controls.Add(box);
            return box;
        }

        private void InitializeComponent()
        {
            this.pZ3950 = new Panel { Name = "pZ3950", Location = new Point(0, 0), Size = new Size(450, 220) };
            this.PSRU = new Panel { Name = "PSRU", Location = new Point(0, 0), Size = new Size(450, 220) };
            this.txtName = AddField(pZ3950, "Name:", 0);
            this.txtHost = AddField(pZ3950, "Host:", 1);
            this.txtPort = AddField(pZ3950, "Port:", 2);
            this.txtDatabase = AddField(pZ3950, "Database:", 3);
            this.txtSyntax = AddField(pZ3950, "Syntax:", 4);
            this.txtUsername = AddField(pZ3950, "Username:", 5);
            this.txtPassword = AddField(pZ3950, "Password:", 6);
            this.txtPassword.PasswordChar = '*';
            this.txtSruName = AddField(PSRU, "Name:", 0);
            this.txtSruHost = AddField(PSRU, "Base URL:", 1);
            this.txtSruVersion = AddField(PSRU, "Version:", 2);
            this.txtSruSyntax = AddField(PSRU, "Record schema:", 3);
            this.txtSruParams = AddField(PSRU, "Added parameters:", 4);
            this.cmdSave = new Button { Name = "cmdSave", Text = "Save", Location = new Point(280, 230), Size = new Size(75, 23) };
            this.cmdCancel = new Button { Name = "cmdCancel", Text = "Cancel", Location = new Point(360, 230), Size = new Size(75, 23) };
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);

            this.ClientSize = new Size(450, 265);
            this.Controls.Add(this.PSRU);
            this.Controls.Add(this.pZ3950);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_z3950_preferences";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Z39.50/SRU Database Settings";
        }

        /// <summary>
        /// Every Get and Set addresses the service node whose id equals _id, so LoadRecord must set
        /// _id before reading.
        /// </summary>
        private string ServicePath => "service[@id='" + _id + "']";

        private string Get(string node, string sdefault = "")
        {
            string value = "";
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), ServicePath, node, sdefault, ref value);
            return value;
        }

        private void Set(string node, string value)
        {
            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), ServicePath, node, value);
        }

        /// <summary>Fills the form from a stored server; an empty type takes the stored one.</summary>
        public void LoadRecord(string id, string type)
        {
            _id = id;
            // With no type given, a server with no stored type is loaded as Z39.50.
            if (string.IsNullOrEmpty(type))
                type = Get("type", "z39.50");

            if (type.ToLower() == "sru")
            {
                txtSruName.Text = Get("name");
                txtSruHost.Text = Get("host");
                // The SRU version is kept under the node "structure"; cmdSave writes it back to
                // the same node.
                txtSruVersion.Text = Get("structure");
                txtSruSyntax.Text = Get("syntax");
                txtSruParams.Text = Get("addedparams");
                PSRU.BringToFront();
            }
            else
            {
                txtName.Text = Get("name");
                txtHost.Text = Get("host");
                txtPort.Text = Get("port");
                txtDatabase.Text = Get("database");
                txtSyntax.Text = Get("syntax");
                txtUsername.Text = Get("username");
                txtPassword.Text = Get("password");
                pZ3950.BringToFront();
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            string path = cglobal.mglobal.MEBatchPath();
            if (!File.Exists(path))
                File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<mebatch_db>\n</mebatch_db>\n");

            // A lower child index is nearer the front, so this is true when the SRU panel is
            // showing.
            bool sru = Controls.GetChildIndex(PSRU) < Controls.GetChildIndex(pZ3950);
            if (sru)
            {
                Set("type", "sru");
                Set("name", txtSruName.Text);
                Set("host", txtSruHost.Text);
                Set("structure", txtSruVersion.Text);
                Set("syntax", txtSruSyntax.Text);
                Set("addedparams", txtSruParams.Text);
            }
            else
            {
                Set("type", "z39.50");
                Set("name", txtName.Text);
                Set("host", txtHost.Text);
                Set("port", txtPort.Text);
                Set("database", txtDatabase.Text);
                Set("syntax", txtSyntax.Text);
                Set("username", txtUsername.Text);
                Set("password", txtPassword.Text);
            }
            // Cancel closes without setting this, so a modal caller can tell a save from a cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
