using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Shows the changes a preview run would make. The report file is the edit library's change
    /// log: one "record&lt;TAB&gt;action&lt;TAB&gt;before&lt;TAB&gt;after" line per change.
    /// </summary>
    public class frmPreviewReport : Form
    {
        private DataGridView dgvPreview;
        private Label lbCount;

        public frmPreviewReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the grid from the report file, skipping its first startLine lines; count is the
        /// number of changes the run reported.
        /// </summary>
        public void LoadGrid(string file, int count, int startLine)
        {
            dgvPreview.Rows.Clear();
            lbCount.Text = count.ToString() + " changes";
            // A missing file leaves the grid empty, but the count label is still set.
            if (!File.Exists(file)) return;
            int n = 0;
            dgvPreview.SuspendLayout();
            foreach (string line in File.ReadLines(file, new UTF8Encoding(false)))
            {
                if (n++ < startLine || line.Length == 0) continue;
                string[] parts = line.Split('\t');
                var row = new object[4];
                // Short lines are padded with "" and fields after the fourth are dropped.
                for (int i = 0; i < 4; i++)
                    row[i] = i < parts.Length ? parts[i] : "";
                dgvPreview.Rows.Add(row);
            }
            dgvPreview.ResumeLayout();
        }

        private void InitializeComponent()
        {
            this.dgvPreview = new DataGridView();
            this.lbCount = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreview)).BeginInit();
            this.SuspendLayout();
            this.dgvPreview.AllowUserToAddRows = false;
            this.dgvPreview.AllowUserToDeleteRows = false;
            this.dgvPreview.ReadOnly = true;
            this.dgvPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvPreview.Location = new Point(12, 12);
            this.dgvPreview.Name = "dgvPreview";
            this.dgvPreview.Size = new Size(760, 400);
            this.dgvPreview.Columns.Add("colRecord", "Record");
            this.dgvPreview.Columns.Add("colAction", "Action");
            this.dgvPreview.Columns.Add("colBefore", "Original");
            this.dgvPreview.Columns.Add("colAfter", "Modified");
            this.dgvPreview.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvPreview.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.lbCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lbCount.Location = new Point(12, 420);
            this.lbCount.Size = new Size(300, 20);
            this.ClientSize = new Size(784, 446);
            this.Controls.Add(this.dgvPreview);
            this.Controls.Add(this.lbCount);
            this.Name = "frmPreviewReport";
            this.Text = "Preview Results";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreview)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
