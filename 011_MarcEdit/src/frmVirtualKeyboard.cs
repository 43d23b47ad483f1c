using System;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// On-screen keyboard of the letters, combining diacritics and signs used in cataloging. A
    /// key types its character into the calling editor (pCaller) at the caret, or copies it to the
    /// clipboard when there is no editor. With pURL set the window also shows that page (e.g. the
    /// keyboard shortcut list), and pHideButton hides the keys.
    /// </summary>
    public class frmVirtualKeyboard : Form
    {
        internal meEditor pCaller = null;
        internal string pURL = "";
        internal bool pHideButton = false;

        private const string KEYS =
            "\u00E1\u00E0\u00E2\u00E4\u00E3\u00E5\u00E6\u00E7\u00E9\u00E8\u00EA\u00EB\u00ED\u00EC\u00EE\u00EF\u00F1\u00F3\u00F2\u00F4\u00F6\u00F5\u00F8\u0153\u00DF\u00FA\u00F9\u00FB\u00FC\u00FD\u00FF\u0142\u0111\u00F0\u00FE\u0131" +
            "\u00C1\u00C0\u00C2\u00C4\u00C3\u00C5\u00C6\u00C7\u00C9\u00C8\u00CA\u00CB\u00CD\u00CC\u00CE\u00CF\u00D1\u00D3\u00D2\u00D4\u00D6\u00D5\u00D8\u0152\u00DA\u00D9\u00DB\u00DC\u00DD\u0141\u0110\u00D0\u00DE" +
            "\u0301\u0300\u0302\u0308\u0303\u030A\u0327\u030C\u0304\u0306\u0307\u0328\u030B\u0323\u0332\u02BB\u02BC\u00A9\u2117\u00AE\u00B0\u00B1\u00BF\u00A1\u00A3\u20AC\u266D\u266F";

        private FlowLayoutPanel pKeys;
        private WebBrowser webBrowser1;

        public frmVirtualKeyboard()
        {
            InitializeComponent();
            foreach (char c in KEYS)
            {
                var key = new Button { Size = new Size(36, 30), Font = new Font(FontFamily.GenericSansSerif, 11f) };
                // Combining marks are shown on a dotted circle so the key has something to draw.
                key.Text = char.GetUnicodeCategory(c) == System.Globalization.UnicodeCategory.NonSpacingMark ? "\u25CC" + c : c.ToString();
                key.Tag = c.ToString();
                key.Click += Key_Click;
                pKeys.Controls.Add(key);
            }
            this.Load += frmVirtualKeyboard_Load;
        }

        private void frmVirtualKeyboard_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(pURL))
            {
                webBrowser1 = new WebBrowser { Dock = DockStyle.Fill, Name = "webBrowser1" };
                this.Controls.Add(webBrowser1);
                webBrowser1.BringToFront();
                webBrowser1.Navigate(pURL);
                this.ClientSize = new Size(700, 500);
            }
            pKeys.Visible = !pHideButton;
        }

        private void Key_Click(object sender, EventArgs e)
        {
            string s = (string)((Button)sender).Tag;
            if (pCaller != null && !pCaller.IsDisposed)
            {
                pCaller.rtxt_Edit.SelectedText = s;
                pCaller.rtxt_Edit.Focus();
            }
            else
            {
                Clipboard.SetText(s);
            }
        }

        private void InitializeComponent()
        {
            this.pKeys = new FlowLayoutPanel();
            this.SuspendLayout();
            this.pKeys.Dock = DockStyle.Fill;
            this.pKeys.Name = "pKeys";
            this.pKeys.AutoScroll = true;
            this.ClientSize = new Size(540, 300);
            this.Controls.Add(this.pKeys);
            this.Name = "frmVirtualKeyboard";
            this.Text = "Virtual Keyboard";
            this.ResumeLayout(false);
        }
    }
}
