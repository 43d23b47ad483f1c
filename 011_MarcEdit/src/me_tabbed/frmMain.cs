using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace me_tabbed
{
    /// <summary>
    /// The delimited text translator: turns a delimited text or Excel file into MARC records by a
    /// table of column-to-field mappings, with the leader and 008 (100 for UNIMARC) set through
    /// the LDR/008 dialog. The records are written as mnemonic text, or compiled to MARC when the
    /// save file ends in .mrc. bStandAlone: started as the program itself rather than from the editor.
    /// </summary>
    public class frmMain : Form
    {
        /// <summary>Set by the LDR/008 dialog: the 008 (or UNIMARC 100) in mnemonic form, the "LDR  ..." line, and the format.</summary>
        internal string con_008 = "";
        internal string LDR = "";
        internal bool b_unimarc = false;

        private bool bStandAlone;

        private Label label1, label2, label3, label4;
        private TextBox txtSource, txtDest, txtQualifier;
        private ComboBox cmbDelimiter;
        private CheckBox ckHeader, ckSort;
        private Button cmdSource, cmdDest, cmdLDR, cmdProcess, cmdClose;
        private DataGridView dgMappings;

        public frmMain(bool bStandAlone)
        {
            this.bStandAlone = bStandAlone;
            cglobal.gfrmMain = this;
            cglobal.mglobal = new mglobal();
            cglobal.cxmlini = new MarcEdit.cxmlini();
            cglobal.objDoc = MarcEdit.cglobal.objDoc;
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this, false);
        }

        private void cmdSource_Click(object sender, EventArgs e)
        {
            string s = cglobal.mglobal.OpenFile("", mglobal.T_FILTER, ".txt", "Source File");
            if (!string.IsNullOrEmpty(s)) txtSource.Text = s;
        }

        private void cmdDest_Click(object sender, EventArgs e)
        {
            string s = cglobal.mglobal.SaveFile("", "MARC Text File (*.mrk)|*.mrk|MARC Files (*.mrc)|*.mrc|All Files (*.*)|*.*", ".mrk", "Save File");
            if (!string.IsNullOrEmpty(s)) txtDest.Text = s;
        }

        private void cmdLDR_Click(object sender, EventArgs e)
        {
            frmldr f = new frmldr();
            f.objParent = this;
            if (LDR.Length > 5) f.txt_LDR.Text = LDR.Substring(5);
            f.txt_008.Text = con_008;
            f.ShowDialog(this);
        }

        /// <summary>The source's rows as tab-delimited lines: Excel sheets through NPOI, text split on the chosen delimiter.</summary>
        private List<string> ReadRows(string sSource, string qualifier)
        {
            List<string> rows = new List<string>();
            string ext = Path.GetExtension(sSource).ToLower();
            if (ext == ".xls" || ext == ".xlsx")
            {
                using (FileStream fs = new FileStream(sSource, FileMode.Open, FileAccess.Read))
                {
                    NPOI.SS.UserModel.IWorkbook wb = NPOI.SS.UserModel.WorkbookFactory.Create(fs);
                    NPOI.SS.UserModel.ISheet sheet = wb.GetSheetAt(0);
                    for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                    {
                        NPOI.SS.UserModel.IRow row = sheet.GetRow(r);
                        if (row == null) continue;
                        string[] cells = new string[Math.Max((int)row.LastCellNum, 0)];
                        for (int c = 0; c < cells.Length; c++)
                            cells[c] = row.GetCell(c).GetFormattedCellValue().Replace('\t', ' ');
                        rows.Add(string.Join("\t", cells));
                    }
                }
                return rows;
            }

            char delimiter = Delimiter();
            foreach (string line in File.ReadAllLines(sSource, Encoding.UTF8))
            {
                if (delimiter == '\t' || qualifier.Length == 0)
                {
                    rows.Add(delimiter == '\t' ? line : line.Replace('\t', ' ').Replace(delimiter, '\t'));
                    continue;
                }
                // Delimiters inside qualified text stay in the value; the qualifier itself is kept
                // so the translator can strip it.
                StringBuilder sb = new StringBuilder();
                bool quoted = false;
                foreach (char ch in line)
                {
                    if (ch == qualifier[0]) quoted = !quoted;
                    if (ch == '\t') sb.Append(' ');
                    else if (ch == delimiter && !quoted) sb.Append('\t');
                    else sb.Append(ch);
                }
                rows.Add(sb.ToString());
            }
            return rows;
        }

        private char Delimiter()
        {
            switch (cmbDelimiter.SelectedIndex)
            {
                case 1: return ',';
                case 2: return ';';
                case 3: return '|';
                default: return '\t';
            }
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            if (!File.Exists(txtSource.Text) || txtDest.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Please select a source file and a save file.");
                return;
            }

            List<meparsemarkup.delimitedText.T_Fields> rules = new List<meparsemarkup.delimitedText.T_Fields>();
            foreach (DataGridViewRow row in dgMappings.Rows)
            {
                if (row.IsNewRow) continue;
                string field = Convert.ToString(row.Cells[1].Value).Trim();
                int column;
                if (field.TrimStart('*').Length < 3 || !int.TryParse(Convert.ToString(row.Cells[0].Value), out column)) continue;
                string ind = Convert.ToString(row.Cells[2].Value).Replace(' ', '\\');
                rules.Add(new meparsemarkup.delimitedText.T_Fields
                {
                    // Columns are numbered from 1 in the table.
                    lng_Tab = column - 1,
                    str_MARC_Field = field,
                    str_Indicators = ind.Length == 0 && string.CompareOrdinal(field.TrimStart('*').Substring(0, 3), "010") >= 0 ? "\\\\" : ind,
                    str_Punc = Convert.ToString(row.Cells[3].Value),
                    lng_Constant = 0,
                    lng_Repeatable = Convert.ToBoolean(row.Cells[4].Value) ? 1 : 0
                });
            }
            if (rules.Count == 0)
            {
                cglobal.mglobal.RaiseMessage("Please map at least one column to a MARC field.");
                return;
            }
            if (LDR.Length > 5)
                rules.Add(new meparsemarkup.delimitedText.T_Fields { str_MARC_Field = "LDR" + LDR.Substring(5), lng_Constant = 1 });
            if (con_008.Length > 0)
                rules.Add(b_unimarc
                    ? new meparsemarkup.delimitedText.T_Fields { str_MARC_Field = "100$a" + con_008, str_Indicators = "\\\\", lng_Constant = 1 }
                    : new meparsemarkup.delimitedText.T_Fields { str_MARC_Field = "008" + con_008, lng_Constant = 1 });

            string tabbed = Path.GetTempFileName();
            List<string> lines = ReadRows(txtSource.Text, txtQualifier.Text);
            if (ckHeader.Checked && lines.Count > 0) lines.RemoveAt(0);
            File.WriteAllLines(tabbed, lines, new UTF8Encoding(false));

            string dest = txtDest.Text;
            bool toMARC = dest.ToLower().EndsWith(".mrc");
            string mnemonic = toMARC ? Path.GetTempFileName() : dest;
            var translator = new meparsemarkup.delimitedText();
            translator.TextQualifier = txtQualifier.Text;
            bool ok = translator.processFile2MARC(tabbed, mnemonic, rules.ToArray(), null, ckSort.Checked);
            File.Delete(tabbed);
            if (!ok)
            {
                cglobal.mglobal.RaiseError(translator.LastError);
                return;
            }
            if (toMARC)
            {
                int status = 0;
                new mengine60.mengine60().ReadMnemonic(ref mnemonic, ref dest, ref status);
                File.Delete(mnemonic);
            }
            cglobal.mglobal.RaiseMessage(lines.Count.ToString() + " rows have been translated to " + dest + ".");
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label(); this.label2 = new Label(); this.label3 = new Label(); this.label4 = new Label();
            this.txtSource = new TextBox(); this.txtDest = new TextBox(); this.txtQualifier = new TextBox();
            this.cmbDelimiter = new ComboBox();
            this.ckHeader = new CheckBox(); this.ckSort = new CheckBox();
            this.cmdSource = new Button(); this.cmdDest = new Button(); this.cmdLDR = new Button();
            this.cmdProcess = new Button(); this.cmdClose = new Button();
            this.dgMappings = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgMappings)).BeginInit();
            this.SuspendLayout();
            this.label1.Location = new Point(12, 15); this.label1.Size = new Size(90, 20); this.label1.Text = "Source File:";
            this.txtSource.Location = new Point(105, 12); this.txtSource.Size = new Size(400, 22); this.txtSource.Name = "txtSource";
            this.cmdSource.Location = new Point(510, 11); this.cmdSource.Size = new Size(30, 24); this.cmdSource.Text = "...";
            this.cmdSource.Click += new EventHandler(this.cmdSource_Click);
            this.label2.Location = new Point(12, 45); this.label2.Size = new Size(90, 20); this.label2.Text = "Save File:";
            this.txtDest.Location = new Point(105, 42); this.txtDest.Size = new Size(400, 22); this.txtDest.Name = "txtDest";
            this.cmdDest.Location = new Point(510, 41); this.cmdDest.Size = new Size(30, 24); this.cmdDest.Text = "...";
            this.cmdDest.Click += new EventHandler(this.cmdDest_Click);
            this.label3.Location = new Point(12, 75); this.label3.Size = new Size(90, 20); this.label3.Text = "Delimiter:";
            this.cmbDelimiter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDelimiter.Items.AddRange(new object[] { "Tab", "Comma", "Semicolon", "Pipe" });
            this.cmbDelimiter.SelectedIndex = 0;
            this.cmbDelimiter.Location = new Point(105, 72); this.cmbDelimiter.Size = new Size(110, 22); this.cmbDelimiter.Name = "cmbDelimiter";
            this.label4.Location = new Point(225, 75); this.label4.Size = new Size(90, 20); this.label4.Text = "Qualifier:";
            this.txtQualifier.Location = new Point(315, 72); this.txtQualifier.Size = new Size(30, 22); this.txtQualifier.Text = "\""; this.txtQualifier.Name = "txtQualifier";
            this.ckHeader.Location = new Point(360, 73); this.ckHeader.Size = new Size(180, 20); this.ckHeader.Text = "First row is a header";
            this.dgMappings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgMappings.Location = new Point(12, 102); this.dgMappings.Size = new Size(528, 220); this.dgMappings.Name = "dgMappings";
            this.dgMappings.Columns.Add("colColumn", "Column");
            this.dgMappings.Columns.Add("colField", "MARC Field (245$a)");
            this.dgMappings.Columns.Add("colIndicators", "Indicators");
            this.dgMappings.Columns.Add("colPunctuation", "Punctuation");
            this.dgMappings.Columns.Add(new DataGridViewCheckBoxColumn { Name = "colRepeatable", HeaderText = "Repeat subfield" });
            this.ckSort.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ckSort.Location = new Point(12, 333); this.ckSort.Size = new Size(150, 20); this.ckSort.Text = "Sort fields by tag"; this.ckSort.Checked = true;
            this.cmdLDR.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdLDR.Location = new Point(303, 330); this.cmdLDR.Size = new Size(75, 25); this.cmdLDR.Text = "LDR/008";
            this.cmdLDR.Click += new EventHandler(this.cmdLDR_Click);
            this.cmdProcess.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdProcess.Location = new Point(384, 330); this.cmdProcess.Size = new Size(75, 25); this.cmdProcess.Text = "Process";
            this.cmdProcess.Click += new EventHandler(this.cmdProcess_Click);
            this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdClose.Location = new Point(465, 330); this.cmdClose.Size = new Size(75, 25); this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.ClientSize = new Size(552, 367);
            this.Controls.AddRange(new Control[] { this.label1, this.txtSource, this.cmdSource, this.label2, this.txtDest, this.cmdDest,
                this.label3, this.cmbDelimiter, this.label4, this.txtQualifier, this.ckHeader, this.dgMappings, this.ckSort,
                this.cmdLDR, this.cmdProcess, this.cmdClose });
            this.Name = "frmMain";
            this.Text = "Delimited Text Translator";
            this.Load += new EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgMappings)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
