using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace cluster_api
{
    /// <summary>
    /// Indexes the fields of a mnemonic (.mrk) file in a SQLite database and reads them back grouped by heading,
    /// each with its number of occurrences and the records (numbered from 1) that hold it.
    /// </summary>
    public class clsqlite
    {
        /// <summary>Field$subfield whose text is kept as each record's title.</summary>
        public string TitleTag = "245$a";
        /// <summary>Path of the SQLite database file.</summary>
        public string global_connection_string = "";
        /// <summary>
        /// Reset at the start of each call. It is empty after success and holds the exception
        /// message otherwise; no exception leaves these methods.
        /// </summary>
        public string LastError = "";

        private SqliteConnection Open()
        {
            // global_connection_string is only the database file path; the rest of the connection
            // string is added here.
            var conn = new SqliteConnection("Data Source=" + global_connection_string + ";Version=3");
            conn.Open();
            return conn;
        }

        private static SqliteCommand Command(SqliteConnection conn, string sql)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            return cmd;
        }

        /// <summary>Indexes the data fields whose tags are in sFields ("all": every data field) of the file sSource.</summary>
        public void DoSQLite(string sSource, string[] sFields)
        {
            LastError = "";
            try
            {
                var tags = new HashSet<string>();
                foreach (string f in sFields) tags.Add(f.Trim());
                bool all = tags.Contains("all");
                // TitleTag is read as "TTT$c": the tag is characters 0-2 and the code is character
                // 4. Without a code, 'a' is used. Fewer than three characters fails and lands in
                // LastError.
                string title_tag = TitleTag.Substring(0, 3);
                string title_code = TitleTag.Length > 4 ? TitleTag.Substring(4, 1) : "a";

                using (var conn = Open())
                {
                    // Every call rebuilds both tables, so the previous index is lost. This runs
                    // outside the transaction, so after a later failure the tables exist but stay
                    // empty.
                    Command(conn, "DROP TABLE IF EXISTS headings; DROP TABLE IF EXISTS records; " +
                        "CREATE TABLE headings (rec_id INTEGER, tag TEXT, heading TEXT); " +
                        "CREATE TABLE records (rec_id INTEGER PRIMARY KEY, title TEXT);").ExecuteNonQuery();
                    // All inserts run in one transaction. If anything fails before Commit,
                    // disposing the transaction rolls back every row.
                    using (var tx = conn.BeginTransaction())
                    using (var ins = Command(conn, "INSERT INTO headings (rec_id, tag, heading) VALUES (@id, @tag, @heading)"))
                    using (var rec = Command(conn, "INSERT INTO records (rec_id, title) VALUES (@id, @title)"))
                    using (var sr = new StreamReader(sSource, Encoding.UTF8, true))
                    {
                        // Record ids count from 1 in file order and match the record numbers shown
                        // to the user.
                        int rec_id = 1;
                        bool in_record = false;
                        string title = "";
                        string line;
                        while (true)
                        {
                            line = sr.ReadLine();
                            if (line == null || line.Trim().Length == 0)
                            {
                                // A blank line (or the end of the file) closes the record.
                                if (in_record)
                                {
                                    rec.Parameters.Clear();
                                    rec.Parameters.AddWithValue("@id", rec_id);
                                    rec.Parameters.AddWithValue("@title", title);
                                    rec.ExecuteNonQuery();
                                    rec_id++;
                                    in_record = false;
                                    title = "";
                                }
                                if (line == null) break;
                                continue;
                            }
                            // Any non-blank line opens a record, including the leader and control
                            // fields. A record with no data field therefore still gets a records
                            // row, with an empty title.
                            in_record = true;
                            // Data fields only: "=TTT  II$a...". The heading is the text after the indicators.
                            if (line.Length <= 8 || !line.StartsWith("=") || line.StartsWith("=LDR") || line.StartsWith("=00")) continue;
                            string tag = line.Substring(1, 3);
                            // The heading keeps its subfield codes. "=650  \0$aX$xY" is stored as
                            // "$aX$xY".
                            string heading = line.Substring(8);
                            if (tag == title_tag && title.Length == 0)
                            {
                                // The title is the text of the first matching subfield in the
                                // first title-tag field, up to the next '$'. It is taken even when
                                // the title tag is not among the indexed tags.
                                int p = heading.IndexOf("$" + title_code);
                                if (p > -1)
                                {
                                    int e = heading.IndexOf('$', p + 2);
                                    title = e > -1 ? heading.Substring(p + 2, e - p - 2) : heading.Substring(p + 2);
                                }
                            }
                            if (!all && !tags.Contains(tag)) continue;
                            ins.Parameters.Clear();
                            ins.Parameters.AddWithValue("@id", rec_id);
                            ins.Parameters.AddWithValue("@tag", tag);
                            ins.Parameters.AddWithValue("@heading", heading);
                            ins.ExecuteNonQuery();
                        }
                        tx.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                // The transaction was never committed, so no heading or record row from this file
                // remains.
                LastError = ex.Message;
            }
        }

        /// <summary>
        /// Rows "heading\tcount\trecord ids" for the headings of the given tags, sorted by heading so that
        /// near-identical headings come next to each other.
        /// </summary>
        public string[] DoSQLiteQuery(string[] sTags)
        {
            LastError = "";
            var rows = new List<string>();
            try
            {
                using (var conn = Open())
                using (var cmd = conn.CreateCommand())
                {
                    // Each tag is passed as its own parameter @t0, @t1 and so on.
                    var names = new List<string>();
                    for (int i = 0; i < sTags.Length; i++)
                    {
                        names.Add("@t" + i);
                        cmd.Parameters.AddWithValue("@t" + i, sTags[i].Trim());
                    }
                    // GROUP BY matches headings exactly, so case variants stay separate rows.
                    // Sorting NOCASE first puts them next to each other, and the second key fixes
                    // their order. COUNT(*) counts occurrences, while the DISTINCT ids list each
                    // record once. A heading held twice in record 1 and once in record 4 gives
                    // "heading\t3\t1,4".
                    cmd.CommandText = "SELECT heading, COUNT(*), group_concat(DISTINCT rec_id) FROM headings WHERE tag IN (" +
                        string.Join(",", names) + ") GROUP BY heading ORDER BY heading COLLATE NOCASE, heading";
                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            rows.Add(r.GetString(0) + "\t" + r.GetInt64(1) + "\t" + r.GetValue(2).ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
            }
            return rows.ToArray();
        }
    }
}
