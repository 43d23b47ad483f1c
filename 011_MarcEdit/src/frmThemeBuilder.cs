using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace MarcEdit
{
    /// <summary>
    /// Builds a theme file in the theme folder: a name, the colors cglobal.LoadTheme reads
    /// (global, marceditor, menu and link overrides, as #RRGGBB) and the link underline behavior.
    /// </summary>
    public class frmThemeBuilder : Form
    {
        /// <summary>The theme file's element paths below /theme, in the order shown.</summary>
        private static readonly string[] COLOR_PATHS = {
            "global/font_color", "global/background_color", "global/highlight_color", "global/group_color",
            "marceditor/font_color", "marceditor/background_color",
            "overrides/menus/font_color", "overrides/menus/background_color",
            "overrides/links/font_color", "overrides/links/visited_font_color" };

        private Label lbName, lbBehavior;
        private TextBox txtName;
        /// <summary>
        /// txtColors[i] holds the value for COLOR_PATHS[i]; the two keep the same order.
        /// </summary>
        private TextBox[] txtColors;
        private ComboBox cmbBehavior;
        private Button cmdSave, cmdClose;

        public frmThemeBuilder()
        {
            InitializeComponent();
        }

        private void cmdPick_Click(object sender, EventArgs e)
        {
            TextBox target = (TextBox)((Button)sender).Tag;
            using (ColorDialog dlg = new ColorDialog())
            {
                // Text that can't be read as a color is ignored and the dialog opens on its
                // default.
                try { if (target.Text.Length > 0) dlg.Color = ColorTranslator.FromHtml(target.Text); } catch { }
                // Written as uppercase hex, e.g. R 255, G 128, B 0 gives "#FF8000".
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    target.Text = "#" + dlg.Color.R.ToString("X2") + dlg.Color.G.ToString("X2") + dlg.Color.B.ToString("X2");
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name.Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Please give the theme a name.");
                return;
            }

            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("theme");
            doc.AppendChild(root);
            root.AppendChild(doc.CreateElement("name")).InnerText = name;
            for (int i = 0; i < COLOR_PATHS.Length; i++)
            {
                // Blank boxes leave their element out; any other text is written as typed.
                if (txtColors[i].Text.Trim().Length > 0)
                    Element(doc, COLOR_PATHS[i]).InnerText = txtColors[i].Text.Trim();
            }
            // With no behavior chosen the element is left out.
            if (cmbBehavior.SelectedIndex > -1)
                Element(doc, "overrides/links/behavior").InnerText = cmbBehavior.SelectedItem.ToString();

            // Characters not allowed in file names are dropped, e.g. "My:Theme" saves as
            // MyTheme.xml; a theme file of that name is replaced.
            string file = Path.Combine(cglobal.mglobal.ThemeDataPath(), string.Concat(name.Split(Path.GetInvalidFileNameChars())) + ".xml");
            using (XmlTextWriter w = new XmlTextWriter(file, new UTF8Encoding(false)) { Formatting = Formatting.Indented })
                doc.Save(w);
            this.Close();
        }

        /// <summary>The element at path below the root, made along with any missing parents.</summary>
        private static XmlElement Element(XmlDocument doc, string path)
        {
            XmlElement node = doc.DocumentElement;
            foreach (string part in path.Split('/'))
            {
                // node[part] finds an existing child first, so paths with a common prefix share
                // parents, e.g. both links colors sit under one overrides/links.
                XmlElement child = node[part];
                if (child == null) child = (XmlElement)node.AppendChild(doc.CreateElement(part));
                node = child;
            }
            return node;
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lbName = new Label();
            this.txtName = new TextBox();
            this.lbBehavior = new Label();
            this.cmbBehavior = new ComboBox();
            this.cmdSave = new Button();
            this.cmdClose = new Button();
            this.txtColors = new TextBox[COLOR_PATHS.Length];
            this.SuspendLayout();
            this.lbName.Location = new Point(12, 15); this.lbName.Size = new Size(200, 20); this.lbName.Text = "Theme name:";
            this.txtName.Location = new Point(220, 12); this.txtName.Size = new Size(150, 22); this.txtName.Name = "txtName";
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.txtName);
            int y = 42;
            for (int i = 0; i < COLOR_PATHS.Length; i++, y += 28)
            {
                Label lb = new Label { Location = new Point(12, y + 3), Size = new Size(200, 20), Text = COLOR_PATHS[i].Replace("overrides/", "").Replace('/', ' ').Replace('_', ' ') };
                this.txtColors[i] = new TextBox { Location = new Point(220, y), Size = new Size(110, 22), Name = "txt" + i };
                Button pick = new Button { Location = new Point(336, y - 1), Size = new Size(34, 24), Text = "...", Tag = this.txtColors[i] };
                pick.Click += new EventHandler(this.cmdPick_Click);
                this.Controls.Add(lb);
                this.Controls.Add(this.txtColors[i]);
                this.Controls.Add(pick);
            }
            this.lbBehavior.Location = new Point(12, y + 3); this.lbBehavior.Size = new Size(200, 20); this.lbBehavior.Text = "link underline";
            this.cmbBehavior.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBehavior.Items.AddRange(new object[] { "always", "hover", "none" });
            this.cmbBehavior.Location = new Point(220, y); this.cmbBehavior.Size = new Size(150, 22); this.cmbBehavior.Name = "cmbBehavior";
            this.cmdSave.Location = new Point(214, y + 36); this.cmdSave.Size = new Size(75, 25); this.cmdSave.Text = "Save";
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            this.cmdClose.Location = new Point(295, y + 36); this.cmdClose.Size = new Size(75, 25); this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.Controls.AddRange(new Control[] { this.lbBehavior, this.cmbBehavior, this.cmdSave, this.cmdClose });
            this.ClientSize = new Size(382, y + 73);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmThemeBuilder";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Theme Builder";
            this.ResumeLayout(false);
        }
    }
}
