/*
 * A Windows Forms XML editor: one syntax-highlighting text editor holds the document, and a
 * results box in the lower split panel shows transform output. Three fields carry state across the
 * handlers. sLoaded_File holds the current path, or is empty when there is none. text_changed is a
 * dirty flag: every edit sets it, and a load, save or New clears it. g_Set_XSLT_Path is a
 * remembered stylesheet path that both engine menus reuse until it is reset. Each edit restarts a
 * five-second timer whose tick runs a quiet well-formedness check. Transforms first validate, then
 * save the buffer to a temp file, pass it to the external engine and show either its output or its
 * error text.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using ICSharpCode.TextEditor;
using System.Collections.Generic;
using ICSharpCode.TextEditor.Document;

namespace xmleditor
{
    /// <summary>
    /// Main window that owns the editor, the menus and toolbar, the status strip and the shared
    /// editing state used by every handler below.
    /// </summary>
    public class frmMain : Form
    {
        /// <summary>
        /// Set by each TextChanged and cleared after a successful load, save or New. The close and
        /// New prompts read it, and after a Yes answer they read it again to learn whether the save
        /// actually happened.
        /// </summary>
        internal bool text_changed;
        /// <summary>
        /// One find/replace dialog shared by Find and Replace; both handlers recreate it if it has
        /// been closed and disposed.
        /// </summary>
        FindAndReplaceForm _findForm;
        // Stores markers for each editor
        Dictionary<TextEditorControl, HighlightGroup> _highlightGroups = new Dictionary<TextEditorControl, HighlightGroup>();

        /// <summary>
        /// Container that owns timer1, so the timer is disposed along with the form in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem findToolStripMenuItem;
        private ToolStripMenuItem replaceToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem evaluateXPathToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem validateDocumentToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem transformDocumentToolStripMenuItem;
        private TextBox txtResults;
        private ToolStripMenuItem mSXMLEngineToolStripMenuItem;
        private ToolStripMenuItem saxonXSLTEngineToolStripMenuItem;
        private StatusStrip status_Label;
        private ToolStripStatusLabel toolStripStatusLabel1;
        /// <summary>
        /// Debounce timer for background validation; InitializeComponent sets its interval to 5000
        /// ms and wires timer1_Tick.
        /// </summary>
        private Timer timer1;
        private ToolStrip toolStrip1;
        private ToolStripButton btnNew;
        private ToolStripButton mnuOpen;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnSave;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btnValidate;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem resetPathToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem mnuToolsDeleteXMLBlock;
        /// <summary>
        /// The only editor on the form; loading, saving, validation, transforms and Delete Block
        /// all read from or write to this control.
        /// </summary>
        internal TextEditorControl textEditorControl1;
        private ToolStripMenuItem mnuEditFormatDocument;

        /// <summary>
        /// The find dialog is created up front, but the Find and Replace handlers still check for a
        /// disposed instance, because closing the dialog disposes it.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
            _findForm = new FindAndReplaceForm();
        }

        /// <summary>
        /// Collapses the results panel so the editor has the full height until the first transform
        /// reopens it. Also installs XML folding on the document, and TextChanged recomputes those
        /// foldings on every edit.
        /// </summary>
        private void frmXMLEditor_Load(object sender, EventArgs e)
        {
            splitContainer1.Panel2Collapsed = true;

            textEditorControl1.Document.FoldingManager.FoldingStrategy = new XmlFoldingStrategy();
            textEditorControl1.Top = this.toolStrip1.Bottom + 5;
        }
        /// <summary>
        /// An empty string means the text has no file yet; Save then falls back to Save As, and
        /// Delete Block dumps the buffer to a temp file instead of reading from disk.
        /// </summary>
        internal string sLoaded_File = "";

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string str_file = "";

            // Both the empty check and File.Exists guard the load, so a cancelled dialog or a path
            // that no longer exists does nothing.
            str_file = helpers.OpenFile(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "XML File (*.xml)|*.xml|XSLT File (*.xsl, *.xslt)|*.xsl*|All Files (*.*)|*.*", "xml", "Open File");

            if (!String.IsNullOrEmpty(str_file) && File.Exists(str_file))
            {
                LoadFile(str_file);
            }
        }

        /// <summary>
        /// Loads a file into the editor, records its path and clears the dirty flag so the fresh
        /// text counts as unmodified. The load is timed with DateTime.Now; for example, a.xml
        /// taking 0.25 s shows "a.xml loaded in 0.25 seconds." in the status bar.
        /// </summary>
        internal void LoadFile(string sfile)
        {
            DateTime startTime = DateTime.Now;

            this.textEditorControl1.LoadFile(sfile, true, true);

            DateTime endTime = DateTime.Now;

            sLoaded_File = sfile;

            text_changed = false;

            this.toolStripStatusLabel1.Text = new FileInfo(sfile).Name + " loaded in " + (endTime - startTime).TotalSeconds.ToString() + " seconds.";
        }

        /// <summary>
        /// Saves only when the dialog returns a path. When it is cancelled, neither sLoaded_File
        /// nor text_changed changes, and the Yes branches of the close and New prompts read that
        /// unchanged flag.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string str_file = "";

            str_file = helpers.SaveFile(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "XML File (*.xml)|*.xml|XSLT File (*.xsl, *.xslt)|*.xsl*|All Files (*.*)|*.*", "xml", "Save As");

            // Save As updates sLoaded_File, so a later plain Save writes to the new path.
            if (!String.IsNullOrEmpty(str_file))
            {
                this.textEditorControl1.SaveFile(str_file);
                sLoaded_File = str_file;
                text_changed = false;
            }
        }

        /// <summary>
        /// With no path, or a path whose file has been deleted, this delegates to Save As. It
        /// therefore leaves text_changed true whenever that dialog is cancelled.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sLoaded_File == "" || !File.Exists(sLoaded_File))
            {
                saveAsToolStripMenuItem_Click(this, new EventArgs());
                return;
            }

            this.textEditorControl1.SaveFile(sLoaded_File);
            text_changed = false;
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Stop followed by Start restarts the five-second countdown, so validation runs only after
        /// a pause in typing. For example, edits at 1 s and 3 s give a single tick at 8 s, not one
        /// at 6 s. Foldings, by contrast, are rebuilt on every change.
        /// </summary>
        private void textEditorControl1_TextChanged(object sender, EventArgs e)
        {
            if (this.timer1.Enabled)
            {
                this.timer1.Stop();
                this.timer1.Start();
            }
            else
            {
                this.timer1.Enabled = true;
                this.timer1.Start();
            }
            textEditorControl1.Document.FoldingManager.UpdateFoldings(null, null);
            text_changed = true;
        }

        /// <summary>
        /// Prompts only when the text is dirty. Choosing No lets the close go ahead without saving,
        /// and Cancel keeps the form open.
        /// </summary>
        private void frmXMLEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (text_changed)
            {
                DialogResult d = MessageBox.Show("File has changed.  Would you like to save changes?", "Save Changes", MessageBoxButtons.YesNoCancel);

                // On Yes the form closes after saving. If the save goes through Save As and that
                // dialog is cancelled, the form stays open.
                if (d == DialogResult.Yes)
                {
                    saveToolStripMenuItem_Click(this, new EventArgs());
                    e.Cancel = text_changed;
                    return;
                }
                if (d == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The second argument of ShowFor is false here and true in the Replace handler; that flag
        /// is the only difference between the two commands.
        /// </summary>
        private void findToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var active = textEditorControl1;
            if (active == null) return;

            if (_findForm == null || _findForm.IsDisposed)
                _findForm = new FindAndReplaceForm();

            _findForm.ShowFor(active, false);
        }

        private void replaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var active = textEditorControl1;
            if (active == null) return;

            if (_findForm == null || _findForm.IsDisposed)
                _findForm = new FindAndReplaceForm();

            _findForm.ShowFor(active, true);
        }

        /// <summary>
        /// Explicit validation passes true, so a failure also marks the error line and moves the
        /// caret to it.
        /// </summary>
        private void validateDocumentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ValidateDocument(true);
        }

        private void OutputXMLError(XmlException xe, bool bscroll)
        {
            this.toolStripStatusLabel1.Text = xe.Message;
            this.status_Label.BackColor = Color.LightSalmon;

            if (bscroll)
            {
                if (!_highlightGroups.ContainsKey(textEditorControl1))
                    _highlightGroups[textEditorControl1] = new HighlightGroup(textEditorControl1);

                var group = _highlightGroups[textEditorControl1];
                group.ClearMarkers();

                int Position = xe.LineNumber - 1;
                LineSegment lineSegment = this.textEditorControl1.Document.GetLineSegment(Position);
                TextMarker marker = new TextMarker(lineSegment.Offset, lineSegment.Length, TextMarkerType.SolidBlock, Color.Red, Color.Black);

                group.AddMarker(marker);
                
                // Scroll to the error line
                SelectResult(textEditorControl1, new TextRange(textEditorControl1.Document, lineSegment.Offset, lineSegment.Length));
            }
        }

        /// <summary>
        /// Converts the range's offsets to line and column positions, scrolls the view to the
        /// start, then puts the caret at the end of the range.
        /// </summary>
        private void SelectResult(TextEditorControl _editor, TextRange range)
        {
            var start = _editor.Document.OffsetToPosition(range.Offset);
            var end = _editor.Document.OffsetToPosition(range.Offset + range.Length);

            _editor.ActiveTextAreaControl.ScrollTo(start.Line, start.Column);
            _editor.ActiveTextAreaControl.Caret.Position = _editor.Document.OffsetToPosition(range.Offset + range.Length);
        }

        /// <summary>
        /// Reuses the stored path while that file still exists; otherwise it asks for one. A chosen
        /// path ending in xqy, compared in lower case, takes the XQuery route, which runs on Saxon
        /// even from this MSXML menu. Any other path runs an MSXML transform. Choosing a file also
        /// stores it and enables Reset Stored Path.
        /// </summary>
        private void mSXMLEngineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string str_file = "";
            string str_start_location = "";

            str_start_location = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            if (!File.Exists(g_Set_XSLT_Path))
            {
                str_file = helpers.OpenFile(str_start_location, "XSLT File (*.xsl, *.xslt)|*.xsl*|All Files (*.*)|*.*", "xsl", "Select Transform File");
            }
            else
            {
                str_file = g_Set_XSLT_Path;
            }

            if (!String.IsNullOrEmpty(str_file) && File.Exists(str_file))
            {
                this.resetPathToolStripMenuItem.Enabled = true;
                g_Set_XSLT_Path = str_file;
                if (!str_file.ToLower().EndsWith("xqy"))
                {
                    TransformDocument(xslt_engines.msxml, str_file);
                }
                else
                {
                    TransformXQueryDocument(str_file);
                }
            }
        }
        /// <summary>
        /// Runs an XQuery through the engine with Saxon selected. The current buffer, not the file
        /// on disk, is saved to a temp file as input. The query's directory is passed along with
        /// it, and a return code above zero puts the engine's XSLTError text in the results box
        /// instead of the output file. The reported time includes validation.
        /// </summary>
        private void TransformXQueryDocument(string sfile)
        {
            DateTime StartTime = DateTime.Now;

            // Validation runs with scrolling on, so an ill-formed document is highlighted and the
            // query never runs.
            if (!ValidateDocument())
            {
                return;
            }

            splitContainer1.Panel2Collapsed = false;

            mengine60.mengine60 MARCEngine = helpers.CreateMARCEngine();
            MARCEngine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.ENGINE_SAXON;

            string stemp_file = helpers.GenerateTempFile("");
            string sreturn_file = helpers.GenerateTempFile("");
            int return_code = 0;

            textEditorControl1.SaveFile(stemp_file);

            string dir_path = Path.GetDirectoryName(sfile);

            MARCEngine.ProcessXQuery(ref stemp_file, ref sreturn_file, ref sfile, ref dir_path, -1, null, ref return_code);

            if (return_code > 0)
            {
                this.txtResults.Text = MARCEngine.XSLTError;
            }
            else
            {
                this.txtResults.Text = File.ReadAllText(sreturn_file);
            }

            DateTime endTime = DateTime.Now;

            this.toolStripStatusLabel1.Text = "Transform Completed in: " + (endTime - StartTime).TotalSeconds.ToString() + " seconds.";
        }
        /// <summary>
        /// Shared by both engine menus: once it names an existing file, neither menu prompts again
        /// until Reset Stored Path clears it. If the file is later deleted, the next click prompts
        /// again.
        /// </summary>
        internal string g_Set_XSLT_Path = "";

        /// <summary>
        /// Same flow as the MSXML handler, except that the dialog filter lists xQuery files first
        /// and non-xqy files run on Saxon.
        /// </summary>
        private void saxonXSLTEngineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string str_file = "";
            string str_start_location = "";

            str_start_location = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            if (!File.Exists(g_Set_XSLT_Path))
            {
                str_file = helpers.OpenFile(str_start_location, "xQuery File (*.xqy)|*.xqy|XSLT File (*.xsl, *.xslt)|*.xsl*|All Files (*.*)|*.*", "xsl", "Select Transform File");
            }
            else
            {
                str_file = g_Set_XSLT_Path;
            }

            if (!String.IsNullOrEmpty(str_file) && File.Exists(str_file))
            {
                this.resetPathToolStripMenuItem.Enabled = true;
                g_Set_XSLT_Path = str_file;
                if (!str_file.ToLower().EndsWith("xqy"))
                {
                    TransformDocument(xslt_engines.saxon, str_file);
                }
                else
                {
                    TransformXQueryDocument(str_file);
                }
            }
        }

        /// <summary>
        /// Checks well-formedness only, by parsing the editor text with XmlDocument.LoadXml; no
        /// schema is involved. On success it turns the status green and clears every marker,
        /// creating the highlight group if needed, then returns true. An XmlException is reported
        /// through OutputXMLError and gives false. The timer passes false, so background checks
        /// update only the status bar and leave the caret and markers alone.
        /// </summary>
        private bool ValidateDocument(bool bscroll = true)
        {
            XmlDocument xd = new XmlDocument();

            try
            {
                xd.LoadXml(this.textEditorControl1.Text);

                toolStripStatusLabel1.Text = "Document is valid";
                status_Label.BackColor = Color.LightGreen;

                if (!_highlightGroups.ContainsKey(textEditorControl1))
                    _highlightGroups[textEditorControl1] = new HighlightGroup(textEditorControl1);

                _highlightGroups[textEditorControl1].ClearMarkers();

                return true;
            }
            catch (XmlException xmle)
            {
                OutputXMLError(xmle, bscroll);
            }

            return false;
        }

        /// <summary>
        /// Maps the enum to the engine's XSLT setting, with anything other than msxml selecting
        /// Saxon. It then transforms a temp copy of the current buffer with the given stylesheet.
        /// As with XQuery, a return code above zero shows XSLTError; otherwise the result file's
        /// text is shown.
        /// </summary>
        private void TransformDocument(xslt_engines e_type, string sxslt)
        {
            DateTime StartTime = DateTime.Now;

            if (!ValidateDocument())
            {
                return;
            }

            splitContainer1.Panel2Collapsed = false;

            mengine60.mengine60 MARCEngine = helpers.CreateMARCEngine();
            if (e_type == xslt_engines.msxml)
            {
                MARCEngine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.ENGINE_MSXML;
            }
            else
            {
                MARCEngine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.ENGINE_SAXON;
            }

            string stemp_file = helpers.GenerateTempFile("");
            string sreturn_file = helpers.GenerateTempFile("");
            int return_code = 0;

            textEditorControl1.SaveFile(stemp_file);

            MARCEngine.ReadXMLtoXML(ref stemp_file, ref sreturn_file, ref sxslt, ref return_code, null);

            if (return_code > 0)
            {
                this.txtResults.Text = MARCEngine.XSLTError;
            }
            else
            {
                this.txtResults.Text = File.ReadAllText(sreturn_file);
            }

            DateTime endTime = DateTime.Now;

            this.toolStripStatusLabel1.Text = "Transform Completed in: " + (endTime - StartTime).TotalSeconds.ToString() + " seconds.";
        }

        /// <summary>
        /// Runs once per burst of edits: it validates quietly, then stops the timer until the next
        /// TextChanged starts it again.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            ValidateDocument(false);
            this.timer1.Stop();
            timer1.Enabled = false;
        }

        /// <summary>
        /// New document, with the same Yes/No/Cancel prompt as closing. No discards the edits. The
        /// flag and path are cleared after the text is emptied, so the blank buffer is unmodified
        /// and the next Save goes to Save As.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            if (text_changed)
            {
                DialogResult d = MessageBox.Show("File has changed.  Would you like to save changes?", "Save Changes", MessageBoxButtons.YesNoCancel);

                if (d == DialogResult.Yes)
                {
                    // After Yes the buffer is kept if the save dialog was cancelled.
                    saveToolStripMenuItem_Click(this, new EventArgs());
                    if (text_changed)
                    {
                        return;
                    }
                }
                else if (d == DialogResult.Cancel)
                {
                    return;
                }
            }

            this.textEditorControl1.Text = "";
            text_changed = false;
            sLoaded_File = "";
        }

        /// <summary>
        /// Toolbar buttons forward to the matching menu handlers so both routes share one code
        /// path.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            toolStripMenuItem4_Click(sender, new EventArgs());
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            openToolStripMenuItem_Click(sender, new EventArgs());
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            saveToolStripMenuItem_Click(sender, new EventArgs());
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Forgets the stored stylesheet, so the next transform prompts again, and disables this
        /// item until a transform stores a new path.
        /// </summary>
        private void resetPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            g_Set_XSLT_Path = "";
            resetPathToolStripMenuItem.Enabled = false;
        }

        private void frmXMLEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Opens the Delete Block dialog on the loaded file from disk when there is one, so unsaved
        /// edits are not included. Otherwise it opens a temp copy of the buffer, or shows a message
        /// when the editor is empty. The dialog gets this form as gParent before it is shown
        /// modally, and any exception shows the generic parse-error message.
        /// </summary>
        private void mnuToolsDeleteXMLBlock_Click(object sender, EventArgs e)
        {
            try
            {
                frmXMLEditor_DeleteBlock fdb = new frmXMLEditor_DeleteBlock();
                if (sLoaded_File != "")
                {
                    fdb.LoadXmlFile(sLoaded_File);
                }
                else if (this.textEditorControl1.Text.Length > 0)
                {
                    string temp_file = helpers.GenerateTempFile("");
                    this.textEditorControl1.SaveFile(temp_file);
                    fdb.LoadXmlFile(temp_file);
                }
                else
                {
                    helpers.RaiseMessage("No XML Data is currently Present.");
                    return;
                }
                fdb.gParent = this;
                fdb.ShowDialog();
            }
            catch
            { 
                helpers.RaiseMessage("Error Occurred while parsing XML.  Please validate document and correct any errors before trying again.");
            }
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        /// <summary>
        /// Installs an XmlFormattingStrategy on the editor's document, replacing whatever strategy
        /// it had before.
        /// </summary>
        private void mnuEditFormatDocument_Click(object sender, EventArgs e)
        {
            XmlFormattingStrategy x = new XmlFormattingStrategy();

            textEditorControl1.Document.FormattingStrategy = x;
        }
        /// <summary>
        /// Selects the XSLT engine in TransformDocument: msxml maps to the MSXML setting and saxon
        /// to the Saxon one.
        /// </summary>
        private enum xslt_engines
        {
            msxml = 1,
            saxon = 2
        }

        private void textEditorControl1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposing components also disposes timer1 before the base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a split container docked to the top holds the menu, toolbar and
        /// editor in panel 1 and the results box in panel 2, which has a minimum size of 100. The
        /// status strip sits below it. This method also sets the timer interval and wires every
        /// event handler above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.splitContainer1 = new SplitContainer();
            this.toolStrip1 = new ToolStrip();
            this.btnNew = new ToolStripButton();
            this.mnuOpen = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnSave = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.btnValidate = new ToolStripButton();
            this.textEditorControl1 = new TextEditorControl();
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem4 = new ToolStripMenuItem();
            this.openToolStripMenuItem = new ToolStripMenuItem();
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.closeToolStripMenuItem = new ToolStripMenuItem();
            this.editToolStripMenuItem = new ToolStripMenuItem();
            this.findToolStripMenuItem = new ToolStripMenuItem();
            this.replaceToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.evaluateXPathToolStripMenuItem = new ToolStripMenuItem();
            this.mnuEditFormatDocument = new ToolStripMenuItem();
            this.toolsToolStripMenuItem = new ToolStripMenuItem();
            this.validateDocumentToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.transformDocumentToolStripMenuItem = new ToolStripMenuItem();
            this.mSXMLEngineToolStripMenuItem = new ToolStripMenuItem();
            this.saxonXSLTEngineToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem5 = new ToolStripSeparator();
            this.resetPathToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.mnuToolsDeleteXMLBlock = new ToolStripMenuItem();
            this.txtResults = new TextBox();
            this.status_Label = new StatusStrip();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.timer1 = new Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.status_Label.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = BorderStyle.FixedSingle;
            this.splitContainer1.Dock = DockStyle.Top;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Margin = new Padding(3, 4, 3, 4);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer1.Panel1.Controls.Add(this.textEditorControl1);
            this.splitContainer1.Panel1.Controls.Add(this.menuStrip1);
            this.splitContainer1.Panel2.Controls.Add(this.txtResults);
            this.splitContainer1.Panel2MinSize = 100;
            this.splitContainer1.Size = new Size(800, 640);
            this.splitContainer1.SplitterDistance = 501;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new Size(20, 20);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.btnNew,
            this.mnuOpen,
            this.toolStripSeparator1,
            this.btnSave,
            this.toolStripSeparator2,
            this.btnValidate});
            this.toolStrip1.Location = new Point(0, 30);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(798, 27);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.ItemClicked += new ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // btnNew
            // 
            this.btnNew.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnNew.Image = ((Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.ImageTransparentColor = Color.Magenta;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(29, 24);
            this.btnNew.Text = "New";
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            // 
            // mnuOpen
            // 
            this.mnuOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.mnuOpen.Image = ((Image)(resources.GetObject("mnuOpen.Image")));
            this.mnuOpen.ImageTransparentColor = Color.Magenta;
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Size = new Size(29, 24);
            this.mnuOpen.Text = "Open";
            this.mnuOpen.Click += new EventHandler(this.mnuOpen_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 27);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnSave.Image = ((Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(29, 24);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 27);
            // 
            // btnValidate
            // 
            this.btnValidate.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnValidate.Image = ((Image)(resources.GetObject("btnValidate.Image")));
            this.btnValidate.ImageTransparentColor = Color.Magenta;
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new Size(29, 24);
            this.btnValidate.Text = "Validate Document";
            // 
            // textEditorControl1
            // 
            this.textEditorControl1.AutoHideScrollbars = false;
            this.textEditorControl1.Dock = DockStyle.Fill;
            this.textEditorControl1.Highlighting = "XML";
            this.textEditorControl1.Location = new Point(0, 30);
            this.textEditorControl1.Margin = new Padding(3, 4, 3, 4);
            this.textEditorControl1.Name = "textEditorControl1";
            this.textEditorControl1.ShowVRuler = false;
            this.textEditorControl1.Size = new Size(798, 469);
            this.textEditorControl1.TabIndex = 0;
            this.textEditorControl1.TextChanged += new EventHandler(this.textEditorControl1_TextChanged);
            this.textEditorControl1.Load += new EventHandler(this.textEditorControl1_Load);
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new Size(20, 20);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.toolsToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new Padding(6, 3, 0, 3);
            this.menuStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new Size(798, 30);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem4,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripMenuItem1,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(46, 24);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Image = ((Image)(resources.GetObject("toolStripMenuItem4.Image")));
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new Size(143, 26);
            this.toolStripMenuItem4.Text = "New";
            this.toolStripMenuItem4.Click += new EventHandler(this.toolStripMenuItem4_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = ((Image)(resources.GetObject("openToolStripMenuItem.Image")));
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new Size(143, 26);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = ((Image)(resources.GetObject("saveToolStripMenuItem.Image")));
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new Size(143, 26);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new Size(143, 26);
            this.saveAsToolStripMenuItem.Text = "Save As";
            this.saveAsToolStripMenuItem.Click += new EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(140, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new Size(143, 26);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.findToolStripMenuItem,
            this.replaceToolStripMenuItem,
            this.toolStripMenuItem3,
            this.evaluateXPathToolStripMenuItem,
            this.mnuEditFormatDocument});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new Size(49, 24);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // findToolStripMenuItem
            // 
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            this.findToolStripMenuItem.Size = new Size(212, 26);
            this.findToolStripMenuItem.Text = "Find";
            this.findToolStripMenuItem.Click += new EventHandler(this.findToolStripMenuItem_Click);
            // 
            // replaceToolStripMenuItem
            // 
            this.replaceToolStripMenuItem.Name = "replaceToolStripMenuItem";
            this.replaceToolStripMenuItem.Size = new Size(212, 26);
            this.replaceToolStripMenuItem.Text = "Replace";
            this.replaceToolStripMenuItem.Click += new EventHandler(this.replaceToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new Size(209, 6);
            this.toolStripMenuItem3.Visible = false;
            // 
            // evaluateXPathToolStripMenuItem
            // 
            this.evaluateXPathToolStripMenuItem.Name = "evaluateXPathToolStripMenuItem";
            this.evaluateXPathToolStripMenuItem.Size = new Size(212, 26);
            this.evaluateXPathToolStripMenuItem.Text = "Evaluate XPath";
            this.evaluateXPathToolStripMenuItem.Visible = false;
            // 
            // mnuEditFormatDocument
            // 
            this.mnuEditFormatDocument.Name = "mnuEditFormatDocument";
            this.mnuEditFormatDocument.Size = new Size(212, 26);
            this.mnuEditFormatDocument.Text = "Format Document";
            this.mnuEditFormatDocument.Click += new EventHandler(this.mnuEditFormatDocument_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.validateDocumentToolStripMenuItem,
            this.toolStripMenuItem2,
            this.transformDocumentToolStripMenuItem,
            this.toolStripSeparator3,
            this.mnuToolsDeleteXMLBlock});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new Size(58, 24);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // validateDocumentToolStripMenuItem
            // 
            this.validateDocumentToolStripMenuItem.Image = ((Image)(resources.GetObject("validateDocumentToolStripMenuItem.Image")));
            this.validateDocumentToolStripMenuItem.Name = "validateDocumentToolStripMenuItem";
            this.validateDocumentToolStripMenuItem.Size = new Size(231, 26);
            this.validateDocumentToolStripMenuItem.Text = "Validate Document";
            this.validateDocumentToolStripMenuItem.Click += new EventHandler(this.validateDocumentToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(228, 6);
            // 
            // transformDocumentToolStripMenuItem
            // 
            this.transformDocumentToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.mSXMLEngineToolStripMenuItem,
            this.saxonXSLTEngineToolStripMenuItem,
            this.toolStripMenuItem5,
            this.resetPathToolStripMenuItem});
            this.transformDocumentToolStripMenuItem.Name = "transformDocumentToolStripMenuItem";
            this.transformDocumentToolStripMenuItem.Size = new Size(231, 26);
            this.transformDocumentToolStripMenuItem.Text = "Transform Document";
            // 
            // mSXMLEngineToolStripMenuItem
            // 
            this.mSXMLEngineToolStripMenuItem.Name = "mSXMLEngineToolStripMenuItem";
            this.mSXMLEngineToolStripMenuItem.Size = new Size(226, 26);
            this.mSXMLEngineToolStripMenuItem.Text = "MSXML XSLT Engine";
            this.mSXMLEngineToolStripMenuItem.Click += new EventHandler(this.mSXMLEngineToolStripMenuItem_Click);
            // 
            // saxonXSLTEngineToolStripMenuItem
            // 
            this.saxonXSLTEngineToolStripMenuItem.Name = "saxonXSLTEngineToolStripMenuItem";
            this.saxonXSLTEngineToolStripMenuItem.Size = new Size(226, 26);
            this.saxonXSLTEngineToolStripMenuItem.Text = "Saxon XSLT Engine";
            this.saxonXSLTEngineToolStripMenuItem.Click += new EventHandler(this.saxonXSLTEngineToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new Size(223, 6);
            // 
            // resetPathToolStripMenuItem
            // 
            this.resetPathToolStripMenuItem.Enabled = false;
            this.resetPathToolStripMenuItem.Name = "resetPathToolStripMenuItem";
            this.resetPathToolStripMenuItem.Size = new Size(226, 26);
            this.resetPathToolStripMenuItem.Text = "Reset Stored Path";
            this.resetPathToolStripMenuItem.Click += new EventHandler(this.resetPathToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(228, 6);
            // 
            // mnuToolsDeleteXMLBlock
            // 
            this.mnuToolsDeleteXMLBlock.Name = "mnuToolsDeleteXMLBlock";
            this.mnuToolsDeleteXMLBlock.Size = new Size(231, 26);
            this.mnuToolsDeleteXMLBlock.Text = "Delete Block";
            this.mnuToolsDeleteXMLBlock.Click += new EventHandler(this.mnuToolsDeleteXMLBlock_Click);
            // 
            // txtResults
            // 
            this.txtResults.Dock = DockStyle.Fill;
            this.txtResults.Location = new Point(0, 0);
            this.txtResults.Margin = new Padding(3, 4, 3, 4);
            this.txtResults.Multiline = true;
            this.txtResults.Name = "txtResults";
            this.txtResults.ScrollBars = ScrollBars.Both;
            this.txtResults.Size = new Size(798, 132);
            this.txtResults.TabIndex = 0;
            // 
            // status_Label
            // 
            this.status_Label.AutoSize = false;
            this.status_Label.ImageScalingSize = new Size(20, 20);
            this.status_Label.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.status_Label.Location = new Point(0, 643);
            this.status_Label.Name = "status_Label";
            this.status_Label.Size = new Size(800, 28);
            this.status_Label.TabIndex = 1;
            this.status_Label.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(0, 22);
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new SizeF(8F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 671);
            this.Controls.Add(this.status_Label);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "frmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "XML Editor";
            this.FormClosing += new FormClosingEventHandler(this.frmXMLEditor_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.frmXMLEditor_FormClosed);
            this.Load += new EventHandler(this.frmXMLEditor_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.status_Label.ResumeLayout(false);
            this.status_Label.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
