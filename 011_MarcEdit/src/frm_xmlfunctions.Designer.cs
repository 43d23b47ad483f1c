namespace MarcEdit
{
    partial class frm_xmlfunctions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_xmlfunctions));
            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdOpen = new System.Windows.Forms.PictureBox();
            this.ck_remote = new System.Windows.Forms.CheckBox();
            this.ck_Marc8 = new System.Windows.Forms.CheckBox();
            this.opt_default = new System.Windows.Forms.RadioButton();
            this.opt_saxon = new System.Windows.Forms.RadioButton();
            this.opt_msxml = new System.Windows.Forms.RadioButton();
            this.cmdSave = new System.Windows.Forms.Button();
            this.gp_XSLT = new System.Windows.Forms.GroupBox();
            this.cmbFinalFormat = new System.Windows.Forms.ComboBox();
            this.cmbOriginalFormat = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtXSLTPath = new System.Windows.Forms.TextBox();
            this.txtFunctionName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lnkXMLFunctionWizard = new System.Windows.Forms.LinkLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lnkBackup = new System.Windows.Forms.LinkLabel();
            this.cmdListXSLT = new System.Windows.Forms.LinkLabel();
            this.lnkAdd = new System.Windows.Forms.LinkLabel();
            this.lnkModify = new System.Windows.Forms.LinkLabel();
            this.lnkDelete = new System.Windows.Forms.LinkLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmbXMLList = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).BeginInit();
            this.gp_XSLT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(594, 361);
            this.cmdClose.Margin = new System.Windows.Forms.Padding(2);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(90, 27);
            this.cmdClose.TabIndex = 17;
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdOpen
            // 
            this.cmdOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdOpen.Image = ((System.Drawing.Image)(resources.GetObject("cmdOpen.Image")));
            this.cmdOpen.Location = new System.Drawing.Point(550, 110);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(23, 23);
            this.cmdOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdOpen.TabIndex = 43;
            this.cmdOpen.TabStop = false;
            this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
            // 
            // ck_remote
            // 
            this.ck_remote.Location = new System.Drawing.Point(266, 256);
            this.ck_remote.Name = "ck_remote";
            this.ck_remote.Size = new System.Drawing.Size(329, 18);
            this.ck_remote.TabIndex = 12;
            this.ck_remote.Text = "Resolve Remote Entities";
            this.ck_remote.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // ck_Marc8
            // 
            this.ck_Marc8.Enabled = false;
            this.ck_Marc8.Location = new System.Drawing.Point(266, 230);
            this.ck_Marc8.Name = "ck_Marc8";
            this.ck_Marc8.Size = new System.Drawing.Size(329, 18);
            this.ck_Marc8.TabIndex = 11;
            this.ck_Marc8.Text = "Convert to MARC-8";
            this.ck_Marc8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);
            // 
            // opt_default
            // 
            this.opt_default.AutoSize = true;
            this.opt_default.Checked = true;
            this.opt_default.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.opt_default.Location = new System.Drawing.Point(18, 26);
            this.opt_default.Name = "opt_default";
            this.opt_default.Size = new System.Drawing.Size(67, 20);
            this.opt_default.TabIndex = 13;
            this.opt_default.TabStop = true;
            this.opt_default.Text = "Default";
            // 
            // opt_saxon
            // 
            this.opt_saxon.AutoSize = true;
            this.opt_saxon.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.opt_saxon.Location = new System.Drawing.Point(214, 26);
            this.opt_saxon.Name = "opt_saxon";
            this.opt_saxon.Size = new System.Drawing.Size(71, 20);
            this.opt_saxon.TabIndex = 15;
            this.opt_saxon.TabStop = true;
            this.opt_saxon.Text = "SAXON";
            // 
            // opt_msxml
            // 
            this.opt_msxml.AutoSize = true;
            this.opt_msxml.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.opt_msxml.Location = new System.Drawing.Point(115, 26);
            this.opt_msxml.Name = "opt_msxml";
            this.opt_msxml.Size = new System.Drawing.Size(71, 20);
            this.opt_msxml.TabIndex = 14;
            this.opt_msxml.TabStop = true;
            this.opt_msxml.Text = "MSXML";
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(501, 361);
            this.cmdSave.Margin = new System.Windows.Forms.Padding(2);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(80, 27);
            this.cmdSave.TabIndex = 16;
            this.cmdSave.Text = "&Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // gp_XSLT
            // 
            this.gp_XSLT.Controls.Add(this.opt_default);
            this.gp_XSLT.Controls.Add(this.opt_saxon);
            this.gp_XSLT.Controls.Add(this.opt_msxml);
            this.gp_XSLT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.gp_XSLT.Location = new System.Drawing.Point(266, 286);
            this.gp_XSLT.Name = "gp_XSLT";
            this.gp_XSLT.Size = new System.Drawing.Size(418, 63);
            this.gp_XSLT.TabIndex = 42;
            this.gp_XSLT.TabStop = false;
            this.gp_XSLT.Text = "XSLT Engine";
            // 
            // cmbFinalFormat
            // 
            this.cmbFinalFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFinalFormat.FormattingEnabled = true;
            this.cmbFinalFormat.Items.AddRange(new object[] {
            "MARC",
            "MARCXML",
            "Other"});
            this.cmbFinalFormat.Location = new System.Drawing.Point(446, 186);
            this.cmbFinalFormat.Margin = new System.Windows.Forms.Padding(2);
            this.cmbFinalFormat.Name = "cmbFinalFormat";
            this.cmbFinalFormat.Size = new System.Drawing.Size(108, 24);
            this.cmbFinalFormat.TabIndex = 10;
            // 
            // cmbOriginalFormat
            // 
            this.cmbOriginalFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOriginalFormat.FormattingEnabled = true;
            this.cmbOriginalFormat.Items.AddRange(new object[] {
            "MARC",
            "MARCXML",
            "Other",
            "JSON"});
            this.cmbOriginalFormat.Location = new System.Drawing.Point(280, 186);
            this.cmbOriginalFormat.Margin = new System.Windows.Forms.Padding(2);
            this.cmbOriginalFormat.Name = "cmbOriginalFormat";
            this.cmbOriginalFormat.Size = new System.Drawing.Size(108, 24);
            this.cmbOriginalFormat.TabIndex = 9;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(442, 166);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(86, 17);
            this.label7.TabIndex = 37;
            this.label7.Text = "Final Format";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(277, 166);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(105, 17);
            this.label6.TabIndex = 36;
            this.label6.Text = "Original Format";
            // 
            // txtXSLTPath
            // 
            this.txtXSLTPath.Location = new System.Drawing.Point(280, 111);
            this.txtXSLTPath.Margin = new System.Windows.Forms.Padding(2);
            this.txtXSLTPath.Name = "txtXSLTPath";
            this.txtXSLTPath.Size = new System.Drawing.Size(254, 23);
            this.txtXSLTPath.TabIndex = 8;
            // 
            // txtFunctionName
            // 
            this.txtFunctionName.Location = new System.Drawing.Point(280, 56);
            this.txtFunctionName.Margin = new System.Windows.Forms.Padding(2);
            this.txtFunctionName.Name = "txtFunctionName";
            this.txtFunctionName.Size = new System.Drawing.Size(254, 23);
            this.txtFunctionName.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(277, 89);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(128, 17);
            this.label4.TabIndex = 32;
            this.label4.Text = "XSLT/XQuery Path";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(277, 35);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(151, 17);
            this.label3.TabIndex = 31;
            this.label3.Text = "Function Name (Alias):";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label2.Location = new System.Drawing.Point(263, 8);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(157, 17);
            this.label2.TabIndex = 30;
            this.label2.Text = "General Information:";
            // 
            // lnkXMLFunctionWizard
            // 
            this.lnkXMLFunctionWizard.AutoSize = true;
            this.lnkXMLFunctionWizard.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lnkXMLFunctionWizard.LinkColor = System.Drawing.Color.Navy;
            this.lnkXMLFunctionWizard.Location = new System.Drawing.Point(7, 133);
            this.lnkXMLFunctionWizard.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkXMLFunctionWizard.Name = "lnkXMLFunctionWizard";
            this.lnkXMLFunctionWizard.Size = new System.Drawing.Size(142, 17);
            this.lnkXMLFunctionWizard.TabIndex = 5;
            this.lnkXMLFunctionWizard.TabStop = true;
            this.lnkXMLFunctionWizard.Text = "XML Function Wizard";
            this.lnkXMLFunctionWizard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkXMLFunctionWizard_LinkClicked);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(3, 120);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(174, 2);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 6;
            this.pictureBox2.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FloralWhite;
            this.groupBox1.Controls.Add(this.pictureBox3);
            this.groupBox1.Controls.Add(this.lnkBackup);
            this.groupBox1.Controls.Add(this.cmdListXSLT);
            this.groupBox1.Controls.Add(this.lnkAdd);
            this.groupBox1.Controls.Add(this.lnkXMLFunctionWizard);
            this.groupBox1.Controls.Add(this.pictureBox2);
            this.groupBox1.Controls.Add(this.lnkModify);
            this.groupBox1.Controls.Add(this.lnkDelete);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.groupBox1.Location = new System.Drawing.Point(10, 56);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(205, 344);
            this.groupBox1.TabIndex = 29;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Actions";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(3, 166);
            this.pictureBox3.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(174, 2);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 11;
            this.pictureBox3.TabStop = false;
            // 
            // lnkBackup
            // 
            this.lnkBackup.AutoSize = true;
            this.lnkBackup.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lnkBackup.LinkColor = System.Drawing.Color.Navy;
            this.lnkBackup.Location = new System.Drawing.Point(7, 182);
            this.lnkBackup.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkBackup.Name = "lnkBackup";
            this.lnkBackup.Size = new System.Drawing.Size(141, 17);
            this.lnkBackup.TabIndex = 6;
            this.lnkBackup.TabStop = true;
            this.lnkBackup.Text = "Restore from Backup";
            this.lnkBackup.Visible = false;
            this.lnkBackup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBackup_LinkClicked);
            // 
            // cmdListXSLT
            // 
            this.cmdListXSLT.AutoSize = true;
            this.cmdListXSLT.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cmdListXSLT.LinkColor = System.Drawing.Color.Navy;
            this.cmdListXSLT.Location = new System.Drawing.Point(13, 72);
            this.cmdListXSLT.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cmdListXSLT.Name = "cmdListXSLT";
            this.cmdListXSLT.Size = new System.Drawing.Size(70, 17);
            this.cmdListXSLT.TabIndex = 4;
            this.cmdListXSLT.TabStop = true;
            this.cmdListXSLT.Text = "Download";
            this.cmdListXSLT.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.cmdListXSLT_LinkClicked);
            // 
            // lnkAdd
            // 
            this.lnkAdd.AutoSize = true;
            this.lnkAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lnkAdd.LinkColor = System.Drawing.Color.Navy;
            this.lnkAdd.Location = new System.Drawing.Point(13, 18);
            this.lnkAdd.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkAdd.Name = "lnkAdd";
            this.lnkAdd.Size = new System.Drawing.Size(33, 17);
            this.lnkAdd.TabIndex = 1;
            this.lnkAdd.TabStop = true;
            this.lnkAdd.Text = "Add";
            this.lnkAdd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAdd_LinkClicked);
            // 
            // lnkModify
            // 
            this.lnkModify.AutoSize = true;
            this.lnkModify.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lnkModify.LinkColor = System.Drawing.Color.Navy;
            this.lnkModify.Location = new System.Drawing.Point(13, 52);
            this.lnkModify.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkModify.Name = "lnkModify";
            this.lnkModify.Size = new System.Drawing.Size(49, 17);
            this.lnkModify.TabIndex = 3;
            this.lnkModify.TabStop = true;
            this.lnkModify.Text = "Modify";
            this.lnkModify.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkModify_LinkClicked);
            // 
            // lnkDelete
            // 
            this.lnkDelete.AutoSize = true;
            this.lnkDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lnkDelete.LinkColor = System.Drawing.Color.Navy;
            this.lnkDelete.Location = new System.Drawing.Point(13, 34);
            this.lnkDelete.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkDelete.Name = "lnkDelete";
            this.lnkDelete.Size = new System.Drawing.Size(49, 17);
            this.lnkDelete.TabIndex = 2;
            this.lnkDelete.TabStop = true;
            this.lnkDelete.Text = "Delete";
            this.lnkDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDelete_LinkClicked);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label5.Location = new System.Drawing.Point(263, 143);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 17);
            this.label5.TabIndex = 33;
            this.label5.Text = "Formatting:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(240, 29);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(2, 363);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 28;
            this.pictureBox1.TabStop = false;
            // 
            // cmbXMLList
            // 
            this.cmbXMLList.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbXMLList.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbXMLList.FormattingEnabled = true;
            this.cmbXMLList.Items.AddRange(new object[] {
            "EAD=>MARC",
            "FGDC=>MARC",
            "MARC=>Dublin Core",
            "MARC=>EAD",
            "MARC=>FGDC",
            "MARC=>MODS"});
            this.cmbXMLList.Location = new System.Drawing.Point(10, 29);
            this.cmbXMLList.Margin = new System.Windows.Forms.Padding(2);
            this.cmbXMLList.Name = "cmbXMLList";
            this.cmbXMLList.Size = new System.Drawing.Size(217, 24);
            this.cmbXMLList.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label1.Location = new System.Drawing.Point(6, 8);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 17);
            this.label1.TabIndex = 26;
            this.label1.Text = "Defined Functions:";
            // 
            // frm_xmlfunctions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(701, 405);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdOpen);
            this.Controls.Add(this.ck_remote);
            this.Controls.Add(this.ck_Marc8);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.gp_XSLT);
            this.Controls.Add(this.cmbFinalFormat);
            this.Controls.Add(this.cmbOriginalFormat);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtXSLTPath);
            this.Controls.Add(this.txtFunctionName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cmbXMLList);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frm_xmlfunctions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit XML Functions";
            this.Load += new System.EventHandler(this.Form_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).EndInit();
            this.gp_XSLT.ResumeLayout(false);
            this.gp_XSLT.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button cmdClose;
        internal System.Windows.Forms.CheckBox ck_remote;
        internal System.Windows.Forms.CheckBox ck_Marc8;
        internal System.Windows.Forms.RadioButton opt_default;
        internal System.Windows.Forms.RadioButton opt_saxon;
        internal System.Windows.Forms.RadioButton opt_msxml;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.GroupBox gp_XSLT;
        private System.Windows.Forms.ComboBox cmbFinalFormat;
        private System.Windows.Forms.ComboBox cmbOriginalFormat;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtXSLTPath;
        private System.Windows.Forms.TextBox txtFunctionName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel lnkXMLFunctionWizard;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel lnkModify;
        private System.Windows.Forms.LinkLabel lnkDelete;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ComboBox cmbXMLList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lnkAdd;
        private System.Windows.Forms.LinkLabel cmdListXSLT;
        private System.Windows.Forms.PictureBox cmdOpen;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.LinkLabel lnkBackup;
    }
}
