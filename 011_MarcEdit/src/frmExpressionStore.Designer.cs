namespace MarcEdit {
    partial class frmExpressionStore {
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
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.cmdCopy = new System.Windows.Forms.PictureBox();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_Search = new System.Windows.Forms.TextBox();
            this.ck_Metadata = new System.Windows.Forms.CheckBox();
            this.ck_Public = new System.Windows.Forms.CheckBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lst_Results = new System.Windows.Forms.ListBox();
            this.txt_ExpressionName = new System.Windows.Forms.TextBox();
            this.txt_ExpressionDescription = new System.Windows.Forms.TextBox();
            this.txt_Expression = new System.Windows.Forms.TextBox();
            this.ck_share = new System.Windows.Forms.CheckBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmdClose = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtid = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ActionMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newExpressionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveExpressionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pic_network = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.cmdCopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.ActionMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_network)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCopy
            // 
            this.cmdCopy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdCopy.Image = global::MarcEdit.Properties.Resources.copy_32;
            this.cmdCopy.Location = new System.Drawing.Point(476, 272);
            this.cmdCopy.Name = "cmdCopy";
            this.cmdCopy.Size = new System.Drawing.Size(31, 30);
            this.cmdCopy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdCopy.TabIndex = 4;
            this.cmdCopy.TabStop = false;
            this.cmdCopy.Click += new System.EventHandler(this.cmdCopy_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(116, 308);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(97, 36);
            this.cmdDelete.TabIndex = 5;
            this.cmdDelete.Text = "Delete";
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Image = global::MarcEdit.Properties.Resources.triangle_down_arrow_icon_65004_small2;
            this.cmdSave.Location = new System.Drawing.Point(7, 308);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(97, 36);
            this.cmdSave.TabIndex = 6;
            this.cmdSave.Text = "Actions";
            this.cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::MarcEdit.Properties.Resources.lines;
            this.pictureBox1.Location = new System.Drawing.Point(237, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(10, 380);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 18);
            this.label2.TabIndex = 8;
            this.label2.Text = "Search";
            // 
            // txt_Search
            // 
            this.txt_Search.Location = new System.Drawing.Point(9, 31);
            this.txt_Search.Name = "txt_Search";
            this.txt_Search.Size = new System.Drawing.Size(187, 24);
            this.txt_Search.TabIndex = 9;
            this.txt_Search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Search_KeyDown);
            // 
            // ck_Metadata
            // 
            this.ck_Metadata.AutoSize = true;
            this.ck_Metadata.Checked = true;
            this.ck_Metadata.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ck_Metadata.Location = new System.Drawing.Point(10, 62);
            this.ck_Metadata.Name = "ck_Metadata";
            this.ck_Metadata.Size = new System.Drawing.Size(142, 22);
            this.ck_Metadata.TabIndex = 10;
            this.ck_Metadata.Text = "Search Metadata";
            this.ck_Metadata.UseVisualStyleBackColor = true;
            // 
            // ck_Public
            // 
            this.ck_Public.AutoSize = true;
            this.ck_Public.Location = new System.Drawing.Point(10, 86);
            this.ck_Public.Name = "ck_Public";
            this.ck_Public.Size = new System.Drawing.Size(161, 22);
            this.ck_Public.TabIndex = 11;
            this.ck_Public.Text = "Search Public Store";
            this.ck_Public.UseVisualStyleBackColor = true;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::MarcEdit.Properties.Resources.line;
            this.pictureBox2.Location = new System.Drawing.Point(12, 114);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(207, 10);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 12;
            this.pictureBox2.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 137);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 18);
            this.label3.TabIndex = 13;
            this.label3.Text = "Results";
            // 
            // lst_Results
            // 
            this.lst_Results.FormattingEnabled = true;
            this.lst_Results.ItemHeight = 18;
            this.lst_Results.Location = new System.Drawing.Point(12, 164);
            this.lst_Results.Name = "lst_Results";
            this.lst_Results.Size = new System.Drawing.Size(213, 220);
            this.lst_Results.TabIndex = 14;
            this.lst_Results.SelectedIndexChanged += new System.EventHandler(this.lst_Results_SelectedIndexChanged);
            this.lst_Results.DoubleClick += new System.EventHandler(this.lst_Results_DoubleClick);
            // 
            // txt_ExpressionName
            // 
            this.txt_ExpressionName.Location = new System.Drawing.Point(6, 65);
            this.txt_ExpressionName.Name = "txt_ExpressionName";
            this.txt_ExpressionName.Size = new System.Drawing.Size(501, 24);
            this.txt_ExpressionName.TabIndex = 15;
            // 
            // txt_ExpressionDescription
            // 
            this.txt_ExpressionDescription.Location = new System.Drawing.Point(6, 118);
            this.txt_ExpressionDescription.Multiline = true;
            this.txt_ExpressionDescription.Name = "txt_ExpressionDescription";
            this.txt_ExpressionDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txt_ExpressionDescription.Size = new System.Drawing.Size(501, 93);
            this.txt_ExpressionDescription.TabIndex = 17;
            // 
            // txt_Expression
            // 
            this.txt_Expression.Location = new System.Drawing.Point(6, 242);
            this.txt_Expression.Name = "txt_Expression";
            this.txt_Expression.Size = new System.Drawing.Size(501, 24);
            this.txt_Expression.TabIndex = 19;
            // 
            // ck_share
            // 
            this.ck_share.AutoSize = true;
            this.ck_share.Location = new System.Drawing.Point(6, 272);
            this.ck_share.Name = "ck_share";
            this.ck_share.Size = new System.Drawing.Size(147, 22);
            this.ck_share.TabIndex = 20;
            this.ck_share.Text = "Share Expression";
            this.ck_share.UseVisualStyleBackColor = true;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox3.Image = global::MarcEdit.Properties.Resources.find_32_bit;
            this.pictureBox3.Location = new System.Drawing.Point(202, 27);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(32, 32);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 21;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 18);
            this.label1.TabIndex = 22;
            this.label1.Text = "Expression Name";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(161, 18);
            this.label4.TabIndex = 23;
            this.label4.Text = "Expression Description";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 222);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(82, 18);
            this.label5.TabIndex = 24;
            this.label5.Text = "Expression";
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(648, 360);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(144, 36);
            this.cmdClose.TabIndex = 25;
            this.cmdClose.Text = "Close Window";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click_1);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Ivory;
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.txtid);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmdCopy);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cmdDelete);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmdSave);
            this.groupBox1.Controls.Add(this.txt_ExpressionName);
            this.groupBox1.Controls.Add(this.txt_ExpressionDescription);
            this.groupBox1.Controls.Add(this.ck_share);
            this.groupBox1.Controls.Add(this.txt_Expression);
            this.groupBox1.Location = new System.Drawing.Point(257, -2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(535, 356);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            // 
            // txtid
            // 
            this.txtid.Enabled = false;
            this.txtid.Location = new System.Drawing.Point(86, 11);
            this.txtid.Name = "txtid";
            this.txtid.ReadOnly = true;
            this.txtid.Size = new System.Drawing.Size(140, 24);
            this.txtid.TabIndex = 27;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Enabled = false;
            this.label6.Location = new System.Drawing.Point(6, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 18);
            this.label6.TabIndex = 26;
            this.label6.Text = "Public ID: ";
            // 
            // ActionMenu
            // 
            this.ActionMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ActionMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newExpressionToolStripMenuItem,
            this.toolStripMenuItem1,
            this.saveExpressionToolStripMenuItem});
            this.ActionMenu.Name = "ActionMenu";
            this.ActionMenu.Size = new System.Drawing.Size(236, 58);
            // 
            // newExpressionToolStripMenuItem
            // 
            this.newExpressionToolStripMenuItem.Name = "newExpressionToolStripMenuItem";
            this.newExpressionToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newExpressionToolStripMenuItem.Size = new System.Drawing.Size(235, 24);
            this.newExpressionToolStripMenuItem.Text = "New Expression";
            this.newExpressionToolStripMenuItem.Click += new System.EventHandler(this.newExpressionToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(232, 6);
            // 
            // saveExpressionToolStripMenuItem
            // 
            this.saveExpressionToolStripMenuItem.Name = "saveExpressionToolStripMenuItem";
            this.saveExpressionToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveExpressionToolStripMenuItem.Size = new System.Drawing.Size(235, 24);
            this.saveExpressionToolStripMenuItem.Text = "Save Expression";
            this.saveExpressionToolStripMenuItem.Click += new System.EventHandler(this.saveExpressionToolStripMenuItem_Click);
            // 
            // pic_network
            // 
            this.pic_network.Image = global::MarcEdit.Properties.Resources.large_globe;
            this.pic_network.Location = new System.Drawing.Point(71, 133);
            this.pic_network.Name = "pic_network";
            this.pic_network.Size = new System.Drawing.Size(26, 26);
            this.pic_network.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_network.TabIndex = 27;
            this.pic_network.TabStop = false;
            this.pic_network.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(232, 308);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(97, 36);
            this.button1.TabIndex = 28;
            this.button1.Text = "Close";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmExpressionStore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(804, 403);
            this.Controls.Add(this.pic_network);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.lst_Results);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.ck_Public);
            this.Controls.Add(this.ck_Metadata);
            this.Controls.Add(this.txt_Search);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmExpressionStore";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Regular Expression Store";
            this.Load += new System.EventHandler(this.frmExpressionStore_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmdCopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ActionMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_network)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox cmdCopy;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_Search;
        private System.Windows.Forms.CheckBox ck_Metadata;
        private System.Windows.Forms.CheckBox ck_Public;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox lst_Results;
        private System.Windows.Forms.TextBox txt_ExpressionName;
        private System.Windows.Forms.TextBox txt_ExpressionDescription;
        private System.Windows.Forms.TextBox txt_Expression;
        private System.Windows.Forms.CheckBox ck_share;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ContextMenuStrip ActionMenu;
        private System.Windows.Forms.ToolStripMenuItem newExpressionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem saveExpressionToolStripMenuItem;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox pic_network;
        private System.Windows.Forms.Button button1;
    }
}
