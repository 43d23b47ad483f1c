using System;
using System.Data.Odbc;
using System.Text;
using System.Windows.Forms;

namespace oclc_helper
{
    /// <summary>
    /// Query window over an Access database (ODBC): looks up the rows of a table whose field equals a
    /// value and shows them tab-delimited in the debug window.
    /// </summary>
    public class frmQuery : Form
    {
        private TextBox txtDatabase;
        private Button cmdBrowse;
        private TextBox txtTable;
        private TextBox txtField;
        private TextBox txtValue;
        private Button cmdQuery;
        private Button cmdClose;

        public frmQuery()
        {
            InitializeComponent();
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Access Databases (*.mdb, *.accdb)|*.mdb;*.accdb|All Files (*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK) txtDatabase.Text = dlg.FileName;
        }

        private void cmdQuery_Click(object sender, EventArgs e)
        {
            ADO_Helper helper = new ADO_Helper();
            OdbcConnection conn = helper.Connect(txtDatabase.Text);
            // Nothing is queried when Connect returns null.
            if (conn == null) return;
            try
            {
                frmDebugWindow frm = new frmDebugWindow();
                frm.richTextBox1.Text = RunQuery(conn, txtTable.Text, txtField.Text, txtValue.Text);
                frm.Show();
            }
            finally
            {
                // The connection is closed even when the query or the window throws.
                helper.Close(conn);
            }
        }

        internal static string BuildQuery(string table, string field)
        {
            // Table and field names are bracket-quoted with "]" doubled, so "a]b" becomes
            // "[a]]b]". The value is never spliced in; it binds to "?".
            return "SELECT * FROM [" + table.Replace("]", "]]") + "] WHERE [" + field.Replace("]", "]]") + "] = ?";
        }

        internal static string RunQuery(OdbcConnection conn, string table, string field, string value)
        {
            StringBuilder sb = new StringBuilder();
            using (OdbcCommand cmd = new OdbcCommand(BuildQuery(table, field), conn))
            {
                // ODBC binds parameters by position to "?"; the name given here is not used.
                cmd.Parameters.AddWithValue("@value", value);
                using (OdbcDataReader reader = cmd.ExecuteReader())
                {
                    // A header row of column names comes first, then one tab-separated line per
                    // row.
                    for (int i = 0; i < reader.FieldCount; i++)
                        sb.Append((i > 0 ? "\t" : "") + reader.GetName(i));
                    sb.AppendLine();
                    while (reader.Read())
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                            sb.Append((i > 0 ? "\t" : "") + Convert.ToString(reader.GetValue(i)));
                        sb.AppendLine();
                    }
                }
            }
            return sb.ToString();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.txtDatabase = new TextBox();
            this.cmdBrowse = new Button();
            this.txtTable = new TextBox();
            this.txtField = new TextBox();
            this.txtValue = new TextBox();
            this.cmdQuery = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.txtDatabase.Location = new System.Drawing.Point(12, 12);
            this.txtDatabase.Size = new System.Drawing.Size(360, 23);
            this.cmdBrowse.Location = new System.Drawing.Point(380, 11);
            this.cmdBrowse.Size = new System.Drawing.Size(90, 25);
            this.cmdBrowse.Text = "Database...";
            this.cmdBrowse.Click += new EventHandler(this.cmdBrowse_Click);
            this.txtTable.Location = new System.Drawing.Point(12, 44);
            this.txtTable.Size = new System.Drawing.Size(148, 23);
            this.txtField.Location = new System.Drawing.Point(168, 44);
            this.txtField.Size = new System.Drawing.Size(148, 23);
            this.txtValue.Location = new System.Drawing.Point(324, 44);
            this.txtValue.Size = new System.Drawing.Size(146, 23);
            this.cmdQuery.Location = new System.Drawing.Point(284, 80);
            this.cmdQuery.Size = new System.Drawing.Size(90, 28);
            this.cmdQuery.Text = "Query";
            this.cmdQuery.Click += new EventHandler(this.cmdQuery_Click);
            this.cmdClose.Location = new System.Drawing.Point(380, 80);
            this.cmdClose.Size = new System.Drawing.Size(90, 28);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.ClientSize = new System.Drawing.Size(484, 120);
            this.Controls.AddRange(new Control[] { this.txtDatabase, this.cmdBrowse, this.txtTable, this.txtField, this.txtValue, this.cmdQuery, this.cmdClose });
            this.Text = "Database Query";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
