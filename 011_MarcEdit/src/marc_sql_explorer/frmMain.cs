using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace marc_sql_explorer
{
    /// <summary>
    /// The MARC SQL explorer: loads MARC or mnemonic files into a MySQL table (marc_fields: one
    /// row per subfield, or per control field) on the server set in Options, and runs SQL queries
    /// over it. The MySQL client is the one registered with the system (MySql.Data.MySqlClient).
    /// </summary>
    public class frmMain : Form
    {
        private const string DATABASE = "marc_sql_explorer";
        private const string CREATE_TABLE = "CREATE TABLE IF NOT EXISTS marc_fields (record_id INT NOT NULL, field_order INT NOT NULL, " +
                                            "tag VARCHAR(3) NOT NULL, indicators VARCHAR(2), subfield VARCHAR(1), data TEXT)";

        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnuFile, mnuImport, mnuSaveResults, mnuOptions, mnuClose;
        private Label label1;
        private TextBox txtQuery;
        private Button cmdRun;
        private DataGridView dgResults;

        public frmMain()
        {
            InitializeComponent();
            cglobal.mglobal.SetFont(this);
        }

        private DbProviderFactory Factory()
        {
            return DbProviderFactories.GetFactory("MySql.Data.MySqlClient");
        }

        /// <summary>An open connection to the explorer's database, made on the server if missing.</summary>
        private DbConnection OpenConnection()
        {
            string host = "", user = "", password = "", encoding = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "mysqldb", "host", "localhost", ref host);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "mysqldb", "username", "root", ref user);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "mysqldb", "password", "", ref password);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "mysqldb", "encoding", "1", ref encoding);

            DbConnectionStringBuilder cs = new DbConnectionStringBuilder();
            cs["Server"] = host;
            cs["Uid"] = user;
            cs["Pwd"] = password;
            if (encoding != "0") cs["CharSet"] = "utf8mb4";

            DbConnection cn = Factory().CreateConnection();
            cn.ConnectionString = cs.ConnectionString;
            cn.Open();
            Execute(cn, "CREATE DATABASE IF NOT EXISTS " + DATABASE);
            cn.ChangeDatabase(DATABASE);
            Execute(cn, CREATE_TABLE);
            return cn;
        }

        private static void Execute(DbConnection cn, string sql)
        {
            using (DbCommand cmd = cn.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        private static DbParameter Parameter(DbCommand cmd, string name)
        {
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            cmd.Parameters.Add(p);
            return p;
        }

        private void mnuImport_Click(object sender, EventArgs e)
        {
            string sFile = cglobal.mglobal.OpenFile("", mglobal.A_FILTER, ".mrc", "Import File");
            if (string.IsNullOrEmpty(sFile)) return;

            string source = sFile;
            if (cglobal.mglobal.IsMARC(sFile))
            {
                string mnemonic = cglobal.mglobal.GenerateTempFile();
                int status = 0;
                new mengine60.mengine60().ReadMarc(ref source, ref mnemonic, ref status);
                source = mnemonic;
            }

            int records = 0, rows = 0;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                using (DbConnection cn = OpenConnection())
                using (DbCommand cmd = cn.CreateCommand())
                {
                    // New records are numbered after those already loaded.
                    cmd.CommandText = "SELECT COALESCE(MAX(record_id), 0) FROM marc_fields";
                    int recordId = Convert.ToInt32(cmd.ExecuteScalar());

                    cmd.CommandText = "INSERT INTO marc_fields (record_id, field_order, tag, indicators, subfield, data) VALUES (@rid, @ord, @tag, @ind, @sub, @data)";
                    DbParameter pRid = Parameter(cmd, "@rid"), pOrd = Parameter(cmd, "@ord"), pTag = Parameter(cmd, "@tag"),
                                pInd = Parameter(cmd, "@ind"), pSub = Parameter(cmd, "@sub"), pData = Parameter(cmd, "@data");
                    int order = 0;
                    bool inRecord = false;
                    foreach (string line in File.ReadLines(source, Encoding.UTF8))
                    {
                        if (line.Trim().Length == 0)
                        {
                            inRecord = false;
                            continue;
                        }
                        if (!line.StartsWith("=") || line.Length < 4) continue;
                        if (!inRecord)
                        {
                            inRecord = true;
                            recordId++;
                            records++;
                            order = 0;
                        }
                        order++;
                        string tag = line.Substring(1, 3);
                        string data = line.Length > 6 ? line.Substring(6) : "";
                        pRid.Value = recordId;
                        pOrd.Value = order;
                        pTag.Value = tag;
                        if (tag == "LDR" || string.CompareOrdinal(tag, "010") < 0)
                        {
                            pInd.Value = DBNull.Value;
                            pSub.Value = DBNull.Value;
                            pData.Value = data;
                            cmd.ExecuteNonQuery();
                            rows++;
                            continue;
                        }
                        pInd.Value = data.Length >= 2 ? data.Substring(0, 2) : data;
                        foreach (string sub in (data.Length > 2 ? data.Substring(2) : "").Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            pSub.Value = sub.Substring(0, 1);
                            pData.Value = sub.Substring(1);
                            cmd.ExecuteNonQuery();
                            rows++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                cglobal.mglobal.RaiseError(ex);
                return;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            frmResults r = new frmResults();
            r.txtResults.Text = "File: " + sFile + Environment.NewLine + "Records imported: " + records + Environment.NewLine + "Rows added: " + rows;
            r.ShowDialog(this);
        }

        private void cmdRun_Click(object sender, EventArgs e)
        {
            if (txtQuery.Text.Trim().Length == 0) return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                using (DbConnection cn = OpenConnection())
                using (DbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandText = txtQuery.Text;
                    DbDataAdapter da = Factory().CreateDataAdapter();
                    da.SelectCommand = cmd;
                    DataTable table = new DataTable();
                    da.Fill(table);
                    dgResults.DataSource = table;
                }
            }
            catch (Exception ex)
            {
                cglobal.mglobal.RaiseError(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void mnuSaveResults_Click(object sender, EventArgs e)
        {
            DataTable table = dgResults.DataSource as DataTable;
            if (table == null) return;
            string sFile = cglobal.mglobal.SaveFile("", mglobal.T_FILTER, ".txt", "Save Results");
            if (string.IsNullOrEmpty(sFile)) return;
            StringBuilder sb = new StringBuilder();
            List<string> cells = new List<string>();
            foreach (DataColumn c in table.Columns) cells.Add(c.ColumnName);
            sb.AppendLine(string.Join("\t", cells));
            foreach (DataRow row in table.Rows)
            {
                cells.Clear();
                foreach (object o in row.ItemArray) cells.Add(Convert.ToString(o));
                sb.AppendLine(string.Join("\t", cells));
            }
            File.WriteAllText(sFile, sb.ToString(), new UTF8Encoding(false));
        }

        private void mnuOptions_Click(object sender, EventArgs e)
        {
            new frmOptions().ShowDialog(this);
        }

        private void mnuClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach (string f in cglobal.TmpColl)
            {
                try { File.Delete(f); } catch { }
            }
            cglobal.TmpColl.Clear();
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.mnuFile = new ToolStripMenuItem();
            this.mnuImport = new ToolStripMenuItem();
            this.mnuSaveResults = new ToolStripMenuItem();
            this.mnuOptions = new ToolStripMenuItem();
            this.mnuClose = new ToolStripMenuItem();
            this.label1 = new Label();
            this.txtQuery = new TextBox();
            this.cmdRun = new Button();
            this.dgResults = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgResults)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            this.mnuFile.Text = "&File";
            this.mnuFile.DropDownItems.AddRange(new ToolStripItem[] { this.mnuImport, this.mnuSaveResults, this.mnuOptions, this.mnuClose });
            this.mnuImport.Text = "&Import MARC File...";
            this.mnuImport.Click += new EventHandler(this.mnuImport_Click);
            this.mnuSaveResults.Text = "&Save Results...";
            this.mnuSaveResults.Click += new EventHandler(this.mnuSaveResults_Click);
            this.mnuOptions.Text = "&Options...";
            this.mnuOptions.Click += new EventHandler(this.mnuOptions_Click);
            this.mnuClose.Text = "&Close";
            this.mnuClose.Click += new EventHandler(this.mnuClose_Click);
            this.menuStrip1.Items.Add(this.mnuFile);
            this.menuStrip1.Name = "menuStrip1";
            this.label1.Location = new Point(12, 32); this.label1.Size = new Size(400, 20);
            this.label1.Text = "SQL (table marc_fields: record_id, field_order, tag, indicators, subfield, data):";
            this.txtQuery.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtQuery.Location = new Point(12, 55); this.txtQuery.Size = new Size(600, 70); this.txtQuery.Name = "txtQuery";
            this.txtQuery.Multiline = true; this.txtQuery.ScrollBars = ScrollBars.Vertical;
            this.txtQuery.Text = "SELECT record_id, data FROM marc_fields WHERE tag = '245' AND subfield = 'a'";
            this.cmdRun.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmdRun.Location = new Point(537, 131); this.cmdRun.Size = new Size(75, 25); this.cmdRun.Text = "Run";
            this.cmdRun.Click += new EventHandler(this.cmdRun_Click);
            this.dgResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgResults.Location = new Point(12, 162); this.dgResults.Size = new Size(600, 280); this.dgResults.Name = "dgResults";
            this.dgResults.ReadOnly = true;
            this.ClientSize = new Size(624, 454);
            this.Controls.AddRange(new Control[] { this.label1, this.txtQuery, this.cmdRun, this.dgResults, this.menuStrip1 });
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.Text = "MARC SQL Explorer";
            this.FormClosed += new FormClosedEventHandler(this.frmMain_FormClosed);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
