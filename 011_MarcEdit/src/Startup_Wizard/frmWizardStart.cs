using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit.Startup_Wizard
{
    /// <summary>
    /// First page of the startup wizard shown on a first run. Next hands on to the migration page,
    /// which opens the last page when it closes.
    /// </summary>
    public class frmWizardStart : Form
    {
        private Label label1;
        private Label lbWelcome;
        private Button cmdNext;

        public frmWizardStart()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.lbWelcome = new Label();
            this.cmdNext = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 18);
            this.label1.Name = "label1";
            this.label1.Text = "MarcEdit: Startup Wizard";
            // 
            // lbWelcome
            // 
            this.lbWelcome.Location = new Point(10, 65);
            this.lbWelcome.Name = "lbWelcome";
            this.lbWelcome.Size = new Size(600, 80);
            this.lbWelcome.Text = "This wizard sets MarcEdit up for its first use. It can bring over data from a previous version.";
            // 
            // cmdNext
            // 
            this.cmdNext.Location = new Point(535, 310);
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.Size = new Size(75, 23);
            this.cmdNext.Text = "Next";
            this.cmdNext.Click += new EventHandler(this.cmdNext_Click);
            // 
            // frmWizardStart
            // 
            this.ClientSize = new Size(622, 345);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbWelcome);
            this.Controls.Add(this.cmdNext);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWizardStart";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MarcEdit Startup Wizard";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void cmdNext_Click(object sender, EventArgs e)
        {
            // Hidden, not closed, while the migration page runs; ShowDialog blocks until that page
            // closes, and only then does this page close.
            this.Hide();
            new frmWizardMigrationData
            {
                // The next page gets this form through pWiz and starts with an empty
                // current_settings.
                pWiz = this,
                current_settings = new Dictionary<string, object>()
            }.ShowDialog();
            this.Close();
        }
    }
}
