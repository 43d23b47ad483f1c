using System;
using System.Windows.Forms;

namespace MarcEdit
{
    public partial class frmResults : Form
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        private Button cmd_Close;
        private System.Drawing.Printing.PrintDocument pDoc;
        private PictureBox cmd_Print;
        private PrintDialog printDialog;
        private PictureBox pic_copy;
        internal PictureBox pic_log;
        private Button cmdprevious;
        private Button cmdNext;
        private SplitContainer splitContainer1;
        internal CheckBox ck_wordwrap;
        internal PictureBox cmdSave;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem printToolStripMenuItem;
        public LinkLabel lnkFont;
        private FontDialog fontDialog1;
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form
        //Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmResults));
            this.cmd_Close = new System.Windows.Forms.Button();
            this.pDoc = new System.Drawing.Printing.PrintDocument();
            this.cmd_Print = new System.Windows.Forms.PictureBox();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.rEdit = new RichEdit80();
            this.pic_copy = new System.Windows.Forms.PictureBox();
            this.pic_log = new System.Windows.Forms.PictureBox();
            this.cmdprevious = new System.Windows.Forms.Button();
            this.cmdNext = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lnkFont = new System.Windows.Forms.LinkLabel();
            this.cmdSave = new System.Windows.Forms.PictureBox();
            this.ck_wordwrap = new System.Windows.Forms.CheckBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            ((System.ComponentModel.ISupportInitialize)(this.cmd_Print)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_copy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_log)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSave)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmd_Close
            // 
            this.cmd_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Close.BackColor = System.Drawing.SystemColors.Control;
            this.cmd_Close.Location = new System.Drawing.Point(232, 64);
            this.cmd_Close.Margin = new System.Windows.Forms.Padding(4);
            this.cmd_Close.Name = "cmd_Close";
            this.cmd_Close.Size = new System.Drawing.Size(110, 40);
            this.cmd_Close.TabIndex = 0;
            this.cmd_Close.Text = "&Close";
            this.cmd_Close.UseVisualStyleBackColor = false;
            this.cmd_Close.Click += new System.EventHandler(this.cmd_Close_Click);
            // 
            // pDoc
            // 
            this.pDoc.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.OnBeginPrint);
            this.pDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.OnPrintPage);
            // 
            // cmd_Print
            // 
            this.cmd_Print.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Print.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmd_Print.Image = ((System.Drawing.Image)(resources.GetObject("cmd_Print.Image")));
            this.cmd_Print.Location = new System.Drawing.Point(491, 62);
            this.cmd_Print.Margin = new System.Windows.Forms.Padding(4);
            this.cmd_Print.Name = "cmd_Print";
            this.cmd_Print.Size = new System.Drawing.Size(40, 40);
            this.cmd_Print.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmd_Print.TabIndex = 2;
            this.cmd_Print.TabStop = false;
            this.cmd_Print.Click += new System.EventHandler(this.cmd_Print_Click);
            // 
            // printDialog
            // 
            this.printDialog.AllowSelection = true;
            this.printDialog.Document = this.pDoc;
            // 
            // rEdit
            // 
            this.rEdit.DetectUrls = false;
            this.rEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rEdit.Location = new System.Drawing.Point(0, 0);
            this.rEdit.Margin = new System.Windows.Forms.Padding(4);
            this.rEdit.Name = "rEdit";
            this.rEdit.Size = new System.Drawing.Size(550, 335);
            this.rEdit.TabIndex = 1;
            this.rEdit.TabStop = false;
            this.rEdit.Text = "";
            this.rEdit.WordWrap = false;
            this.rEdit.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rEdit_LinkClicked);
            // 
            // pic_copy
            // 
            this.pic_copy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pic_copy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_copy.Image = global::MarcEdit.Properties.Resources.copy_32;
            this.pic_copy.Location = new System.Drawing.Point(437, 62);
            this.pic_copy.Margin = new System.Windows.Forms.Padding(2);
            this.pic_copy.Name = "pic_copy";
            this.pic_copy.Size = new System.Drawing.Size(40, 40);
            this.pic_copy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_copy.TabIndex = 3;
            this.pic_copy.TabStop = false;
            this.pic_copy.Click += new System.EventHandler(this.pic_copy_Click);
            // 
            // pic_log
            // 
            this.pic_log.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pic_log.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_log.Image = ((System.Drawing.Image)(resources.GetObject("pic_log.Image")));
            this.pic_log.Location = new System.Drawing.Point(383, 62);
            this.pic_log.Margin = new System.Windows.Forms.Padding(2);
            this.pic_log.Name = "pic_log";
            this.pic_log.Size = new System.Drawing.Size(40, 40);
            this.pic_log.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_log.TabIndex = 4;
            this.pic_log.TabStop = false;
            this.pic_log.Visible = false;
            this.pic_log.Click += new System.EventHandler(this.pic_log_Click);
            // 
            // cmdprevious
            // 
            this.cmdprevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdprevious.Location = new System.Drawing.Point(236, 13);
            this.cmdprevious.Name = "cmdprevious";
            this.cmdprevious.Size = new System.Drawing.Size(45, 23);
            this.cmdprevious.TabIndex = 5;
            this.cmdprevious.Text = "<<";
            this.cmdprevious.UseVisualStyleBackColor = true;
            this.cmdprevious.Visible = false;
            this.cmdprevious.Click += new System.EventHandler(this.cmdprevious_Click);
            // 
            // cmdNext
            // 
            this.cmdNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdNext.Location = new System.Drawing.Point(287, 13);
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.Size = new System.Drawing.Size(45, 23);
            this.cmdNext.TabIndex = 6;
            this.cmdNext.Text = ">>";
            this.cmdNext.UseVisualStyleBackColor = true;
            this.cmdNext.Visible = false;
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.rEdit);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lnkFont);
            this.splitContainer1.Panel2.Controls.Add(this.cmdSave);
            this.splitContainer1.Panel2.Controls.Add(this.ck_wordwrap);
            this.splitContainer1.Panel2.Controls.Add(this.cmdprevious);
            this.splitContainer1.Panel2.Controls.Add(this.cmdNext);
            this.splitContainer1.Panel2.Controls.Add(this.cmd_Close);
            this.splitContainer1.Panel2.Controls.Add(this.cmd_Print);
            this.splitContainer1.Panel2.Controls.Add(this.pic_log);
            this.splitContainer1.Panel2.Controls.Add(this.pic_copy);
            this.splitContainer1.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.SplitContainer1_Panel2_Paint);
            this.splitContainer1.Size = new System.Drawing.Size(550, 458);
            this.splitContainer1.SplitterDistance = 335;
            this.splitContainer1.TabIndex = 7;
            // 
            // lnkFont
            // 
            this.lnkFont.AutoSize = true;
            this.lnkFont.Location = new System.Drawing.Point(447, 12);
            this.lnkFont.Name = "lnkFont";
            this.lnkFont.Size = new System.Drawing.Size(72, 20);
            this.lnkFont.TabIndex = 9;
            this.lnkFont.TabStop = true;
            this.lnkFont.Text = "Set Font";
            this.lnkFont.Visible = false;
            this.lnkFont.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkFont_LinkClicked);
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSave.Image = global::MarcEdit.Properties.Resources.save_32_t;
            this.cmdSave.Location = new System.Drawing.Point(20, 62);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(40, 40);
            this.cmdSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdSave.TabIndex = 8;
            this.cmdSave.TabStop = false;
            this.cmdSave.Visible = false;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // ck_wordwrap
            // 
            this.ck_wordwrap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ck_wordwrap.AutoSize = true;
            this.ck_wordwrap.Checked = true;
            this.ck_wordwrap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ck_wordwrap.Location = new System.Drawing.Point(7, 12);
            this.ck_wordwrap.Name = "ck_wordwrap";
            this.ck_wordwrap.Size = new System.Drawing.Size(116, 24);
            this.ck_wordwrap.TabIndex = 7;
            this.ck_wordwrap.Text = "Word Wrap";
            this.ck_wordwrap.UseVisualStyleBackColor = true;
            this.ck_wordwrap.CheckedChanged += new System.EventHandler(this.ck_wordwrap_CheckedChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.toolStripMenuItem1,
            this.printToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(113, 58);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(112, 24);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(109, 6);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(112, 24);
            this.printToolStripMenuItem.Text = "Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // frmResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(550, 458);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmResults";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Results";
            this.Load += new System.EventHandler(this.frmResults_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmResults_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.cmd_Print)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_copy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_log)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmdSave)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	}
}
