using System;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Looks up the most used class number (LC or Dewey) of the work a standard number belongs to,
    /// through OCLC's Classify service. Opened from an editor, the number found can be put into
    /// the record at the caret as an 050 or 082 field.
    /// </summary>
    public class frmClassify : Form
    {
        // The service's address: setting "oclc_api.classify_url" of the program's configuration.
        private static readonly string CONST_URL = (System.Configuration.ConfigurationManager.AppSettings["oclc_api.classify_url"] ?? "http://classify.oclc.org").TrimEnd('/') +
            "/classify2/Classify?{type}={number}&summary={summary}";

        private readonly meEditor pEditor = null;
        private ComboBox cboType;
        private TextBox txtNumber, txtResult;
        private RadioButton rdLCC, rdDDC;
        private Button cmdSearch, cmdInsert, cmdClose;

        public frmClassify()
        {
            InitializeComponent();
            // Without an editor there is nowhere to insert into, so Insert stays hidden; the
            // editor constructor shows it again.
            cmdInsert.Visible = false;
        }

        public frmClassify(meEditor editor) : this()
        {
            pEditor = editor;
            cmdInsert.Visible = true;
        }

        private void cmdSearch_Click(object sender, EventArgs e)
        {
            // A blank number sends no request and leaves the last result in place.
            if (txtNumber.Text.Trim().Length == 0) return;
            var objClassify = new oclc_api.oclc_api_classify();
            objClassify.wskey = cglobal.mglobal.LoadOCLCCurrentProfile("").metadata_key;
            objClassify.SetProxy = cglobal.PublicProxy;
            string[] fast = null;
            // The chosen item ("isbn", "issn", "oclc", "lccn", "stdnbr") becomes the query
            // parameter name. The number is escaped so that spaces or '&' cannot break the query
            // string.
            string url = CONST_URL.Replace("{type}", (string)cboType.SelectedItem)
                                  .Replace("{number}", Uri.EscapeDataString(txtNumber.Text.Trim()))
                                  .Replace("{summary}", "true");
            Cursor = Cursors.WaitCursor;
            try
            {
                txtResult.Text = objClassify.DoSearch(url, rdDDC.Checked ? oclc_api.oclc_api_classify.Class_Type.DDC : oclc_api.oclc_api_classify.Class_Type.LCC, true, ref fast);
            }
            finally { Cursor = Cursors.Default; }
            // The error is checked first, so a failed request is never reported as "nothing
            // found".
            if (objClassify.LastError != "")
                cglobal.mglobal.RaiseError(objClassify.LastError);
            else if (txtResult.Text == "")
                cglobal.mglobal.RaiseMessage("No classification was found.");
        }

        private void cmdInsert_Click(object sender, EventArgs e)
        {
            if (txtResult.Text.Length == 0) return;
            // Mnemonic field line. In "\\4" the escaped backslash is one '\', the blank first
            // indicator of the 050; the 082 gets indicators "04".
            string field = rdDDC.Checked ? "=082  04$a" + txtResult.Text : "=050  \\4$a" + txtResult.Text;
            RichEdit80 edit = pEditor.rtxt_Edit;
            // The field is placed at the start of the caret's line. That line moves down and is
            // never split.
            edit.Select(edit.GetFirstCharIndexOfCurrentLine(), 0);
            edit.SelectedText = field + "\n";
        }

        private void InitializeComponent()
        {
            this.cboType = new ComboBox();
            this.txtNumber = new TextBox();
            this.txtResult = new TextBox();
            this.rdLCC = new RadioButton();
            this.rdDDC = new RadioButton();
            this.cmdSearch = new Button();
            this.cmdInsert = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboType.Items.AddRange(new object[] { "isbn", "issn", "oclc", "lccn", "stdnbr" });
            this.cboType.SelectedIndex = 0;
            this.cboType.Location = new Point(12, 12);
            this.cboType.Size = new Size(80, 21);
            this.txtNumber.Location = new Point(100, 12);
            this.txtNumber.Size = new Size(200, 20);
            this.rdLCC.Text = "LC class";
            this.rdLCC.Checked = true;
            this.rdLCC.Location = new Point(12, 42);
            this.rdDDC.Text = "Dewey";
            this.rdDDC.Location = new Point(120, 42);
            this.Controls.Add(new Label { Text = "Class number:", Location = new Point(12, 75), Size = new Size(85, 20) });
            this.txtResult.Location = new Point(100, 72);
            this.txtResult.Size = new Size(200, 20);
            this.txtResult.ReadOnly = true;
            this.cmdSearch.Location = new Point(310, 10);
            this.cmdSearch.Size = new Size(75, 23);
            this.cmdSearch.Text = "Search";
            this.cmdSearch.Click += new EventHandler(this.cmdSearch_Click);
            this.cmdInsert.Location = new Point(310, 70);
            this.cmdInsert.Size = new Size(75, 23);
            this.cmdInsert.Text = "Insert";
            this.cmdInsert.Click += new EventHandler(this.cmdInsert_Click);
            this.cmdClose.Location = new Point(310, 105);
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += (s, e) => this.Close();
            this.AcceptButton = this.cmdSearch;
            this.ClientSize = new Size(397, 140);
            this.Controls.AddRange(new Control[] { this.cboType, this.txtNumber, this.rdLCC, this.rdDDC, this.txtResult, this.cmdSearch, this.cmdInsert, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmClassify";
            this.Text = "Classify";
            this.ResumeLayout(false);
        }
    }
}
