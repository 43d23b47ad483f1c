/*
 * Converts a chosen input file into another record format and reports the record count, the
 * elapsed time and any error text. The formats are MARC, mnemonic text, MARCXML, JSON, BIBFRAME
 * RDF, or a user-defined XSLT or profile function. The operation list holds nine fixed entries
 * followed by functions read from a tab-delimited list file, and the list index chooses the branch
 * taken in ExecuteProcess. Execute first checks the paths on the UI thread and unpacks a URL or
 * zip source into a temp folder. It then starts ExecuteProcess on a worker thread and polls the
 * output file's size to drive a status window's progress bar. Window position, encoding choices
 * and last-used folders are read from and written back to the XML settings file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using mengine60;
using meparsemarkup;

namespace MarcEdit;

/// <summary>
///     Summary description for MARCTools.
/// </summary>
public class frmTools : Form
{
    /// <summary>
    /// Functions from the list file in the order they were read. BuildList fills this list
    /// alongside sortedList.
    /// </summary>
    private ArrayList xmllist = new();

    /// <summary>
    /// Maps each user function's display name to its mglobal.xml_funct record. Keys stay sorted, so
    /// user functions appear alphabetically after the nine fixed operations. ExecuteProcess looks a
    /// function up by the text of the selected list item, so the keys must match that text exactly.
    /// </summary>
    private SortedList sortedList = new();
    /// <summary>
    /// This class assigns it only here. frmTools_FormClosed saves it as marctools_highlight_open.
    /// </summary>
    private bool isHighlight_Open = true;
    /// <summary>
    /// Tracks whether the encoding group box is expanded. SetEncodingOptions flips it, and
    /// frmTools_FormClosed saves it as marctools_encoding_open.
    /// </summary>
    private bool isEncoding_Open = true;
    /// <summary>
    /// Conversion engine shared by both threads. ExecuteProcess creates a new one on each pass.
    /// cmdExecute_Click disposes the previous one before a run and disposes it again when the user
    /// cancels.
    /// </summary>
    private mengine60.mengine60 objEngine;
    /// <summary>
    /// Static status window. cmdExecute_Click sets it for each run, and pictValidate_Click reuses
    /// it, creating a new one only while it is still null.
    /// </summary>
    private static frmStatus objStatus;
    /// <summary>
    /// Designer top of the results panel, captured on load. SetEncodingOptions uses it to put that
    /// panel back when the encoding group expands.
    /// </summary>
    private int panel2_top;
    private int group_height;
    /// <summary>
    /// Open-state height of the encoding group box, captured on load. SetEncodingOptions compares
    /// the box against it to decide whether the box is open and by how much to resize the form.
    /// </summary>
    private int encoding_group_height;
    private int panel_top;
    /// <summary>
    /// Decides what pClose does after the form closes. True shows the main window. False leaves the
    /// main window alone, or ends the message loop when no main window exists.
    /// </summary>
    private bool bool_exit = true;
    /// <summary>
    /// Holds the source box's text from the constructor, which is blank. cmdExecute_Click and
    /// ExecuteProcess reject a trimmed source path equal to it as undefined.
    /// </summary>
    private string pSource = "";
    /// <summary>
    /// Corrected-record list taken from the MARC engine after a loose-break run. pictValidate_Click
    /// prepends it to the validator report.
    /// </summary>
    private string list_of_errors = "";

    /// <summary>
    /// Blank destination text captured in the constructor. A trimmed destination equal to it counts
    /// as no output file given.
    /// </summary>
    private string pDest = "";

    /// <summary>
    /// Counter shown in the validator status caption. pictValidate_Click resets it to zero before
    /// each validation.
    /// </summary>
    private int lvCount;
    /// <summary>
    /// Set by the status window's UpdateStatus event. The polling loop in cmdExecute_Click reads it
    /// and aborts the worker when it turns true.
    /// </summary>
    private bool bcancel_process;
    /// <summary>
    /// Index into lst_XML that frmTools_Load selects after the list is rebuilt, so a caller can
    /// open the form on a given operation. It must be below the item count or the selection throws.
    /// </summary>
    internal int pSetFunction;
    private IContainer components;
    private ImageList IList;
    internal CheckBox ck_UTF8;
    private TextBox txt_Results;
    private Button cmdExecute;
    private Button cmdEdit;
    private Button cmdCancel;
    internal CheckBox ck_Marc8;
    private Label lb_Results;
    internal TextBox txt_Dest;
    internal TextBox txt_Source;
    private Label lb_OutputFile;
    private Label lb_InputFile;
    private PictureBox pictureBox1;
    private PictureBox pictureBox2;
    private MenuStrip menuStrip1;
    private ToolStripMenuItem toolsToolStripMenuItem;
    private ToolStripMenuItem editXMLFunctionListToolStripMenuItem;
    private ToolStripSeparator toolStripMenuItem1;
    private ToolStripMenuItem mARCValidatorToolStripMenuItem;
    private ToolStripSeparator toolStripMenuItem2;
    private ToolStripMenuItem batchProcessFunctionToolStripMenuItem;
    private ToolStripMenuItem characterConversionToolsToolStripMenuItem;
    private ToolStripMenuItem mARCCompareToolStripMenuItem;
    private ToolStripMenuItem mARCJoinToolStripMenuItem;
    private ToolStripMenuItem mARCSplitToolStripMenuItem;
    private ToolStripMenuItem mnuToolsReturnToMainWindows;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem uNIMARCToolsToolStripMenuItem;
    internal ComboBox cmd_encoding;
    private Label label35;
    private Label label1;
    internal CheckBox ckTruncate;
    private ToolStripMenuItem mnuToolsMarcMerge;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripComboBox mnuContextHelp;
    private ContextMenuStrip tmp_strip;
    internal ComboBox lst_XML;
    private GroupBox groupBox2;
    private GroupBox groupBox3;
    private PictureBox pictValidate;
    private Panel panel1;
    private ToolStripMenuItem private_place_holder;
    private PictureBox pictEncodingAction;
    private Panel panel2;
    private ToolTip toolTip1;
    private MenuStrip menuStrip2;
    private ToolStripMenuItem marcEditorToolStripMenuItem;
    private ToolStripMenuItem preferencesToolStripMenuItem;

    /// <summary>
    /// Filled on a background thread at load by Help_Initialize_Search. The context help box
    /// handlers then use it for search text and lookups.
    /// </summary>
    private System.Collections.Generic.List<string> pContextHelp_Collection = new();
    private System.Collections.Hashtable pContext_Hash = new();
    /// <summary>
    /// Untruncated results text saved after a run. txt_Results_Enter restores it when the box gains
    /// focus.
    /// </summary>
    private string p_txt_full_results = "";
    /// <summary>
    /// Shared tooltip that shows the whole path when the mouse rests on the source or destination
    /// box.
    /// </summary>
    private ToolTip objTip = new();

    /// <summary>
    ///     Constructor
    /// </summary>
    public frmTools()
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();
        // Lets ExecuteProcess read and set control properties directly from its worker thread.
        // With the check on, as it is by default under a debugger, those accesses would throw
        // InvalidOperationException.
        CheckForIllegalCrossThreadCalls = false;
        var pTmp = "";
        var pDefPath = "";
        var pTemp = "";
        try
        {
            // The default drive is the root of the system folder. If that lookup throws, the root
            // of the documents folder is used instead.
            pDefPath = Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.System));
        }
        catch
        {
            pDefPath = Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
        }

        pTmp = pDefPath;
        pTemp = pDefPath;

        var rs = "";
        // Reads the saved tools drive, falling back to the computed root. pTmp and pTemp change
        // only when the saved value differs from that root.
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marctools_drive", pDefPath, ref rs);
        if (rs != pTmp)
        {
            pTmp = rs;
            pTemp = rs;
        }

        // Both boxes start blank, and pSource and pDest copy that blank text. Later checks compare
        // against these copies to detect a missing path.
        txt_Source.Text = "";
        txt_Dest.Text = "";
        pSource = txt_Source.Text;
        pDest = txt_Dest.Text;

        txt_Source.BringToFront();
        txt_Dest.BringToFront();
        var r1 = "";
        // Selects the saved default encoding by taking the first item whose text contains it. The
        // test is case-sensitive: a saved 1251 matches 1251 (Cyrillic). If nothing matches, the
        // raw text stays in the box and no item is selected.
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "defaultencoding", "MARC8", ref r1);
        cmd_encoding.Text = r1;
        for (var i = 0; i < cmd_encoding.Items.Count; i++)
            if (cmd_encoding.Items[i].ToString().IndexOf(r1) > -1)
            {
                cmd_encoding.SelectedIndex = i;
                break;
            }
    }

    internal void LoadForm()
    {
    }

    private void txt_Dest_MouseHover(object sender, EventArgs e)
    {
        objTip.SetToolTip(txt_Dest, txt_Dest.Text);
    }

    private void txt_Source_MouseHover(object sender, EventArgs e)
    {
        objTip.SetToolTip(txt_Source, txt_Source.Text);
    }

    private void mnuFileExit_Click(object sender, EventArgs e)
    {
        // Exit behaves like returning to the main window.
        mnuFileMain_Click(sender, e);
    }

    private void mnuFileMain_Click(object sender, EventArgs e)
    {
        // Sets the return-to-main flag before closing, so pClose shows the main window.
        bool_exit = true;
        Close();
    }

    private void frmTools_Load(object sender, EventArgs e)
    {
        // Records this form's name and caption in the recent programs list.
        cglobal.mglobal.SaveRecentPrograms(new[] { Name, Text });
        var r4 = "";
        var r3 = "";
        var r2 = "";
        var r1 = "";
        // Window metrics default to 834 by 604 with x and y of -1. The -1 values mean no saved
        // position.
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "toolwindowmetrics", "toolheight", "834", ref r4);
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "toolwindowmetrics", "toolwidth", "604", ref r3);
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "toolwindowmetrics", "x", "-1", ref r2);
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "toolwindowmetrics", "y", "-1", ref r1);
        try
        {
            // A saved corner beyond the right or bottom edge of the primary screen centres the
            // window instead. Otherwise each coordinate above -1 is applied. A non-numeric setting
            // throws in Convert and is ignored, which leaves the designer's centred start.
            if (Screen.PrimaryScreen.Bounds.Right < Convert.ToInt32(r2) ||
                Screen.PrimaryScreen.Bounds.Bottom < Convert.ToInt32(r1))
            {
                StartPosition = FormStartPosition.CenterScreen;
            }
            else
            {
                if (Convert.ToInt32(r2) > -1) Left = Convert.ToInt32(r2);
                if (Convert.ToInt32(r1) > -1) Top = Convert.ToInt32(r1);
            }
        }
        catch
        {
        }

        cglobal.mglobal.SizeLabels(this, false);

        // These sizes must be captured before SetEncodingOptions changes anything, because they
        // are the open-state sizes that method restores.
        encoding_group_height = groupBox3.Height;
        panel_top = panel1.Top;
        panel2_top = panel2.Top;
        var rs = "0";

        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marctools_encoding_open", "1", ref rs);

        // BuildList must run first so pSetFunction indexes the rebuilt list. A value past the last
        // item throws ArgumentOutOfRangeException here.
        BuildList();
        lst_XML.SelectedIndex = pSetFunction;

        // Init Context Help Menu
        new Thread(delegate ()
        {
            // Help search data is built off the UI thread so the form can appear without waiting
            // for it.
            cglobal.mglobal.Help_Initialize_Search(ref menuStrip1, ref pContext_Hash, ref pContextHelp_Collection);
        }).Start();

        // Pumps pending messages so the form paints before focus moves to the source box.
        Application.DoEvents();
        txt_Source.Select();
        BringToFront();
    }

    private void frmTools_Closed(object sender, EventArgs e)
    {
        try
        {
            // Saves the window's size and position. Failures while writing settings are swallowed
            // so closing still reaches pClose.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "toolwindowmetrics", "toolheight",
                Height.ToString());
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "toolwindowmetrics", "toolwidth", Width.ToString());
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "toolwindowmetrics", "x", Left.ToString());
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "toolwindowmetrics", "y", Top.ToString());
        }
        catch
        {
        }

        pClose();
    }

    private void pClose()
    {
        // When returning, frmMain is constructed if cglobal.gfrmMain is null, and cglobal.gfrmMain
        // is then shown. When not returning and no main form exists, Application.ExitThread ends
        // this thread's message loop.
        if (bool_exit)
        {
            if (cglobal.gfrmMain == null) new frmMain(true);
            cglobal.gfrmMain.Show();
            Application.DoEvents();
        }
        else
        {
            if (cglobal.gfrmMain == null) Application.ExitThread();
        }
    }

    private void cmdCancel_Click(object sender, EventArgs e)
    {
        // With no main window there is nothing to return to, so bool_exit is cleared and pClose
        // ends the message loop. Otherwise closing returns to the main window.
        if (cglobal.gfrmMain == null)
        {
            bool_exit = false;
            Close();
        }
        else
        {
            bool_exit = true;
            Close();
        }
    }

    private void mnuFileOpen_Click(object sender, EventArgs e)
    {
        var f = "";
        var b = "";
        // The dialog starts in the last folder used for opening, defaulting to the user data
        // folder.
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(),
            ref b);

        // The filter list follows the selected operation index. Indexes 0 and 4 offer MARC files,
        // 1 mnemonic and text formats, 2 MARC, 3 XML and 5 JSON. Any other index, including user
        // functions, gets a broad mixed list.
        if (lst_XML.SelectedIndex == 0 || lst_XML.SelectedIndex == 4)
        {
            f = cglobal.mglobal.OpenFile(b,
                "MARC Files (*.mrc)|*.mrc|" + "MARC Text Files (*.mrk)|*.mrk|" + "All Files (*.*)|*.*",
                "mrc",
                cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"), false);
        }
        else if (lst_XML.SelectedIndex == 1)
        {
            if (ck_UTF8.Checked)
            {
                f = "mrk";
                f = cglobal.mglobal.OpenFile(b,
                    "MARC Text File (*.mrk)|*.mrk|" + "MARC UTF-8 Text File (*.mrk8)|*.mrk8|" +
                    "MARC Files (*.mrc)|*.mrc|" + "Text Files (*.txt)|*.txt|" +
                    "MARC21XML, MODS (*.xml)|*.xml|" + "MARC21XML (*.mrcx)|*.mrcx|" + "All Files (*.*)|*.*",
                    f,
                    cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"), false);
            }
            else
            {
                f = "mrk";
                f = cglobal.mglobal.OpenFile(b,
                    "MARC Text File (*.mrk)|*.mrk|" + "MARC UTF-8 Text File (*.mrk8)|*.mrk8|" +
                    "MARC Files (*.mrc)|*.mrc|" + "Text Files (*.txt)|*.txt|" +
                    "MARC21XML, MODS (*.xml)|*.xml|" + "MARC21XML (*.mrcx)|*.mrcx|" + "All Files (*.*)|*.*",
                    f,
                    cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"), false);
            }
        }
        else if (lst_XML.SelectedIndex == 2)
        {
            f = cglobal.mglobal.OpenFile(b,
                "MARC Files (*.mrc)|*.mrc|" + "MARC Text Files (*.mrk)|*.mrk|" + "All Files (*.*)|*.*",
                "mrc",
                cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"), false);
        }
        else if (lst_XML.SelectedIndex == 3)
        {
            f = cglobal.mglobal.OpenFile(b, "XML File (*.xml)|*.xml|" +
                                            "MARC21XML (*.mrcx)|*.mrcx|" + "Text File (*.txt)|*.txt|" +
                                            "All Files (*.*)|*.*",
                "xml", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"),
                false);
        }
        else if (lst_XML.SelectedIndex == 5)
        {
            f = cglobal.mglobal.OpenFile(b, "JSON Data (*.json)|*.json|" + "All Files (*.*)|*.*",
                "json", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"),
                false);
        }
        else
        {
            f = "mrc";
            f = cglobal.mglobal.OpenFile(b,
                "MARC Files (*.mrc)|*.mrc|" + "MARC Text Files (*.mrk)|*.mrk|" + "MARC UTF-8 Text File (*.mrk8)|*.mrk8|"
                + "XML File (*.xml)|*.xml|" +
                "MARC21XML (*.mrcx)|*.mrcx|" + "RDF Files (*.rdf)|*.rdf|" + "Text Files (*.txt)|*.txt|" +
                "All Files (*.*)|*.*",
                f,
                cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"), false);
        }

        // An empty result means the dialog was cancelled, and nothing changes.
        if (f.Length != 0)
        {
            txt_Source.Text = f;
            // Remembers the folder for the next open dialog. The folder is the text before the
            // last mglobal.gslash separator.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open",
                f.Substring(0, f.LastIndexOf(mglobal.gslash)));
            try
            {
                // Opening and closing a reader proves the file can be read. On failure the box
                // turns red and a tooltip explains why, but the path stays in the box.
                new StreamReader(f).Close();
                txt_Source.BackColor = BackColor;
            }
            catch
            {
                txt_Source.BackColor = Color.Red;
                var xt = new ToolTip();
                xt.Show("MarcEdit is unable to read the specified file.  Please ensure you have permission to read the data.",
                    txt_Source);
            }
        }
    }

    private void mnuFileSave_Click(object sender, EventArgs e)
    {
        var f = "";
        var b = "";
        string c = "";

        // Suggests the source file's name without folder or extension as the default save name. A
        // source ending in recs.mrc suggests recs, and an empty source suggests nothing.
        if (txt_Source.Text.LastIndexOf(mglobal.gslash) > -1)
        {
            c = txt_Source.Text.Substring(txt_Source.Text.LastIndexOf(mglobal.gslash) + 1);
            if (c.LastIndexOf(".") > -1) c = c.Substring(0, c.LastIndexOf("."));
        }

        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(),
            ref b);
        // Filters again follow the operation index, with a mapping distinct from the open dialog.
        // Index 0 offers mnemonic text, 1 and 5 MARC, 2 XML, 3 MARC and 4 JSON; other indexes get
        // the broad list.
        if (lst_XML.SelectedIndex == 0)
        {
            if (ck_UTF8.Checked)
            {
                f = "mrk";
                f = cglobal.mglobal.SaveFile(b,
                    "MARC Text File (*.mrk)|*.mrk|" + "MARC UTF-8 Text File (*.mrk8)|*.mrk8|" +
                    "MARC Files (*.mrc)|*.mrc|" + "Text Files (*.txt)|*.txt|" +
                    "MARC21XML, MODS (*.xml)|*.xml|" + "MARC21XML (*.mrcx)|*.mrcx|" + "All Files (*.*)|*.*",
                    f,
                    cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"), c);
            }
            else
            {
                f = "mrk";
                f = cglobal.mglobal.SaveFile(b,
                    "MARC Text File (*.mrk)|*.mrk|" + "MARC UTF-8 Text File (*.mrk8)|*.mrk8|" +
                    "MARC Files (*.mrc)|*.mrc|" + "Text Files (*.txt)|*.txt|" +
                    "MARC21XML, MODS (*.xml)|*.xml|" + "MARC21XML (*.mrcx)|*.mrcx|" + "All Files (*.*)|*.*",
                    f,
                    cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"), c);
            }
        }
        else if (lst_XML.SelectedIndex == 1 || lst_XML.SelectedIndex == 5)
        {
            f = cglobal.mglobal.SaveFile(b,
                "MARC Files (*.mrc)|*.mrc|" + "MARC Text Files (*.mrk)|*.mrk|" + "All Files (*.*)|*.*", "mrc",
                cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"), c);
        }
        else if (lst_XML.SelectedIndex == 2)
        {
            f = cglobal.mglobal.SaveFile(b, "XML File (*.xml)|*.xml|MARC21XML (*.mrcx)|*.mrcx|" +
                                            "Text File (*.txt)|*.txt|" + "All Files (*.*)|*.*", "xml",
                cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"), c);
        }
        else if (lst_XML.SelectedIndex == 3)
        {
            f = cglobal.mglobal.SaveFile(b,
                "MARC Files (*.mrc)|*.mrc|" + "MARC Text Files (*.mrk)|*.mrk|" + "All Files (*.*)|*.*", "mrc",
                cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"), c);
        }
        else if (lst_XML.SelectedIndex == 4)
        {
            f = cglobal.mglobal.SaveFile(b,
                "JSON Data (*.json)|*.json|" + "All Files (*.*)|*.*",
                "json",
                cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"),
                c);
        }
        else
        {
            f = "mrc";
            f = cglobal.mglobal.SaveFile(b,
                "MARC Files (*.mrc)|*.mrc|" + "MARC Text Files (*.mrk)|*.mrk|" + "MARC UTF-8 Text File (*.mrk8)|*.mrk8|"
                + "XML File (*.xml)|*.xml|" +
                "MARC21XML (*.mrcx)|*.mrcx|" + "RDF Files (*.rdf)|*.rdf|" + "Text Files (*.txt)|*.txt|" +
                "All Files (*.*)|*.*",
                f,
                cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"), c);
        }

        // A cancelled dialog returns an empty string and leaves the destination unchanged.
        if (f.Length != 0)
        {
            txt_Dest.Text = f;
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save",
                f.Substring(0, f.LastIndexOf(mglobal.gslash)));
            try
            {
                // Creating and then deleting the file checks that the folder is writable without
                // leaving an empty file behind. A failed delete is ignored. If creation itself
                // fails, the destination box turns red.
                new StreamWriter(f, false).Close();
                txt_Dest.BackColor = BackColor;
                try
                {
                    File.Delete(f);
                }
                catch
                {
                }
            }
            catch
            {
                txt_Dest.BackColor = Color.Red;
                var xt = new ToolTip();
                xt.Show("MarcEdit is unable to read the specified file.  Please ensure you have permission to read the data.",
                    txt_Source);
            }
        }
    }

    private void BuildList()
    {
        // Each list line has up to seven tab-separated columns: name, stylesheet or profile path,
        // start type, end type, to-MARC-8 flag, remote flag and engine number.
        var parms = new string[7];
        var parmpath = "";
        var melinput = "";
        var count = 0;
        mglobal.xml_funct myfunct = default;


        // Both collections and the list box are rebuilt from scratch, so the method can safely run
        // again after the function list is edited.
        xmllist.Clear();
        sortedList.Clear();

        lst_XML.Items.Clear();
        // These nine fixed operations sit at indexes 0 to 8. ExecuteProcess, the dialogs and the
        // encoding handlers test those indexes by number, and user functions start at index 9.
        lst_XML.Items.Add("MarcBreaker");
        lst_XML.Items.Add("MarcMaker");
        lst_XML.Items.Add("MARC21=>MARC21XML");
        lst_XML.Items.Add("MARC21XML=>MARC21");
        lst_XML.Items.Add("MARC=>JSON");
        lst_XML.Items.Add("JSON=>MARC");
        lst_XML.Items.Add("JSON=>XML");
        lst_XML.Items.Add("XML=>JSON");
        lst_XML.Items.Add("BIBFrame RDF=>MARC");

        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "configs", "xml_function_list", "",
            ref parmpath);
        // The setting holds a file name relative to the config folder.
        parmpath = cglobal.mglobal.ConfigDataPath() + parmpath;

        // When the list file is missing, the shadow config copy is placed there and FixFilePaths
        // is run on it. A failed copy is ignored, and the list then keeps only the fixed entries.
        if (!File.Exists(parmpath))
            if (File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "function_list.dat"))
                try
                {
                    File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "function_list.dat", parmpath, false);
                    cglobal.mglobal.FixFilePaths(parmpath);
                }
                catch
                {
                }

        if (File.Exists(parmpath))
        {
            var melstream =
                new FileStream(parmpath, FileMode.Open, FileAccess.Read);
            // The list file is read as Windows-1252 text, one function per line.
            var f = new StreamReader(melstream, Encoding.GetEncoding(1252));

            while (f.Peek() > -1)
            {
                melinput = f.ReadLine();
                // Blank or whitespace-only lines are skipped and do not advance count.
                if (melinput.Trim().Length > 0)
                {
                    // parms is reused across lines, and CopyTo overwrites only as many slots as
                    // the line has fields. The null defaults below therefore apply only to slots
                    // no earlier line filled. A line with more than seven fields makes CopyTo
                    // throw, and so does a non-numeric start or end column in Convert.
                    melinput.Split(new[] { '\t' }).CopyTo(parms, 0);
                    myfunct.sname = parms[0];
                    myfunct.spath = parms[1];
                    myfunct.start = (mglobal.xml_type)Convert.ToInt32(parms[2]);
                    myfunct.end = (mglobal.xml_type)Convert.ToInt32(parms[3]);
                    if (parms[4] == null) parms[4] = "";
                    if (parms[5] == null) parms[5] = "";
                    if (parms[6] == null) parms[6] = "0";
                    myfunct.toMarc8 = parms[4];
                    myfunct.getRemote = parms[5];
                    myfunct.lEngine = Convert.ToInt32(parms[6]);
                    // Duplicate names get the running line count appended: a second Foo read when
                    // count is 3 becomes Foo_3. This keeps the SortedList keys unique.
                    if (sortedList.IndexOfKey(myfunct.sname) > -1)
                        myfunct.sname = myfunct.sname + "_" + count.ToString();

                    sortedList.Add(myfunct.sname, myfunct);
                    xmllist.Add(myfunct);
                    count++;
                }
            }

            // The sorted keys are appended after the fixed entries. ExecuteProcess relies on the
            // item text matching these keys exactly.
            if (sortedList.Count > 0)
            {
                var test2 = new string[sortedList.Count];
                sortedList.Keys.CopyTo(test2, 0);
                lst_XML.Items.AddRange(test2);
            }

            // The first operation is selected whenever the list file exists. frmTools_Load may
            // then override it with pSetFunction.
            lst_XML.SelectedIndex = 0;
            f.Close();
            melstream.Close();
        }
    }

    private void ProcessMARCXML(string sSource, string sDest, out int lError, string sEncoding = "marc8")

    {
        var mEngine = cglobal.mglobal.CreateMARCEngine();
        // Any encoding other than marc8 or utf8 must be a numeric code page, which becomes the
        // engine's user-defined encoding. A non-numeric value throws in Convert.
        if (sEncoding != "marc8" && sEncoding != "utf8")
            mEngine.UserDefined_Encoding = Encoding.GetEncoding(Convert.ToInt32(sEncoding));

        var UseMARCNAMESPACE = false;
        var Response = "";
        // The xslt namespace setting defaults to 1. A value of 1 sets UseMARCNAMESPACE, which is
        // passed to ReadMARCXML.
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "namespace", "1", ref Response);

        if (Convert.ToInt32(Response) == 1) UseMARCNAMESPACE = true;

        DateTime start;
        DateTime finish;
        TimeSpan elapsed;

        lError = 0;
        var numforsent = 0;
        SetText(txt_Results, "Processing file...Please wait.");
        Application.DoEvents();
        start = DateTime.Now;
        // lError receives the engine's error code through its out parameter. PrintResults turns
        // the count, that code and the elapsed time into the results line.
        numforsent = mEngine.ReadMARCXML(ref sSource, ref sDest, UseMARCNAMESPACE, ref lError);
        finish = DateTime.Now;
        elapsed = finish.Subtract(start);
        SetText(txt_Results, PrintResults(numforsent, lError, elapsed));
    }

    private void ProcessXMLMARC(string sSource, string sDest, out int lError)
    {
        var mEngine = cglobal.mglobal.CreateMARCEngine();

        DateTime start;
        DateTime finish;
        TimeSpan elapsed;
        lError = 0;
        var numforsent = 0;
        var s = "";
        // Resolves the MARCXML stylesheet. If the saved path is missing, the setting is repointed
        // to MARC21slim2Mnemonic.xsl in the XSLT folder, or else in the user data xslt folder, and
        // then read back.
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref s);

        if (!File.Exists(s))
        {
            if (File.Exists(cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl"))
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml",
                    cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl");
            else if (File.Exists(cglobal.mglobal.UserDataPath() + "xslt" + Path.DirectorySeparatorChar +
                                 "MARC21slim2Mnemonic.xsl"))
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml",
                    cglobal.mglobal.UserDataPath() + "xslt" + Path.DirectorySeparatorChar +
                    "MARC21slim2Mnemonic.xsl");
        }

        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref s);
        // A stylesheet that is still missing only produces a warning. The conversion continues
        // with that path.
        if (!File.Exists(s))
            MessageBox.Show(
                "Unable to locate the MarcEdit MARCXML2Mnemonic xslt file.  Please correct the path in the Application Properties.",
                "File not found.");
        SetText(txt_Results, "Processing file...Please wait.");
        Application.DoEvents();

        start = DateTime.Now;
        var se = "";
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marcxml_sax", "1", ref se);
        // With the marcxml_sax setting at 1, which is the default, the engine receives null
        // instead of the stylesheet path.
        if (se == "1") s = null;


        // Ticking MARC-8 adds the extra mode argument 3 to the engine call.
        if (ck_Marc8.Checked)
            numforsent = mEngine.ReadMARCXMLtoMARC(ref sSource, ref sDest, ref s, ref lError, 3);
        else
            numforsent = mEngine.ReadMARCXMLtoMARC(ref sSource, ref sDest, ref s, ref lError);

        finish = DateTime.Now;
        elapsed = finish.Subtract(start);
        // An error code of -6, or any XSLT error text, puts the engine's XSLT message into the
        // result. PrintResults then also shows that message in a box when the code is non-zero.
        if (lError == -6)
            SetText(txt_Results, PrintResults(numforsent, lError, elapsed, mEngine.XSLTError));
        else if (mEngine.XSLTError.Length > 0)
            SetText(txt_Results, PrintResults(numforsent, lError, elapsed, mEngine.XSLTError));
        else
            SetText(txt_Results, PrintResults(numforsent, lError, elapsed));
        // These notes are appended directly to the text box after the result line above, and the
        // text turns indigo. Both notes can appear together.
        if (mEngine.TruncatedXMLRecords)
        {
            txt_Results.Text = txt_Results.Text +
                               " MarcEdit Truncated some of the records during conversion because they were too long.";
            txt_Results.ForeColor = Color.Indigo;
        }

        if (mEngine.GenericXMLLeaderGenerated)
        {
            txt_Results.Text = txt_Results.Text +
                               " MarcEdit Generated a Generic Leader for Records missing a leader statement.";
            txt_Results.ForeColor = Color.Indigo;
        }
    }

    private void cmdExecute_Click(object sender, EventArgs e)
    {
        // Clears the saved full results and hides the validate icon left from the last run.
        p_txt_full_results = "";
        pictValidate.Visible = false;
        float fSource = 0;
        float status = 0;
        float mFactor = 0;
        float fPcnt = 0;

        // Paths pasted with surrounding double quotes are unquoted in place, so the later checks
        // and the worker see the bare path.
        if (txt_Source.Text.StartsWith("\"") && txt_Source.Text.EndsWith("\"") && txt_Source.Text.Length > 0)
            txt_Source.Text = txt_Source.Text.Trim("\"".ToCharArray());

        if (txt_Dest.Text.StartsWith("\"") && txt_Dest.Text.EndsWith("\"") && txt_Dest.Text.Length > 0)
            txt_Dest.Text = txt_Dest.Text.Trim("\"".ToCharArray());
        // Nothing runs without a selected operation or with blank operation text.
        if (lst_XML.Text.Trim().Length == 0 || lst_XML.SelectedIndex == -1)
        {
            cglobal.mglobal.RaiseError("You must select a valid operation.");
            return;
        }

        var f1 = txt_Source.Text;
        var f2 = txt_Dest.Text;

        // A blank source equals the blank pSource and stops here.
        if (f1.Trim() == pSource)
        {
            cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                "general/source_undefined", "Source/Input file cannot be left undefined."));
            return;
        }

        if (!File.Exists(f1))
        {
            if (f1.StartsWith("http:") || f1.StartsWith("https:"))
            {
                try
                {
                    var headers = new System.Collections.Generic.Dictionary<string, string>();
                    headers.Add("Accept", "*/*");
                    clsHttpConnect httpClient = new clsHttpConnect();
                    // Result blocks the UI thread until the download finishes.
                    string file = httpClient.DownloadFile(f1, "MarcEdit 7.7", "", headers).Result;

                    if (f1.ToLower().EndsWith(".zip"))
                    {
                        FastZip fz = new FastZip();
                        string path = Path.GetTempPath();

                        // Ensures a trailing separator before the temp subfolder name is appended.
                        if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            path += Path.DirectorySeparatorChar;
                        }

                        try
                        {
                            // The me_tools_temp folder is deleted and recreated so only files from
                            // this archive are present. Errors while preparing it are ignored;
                            // they show up later as extraction failures.
                            path = path + "me_tools_temp" + Path.DirectorySeparatorChar;

                            if (Directory.Exists(path) == false)
                            {
                                Directory.CreateDirectory(path);
                            }
                            else
                            {
                                Directory.Delete(path, true);
                                Directory.CreateDirectory(path);
                            }
                        }
                        catch
                        {
                        }

                        try
                        {
                            fz.ExtractZip(file, path, "");
                            var files = Directory.GetFiles(path);

                            if (files.Length > 0)
                            {
                                // Only the first file returned by Directory.GetFiles becomes the
                                // source. Any other files in the archive are not used.
                                f1 = files[0];
                            }
                            else
                            {
                                cglobal.mglobal.RaiseError("There appears to be no items in the compressed file...Stopping.");
                                return;
                            }
                        }
                        catch
                        {
                            cglobal.mglobal.RaiseError("Unable to extract the provided file.");
                            return;
                        }
                    }
                    else
                    {
                        f1 = file;
                    }

                    // The source box now shows the downloaded or extracted file, and
                    // ExecuteProcess reads the box back as its source.
                    txt_Source.Text = f1;
                }
                catch
                {
                    cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                        "general/nofile", "Source/Input file does not appear to exist."));
                    return;
                }
            }
            else
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                    "general/nofile", "Source/Input file does not appear to exist."));
                return;
            }
        }

        // A local zip source is handled the same way: extracted into a fresh me_tools_temp folder
        // and replaced by its first file.
        if (f1.ToLower().EndsWith(".zip"))
        {
            FastZip fz = new FastZip();
            string path = Path.GetTempPath();

            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                path += Path.DirectorySeparatorChar;
            }

            try
            {
                path = path + "me_tools_temp" + Path.DirectorySeparatorChar;

                if (Directory.Exists(path) == false)
                {
                    Directory.CreateDirectory(path);
                }
                else
                {
                    Directory.Delete(path, true);
                    Directory.CreateDirectory(path);
                }
            }
            catch
            {
            }
            
            try
            {
                fz.ExtractZip(f1, path, "");
                var files = Directory.GetFiles(path);

                if (files.Length > 0)
                {
                    f1 = files[0];
                }
                else
                {
                    cglobal.mglobal.RaiseError("There appears to be no items in the compressed file...Stopping.");
                    return;
                }
            }
            catch
            {
                cglobal.mglobal.RaiseError("Unable to extract the provided file.");
                return;
            }

            txt_Source.Text = f1;
        }

        try
        {
            // Opening the source for reading confirms access before any work starts. Permission
            // and IO errors show the exception text and stop.
            File.OpenRead(f1).Close();
        }
        catch (UnauthorizedAccessException oe)
        {
            MessageBox.Show(oe.ToString());

            return;
        }
        catch (IOException oe)
        {
            MessageBox.Show(oe.ToString());
            return;
        }

        try
        {
            // OpenOrCreate proves the destination is writable before any conversion starts. As a
            // side effect it leaves an empty file behind. A blank destination is reported below.
            if (f2.Trim() != pDest) new FileStream(f2, FileMode.OpenOrCreate, FileAccess.Write).Close();
        }
        catch (UnauthorizedAccessException oe)
        {
            MessageBox.Show("File Permissions Access Error: \n" + oe.ToString(), "File Access Denied");
            return;
        }
        catch (IOException oe)
        {
            MessageBox.Show(oe.ToString());
            return;
        }


        // The undefined-output check comes after the writability probe, which skips a blank path,
        // so a blank destination is reported here.
        if (f2.Trim() == pDest)
        {
            cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                "general/output_undefined", "Destination/Output file cannot be left undefined."));
            return;
        }

        // When either file is missing, the comparison is case-sensitive. When both exist, the
        // paths are compared ignoring case; the probe above normally makes the destination exist.
        if (!File.Exists(f1.ToLower()) || !File.Exists(f2.ToLower()))
        {
            if (f1 == f2)
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                    "general/equal_filenames", "Source/Input file cannot be equal to the Destination/Output file"));
                return;
            }
        }
        else if (f1.ToLower() == f2.ToLower())
        {
            cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                "general/equal_filenames", "Source/Input file cannot be equal to the Destination/Output file"));
            return;
        }

        // Remembers the translation choice per input type: 1 for MARC-8, 2 for UTF-8, -1 for
        // neither. txt_Source_TextChanged reads it back when a file of that type is chosen later.
        if (f1.ToLower().EndsWith(".mrc"))
        {
            var ef = "-1";
            if (ck_Marc8.Checked)
                ef = "1";
            else if (ck_UTF8.Checked) ef = "2";
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "last_translation_mrc", ef);
        }
        else if (f1.ToLower().EndsWith(".mrk") || f1.ToLower().EndsWith(".mrk8"))
        {
            var ef = "-1";
            if (ck_Marc8.Checked)
                ef = "1";
            else if (ck_UTF8.Checked) ef = "2";
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "last_translation_mrk", ef);
        }

        // The source size is taken now, before the destination is removed, as the basis for
        // progress estimates.
        var fon = new FileInfo(f1);

        // The destination is deleted so the polling loop sees it only once the worker writes
        // output. A failed delete is ignored.
        if (File.Exists(f2))
        {
            try
            {
                File.Delete(f2);
            }
            catch
            {
            }
        }

        // Progress is estimated from the output size against the input size, starting at 35
        // percent. Indexes below 6 use a divisor of 1700, the rest 6500. For a 20,000-byte input,
        // fPcnt is 10 and status 3.5. An output of 17,000 bytes then gives 35 + (17000 / 1700) ×
        // 3.5 = 70 percent.
        fSource = fon.Length;

        if (lst_XML.SelectedIndex < 6)
        {
            mFactor = 1700f;
            fPcnt = fSource / 2000f;
            status = 35f / fPcnt;
        }
        else
        {
            mFactor = 6500f;
            fPcnt = fSource / 2000f;
            status = 35f / fPcnt;
        }

        // Disposes the engine from any previous run before the worker creates a new one.
        if (objEngine != null) objEngine.Dispose();
        var scanthread = new Thread(ExecuteProcess);
        bcancel_process = false;
        scanthread.Priority = ThreadPriority.AboveNormal;
        // The status window's UpdateStatus event is treated as a cancel request through
        // objStatus_UpdateStatus.
        var frmStat = new frmStatus();
        objStatus = frmStat;
        objStatus.UpdateStatus += objStatus_UpdateStatus;
        frmStat.lbCaption.Visible = false;
        frmStat.progressBar1.Visible = false;
        frmStat.cmdCancel.Visible = true;
        frmStat.progressBar1.Visible = true;
        frmStat.progressBar1.Maximum = 100;
        frmStat.progressBar1.Value = 0;
        Application.DoEvents();
        frmStat.Show();
        Application.DoEvents();
        scanthread.Start();
        frmStat.progressBar1.Value = 25;
        Application.DoEvents();
        // The UI thread pumps messages while it waits, which lets the worker's Invoke calls and
        // the cancel button run. Cancelling interrupts the worker, disposes the engine and leaves
        // the loop.
        do
        {
            if (bcancel_process)
            {
                scanthread.Interrupt();
                txt_Results.Text = "Process Aborted.";
                objEngine.Dispose();
                break;
            }

            // Once output exists, each update reads its size and then sleeps 100 ms. Values above
            // 100 are held at 99, so the bar fills only after the worker ends. Errors while
            // reading the size are ignored.
            if (File.Exists(f2))
            {
                try
                {
                    var fSrc = new FileInfo(f2);

                    fSource = fSrc.Length;
                    fPcnt = fSource / mFactor;
                    fSource = Convert.ToInt32(35f + fPcnt * status);

                    if (fSource > 100f) fSource = 99;
                    frmStat.progressBar1.Value = Convert.ToInt32(fSource);
                }
                catch
                {
                }

                Thread.Sleep(100);
            }

            Application.DoEvents();
        } while (scanthread.IsAlive);

        // Guarantees the progress bar is filled
        frmStat.progressBar1.Value = 100;
        Application.DoEvents();
        frmStat.Close();

        // This is an important bit..since the status updates aren't thread safe, truncating the results screen must occur here.
        p_txt_full_results = txt_Results.Text;
        txt_Results.Truncate();

        // When the text was shortened, a warning balloon tooltip carries the full result after
        // FormatForPrint with an argument of 80.
        if (p_txt_full_results != txt_Results.Text)
        {
            var tooltiptext = cglobal.mglobal.FormatForPrint(p_txt_full_results, 80);
            ToolTip tt1 = new();
            tt1.SetToolTip(txt_Results, tooltiptext);
            tt1.UseAnimation = true;
            tt1.IsBalloon = true;
            tt1.ToolTipIcon = ToolTipIcon.Warning;
        }
    }

    private void ExecuteProcess()
    {
        // Clear the error file
        list_of_errors = "";

        // pError marks the second pass, which runs only after the first MarcBreaker pass reports
        // protocol -5000.
        var pError = false;
        txt_Results.ForeColor = Color.Black;
        // The loop body normally runs once and ends at the final break. A break leaves early on a
        // failed check, and continue restarts the pass for the MarcBreaker retry.
        while (true)
        {
            var protocol = 0;
            var numforsent = 0;
            // Paths and the encoding are read straight from the controls on this worker thread.
            var f1 = txt_Source.Text;
            var f2 = txt_Dest.Text;
            DateTime start = default;
            DateTime finish = default;
            TimeSpan elapsed = default;

            var getRemote = false;
            string t;

            t = cmd_encoding.Text.ToLower();
            // Reduces a code-page list entry to its number by cutting before the space that
            // precedes the parenthesis: 1251 (cyrillic) becomes 1251. Values marc8, utf8 and plain
            // numbers are kept. Other text without a parenthesis makes IndexOf return -1 and
            // Substring throw.
            if (t != "marc8" && t != "utf8" && !cglobal.mglobal.IsNumeric(t, "")) t = t.Substring(0, t.IndexOf("(") - 1).Trim();

            try
            {
                // A new engine is created on every pass, so the retry starts with fresh state.
                objEngine = cglobal.mglobal.CreateMARCEngine();

                // ckTruncate stays hidden until TranslateError reports a record-too-large error.
                // Once it is ticked, the engine truncates over-long records.
                if (ckTruncate.Checked == true) objEngine.TruncateMARCRecords = true;

                // The same path checks as cmdExecute_Click repeat here against the current text of
                // the boxes.
                if (f1.Trim() == pSource)
                {
                    cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                        "general/source_undefined", "Source/Input file cannot be left undefined."));
                    break;
                }

                if (f2.Trim() == pDest)
                {
                    cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                        "general/output_undefined", "Destination/Output file cannot be left undefined."));
                    break;
                }

                if (!File.Exists(f1.ToLower()) || !File.Exists(f2.ToLower()))
                {
                    if (f1 == f2)
                    {
                        cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                            "general/equal_filenames",
                            "Source/Input file cannot be equal to the Destination/Output file"));
                        break;
                    }
                }
                else if (f1.ToLower() == f2.ToLower())
                {
                    cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                        "general/equal_filenames",
                        "Source/Input file cannot be equal to the Destination/Output file"));
                    break;
                }


                if (lst_XML.SelectedIndex == -1)
                {
                    cglobal.mglobal.RaiseMessage("Function must be selected in order to process data.");
                    break;
                }

                if (lst_XML.SelectedIndex == 0)
                {
                    //' MARC Breaker
                    if (pError) objEngine.READMARC_UNSAFE = pError;
                    var diacritics = "";
                    // The diacritics setting defaults to 1 and is forced to 0 for any code-page
                    // encoding.
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "diacritics", "1", ref diacritics);
                    if (t != "marc8" && t != "utf8") diacritics = "0";

                    SetText(txt_Results, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global",
                        "messages/status_bar", "Processing file...Please wait."));
                    Application.DoEvents();
                    // The mode is picked in this order. UTF-8 ticked gives mode 4, with the code
                    // page applied when one is chosen. MARC-8 ticked with a non-MARC-8 encoding
                    // gives mode 5. A diacritics value of 0 gives mode 2. Otherwise the engine's
                    // default call is used.
                    if (ck_UTF8.Checked)
                    {
                        start = DateTime.Now;
                        if (t != "marc8" && t != "utf8")
                        {
                            try
                            {
                                // A code page the system cannot supply is ignored, and the read
                                // continues without a user-defined encoding.
                                objEngine.UserDefined_Encoding = Encoding.GetEncoding(Convert.ToInt32(t));
                            }
                            catch
                            {
                            }
                        }

                        try
                        {
                            numforsent = objEngine.ReadMarc(ref f1, ref f2, ref protocol, 4);
                        }
                        catch
                        {
                            // A throw from ReadMarc is reported through the message-box overload
                            // of PrintResults, and the validate icon is shown.
                            txt_Results.ForeColor = Color.Red;
                            SetText(txt_Results, PrintResults("Some records appear to be invalid and were processed using MarcEdit's loose breaking algorithm.  It's recommended that you use the MarcValidator to identify the invalid records"));
                            objEngine.Dispose();
                            VisiblePicture(pictValidate, true);
                        }
                        
                        finish = DateTime.Now;
                    }
                    else if (ck_Marc8.Checked && t.ToLower() != "marc8")
                    {
                        start = DateTime.Now;
                        numforsent = objEngine.ReadMarc(ref f1, ref f2, ref protocol, 5);
                        finish = DateTime.Now;
                    }
                    else if (diacritics == "0")
                    {
                        start = DateTime.Now;
                        numforsent = objEngine.ReadMarc(ref f1, ref f2, ref protocol, 2);
                        finish = DateTime.Now;
                    }
                    else
                    {
                        start = DateTime.Now;
                        numforsent = objEngine.ReadMarc(ref f1, ref f2, ref protocol);
                        finish = DateTime.Now;
                    }

                    elapsed = finish.Subtract(start);

                    // A negative protocol, or use of the engine's error handler, is treated as a
                    // problem. The first time protocol is -5000, the pass restarts with pError
                    // set. After that, or for other codes, the result is shown in red and the
                    // corrected-record list is kept for the validator.
                    if (objEngine.UsedErrorHandler || protocol < 0)
                    {
                        if (protocol == -5000 && !pError)
                        {
                            pError = true;
                            numforsent = 0;
                            continue;
                        }

                        txt_Results.ForeColor = Color.Red;

                        if (pError)
                        {
                            SetText(txt_Results, PrintResults(numforsent, protocol, elapsed, "Some record/record data was included without an end of record marker.  It's recommended that you use the MarcValidator to identify the invalid records"));

                            if (objEngine.MARCEngine_Corrected_Record_List.Length > 0)
                                list_of_errors = objEngine.MARCEngine_Corrected_Record_List;

                            VisiblePicture(pictValidate, true);
                        }
                        else
                        {
                            SetText(txt_Results, PrintResults(numforsent, protocol, elapsed, "Some records appear to be invalid and were processed using MarcEdit's loose breaking algorithm.  It's recommended that you use the MarcValidator to identify the invalid records"));

                            if (objEngine.MARCEngine_Corrected_Record_List.Length > 0)
                                list_of_errors = objEngine.MARCEngine_Corrected_Record_List;

                            VisiblePicture(pictValidate, true);
                        }

                        Application.DoEvents();
                    }
                    else
                    {
                        SetText(txt_Results, PrintResults(numforsent, protocol, elapsed));
                    }

                    // Edit Records is enabled only when at least one record was written.
                    if (numforsent > 0) EnableButton(cmdEdit, true);
                }
                else if (lst_XML.SelectedIndex == 1)
                {
                    //' MARC Maker
                    SetText(txt_Results, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global",
                        "messages/status_bar", "Processing file...Please wait."));
                    Application.DoEvents();

                    // With MARC-8 ticked the mnemonic read gets mode 3, with UTF-8 mode 2, and
                    // with neither the engine default.
                    if (ck_Marc8.Checked)
                    {
                        start = DateTime.Now;
                        numforsent = objEngine.ReadMnemonic(ref f1, ref f2, ref protocol, 3);
                        finish = DateTime.Now;
                    }
                    else if (ck_UTF8.Checked)
                    {
                        start = DateTime.Now;
                        numforsent = objEngine.ReadMnemonic(ref f1, ref f2, ref protocol, 2);
                        finish = DateTime.Now;
                    }
                    else
                    {
                        start = DateTime.Now;
                        numforsent = objEngine.ReadMnemonic(ref f1, ref f2, ref protocol);
                        finish = DateTime.Now;
                    }

                    elapsed = finish.Subtract(start);

                    SetText(txt_Results, PrintResults(numforsent, protocol, elapsed));

                    // A positive protocol after MarcMaker reveals the validate icon.
                    if (protocol > 0) VisiblePicture(pictValidate, true);
                }
                else if (lst_XML.SelectedIndex == 2)
                {
                    //MARC => MARCXML
                    ProcessMARCXML(f1, f2, out protocol, t);
                }
                else if (lst_XML.SelectedIndex == 3)
                {
                    //MARCXML => MARC
                    ProcessXMLMARC(f1, f2, out protocol);
                }
                else if (lst_XML.SelectedIndex == 4)
                {
                    //MARC -> JSON Processing
                    SetText(txt_Results, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global",
                        "messages/status_bar", "Processing file...Please wait."));
                    Application.DoEvents();
                    start = DateTime.Now;
                    // The JSON conversions take no encoding options;
                    // lst_XML_SelectedIndexChanged_1 disables those controls for these indexes.
                    numforsent = objEngine.ReadMARCtoJSON(ref f1, ref f2, ref protocol);
                    finish = DateTime.Now;
                    elapsed = finish.Subtract(start);
                    SetText(txt_Results, PrintResults(numforsent, protocol, elapsed));
                }
                else if (lst_XML.SelectedIndex == 5)
                {
                    //JSON->MARC Processing
                    SetText(txt_Results, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global",
                        "messages/status_bar", "Processing file...Please wait."));
                    Application.DoEvents();
                    start = DateTime.Now;
                    numforsent = objEngine.ReadJSONtoMARC(ref f1, ref f2, ref protocol);
                    finish = DateTime.Now;
                    elapsed = finish.Subtract(start);
                    SetText(txt_Results, PrintResults(numforsent, protocol, elapsed));
                }
                else if (lst_XML.SelectedIndex == 6)
                {
                    //JSON -> XML Processing
                    start = DateTime.Now;
                    SetText(txt_Results, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global",
                        "messages/status_bar", "Processing file...Please wait."));
                    Application.DoEvents();

                    try
                    {
                        // The JSON-to-XML call returns no record count, so numforsent stays 0.
                        // PrintResults then reports a transformation instead of a count, and Edit
                        // Records stays disabled.
                        objEngine.ReadJSONtoXML(ref f1, ref f2, ref protocol);
                        numforsent = 0;
                    }
                    catch
                    {
                        txt_Results.ForeColor = Color.Red;
                        
                        SetText(txt_Results, PrintResults("Some records appear to be invalid and were processed using MarcEdit's loose breaking algorithm.  It's recommended that you use the MarcValidator to identify the invalid records"));
                        objEngine.Dispose();
                        VisiblePicture(pictValidate, true);
                    }

                    finish = DateTime.Now;
                    elapsed = finish.Subtract(start);


                    // The engine's error-handler flag turns the result red and reveals the
                    // validate icon.
                    if (objEngine.UsedErrorHandler)
                    {
                        txt_Results.ForeColor = Color.Red;
                        SetText(txt_Results, PrintResults(numforsent, protocol, elapsed, "JSON File may be in error."));
                        VisiblePicture(pictValidate, true);
                        Application.DoEvents();
                    }
                    else
                    {
                        SetText(txt_Results, PrintResults(numforsent, protocol, elapsed));
                    }

                    if (numforsent > 0) EnableButton(cmdEdit, true);
                }
                else if (lst_XML.SelectedIndex == 7)
                {
                    //'XML -> JSON Processing
                    start = DateTime.Now;
                    SetText(txt_Results, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global",
                        "messages/status_bar", "Processing file...Please wait."));
                    Application.DoEvents();

                    try
                    {
                        // As with JSON to XML, no count is returned and the result reports a
                        // transformation.
                        objEngine.ReadXMLtoJSON(ref f1, ref f2, ref protocol);
                        numforsent = 0;
                    }
                    catch
                    {
                        txt_Results.ForeColor = Color.Red;
                        SetText(txt_Results, PrintResults("Some records appear to be invalid and were processed using MarcEdit's loose breaking algorithm.  It's recommended that you use the MarcValidator to identify the invalid records"));
                        objEngine.Dispose();
                        VisiblePicture(pictValidate, true);
                    }

                    finish = DateTime.Now;
                    elapsed = finish.Subtract(start);


                    if (objEngine.UsedErrorHandler)
                    {
                        txt_Results.ForeColor = Color.Red;
                        SetText(txt_Results, PrintResults(numforsent, protocol, elapsed, "XML File may be in error."));
                        VisiblePicture(pictValidate, true);
                        Application.DoEvents();
                    }
                    else
                    {
                        SetText(txt_Results, PrintResults(numforsent, protocol, elapsed));
                    }

                    if (numforsent > 0) EnableButton(cmdEdit, true);
                }
                else if (lst_XML.SelectedIndex == 8) // BIBFrame => MARC
                {
                    start = DateTime.Now;
                    SetText(txt_Results, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global",
                        "messages/status_bar", "Processing file...Please wait."));
                    Application.DoEvents();

                    try
                    {
                        // Output is written as Windows-1252 text through ProcessBibFrameRecord,
                        // one record for each matched Work and Instance pair.
                        StreamWriter sw = new StreamWriter(f2, false, System.Text.Encoding.GetEncoding(1252));

                        // Works and Instances hold nodes still waiting for their partner, keyed by
                        // rdf:about with the #Work or #Instance suffix removed, so abc#Work and
                        // abc#Instance pair as abc. Whichever node arrives second triggers
                        // conversion and removes its partner. Nodes that never find a partner are
                        // not written.
                        Dictionary<string, string> Works = new Dictionary<string, string>();
                        Dictionary<string, string> Instances = new Dictionary<string, string>();
                        // Each pair is wrapped in this rdf:RDF root, which declares the namespace
                        // prefixes the fragments use and is closed by a literal end tag.
                        string xml_open_header = "<rdf:RDF xmlns:bf=\"http://id.loc.gov/ontologies/bibframe/\" xmlns:bflc=\"http://id.loc.gov/ontologies/bflc/\" xmlns:madsrdf=\"http://www.loc.gov/mads/rdf/v1#\" xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\" xmlns:rdfs=\"http://www.w3.org/2000/01/rdf-schema#\">";

                        // Let's read and process - bf:Work first and make the structure...at least it will save a bit of time, I think..
                        XmlTextReader rdfReader;

                        try
                        {
                            rdfReader = new XmlTextReader(f1);
                            // A null resolver stops the reader from fetching external resources
                            // such as DTDs.
                            rdfReader.XmlResolver = null;
                        }
                        catch (Exception ex)
                        {
                            cglobal.mglobal.RaiseError(ex.ToString());
                            // This break leaves the outer pass loop, so nothing further runs for
                            // this file.
                            break;
                        }

                        bool skipRead = false;
                        // ReadOuterXml already moves the reader to the node after the element.
                        // skipRead makes the next iteration examine that node instead of calling
                        // Read and stepping past it.
                        while (skipRead || rdfReader.Read())
                        {
                            skipRead = false;
                            if (rdfReader.NodeType == XmlNodeType.Element)
                            {
                                if (rdfReader.LocalName == "Work")
                                {
                                    // Get the work id #
                                    string? id = rdfReader.GetAttribute("rdf:about");
                                    // A Work without rdf:about gives a null id, and Replace then
                                    // throws into the catch below.
                                    id = id.Replace("#Work", "");

                                    // Read the xml 
                                    string workXml = rdfReader.ReadOuterXml();
                                    skipRead = true;

                                    if (Instances.ContainsKey(id))
                                    {
                                        // generate and send the xml
                                        string rdf = xml_open_header + "\n" +
                                                     workXml + "\n" +
                                                     Instances[id] + "</rdf:RDF>";

                                        cglobal.mglobal.ProcessBibFrameRecord(rdf, sw, ck_Marc8.Checked, out protocol);
                                        Instances.Remove(id);
                                    }
                                    else
                                    {
                                        // Add throws on a repeated id, which ends the conversion
                                        // through the catch below.
                                        Works.Add(id, workXml);
                                    }
                                }

                                if (rdfReader.LocalName == "Instance")
                                {
                                    // Get the instance id #
                                    string? id = rdfReader.GetAttribute("rdf:about");
                                    id = id.Replace("#Instance", "");

                                    // Read the xml 
                                    string instanceXml = rdfReader.ReadOuterXml();
                                    skipRead = true;

                                    if (Works.ContainsKey(id))
                                    {
                                        // generate and send the xml
                                        string rdf = xml_open_header + "\n" +
                                                     Works[id] + "\n" +
                                                     instanceXml + "</rdf:RDF>";

                                        cglobal.mglobal.ProcessBibFrameRecord(rdf, sw, ck_Marc8.Checked, out protocol);
                                        Works.Remove(id);
                                    }
                                    else
                                    {
                                        // Add throws on a repeated Instance id, which ends the
                                        // conversion in the same way.
                                        Instances.Add(id, instanceXml);
                                    }
                                }
                            }
                        }

                        sw.Close();

                        finish = DateTime.Now;
                        elapsed = finish.Subtract(start);
                    }
                    catch
                    {
                        txt_Results.ForeColor = Color.Red;
                        SetText(txt_Results, PrintResults("Some records appear to be invalid and were processed using MarcEdit's loose breaking algorithm.  It's recommended that you use the MarcValidator to identify the invalid records"));
                        objEngine.Dispose();
                        VisiblePicture(pictValidate, true);
                    }

                    finish = DateTime.Now;

                    // The result line follows the same error-handler check as the JSON branches;
                    // protocol holds the value from the last ProcessBibFrameRecord call.
                    if (objEngine.UsedErrorHandler)
                    {
                        txt_Results.ForeColor = Color.Red;
                        SetText(txt_Results, PrintResults(numforsent, protocol, elapsed, "XML File may be in error."));
                        VisiblePicture(pictValidate, true);
                        Application.DoEvents();
                    }
                    else
                    {
                        SetText(txt_Results, PrintResults(numforsent, protocol, elapsed));
                    }

                    if (numforsent > 0) EnableButton(cmdEdit, true);
                }
                else
                {
                    var sconvert = "";
                    mglobal.xml_funct myfunct;
                    // Items past index 8 are user functions, fetched from sortedList by their
                    // display text.
                    myfunct = (mglobal.xml_funct)sortedList[lst_XML.Items[lst_XML.SelectedIndex].ToString()];

                    // A getRemote column of yes, in any case, is passed to the engine's XSLT
                    // calls.
                    if (myfunct.getRemote.ToLower() == "yes") getRemote = true;

                    // A path ending in .xprofile runs the delimited-text profile instead of any
                    // stylesheet.
                    if (myfunct.spath.ToLower().EndsWith(".xprofile"))
                        ProcessProfileWizard(myfunct);
                    //' MARC to MARCXML
                    else if (myfunct.start == 0 && myfunct.end == mglobal.xml_type.xmlmarc)
                        ProcessMARCXML(f1, f2, out protocol, t);
                    else if (myfunct.start == mglobal.xml_type.xmlmarc && myfunct.end == 0)
                    {
                        // A to-MARC-8 flag of yes ticks and enables ck_Marc8 only for this
                        // conversion, because ProcessXMLMARC reads that box. The box is then
                        // cleared and disabled again.
                        if (myfunct.toMarc8.ToLower() == "yes")
                        {
                            SetCheck(ck_Marc8, true);
                            EnableCheck(ck_Marc8, true);
                        }

                        ProcessXMLMARC(f1, f2, out protocol);
                        if (myfunct.toMarc8.ToLower() == "yes")
                        {
                            SetCheck(ck_Marc8, false);
                            EnableCheck(ck_Marc8, false);
                        }
                    }
                    else
                    {
                        // Engine column 0 defers to the xslt_engine setting, where saxon selects
                        // Saxon and anything else MSXML. Column value 1 forces MSXML, and any
                        // other value Saxon.
                        if (myfunct.lEngine == 0)
                        {
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "xslt_engine", "msxml",
                                ref sconvert);
                            if (sconvert.ToLower() == "saxon")
                                objEngine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.SAXON;
                            else
                                objEngine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.MSXML;
                        }
                        else if (myfunct.lEngine == 1)
                        {
                            objEngine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.MSXML;
                        }
                        else
                        {
                            objEngine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.SAXON;
                        }

                        // MARC to XML
                        if (myfunct.start == 0 && myfunct.end == mglobal.xml_type.other)
                        {
                            var s2 = myfunct.spath;
                            // A stylesheet path that no longer exists is retried as the same file
                            // name in the XSLT folder. If that file is missing too, a message is
                            // shown, but processing continues with the original path.
                            if (!File.Exists(s2))
                            {
                                var s1 = Path.GetFileName(s2);
                                s1 = cglobal.mglobal.XSLTPath() + s1;

                                if (File.Exists(s1))
                                    s2 = s1;
                                else
                                    cglobal.mglobal.RaiseMessage("Unable to locate the XSLT function path set to: " +
                                                                 s2 +
                                                                 ".\nYou can reset the XSLT path by modifying the xml functions list.");
                            }

                            SetText(txt_Results, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global",
                                "messages/status_bar", "Processing file...Please wait."));
                            Application.DoEvents();
                            start = DateTime.Now;
                            // A code-page encoding is applied to the engine before the MARC input
                            // is read.
                            if (t != "marc8" && t != "utf8")
                                objEngine.UserDefined_Encoding = Encoding.GetEncoding(Convert.ToInt32(t));

                            numforsent = objEngine.ReadMARCtoXML(ref f1, ref f2, ref s2, getRemote, ref protocol);
                            finish = DateTime.Now;
                            elapsed = finish.Subtract(start);
                            SetText(txt_Results, PrintResults(numforsent, protocol, elapsed, objEngine.XSLTError));
                        }
                        else
                        {
                            //XML to XML
                            if ((myfunct.start == mglobal.xml_type.xmlmarc ||
                                 myfunct.start == mglobal.xml_type.other) &&
                                (myfunct.end == mglobal.xml_type.other ||
                                 myfunct.end == mglobal.xml_type.xmlmarc))
                            {
                                var s2 = myfunct.spath;
                                // Same stylesheet fallback as the MARC-to-XML branch.
                                if (!File.Exists(s2))
                                {
                                    var s1 = Path.GetFileName(s2);
                                    s1 = cglobal.mglobal.XSLTPath() + s1;

                                    if (File.Exists(s1))
                                        s2 = s1;
                                    else
                                        cglobal.mglobal.RaiseMessage(
                                            "Unable to locate the XSLT function path set to: " + s2 +
                                            ".\nYou can reset the XSLT path by modifying the xml functions list.");
                                }

                                SetText(txt_Results, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global",
                                    "messages/status_bar", "Processing file...Please wait."));
                                Application.DoEvents();
                                start = DateTime.Now;
                                numforsent = objEngine.ReadXMLtoXML(ref f1, ref f2, ref s2, getRemote, ref protocol);
                                finish = DateTime.Now;
                                elapsed = finish.Subtract(start);
                                SetText(txt_Results, PrintResults(numforsent, protocol, elapsed, objEngine.XSLTError));
                                // This break ends the pass here, as the final break would.
                                break;
                            }

                            if (myfunct.start == mglobal.xml_type.other && myfunct.end == mglobal.xml_type.none)
                            {
                                //XML to MARC
                                var s0 = "";
                                var s2 = myfunct.spath;
                                // Same stylesheet fallback as the branches above.
                                if (!File.Exists(s2))
                                {
                                    var s1 = Path.GetFileName(s2);
                                    s1 = cglobal.mglobal.XSLTPath() + s1;

                                    if (File.Exists(s1))
                                        s2 = s1;
                                    else
                                        cglobal.mglobal.RaiseMessage(
                                            "Unable to locate the XSLT function path set to: " + s2 +
                                            ".\nYou can reset the XSLT path by modifying the xml functions list.");
                                }

                                // The MARCXML stylesheet setting is passed alongside the
                                // function's own stylesheet. A to-MARC-8 flag of yes adds mode 3.
                                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref s0);

                                SetText(txt_Results, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global",
                                    "messages/status_bar", "Processing file...Please wait."));
                                Application.DoEvents();
                                start = DateTime.Now;

                                if (myfunct.toMarc8.ToLower() == "yes")
                                    numforsent =
                                        objEngine.ReadXMLtoMARC(ref f1, ref f2, ref s2, ref s0, getRemote, ref protocol, 3);
                                else
                                    numforsent =
                                        objEngine.ReadXMLtoMARC(ref f1, ref f2, ref s2, ref s0, getRemote, ref protocol);

                                finish = DateTime.Now;
                                elapsed = finish.Subtract(start);
                                SetText(txt_Results, PrintResults(numforsent, protocol, elapsed, objEngine.XSLTError));
                            }
                            else
                            {
                                // JSON input is first converted to generic XML in a temp file,
                                // then run through the function's stylesheet into the destination.
                                // A false return from ReadJSONtoXML reports its protocol and
                                // stops.
                                if (myfunct.start == mglobal.xml_type.json && (myfunct.end == mglobal.xml_type.xmlmarc || myfunct.end == mglobal.xml_type.other))
                                {
                                    var s2 = myfunct.spath;
                                    
                                    if (!File.Exists(s2))
                                    {
                                        var s1 = Path.GetFileName(s2);
                                        s1 = cglobal.mglobal.XSLTPath() + s1;

                                        if (File.Exists(s1))
                                            s2 = s1;
                                        else
                                            cglobal.mglobal.RaiseMessage(
                                                "Unable to locate the XSLT function path set to: " + s2 +
                                                ".\nYou can reset the XSLT path by modifying the xml functions list.");
                                    }

                                    SetText(txt_Results, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global",
                                        "messages/status_bar", "Processing file...Please wait."));
                                    Application.DoEvents();
                                    start = DateTime.Now;

                                    string tempFile = cglobal.mglobal.GenerateTempFile("");

                                    // Generate a temp file and process the json using ReadJSONtoXML

                                    if (!objEngine.ReadJSONtoXML(ref f1, ref tempFile, ref protocol))
                                    {
                                        finish = DateTime.Now;
                                        elapsed = finish.Subtract(start);
                                        SetText(txt_Results, PrintResults(numforsent, protocol, elapsed, protocol.ToString()));
                                        break;
                                    }

                                    // Process the JSON reader to XML
                                    numforsent = objEngine.ReadXMLtoXML(ref tempFile, ref f2, ref s2, getRemote, ref protocol);
                                    finish = DateTime.Now;
                                    elapsed = finish.Subtract(start);
                                    SetText(txt_Results, PrintResults(numforsent, protocol, elapsed, protocol.ToString()));
                                }
                                else if (myfunct.start == mglobal.xml_type.json && myfunct.end == mglobal.xml_type.none)
                                {
                                    var s2 = myfunct.spath;


                                    if (!File.Exists(s2))
                                    {
                                        var s1 = Path.GetFileName(s2);
                                        s1 = cglobal.mglobal.XSLTPath() + s1;

                                        if (File.Exists(s1))
                                            s2 = s1;
                                        else
                                            cglobal.mglobal.RaiseMessage(
                                                "Unable to locate the XSLT function path set to: " + s2 +
                                                ".\nYou can reset the XSLT path by modifying the xml functions list.");
                                    }

                                    SetText(txt_Results, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global",
                                        "messages/status_bar", "Processing file...Please wait."));
                                    Application.DoEvents();
                                    start = DateTime.Now;

                                    string tempFile = cglobal.mglobal.GenerateTempFile("");

                                    // Generate a temp file and process the json using ReadJSONtoXML

                                    if (!objEngine.ReadJSONtoXML(ref f1, ref tempFile, ref protocol))
                                    {
                                        finish = DateTime.Now;
                                        elapsed = finish.Subtract(start);
                                        SetText(txt_Results, PrintResults(numforsent, protocol, elapsed, protocol.ToString()));
                                        break;
                                    }

                                    string tempFile2 = cglobal.mglobal.GenerateTempFile("");

                                    // Process the JSON reader to XML
                                    numforsent = objEngine.ReadXMLtoXML(ref tempFile, ref tempFile2, ref s2, getRemote, ref protocol);

                                    if (numforsent < 0)
                                    {
                                        finish = DateTime.Now;
                                        elapsed = finish.Subtract(start);
                                        SetText(txt_Results, PrintResults(numforsent, protocol, elapsed, protocol.ToString()));
                                        break;
                                    }

                                    if (myfunct.toMarc8.ToLower() == "yes")
                                    {
                                        SetCheck(ck_Marc8, true);
                                        EnableCheck(ck_Marc8, true);
                                    }

                                    ProcessXMLMARC(tempFile2, f2, out protocol);

                                    if (myfunct.toMarc8.ToLower() == "yes")
                                    {
                                        SetCheck(ck_Marc8, false);
                                        EnableCheck(ck_Marc8, false);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ae)
            {
                // Any exception in the pass shows its full text and names the record or character
                // set as the likely cause. It then reveals the validate icon and disposes the
                // engine.
                MessageBox.Show(ae.ToString());
                SetText(txt_Results, "Stopping...Invalid Record or characterset");
                VisiblePicture(pictValidate, true);
                objEngine.Dispose();
                Application.DoEvents();
            }

            break;
        }
    }

    private void ProcessProfileWizard(mglobal.xml_funct myfunct)
    {
        // Delimited filing characters come from the config folder, then the shadow config folder.
        // If neither has the file, the parser gets null.
        var dfile = cglobal.mglobal.ConfigDataPath() + "delimited_filing_chars.txt";

        if (!File.Exists(dfile))
        {
            dfile = cglobal.mglobal.ShadowConfigsDataPath() + "delimited_filing_chars.txt";
            if (!File.Exists(dfile))
                dfile = null;
        }

        var d2 = txt_Dest.Text;
        var d1 = txt_Source.Text;
        var prot = 0;
        var objParse = new delimitedText();
        // The parser's status event is wired to a handler that takes no action.
        objParse.UpdateStatus += ObjParse_UpdateStatus;
        var start = DateTime.Now;
        var finish = DateTime.Now;
        TimeSpan elapsed;
        var numforsent = 0;
        var temp = cglobal.mglobal.GenerateTempFile("");
        // The profile first writes mnemonic text to a temp file. A false return shows the parser's
        // last error, joined onto one line, in red.
        if (!objParse.ProcessProfile(d1, temp, myfunct.spath, dfile))
        {
            txt_Results.ForeColor = Color.Red;
            SetText(txt_Results, "Error: " + objParse.LastError.Replace("\n", " "));
            Application.DoEvents();
        }
        else
        {
            var temp2 = "";
            var MARC = cglobal.mglobal.CreateMARCEngine();
            // End types other than marc, none and xmlmarc leave numforsent at 0 and only report timing.
            if (myfunct.end == mglobal.xml_type.marc || myfunct.end == mglobal.xml_type.none)
                numforsent = MARC.ReadMnemonic(ref temp, ref d2, ref prot);

            // For MARCXML output, the mnemonic text becomes MARC in a second temp file and then
            // MARCXML, using cglobal.UseMARC_Namespace. The reported count comes from the last
            // step.
            if (myfunct.end == mglobal.xml_type.xmlmarc)
            {
                temp2 = cglobal.mglobal.GenerateTempFile("");

                numforsent = MARC.ReadMnemonic(ref temp, ref temp2, ref prot);
                numforsent = MARC.ReadMARCXML(ref temp2, ref d2, cglobal.UseMARC_Namespace, ref prot);
            }

            finish = DateTime.Now;
            elapsed = finish.Subtract(start);
            SetText(txt_Results, PrintResults(numforsent, prot, elapsed));
        }
    }

    private void ObjParse_UpdateStatus(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Shows the message in a box and returns a fixed line for the results box, so callers pass the
    /// return straight to SetText.
    /// </summary>
    private string PrintResults(string sMessage)
    {
        MessageBox.Show(sMessage);
        return "Error...stopping.";
    }


    private string PrintResults(int num, int Err, TimeSpan t)
    {
        // Same as the four-argument overload with no extra message.
        return PrintResults(num, Err, t, "");
    }

    /// <summary>
    /// Builds the results line. Times above 240 whole seconds are shown in minutes: a 300-second
    /// run shows 5.000000 minutes, a 90-second run 90.000000 seconds. Dictionary texts may contain
    /// {recs_processed}, {nnn} and {error_number}, which are filled in.
    /// </summary>
    private string PrintResults(int num, int err, TimeSpan t, string sMessage)
    {
        var reM = "";
        string tmsg;
        string nnn;
        if ((int)t.TotalSeconds > 240)
        {
            nnn = t.TotalMinutes.ToString("0.000000");
            tmsg = nnn + " minutes.";
        }
        else
        {
            nnn = t.TotalSeconds.ToString("0.000000");
            tmsg = nnn + " seconds.";
        }

        // With an extra message, a success line gets it appended after two spaces. A non-zero
        // error code instead shows the message in a box and returns the translated error line.
        if (sMessage != "")
        {
            if (err == 0)
            {
                if (num != 0)
                {
                    reM = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                        "frmTools/txt_Results_Success", num + " records were processed in " + tmsg);
                    reM = reM.Replace("{recs_processed}", num.ToString()).Replace("{nnn}", nnn) + "  " + sMessage;
                    return reM;
                }

                if (num == 0 && err == 0)
                {
                    reM = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                        "frmTools/txt_Results_Transform", "Records have been transformed in " + tmsg);
                    reM = reM.Replace("{nnn}", nnn) + "  " + sMessage;
                    return reM;
                }
            }
            else
            {
                reM = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error",
                    "Error Number: " + err);
                reM = TranslateError(err) + " " + reM.Replace("{error_number}", err.ToString());
                MessageBox.Show(sMessage);
                return reM;
            }
        }


        // Without an extra message, any error code takes precedence over the count. Otherwise a
        // non-zero count gives the success text and a zero count the transformed text.
        if (err != 0)
        {
            reM = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error",
                "Error Number: " + err);
            reM = TranslateError(err) + " " + reM.Replace("{error_number}", err.ToString());
            return reM;
        }

        if (num != 0)
        {
            reM = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Success",
                num + " records were processed in " + tmsg);
            reM = reM.Replace("{recs_processed}", num.ToString()).Replace("{nnn}", nnn);
            return reM;
        }

        if (num == 0 && err == 0)
        {
            reM = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                "frmTools/txt_Results_Transform", "Records have been transformed in " + tmsg);
            reM = reM.Replace("{nnn}", nnn);
            return reM;
        }

        return "";
    }

    /// <summary>
    /// Maps engine error codes to short descriptions. Unknown codes give an empty string, leaving
    /// only the dictionary's error-number text.
    /// </summary>
    private string TranslateError(int err)
    {
        switch (err)
        {
            case -99:
                return "Undefined error reported.";
            case -1:
                return "Dependency or object could not be initialized.";
            case -2:
                return "File permissions error related to the source or dest. file.";
            case -3:
                return "Undefined Filetype.";
            case -4:
                return "File cannot be located.";
            case -5:
                return "Source or Dest. file is marked as readonly.";
            case -6:
                return "XSLT processing error.";
            case -7:
                // A record-too-large error also reveals the truncate option, so the user can tick
                // it and run again.
                VisibleCheck(ckTruncate, true);
                return "Record too large error (larger than 99,999 bytes).";
            case -8:
                return "Directory is not valid.";
            case -9:
                return "Cannot create a directory.";
            case -10:
                return "XSLT file/variable not defined.";
            case -11:
                return "Invalid File format.";
            case -500:
                return "Generic Error (unknown)";
            case -100:
                return "Malformed process.  Format or object undefined.";
        }

        return "";
    }

   

    private void lst_XML_Click(object sender, EventArgs e)
    {
        // For the first four operations, both encoding boxes are enabled and cleared, with UTF-8
        // disabled for MARCXML to MARC. Other operations disable both boxes.
        switch (lst_XML.SelectedIndex)
        {
            case 0:
            case 1:
            case 2:
            case 3:
                ck_Marc8.Enabled = true;
                ck_UTF8.Enabled = true;
                ck_Marc8.Checked = false;
                if (lst_XML.SelectedIndex == 3)
                    ck_UTF8.Enabled = false;
                ck_UTF8.Checked = false;
                break;
            default:
                ck_Marc8.Enabled = false;
                ck_UTF8.Enabled = false;
                break;
        }
    }

    private void mnuToolsXML_Click(object sender, EventArgs e)
    {
        new frm_xmlfunctions().ShowDialog(this);
        // The list is rebuilt after the editor closes so added or renamed functions appear.
        BuildList();
    }

    private void cmdEdit_Click(object sender, EventArgs e)
    {
        string s1 = cmd_encoding.Text;
        meEditor x = null;

        // A code-page encoding is passed to the editor unless UTF-8 conversion was ticked, in
        // which case utf8 is passed. For marc8 or utf8 the editor gets null.
        if (s1.ToLower() != "marc8" && s1.ToLower() != "utf8")
        {
            if (ck_UTF8.Checked)
                x = new meEditor("utf8");
            else
                x = new meEditor(s1);
        }
        else
        {
            x = new meEditor(null);
        }

        // bool_exit is cleared because the main window is shown here. Close then runs pClose,
        // which takes no further action while a main window exists.
        bool_exit = false;
        if (cglobal.gfrmMain == null) new frmMain(false);
        cglobal.gfrmMain.Show();
        x.Show();
        // The editor opens the destination file, the output of the last run.
        x.LoadFile(txt_Dest.Text);
        Close();
    }

    private void ck_Marc8_Click(object sender, EventArgs e)
    {
        // The two conversion boxes exclude each other, so ticking one clears the other.
        if (ck_UTF8.Checked) ck_UTF8.Checked = false;
    }

    private void ck_UTF8_Click(object sender, EventArgs e)
    {
        if (ck_Marc8.Checked) ck_Marc8.Checked = false;
    }

    private void opt_Breaker_CheckedChanged(object sender, EventArgs e)
    {
    }

    private void opt_Maker_CheckedChanged(object sender, EventArgs e)
    {
    }

    private void opt_MARC_XML_CheckedChanged(object sender, EventArgs e)
    {
    }

    private void opt_XML_MARC_CheckedChanged(object sender, EventArgs e)
    {
    }

    private void lst_XML_SelectedIndexChanged(object sender, EventArgs e)

    {
    }

    private void mnuToolsExtract_Click(object sender, EventArgs e)
    {
        var test1 = new frmSelectMARCRecords();
        // Opens the record selection tool in modify mode, since bool_Delete is false.
        test1.bool_Delete = false;
        test1.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "frmMain", "title",
            "MarcEdit.NET: Modify Selected MARC Records");
        test1.ShowDialog(this);
    }

    private void mPanel_Paint(object sender, PaintEventArgs e)
    {
    }

    private void mnuHelpContents_Click(object sender, EventArgs e)
    {
        cglobal.mglobal.OpenHelp();
    }

    private void lnkbrowse1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        mnuFileOpen_Click(sender, new EventArgs());
    }

    private void lbbrowse2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        mnuFileSave_Click(sender, new EventArgs());
    }

    private void frmTools_Resize(object sender, EventArgs e)
    {
        if (cglobal.IsWindows) return;
    }

    private void objStatus_UpdateStatus(object sender, EventArgs e)
    {
        // Raised by the status window and read by the polling loop in cmdExecute_Click.
        bcancel_process = true;
    }

    // Thread/invoke methods.
    private void SetCheck(CheckBox t, bool b)
    {
        // From a worker thread, the call is re-sent through Invoke with the matching callback
        // delegate and blocks until the UI thread runs it. On the UI thread the property is set
        // directly. The waiting loop in cmdExecute_Click pumps messages, which lets these calls
        // complete during a run.
        if (t.InvokeRequired)
        {
            var d = new SetCheckCallback(SetCheck);
            Invoke(d, t, b);
        }
        else
        {
            t.Checked = b;
        }
    }

    private void EnableCheck(CheckBox t, bool b)
    {
        // Same Invoke pattern as SetCheck, for the Enabled property.
        if (t.InvokeRequired)
        {
            var d = new EnableCheckCallback(EnableCheck);
            Invoke(d, t, b);
        }
        else
        {
            t.Enabled = b;
        }
    }

    private void VisibleCheck(CheckBox t, bool b)
    {
        // Same Invoke pattern, for a check box's visibility. TranslateError uses it to reveal the
        // truncate option.
        if (t.InvokeRequired)
        {
            var d = new VisibleCheckCallback(VisibleCheck);
            Invoke(d, t, b);
        }
        else
        {
            t.Visible = b;
        }
    }

    private void VisiblePicture(PictureBox t, bool b)
    {
        // Same Invoke pattern, for the validate icon's visibility.
        if (t.InvokeRequired)
        {
            var d = new VisiblePictureCallback(VisiblePicture);
            Invoke(d, t, b);
        }
        else
        {
            t.Visible = b;
        }
    }

    private void EnableButton(Button t, bool b)
    {
        // Same Invoke pattern, for enabling the Edit Records button.
        if (t.InvokeRequired)
        {
            var d = new EnableButtonCallback(EnableButton);
            Invoke(d, t, b);
        }
        else
        {
            t.Enabled = b;
        }
    }

    private void SetText(TextBox t, string text)
    {
        // Same Invoke pattern, for replacing a text box's text.
        if (t.InvokeRequired)
        {
            var d = new SetTextCallback(SetText);
            Invoke(d, t, text);
        }
        else
        {
            t.Text = text;
        }
    }

    private void txt_Source_DragDrop(object sender, DragEventArgs e)
    {
        // Takes the first dropped file. On Windows its path is converted with ToLongName.
        var f1 = ((string[])e.Data.GetData("FileName"))[0];

        if (cglobal.IsWindows)
        {
            f1 = cglobal.mglobal.ToLongName(f1);
        }

        txt_Source.Text = f1;
        // Suggests an output by swapping the extension for the chosen operation: with MarcBreaker,
        // recs.mrc gives recs.mrk. Other operations keep the dropped file's own name, which
        // already exists, so NextAvailableFilename supplies another. A name with no dot makes
        // Substring throw.
        if (lst_XML.SelectedIndex == 0)
            f1 = f1.Substring(0, f1.LastIndexOf('.')) + ".mrk";
        else if (lst_XML.SelectedIndex == 1)
            f1 = f1.Substring(0, f1.LastIndexOf('.')) + ".mrc";
        else if (lst_XML.SelectedIndex == 2)
            f1 = f1.Substring(0, f1.LastIndexOf('.')) + ".xml";
        else if (lst_XML.SelectedIndex == 3)
            f1 = f1.Substring(0, f1.LastIndexOf('.')) + ".mrc";

        if (!File.Exists(f1))
        {
            txt_Dest.Text = f1;
        }
        else
        {
            try
            {
                // An error from NextAvailableFilename is ignored, leaving the destination box
                // unchanged.
                txt_Dest.Text = cglobal.mglobal.NextAvailableFilename(f1);
            }
            catch
            {
            }
        }
    }

    private void txt_Source_DragEnter(object sender, DragEventArgs e)
    {
        e.Effect = DragDropEffects.Copy;
    }

    private void txt_Dest_DragEnter(object sender, DragEventArgs e)
    {
        e.Effect = DragDropEffects.Copy;
    }

    private void txt_Dest_DragDrop(object sender, DragEventArgs e)
    {
        // A file dropped on the destination box is used as is, after the same ToLongName
        // conversion on Windows.
        var f1 = ((string[])e.Data.GetData("FileName"))[0];
        if (cglobal.IsWindows)
        {
            f1 = cglobal.mglobal.ToLongName(f1);
        }

        txt_Dest.Text = f1;
    }

    private void pic_clear_input_Click(object sender, EventArgs e)
    {
        txt_Source.Text = "";
    }

    private void pic_clear_output_Click(object sender, EventArgs e)
    {
        txt_Dest.Text = "";
    }

    private void txt_Source_TextChanged(object sender, EventArgs e)
    {
        // Restores the encoding choice last used with this input type, as saved by
        // cmdExecute_Click. A stored -1 or 0 leaves both boxes unchanged.
        if (txt_Source.Text.Trim().Length > 0)
        {
            var checkdata = "";
            if (txt_Source.Text.ToLower().EndsWith(".mrc"))
            {
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "last_translation_mrc", "-1",
                    ref checkdata);
                if (checkdata == "1")
                    ck_Marc8.Checked = true;
                else if (checkdata == "2") ck_UTF8.Checked = true;
            }
            else if (txt_Source.Text.ToLower().EndsWith(".mrk") || txt_Source.Text.ToLower().EndsWith(".mrk8"))
            {
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "last_translation_mrk", "0",
                    ref checkdata);
                if (checkdata == "1")
                    ck_Marc8.Checked = true;
                else if (checkdata == "2") ck_UTF8.Checked = true;
            }
        }
    }

    private void pictureBox1_Click(object sender, EventArgs e)
    {
        mnuFileSave_Click(sender, new EventArgs());
    }

    private void pictureBox2_Click(object sender, EventArgs e)
    {
        mnuFileOpen_Click(sender, new EventArgs());
    }

    private void frmTools_FormClosed(object sender, FormClosedEventArgs e)
    {
        string hh = "0";
        string ee = "0";
        // Saves whether the highlight and encoding panels were open, as 1 or 0.
        if (isEncoding_Open) ee = "1";
        if (isHighlight_Open) hh = "1";

        cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marctools_highlight_open", hh);
        cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "marctools_encoding_open", ee);
    }

    private void mARCCompareToolStripMenuItem_Click(object sender, EventArgs e)
    {
        var tmp = new frmAltalixCompare();
        tmp.Show();
    }

    private void editXMLToolsToolStripMenuItem_Click(object sender, EventArgs e)
    {
        mnuToolsXML_Click(sender, new EventArgs());
    }

    private void toolHelp_Click(object sender, EventArgs e)
    {
        cglobal.mglobal.OpenHelp();
    }

    private void editXMLFunctionListToolStripMenuItem_Click(object sender, EventArgs e)
    {
        new frm_xmlfunctions().ShowDialog(this);
        BuildList();
    }

    private void mARCSplitToolStripMenuItem_Click(object sender, EventArgs e)
    {
        new frmMARCSplit().ShowDialog(this);
    }

    private void mARCJoinToolStripMenuItem_Click(object sender, EventArgs e)
    {
        new frmMARCJoin().ShowDialog(this);
    }

    private void mARCCompareToolStripMenuItem_Click_1(object sender, EventArgs e)

    {
        frmAltalixCompare tmp = new frmAltalixCompare();
        tmp.Show();
    }

    private void characterConversionToolsToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Opens the character conversion tool with its first encoding and target choices selected.
        var tmp = new frmCharacterConversions();
        tmp.charEncoding = 0;
        tmp.cmd_encoding.SelectedIndex = 0;
        tmp.cmbfinal.SelectedIndex = 0;
        tmp.ShowDialog(this);
    }

    private void batchProcessFunctionToolStripMenuItem_Click(object sender, EventArgs e)
    {
        new frmBatchProcessRecords().ShowDialog(this);
    }

    private void mARCValidatorToolStripMenuItem_Click(object sender, EventArgs e)
    {
        frmvalidator tmp = new frmvalidator(false);
        // Passes the current source to the validator only for .mrc or .mrk files.
        if (txt_Source.Text.Trim().Length > 0)
            if (txt_Source.Text.ToLower().EndsWith(".mrc") || txt_Source.Text.ToLower().EndsWith(".mrk"))
                tmp.txt_Source.Text = txt_Source.Text;
        tmp.Show();
    }

    private void helpToolStripMenuItem_Click(object sender, EventArgs e)
    {
        cglobal.mglobal.OpenHelp();
    }

    private void toolStripMenuItem3_Click(object sender, EventArgs e)
    {
        bool_exit = true;
        Close();
    }


    private void uNIMARCToolsToolStripMenuItem_Click(object sender, EventArgs e)
    {
        var frmUni = new frmUnimarc();
        frmUni.ShowDialog();
    }

    private void cmd_encoding_SelectedIndexChanged(object sender, EventArgs e)
    {
        // MARC-8 conversion is offered only while the encoding is MARC8 or UTF8; choosing a code
        // page disables it.
        if (cmd_encoding.SelectedItem.ToString().ToLower() != "marc8" &&
            cmd_encoding.SelectedItem.ToString().ToLower() != "utf8")
            ck_Marc8.Enabled = false;
        else
            ck_Marc8.Enabled = true;

        Application.DoEvents();
    }

    private void lst_XML_SelectedIndexChanged_1(object sender, EventArgs e)
    {
        bool bVisible = true;

        // The JSON operations at indexes 4 and 5 disable all encoding controls; other indexes
        // enable them.
        if (lst_XML.SelectedIndex == 4 || lst_XML.SelectedIndex == 5)
            bVisible = false;
        else
            bVisible = true;

        cmd_encoding.Enabled = bVisible;
        ck_Marc8.Enabled = bVisible;
        ck_UTF8.Enabled = bVisible;
    }

    private void mnuToolsMarcMerge_Click(object sender, EventArgs e)
    {
        frmUtilities frmUti = new frmUtilities();
        // Opens the utilities window on its merge panel.
        frmUti.SetPanelVisible(frmUti.PMerge1);
        frmUti.ShowDialog();
    }

    private void mnuContextHelp_KeyDown(object sender, KeyEventArgs e)
    {
        // Passes key presses in the help box to the shared help search, along with the lookup
        // table and the drop-down used for results.
        cglobal.mglobal.Help_KeyDownEvent(ref mnuContextHelp, ref pContext_Hash, ref tmp_strip,
            ref private_place_holder, e);
    }

    private void mnuContextHelp_TextChanged(object sender, EventArgs e)
    {
        // Filters the help topics as the user types.
        cglobal.mglobal.Help_TextChanged(ref mnuContextHelp, ref pContextHelp_Collection);
    }

    private void mnuContextHelp_Click(object sender, EventArgs e)
    {
    }

    private void tmp_strip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
    {
        // Lets the shared help code update its placeholder item when the results drop-down closes.
        cglobal.mglobal.Help_Update_Parent(ref private_place_holder, ref tmp_strip);
    }

    private void frmTools_KeyDown(object sender, KeyEventArgs e)
    {
        // The form's KeyPreview setting lets this shortcut work while another control has focus.
        if (e.Control == true && e.KeyCode == Keys.K) //ctrl+k to jump to the help box
            mnuContextHelp.Focus();
    }

    /// <summary>
    /// Collapsing shrinks the group box to its toggle icon's height, moves the results panel up to
    /// the box's bottom and reduces the form by the difference. With the designer's 88-pixel box
    /// and 19-pixel icon, the form loses 69 pixels. Expanding reverses this. Each direction acts
    /// only from the other state, so repeated calls change nothing.
    /// </summary>
    private void SetEncodingOptions(bool bhide)
    {
        if (bhide)
        {
            if (groupBox3.Height >= encoding_group_height)
            {
                pictEncodingAction.Image = Properties.Resources.plus_boarder;
                groupBox3.Height = pictEncodingAction.Height;

                panel2.Top = groupBox3.Bottom;
                Height -= encoding_group_height - pictEncodingAction.Height;
                isEncoding_Open = false;
            }
        }
        else if (bhide == false)
        {
            if (groupBox3.Height < encoding_group_height)
            {
                panel2.Top = panel2_top;
                groupBox3.Height = encoding_group_height;
                Height += encoding_group_height - pictEncodingAction.Height;
                pictEncodingAction.Image = Properties.Resources.minus;
                isEncoding_Open = true;
            }
        }
    }

    private void panel1_Paint(object sender, PaintEventArgs e)
    {
    }

    private void frmTools_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
    }

    private void pictValidate_Click(object sender, EventArgs e)
    {
        // Resets the record counter. If no status window exists, one is created with a caption
        // naming the source file.
        lvCount = 0;
        if (objStatus == null)
        {
            objStatus = new frmStatus();
            objStatus.lbCaption.Text = "Validating file: " + txt_Source.Text;
            Application.DoEvents();
        }

        // After MarcMaker the mnemonic source is validated, and after MarcBreaker the MARC source
        // is checked. Results open only when the validator returns an existing report file.
        if (lst_XML.SelectedIndex == 1)
        {
            marcvalidator.Validator objV = new marcvalidator.Validator();
            objV.UpdateStatus += ObjV_UpdateStatus;
            var d = objV.ValidateMnemonic(txt_Source.Text, false);
            if (d.Trim().Length > 0 && File.Exists(d))
            {
                var rtfResults = new frmResults();
                rtfResults.rEdit.LoadFile(d, RichTextBoxStreamType.PlainText);
                objStatus.Close();

                rtfResults.ShowDialog();
            }
        }
        else if (lst_XML.SelectedIndex == 0)
        {
            marcvalidator.Validator objV = new marcvalidator.Validator();
            objV.UpdateStatus += ObjV_UpdateStatus;
            var c = objV.CheckFile(txt_Source.Text, false);
            if (c.Length >= 1 && File.Exists(c[0]))
            {
                var rtfResults = new frmResults();
                rtfResults.rEdit.LoadFile(c[0], RichTextBoxStreamType.PlainText);
                objStatus.Close();

                // Records the engine corrected during loose breaking are listed above the report.
                if (list_of_errors.Length > 0)
                {
                    list_of_errors = "Records with Errors in them: " + Environment.NewLine + list_of_errors + Environment.NewLine;
                    rtfResults.rEdit.Text = list_of_errors + rtfResults.rEdit.Text;
                }

                rtfResults.ShowDialog();
            }
        }
    }

    private void ObjV_UpdateStatus(object sender, EventArgs e)
    {
        // Each validator status event shows the next value of lvCount in the caption.
        if (objStatus != null)
            objStatus.lbCaption.Text = "Processing approximate record #: " + lvCount++;
    }

    private void lnkTopic1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // Opens the online help topic on character encodings.
        mglobal.OpenURL("https://help.example/learning_marcedit/9-2/dealing-with-character-encodings-in-marcedit/");
    }

    private void lnkTopic4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        frmTroubleShootingWizard wiz = new frmTroubleShootingWizard();
        wiz.Show();
    }

    private void lnkTopic2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        editXMLFunctionListToolStripMenuItem_Click(sender, new EventArgs());
    }

    private void pictEncodingAction_Click(object sender, EventArgs e)
    {
        // Toggles the encoding group, using its current height to tell whether it is open.
        if (groupBox3.Height >= encoding_group_height)
            SetEncodingOptions(true);
        else
            SetEncodingOptions(false);
    }

    private void txt_Results_TextChanged(object sender, EventArgs e)
    {
    }

    private void txt_Results_Enter(object sender, EventArgs e)
    {
        // Restores the full results text on focus when the box was shortened after the run.
        if (txt_Results.Text.Length > 0 && !string.IsNullOrEmpty(p_txt_full_results) && p_txt_full_results != txt_Results.Text)
        {
            txt_Results.Text = p_txt_full_results;
        }
    }


    private void txt_Results_Leave(object sender, EventArgs e)
    {
    }

    private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
    {
        frmOptions f = new frmOptions();
        f.ShowPanel(f.PMainWindow);
        f.Focus();
        // Accepting the preferences restarts the application so the changes take effect.
        if (f.ShowDialog() == DialogResult.OK)
        {
            cglobal.mglobal.RestartMarcEdit();
        }
    }

    private void marcEditorToolStripMenuItem_Click(object sender, EventArgs e)
    {
        meEditor editor = new meEditor(null);
        editor.Show();
    }

    private void ck_Marc8_KeyPress(object sender, KeyPressEventArgs e)
    {
        // A key press toggles the box itself. Turning it on also clears the other conversion box:
        // starting unchecked, a key press ticks MARC-8 and clears UTF-8.
        var s = (CheckBox)sender;
        bool t = s.Checked;
        ck_Marc8.Checked = !t;
        if (t == false) ck_UTF8.Checked = false;
    }

    private void ck_UTF8_KeyPress(object sender, KeyPressEventArgs e)
    {
        // Mirror of the MARC-8 handler: turning UTF-8 on clears MARC-8.
        var s = (CheckBox)sender;
        bool t = s.Checked;
        ck_UTF8.Checked = !t;
        if (t == false) ck_Marc8.Checked = false;
    }

    private void ckTruncate_KeyPress(object sender, KeyPressEventArgs e)
    {
        // A key press toggles the truncate option.
        var s = (CheckBox)sender;
        bool t = s.Checked;
        s.Checked = !t;
    }


    #region / *  Windows Form Designer generated code * /

    /// <summary>
    ///     Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Releases the designer's components only when disposing from code, then lets the base
        // form release its own resources.
        if (disposing)
            if (components != null)
                components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTools));
        IList = new ImageList(components);
        ckTruncate = new CheckBox();
        label1 = new Label();
        cmd_encoding = new ComboBox();
        pictureBox2 = new PictureBox();
        label35 = new Label();
        pictureBox1 = new PictureBox();
        txt_Dest = new TextBox();
        ck_Marc8 = new CheckBox();
        ck_UTF8 = new CheckBox();
        txt_Source = new TextBox();
        lb_OutputFile = new Label();
        lb_InputFile = new Label();
        cmdCancel = new Button();
        cmdEdit = new Button();
        cmdExecute = new Button();
        txt_Results = new TextBox();
        lb_Results = new Label();
        menuStrip1 = new MenuStrip();
        toolsToolStripMenuItem = new ToolStripMenuItem();
        mnuToolsReturnToMainWindows = new ToolStripMenuItem();
        toolStripSeparator1 = new ToolStripSeparator();
        editXMLFunctionListToolStripMenuItem = new ToolStripMenuItem();
        toolStripMenuItem1 = new ToolStripSeparator();
        mARCValidatorToolStripMenuItem = new ToolStripMenuItem();
        toolStripMenuItem2 = new ToolStripSeparator();
        batchProcessFunctionToolStripMenuItem = new ToolStripMenuItem();
        characterConversionToolsToolStripMenuItem = new ToolStripMenuItem();
        mARCCompareToolStripMenuItem = new ToolStripMenuItem();
        mARCJoinToolStripMenuItem = new ToolStripMenuItem();
        mnuToolsMarcMerge = new ToolStripMenuItem();
        mARCSplitToolStripMenuItem = new ToolStripMenuItem();
        toolStripSeparator2 = new ToolStripSeparator();
        uNIMARCToolsToolStripMenuItem = new ToolStripMenuItem();
        mnuContextHelp = new ToolStripComboBox();
        tmp_strip = new ContextMenuStrip(components);
        lst_XML = new ComboBox();
        groupBox2 = new GroupBox();
        groupBox3 = new GroupBox();
        pictEncodingAction = new PictureBox();
        pictValidate = new PictureBox();
        panel1 = new Panel();
        panel2 = new Panel();
        toolTip1 = new ToolTip(components);
        menuStrip2 = new MenuStrip();
        marcEditorToolStripMenuItem = new ToolStripMenuItem();
        preferencesToolStripMenuItem = new ToolStripMenuItem();
        ((ISupportInitialize)pictureBox2).BeginInit();
        ((ISupportInitialize)pictureBox1).BeginInit();
        menuStrip1.SuspendLayout();
        groupBox2.SuspendLayout();
        groupBox3.SuspendLayout();
        ((ISupportInitialize)pictEncodingAction).BeginInit();
        ((ISupportInitialize)pictValidate).BeginInit();
        panel1.SuspendLayout();
        panel2.SuspendLayout();
        menuStrip2.SuspendLayout();
        SuspendLayout();
        // 
        // IList
        // 
        IList.ColorDepth = ColorDepth.Depth32Bit;
        IList.ImageStream = (ImageListStreamer)resources.GetObject("IList.ImageStream");
        IList.TransparentColor = Color.Transparent;
        IList.Images.SetKeyName(0, "");
        IList.Images.SetKeyName(1, "");
        IList.Images.SetKeyName(2, "");
        IList.Images.SetKeyName(3, "");
        IList.Images.SetKeyName(4, "");
        // 
        // ckTruncate
        // 
        ckTruncate.BackColor = Color.White;
        ckTruncate.FlatStyle = FlatStyle.Flat;
        ckTruncate.ForeColor = Color.Red;
        ckTruncate.Location = new Point(8, 112);
        ckTruncate.Name = "ckTruncate";
        ckTruncate.Size = new Size(451, 22);
        ckTruncate.TabIndex = 3;
        ckTruncate.Text = "Truncate Long Records";
        ckTruncate.TextAlign = ContentAlignment.TopLeft;
        ckTruncate.UseVisualStyleBackColor = false;
        ckTruncate.Visible = false;
        ckTruncate.KeyPress += ckTruncate_KeyPress;
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold, GraphicsUnit.Point);
        label1.ForeColor = Color.Blue;
        label1.Location = new Point(3, 6);
        label1.Margin = new Padding(2, 0, 2, 0);
        label1.Name = "label1";
        label1.Size = new Size(135, 17);
        label1.TabIndex = 39;
        label1.Text = "Select Operation:";
        // 
        // cmd_encoding
        // 
        cmd_encoding.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point);
        cmd_encoding.Items.AddRange(new object[] { "MARC8", "UTF8", "1250 (Central Europe)", "1251 (Cyrillic)", "1252 (US/Western European)", "28591 (ISO-8859-1)", "1253 (Greek)", "1254 (Turkish)", "1255 (Hebrew)", "1256 (Arabic)", "1257 (Baltic)", "1258 (Vietnam)", "874 (Thai)", "932 (Japanese Shift-JIS)", "936 (Simplified Chinese GBK)", "949 (Korean)", "950 (Traditional Chinese Big5)", "5426 (ISO-5426)" });
        cmd_encoding.Location = new Point(7, 49);
        cmd_encoding.Name = "cmd_encoding";
        cmd_encoding.Size = new Size(152, 23);
        cmd_encoding.TabIndex = 4;
        cmd_encoding.Text = "MARC8";
        cmd_encoding.SelectedIndexChanged += cmd_encoding_SelectedIndexChanged;
        // 
        // pictureBox2
        // 
        pictureBox2.AccessibleDescription = "Select a file to Open";
        pictureBox2.AccessibleName = "Open File";
        pictureBox2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        pictureBox2.Cursor = Cursors.Hand;
        pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
        pictureBox2.Location = new Point(437, 34);
        pictureBox2.Margin = new Padding(2);
        pictureBox2.Name = "pictureBox2";
        pictureBox2.Size = new Size(26, 26);
        pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
        pictureBox2.TabIndex = 37;
        pictureBox2.TabStop = false;
        pictureBox2.Click += pictureBox2_Click;
        // 
        // label35
        // 
        label35.AutoSize = true;
        label35.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point);
        label35.ForeColor = Color.Black;
        label35.Location = new Point(5, 26);
        label35.Margin = new Padding(2, 0, 2, 0);
        label35.Name = "label35";
        label35.Size = new Size(186, 17);
        label35.TabIndex = 31;
        label35.Text = "Default Character Encoding:";
        // 
        // pictureBox1
        // 
        pictureBox1.AccessibleDescription = "Select a Save File";
        pictureBox1.AccessibleName = "Save File Dialog";
        pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        pictureBox1.Cursor = Cursors.Hand;
        pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
        pictureBox1.Location = new Point(437, 81);
        pictureBox1.Margin = new Padding(2);
        pictureBox1.Name = "pictureBox1";
        pictureBox1.Size = new Size(26, 26);
        pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
        pictureBox1.TabIndex = 36;
        pictureBox1.TabStop = false;
        pictureBox1.Click += pictureBox1_Click;
        // 
        // txt_Dest
        // 
        txt_Dest.AllowDrop = true;
        txt_Dest.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txt_Dest.BorderStyle = BorderStyle.FixedSingle;
        txt_Dest.Location = new Point(8, 85);
        txt_Dest.Name = "txt_Dest";
        txt_Dest.Size = new Size(420, 23);
        txt_Dest.TabIndex = 2;
        txt_Dest.DragDrop += txt_Dest_DragDrop;
        txt_Dest.DragEnter += txt_Dest_DragEnter;
        // 
        // ck_Marc8
        // 
        ck_Marc8.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        ck_Marc8.AutoSize = true;
        ck_Marc8.ForeColor = SystemColors.ControlText;
        ck_Marc8.Location = new Point(278, 28);
        ck_Marc8.Name = "ck_Marc8";
        ck_Marc8.Size = new Size(159, 21);
        ck_Marc8.TabIndex = 5;
        ck_Marc8.Text = "Translate to MARC-8";
        ck_Marc8.TextAlign = ContentAlignment.TopLeft;
        ck_Marc8.UseVisualStyleBackColor = true;
        ck_Marc8.Click += ck_Marc8_Click;
        ck_Marc8.KeyPress += ck_Marc8_KeyPress;
        // 
        // ck_UTF8
        // 
        ck_UTF8.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        ck_UTF8.AutoSize = true;
        ck_UTF8.ForeColor = SystemColors.ControlText;
        ck_UTF8.Location = new Point(278, 50);
        ck_UTF8.Name = "ck_UTF8";
        ck_UTF8.Size = new Size(142, 21);
        ck_UTF8.TabIndex = 6;
        ck_UTF8.Text = "Translate to UTF8";
        ck_UTF8.TextAlign = ContentAlignment.TopLeft;
        ck_UTF8.TextImageRelation = TextImageRelation.ImageAboveText;
        ck_UTF8.UseVisualStyleBackColor = true;
        ck_UTF8.Click += ck_UTF8_Click;
        ck_UTF8.KeyPress += ck_UTF8_KeyPress;
        // 
        // txt_Source
        // 
        txt_Source.AllowDrop = true;
        txt_Source.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txt_Source.BorderStyle = BorderStyle.FixedSingle;
        txt_Source.Location = new Point(8, 38);
        txt_Source.Name = "txt_Source";
        txt_Source.Size = new Size(420, 23);
        txt_Source.TabIndex = 1;
        txt_Source.TextChanged += txt_Source_TextChanged;
        txt_Source.DragDrop += txt_Source_DragDrop;
        txt_Source.DragEnter += txt_Source_DragEnter;
        // 
        // lb_OutputFile
        // 
        lb_OutputFile.AutoSize = true;
        lb_OutputFile.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point);
        lb_OutputFile.ForeColor = SystemColors.ControlText;
        lb_OutputFile.Location = new Point(6, 66);
        lb_OutputFile.Name = "lb_OutputFile";
        lb_OutputFile.Size = new Size(72, 17);
        lb_OutputFile.TabIndex = 29;
        lb_OutputFile.Text = "Save As...";
        // 
        // lb_InputFile
        // 
        lb_InputFile.AutoSize = true;
        lb_InputFile.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point);
        lb_InputFile.ForeColor = SystemColors.ControlText;
        lb_InputFile.Location = new Point(6, 18);
        lb_InputFile.Name = "lb_InputFile";
        lb_InputFile.Size = new Size(55, 17);
        lb_InputFile.TabIndex = 28;
        lb_InputFile.Text = "Open...";
        // 
        // cmdCancel
        // 
        cmdCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        cmdCancel.BackColor = SystemColors.Control;
        cmdCancel.Location = new Point(522, 96);
        cmdCancel.Name = "cmdCancel";
        cmdCancel.Size = new Size(122, 29);
        cmdCancel.TabIndex = 8;
        cmdCancel.Text = "&Close";
        cmdCancel.UseVisualStyleBackColor = false;
        cmdCancel.Click += cmdCancel_Click;
        // 
        // cmdEdit
        // 
        cmdEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        cmdEdit.BackColor = SystemColors.Control;
        cmdEdit.Enabled = false;
        cmdEdit.Location = new Point(522, 58);
        cmdEdit.Name = "cmdEdit";
        cmdEdit.Size = new Size(122, 29);
        cmdEdit.TabIndex = 9;
        cmdEdit.Text = "E&dit Records";
        cmdEdit.UseVisualStyleBackColor = false;
        cmdEdit.Click += cmdEdit_Click;
        // 
        // cmdExecute
        // 
        cmdExecute.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        cmdExecute.BackColor = SystemColors.Control;
        cmdExecute.Location = new Point(522, 22);
        cmdExecute.Name = "cmdExecute";
        cmdExecute.Size = new Size(122, 29);
        cmdExecute.TabIndex = 7;
        cmdExecute.Text = "E&xecute";
        cmdExecute.UseVisualStyleBackColor = false;
        cmdExecute.Click += cmdExecute_Click;
        // 
        // txt_Results
        // 
        txt_Results.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txt_Results.BorderStyle = BorderStyle.None;
        txt_Results.Location = new Point(3, 26);
        txt_Results.Name = "txt_Results";
        txt_Results.Size = new Size(438, 16);
        txt_Results.TabIndex = 7;
        txt_Results.TabStop = false;
        txt_Results.TextChanged += txt_Results_TextChanged;
        txt_Results.Enter += txt_Results_Enter;
        txt_Results.Leave += txt_Results_Leave;
        // 
        // lb_Results
        // 
        lb_Results.AutoSize = true;
        lb_Results.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Bold, GraphicsUnit.Point);
        lb_Results.ForeColor = SystemColors.ControlText;
        lb_Results.Location = new Point(5, 6);
        lb_Results.Name = "lb_Results";
        lb_Results.Size = new Size(67, 17);
        lb_Results.TabIndex = 5;
        lb_Results.Text = "Results:";
        // 
        // menuStrip1
        // 
        menuStrip1.Font = new Font("Segoe UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point);
        menuStrip1.ImageScalingSize = new Size(36, 36);
        menuStrip1.Items.AddRange(new ToolStripItem[] { toolsToolStripMenuItem, mnuContextHelp });
        menuStrip1.Location = new Point(0, 28);
        menuStrip1.Name = "menuStrip1";
        menuStrip1.Padding = new Padding(5, 2, 0, 2);
        menuStrip1.Size = new Size(653, 44);
        menuStrip1.TabIndex = 2;
        menuStrip1.Text = "menuStrip1";
        // 
        // toolsToolStripMenuItem
        // 
        toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { mnuToolsReturnToMainWindows, toolStripSeparator1, editXMLFunctionListToolStripMenuItem, toolStripMenuItem1, mARCValidatorToolStripMenuItem, toolStripMenuItem2, batchProcessFunctionToolStripMenuItem, characterConversionToolsToolStripMenuItem, mARCCompareToolStripMenuItem, mARCJoinToolStripMenuItem, mnuToolsMarcMerge, mARCSplitToolStripMenuItem, toolStripSeparator2, uNIMARCToolsToolStripMenuItem });
        toolsToolStripMenuItem.Image = (Image)resources.GetObject("toolsToolStripMenuItem.Image");
        toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
        toolsToolStripMenuItem.Size = new Size(88, 40);
        toolsToolStripMenuItem.Text = "&Tools";
        // 
        // mnuToolsReturnToMainWindows
        // 
        mnuToolsReturnToMainWindows.Name = "mnuToolsReturnToMainWindows";
        mnuToolsReturnToMainWindows.ShortcutKeys = Keys.Control | Keys.R;
        mnuToolsReturnToMainWindows.Size = new Size(274, 24);
        mnuToolsReturnToMainWindows.Text = "&Return to Main Window";
        mnuToolsReturnToMainWindows.Click += toolStripMenuItem3_Click;
        // 
        // toolStripSeparator1
        // 
        toolStripSeparator1.Name = "toolStripSeparator1";
        toolStripSeparator1.Size = new Size(271, 6);
        // 
        // editXMLFunctionListToolStripMenuItem
        // 
        editXMLFunctionListToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
        editXMLFunctionListToolStripMenuItem.Name = "editXMLFunctionListToolStripMenuItem";
        editXMLFunctionListToolStripMenuItem.Size = new Size(274, 24);
        editXMLFunctionListToolStripMenuItem.Text = "Edit &XML Function List";
        editXMLFunctionListToolStripMenuItem.Click += editXMLFunctionListToolStripMenuItem_Click;
        // 
        // toolStripMenuItem1
        // 
        toolStripMenuItem1.Name = "toolStripMenuItem1";
        toolStripMenuItem1.Size = new Size(271, 6);
        // 
        // mARCValidatorToolStripMenuItem
        // 
        mARCValidatorToolStripMenuItem.Name = "mARCValidatorToolStripMenuItem";
        mARCValidatorToolStripMenuItem.Size = new Size(274, 24);
        mARCValidatorToolStripMenuItem.Text = "MARC&Validator";
        mARCValidatorToolStripMenuItem.Click += mARCValidatorToolStripMenuItem_Click;
        // 
        // toolStripMenuItem2
        // 
        toolStripMenuItem2.Name = "toolStripMenuItem2";
        toolStripMenuItem2.Size = new Size(271, 6);
        // 
        // batchProcessFunctionToolStripMenuItem
        // 
        batchProcessFunctionToolStripMenuItem.Name = "batchProcessFunctionToolStripMenuItem";
        batchProcessFunctionToolStripMenuItem.Size = new Size(274, 24);
        batchProcessFunctionToolStripMenuItem.Text = "&Batch Process Records";
        batchProcessFunctionToolStripMenuItem.Click += batchProcessFunctionToolStripMenuItem_Click;
        // 
        // characterConversionToolsToolStripMenuItem
        // 
        characterConversionToolsToolStripMenuItem.Name = "characterConversionToolsToolStripMenuItem";
        characterConversionToolsToolStripMenuItem.Size = new Size(274, 24);
        characterConversionToolsToolStripMenuItem.Text = "Charac&terset Conversion";
        characterConversionToolsToolStripMenuItem.Click += characterConversionToolsToolStripMenuItem_Click;
        // 
        // mARCCompareToolStripMenuItem
        // 
        mARCCompareToolStripMenuItem.Name = "mARCCompareToolStripMenuItem";
        mARCCompareToolStripMenuItem.Size = new Size(274, 24);
        mARCCompareToolStripMenuItem.Text = "MARC&Compare";
        mARCCompareToolStripMenuItem.Click += mARCCompareToolStripMenuItem_Click_1;
        // 
        // mARCJoinToolStripMenuItem
        // 
        mARCJoinToolStripMenuItem.Name = "mARCJoinToolStripMenuItem";
        mARCJoinToolStripMenuItem.Size = new Size(274, 24);
        mARCJoinToolStripMenuItem.Text = "MARC&Join";
        mARCJoinToolStripMenuItem.Click += mARCJoinToolStripMenuItem_Click;
        // 
        // mnuToolsMarcMerge
        // 
        mnuToolsMarcMerge.Name = "mnuToolsMarcMerge";
        mnuToolsMarcMerge.Size = new Size(274, 24);
        mnuToolsMarcMerge.Text = "MARCMerge";
        mnuToolsMarcMerge.Click += mnuToolsMarcMerge_Click;
        // 
        // mARCSplitToolStripMenuItem
        // 
        mARCSplitToolStripMenuItem.Name = "mARCSplitToolStripMenuItem";
        mARCSplitToolStripMenuItem.Size = new Size(274, 24);
        mARCSplitToolStripMenuItem.Text = "MARC&Split";
        mARCSplitToolStripMenuItem.Click += mARCSplitToolStripMenuItem_Click;
        // 
        // toolStripSeparator2
        // 
        toolStripSeparator2.Name = "toolStripSeparator2";
        toolStripSeparator2.Size = new Size(271, 6);
        // 
        // uNIMARCToolsToolStripMenuItem
        // 
        uNIMARCToolsToolStripMenuItem.Name = "uNIMARCToolsToolStripMenuItem";
        uNIMARCToolsToolStripMenuItem.Size = new Size(274, 24);
        uNIMARCToolsToolStripMenuItem.Text = "&UNIMARC Tools";
        uNIMARCToolsToolStripMenuItem.Click += uNIMARCToolsToolStripMenuItem_Click;
        // 
        // mnuContextHelp
        // 
        mnuContextHelp.Alignment = ToolStripItemAlignment.Right;
        mnuContextHelp.Name = "mnuContextHelp";
        mnuContextHelp.Size = new Size(181, 40);
        mnuContextHelp.Text = "What would you like to do?";
        mnuContextHelp.KeyDown += mnuContextHelp_KeyDown;
        mnuContextHelp.Click += mnuContextHelp_Click;
        mnuContextHelp.TextChanged += mnuContextHelp_TextChanged;
        // 
        // tmp_strip
        // 
        tmp_strip.ImageScalingSize = new Size(20, 20);
        tmp_strip.Name = "tmp_strip";
        tmp_strip.Size = new Size(61, 4);
        tmp_strip.Closed += tmp_strip_Closed;
        // 
        // lst_XML
        // 
        lst_XML.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        lst_XML.AutoCompleteMode = AutoCompleteMode.Suggest;
        lst_XML.AutoCompleteSource = AutoCompleteSource.ListItems;
        lst_XML.FormattingEnabled = true;
        lst_XML.IntegralHeight = false;
        lst_XML.Location = new Point(7, 26);
        lst_XML.Margin = new Padding(2);
        lst_XML.Name = "lst_XML";
        lst_XML.Size = new Size(486, 25);
        lst_XML.TabIndex = 10;
        // 
        // groupBox2
        // 
        groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        groupBox2.Controls.Add(lb_InputFile);
        groupBox2.Controls.Add(txt_Source);
        groupBox2.Controls.Add(lb_OutputFile);
        groupBox2.Controls.Add(txt_Dest);
        groupBox2.Controls.Add(ckTruncate);
        groupBox2.Controls.Add(pictureBox1);
        groupBox2.Controls.Add(pictureBox2);
        groupBox2.Location = new Point(7, 58);
        groupBox2.Margin = new Padding(2);
        groupBox2.Name = "groupBox2";
        groupBox2.Padding = new Padding(2);
        groupBox2.Size = new Size(486, 138);
        groupBox2.TabIndex = 48;
        groupBox2.TabStop = false;
        groupBox2.Text = "Select Data to Process:";
        // 
        // groupBox3
        // 
        groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        groupBox3.Controls.Add(pictEncodingAction);
        groupBox3.Controls.Add(ck_UTF8);
        groupBox3.Controls.Add(ck_Marc8);
        groupBox3.Controls.Add(label35);
        groupBox3.Controls.Add(cmd_encoding);
        groupBox3.Location = new Point(7, 214);
        groupBox3.Margin = new Padding(2);
        groupBox3.Name = "groupBox3";
        groupBox3.Padding = new Padding(2);
        groupBox3.Size = new Size(480, 88);
        groupBox3.TabIndex = 49;
        groupBox3.TabStop = false;
        groupBox3.Text = "Character Encoding Options";
        // 
        // pictEncodingAction
        // 
        pictEncodingAction.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        pictEncodingAction.Cursor = Cursors.Hand;
        pictEncodingAction.Image = (Image)resources.GetObject("pictEncodingAction.Image");
        pictEncodingAction.Location = new Point(459, 0);
        pictEncodingAction.Margin = new Padding(2);
        pictEncodingAction.Name = "pictEncodingAction";
        pictEncodingAction.Size = new Size(16, 19);
        pictEncodingAction.SizeMode = PictureBoxSizeMode.Zoom;
        pictEncodingAction.TabIndex = 73;
        pictEncodingAction.TabStop = false;
        pictEncodingAction.Visible = false;
        pictEncodingAction.Click += pictEncodingAction_Click;
        // 
        // pictValidate
        // 
        pictValidate.AccessibleDescription = "Automatically checked the record structure";
        pictValidate.AccessibleName = "Validate Records";
        pictValidate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        pictValidate.Cursor = Cursors.Hand;
        pictValidate.Image = (Image)resources.GetObject("pictValidate.Image");
        pictValidate.Location = new Point(450, 21);
        pictValidate.Margin = new Padding(2);
        pictValidate.Name = "pictValidate";
        pictValidate.Size = new Size(34, 22);
        pictValidate.SizeMode = PictureBoxSizeMode.Zoom;
        pictValidate.TabIndex = 71;
        pictValidate.TabStop = false;
        pictValidate.Visible = false;
        pictValidate.Click += pictValidate_Click;
        // 
        // panel1
        // 
        panel1.AutoScroll = true;
        panel1.Controls.Add(panel2);
        panel1.Controls.Add(label1);
        panel1.Controls.Add(cmdCancel);
        panel1.Controls.Add(cmdEdit);
        panel1.Controls.Add(groupBox3);
        panel1.Controls.Add(cmdExecute);
        panel1.Controls.Add(groupBox2);
        panel1.Controls.Add(lst_XML);
        panel1.Dock = DockStyle.Bottom;
        panel1.Location = new Point(0, 72);
        panel1.Margin = new Padding(2);
        panel1.Name = "panel1";
        panel1.Size = new Size(653, 374);
        panel1.TabIndex = 72;
        panel1.Paint += panel1_Paint;
        // 
        // panel2
        // 
        panel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        panel2.Controls.Add(pictValidate);
        panel2.Controls.Add(lb_Results);
        panel2.Controls.Add(txt_Results);
        panel2.Location = new Point(6, 310);
        panel2.Margin = new Padding(2);
        panel2.Name = "panel2";
        panel2.Size = new Size(484, 56);
        panel2.TabIndex = 73;
        // 
        // menuStrip2
        // 
        menuStrip2.ImageScalingSize = new Size(20, 20);
        menuStrip2.Items.AddRange(new ToolStripItem[] { marcEditorToolStripMenuItem, preferencesToolStripMenuItem });
        menuStrip2.Location = new Point(0, 0);
        menuStrip2.Name = "menuStrip2";
        menuStrip2.Padding = new Padding(5, 2, 0, 2);
        menuStrip2.Size = new Size(653, 28);
        menuStrip2.TabIndex = 73;
        menuStrip2.Text = "menuStrip2";
        // 
        // marcEditorToolStripMenuItem
        // 
        marcEditorToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        marcEditorToolStripMenuItem.Image = (Image)resources.GetObject("marcEditorToolStripMenuItem.Image");
        marcEditorToolStripMenuItem.Name = "marcEditorToolStripMenuItem";
        marcEditorToolStripMenuItem.Size = new Size(32, 24);
        marcEditorToolStripMenuItem.Text = "MarcEditor";
        marcEditorToolStripMenuItem.ToolTipText = "MarcEditor";
        marcEditorToolStripMenuItem.Click += marcEditorToolStripMenuItem_Click;
        // 
        // preferencesToolStripMenuItem
        // 
        preferencesToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
        preferencesToolStripMenuItem.Image = (Image)resources.GetObject("preferencesToolStripMenuItem.Image");
        preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
        preferencesToolStripMenuItem.Size = new Size(32, 24);
        preferencesToolStripMenuItem.Text = "Preferences";
        preferencesToolStripMenuItem.ToolTipText = "Open Preferences";
        preferencesToolStripMenuItem.Click += preferencesToolStripMenuItem_Click;
        // 
        // frmTools
        // 
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        BackColor = Color.White;
        ClientSize = new Size(653, 446);
        Controls.Add(panel1);
        Controls.Add(menuStrip1);
        Controls.Add(menuStrip2);
        Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point);
        Icon = (Icon)resources.GetObject("$this.Icon");
        KeyPreview = true;
        MainMenuStrip = menuStrip2;
        MaximizeBox = false;
        Name = "frmTools";
        SizeGripStyle = SizeGripStyle.Show;
        StartPosition = FormStartPosition.CenterScreen;
        Text = "MARC Tools";
        Closed += frmTools_Closed;
        FormClosed += frmTools_FormClosed;
        Load += frmTools_Load;
        KeyDown += frmTools_KeyDown;
        PreviewKeyDown += frmTools_PreviewKeyDown;
        Resize += frmTools_Resize;
        ((ISupportInitialize)pictureBox2).EndInit();
        ((ISupportInitialize)pictureBox1).EndInit();
        menuStrip1.ResumeLayout(false);
        menuStrip1.PerformLayout();
        groupBox2.ResumeLayout(false);
        groupBox2.PerformLayout();
        groupBox3.ResumeLayout(false);
        groupBox3.PerformLayout();
        ((ISupportInitialize)pictEncodingAction).EndInit();
        ((ISupportInitialize)pictValidate).EndInit();
        panel1.ResumeLayout(false);
        panel1.PerformLayout();
        panel2.ResumeLayout(false);
        panel2.PerformLayout();
        menuStrip2.ResumeLayout(false);
        menuStrip2.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
