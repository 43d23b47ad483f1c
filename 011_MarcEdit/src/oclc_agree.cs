using System;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Terms of use prompt for an OCLC service. The caller sets lb_text and lnk_Terms (and its
    /// Click handler); Agree returns DialogResult.Yes, Disagree DialogResult.No.
    /// </summary>
    public class oclc_agree : Form
    {
        internal Label lb_text;
        internal LinkLabel lnk_Terms;
        private Button cmdYes;
        private Button cmdNo;

        public oclc_agree()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lb_text = new Label();
            this.lnk_Terms = new LinkLabel();
            this.cmdYes = new Button();
            this.cmdNo = new Button();
            this.SuspendLayout();
            this.lb_text.Location = new Point(12, 12);
            this.lb_text.Name = "lb_text";
            this.lb_text.Size = new Size(416, 120);
            this.lnk_Terms.Location = new Point(12, 140);
            this.lnk_Terms.Name = "lnk_Terms";
            this.lnk_Terms.Size = new Size(250, 20);
            this.cmdYes.DialogResult = DialogResult.Yes;
            this.cmdYes.Location = new Point(272, 170);
            this.cmdYes.Size = new Size(75, 23);
            this.cmdYes.Text = "Agree";
            this.cmdNo.DialogResult = DialogResult.No;
            this.cmdNo.Location = new Point(353, 170);
            this.cmdNo.Size = new Size(75, 23);
            this.cmdNo.Text = "Disagree";
            this.AcceptButton = this.cmdYes;
            this.CancelButton = this.cmdNo;
            this.ClientSize = new Size(440, 205);
            this.Controls.Add(this.lb_text);
            this.Controls.Add(this.lnk_Terms);
            this.Controls.Add(this.cmdYes);
            this.Controls.Add(this.cmdNo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "oclc_agree";
            this.Text = "Terms of Use";
            this.ResumeLayout(false);
        }
    }
}
