using System;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// The editor's text box: a RichTextBox that can shade the line holding the caret and that
    /// reports a change of the input language through ImeChange.
    /// </summary>
    public class RichEdit80 : RichTextBox
    {
        private const int WM_PAINT = 0x000F;
        private const int WM_INPUTLANGCHANGE = 0x0051;
        private bool pShouldHighlightLine;

        public event EventHandler ImeChange;

        public Color HighlightColor { get; set; } = Color.Yellow;

        public bool ShouldHighlightLine
        {
            get { return pShouldHighlightLine; }
            // Repaints at once so the shade appears or disappears without waiting for other input.
            set { pShouldHighlightLine = value; Invalidate(); }
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            // The old line must be repainted without its shade and the new one shaded.
            if (pShouldHighlightLine) Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            // Base handling runs first: the shade is painted over the text, and ImeChange fires
            // after the control has taken the new language.
            base.WndProc(ref m);
            if (m.Msg == WM_INPUTLANGCHANGE)
                ImeChange?.Invoke(this, EventArgs.Empty);
            else if (m.Msg == WM_PAINT && pShouldHighlightLine && IsHandleCreated)
                PaintCurrentLine();
        }

        private void PaintCurrentLine()
        {
            Point p = GetPositionFromCharIndex(GetFirstCharIndexOfCurrentLine());
            using (Graphics g = CreateGraphics())
            using (Brush b = new SolidBrush(Color.FromArgb(64, HighlightColor)))
                g.FillRectangle(b, 0, p.Y, ClientSize.Width, Font.Height);
        }
    }
}
