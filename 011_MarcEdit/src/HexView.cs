using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Shows a file byte by byte: offset, sixteen bytes in hex and their printable characters, so
    /// MARC structure characters (0x1D, 0x1E, 0x1F) and stray bytes can be seen.
    /// </summary>
    public class HexView : Form
    {
        private TextBox txtHex;
        private Button cmdOpen;
        private Button cmdClose;
        private Label lbFile;

        public HexView()
        {
            InitializeComponent();
        }

        /// <summary>Loads sFile into the view.</summary>
        public void OpenFile(string sFile)
        {
            // The whole file is read into memory at once.
            byte[] data = File.ReadAllBytes(sFile);
            // Each line holds 16 bytes in 8 + 2 + 48 + 1 + 16 + newline ≈ 77 chars, about 5 per
            // byte.
            StringBuilder sb = new StringBuilder(data.Length * 5);
            for (int offset = 0; offset < data.Length; offset += 16)
            {
                // Offset in eight hex digits, e.g. 16 → "00000010".
                sb.Append(offset.ToString("X8")).Append("  ");
                StringBuilder chars = new StringBuilder(16);
                for (int i = 0; i < 16; i++)
                {
                    if (offset + i < data.Length)
                    {
                        byte b = data[offset + i];
                        sb.Append(b.ToString("X2")).Append(' ');
                        // Only 0x20–0x7E print as themselves; control bytes such as 0x1D show as
                        // '.'.
                        chars.Append(b >= 0x20 && b < 0x7F ? (char)b : '.');
                    }
                    else
                    {
                        // Padding on a short last line keeps its character column lined up with
                        // the lines above.
                        sb.Append("   ");
                    }
                }
                sb.Append(' ').Append(chars).Append(Environment.NewLine);
            }
            lbFile.Text = sFile;
            txtHex.Text = sb.ToString();
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            string sFile = cglobal.mglobal.OpenFile("", "MARC Files (*.mrc)|*.mrc|All Files (*.*)|*.*", ".mrc", "Open File");
            if (!string.IsNullOrEmpty(sFile))
                OpenFile(sFile);
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.txtHex = new TextBox();
            this.cmdOpen = new Button();
            this.cmdClose = new Button();
            this.lbFile = new Label();
            this.SuspendLayout();
            // 
            // lbFile
            // 
            this.lbFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lbFile.Location = new Point(12, 12);
            this.lbFile.Name = "lbFile";
            this.lbFile.Size = new Size(540, 20);
            // 
            // txtHex
            // 
            this.txtHex.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtHex.Font = new Font(FontFamily.GenericMonospace, 9F);
            this.txtHex.Location = new Point(12, 36);
            this.txtHex.Multiline = true;
            this.txtHex.Name = "txtHex";
            this.txtHex.ReadOnly = true;
            this.txtHex.ScrollBars = ScrollBars.Both;
            this.txtHex.Size = new Size(700, 380);
            this.txtHex.WordWrap = false;
            // 
            // cmdOpen
            // 
            this.cmdOpen.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdOpen.Location = new Point(556, 424);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new Size(75, 25);
            this.cmdOpen.Text = "Open";
            this.cmdOpen.Click += new EventHandler(this.cmdOpen_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdClose.Location = new Point(637, 424);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(75, 25);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            // 
            // HexView
            // 
            this.ClientSize = new Size(724, 461);
            this.Controls.Add(this.lbFile);
            this.Controls.Add(this.txtHex);
            this.Controls.Add(this.cmdOpen);
            this.Controls.Add(this.cmdClose);
            this.Name = "HexView";
            this.Text = "MARC Spy (Hex View)";
            this.ResumeLayout(false);
        }
    }
}
