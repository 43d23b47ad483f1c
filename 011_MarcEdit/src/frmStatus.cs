using System;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Signature of UpdateStatus, raised when Cancel is clicked.
    /// </summary>
    public delegate void ProcessedRecord(object sender, EventArgs e);

    /// <summary>
    /// Small status window shown during long runs: a caption, a progress bar and a Cancel button.
    /// Cancel raises UpdateStatus; the caller decides what stopping means.
    /// </summary>
    public class frmStatus : Form
    {
        public event ProcessedRecord UpdateStatus;

        internal Label lbCaption;
        internal ProgressBar progressBar1;
        /// <summary>
        /// Starts hidden, as does progressBar1; the caller has to show them.
        /// </summary>
        internal Button cmdCancel;

        public frmStatus()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lbCaption = new Label();
            this.progressBar1 = new ProgressBar();
            this.cmdCancel = new Button();
            this.SuspendLayout();
            // 
            // lbCaption
            // 
            this.lbCaption.Location = new Point(12, 12);
            this.lbCaption.Name = "lbCaption";
            this.lbCaption.Size = new Size(360, 40);
            this.lbCaption.Text = "Processing...Please wait.";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(12, 58);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(360, 18);
            this.progressBar1.Visible = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new Point(297, 84);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(75, 23);
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Visible = false;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // frmStatus
            // 
            this.ClientSize = new Size(384, 117);
            this.Controls.Add(this.lbCaption);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStatus";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Status";
            this.ResumeLayout(false);
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Disabled so a second click can't raise UpdateStatus again.
            cmdCancel.Enabled = false;
            lbCaption.Text = "Cancelling...";
            // With no subscriber the click only changes the caption.
            UpdateStatus?.Invoke(this, EventArgs.Empty);
        }
    }
}
