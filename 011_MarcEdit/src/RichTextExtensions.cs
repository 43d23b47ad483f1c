using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    public static class RichTextExtensions
    {
        /// <summary>Sets the whole text back to one font and the box's own colours.</summary>
        public static void ClearAllFormatting(this RichTextBox box, Font font)
        {
            int start = box.SelectionStart, length = box.SelectionLength;
            box.SelectAll();
            box.SelectionFont = font;
            box.SelectionColor = box.ForeColor;
            box.SelectionBackColor = box.BackColor;
            box.Select(start, length);
        }

        /// <summary>All controls of type T inside parent, at any depth.</summary>
        public static IEnumerable<T> GetControls<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T t) yield return t;
                foreach (T child in GetControls<T>(c)) yield return child;
            }
        }
    }
}
