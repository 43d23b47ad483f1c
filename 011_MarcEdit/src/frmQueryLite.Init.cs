namespace MarcEdit
{
    partial class frmQueryLite
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the Z39.50/SRU client: the search page, the database list, the preferences page and the search options page, one panel each, brought to the front in turn.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.actionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewZ3950ServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewSRUServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.downloadSelectedItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadSelectedHoldingsRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.viewSelectedRecordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PSingle = new System.Windows.Forms.Panel();
            this.lbdbtitle = new System.Windows.Forms.Label();
            this.rdEditDB = new System.Windows.Forms.LinkLabel();
            this.rdEditSettings = new System.Windows.Forms.LinkLabel();
            this.lnkSetOptions = new System.Windows.Forms.LinkLabel();
            this.lbSearch = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lstAttributes = new System.Windows.Forms.ComboBox();
            this.txtKeyword = new System.Windows.Forms.TextBox();
            this.cmdSearch_new = new System.Windows.Forms.Button();
            this.cmbConditional = new System.Windows.Forms.ComboBox();
            this.lstAttributes2 = new System.Windows.Forms.ComboBox();
            this.txtKeyword2 = new System.Windows.Forms.TextBox();
            this.cmdAddNewElement = new System.Windows.Forms.PictureBox();
            this.lbSearchb = new System.Windows.Forms.Label();
            this.cmbConditionalEx = new System.Windows.Forms.ComboBox();
            this.lb_criteria = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckUnicode = new System.Windows.Forms.CheckBox();
            this.lb_encoding_single = new System.Windows.Forms.Label();
            this.cmd_encoding = new System.Windows.Forms.ComboBox();
            this.ck_batch = new System.Windows.Forms.CheckBox();
            this.cmd_open = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtlimitrecords = new System.Windows.Forms.TextBox();
            this.ckConvert2Marc = new System.Windows.Forms.CheckBox();
            this.cmd_Debug_Search = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtCustom = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lbResults = new System.Windows.Forms.Label();
            this.SlstResults = new System.Windows.Forms.ListView();
            this.col1 = new System.Windows.Forms.ColumnHeader();
            this.col2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.txtBatchResults = new System.Windows.Forms.TextBox();
            this.lnkGetNext = new System.Windows.Forms.LinkLabel();
            this.lnkClearResults = new System.Windows.Forms.LinkLabel();
            this.lnkDownload = new System.Windows.Forms.LinkLabel();
            this.lnkDownloadAllHoldings = new System.Windows.Forms.LinkLabel();
            this.PModify = new System.Windows.Forms.Panel();
            this.lb_PModifyTitle = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.MCol1 = new System.Windows.Forms.ColumnHeader();
            this.MCol2 = new System.Windows.Forms.ColumnHeader();
            this.MCol3 = new System.Windows.Forms.ColumnHeader();
            this.label3 = new System.Windows.Forms.Label();
            this.lstPreference = new System.Windows.Forms.ListBox();
            this.cmdMoveUp = new System.Windows.Forms.PictureBox();
            this.cmdMoveDown = new System.Windows.Forms.PictureBox();
            this.cmdSelectDatabase = new System.Windows.Forms.Button();
            this.cmdDelete_db = new System.Windows.Forms.Button();
            this.cmdDeleteClose = new System.Windows.Forms.Button();
            this.PPreferences = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdAllRecords = new System.Windows.Forms.RadioButton();
            this.rdDownloadPreferred = new System.Windows.Forms.RadioButton();
            this.rdDownloadMostComplete = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.txtControlfields = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.ckPromptOverwrite = new System.Windows.Forms.RadioButton();
            this.ckAppendOverwrite = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.txt_global_savefile = new System.Windows.Forms.TextBox();
            this.cmd_set_save_file = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_batch_save_file = new System.Windows.Forms.TextBox();
            this.cmd_batch_save_file = new System.Windows.Forms.PictureBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.ckSystemProxy = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtLocalProxy = new System.Windows.Forms.TextBox();
            this.cmdSaveSettings = new System.Windows.Forms.Button();
            this.cmdCloseSettings = new System.Windows.Forms.Button();
            this.PSearchOptions = new System.Windows.Forms.Panel();
            this.cmdClearSearch = new System.Windows.Forms.Button();
            this.cmdSendToSearch = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.cmdAddNewElement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_open)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_Debug_Search)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdMoveUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdMoveDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_set_save_file)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_batch_save_file)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.PSingle.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.PModify.SuspendLayout();
            this.PPreferences.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.PSearchOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.actionsToolStripMenuItem });
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Size = new System.Drawing.Size(640, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Name = "menuStrip1";
            // 
            // actionsToolStripMenuItem
            // 
            this.actionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.addNewZ3950ServerToolStripMenuItem, this.addNewSRUServerToolStripMenuItem, this.toolStripMenuItem1, this.toolStripMenuItem3, this.toolStripMenuItem4, this.toolStripSeparator1, this.preferencesToolStripMenuItem });
            this.actionsToolStripMenuItem.Text = "&Actions";
            this.actionsToolStripMenuItem.Click += new System.EventHandler(this.actionsToolStripMenuItem_Click);
            this.actionsToolStripMenuItem.Name = "actionsToolStripMenuItem";
            // 
            // addNewZ3950ServerToolStripMenuItem
            // 
            this.addNewZ3950ServerToolStripMenuItem.Text = "Add New Z39.50 Server";
            this.addNewZ3950ServerToolStripMenuItem.Click += new System.EventHandler(this.addNewZ3950ServerToolStripMenuItem_Click);
            this.addNewZ3950ServerToolStripMenuItem.Name = "addNewZ3950ServerToolStripMenuItem";
            // 
            // addNewSRUServerToolStripMenuItem
            // 
            this.addNewSRUServerToolStripMenuItem.Text = "Add New SRU Server";
            this.addNewSRUServerToolStripMenuItem.Click += new System.EventHandler(this.addNewSRUServerToolStripMenuItem_Click);
            this.addNewSRUServerToolStripMenuItem.Name = "addNewSRUServerToolStripMenuItem";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Text = "Modify Databases";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Text = "Find Z39.50/SRU Servers";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Text = "Preferences";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.downloadSelectedItemsToolStripMenuItem, this.downloadSelectedHoldingsRecordsToolStripMenuItem, this.toolStripMenuItem2, this.viewSelectedRecordToolStripMenuItem });
            this.contextMenuStrip1.Size = new System.Drawing.Size(250, 76);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // downloadSelectedItemsToolStripMenuItem
            // 
            this.downloadSelectedItemsToolStripMenuItem.Text = "Download Selected Items";
            this.downloadSelectedItemsToolStripMenuItem.Click += new System.EventHandler(this.downloadSelectedItemsToolStripMenuItem_Click);
            this.downloadSelectedItemsToolStripMenuItem.Name = "downloadSelectedItemsToolStripMenuItem";
            // 
            // downloadSelectedHoldingsRecordsToolStripMenuItem
            // 
            this.downloadSelectedHoldingsRecordsToolStripMenuItem.Text = "Download Selected Holdings Records";
            this.downloadSelectedHoldingsRecordsToolStripMenuItem.Visible = false;
            this.downloadSelectedHoldingsRecordsToolStripMenuItem.Click += new System.EventHandler(this.downloadSelectedHoldingsRecordsToolStripMenuItem_Click);
            this.downloadSelectedHoldingsRecordsToolStripMenuItem.Name = "downloadSelectedHoldingsRecordsToolStripMenuItem";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // viewSelectedRecordToolStripMenuItem
            // 
            this.viewSelectedRecordToolStripMenuItem.Text = "View Selected Record";
            this.viewSelectedRecordToolStripMenuItem.Click += new System.EventHandler(this.viewSelectedRecordToolStripMenuItem_Click);
            this.viewSelectedRecordToolStripMenuItem.Name = "viewSelectedRecordToolStripMenuItem";
            // 
            // PSingle
            // 
            this.PSingle.Controls.Add(this.lbdbtitle);
            this.PSingle.Controls.Add(this.rdEditDB);
            this.PSingle.Controls.Add(this.rdEditSettings);
            this.PSingle.Controls.Add(this.lnkSetOptions);
            this.PSingle.Controls.Add(this.lbSearch);
            this.PSingle.Controls.Add(this.tableLayoutPanel1);
            this.PSingle.Controls.Add(this.groupBox1);
            this.PSingle.Controls.Add(this.groupBox3);
            this.PSingle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PSingle.Location = new System.Drawing.Point(0, 24);
            this.PSingle.Size = new System.Drawing.Size(640, 536);
            this.PSingle.TabIndex = 1;
            this.PSingle.Paint += new System.Windows.Forms.PaintEventHandler(this.PSingle_Paint);
            this.PSingle.Name = "PSingle";
            // 
            // lbdbtitle
            // 
            this.lbdbtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lbdbtitle.Location = new System.Drawing.Point(12, 8);
            this.lbdbtitle.Size = new System.Drawing.Size(590, 20);
            this.lbdbtitle.Text = "";
            this.lbdbtitle.Name = "lbdbtitle";
            // 
            // rdEditDB
            // 
            this.rdEditDB.AutoSize = true;
            this.rdEditDB.Location = new System.Drawing.Point(12, 32);
            this.rdEditDB.TabIndex = 0;
            this.rdEditDB.TabStop = true;
            this.rdEditDB.Text = "Select Database";
            this.rdEditDB.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.rdEditDB_LinkClicked);
            this.rdEditDB.Name = "rdEditDB";
            // 
            // rdEditSettings
            // 
            this.rdEditSettings.AutoSize = true;
            this.rdEditSettings.Location = new System.Drawing.Point(130, 32);
            this.rdEditSettings.TabIndex = 1;
            this.rdEditSettings.TabStop = true;
            this.rdEditSettings.Text = "Edit Settings";
            this.rdEditSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.rdEditSettings_LinkClicked);
            this.rdEditSettings.Name = "rdEditSettings";
            // 
            // lnkSetOptions
            // 
            this.lnkSetOptions.AutoSize = true;
            this.lnkSetOptions.Location = new System.Drawing.Point(240, 32);
            this.lnkSetOptions.TabIndex = 2;
            this.lnkSetOptions.TabStop = true;
            this.lnkSetOptions.Text = "Search Options";
            this.lnkSetOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSetOptions_LinkClicked);
            this.lnkSetOptions.Name = "lnkSetOptions";
            // 
            // lbSearch
            // 
            this.lbSearch.AutoSize = true;
            this.lbSearch.Location = new System.Drawing.Point(12, 56);
            this.lbSearch.Text = "Search:";
            this.lbSearch.Name = "lbSearch";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lstAttributes, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtKeyword, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmdSearch_new, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbConditional, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lstAttributes2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtKeyword2, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmdAddNewElement, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbSearchb, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cmbConditionalEx, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lb_criteria, 2, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 74);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(612, 92);
            this.tableLayoutPanel1.TabIndex = 3;
            this.tableLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint);
            this.tableLayoutPanel1.SetColumnSpan(this.lb_criteria, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lstAttributes
            // 
            this.lstAttributes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstAttributes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstAttributes.Items.AddRange(new object[] { "Title", "Author", "Subject", "ISBN", "ISSN", "Record Number", "Keyword", "------------------", "Raw (Adv.)" });
            this.lstAttributes.TabIndex = 0;
            this.lstAttributes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstAttributes_KeyDown);
            this.lstAttributes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstAttributes_KeyPress);
            this.lstAttributes.Name = "lstAttributes";
            // 
            // txtKeyword
            // 
            this.txtKeyword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtKeyword.TabIndex = 1;
            this.txtKeyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKeyword_KeyDown);
            this.txtKeyword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKeyword_KeyPress);
            this.txtKeyword.Name = "txtKeyword";
            // 
            // cmdSearch_new
            // 
            this.cmdSearch_new.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdSearch_new.TabIndex = 2;
            this.cmdSearch_new.Text = "Search";
            this.cmdSearch_new.UseVisualStyleBackColor = true;
            this.cmdSearch_new.Click += new System.EventHandler(this.cmdSearch_new_Click);
            this.cmdSearch_new.Name = "cmdSearch_new";
            // 
            // cmbConditional
            // 
            this.cmbConditional.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConditional.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbConditional.Items.AddRange(new object[] { "AND", "OR", "NOT" });
            this.cmbConditional.TabIndex = 3;
            this.cmbConditional.Name = "cmbConditional";
            // 
            // lstAttributes2
            // 
            this.lstAttributes2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstAttributes2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstAttributes2.Items.AddRange(new object[] { "Title", "Author", "Subject", "ISBN", "ISSN", "Record Number", "Keyword", "------------------", "Raw (Adv.)" });
            this.lstAttributes2.TabIndex = 4;
            this.lstAttributes2.SelectedIndexChanged += new System.EventHandler(this.lstAttributes2_SelectedIndexChanged);
            this.lstAttributes2.Name = "lstAttributes2";
            // 
            // txtKeyword2
            // 
            this.txtKeyword2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtKeyword2.TabIndex = 5;
            this.txtKeyword2.Name = "txtKeyword2";
            // 
            // cmdAddNewElement
            // 
            this.cmdAddNewElement.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdAddNewElement.Size = new System.Drawing.Size(24, 24);
            this.cmdAddNewElement.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdAddNewElement.TabStop = false;
            this.cmdAddNewElement.Click += new System.EventHandler(this.cmdAddNewElement_Click);
            this.cmdAddNewElement.Name = "cmdAddNewElement";
            // 
            // lbSearchb
            // 
            this.lbSearchb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbSearchb.Text = "Next criterion:";
            this.lbSearchb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbSearchb.Name = "lbSearchb";
            // 
            // cmbConditionalEx
            // 
            this.cmbConditionalEx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConditionalEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbConditionalEx.Items.AddRange(new object[] { "AND", "OR", "NOT" });
            this.cmbConditionalEx.TabIndex = 6;
            this.cmbConditionalEx.Name = "cmbConditionalEx";
            // 
            // lb_criteria
            // 
            this.lb_criteria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_criteria.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_criteria.Visible = false;
            this.lb_criteria.Name = "lb_criteria";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox1.Controls.Add(this.ckUnicode);
            this.groupBox1.Controls.Add(this.lb_encoding_single);
            this.groupBox1.Controls.Add(this.cmd_encoding);
            this.groupBox1.Controls.Add(this.ck_batch);
            this.groupBox1.Controls.Add(this.cmd_open);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtlimitrecords);
            this.groupBox1.Controls.Add(this.ckConvert2Marc);
            this.groupBox1.Controls.Add(this.cmd_Debug_Search);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtCustom);
            this.groupBox1.Location = new System.Drawing.Point(12, 172);
            this.groupBox1.Size = new System.Drawing.Size(612, 104);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            this.groupBox1.Name = "groupBox1";
            // 
            // ckUnicode
            // 
            this.ckUnicode.AutoSize = true;
            this.ckUnicode.Location = new System.Drawing.Point(10, 22);
            this.ckUnicode.TabIndex = 0;
            this.ckUnicode.Text = "Set Encoding";
            this.ckUnicode.CheckedChanged += new System.EventHandler(this.ckUnicode_CheckedChanged);
            this.ckUnicode.Name = "ckUnicode";
            // 
            // lb_encoding_single
            // 
            this.lb_encoding_single.AutoSize = true;
            this.lb_encoding_single.Location = new System.Drawing.Point(120, 24);
            this.lb_encoding_single.Text = "Encoding:";
            this.lb_encoding_single.Visible = false;
            this.lb_encoding_single.Name = "lb_encoding_single";
            // 
            // cmd_encoding
            // 
            this.cmd_encoding.Items.AddRange(new object[] { "MARC8", "UTF8", "1250 (Central Europe)", "1251 (Cyrillic)", "1252 (US/Western European)", "28591 (ISO-8859-1)", "1253 (Greek)", "1254 (Turkish)", "1255 (Hebrew)", "1256 (Arabic)", "1257 (Baltic)", "1258 (Vietnam)", "874 (Thai)", "932 (Japanese Shift-JIS)", "936 (Simplified Chinese GBK)", "949 (Korean)", "950 (Traditional Chinese Big5)", "5426 (ISO-5426)" });
            this.cmd_encoding.Location = new System.Drawing.Point(190, 20);
            this.cmd_encoding.Size = new System.Drawing.Size(200, 24);
            this.cmd_encoding.TabIndex = 1;
            this.cmd_encoding.Text = "MARC8";
            this.cmd_encoding.Visible = false;
            this.cmd_encoding.Name = "cmd_encoding";
            // 
            // ck_batch
            // 
            this.ck_batch.AutoSize = true;
            this.ck_batch.Location = new System.Drawing.Point(10, 50);
            this.ck_batch.TabIndex = 2;
            this.ck_batch.Text = "Batch Search";
            this.ck_batch.CheckedChanged += new System.EventHandler(this.ck_batch_CheckedChanged);
            this.ck_batch.Name = "ck_batch";
            // 
            // cmd_open
            // 
            this.cmd_open.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmd_open.Location = new System.Drawing.Point(120, 46);
            this.cmd_open.Size = new System.Drawing.Size(24, 24);
            this.cmd_open.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmd_open.TabStop = false;
            this.cmd_open.Visible = false;
            this.cmd_open.Click += new System.EventHandler(this.cmd_open_Click);
            this.cmd_open.Name = "cmd_open";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(410, 24);
            this.label4.Text = "Limit:";
            this.label4.Name = "label4";
            // 
            // txtlimitrecords
            // 
            this.txtlimitrecords.Location = new System.Drawing.Point(460, 20);
            this.txtlimitrecords.Size = new System.Drawing.Size(60, 22);
            this.txtlimitrecords.TabIndex = 3;
            this.txtlimitrecords.Text = "10";
            this.txtlimitrecords.Name = "txtlimitrecords";
            // 
            // ckConvert2Marc
            // 
            this.ckConvert2Marc.AutoSize = true;
            this.ckConvert2Marc.Location = new System.Drawing.Point(410, 50);
            this.ckConvert2Marc.TabIndex = 4;
            this.ckConvert2Marc.Text = "Convert to MARC";
            this.ckConvert2Marc.Name = "ckConvert2Marc";
            // 
            // cmd_Debug_Search
            // 
            this.cmd_Debug_Search.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmd_Debug_Search.Location = new System.Drawing.Point(576, 16);
            this.cmd_Debug_Search.Size = new System.Drawing.Size(24, 24);
            this.cmd_Debug_Search.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmd_Debug_Search.TabStop = false;
            this.cmd_Debug_Search.Visible = false;
            this.cmd_Debug_Search.Click += new System.EventHandler(this.cmd_Debug_Search_Click);
            this.cmd_Debug_Search.Name = "cmd_Debug_Search";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 78);
            this.label6.Text = "Custom Query:";
            this.label6.Visible = false;
            this.label6.Name = "label6";
            // 
            // txtCustom
            // 
            this.txtCustom.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtCustom.Location = new System.Drawing.Point(120, 75);
            this.txtCustom.Size = new System.Drawing.Size(480, 22);
            this.txtCustom.TabIndex = 5;
            this.txtCustom.Visible = false;
            this.txtCustom.Name = "txtCustom";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox3.Controls.Add(this.lbResults);
            this.groupBox3.Controls.Add(this.SlstResults);
            this.groupBox3.Controls.Add(this.txtBatchResults);
            this.groupBox3.Controls.Add(this.lnkGetNext);
            this.groupBox3.Controls.Add(this.lnkClearResults);
            this.groupBox3.Controls.Add(this.lnkDownload);
            this.groupBox3.Controls.Add(this.lnkDownloadAllHoldings);
            this.groupBox3.Location = new System.Drawing.Point(12, 282);
            this.groupBox3.Size = new System.Drawing.Size(612, 244);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Results";
            this.groupBox3.Name = "groupBox3";
            // 
            // lbResults
            // 
            this.lbResults.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.lbResults.Location = new System.Drawing.Point(10, 18);
            this.lbResults.Size = new System.Drawing.Size(590, 18);
            this.lbResults.Text = "";
            this.lbResults.Name = "lbResults";
            // 
            // SlstResults
            // 
            this.SlstResults.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.SlstResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.col1, this.col2, this.columnHeader1 });
            this.SlstResults.ContextMenuStrip = this.contextMenuStrip1;
            this.SlstResults.FullRowSelect = true;
            this.SlstResults.HideSelection = false;
            this.SlstResults.Location = new System.Drawing.Point(10, 38);
            this.SlstResults.Size = new System.Drawing.Size(590, 172);
            this.SlstResults.TabIndex = 0;
            this.SlstResults.UseCompatibleStateImageBehavior = false;
            this.SlstResults.View = System.Windows.Forms.View.Details;
            this.SlstResults.SelectedIndexChanged += new System.EventHandler(this.SlstResults_SelectedIndexChanged);
            this.SlstResults.DoubleClick += new System.EventHandler(this.SlstResults_DoubleClick);
            this.SlstResults.Name = "SlstResults";
            // 
            // col1
            // 
            this.col1.Text = "#";
            this.col1.Width = 50;
            // 
            // col2
            // 
            this.col2.Text = "Record";
            this.col2.Width = 380;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Database";
            this.columnHeader1.Width = 150;
            // 
            // txtBatchResults
            // 
            this.txtBatchResults.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtBatchResults.Multiline = true;
            this.txtBatchResults.Location = new System.Drawing.Point(10, 38);
            this.txtBatchResults.ReadOnly = true;
            this.txtBatchResults.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBatchResults.Size = new System.Drawing.Size(590, 172);
            this.txtBatchResults.TabIndex = 1;
            this.txtBatchResults.Visible = false;
            this.txtBatchResults.Name = "txtBatchResults";
            // 
            // lnkGetNext
            // 
            this.lnkGetNext.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lnkGetNext.AutoSize = true;
            this.lnkGetNext.Location = new System.Drawing.Point(10, 216);
            this.lnkGetNext.TabIndex = 2;
            this.lnkGetNext.TabStop = true;
            this.lnkGetNext.Text = "Get Next";
            this.lnkGetNext.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkGetNext_LinkClicked);
            this.lnkGetNext.Name = "lnkGetNext";
            // 
            // lnkClearResults
            // 
            this.lnkClearResults.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lnkClearResults.AutoSize = true;
            this.lnkClearResults.Location = new System.Drawing.Point(90, 216);
            this.lnkClearResults.TabIndex = 3;
            this.lnkClearResults.TabStop = true;
            this.lnkClearResults.Text = "Clear Results";
            this.lnkClearResults.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkClearResults_LinkClicked);
            this.lnkClearResults.Name = "lnkClearResults";
            // 
            // lnkDownload
            // 
            this.lnkDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lnkDownload.AutoSize = true;
            this.lnkDownload.Location = new System.Drawing.Point(200, 216);
            this.lnkDownload.TabIndex = 4;
            this.lnkDownload.TabStop = true;
            this.lnkDownload.Text = "Download Selected";
            this.lnkDownload.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDownload_LinkClicked);
            this.lnkDownload.Name = "lnkDownload";
            // 
            // lnkDownloadAllHoldings
            // 
            this.lnkDownloadAllHoldings.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.lnkDownloadAllHoldings.AutoSize = true;
            this.lnkDownloadAllHoldings.Location = new System.Drawing.Point(340, 216);
            this.lnkDownloadAllHoldings.TabIndex = 5;
            this.lnkDownloadAllHoldings.TabStop = true;
            this.lnkDownloadAllHoldings.Text = "Download All Holdings";
            this.lnkDownloadAllHoldings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDownloadAllHoldings_LinkClicked);
            this.lnkDownloadAllHoldings.Visible = false;
            this.lnkDownloadAllHoldings.Name = "lnkDownloadAllHoldings";
            // 
            // PModify
            // 
            this.PModify.Controls.Add(this.lb_PModifyTitle);
            this.PModify.Controls.Add(this.listView1);
            this.PModify.Controls.Add(this.label3);
            this.PModify.Controls.Add(this.lstPreference);
            this.PModify.Controls.Add(this.cmdMoveUp);
            this.PModify.Controls.Add(this.cmdMoveDown);
            this.PModify.Controls.Add(this.cmdSelectDatabase);
            this.PModify.Controls.Add(this.cmdDelete_db);
            this.PModify.Controls.Add(this.cmdDeleteClose);
            this.PModify.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PModify.Location = new System.Drawing.Point(0, 24);
            this.PModify.Size = new System.Drawing.Size(640, 536);
            this.PModify.TabIndex = 2;
            this.PModify.Name = "PModify";
            // 
            // lb_PModifyTitle
            // 
            this.lb_PModifyTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lb_PModifyTitle.AutoSize = true;
            this.lb_PModifyTitle.Location = new System.Drawing.Point(12, 8);
            this.lb_PModifyTitle.Text = "Select a Database";
            this.lb_PModifyTitle.Name = "lb_PModifyTitle";
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.MCol1, this.MCol2, this.MCol3 });
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(12, 34);
            this.listView1.Size = new System.Drawing.Size(400, 450);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.Name = "listView1";
            // 
            // MCol1
            // 
            this.MCol1.Text = "ID";
            this.MCol1.Width = 50;
            // 
            // MCol2
            // 
            this.MCol2.Text = "Name";
            this.MCol2.Width = 250;
            // 
            // MCol3
            // 
            this.MCol3.Text = "Type";
            this.MCol3.Width = 80;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(424, 34);
            this.label3.Text = "Search order:";
            this.label3.Visible = false;
            this.label3.Name = "label3";
            // 
            // lstPreference
            // 
            this.lstPreference.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.lstPreference.Location = new System.Drawing.Point(424, 54);
            this.lstPreference.Size = new System.Drawing.Size(170, 200);
            this.lstPreference.TabIndex = 1;
            this.lstPreference.Visible = false;
            this.lstPreference.Name = "lstPreference";
            // 
            // cmdMoveUp
            // 
            this.cmdMoveUp.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.cmdMoveUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdMoveUp.Location = new System.Drawing.Point(600, 54);
            this.cmdMoveUp.Size = new System.Drawing.Size(24, 24);
            this.cmdMoveUp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdMoveUp.TabStop = false;
            this.cmdMoveUp.Visible = false;
            this.cmdMoveUp.Click += new System.EventHandler(this.pictureBox1_Click);
            this.cmdMoveUp.Name = "cmdMoveUp";
            // 
            // cmdMoveDown
            // 
            this.cmdMoveDown.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.cmdMoveDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdMoveDown.Location = new System.Drawing.Point(600, 84);
            this.cmdMoveDown.Size = new System.Drawing.Size(24, 24);
            this.cmdMoveDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdMoveDown.TabStop = false;
            this.cmdMoveDown.Visible = false;
            this.cmdMoveDown.Click += new System.EventHandler(this.cmdMoveDown_Click);
            this.cmdMoveDown.Name = "cmdMoveDown";
            // 
            // cmdSelectDatabase
            // 
            this.cmdSelectDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmdSelectDatabase.Location = new System.Drawing.Point(424, 490);
            this.cmdSelectDatabase.Size = new System.Drawing.Size(64, 28);
            this.cmdSelectDatabase.TabIndex = 2;
            this.cmdSelectDatabase.Text = "Select";
            this.cmdSelectDatabase.UseVisualStyleBackColor = true;
            this.cmdSelectDatabase.Click += new System.EventHandler(this.cmdSelectDatabase_Click);
            this.cmdSelectDatabase.Name = "cmdSelectDatabase";
            // 
            // cmdDelete_db
            // 
            this.cmdDelete_db.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmdDelete_db.Location = new System.Drawing.Point(492, 490);
            this.cmdDelete_db.Size = new System.Drawing.Size(64, 28);
            this.cmdDelete_db.TabIndex = 3;
            this.cmdDelete_db.Text = "Delete";
            this.cmdDelete_db.UseVisualStyleBackColor = true;
            this.cmdDelete_db.Visible = false;
            this.cmdDelete_db.Click += new System.EventHandler(this.cmdDelete_db_Click);
            this.cmdDelete_db.Name = "cmdDelete_db";
            // 
            // cmdDeleteClose
            // 
            this.cmdDeleteClose.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.cmdDeleteClose.Location = new System.Drawing.Point(560, 490);
            this.cmdDeleteClose.Size = new System.Drawing.Size(64, 28);
            this.cmdDeleteClose.TabIndex = 4;
            this.cmdDeleteClose.Text = "Close";
            this.cmdDeleteClose.UseVisualStyleBackColor = true;
            this.cmdDeleteClose.Click += new System.EventHandler(this.cmdDeleteClose_Click);
            this.cmdDeleteClose.Name = "cmdDeleteClose";
            // 
            // PPreferences
            // 
            this.PPreferences.Controls.Add(this.label1);
            this.PPreferences.Controls.Add(this.groupBox2);
            this.PPreferences.Controls.Add(this.groupBox4);
            this.PPreferences.Controls.Add(this.groupBox5);
            this.PPreferences.Controls.Add(this.cmdSaveSettings);
            this.PPreferences.Controls.Add(this.cmdCloseSettings);
            this.PPreferences.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PPreferences.Location = new System.Drawing.Point(0, 24);
            this.PPreferences.Size = new System.Drawing.Size(640, 536);
            this.PPreferences.TabIndex = 3;
            this.PPreferences.Name = "PPreferences";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 8);
            this.label1.Text = "Z39.50/SRU Preferences";
            this.label1.Name = "label1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdAllRecords);
            this.groupBox2.Controls.Add(this.rdDownloadPreferred);
            this.groupBox2.Controls.Add(this.rdDownloadMostComplete);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtControlfields);
            this.groupBox2.Location = new System.Drawing.Point(12, 34);
            this.groupBox2.Size = new System.Drawing.Size(612, 130);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Batch Downloading";
            this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
            this.groupBox2.Name = "groupBox2";
            // 
            // rdAllRecords
            // 
            this.rdAllRecords.AutoSize = true;
            this.rdAllRecords.Location = new System.Drawing.Point(10, 22);
            this.rdAllRecords.TabIndex = 0;
            this.rdAllRecords.TabStop = true;
            this.rdAllRecords.Text = "Download all records";
            this.rdAllRecords.Name = "rdAllRecords";
            // 
            // rdDownloadPreferred
            // 
            this.rdDownloadPreferred.AutoSize = true;
            this.rdDownloadPreferred.Location = new System.Drawing.Point(10, 46);
            this.rdDownloadPreferred.TabIndex = 1;
            this.rdDownloadPreferred.Text = "Download from the preferred database";
            this.rdDownloadPreferred.Name = "rdDownloadPreferred";
            // 
            // rdDownloadMostComplete
            // 
            this.rdDownloadMostComplete.AutoSize = true;
            this.rdDownloadMostComplete.Location = new System.Drawing.Point(10, 70);
            this.rdDownloadMostComplete.TabIndex = 2;
            this.rdDownloadMostComplete.Text = "Download the most complete record";
            this.rdDownloadMostComplete.Name = "rdDownloadMostComplete";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 100);
            this.label5.Text = "Duplicate check fields:";
            this.label5.Name = "label5";
            // 
            // txtControlfields
            // 
            this.txtControlfields.Location = new System.Drawing.Point(170, 97);
            this.txtControlfields.Size = new System.Drawing.Size(430, 22);
            this.txtControlfields.TabIndex = 3;
            this.txtControlfields.Name = "txtControlfields";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.ckPromptOverwrite);
            this.groupBox4.Controls.Add(this.ckAppendOverwrite);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.txt_global_savefile);
            this.groupBox4.Controls.Add(this.cmd_set_save_file);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.txt_batch_save_file);
            this.groupBox4.Controls.Add(this.cmd_batch_save_file);
            this.groupBox4.Location = new System.Drawing.Point(12, 170);
            this.groupBox4.Size = new System.Drawing.Size(612, 130);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Saving Records";
            this.groupBox4.Name = "groupBox4";
            // 
            // ckPromptOverwrite
            // 
            this.ckPromptOverwrite.AutoSize = true;
            this.ckPromptOverwrite.Location = new System.Drawing.Point(10, 22);
            this.ckPromptOverwrite.TabIndex = 0;
            this.ckPromptOverwrite.TabStop = true;
            this.ckPromptOverwrite.Text = "Prompt before overwriting a file";
            this.ckPromptOverwrite.Name = "ckPromptOverwrite";
            // 
            // ckAppendOverwrite
            // 
            this.ckAppendOverwrite.AutoSize = true;
            this.ckAppendOverwrite.Location = new System.Drawing.Point(300, 22);
            this.ckAppendOverwrite.TabIndex = 1;
            this.ckAppendOverwrite.Text = "Append to an existing file";
            this.ckAppendOverwrite.Name = "ckAppendOverwrite";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 56);
            this.label8.Text = "Save file:";
            this.label8.Name = "label8";
            // 
            // txt_global_savefile
            // 
            this.txt_global_savefile.Location = new System.Drawing.Point(120, 53);
            this.txt_global_savefile.Size = new System.Drawing.Size(446, 22);
            this.txt_global_savefile.TabIndex = 2;
            this.txt_global_savefile.Name = "txt_global_savefile";
            // 
            // cmd_set_save_file
            // 
            this.cmd_set_save_file.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmd_set_save_file.Location = new System.Drawing.Point(572, 52);
            this.cmd_set_save_file.Size = new System.Drawing.Size(24, 24);
            this.cmd_set_save_file.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmd_set_save_file.TabStop = false;
            this.cmd_set_save_file.Click += new System.EventHandler(this.cmd_set_save_file_Click);
            this.cmd_set_save_file.Name = "cmd_set_save_file";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 92);
            this.label2.Text = "Batch log folder:";
            this.label2.Name = "label2";
            // 
            // txt_batch_save_file
            // 
            this.txt_batch_save_file.Location = new System.Drawing.Point(120, 89);
            this.txt_batch_save_file.Size = new System.Drawing.Size(446, 22);
            this.txt_batch_save_file.TabIndex = 3;
            this.txt_batch_save_file.Name = "txt_batch_save_file";
            // 
            // cmd_batch_save_file
            // 
            this.cmd_batch_save_file.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmd_batch_save_file.Location = new System.Drawing.Point(572, 88);
            this.cmd_batch_save_file.Size = new System.Drawing.Size(24, 24);
            this.cmd_batch_save_file.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmd_batch_save_file.TabStop = false;
            this.cmd_batch_save_file.Click += new System.EventHandler(this.cmd_batch_save_file_Click);
            this.cmd_batch_save_file.Name = "cmd_batch_save_file";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.ckSystemProxy);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.txtLocalProxy);
            this.groupBox5.Location = new System.Drawing.Point(12, 306);
            this.groupBox5.Size = new System.Drawing.Size(612, 80);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Proxy";
            this.groupBox5.Name = "groupBox5";
            // 
            // ckSystemProxy
            // 
            this.ckSystemProxy.AutoSize = true;
            this.ckSystemProxy.Location = new System.Drawing.Point(10, 22);
            this.ckSystemProxy.TabIndex = 0;
            this.ckSystemProxy.Text = "Use the system proxy";
            this.ckSystemProxy.CheckedChanged += new System.EventHandler(this.CkSystemProxy_CheckedChanged);
            this.ckSystemProxy.Name = "ckSystemProxy";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 52);
            this.label7.Text = "Proxy:";
            this.label7.Name = "label7";
            // 
            // txtLocalProxy
            // 
            this.txtLocalProxy.Location = new System.Drawing.Point(120, 49);
            this.txtLocalProxy.Size = new System.Drawing.Size(476, 22);
            this.txtLocalProxy.TabIndex = 1;
            this.txtLocalProxy.Name = "txtLocalProxy";
            // 
            // cmdSaveSettings
            // 
            this.cmdSaveSettings.Location = new System.Drawing.Point(468, 396);
            this.cmdSaveSettings.Size = new System.Drawing.Size(75, 28);
            this.cmdSaveSettings.TabIndex = 3;
            this.cmdSaveSettings.Text = "Save";
            this.cmdSaveSettings.UseVisualStyleBackColor = true;
            this.cmdSaveSettings.Click += new System.EventHandler(this.cmdSaveSettings_Click);
            this.cmdSaveSettings.Name = "cmdSaveSettings";
            // 
            // cmdCloseSettings
            // 
            this.cmdCloseSettings.Location = new System.Drawing.Point(549, 396);
            this.cmdCloseSettings.Size = new System.Drawing.Size(75, 28);
            this.cmdCloseSettings.TabIndex = 4;
            this.cmdCloseSettings.Text = "Close";
            this.cmdCloseSettings.UseVisualStyleBackColor = true;
            this.cmdCloseSettings.Click += new System.EventHandler(this.cmdCloseSettings_Click);
            this.cmdCloseSettings.Name = "cmdCloseSettings";
            // 
            // PSearchOptions
            // 
            this.PSearchOptions.Controls.Add(this.cmdClearSearch);
            this.PSearchOptions.Controls.Add(this.cmdSendToSearch);
            this.PSearchOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PSearchOptions.Location = new System.Drawing.Point(0, 24);
            this.PSearchOptions.Size = new System.Drawing.Size(640, 536);
            this.PSearchOptions.TabIndex = 4;
            this.PSearchOptions.Name = "PSearchOptions";
            // 
            // cmdClearSearch
            // 
            this.cmdClearSearch.Location = new System.Drawing.Point(12, 12);
            this.cmdClearSearch.Size = new System.Drawing.Size(160, 28);
            this.cmdClearSearch.TabIndex = 0;
            this.cmdClearSearch.Text = "Clear Search Criteria";
            this.cmdClearSearch.UseVisualStyleBackColor = true;
            this.cmdClearSearch.Click += new System.EventHandler(this.cmdClearSearch_Click);
            this.cmdClearSearch.Name = "cmdClearSearch";
            // 
            // cmdSendToSearch
            // 
            this.cmdSendToSearch.Location = new System.Drawing.Point(180, 12);
            this.cmdSendToSearch.Size = new System.Drawing.Size(160, 28);
            this.cmdSendToSearch.TabIndex = 1;
            this.cmdSendToSearch.Text = "Return to Search";
            this.cmdSendToSearch.UseVisualStyleBackColor = true;
            this.cmdSendToSearch.Click += new System.EventHandler(this.button1_Click);
            this.cmdSendToSearch.Name = "cmdSendToSearch";
            // 
            // frmQueryLite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 560);
            this.Controls.Add(this.PSingle);
            this.Controls.Add(this.PModify);
            this.Controls.Add(this.PPreferences);
            this.Controls.Add(this.PSearchOptions);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmQueryLite";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Z39.50/SRU Client";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmQueryLite_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmQueryLite_FormClosed);
            this.Load += new System.EventHandler(this.frmQueryLite_Load);
            this.ResizeEnd += new System.EventHandler(this.frmQueryLite_ResizeEnd);
            this.PSearchOptions.ResumeLayout(false);
            this.PSearchOptions.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.PPreferences.ResumeLayout(false);
            this.PPreferences.PerformLayout();
            this.PModify.ResumeLayout(false);
            this.PModify.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.PSingle.ResumeLayout(false);
            this.PSingle.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdAddNewElement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_open)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_Debug_Search)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdMoveUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdMoveDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_set_save_file)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_batch_save_file)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
