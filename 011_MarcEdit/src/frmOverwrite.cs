using System;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Asks what to do with a save file that already exists: Append (DialogResult.Yes),
    /// Overwrite (DialogResult.OK) or Cancel (DialogResult.Ignore).
    /// </summary>
    public class frmOverwrite : Form
    {
        private Label lbMessage;
        private Button cmdAppend;
        private Button cmdOverwrite;
        private Button cmdCancel;

        public frmOverwrite()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Enter chooses Append and Escape chooses Cancel (Ignore). Closing the window instead
        /// gives DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbMessage = new Label();
            this.cmdAppend = new Button();
            this.cmdOverwrite = new Button();
            this.cmdCancel = new Button();
            this.SuspendLayout();
            // 
            // lbMessage
            // 
            this.lbMessage.Location = new Point(12, 12);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new Size(360, 40);
            this.lbMessage.Text = "The save file already exists. Append the new records to it or overwrite it?";
            // 
            // cmdAppend
            // 
            this.cmdAppend.DialogResult = DialogResult.Yes;
            this.cmdAppend.Location = new Point(120, 64);
            this.cmdAppend.Name = "cmdAppend";
            this.cmdAppend.Size = new Size(80, 25);
            this.cmdAppend.Text = "Append";
            // 
            // cmdOverwrite
            // 
            this.cmdOverwrite.DialogResult = DialogResult.OK;
            this.cmdOverwrite.Location = new Point(206, 64);
            this.cmdOverwrite.Name = "cmdOverwrite";
            this.cmdOverwrite.Size = new Size(80, 25);
            this.cmdOverwrite.Text = "Overwrite";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = DialogResult.Ignore;
            this.cmdCancel.Location = new Point(292, 64);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(80, 25);
            this.cmdCancel.Text = "Cancel";
            // 
            // frmOverwrite
            // 
            this.AcceptButton = this.cmdAppend;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(384, 101);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.cmdAppend);
            this.Controls.Add(this.cmdOverwrite);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOverwrite";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "File Exists";
            this.ResumeLayout(false);
        }
    }
}
