using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Menu and toolbar renderer for a visual theme: backgrounds in the theme's background_color,
    /// the selected item in highlight_color and text in font_color.
    /// </summary>
    public class CustomProfessionalRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>The global colours of the theme in use.</summary>
        protected virtual Hashtable Theme => cglobal.Theme_Settings.global;

        private Color ThemeColor(string key, Color fallback)
        {
            Hashtable theme = Theme;
            if (theme == null || !theme.ContainsKey(key)) return fallback;
            return ColorTranslator.FromHtml(theme[key].ToString());
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            using (Brush b = new SolidBrush(ThemeColor("background_color", e.BackColor)))
                e.Graphics.FillRectangle(b, e.AffectedBounds);
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (!e.Item.Selected)
            {
                base.OnRenderMenuItemBackground(e);
                return;
            }
            using (Brush b = new SolidBrush(ThemeColor("highlight_color", SystemColors.Highlight)))
                e.Graphics.FillRectangle(b, new Rectangle(Point.Empty, e.Item.Size));
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            e.TextColor = ThemeColor("font_color", e.TextColor);
            base.OnRenderItemText(e);
        }
    }
}
