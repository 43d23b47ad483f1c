using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit.Startup_Wizard
{
    /// <summary>Last page of the startup wizard: Finish ends the wizard.</summary>
    public class frmWizardStartPage4 : Form
    {
        internal frmWizardStart pWiz;
        internal Dictionary<string, object> current_settings;

        private Label lbDone;
        private Button cmdFinish;

        public frmWizardStartPage4()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lbDone = new Label();
            this.cmdFinish = new Button();
            this.SuspendLayout();
            // 
            // lbDone
            // 
            this.lbDone.Location = new Point(10, 65);
            this.lbDone.Name = "lbDone";
            this.lbDone.Size = new Size(600, 80);
            this.lbDone.Text = "MarcEdit is set up. Click Finish to start working.";
            // 
            // cmdFinish
            // 
            this.cmdFinish.Location = new Point(535, 310);
            this.cmdFinish.Name = "cmdFinish";
            this.cmdFinish.Size = new Size(75, 23);
            this.cmdFinish.Text = "Finish";
            this.cmdFinish.Click += new EventHandler(this.cmdFinish_Click);
            // 
            // frmWizardStartPage4
            // 
            this.ClientSize = new Size(622, 345);
            this.Controls.Add(this.lbDone);
            this.Controls.Add(this.cmdFinish);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWizardStartPage4";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MarcEdit Startup Wizard: Finished";
            this.ResumeLayout(false);
        }

        private void cmdFinish_Click(object sender, EventArgs e)
        {
            // Closes this page only; the wizard ends once the start page's ShowDialog returns.
            this.Close();
        }
    }
}
