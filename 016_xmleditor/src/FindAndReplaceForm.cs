using System;
using System.Windows.Forms;
using ICSharpCode.TextEditor;

namespace xmleditor
{
    /// <summary>Find / replace window for one editor; the search wraps at the end of the text.</summary>
    internal class FindAndReplaceForm : Form
    {
        private TextEditorControl _editor;
        private TextBox txtFind;
        private TextBox txtReplace;
        private Label lblReplace;
        private CheckBox ckMatchCase;
        private Button cmdFindNext;
        private Button cmdReplace;
        private Button cmdReplaceAll;

        public FindAndReplaceForm()
        {
            InitializeComponent();
        }

        public void ShowFor(TextEditorControl editor, bool replaceMode)
        {
            _editor = editor;
            lblReplace.Visible = txtReplace.Visible = cmdReplace.Visible = cmdReplaceAll.Visible = replaceMode;
            this.Text = replaceMode ? "Find and Replace" : "Find";
            // Owned by the editor's form, the window stays above it.
            if (!Visible) Show(editor.FindForm());
            else Activate();
            txtFind.Focus();
        }

        private StringComparison Comparison => ckMatchCase.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;

        private int FindNext()
        {
            string text = _editor.Document.TextContent;
            // An empty search finds nothing, because IndexOf with "" would match at the caret.
            if (txtFind.Text.Length == 0) return -1;
            int from = _editor.Document.PositionToOffset(_editor.ActiveTextAreaControl.Caret.Position);
            // The clamp keeps the start index within the text.
            int at = text.IndexOf(txtFind.Text, Math.Min(from, text.Length), Comparison);
            // When nothing follows the caret, the search wraps to the start.
            if (at < 0) at = text.IndexOf(txtFind.Text, 0, Comparison);
            if (at >= 0)
            {
                // The caret ends after the match, so the next search goes on from there.
                _editor.ActiveTextAreaControl.SelectionManager.SetSelection(_editor.Document.OffsetToPosition(at), _editor.Document.OffsetToPosition(at + txtFind.Text.Length));
            }
            return at;
        }

        private void cmdFindNext_Click(object sender, EventArgs e)
        {
            if (FindNext() < 0) MessageBox.Show("Text not found.", "Find");
        }

        private void cmdReplace_Click(object sender, EventArgs e)
        {
            // The match found last (still selected) is replaced, then the next one is selected.
            if (txtFind.Text.Length > 0 && string.Equals(_editor.ActiveTextAreaControl.SelectionManager.SelectedText, txtFind.Text, Comparison))
            {
                // The caret sits at the end of the selected match, so the match starts one find
                // length before it.
                int end = _editor.Document.PositionToOffset(_editor.ActiveTextAreaControl.Caret.Position);
                _editor.Document.Replace(end - txtFind.Text.Length, txtFind.Text.Length, txtReplace.Text);
            }
            if (FindNext() < 0) MessageBox.Show("Text not found.", "Replace");
        }

        private void cmdReplaceAll_Click(object sender, EventArgs e)
        {
            string text = _editor.Document.TextContent;
            int count = 0, at = 0;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            while (txtFind.Text.Length > 0)
            {
                int next = text.IndexOf(txtFind.Text, at, Comparison);
                if (next < 0) break;
                sb.Append(text, at, next - at).Append(txtReplace.Text);
                // The search resumes after the match in the original text, so matches never
                // overlap and replaced text is never searched again. "aa" in "aaa" is replaced
                // once.
                at = next + txtFind.Text.Length;
                count++;
            }
            sb.Append(text, at, text.Length - at);
            // The document is rewritten only when something matched.
            if (count > 0) _editor.Document.TextContent = sb.ToString();
            MessageBox.Show(count + " replacements made.", "Replace All");
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing only hides the window, so the owner can show it again.
            if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); }
            // Other close reasons, such as the owner closing, go through unchanged.
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            Label lblFind = new Label();
            this.txtFind = new TextBox();
            this.lblReplace = new Label();
            this.txtReplace = new TextBox();
            this.ckMatchCase = new CheckBox();
            this.cmdFindNext = new Button();
            this.cmdReplace = new Button();
            this.cmdReplaceAll = new Button();
            this.SuspendLayout();
            lblFind.Location = new System.Drawing.Point(12, 15);
            lblFind.Size = new System.Drawing.Size(70, 20);
            lblFind.Text = "Find:";
            this.txtFind.Location = new System.Drawing.Point(88, 12);
            this.txtFind.Size = new System.Drawing.Size(220, 23);
            this.lblReplace.Location = new System.Drawing.Point(12, 47);
            this.lblReplace.Size = new System.Drawing.Size(70, 20);
            this.lblReplace.Text = "Replace:";
            this.txtReplace.Location = new System.Drawing.Point(88, 44);
            this.txtReplace.Size = new System.Drawing.Size(220, 23);
            this.ckMatchCase.Location = new System.Drawing.Point(88, 76);
            this.ckMatchCase.Size = new System.Drawing.Size(120, 20);
            this.ckMatchCase.Text = "Match case";
            this.cmdFindNext.Location = new System.Drawing.Point(320, 11);
            this.cmdFindNext.Size = new System.Drawing.Size(100, 25);
            this.cmdFindNext.Text = "Find Next";
            this.cmdFindNext.Click += new EventHandler(this.cmdFindNext_Click);
            this.cmdReplace.Location = new System.Drawing.Point(320, 43);
            this.cmdReplace.Size = new System.Drawing.Size(100, 25);
            this.cmdReplace.Text = "Replace";
            this.cmdReplace.Click += new EventHandler(this.cmdReplace_Click);
            this.cmdReplaceAll.Location = new System.Drawing.Point(320, 75);
            this.cmdReplaceAll.Size = new System.Drawing.Size(100, 25);
            this.cmdReplaceAll.Text = "Replace All";
            this.cmdReplaceAll.Click += new EventHandler(this.cmdReplaceAll_Click);
            this.AcceptButton = this.cmdFindNext;
            this.ClientSize = new System.Drawing.Size(432, 110);
            this.Controls.AddRange(new Control[] { lblFind, this.txtFind, this.lblReplace, this.txtReplace, this.ckMatchCase, this.cmdFindNext, this.cmdReplace, this.cmdReplaceAll });
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.Text = "Find";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
