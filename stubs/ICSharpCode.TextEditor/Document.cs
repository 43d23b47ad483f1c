// Stand-in for ICSharpCode.TextEditor.Document (see TextEditorControl.cs).
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ICSharpCode.TextEditor.Document
{
    public class LineSegment
    {
        internal LineSegment(int offset, int length) { Offset = offset; Length = length; }
        public int Offset { get; }
        public int Length { get; }
    }

    public enum TextMarkerType { SolidBlock, Underlined, WaveLine }

    public class TextMarker
    {
        public TextMarker(int offset, int length, TextMarkerType textMarkerType, Color color, Color foreColor)
        {
            Offset = offset; Length = length; TextMarkerType = textMarkerType; Color = color; ForeColor = foreColor;
        }
        public int Offset { get; }
        public int Length { get; }
        public TextMarkerType TextMarkerType { get; }
        public Color Color { get; }
        public Color ForeColor { get; }
    }

    public enum FoldType { Unspecified, MemberBody, Region, TypeBody }

    public class FoldMarker
    {
        public FoldMarker(IDocument document, int startLine, int startColumn, int endLine, int endColumn, FoldType foldType, string foldText)
        {
            StartLine = startLine; StartColumn = startColumn; EndLine = endLine; EndColumn = endColumn; FoldType = foldType; FoldText = foldText;
        }
        public int StartLine { get; }
        public int StartColumn { get; }
        public int EndLine { get; }
        public int EndColumn { get; }
        public FoldType FoldType { get; }
        public string FoldText { get; }
    }

    public interface IFoldingStrategy
    {
        List<FoldMarker> GenerateFoldMarkers(IDocument document, string fileName, object parseInformation);
    }

    public interface IFormattingStrategy { }

    /// <summary>
    /// This strategy does nothing, unlike the library's default, which indents new lines.
    /// </summary>
    public class DefaultFormattingStrategy : IFormattingStrategy { }

    public class FoldingManager
    {
        private readonly IDocument _document;
        internal FoldingManager(IDocument document) { _document = document; }

        public IFoldingStrategy FoldingStrategy { get; set; }
        public List<FoldMarker> FoldMarker { get; private set; } = new List<FoldMarker>();

        public void UpdateFoldings(string fileName, object parseInfo)
        {
            // The markers are only stored; nothing is folded or drawn, unlike the library, which
            // shows fold markers in the margin.
            if (FoldingStrategy != null) FoldMarker = FoldingStrategy.GenerateFoldMarkers(_document, fileName, parseInfo) ?? new List<FoldMarker>();
        }
    }

    public class MarkerStrategy
    {
        private readonly DefaultDocument _document;
        private readonly List<TextMarker> _markers = new List<TextMarker>();
        internal MarkerStrategy(DefaultDocument document) { _document = document; }

        public IEnumerable<TextMarker> TextMarker => _markers;

        public void AddMarker(TextMarker marker) { _markers.Add(marker); Paint(marker, marker.Color); }

        public void RemoveMarker(TextMarker marker) { if (_markers.Remove(marker)) Paint(marker, _document.Editor.Box.BackColor); }

        private void Paint(TextMarker m, Color back)
        {
            var box = _document.Editor.Box;
            int start = box.SelectionStart, length = box.SelectionLength;
            box.Select(Math.Min(m.Offset, box.TextLength), Math.Min(m.Length, Math.Max(0, box.TextLength - m.Offset)));
            box.SelectionBackColor = back;
            box.Select(start, length);
        }
    }

    public interface IDocument
    {
        string TextContent { get; set; }
        int TextLength { get; }
        int TotalNumberOfLines { get; }
        FoldingManager FoldingManager { get; }
        MarkerStrategy MarkerStrategy { get; }
        IFormattingStrategy FormattingStrategy { get; set; }
        LineSegment GetLineSegment(int lineNumber);
        TextLocation OffsetToPosition(int offset);
        int PositionToOffset(TextLocation p);
        string GetText(int offset, int length);
        void Replace(int offset, int length, string text);
    }

    public class DefaultDocument : IDocument
    {
        internal readonly TextEditorControl Editor;

        internal DefaultDocument(TextEditorControl editor)
        {
            Editor = editor;
            FoldingManager = new FoldingManager(this);
            MarkerStrategy = new MarkerStrategy(this);
        }

        public string TextContent { get { return Editor.Box.Text; } set { Editor.Box.Text = value; } }
        public int TextLength => TextContent.Length;
        public FoldingManager FoldingManager { get; }
        public MarkerStrategy MarkerStrategy { get; }
        public IFormattingStrategy FormattingStrategy { get; set; } = new DefaultFormattingStrategy();

        // Line starts of the text; "\n" ends a line (a RichTextBox holds no "\r").
        private List<int> LineStarts()
        {
            string t = TextContent;
            var starts = new List<int> { 0 };
            for (int i = 0; i < t.Length; i++) if (t[i] == '\n') starts.Add(i + 1);
            return starts;
        }

        public int TotalNumberOfLines => LineStarts().Count;

        public LineSegment GetLineSegment(int lineNumber)
        {
            var starts = LineStarts();
            int start = starts[lineNumber];
            int end = lineNumber + 1 < starts.Count ? starts[lineNumber + 1] - 1 : TextContent.Length;
            return new LineSegment(start, end - start);
        }

        public TextLocation OffsetToPosition(int offset)
        {
            var starts = LineStarts();
            int line = starts.FindLastIndex(s => s <= offset);
            return new TextLocation(offset - starts[line], line);
        }

        public int PositionToOffset(TextLocation p)
        {
            var starts = LineStarts();
            int line = Math.Max(0, Math.Min(p.Line, starts.Count - 1));
            return Math.Min(starts[line] + p.Column, TextContent.Length);
        }

        public string GetText(int offset, int length) => TextContent.Substring(offset, length);

        public void Replace(int offset, int length, string text)
        {
            Editor.Box.Select(offset, length);
            Editor.Box.SelectedText = text;
        }
    }
}
