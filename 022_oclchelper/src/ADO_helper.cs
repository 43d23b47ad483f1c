/*
 * Opens an ODBC connection to an Access database file and runs queries and non-query commands over
 * it, showing errors in message boxes. Connect stores the opened connection in the shared static
 * dbconnect and returns it. The other methods take a connection as a parameter, and Close closes
 * it and releases the ODBC pool. Select returns a live data reader, so the connection must stay
 * open until that reader is finished. The string overload of Update wraps the text in a command
 * and passes it to the command overload, which reports failure as false instead of throwing.
 */
using System;
using System.Linq;
using System.Data.Odbc;
using System.Windows.Forms;


namespace oclc_helper
{
    class ADO_Helper
    {
        /// <summary>
        /// Shared by all instances; each Connect call replaces it, and a non-ODBC failure in
        /// Connect sets it to null.
        /// </summary>
        internal static OdbcConnection dbconnect;

        private const string DB_CONN_STRING = "Driver={Microsoft Access Driver (*.mdb)}; DBQ={filepath}";

        public ADO_Helper() { }

        public OdbcConnection Connect(string db)
        {
            // An ODBC error is shown and rethrown to the caller, while any other error is shown
            // and yields null, so callers must handle both outcomes.
            try
            {
                OdbcConnectionStringBuilder builder = new OdbcConnectionStringBuilder();
                // This driver name covers both .mdb and .accdb files.
                builder.Driver = "Microsoft Access Driver (*.mdb, *.accdb)";
                builder.Add("Dbq", db);
                // If the first open fails for any reason, pooled connections are released and the
                // open is tried once more; a second failure goes to the outer handlers.
                try { dbconnect = new OdbcConnection(builder.ConnectionString); dbconnect.Open(); }
                catch
                {
                    OdbcConnection.ReleaseObjectPool();
                    dbconnect = new OdbcConnection(builder.ConnectionString); dbconnect.Open();
                }
                return dbconnect;
            }
            catch (OdbcException oe) { MessageBox.Show(oe.ToString()); OdbcConnection.ReleaseObjectPool(); throw oe; }
            catch (Exception ex) { MessageBox.Show(ex.ToString()); dbconnect = null; OdbcConnection.ReleaseObjectPool(); return dbconnect; }
        }

        public OdbcDataReader Select(OdbcConnection dbconnect, string query)
        {
            try
            {
                OdbcCommand cmd = new OdbcCommand(query, dbconnect);
                // The reader is bound to the open connection, and the caller is responsible for
                // closing it.
                return cmd.ExecuteReader();
            }
            catch (OdbcException oe) { throw oe; }
            catch (Exception ex) { throw ex; }
        }

        public bool Update(OdbcConnection dbconnect, OdbcCommand cmd)
        {
            try
            {
                cmd.Prepare();
                cmd.ExecuteNonQuery();
                // True only when execution raised no exception; any error is shown together with
                // the command text and becomes false.
                return true;
            }
            catch (OdbcException oe) { MessageBox.Show("Query: " + cmd.CommandText + "\nError: " + oe.ToString()); return false; }
            catch (Exception ex) { MessageBox.Show("Query: " + cmd.CommandText + "\nError: " + ex.ToString()); return false; }
        }

        public bool Update(OdbcConnection dbconnect, string query)
        {
            try
            {
                OdbcCommand cmd = new OdbcCommand(query, dbconnect);
                // The command overload catches its own execution errors and returns false, so
                // those never reach the handlers here.
                return (Update(dbconnect, cmd));
            }
            catch (OdbcException oe) { MessageBox.Show("Query: " + query + "\nError: " + oe.ToString()); return false; }
            catch (Exception ex) { MessageBox.Show("Query: " + query + "\nError: " + ex.ToString()); return false; }
        }

        public void Close(OdbcConnection dbconnect)
        {
            dbconnect.Close();
            // Releasing the ODBC object pool after closing lets pooled handles to the database be
            // freed.
            OdbcConnection.ReleaseObjectPool();
        }

        public static string EscapeText(string textToEscape)
        {
            // Doubles single quotes and leaves backslashes as they are. For example, O'Brien\X becomes
            // O''Brien\X. A null argument throws here.
            if (textToEscape.Contains(@"\"))
                return textToEscape.Replace("'", "''");
            else
                return textToEscape.Replace("'", "''");
        }
    }
}
