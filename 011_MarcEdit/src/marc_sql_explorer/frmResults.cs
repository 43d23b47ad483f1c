/*
 * Window that shows a text report in txtResults, which is internal so other code in the assembly
 * can fill it. Save asks for a file name and writes the box's contents there.
 */
namespace marc_sql_explorer
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class frmResults : Form
    {
        private IContainer components;
        private Button cmdClose;
        private Button cmdSave;
        internal RichTextBox txtResults;

        public frmResults()
        {
            this.InitializeComponent();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name from SaveFile skips both the write and the
            // confirmation message.
            string filename = cglobal.mglobal.SaveFile("", "Log File (*.txt)|*.txt", "*.txt", "Save Log File");
            if (filename.Trim().Length > 0)
            {
                // PlainText writes only the text, dropping any rich-text formatting in the box.
                this.txtResults.SaveFile(filename, RichTextBoxStreamType.PlainText);
                cglobal.mglobal.RaiseMessage("File has been saved.");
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

        private void InitializeComponent()
        {
            this.txtResults = new RichTextBox();
            this.cmdClose = new Button();
            this.cmdSave = new Button();
            base.SuspendLayout();
            this.txtResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtResults.Location = new Point(4, 10);
            this.txtResults.Name = "txtResults";
            this.txtResults.Size = new Size(0x1be, 0x118);
            this.txtResults.TabIndex = 0;
            this.txtResults.Text = "";
            this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdClose.Location = new Point(0x153, 0x149);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(0x57, 0x18);
            this.cmdClose.TabIndex = 1;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.cmdSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdSave.Location = new Point(0x105, 0x149);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new Size(0x48, 0x18);
            this.cmdSave.TabIndex = 2;
            this.cmdSave.Text = "Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            base.AutoScaleDimensions = new SizeF(8f, 18f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1c6, 370);
            base.Controls.Add(this.cmdSave);
            base.Controls.Add(this.cmdClose);
            base.Controls.Add(this.txtResults);
            this.Font = new Font("Arial Unicode MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Margin = new Padding(4, 4, 4, 4);
            base.Name = "frmResults";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Import Results:";
            base.ResumeLayout(false);
        }
    }
}
