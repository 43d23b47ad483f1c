/*
 * Reads spreadsheet or database files through OleDb. ExcelConnect picks a provider string from the
 * file extension, stores the file name and opens the connection. ExcelRead then builds a SELECT
 * over one sheet (the set SheetName, or else the first worksheet from the schema) or runs given
 * SQL, and returns a reader on that same connection; ExcelClose closes it. ExcelConnect must come
 * first, since every read uses the stored connection and file name.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Data.Common;
using System.Collections;

namespace me_tabbed
{
    public class ExcelDb
    {
        private OleDbConnection pConn;
        private String pfilename = "";
        private String pSheet = "";

        public ExcelDb()
        {
        }

        public String SheetName
        {
            get
            {
                return pSheet;
            }
            set
            {
                pSheet = value;
            }
        }
        public OleDbConnection ExcelConnection
        {
            get
            {
                return pConn;
            }
            set
            {
                pConn = value;
            }
        }
        public void ExcelConnect(String filename)
        {
            String connection = "";
            pfilename = filename;
            // Checks run in order on the lower-cased name: "book.xlsx" does not end in "xls", so
            // it reaches the ACE branch. HDR=NO makes the first row read as data rather than as
            // column names.
            if (filename.ToLower().EndsWith("xls"))
            {
                connection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filename + ";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";
            }
            else if (filename.ToLower().EndsWith("xlsx"))
            {
                connection = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + filename + ";Extended Properties=\"Excel 12.0 Xml;HDR=NO;IMEX=1\"";
            }
            else if (filename.ToLower().EndsWith("accdb"))
            {
                connection = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + filename + ";Persist Security Info=False;";
            }
            else
            {
                // Any other extension is opened with Jet and no extended properties.
                connection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filename;
            }

            ExcelConnection = new OleDbConnection(connection);
            ExcelConnection.Open();
        }
        public void ExcelClose()
        {
            ExcelConnection.Close();
        }
        /// <summary>
        /// Keeps only table names ending in '$', the form the Excel providers give worksheets.
        /// Returns an empty array if none match, and null only when no schema table comes back.
        /// </summary>
        private String[] ReturnTables()
        {

            DataTable schemaTable = ExcelConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

            if (schemaTable != null)
            {

                ArrayList sheets = new ArrayList();

                //Get the list of tables
                for (int i = 0; i < schemaTable.Rows.Count; i++)
                {
                    String tbl = schemaTable.Rows[i]["TABLE_NAME"].ToString();
                    if (tbl.EndsWith("$"))
                    {
                        sheets.Add(tbl);
                    }
                }

                return (String[])sheets.ToArray(typeof(String));

            }

            return null;
        }
        public OleDbDataReader ExcelRead()
        {
            String[] tables;
            // A set SheetName is upper-cased and used alone; an empty one means the first
            // worksheet name from the schema.
            if (SheetName == "")
            {
                tables = ReturnTables();
            }
            else
            {
                tables = new String[1];
                tables[0] = SheetName.ToUpper();
            }

            if (tables == null)
            {
                throw new Exception("Unable to automatically determine Excel Worksheet names");
            }
            OleDbCommand cmd = null;

            // For .xls and .xlsx the name keeps its '$' (as in "Sheet1$"); for other files it is
            // trimmed to "Sheet1". Closing brackets are removed so the name stays inside the
            // bracketed identifier.
            if (pfilename.ToLower().EndsWith(".xls") || pfilename.ToLower().EndsWith(".xlsx"))
            {
                cmd = new OleDbCommand("SELECT * FROM [" + tables[0].Replace("]", "") + "]");
            }
            else
            {
                tables[0] = tables[0].TrimEnd("$".ToCharArray());
                cmd = new OleDbCommand("SELECT * FROM [" + tables[0].Replace("]", "") + "]");
            }

            cmd.Connection = ExcelConnection;
            return ExcelRead(cmd);
        }

        public OleDbDataReader ExcelRead(string sql)
        {
            OleDbCommand cmd = new OleDbCommand(sql);
            cmd.Connection = ExcelConnection;
            return ExcelRead(cmd);
        }
        /// <summary>
        /// The reader is bound to the open connection, so it has to be read before ExcelClose.
        /// </summary>
        public OleDbDataReader ExcelRead(OleDbCommand command)
        {
            return command.ExecuteReader(); 
        }
    }
}
