using System;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Asks whether to install an available update. The caller fills txt_Results; Update returns
    /// DialogResult.OK, Not now returns DialogResult.Cancel.
    /// </summary>
    public class frmUpdate : Form
    {
        internal RichTextBox txt_Results;
        private Button cmdUpdate;
        private Button cmdLater;

        public frmUpdate()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.txt_Results = new RichTextBox();
            this.cmdUpdate = new Button();
            this.cmdLater = new Button();
            this.SuspendLayout();
            this.txt_Results.Location = new Point(12, 12);
            this.txt_Results.Name = "txt_Results";
            this.txt_Results.ReadOnly = true;
            this.txt_Results.Size = new Size(436, 200);
            this.cmdUpdate.DialogResult = DialogResult.OK;
            this.cmdUpdate.Location = new Point(292, 220);
            this.cmdUpdate.Size = new Size(75, 23);
            this.cmdUpdate.Text = "Update";
            this.cmdLater.DialogResult = DialogResult.Cancel;
            this.cmdLater.Location = new Point(373, 220);
            this.cmdLater.Size = new Size(75, 23);
            this.cmdLater.Text = "Not now";
            this.AcceptButton = this.cmdUpdate;
            this.CancelButton = this.cmdLater;
            this.ClientSize = new Size(460, 254);
            this.Controls.Add(this.txt_Results);
            this.Controls.Add(this.cmdUpdate);
            this.Controls.Add(this.cmdLater);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmUpdate";
            this.Text = "MarcEdit Update";
            this.ResumeLayout(false);
        }
    }
}
