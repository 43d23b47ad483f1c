/*
 * Declares two nested data holders for the query form: a search-criterion struct with settable
 * properties, and a struct of public fields holding settings for one database connection. Neither
 * has any logic. Both are structs, so assignment copies them, and changing a copy leaves the
 * original unchanged.
 */
using System;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;

namespace MarcEdit
{
    public partial class frmQueryLite : Form
    {
        private struct Z3950CRITERIA
        {
            /// <summary>
            /// Private, so only code inside this struct can call it; other code gets the default
            /// value, with null strings and zero, and then sets the properties.
            /// </summary>
            private Z3950CRITERIA(string ssearchtype, string squery_string, int iconditional)
            {
                SearchType = ssearchtype;
                QueryString = squery_string;
                ConditionalType = iconditional;
            }

            public string SearchType { get; set; }
            public string QueryString { get; set; }
            public int ConditionalType { get; set; }
        }

        /// <summary>
        /// All fields are public and mutable; a default instance has every string null and every
        /// flag false.
        /// </summary>
        public struct Current_DB
        {
            public string id;
            public string Name;
            public string Host;
            public string Port;
            public string Database;
            public string Syntax;
            public string Username;
            public string Password;
            public string Type;
            public bool Persistant;
            public bool Threaded;
            public bool Pause;
            public bool Show;
            public string Structure;
            public string ElementSet;
            public string Search_Structure;
            public string Timeout;
            public string AddParams;
        }
    }
}
