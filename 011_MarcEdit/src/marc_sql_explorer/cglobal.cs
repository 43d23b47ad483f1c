using System.Collections.Generic;
using System.Xml;

namespace marc_sql_explorer
{
    /// <summary>
    /// The SQL explorer's shared objects, set up by submain.Main. It runs inside the editor's
    /// process, so the platform settings are the editor's.
    /// </summary>
    public static class cglobal
    {
        /// <summary>Temp files made while the explorer runs; removed when its window closes.</summary>
        public static List<string> TmpColl = new List<string>();
        public static mglobal mglobal;
        public static MarcEdit.cxmlini cxmlini;
        public static XmlDocument objDoc;
        public static frmMain gfrmMain;

        public static bool IsWindows
        {
            get { return MarcEdit.cglobal.IsWindows; }
        }

        public static string MonoPath
        {
            get { return MarcEdit.cglobal.MonoPath; }
        }
    }
}
