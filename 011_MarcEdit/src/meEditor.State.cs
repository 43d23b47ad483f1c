using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MarcEdit
{
    // The editor window's state fields that its pieces use.
    public partial class meEditor
    {
        private const int CHUNK_SIZE = 8256;

        /// <summary>
        /// Win32 LockWindowUpdate stops drawing in the given window until it is called again with
        /// IntPtr.Zero. Only one window can be locked at a time, so every lock needs a matching
        /// unlock.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool LockWindowUpdate(IntPtr hWndLock);

        // Preview of large files, task runs, silent loads
        internal bool IsPreview = false;
        internal bool LoadOverride = false;
        internal bool loadSilent = false;
        internal bool bTask = false;
        internal frmTaskEditor pTEditor;
        internal StreamWriter logfilehandle;
        private bool bRunLogging = false;
        private bool bdecision = false;
        private bool bShowLines = false;
        private bool _showMain = false;

        // Properties' backing fields
        private bool ptxt_change = false;
        private long pcurrentpage = 0;
        private long pMaxPage = 0;
        private long ptotalrecords = 0;
        private file_types pedit_stream;
        private FindReplace pFindReplace;

        // Status windows and task runs
        private frmStatus _pStatus;
        private frmStatus pObjStatus;
        private me_taskbroker.TaskManager _pTaskObject;
        private int _pTaskCount = 0;
        private int _pTaskSteps = 0;
        private int _pTaskSteps_Finished = 0;
        private int export_count = 0;
        private frmQueryLite objQ;
        private DateTime gBatStart;
        private DateTime gBatEnd;

        // Loading and editing
        private Hashtable records_keys;
        private bool gboolIsXML = false;
        private bool pbHasRight2Left = false;
        private long old_start_position = 0;
        private bool g_bDoHighlight = false;
        private int plastLine = 0;
        private bool wordMatched = false;
        private bool IsSelected = false;
        private bool TripleClickPossible = false;
        private Point? rightclickPoint;
        private ToolStripMenuItem private_place_holder;

        // Printing
        private StreamReader streamToPrint;
        private Font printFont;
        private string[] lines;
        private int linesPrinted = 0;
    }
}
