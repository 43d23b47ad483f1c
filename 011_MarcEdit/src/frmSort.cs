using System;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Custom sort of the records in the calling editor (pCaller) by a field/subfield of the
    /// user's choice ("245$a"), read as a title, main entry, call number or control number.
    /// </summary>
    public class frmSort : Form
    {
        internal meEditor pCaller = null;
        private TextBox txtField;
        private RadioButton rdTitle, rdAuthor, rdCall, rdControl;
        private CheckBox ckNonFiling, ckDescending;
        private Button cmdSort, cmdClose;

        public frmSort()
        {
            InitializeComponent();
        }

        private void cmdSort_Click(object sender, EventArgs e)
        {
            string tag = txtField.Text.Trim();
            // An empty field stops here, before anything is saved or created.
            if (tag.Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Field cannot be left undefined..");
                return;
            }
            // The sort runs on a file, not on the editor, so the editor's current text is first
            // saved to a temp file of the editor's encoding.
            meedit60.meedit60 m = cglobal.mglobal.CreateMEditObject();
            m.FileEncoding = pCaller.pEncoding;
            string tempFile = cglobal.mglobal.GenerateTempFile("");
            pCaller.SaveFile(tempFile, false, false);

            string sorted;
            if (rdAuthor.Checked)
            {
                string atag = "";
                // Main entry sorts also get the "title_tag" setting, with 245$a passed as its
                // default value.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "title_tag", "245$a", ref atag);
                sorted = m.SortByAuthor(ref tempFile, tag, atag);
            }
            else if (rdCall.Checked)
                sorted = m.SortByCall(ref tempFile, tag);
            else if (rdControl.Checked)
                sorted = m.SortByControlNumber(ref tempFile, tag);
            else
                sorted = m.SortByTitle(ref tempFile, tag, ckNonFiling.Checked, ckDescending.Checked);

            // An empty result leaves the editor as it was; the form closes either way.
            if (sorted.Length > 0)
                cglobal.mglobal.UpdateEditor(pCaller, tempFile, sorted, 1);
            this.Close();
        }

        private void InitializeComponent()
        {
            this.txtField = new TextBox();
            this.rdTitle = new RadioButton();
            this.rdAuthor = new RadioButton();
            this.rdCall = new RadioButton();
            this.rdControl = new RadioButton();
            this.ckNonFiling = new CheckBox();
            this.ckDescending = new CheckBox();
            this.cmdSort = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.Controls.Add(new Label { Text = "Sort by field (e.g. 245$a):", Location = new Point(12, 15), Size = new Size(150, 20) });
            this.txtField.Location = new Point(165, 12);
            this.txtField.Size = new Size(100, 20);
            this.txtField.Text = "245$a";
            this.rdTitle.Text = "Title";
            this.rdTitle.Checked = true;
            this.rdTitle.Location = new Point(12, 45);
            this.rdAuthor.Text = "Main entry";
            this.rdAuthor.Location = new Point(12, 70);
            this.rdCall.Text = "Call number";
            this.rdCall.Location = new Point(12, 95);
            this.rdControl.Text = "Control number";
            this.rdControl.Location = new Point(12, 120);
            this.ckNonFiling.Text = "Skip non-filing characters";
            this.ckNonFiling.Location = new Point(140, 45);
            this.ckNonFiling.Size = new Size(170, 20);
            this.ckDescending.Text = "Descending";
            this.ckDescending.Location = new Point(140, 70);
            this.cmdSort.Location = new Point(154, 155);
            this.cmdSort.Size = new Size(75, 23);
            this.cmdSort.Text = "Sort";
            this.cmdSort.Click += new EventHandler(this.cmdSort_Click);
            this.cmdClose.Location = new Point(235, 155);
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += (s, e) => this.Close();
            this.ClientSize = new Size(322, 190);
            this.Controls.AddRange(new Control[] { this.txtField, this.rdTitle, this.rdAuthor, this.rdCall, this.rdControl, this.ckNonFiling, this.ckDescending, this.cmdSort, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmSort";
            this.Text = "Custom Sort";
            this.ResumeLayout(false);
        }
    }
}
