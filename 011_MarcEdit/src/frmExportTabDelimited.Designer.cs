namespace MarcEdit
{
    partial class frmExportTabDelimited
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportTabDelimited));
            this.PTabbed = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.cmb_third_del = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lb_Tab_Header = new System.Windows.Forms.Label();
            this.cmd_second_delimiter = new System.Windows.Forms.PictureBox();
            this.cmd_help_delimiter = new System.Windows.Forms.PictureBox();
            this.cmb_sec_del = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cmbdel = new System.Windows.Forms.ComboBox();
            this.lbdelimiter = new System.Windows.Forms.Label();
            this.cmdTClose2 = new System.Windows.Forms.Button();
            this.cmdTNext = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTDest = new System.Windows.Forms.TextBox();
            this.cmdTSave = new System.Windows.Forms.PictureBox();
            this.txtTSource = new System.Windows.Forms.TextBox();
            this.cmdTOpen = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ck_normalize = new System.Windows.Forms.CheckBox();
            this.PTab2 = new System.Windows.Forms.Panel();
            this.cmd_tab2_back = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lnkDeleteField = new System.Windows.Forms.LinkLabel();
            this.lnkAddField = new System.Windows.Forms.LinkLabel();
            this.label14 = new System.Windows.Forms.Label();
            this.txtTabSubfield = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbTMARC = new System.Windows.Forms.ComboBox();
            this.cmdTClose = new System.Windows.Forms.Button();
            this.cmdTExport = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lst_args = new System.Windows.Forms.ListBox();
            this.mnuSettings = new System.Windows.Forms.MenuStrip();
            this.mnuSettingsHolder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLoadData = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveData = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClearData = new System.Windows.Forms.ToolStripMenuItem();
            this.PTabbed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_second_delimiter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_help_delimiter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdTSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdTOpen)).BeginInit();
            this.PTab2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.mnuSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // PTabbed
            // 
            this.PTabbed.Controls.Add(this.pictureBox3);
            this.PTabbed.Controls.Add(this.cmb_third_del);
            this.PTabbed.Controls.Add(this.label8);
            this.PTabbed.Controls.Add(this.lb_Tab_Header);
            this.PTabbed.Controls.Add(this.cmd_second_delimiter);
            this.PTabbed.Controls.Add(this.cmd_help_delimiter);
            this.PTabbed.Controls.Add(this.cmb_sec_del);
            this.PTabbed.Controls.Add(this.label18);
            this.PTabbed.Controls.Add(this.cmbdel);
            this.PTabbed.Controls.Add(this.lbdelimiter);
            this.PTabbed.Controls.Add(this.cmdTClose2);
            this.PTabbed.Controls.Add(this.cmdTNext);
            this.PTabbed.Controls.Add(this.label1);
            this.PTabbed.Controls.Add(this.txtTDest);
            this.PTabbed.Controls.Add(this.cmdTSave);
            this.PTabbed.Controls.Add(this.txtTSource);
            this.PTabbed.Controls.Add(this.cmdTOpen);
            this.PTabbed.Location = new System.Drawing.Point(5, 34);
            this.PTabbed.Margin = new System.Windows.Forms.Padding(4);
            this.PTabbed.Name = "PTabbed";
            this.PTabbed.Size = new System.Drawing.Size(674, 431);
            this.PTabbed.TabIndex = 5;
            this.PTabbed.Visible = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBox3.Location = new System.Drawing.Point(277, 244);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(26, 26);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 64;
            this.pictureBox3.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBox3, "This field defines the contextual delimiter, if necessary for use when");
            // 
            // cmb_third_del
            // 
            this.cmb_third_del.FormattingEnabled = true;
            this.cmb_third_del.Items.AddRange(new object[] {
            " ",
            "|"});
            this.cmb_third_del.Location = new System.Drawing.Point(311, 273);
            this.cmb_third_del.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_third_del.Name = "cmb_third_del";
            this.cmb_third_del.Size = new System.Drawing.Size(142, 28);
            this.cmb_third_del.TabIndex = 63;
            this.cmb_third_del.Text = " ";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(311, 247);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(157, 20);
            this.label8.TabIndex = 62;
            this.label8.Text = "Contextual delimiter";
            // 
            // lb_Tab_Header
            // 
            this.lb_Tab_Header.AutoSize = true;
            this.lb_Tab_Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lb_Tab_Header.Location = new System.Drawing.Point(10, 10);
            this.lb_Tab_Header.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_Tab_Header.Name = "lb_Tab_Header";
            this.lb_Tab_Header.Size = new System.Drawing.Size(298, 25);
            this.lb_Tab_Header.TabIndex = 0;
            this.lb_Tab_Header.Text = "Export Tab Delimited Records";
            // 
            // cmd_second_delimiter
            // 
            this.cmd_second_delimiter.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmd_second_delimiter.Location = new System.Drawing.Point(277, 177);
            this.cmd_second_delimiter.Margin = new System.Windows.Forms.Padding(4);
            this.cmd_second_delimiter.Name = "cmd_second_delimiter";
            this.cmd_second_delimiter.Size = new System.Drawing.Size(26, 26);
            this.cmd_second_delimiter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmd_second_delimiter.TabIndex = 61;
            this.cmd_second_delimiter.TabStop = false;
            this.toolTip1.SetToolTip(this.cmd_second_delimiter, "This field defines the second delimiter, if necessary for use when");
            // 
            // cmd_help_delimiter
            // 
            this.cmd_help_delimiter.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmd_help_delimiter.Location = new System.Drawing.Point(30, 182);
            this.cmd_help_delimiter.Margin = new System.Windows.Forms.Padding(4);
            this.cmd_help_delimiter.Name = "cmd_help_delimiter";
            this.cmd_help_delimiter.Size = new System.Drawing.Size(26, 26);
            this.cmd_help_delimiter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmd_help_delimiter.TabIndex = 60;
            this.cmd_help_delimiter.TabStop = false;
            this.toolTip1.SetToolTip(this.cmd_help_delimiter, "Primary delimiter for separating field data.");
            // 
            // cmb_sec_del
            // 
            this.cmb_sec_del.FormattingEnabled = true;
            this.cmb_sec_del.Items.AddRange(new object[] {
            ";"});
            this.cmb_sec_del.Location = new System.Drawing.Point(311, 206);
            this.cmb_sec_del.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_sec_del.Name = "cmb_sec_del";
            this.cmb_sec_del.Size = new System.Drawing.Size(142, 28);
            this.cmb_sec_del.TabIndex = 59;
            this.cmb_sec_del.Text = ";";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(311, 180);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(127, 20);
            this.label18.TabIndex = 58;
            this.label18.Text = "In field delimiter";
            // 
            // cmbdel
            // 
            this.cmbdel.FormattingEnabled = true;
            this.cmbdel.Items.AddRange(new object[] {
            "Comma (,)",
            "Tab (\\t)",
            "Pipe (|)"});
            this.cmbdel.Location = new System.Drawing.Point(63, 209);
            this.cmbdel.Margin = new System.Windows.Forms.Padding(4);
            this.cmbdel.Name = "cmbdel";
            this.cmbdel.Size = new System.Drawing.Size(142, 28);
            this.cmbdel.TabIndex = 57;
            // 
            // lbdelimiter
            // 
            this.lbdelimiter.AutoSize = true;
            this.lbdelimiter.Location = new System.Drawing.Point(63, 185);
            this.lbdelimiter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbdelimiter.Name = "lbdelimiter";
            this.lbdelimiter.Size = new System.Drawing.Size(170, 20);
            this.lbdelimiter.TabIndex = 56;
            this.lbdelimiter.Text = "Select Field Delimiter";
            // 
            // cmdTClose2
            // 
            this.cmdTClose2.Location = new System.Drawing.Point(277, 369);
            this.cmdTClose2.Margin = new System.Windows.Forms.Padding(4);
            this.cmdTClose2.Name = "cmdTClose2";
            this.cmdTClose2.Size = new System.Drawing.Size(118, 39);
            this.cmdTClose2.TabIndex = 55;
            this.cmdTClose2.Text = "Close";
            this.cmdTClose2.UseVisualStyleBackColor = true;
            this.cmdTClose2.Click += new System.EventHandler(this.cmdTClose2_Click);
            // 
            // cmdTNext
            // 
            this.cmdTNext.Location = new System.Drawing.Point(126, 369);
            this.cmdTNext.Margin = new System.Windows.Forms.Padding(4);
            this.cmdTNext.Name = "cmdTNext";
            this.cmdTNext.Size = new System.Drawing.Size(118, 39);
            this.cmdTNext.TabIndex = 54;
            this.cmdTNext.Text = "Next >>";
            this.cmdTNext.UseVisualStyleBackColor = true;
            this.cmdTNext.Click += new System.EventHandler(this.cmdTNext_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
            this.label1.Location = new System.Drawing.Point(21, 54);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(177, 20);
            this.label1.TabIndex = 53;
            this.label1.Text = "Step 1:  Set File Paths";
            // 
            // txtTDest
            // 
            this.txtTDest.AllowDrop = true;
            this.txtTDest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTDest.Location = new System.Drawing.Point(61, 139);
            this.txtTDest.Margin = new System.Windows.Forms.Padding(4);
            this.txtTDest.Name = "txtTDest";
            this.txtTDest.Size = new System.Drawing.Size(454, 27);
            this.txtTDest.TabIndex = 39;
            this.txtTDest.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtTDest_DragDrop);
            this.txtTDest.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtTDest_DragEnter);
            // 
            // cmdTSave
            // 
            this.cmdTSave.Image = ((System.Drawing.Image)(resources.GetObject("cmdTSave.Image")));
            this.cmdTSave.Location = new System.Drawing.Point(530, 136);
            this.cmdTSave.Margin = new System.Windows.Forms.Padding(4);
            this.cmdTSave.Name = "cmdTSave";
            this.cmdTSave.Size = new System.Drawing.Size(32, 32);
            this.cmdTSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdTSave.TabIndex = 38;
            this.cmdTSave.TabStop = false;
            this.cmdTSave.Click += new System.EventHandler(this.cmdTSave_Click);
            // 
            // txtTSource
            // 
            this.txtTSource.AllowDrop = true;
            this.txtTSource.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTSource.Location = new System.Drawing.Point(61, 90);
            this.txtTSource.Margin = new System.Windows.Forms.Padding(4);
            this.txtTSource.Name = "txtTSource";
            this.txtTSource.Size = new System.Drawing.Size(454, 27);
            this.txtTSource.TabIndex = 37;
            this.txtTSource.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtTSource_DragDrop);
            this.txtTSource.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtTSource_DragEnter);
            // 
            // cmdTOpen
            // 
            this.cmdTOpen.Image = ((System.Drawing.Image)(resources.GetObject("cmdTOpen.Image")));
            this.cmdTOpen.Location = new System.Drawing.Point(530, 87);
            this.cmdTOpen.Margin = new System.Windows.Forms.Padding(4);
            this.cmdTOpen.Name = "cmdTOpen";
            this.cmdTOpen.Size = new System.Drawing.Size(32, 32);
            this.cmdTOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdTOpen.TabIndex = 36;
            this.cmdTOpen.TabStop = false;
            this.cmdTOpen.Click += new System.EventHandler(this.cmdTOpen_Click);
            // 
            // ck_normalize
            // 
            this.ck_normalize.Location = new System.Drawing.Point(34, 240);
            this.ck_normalize.Margin = new System.Windows.Forms.Padding(4);
            this.ck_normalize.Name = "ck_normalize";
            this.ck_normalize.Size = new System.Drawing.Size(380, 30);
            this.ck_normalize.TabIndex = 64;
            this.ck_normalize.Text = "Normalize field data";
            this.toolTip1.SetToolTip(this.ck_normalize, "When checked, field data will be normalized removing subfield markers and indicat" +
        "or data.");
            // 
            // PTab2
            // 
            this.PTab2.Controls.Add(this.cmd_tab2_back);
            this.PTab2.Controls.Add(this.groupBox1);
            this.PTab2.Controls.Add(this.cmdTClose);
            this.PTab2.Controls.Add(this.cmdTExport);
            this.PTab2.Controls.Add(this.label2);
            this.PTab2.Controls.Add(this.label3);
            this.PTab2.Controls.Add(this.ck_normalize);
            this.PTab2.Controls.Add(this.lst_args);
            this.PTab2.Location = new System.Drawing.Point(4, 36);
            this.PTab2.Margin = new System.Windows.Forms.Padding(4);
            this.PTab2.Name = "PTab2";
            this.PTab2.Size = new System.Drawing.Size(674, 431);
            this.PTab2.TabIndex = 7;
            this.PTab2.Visible = false;
            // 
            // cmd_tab2_back
            // 
            this.cmd_tab2_back.BackColor = System.Drawing.SystemColors.Control;
            this.cmd_tab2_back.Location = new System.Drawing.Point(34, 385);
            this.cmd_tab2_back.Margin = new System.Windows.Forms.Padding(4);
            this.cmd_tab2_back.Name = "cmd_tab2_back";
            this.cmd_tab2_back.Size = new System.Drawing.Size(110, 30);
            this.cmd_tab2_back.TabIndex = 71;
            this.cmd_tab2_back.Text = "&Back";
            this.cmd_tab2_back.UseVisualStyleBackColor = false;
            this.cmd_tab2_back.Click += new System.EventHandler(this.cmd_tab2_back_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Ivory;
            this.groupBox1.Controls.Add(this.lnkDeleteField);
            this.groupBox1.Controls.Add(this.lnkAddField);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.txtTabSubfield);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.cmbTMARC);
            this.groupBox1.Location = new System.Drawing.Point(34, 273);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(527, 79);
            this.groupBox1.TabIndex = 69;
            this.groupBox1.TabStop = false;
            // 
            // lnkDeleteField
            // 
            this.lnkDeleteField.AutoSize = true;
            this.lnkDeleteField.Enabled = false;
            this.lnkDeleteField.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkDeleteField.Location = new System.Drawing.Point(352, 40);
            this.lnkDeleteField.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkDeleteField.Name = "lnkDeleteField";
            this.lnkDeleteField.Size = new System.Drawing.Size(99, 20);
            this.lnkDeleteField.TabIndex = 76;
            this.lnkDeleteField.TabStop = true;
            this.lnkDeleteField.Text = "Delete Field";
            this.lnkDeleteField.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDeleteField_LinkClicked);
            // 
            // lnkAddField
            // 
            this.lnkAddField.AutoSize = true;
            this.lnkAddField.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkAddField.Location = new System.Drawing.Point(352, 18);
            this.lnkAddField.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkAddField.Name = "lnkAddField";
            this.lnkAddField.Size = new System.Drawing.Size(79, 20);
            this.lnkAddField.TabIndex = 75;
            this.lnkAddField.TabStop = true;
            this.lnkAddField.Text = "Add Field";
            this.lnkAddField.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddField_LinkClicked);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label14.Location = new System.Drawing.Point(147, 18);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(64, 18);
            this.label14.TabIndex = 74;
            this.label14.Text = "Subfield:";
            // 
            // txtTabSubfield
            // 
            this.txtTabSubfield.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTabSubfield.Location = new System.Drawing.Point(150, 41);
            this.txtTabSubfield.Margin = new System.Windows.Forms.Padding(4);
            this.txtTabSubfield.MaxLength = 25;
            this.txtTabSubfield.Name = "txtTabSubfield";
            this.txtTabSubfield.Size = new System.Drawing.Size(81, 27);
            this.txtTabSubfield.TabIndex = 72;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label11.Location = new System.Drawing.Point(8, 18);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(43, 18);
            this.label11.TabIndex = 73;
            this.label11.Text = "Field:";
            // 
            // cmbTMARC
            // 
            this.cmbTMARC.DropDownHeight = 110;
            this.cmbTMARC.IntegralHeight = false;
            this.cmbTMARC.ItemHeight = 20;
            this.cmbTMARC.Location = new System.Drawing.Point(11, 40);
            this.cmbTMARC.Margin = new System.Windows.Forms.Padding(4);
            this.cmbTMARC.Name = "cmbTMARC";
            this.cmbTMARC.Size = new System.Drawing.Size(89, 28);
            this.cmbTMARC.TabIndex = 71;
            this.cmbTMARC.Leave += new System.EventHandler(this.cmbTMARC_Leave);
            // 
            // cmdTClose
            // 
            this.cmdTClose.BackColor = System.Drawing.SystemColors.Control;
            this.cmdTClose.Location = new System.Drawing.Point(291, 385);
            this.cmdTClose.Margin = new System.Windows.Forms.Padding(4);
            this.cmdTClose.Name = "cmdTClose";
            this.cmdTClose.Size = new System.Drawing.Size(110, 30);
            this.cmdTClose.TabIndex = 68;
            this.cmdTClose.Text = "&Close";
            this.cmdTClose.UseVisualStyleBackColor = false;
            this.cmdTClose.Click += new System.EventHandler(this.cmdTClose_Click);
            // 
            // cmdTExport
            // 
            this.cmdTExport.BackColor = System.Drawing.SystemColors.Control;
            this.cmdTExport.Location = new System.Drawing.Point(160, 385);
            this.cmdTExport.Margin = new System.Windows.Forms.Padding(4);
            this.cmdTExport.Name = "cmdTExport";
            this.cmdTExport.Size = new System.Drawing.Size(110, 30);
            this.cmdTExport.TabIndex = 67;
            this.cmdTExport.Text = "&Export";
            this.cmdTExport.UseVisualStyleBackColor = false;
            this.cmdTExport.Click += new System.EventHandler(this.cmdTExport_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
            this.label2.Location = new System.Drawing.Point(19, 51);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(317, 20);
            this.label2.TabIndex = 66;
            this.label2.Text = "Step 2:  Define Fields/Subfields to Export";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label3.Location = new System.Drawing.Point(12, 10);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(298, 25);
            this.label3.TabIndex = 65;
            this.label3.Text = "Export Tab Delimited Records";
            // 
            // lst_args
            // 
            this.lst_args.AllowDrop = true;
            this.lst_args.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lst_args.IntegralHeight = false;
            this.lst_args.ItemHeight = 20;
            this.lst_args.Location = new System.Drawing.Point(30, 92);
            this.lst_args.Margin = new System.Windows.Forms.Padding(4);
            this.lst_args.Name = "lst_args";
            this.lst_args.Size = new System.Drawing.Size(531, 126);
            this.lst_args.TabIndex = 56;
            this.lst_args.SelectedIndexChanged += new System.EventHandler(this.lst_args_SelectedIndexChanged);
            this.lst_args.DragDrop += new System.Windows.Forms.DragEventHandler(this.lst_args_DragDrop);
            this.lst_args.DragOver += new System.Windows.Forms.DragEventHandler(this.lst_args_DragOver);
            this.lst_args.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lst_args_MouseDown);
            // 
            // mnuSettings
            // 
            this.mnuSettings.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnuSettings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSettingsHolder});
            this.mnuSettings.Location = new System.Drawing.Point(0, 0);
            this.mnuSettings.Name = "mnuSettings";
            this.mnuSettings.Size = new System.Drawing.Size(682, 28);
            this.mnuSettings.TabIndex = 8;
            this.mnuSettings.Text = "Settings";
            this.mnuSettings.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnuSettings_ItemClicked);
            // 
            // mnuSettingsHolder
            // 
            this.mnuSettingsHolder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLoadData,
            this.mnuSaveData,
            this.mnuClearData});
            this.mnuSettingsHolder.Name = "mnuSettingsHolder";
            this.mnuSettingsHolder.Size = new System.Drawing.Size(88, 24);
            this.mnuSettingsHolder.Text = "Settings....";
            // 
            // mnuLoadData
            // 
            this.mnuLoadData.Name = "mnuLoadData";
            this.mnuLoadData.Size = new System.Drawing.Size(162, 26);
            this.mnuLoadData.Text = "Load Data";
            this.mnuLoadData.Click += new System.EventHandler(this.mnuLoad_Click);
            // 
            // mnuSaveData
            // 
            this.mnuSaveData.Name = "mnuSaveData";
            this.mnuSaveData.Size = new System.Drawing.Size(162, 26);
            this.mnuSaveData.Text = "Save Data";
            this.mnuSaveData.Click += new System.EventHandler(this.mnusave_Click);
            // 
            // mnuClearData
            // 
            this.mnuClearData.Name = "mnuClearData";
            this.mnuClearData.Size = new System.Drawing.Size(162, 26);
            this.mnuClearData.Text = "Clear Data";
            this.mnuClearData.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // frmExportTabDelimited
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(682, 468);
            this.Controls.Add(this.PTab2);
            this.Controls.Add(this.PTabbed);
            this.Controls.Add(this.mnuSettings);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExportTabDelimited";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export Tab Delimited Records";
            this.Load += new System.EventHandler(this.frmExportTabDelimited_Load);
            this.PTabbed.ResumeLayout(false);
            this.PTabbed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_second_delimiter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_help_delimiter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdTSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdTOpen)).EndInit();
            this.PTab2.ResumeLayout(false);
            this.PTab2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.mnuSettings.ResumeLayout(false);
            this.mnuSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
