namespace MarcEdit
{
    partial class frmValidateHeadings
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.ck_1xx = new System.Windows.Forms.CheckBox();
            this.ck_6xx = new System.Windows.Forms.CheckBox();
            this.cmdProcess = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_Source = new System.Windows.Forms.TextBox();
            this.cmdOpen = new System.Windows.Forms.PictureBox();
            this.lbStatus = new System.Windows.Forms.Label();
            this.cmdExtract = new System.Windows.Forms.Button();
            this.ckdeletecache = new System.Windows.Forms.CheckBox();
            this.lnkDelimited = new System.Windows.Forms.LinkLabel();
            this.ckonlyA = new System.Windows.Forms.CheckBox();
            this.ckVariant = new System.Windows.Forms.CheckBox();
            this.ckGenerateBriefHeadings = new System.Windows.Forms.CheckBox();
            this.cmdAuthorities = new System.Windows.Forms.PictureBox();
            this.txt_Authorities = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ckAddURIs = new System.Windows.Forms.CheckBox();
            this.ck_download_authorities = new System.Windows.Forms.CheckBox();
            this.lbprep = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdAuthorities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(458, 70);
            this.label1.TabIndex = 0;
            this.label1.Text = "The Headings Validation tool can be used to validate 1xx, 6xx, or 7xx fields.  The tool utilizes a combination of web and local services to determine if a heading appears in an authorized heading.";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // ck_1xx
            // 
            this.ck_1xx.AutoSize = true;
            this.ck_1xx.Checked = true;
            this.ck_1xx.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ck_1xx.Location = new System.Drawing.Point(5, 30);
            this.ck_1xx.Margin = new System.Windows.Forms.Padding(2);
            this.ck_1xx.Name = "ck_1xx";
            this.ck_1xx.Size = new System.Drawing.Size(153, 19);
            this.ck_1xx.TabIndex = 1;
            this.ck_1xx.Text = "Authorize 1xx/7xx fields";
            this.ck_1xx.UseVisualStyleBackColor = true;
            // 
            // ck_6xx
            // 
            this.ck_6xx.AutoSize = true;
            this.ck_6xx.Checked = true;
            this.ck_6xx.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ck_6xx.Location = new System.Drawing.Point(5, 60);
            this.ck_6xx.Margin = new System.Windows.Forms.Padding(2);
            this.ck_6xx.Name = "ck_6xx";
            this.ck_6xx.Size = new System.Drawing.Size(125, 19);
            this.ck_6xx.TabIndex = 2;
            this.ck_6xx.Text = "Authorize 6xx field";
            this.ck_6xx.UseVisualStyleBackColor = true;
            // 
            // cmdProcess
            // 
            this.cmdProcess.Location = new System.Drawing.Point(606, 11);
            this.cmdProcess.Margin = new System.Windows.Forms.Padding(2);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new System.Drawing.Size(110, 35);
            this.cmdProcess.TabIndex = 4;
            this.cmdProcess.Text = "Process";
            this.cmdProcess.UseVisualStyleBackColor = true;
            this.cmdProcess.Click += new System.EventHandler(this.cmdProcess_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(606, 103);
            this.cmdClose.Margin = new System.Windows.Forms.Padding(2);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(110, 35);
            this.cmdClose.TabIndex = 5;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 121);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 15);
            this.label2.TabIndex = 6;
            this.label2.Text = "Source:";
            // 
            // txt_Source
            // 
            this.txt_Source.AllowDrop = true;
            this.txt_Source.Location = new System.Drawing.Point(16, 143);
            this.txt_Source.Margin = new System.Windows.Forms.Padding(2);
            this.txt_Source.Name = "txt_Source";
            this.txt_Source.Size = new System.Drawing.Size(514, 21);
            this.txt_Source.TabIndex = 8;
            this.txt_Source.DragDrop += new System.Windows.Forms.DragEventHandler(this.txt_Source_DragDrop);
            this.txt_Source.DragEnter += new System.Windows.Forms.DragEventHandler(this.txt_Source_DragEnter);
            // 
            // cmdOpen
            // 
            this.cmdOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdOpen.Image = global::MarcEdit.Properties.Resources.open;
            this.cmdOpen.Location = new System.Drawing.Point(540, 138);
            this.cmdOpen.Margin = new System.Windows.Forms.Padding(2);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(26, 26);
            this.cmdOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdOpen.TabIndex = 10;
            this.cmdOpen.TabStop = false;
            this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Location = new System.Drawing.Point(20, 454);
            this.lbStatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(44, 15);
            this.lbStatus.TabIndex = 11;
            this.lbStatus.Text = "Status:";
            this.lbStatus.Click += new System.EventHandler(this.lbStatus_Click);
            // 
            // cmdExtract
            // 
            this.cmdExtract.Enabled = false;
            this.cmdExtract.Location = new System.Drawing.Point(606, 57);
            this.cmdExtract.Margin = new System.Windows.Forms.Padding(2);
            this.cmdExtract.Name = "cmdExtract";
            this.cmdExtract.Size = new System.Drawing.Size(110, 35);
            this.cmdExtract.TabIndex = 12;
            this.cmdExtract.Text = "Extract";
            this.cmdExtract.UseVisualStyleBackColor = true;
            this.cmdExtract.Click += new System.EventHandler(this.button1_Click);
            // 
            // ckdeletecache
            // 
            this.ckdeletecache.AutoSize = true;
            this.ckdeletecache.Location = new System.Drawing.Point(275, 88);
            this.ckdeletecache.Margin = new System.Windows.Forms.Padding(2);
            this.ckdeletecache.Name = "ckdeletecache";
            this.ckdeletecache.Size = new System.Drawing.Size(153, 19);
            this.ckdeletecache.TabIndex = 13;
            this.ckdeletecache.Text = "Delete the Local Cache";
            this.ckdeletecache.UseVisualStyleBackColor = true;
            this.ckdeletecache.Visible = false;
            // 
            // lnkDelimited
            // 
            this.lnkDelimited.AutoSize = true;
            this.lnkDelimited.Location = new System.Drawing.Point(476, 431);
            this.lnkDelimited.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkDelimited.Name = "lnkDelimited";
            this.lnkDelimited.Size = new System.Drawing.Size(90, 15);
            this.lnkDelimited.TabIndex = 14;
            this.lnkDelimited.TabStop = true;
            this.lnkDelimited.Text = "Save Delimited";
            this.lnkDelimited.Visible = false;
            this.lnkDelimited.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDelimited_LinkClicked);
            // 
            // ckonlyA
            // 
            this.ckonlyA.AutoSize = true;
            this.ckonlyA.Location = new System.Drawing.Point(28, 86);
            this.ckonlyA.Margin = new System.Windows.Forms.Padding(2);
            this.ckonlyA.Name = "ckonlyA";
            this.ckonlyA.Size = new System.Drawing.Size(155, 19);
            this.ckonlyA.TabIndex = 15;
            this.ckonlyA.Text = "Only Process Subfield A";
            this.ckonlyA.UseVisualStyleBackColor = true;
            // 
            // ckVariant
            // 
            this.ckVariant.AutoSize = true;
            this.ckVariant.Location = new System.Drawing.Point(5, 115);
            this.ckVariant.Margin = new System.Windows.Forms.Padding(2);
            this.ckVariant.Name = "ckVariant";
            this.ckVariant.Size = new System.Drawing.Size(187, 19);
            this.ckVariant.TabIndex = 16;
            this.ckVariant.Text = "Automatically Correct Variants";
            this.ckVariant.UseVisualStyleBackColor = true;
            // 
            // ckGenerateBriefHeadings
            // 
            this.ckGenerateBriefHeadings.AutoSize = true;
            this.ckGenerateBriefHeadings.Location = new System.Drawing.Point(17, 178);
            this.ckGenerateBriefHeadings.Margin = new System.Windows.Forms.Padding(2);
            this.ckGenerateBriefHeadings.Name = "ckGenerateBriefHeadings";
            this.ckGenerateBriefHeadings.Size = new System.Drawing.Size(254, 19);
            this.ckGenerateBriefHeadings.TabIndex = 17;
            this.ckGenerateBriefHeadings.Text = "Generate Brief Personal Name Authorities";
            this.ckGenerateBriefHeadings.UseVisualStyleBackColor = true;
            this.ckGenerateBriefHeadings.CheckedChanged += new System.EventHandler(this.ckGenerateBriefHeadings_CheckedChanged);
            // 
            // cmdAuthorities
            // 
            this.cmdAuthorities.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdAuthorities.Image = global::MarcEdit.Properties.Resources.save;
            this.cmdAuthorities.Location = new System.Drawing.Point(540, 226);
            this.cmdAuthorities.Margin = new System.Windows.Forms.Padding(2);
            this.cmdAuthorities.Name = "cmdAuthorities";
            this.cmdAuthorities.Size = new System.Drawing.Size(26, 26);
            this.cmdAuthorities.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdAuthorities.TabIndex = 20;
            this.cmdAuthorities.TabStop = false;
            this.cmdAuthorities.Visible = false;
            this.cmdAuthorities.Click += new System.EventHandler(this.cmdAuthorities_Click);
            // 
            // txt_Authorities
            // 
            this.txt_Authorities.Location = new System.Drawing.Point(17, 231);
            this.txt_Authorities.Margin = new System.Windows.Forms.Padding(2);
            this.txt_Authorities.Name = "txt_Authorities";
            this.txt_Authorities.Size = new System.Drawing.Size(514, 21);
            this.txt_Authorities.TabIndex = 19;
            this.txt_Authorities.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 208);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(128, 15);
            this.label3.TabIndex = 18;
            this.label3.Text = "Generated Authorities:";
            this.label3.Visible = false;
            // 
            // ckAddURIs
            // 
            this.ckAddURIs.AutoSize = true;
            this.ckAddURIs.Location = new System.Drawing.Point(275, 30);
            this.ckAddURIs.Margin = new System.Windows.Forms.Padding(2);
            this.ckAddURIs.Name = "ckAddURIs";
            this.ckAddURIs.Size = new System.Drawing.Size(179, 19);
            this.ckAddURIs.TabIndex = 21;
            this.ckAddURIs.Text = "Embed URIs when Possible";
            this.ckAddURIs.UseVisualStyleBackColor = true;
            // 
            // ck_download_authorities
            // 
            this.ck_download_authorities.AutoSize = true;
            this.ck_download_authorities.Location = new System.Drawing.Point(275, 59);
            this.ck_download_authorities.Margin = new System.Windows.Forms.Padding(2);
            this.ck_download_authorities.Name = "ck_download_authorities";
            this.ck_download_authorities.Size = new System.Drawing.Size(160, 19);
            this.ck_download_authorities.TabIndex = 22;
            this.ck_download_authorities.Text = "Download LC Authorities";
            this.ck_download_authorities.UseVisualStyleBackColor = true;
            // 
            // lbprep
            // 
            this.lbprep.AutoSize = true;
            this.lbprep.Location = new System.Drawing.Point(18, 97);
            this.lbprep.Name = "lbprep";
            this.lbprep.Size = new System.Drawing.Size(0, 15);
            this.lbprep.TabIndex = 23;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::MarcEdit.Properties.Resources.lines;
            this.pictureBox1.Location = new System.Drawing.Point(259, 18);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(3, 116);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 24;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ck_1xx);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.ck_download_authorities);
            this.groupBox1.Controls.Add(this.ck_6xx);
            this.groupBox1.Controls.Add(this.ckAddURIs);
            this.groupBox1.Controls.Add(this.ckonlyA);
            this.groupBox1.Controls.Add(this.ckVariant);
            this.groupBox1.Controls.Add(this.ckdeletecache);
            this.groupBox1.Location = new System.Drawing.Point(20, 269);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(546, 159);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::MarcEdit.Properties.Resources.lines;
            this.pictureBox2.Location = new System.Drawing.Point(589, 11);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(3, 475);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 26;
            this.pictureBox2.TabStop = false;
            // 
            // frmValidateHeadings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(742, 501);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lbprep);
            this.Controls.Add(this.cmdAuthorities);
            this.Controls.Add(this.txt_Authorities);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ckGenerateBriefHeadings);
            this.Controls.Add(this.lnkDelimited);
            this.Controls.Add(this.cmdExtract);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.cmdOpen);
            this.Controls.Add(this.txt_Source);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdProcess);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmValidateHeadings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Validate Headings";
            this.Load += new System.EventHandler(this.frmValidateHeadings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdAuthorities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ck_1xx;
        private System.Windows.Forms.CheckBox ck_6xx;
        private System.Windows.Forms.Button cmdProcess;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox cmdOpen;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.Button cmdExtract;
        internal System.Windows.Forms.TextBox txt_Source;
        private System.Windows.Forms.CheckBox ckdeletecache;
        private System.Windows.Forms.LinkLabel lnkDelimited;
        private System.Windows.Forms.CheckBox ckonlyA;
        private System.Windows.Forms.CheckBox ckVariant;
        private System.Windows.Forms.CheckBox ckGenerateBriefHeadings;
        private System.Windows.Forms.PictureBox cmdAuthorities;
        internal System.Windows.Forms.TextBox txt_Authorities;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox ckAddURIs;
        private System.Windows.Forms.CheckBox ck_download_authorities;
        internal System.Windows.Forms.Label lbprep;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
    }
}
