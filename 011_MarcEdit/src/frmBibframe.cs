/*
 * Converts a MARC, MARCXML or other XML file into linked-data output in a chosen serialization. On
 * load it fills the file-type list and filehash from a tab-separated config file, restores the
 * saved base URI and id field, and starts a background connectivity check that posts its result
 * back to the UI thread. The Process button saves those settings and picks a pipeline by profile:
 * ProcessBibFrame1 runs an XQuery module with a numeric output mode, while ProcessBibFrame2
 * applies the stylesheet named in xqueryPath. Both pipelines first turn non-MARCXML input into a
 * temporary MARCXML file and read their paths from the form's controls when they run.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using FormatHandler;
using mengine60;

namespace MarcEdit
{
	public class frmBibframe : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by xqueryPath_TextChanged whenever the rules path text changes.
		/// </summary>
		bool ptextchanged = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Maps each file-type name from the known-formats file to the stylesheet that turns that
		/// type into MARCXML; LoadFileTypes fills it, and both Process methods read it for types
		/// other than MARC and MARCXML.
		/// </summary>
		Hashtable filehash = new Hashtable();


        private PictureBox pictureBox1;
        private Button cmdProcess;
        private Button cmdClose;
        private Label label1;
        private TextBox txtSource;
        private Label label2;
        private Label label3;
        private TextBox txtSave;
        private PictureBox pictOpen;
        private PictureBox pictSave;
        private Label label4;
        private ComboBox cmbSerialization;
        private Label label5;
        private TextBox txtbaseuri;
        private Label lbStatus;
        private PictureBox pictwarning;
        private TextBox xqueryPath;
        private Label label6;
        private LinkLabel lnkEditXQuery;
        private Label label7;
        private ComboBox cmbFileType;
        private Label label8;
        private ComboBox cmbProfile;
        private Label label9;
        private TextBox txt_idfield;
        private LinkLabel lnkBibFrame;

        public frmBibframe()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
        
        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void pictOpen_Click(object sender, System.EventArgs e)
        {
            string fpath = string.Empty;
            // Starts the dialog at the last opened path saved under settings/open, or at the user
            // data folder when none is stored.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref fpath);
            txtSource.Text = cglobal.mglobal.OpenFile(fpath, "MARC File (*.mrc)|*.mrc|XML File (*.xml)|*.xml|All Files (*.*)|*.*", ".mrc", "Open File");
            // An empty path leaves both the file type and the saved setting unchanged.
            if (txtSource.Text.Length > 0)
            {
                // Only a .mrc extension, in any case, selects MARC at index 0; any other
                // extension, .xml included, selects index 1, which is MARCXML in the designer's
                // list.
                if (txtSource.Text.ToLower().EndsWith(".mrc"))
                    cmbFileType.SelectedIndex = 0;
                else
                    cmbFileType.SelectedIndex = 1;

                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", txtSource.Text);
            }
        }

        private void pictSave_Click(object sender, System.EventArgs e)
        {
            string fpath = string.Empty;
            // Same pattern as opening, but the remembered path is kept under settings/save.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref fpath);
            txtSave.Text = cglobal.mglobal.SaveFile(fpath, "XML File (*.xml)|*.xml|JSON File (*.json)|*.json|All Files (*.*)|*.*", ".xml", "Save File");
            if (txtSave.Text.Length > 0)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", txtSave.Text);
            }
        }
        

        private void ProcessBibFrame1()
        {
            mengine60.mengine60 mengine = cglobal.mglobal.CreateMARCEngine();

            Hashtable arguments = new Hashtable();
            string tinput = txtSource.Text;
            string toutput = txtSave.Text;
            string baseuri = txtbaseuri.Text;
            // The module file comes from the XQuery folder, while the query itself is the editable
            // rules path.
            string module = cglobal.mglobal.XQueryPath() + "module.saxon.xqy";
            string xqpath = xqueryPath.Text;

            // A failed validation ends the run before any setting is saved or temp file is made.
            if (!cglobal.mglobal.ValidateInput(tinput, toutput, true))
                return;

            // Remembers the rules path under bibframe_modules, which
            // cmbProfile_SelectedIndexChanged reads back when BibFrame1 is chosen.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "bibframe_modules", xqueryPath.Text);

            int serialization = 0;
            //This chunk of code will create the XML from MARC & create the output stream for 
            //processing
            if (cmbFileType.Text.ToLower() == "marc")
            {
                // Binary MARC goes into a temporary MARCXML file; the input switches to it only
                // when the engine returns a positive count, otherwise the source path goes on
                // unchanged.
                string outpath = cglobal.mglobal.GenerateTempFile("");
                int result = 0;
                if (mengine.ReadMARCXML(ref tinput, ref outpath, true, ref result) > 0)
                    tinput = outpath;
            }
            else if (cmbFileType.Text.ToLower() == "marcxml")
            { }
            else
            {
                // Other types look up their stylesheet in filehash; a value that is not an
                // existing file is taken as relative to the XSLT folder, e.g. 'x.xsl' becomes
                // XSLTPath() + 'x.xsl'.
                string table = (string)this.filehash[cmbFileType.Text];
                if (!System.IO.File.Exists(table))
                    table = cglobal.mglobal.XSLTPath() + table;

                string outpath = cglobal.mglobal.GenerateTempFile("");
                int result = 0;
                // For this conversion any result above -1 counts as success, unlike the positive
                // test used for MARC.
                if (mengine.ReadXMLtoXML(ref tinput, ref outpath, ref table, ref result, null) > -1)
                    tinput = outpath;
            }

            // External values for the query: the MARCXML location, the lower-cased serialization
            // name and the base URI, with usebnodes fixed to false.
            arguments["marcxmluri"] = tinput;
            arguments["serialization"] = cmbSerialization.Text.ToLower();
            arguments["usebnodes"] = "false";
            // exhibitJSON keeps its mixed case in the argument, while the switch below still
            // matches it lower-cased.
            if (cmbSerialization.Text == "exhibitJSON")
                arguments["serialization"] = cmbSerialization.Text;

            arguments["baseuri"] = baseuri;

            // Maps the chosen serialization to the numeric output mode ProcessXQuery expects:
            // RDF/XML 1, JSON 2, N-Triples 3.
            switch (cmbSerialization.Text.ToLower())
            {
                case "rdfxml":
                case "rdfxml-raw": serialization = 1;
                    break;
                case "ntriple":
                case "ntriples": serialization = 3;
                    break;
                case "json": serialization = 2; 
                    break;
                case "exhibitjson" : serialization = 2;
                    break;
                // Any unlisted name, such as typed-in text, falls back to RDF/XML mode 1.
                default: serialization = 1;
                    break;
            }

            lbStatus.Text = "Processing file...please wait.";
            cmdProcess.Cursor = Cursors.WaitCursor;
            // DoEvents lets the status text and wait cursor repaint before the blocking transform
            // runs on the UI thread.
            System.Windows.Forms.Application.DoEvents();
            int errResults = 0;
            // On failure the engine's XQueryError text is both shown in a message box and put in
            // the status label.
            if (mengine.ProcessXQuery(ref tinput, ref toutput, ref module, ref xqpath, serialization, arguments, ref errResults))
                lbStatus.Text = "File has been processed.";
            else
            {
                MessageBox.Show(mengine.XQueryError);
                lbStatus.Text = "Transformation Error: " + mengine.XQueryError;
            }

            cmdProcess.Cursor = Cursors.Default;
        }

        private void ProcessBibFrame2()
        {

            mengine60.mengine60 mengine = cglobal.mglobal.CreateMARCEngine();

            Hashtable arguments = new Hashtable();
            string tinput = txtSource.Text;
            string toutput = txtSave.Text;
            string baseuri = txtbaseuri.Text;
            // In this pipeline the rules path is a stylesheet, marc2bibframe2.xsl under the XSLT
            // folder by default.
            string xqpath = xqueryPath.Text;

            if (!cglobal.mglobal.ValidateInput(tinput, toutput, true))
                return;
            
            //This chunk of code will create the XML from MARC & create the output stream for 
            //processing
            if (cmbFileType.Text.ToLower() == "marc")
            {
                string outpath = cglobal.mglobal.GenerateTempFile("");
                int result = 0;
                if (mengine.ReadMARCXML(ref tinput, ref outpath, true, ref result) > 0)
                    tinput = outpath;
            }
            else if (cmbFileType.Text.ToLower() == "marcxml")
            { }
            else
            {
                string table = (string)this.filehash[cmbFileType.Text];
                if (!System.IO.File.Exists(table))
                    table = cglobal.mglobal.XSLTPath() + table;

                string outpath = cglobal.mglobal.GenerateTempFile("");
                int result = 0;
                if (mengine.ReadXMLtoXML(ref tinput, ref outpath, ref table, ref result, null) > -1)
                    tinput = outpath;
            }

            // Stylesheet parameters: the base URI, the lower-cased serialization (e.g. 'RDFXML'
            // becomes 'rdfxml') and the id field text, '001' by default.
            arguments["baseuri"] = baseuri;
            arguments["serialization"] = cmbSerialization.Text.ToLower();
            arguments["idfield"] = txt_idfield.Text;
            lbStatus.Text = "Processing file...please wait.";
            
            cmdProcess.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            int errResult = 0;
            // This overload passes the parameter table to the stylesheet; as above, any result
            // above -1 counts as success.
            if (mengine.ReadXMLtoXML(ref tinput, ref toutput, ref xqpath, false, ref errResult, arguments, null) > -1)
                lbStatus.Text = "File has been processed.";
            else
            {
                MessageBox.Show(mengine.XSLTError);
                lbStatus.Text = "Transformation Error: " + mengine.XQueryError;
            }

            cmdProcess.Cursor = Cursors.Default;
        }

        private void cmdProcess_Click(object sender, System.EventArgs e)
        {
            // Base URI and id field are saved before dispatch, so they persist even when
            // validation then stops the run.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "bibframe_baseuri", txtbaseuri.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "bibframe_idfield", txt_idfield.Text);

            lbStatus.Text = "";
            lbStatus.Visible = true;
            // The profile is compared lower-cased; anything other than bibframe1, including empty
            // or typed text, runs the BibFrame2 pipeline.
            switch (cmbProfile.Text.ToLower())
            {
                case "bibframe1": 
                    this.ProcessBibFrame1();
                    break;
                case "bibframe2":
                default: 
                    this.ProcessBibFrame2();
                    break;
            }
        }

        private void frmBibframe_Load(object sender, System.EventArgs e)
        {
            // Adds this dialog to the recent-programs list by form name and caption.
            cglobal.mglobal.SaveRecentPrograms(new string[] { this.Name, this.Text });
            // On first use the known-formats file is copied from the shadow config folder, so
            // LoadFileTypes below has a file to read.
            if (!System.IO.File.Exists(cglobal.mglobal.ConfigDataPath() + "bibframeknownformats.txt"))
                System.IO.File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "bibframeknownformats.txt", cglobal.mglobal.ConfigDataPath() + "bibframeknownformats.txt", true);

            string configvalue = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "bibframe_modules", "https://xquery-modules.example/software/xquery/modules/", ref configvalue);
            // The rules path starts at the BibFrame2 stylesheet, matching the profile text set
            // below.
            xqueryPath.Text = cglobal.mglobal.XSLTPath() + @"bibframe2" + System.IO.Path.DirectorySeparatorChar + "marc2bibframe2.xsl";

            // The check runs off the UI thread so a slow network does not hold up the dialog;
            // IsOnLine marshals its result back.
            System.Threading.Thread IsOnLineCheck = new Thread(new ParameterizedThreadStart(IsOnLine));
            IsOnLineCheck.Start();

            LoadFileTypes(cglobal.mglobal.ConfigDataPath() + "bibframeknownformats.txt");
            this.cmbProfile.Text = "BibFrame2";

            // When nothing was saved, the base URI and the '001' id field fall back to the
            // defaults given here.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "bibframe_baseuri", "http://www.example.com", ref configvalue);
            this.txtbaseuri.Text = configvalue;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "bibframe_idfield", "001", ref configvalue);
            this.txt_idfield.Text = configvalue;
            cglobal.mglobal.SizeLabels(this, false);
        }

        /// <summary>
        /// Reads the known-formats file as Windows-1252: each non-blank line adds its first
        /// tab-separated column to the file-type list and maps it to the second column in filehash,
        /// e.g. 'Name&lt;TAB&gt;x.xsl' maps 'Name' to 'x.xsl'. A name seen again keeps its first
        /// path in filehash, and every non-blank line must contain a tab, since values[1] is read
        /// without a check.
        /// </summary>
        private void LoadFileTypes(string p)
        {
            StreamReader sr = new StreamReader(p, System.Text.Encoding.GetEncoding(1252), false);
            string nextline = "";

            // Peek returns -1 at the end of the stream, which ends the loop.
            while (sr.Peek() > -1)
            {
                nextline = sr.ReadLine();
                if (nextline.Trim().Length > 0)
                {
                    string[] values = nextline.Split("\t".ToCharArray());
                    this.cmbFileType.Items.Add(values[0]);
                    if (!this.filehash.ContainsKey(values[0]))
                        this.filehash.Add(values[0], values[1]);
                }
            }

            sr.Close();
        }

        /// <summary>
        /// Runs on the background thread started in frmBibframe_Load; the controls are set on the
        /// UI thread, so the window's layout (and its link labels' text regions) is never redone
        /// from this thread while the UI thread paints.
        /// </summary>
        private void IsOnLine(object obj)
        {
            // The connectivity check may block, so it runs here before anything is handed to the
            // UI thread.
            bool online = cglobal.mglobal.CheckForInternetConnection();
            // A window closed before the check ends has no handle to invoke on, and nothing to show.
            try { this.BeginInvoke((MethodInvoker)delegate
            {
            // Offline shows the warning icon and a red message; online hides the icon, clears the
            // status and restores black text.
            if (!online)
            {
                pictwarning.Visible = true;
                lbStatus.ForeColor = Color.Red;
                lbStatus.Text = "You must be online to use this function.";
            }
            else
            {
                pictwarning.Visible = false;
                lbStatus.Text = "";
                lbStatus.ForeColor = System.Drawing.Color.Black;
            }
            }); }
            catch (InvalidOperationException) { }
        }

        private void xqueryPath_TextChanged(object sender, System.EventArgs e)
        {
            this.ptextchanged = true;
        }

        private void xqueryPath_Click(object sender, System.EventArgs e)
        {

        }

        private void xqueryPath_Leave(object sender, System.EventArgs e)
        {
            // Disabling the box when focus leaves means the rules path can be edited only between
            // a click on Edit and leaving the box.
            xqueryPath.Enabled = false;
        }

        private void lnkEditXQuery_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            xqueryPath.Enabled = true;
        }

        #region DragDropStuff

        private void txtSource_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Copy is offered for any dragged data, without checking its format.
            e.Effect = DragDropEffects.Copy;
        }

        private void txtSource_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // The 'FileName' data holds the dropped paths; only the first is used, and on Windows
            // it passes through ToLongName.
            string[] names = (string[])e.Data.GetData("FileName");
            string fname = names[0];
            if (cglobal.IsWindows)
            {
                fname = cglobal.mglobal.ToLongName(fname);
            }

            txtSource.Text = fname;
        }

        private void txtSave_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void txtSave_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            string[] names = (string[])e.Data.GetData("FileName");
            string fname = names[0];
            if (cglobal.IsWindows)
            {
                fname = cglobal.mglobal.ToLongName(fname);
            }
            txtSave.Text = fname;
        }
        #endregion        

        private void cmbProfile_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // BibFrame1 restores the saved module path, reloads file types, refills the
            // serialization choices and hides the id field; BibFrame2 and anything else restore
            // the stylesheet path and show the id field again.
            switch(this.cmbProfile.Text.ToLower())
            {
                case "bibframe1": 
                    string configvalue = "";
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "bibframe_modules", "https://xquery-modules.example/software/xquery/modules/", ref configvalue);
                    xqueryPath.Text = configvalue;
                    LoadFileTypes(cglobal.mglobal.ConfigDataPath() + "bibframeknownformats.txt");
                    // BibFrame2 empties the serialization list, so it is filled again here.
                    this.cmbSerialization.Items.Clear();
                    this.cmbSerialization.Items.AddRange(new object[] { "RDFXML", "RDFXML-raw", "NTriple", "JSON", "exhibitJSON" });
                    this.label9.Visible = false;
                    this.txt_idfield.Visible = false;
                    this.txt_idfield.Text = "";
                    break;
                case "bibframe2":
                default: 
                    this.xqueryPath.Text = cglobal.mglobal.XSLTPath() + @"bibframe2" + System.IO.Path.DirectorySeparatorChar + "marc2bibframe2.xsl";
                    // For BibFrame2 the serialization list is left empty, with 'RDFXML' as its
                    // text, and the id field is reset to '001'.
                    this.cmbSerialization.Items.Clear();
                    this.cmbSerialization.Text = "RDFXML";
                    this.txt_idfield.Text = "001";
                    this.txt_idfield.Visible = true;
                    this.label9.Visible = true;
                    break;
            }
        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        private void cmbSerialization_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void lnkBibFrame_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmTools tls = new frmTools();
            tls.Show();
            System.Windows.Forms.Application.DoEvents();
            // Selects entry 8 ("BIBFrame RDF=>MARC") in the tools list after the new form has
            // processed pending messages, then closes this form.
            tls.lst_XML.SelectedIndex = 8;
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: cmbFileType starts with MARC and MARCXML at indexes 0 and 1, which
        /// pictOpen_Click relies on, and xqueryPath starts disabled until Edit is clicked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBibframe));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmdProcess = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSave = new System.Windows.Forms.TextBox();
            this.pictOpen = new System.Windows.Forms.PictureBox();
            this.pictSave = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbSerialization = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtbaseuri = new System.Windows.Forms.TextBox();
            this.lbStatus = new System.Windows.Forms.Label();
            this.pictwarning = new System.Windows.Forms.PictureBox();
            this.xqueryPath = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lnkEditXQuery = new System.Windows.Forms.LinkLabel();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbFileType = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbProfile = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txt_idfield = new System.Windows.Forms.TextBox();
            this.lnkBibFrame = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictwarning)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(18, 13);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(120, 101);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // cmdProcess
            // 
            this.cmdProcess.BackColor = System.Drawing.SystemColors.Control;
            this.cmdProcess.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdProcess.Location = new System.Drawing.Point(569, 50);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new System.Drawing.Size(138, 34);
            this.cmdProcess.TabIndex = 1;
            this.cmdProcess.Text = "&Process";
            this.cmdProcess.UseVisualStyleBackColor = true;
            this.cmdProcess.Click += new System.EventHandler(this.cmdProcess_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.BackColor = System.Drawing.SystemColors.Control;
            this.cmdClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdClose.Location = new System.Drawing.Point(569, 100);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(137, 34);
            this.cmdClose.TabIndex = 2;
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(164, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(344, 115);
            this.label1.TabIndex = 3;
            this.label1.Text = "The BibFrame2 Testbed is a simple to use utility designed to allow metadata specialists the ability to model their data using BibFrame Concepts.  ";
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(177, 124);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(298, 23);
            this.txtSource.TabIndex = 4;
            this.txtSource.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtSource_DragDrop);
            this.txtSource.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtSource_DragEnter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 17);
            this.label2.TabIndex = 5;
            this.label2.Text = "Source File:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 167);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 17);
            this.label3.TabIndex = 7;
            this.label3.Text = "Save File:";
            // 
            // txtSave
            // 
            this.txtSave.Location = new System.Drawing.Point(177, 164);
            this.txtSave.Name = "txtSave";
            this.txtSave.Size = new System.Drawing.Size(298, 23);
            this.txtSave.TabIndex = 6;
            this.txtSave.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtSave_DragDrop);
            this.txtSave.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtSave_DragEnter);
            // 
            // pictOpen
            // 
            this.pictOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictOpen.Image = ((System.Drawing.Image)(resources.GetObject("pictOpen.Image")));
            this.pictOpen.Location = new System.Drawing.Point(484, 124);
            this.pictOpen.Name = "pictOpen";
            this.pictOpen.Size = new System.Drawing.Size(24, 24);
            this.pictOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictOpen.TabIndex = 8;
            this.pictOpen.TabStop = false;
            this.pictOpen.Click += new System.EventHandler(this.pictOpen_Click);
            // 
            // pictSave
            // 
            this.pictSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictSave.Image = ((System.Drawing.Image)(resources.GetObject("pictSave.Image")));
            this.pictSave.Location = new System.Drawing.Point(484, 164);
            this.pictSave.Name = "pictSave";
            this.pictSave.Size = new System.Drawing.Size(24, 24);
            this.pictSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictSave.TabIndex = 9;
            this.pictSave.TabStop = false;
            this.pictSave.Click += new System.EventHandler(this.pictSave_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 372);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(123, 17);
            this.label4.TabIndex = 10;
            this.label4.Text = "Data Serialization:";
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // cmbSerialization
            // 
            this.cmbSerialization.FormattingEnabled = true;
            this.cmbSerialization.Items.AddRange(new object[] {
            "RDFXML",
            "RDFXML-raw",
            "NTriple",
            "JSON",
            "exhibitJSON"});
            this.cmbSerialization.Location = new System.Drawing.Point(177, 369);
            this.cmbSerialization.Name = "cmbSerialization";
            this.cmbSerialization.Size = new System.Drawing.Size(197, 25);
            this.cmbSerialization.TabIndex = 11;
            this.cmbSerialization.Text = "RDFXML";
            this.cmbSerialization.SelectedIndexChanged += new System.EventHandler(this.cmbSerialization_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 333);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(123, 17);
            this.label5.TabIndex = 12;
            this.label5.Text = "Translation Rules:";
            // 
            // txtbaseuri
            // 
            this.txtbaseuri.Location = new System.Drawing.Point(177, 248);
            this.txtbaseuri.Name = "txtbaseuri";
            this.txtbaseuri.Size = new System.Drawing.Size(298, 23);
            this.txtbaseuri.TabIndex = 13;
            this.txtbaseuri.Text = "http://example.com/";
            // 
            // lbStatus
            // 
            this.lbStatus.Location = new System.Drawing.Point(105, 472);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(527, 40);
            this.lbStatus.TabIndex = 14;
            this.lbStatus.Text = "Status:";
            this.lbStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbStatus.Visible = false;
            // 
            // pictwarning
            // 
            this.pictwarning.Image = ((System.Drawing.Image)(resources.GetObject("pictwarning.Image")));
            this.pictwarning.Location = new System.Drawing.Point(34, 472);
            this.pictwarning.Name = "pictwarning";
            this.pictwarning.Size = new System.Drawing.Size(40, 40);
            this.pictwarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictwarning.TabIndex = 15;
            this.pictwarning.TabStop = false;
            this.pictwarning.Visible = false;
            // 
            // xqueryPath
            // 
            this.xqueryPath.Enabled = false;
            this.xqueryPath.Location = new System.Drawing.Point(177, 330);
            this.xqueryPath.Name = "xqueryPath";
            this.xqueryPath.Size = new System.Drawing.Size(298, 23);
            this.xqueryPath.TabIndex = 17;
            this.xqueryPath.Click += new System.EventHandler(this.xqueryPath_Click);
            this.xqueryPath.TextChanged += new System.EventHandler(this.xqueryPath_TextChanged);
            this.xqueryPath.Leave += new System.EventHandler(this.xqueryPath_Leave);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 251);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 17);
            this.label6.TabIndex = 16;
            this.label6.Text = "BaseURI:";
            // 
            // lnkEditXQuery
            // 
            this.lnkEditXQuery.AutoSize = true;
            this.lnkEditXQuery.Location = new System.Drawing.Point(492, 333);
            this.lnkEditXQuery.Name = "lnkEditXQuery";
            this.lnkEditXQuery.Size = new System.Drawing.Size(32, 17);
            this.lnkEditXQuery.TabIndex = 18;
            this.lnkEditXQuery.TabStop = true;
            this.lnkEditXQuery.Text = "Edit";
            this.lnkEditXQuery.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEditXQuery_LinkClicked);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 209);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(70, 17);
            this.label7.TabIndex = 19;
            this.label7.Text = "File Type:";
            // 
            // cmbFileType
            // 
            this.cmbFileType.FormattingEnabled = true;
            this.cmbFileType.Items.AddRange(new object[] {
            "MARC",
            "MARCXML"});
            this.cmbFileType.Location = new System.Drawing.Point(177, 205);
            this.cmbFileType.Name = "cmbFileType";
            this.cmbFileType.Size = new System.Drawing.Size(298, 25);
            this.cmbFileType.TabIndex = 20;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 294);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 17);
            this.label8.TabIndex = 21;
            this.label8.Text = "Profile:";
            // 
            // cmbProfile
            // 
            this.cmbProfile.FormattingEnabled = true;
            this.cmbProfile.Items.AddRange(new object[] {
            "BibFrame1",
            "BibFrame2"});
            this.cmbProfile.Location = new System.Drawing.Point(177, 290);
            this.cmbProfile.Name = "cmbProfile";
            this.cmbProfile.Size = new System.Drawing.Size(298, 25);
            this.cmbProfile.TabIndex = 22;
            this.cmbProfile.Text = "BibFrame2";
            this.cmbProfile.SelectedIndexChanged += new System.EventHandler(this.cmbProfile_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 406);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(57, 17);
            this.label9.TabIndex = 23;
            this.label9.Text = "Id Field:";
            // 
            // txt_idfield
            // 
            this.txt_idfield.Location = new System.Drawing.Point(177, 406);
            this.txt_idfield.Name = "txt_idfield";
            this.txt_idfield.Size = new System.Drawing.Size(129, 23);
            this.txt_idfield.TabIndex = 24;
            this.txt_idfield.Text = "001";
            // 
            // lnkBibFrame
            // 
            this.lnkBibFrame.AutoSize = true;
            this.lnkBibFrame.Location = new System.Drawing.Point(173, 445);
            this.lnkBibFrame.Name = "lnkBibFrame";
            this.lnkBibFrame.Size = new System.Drawing.Size(177, 17);
            this.lnkBibFrame.TabIndex = 25;
            this.lnkBibFrame.TabStop = true;
            this.lnkBibFrame.Text = "Convert BIBFrame 2 MARC";
            this.lnkBibFrame.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBibFrame_LinkClicked);
            // 
            // frmBibframe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(735, 522);
            this.Controls.Add(this.lnkBibFrame);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.txt_idfield);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cmbProfile);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cmbFileType);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lnkEditXQuery);
            this.Controls.Add(this.xqueryPath);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.pictwarning);
            this.Controls.Add(this.txtbaseuri);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbSerialization);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pictSave);
            this.Controls.Add(this.pictOpen);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtSave);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdProcess);
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "frmBibframe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BibFrame TestBed";
            this.Load += new System.EventHandler(this.frmBibframe_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictwarning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
