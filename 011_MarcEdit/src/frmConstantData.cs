using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Edits the constant data strings the editor pastes with Ctrl+F1..Ctrl+F10. They are kept in
    /// _constant.txt in the task folder, one "text&lt;TAB&gt;ctrl+fN" line each; saving reloads the
    /// editor's menu (objEditor.SetConstantData).
    /// </summary>
    public class frmConstantData : Form
    {
        internal meEditor objEditor = null;
        private readonly TextBox[] txtConstant = new TextBox[10];
        private Button cmdSave, cmdClose;

        private string DataFile { get { return cglobal.mglobal.TaskDataPath(false) + "_constant.txt"; } }

        public frmConstantData()
        {
            InitializeComponent();
            // With no file, all ten boxes stay empty.
            if (!File.Exists(DataFile)) return;
            foreach (string line in File.ReadAllLines(DataFile, Encoding.UTF8))
            {
                string[] cols = line.Split('\t');
                if (cols.Length < 2) continue;
                // The key is compared in lower case, so the "Ctrl+Fn" that saving writes reads
                // back. Lines without a tab, or with n outside 1..10, are skipped. A repeated key
                // keeps the last text.
                string key = cols[1].Trim().ToLower();
                int n;
                if (key.StartsWith("ctrl+f") && int.TryParse(key.Substring(6), out n) && n >= 1 && n <= 10)
                    txtConstant[n - 1].Text = cols[0];
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            var lines = new List<string>();
            for (int i = 0; i < 10; i++)
                if (txtConstant[i].Text.Length > 0)
                    lines.Add(txtConstant[i].Text.Replace("\t", " ") + "\tCtrl+F" + (i + 1));
            File.WriteAllLines(DataFile, lines, Encoding.UTF8);
            // The editor may have been closed while this window was open.
            if (objEditor != null && !objEditor.IsDisposed)
                objEditor.SetConstantData();
            this.Close();
        }

        private void InitializeComponent()
        {
            this.cmdSave = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            for (int i = 0; i < 10; i++)
            {
                this.Controls.Add(new Label { Text = "Ctrl+F" + (i + 1) + ":", Location = new Point(12, 15 + i * 28), Size = new Size(60, 20) });
                this.txtConstant[i] = new TextBox { Name = "txtConstant" + (i + 1), Location = new Point(75, 12 + i * 28), Size = new Size(480, 20) };
                this.Controls.Add(this.txtConstant[i]);
            }
            this.cmdSave.Location = new Point(399, 300);
            this.cmdSave.Size = new Size(75, 23);
            this.cmdSave.Text = "Save";
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            this.cmdClose.Location = new Point(480, 300);
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += (s, e) => this.Close();
            this.ClientSize = new Size(567, 335);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdClose);
            this.Name = "frmConstantData";
            this.Text = "Edit Constant Data";
            this.ResumeLayout(false);
        }
    }
}
