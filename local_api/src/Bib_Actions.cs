using System.Collections;
using System.IO;
using Mono.Data.Sqlite;

namespace local_api
{
    /// <summary>
    /// The "local" ILS: a SQLite database file holding bibliographic records (mnemonic text) and the authority
    /// headings that headings validation saves.
    /// </summary>
    public class Bib_Actions
    {
        /// <summary>Path of the database file.</summary>
        public string Database_Host { get; set; } = "";

        private static SqliteConnection Open(string db)
        {
            var conn = new SqliteConnection("Data Source=" + db + ";Version=3");
            conn.Open();
            return conn;
        }

        /// <summary>Creates the database file with its tables, then runs sql (when given) on it.</summary>
        public bool CreateDatabase(string db, string sql)
        {
            if (!File.Exists(db)) SqliteConnection.CreateFile(db);
            using (var conn = Open(db))
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "CREATE TABLE IF NOT EXISTS Bib_db (id INTEGER PRIMARY KEY AUTOINCREMENT, control_number TEXT, record TEXT); " +
                    "CREATE TABLE IF NOT EXISTS Authority_db (id INTEGER PRIMARY KEY AUTOINCREMENT, vocab_index TEXT, display_text TEXT, normalize_text TEXT, uris TEXT);" +
                    (string.IsNullOrEmpty(sql) ? "" : sql);
                cmd.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>Runs sql on the database with the parameters (name without "@" -> value).</summary>
        public bool UpdateSQL(string db, string sql, Hashtable parameters)
        {
            using (var conn = Open(db))
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                foreach (DictionaryEntry p in parameters)
                    cmd.Parameters.AddWithValue("@" + p.Key, p.Value);
                cmd.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Stores a mnemonic record in the database at Database_Host: replaces record id, or when id is "" the record
        /// with the same control number; otherwise adds it, unless replace_only.
        /// </summary>
        public bool UpdateRecord(string record, string id, bool replace_only, string control_number)
        {
            if (!File.Exists(Database_Host)) CreateDatabase(Database_Host, "");
            using (var conn = Open(Database_Host))
            using (var cmd = conn.CreateCommand())
            {
                cmd.Parameters.AddWithValue("@id", id);
                cmd.Parameters.AddWithValue("@control_number", control_number);
                cmd.Parameters.AddWithValue("@record", record);
                cmd.CommandText = id != ""
                    ? "UPDATE Bib_db SET record = @record, control_number = @control_number WHERE id = @id"
                    : "UPDATE Bib_db SET record = @record WHERE control_number = @control_number";
                if (cmd.ExecuteNonQuery() > 0) return true;
                if (replace_only) return false;
                cmd.CommandText = id != ""
                    ? "INSERT INTO Bib_db (id, control_number, record) VALUES (@id, @control_number, @record)"
                    : "INSERT INTO Bib_db (control_number, record) VALUES (@control_number, @record)";
                return cmd.ExecuteNonQuery() > 0;
            }
        }
    }
}
