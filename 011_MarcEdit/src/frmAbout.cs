using System;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// About window with two panels: PAboutMarcEdit (program, version and data folders) and PAbout
    /// (about the author). The caller brings the one to show to the front.
    /// </summary>
    public class frmAbout : Form
    {
        /// <summary>
        /// Both panels share one location and size, so only the one in front is visible.
        /// </summary>
        internal Panel PAbout;
        internal Panel PAboutMarcEdit;
        private Label lbProgram;
        private Label lbAuthor;
        private Button cmdClose;

        public frmAbout()
        {
            InitializeComponent();
            // The label uses "\n" for line breaks. GetSystemVersion reports the runtime version
            // the process loaded.
            lbProgram.Text = "MarcEdit\n\nVersion: " + MarcEdit.Properties.Settings.Default["Version"] +
                             "\nProgram folder: " + cglobal.mglobal.AppPath() +
                             "\nUser data folder: " + cglobal.mglobal.UserDataPath() +
                             "\n.NET runtime: " + System.Runtime.InteropServices.RuntimeEnvironment.GetSystemVersion();
        }

        private void InitializeComponent()
        {
            this.PAbout = new Panel();
            this.PAboutMarcEdit = new Panel();
            this.lbProgram = new Label();
            this.lbAuthor = new Label();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.PAboutMarcEdit.Location = new Point(0, 0);
            this.PAboutMarcEdit.Name = "PAboutMarcEdit";
            this.PAboutMarcEdit.Size = new Size(460, 220);
            this.PAboutMarcEdit.BackColor = SystemColors.Control;
            this.lbProgram.Location = new Point(12, 12);
            this.lbProgram.Size = new Size(436, 196);
            this.PAboutMarcEdit.Controls.Add(this.lbProgram);
            this.PAbout.Location = new Point(0, 0);
            this.PAbout.Name = "PAbout";
            this.PAbout.Size = new Size(460, 220);
            this.PAbout.BackColor = SystemColors.Control;
            this.lbAuthor.Location = new Point(12, 12);
            this.lbAuthor.Size = new Size(436, 196);
            this.lbAuthor.Text = "About the Author\n\nMarcEdit is written and maintained by its author.";
            this.PAbout.Controls.Add(this.lbAuthor);
            this.cmdClose.Location = new Point(373, 228);
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += (s, e) => this.Close();
            this.ClientSize = new Size(460, 262);
            this.Controls.Add(this.PAbout);
            this.Controls.Add(this.PAboutMarcEdit);
            this.Controls.Add(this.cmdClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmAbout";
            this.Text = "About MarcEdit";
            this.ResumeLayout(false);
        }
    }
}
