// Stand-in for the ICSharpCode.TextEditor control library (package not served here): the text editor control,
// its document (lines, offsets, markers, foldings, formatting strategy) and caret/scrolling, as the xmleditor
// plug-in (016) uses them. The text is held and shown by a RichTextBox; markers paint its background.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
    public struct TextLocation
    {
        public TextLocation(int column, int line) { Column = column; Line = line; }
        public int Column { get; set; }
        public int Line { get; set; }
    }

    public class Caret
    {
        private readonly TextEditorControl _editor;
        internal Caret(TextEditorControl editor) { _editor = editor; }

        public TextLocation Position
        {
            // The caret sits at the end of the selection.
            get { return _editor.Document.OffsetToPosition(_editor.Box.SelectionStart + _editor.Box.SelectionLength); }
            set { _editor.Box.SelectionStart = _editor.Document.PositionToOffset(value); _editor.Box.SelectionLength = 0; }
        }
    }

    public class SelectionManager
    {
        private readonly TextEditorControl _editor;
        internal SelectionManager(TextEditorControl editor) { _editor = editor; }

        public string SelectedText => _editor.Box.SelectedText;

        public void SetSelection(TextLocation start, TextLocation end)
        {
            int s = _editor.Document.PositionToOffset(start);
            _editor.Box.Select(s, _editor.Document.PositionToOffset(end) - s);
        }
    }

    public class TextAreaControl
    {
        private readonly TextEditorControl _editor;
        internal TextAreaControl(TextEditorControl editor) { _editor = editor; Caret = new Caret(editor); SelectionManager = new SelectionManager(editor); }

        public Caret Caret { get; }
        public SelectionManager SelectionManager { get; }

        public void ScrollTo(int line, int column)
        {
            _editor.Box.SelectionStart = _editor.Document.PositionToOffset(new TextLocation(column, line));
            _editor.Box.ScrollToCaret();
        }
    }

    public class TextEditorControl : UserControl
    {
        internal readonly RichTextBox Box = new RichTextBox();

        public TextEditorControl()
        {
            Box.Dock = DockStyle.Fill;
            Box.WordWrap = false;
            Box.AcceptsTab = true;
            Box.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 10f);
            Box.TextChanged += (s, e) => OnTextChanged(e);
            Controls.Add(Box);
            Document = new DefaultDocument(this);
            ActiveTextAreaControl = new TextAreaControl(this);
        }

        public IDocument Document { get; }
        public TextAreaControl ActiveTextAreaControl { get; }
        /// <summary>
        /// These are only stored here, whereas the library hides unneeded scroll bars and draws a
        /// vertical ruler from the first two.
        /// </summary>
        public bool AutoHideScrollbars { get; set; }
        public bool ShowVRuler { get; set; }
        public string Highlighting { get; set; }

        [System.ComponentModel.Browsable(true)]
        public override string Text
        {
            get { return Box.Text; }
            set { Box.Text = value; }
        }

        public void LoadFile(string fileName) { LoadFile(fileName, true, true); }

        /// <summary>
        /// autoLoadHighlighting is ignored here; the library chooses highlighting by file extension
        /// when it is true.
        /// </summary>
        public void LoadFile(string fileName, bool autoLoadHighlighting, bool autodetectEncoding)
        {
            using (StreamReader sr = new StreamReader(fileName, Encoding.UTF8, autodetectEncoding))
                Text = sr.ReadToEnd();
        }

        public void SaveFile(string fileName)
        {
            File.WriteAllText(fileName, Text, new UTF8Encoding(false));
        }
    }
}
