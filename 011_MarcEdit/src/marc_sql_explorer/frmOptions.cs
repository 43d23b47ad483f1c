/*
 * Dialog for editing MySQL connection settings kept through cglobal.cxmlini in the "mysqldb"
 * section of the file at cglobal.mglobal.XMLPath(). On load, frmOptions_Load reads host, username,
 * password and encoding into the controls. Save writes all four back and closes. Close shuts the
 * form without writing.
 */
namespace marc_sql_explorer
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class frmOptions : Form
    {
        private IContainer components;
        private Label label1;
        private TextBox txtDB;
        private TextBox txtUsername;
        private Label label2;
        private TextBox txtPassword;
        private Label label3;
        private Button cmdSave;
        private Button cmdClose;
        private CheckBox ckUTF8;

        public frmOptions()
        {
            this.InitializeComponent();
            cglobal.mglobal.SetFont(this);
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Each value is stored exactly as typed, with no trimming or checks, and XMLPath() is
            // called again for every write.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "mysqldb", "host", this.txtDB.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "mysqldb", "username", this.txtUsername.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "mysqldb", "password", this.txtPassword.Text);
            // The checkbox is stored as the text "1" when checked and "0" when not, which are the
            // values frmOptions_Load tests for.
            if (this.ckUTF8.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "mysqldb", "encoding", "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "mysqldb", "encoding", "0");
            }
            this.Close();
        }

        private void frmOptions_Load(object sender, EventArgs e)
        {
            // One variable is reused for all four reads; each GetSettings call takes a fallback as
            // its fourth argument and fills settingvalue by ref, so each assignment must come
            // right after its own read.
            string settingvalue = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "mysqldb", "host", "localhost", ref settingvalue);
            this.txtDB.Text = settingvalue;
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "mysqldb", "username", "root", ref settingvalue);
            this.txtUsername.Text = settingvalue;
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "mysqldb", "password", "", ref settingvalue);
            this.txtPassword.Text = settingvalue;
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "mysqldb", "encoding", "1", ref settingvalue);
            // Any encoding value other than "0" leaves UTF-8 checked, for example "1", "yes" or an
            // empty string.
            switch (settingvalue)
            {
                case "0":
                    this.ckUTF8.Checked = false;
                    break;

                case "1":
                    this.ckUTF8.Checked = true;
                    break;

                default:
                    this.ckUTF8.Checked = true;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Save, Close and Load handlers are attached here, so frmOptions_Load only runs
        /// because this method subscribes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtDB = new TextBox();
            this.txtUsername = new TextBox();
            this.label2 = new Label();
            this.txtPassword = new TextBox();
            this.label3 = new Label();
            this.cmdSave = new Button();
            this.cmdClose = new Button();
            this.ckUTF8 = new CheckBox();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x11, 30);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x8d, 0x17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Database Server:";
            this.txtDB.Location = new Point(0xa4, 0x1b);
            this.txtDB.Name = "txtDB";
            this.txtDB.Size = new Size(0xae, 0x1d);
            this.txtDB.TabIndex = 1;
            this.txtDB.Text = "localhost";
            this.txtUsername.Location = new Point(0xa4, 0x39);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new Size(0xae, 0x1d);
            this.txtUsername.TabIndex = 3;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x11, 60);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x5c, 0x17);
            this.label2.TabIndex = 2;
            this.label2.Text = "Username:";
            this.txtPassword.Location = new Point(0xa4, 0x58);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(0xae, 0x1d);
            this.txtPassword.TabIndex = 5;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x11, 0x5b);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x59, 0x17);
            this.label3.TabIndex = 4;
            this.label3.Text = "Password:";
            this.cmdSave.Location = new Point(0x4a, 0xa6);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new Size(0x53, 30);
            this.cmdSave.TabIndex = 6;
            this.cmdSave.Text = "&Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            this.cmdClose.Location = new Point(0xb1, 0xa5);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(0x53, 30);
            this.cmdClose.TabIndex = 7;
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.ckUTF8.AutoSize = true;
            this.ckUTF8.Location = new Point(0x15, 0x75);
            this.ckUTF8.Name = "ckUTF8";
            this.ckUTF8.Size = new Size(0x6c, 0x1b);
            this.ckUTF8.TabIndex = 8;
            this.ckUTF8.Text = "Use UTF8";
            this.ckUTF8.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(9f, 21f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x15d, 0xcf);
            base.Controls.Add(this.ckUTF8);
            base.Controls.Add(this.cmdClose);
            base.Controls.Add(this.cmdSave);
            base.Controls.Add(this.txtPassword);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.txtUsername);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.txtDB);
            base.Controls.Add(this.label1);
            this.Font = new Font("Arial Unicode MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Margin = new Padding(4);
            base.MaximizeBox = false;
            base.Name = "frmOptions";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MySQL Options:";
            base.Load += new EventHandler(this.frmOptions_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
