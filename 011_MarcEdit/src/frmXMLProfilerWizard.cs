/*
 * Runs a four-page wizard that builds a profile for turning XML or JSON into MARC, then registers
 * it with the application. The panels PPage1 to PPage4 sit stacked in the same place, and each
 * step moves forward by calling BringToFront on the next panel. Page 1 checks the names and paths
 * and loads a preview tree of the source file. Page 2 picks the record node and fills a sample
 * grid from a delimited preview of that node. Page 3 builds field mappings that are kept in
 * arr_args and in the P3_lst_args list box in the same order. The final step writes the profile
 * file and adds a tab-separated line to the function list.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Xml;

namespace MarcEdit
{
	public class frmXMLProfilerWizard : System.Windows.Forms.Form
	{
		/// <summary>
		/// Limits how many elements of a JSON array Json2Tree adds to the preview. The check runs
		/// after an element is added, so up to six elements appear.
		/// </summary>
		private const int CONSTLIMIT = 5;
		/// <summary>
		/// Output format chosen on page 1: 0 for MARC, 1 for MARCXML, 2 for other XML. It is
		/// written as the fourth column of the function-list entry.
		/// </summary>
		private int pFinalOutputFormat = 0;

		#region Variables
        private string pFunctionAlias = "";
        private string pXMLFile2Profile = "";
        private string pSaveNewProfile = "";
        private string pRecordNode2Parse = "";
        /// <summary>
        /// Cap on top-level record children in the XML preview. As with CONSTLIMIT, the check runs
        /// after adding, so up to six children are shown.
        /// </summary>
        private int pRecordLimit = 5;
        /// <summary>
        /// Index of the argument being edited through the context menu. At -1, BuildArgument
        /// appends a new argument instead of replacing one.
        /// </summary>
        private int internal_pointer = -1;
        /// <summary>
        /// Holds T_Fields mappings by position. Index i here must always match item i in
        /// P3_lst_args, because the move, edit, delete and join handlers address both by the same
        /// index.
        /// </summary>
        ArrayList arr_args = new ArrayList();
        /// <summary>
        /// Name of the XML document element, set by LoadXmlFile. It becomes the record node when
        /// "Use the Document Element" is checked.
        /// </summary>
        private string document_node_name = "";
        /// <summary>
        /// Either "xml" or "json", set by Click_Page1 from the file extension. It selects the
        /// preview parser on page 2.
        /// </summary>
        private string record_type = "xml";
        /// <summary>
        /// Counts how many times Join Items has been used. Each join prefixes the selected fields
        /// with that many asterisks, so every separate join group gets a marker of a different
        /// length.
        /// </summary>
        private int join_level = 0;
		#endregion
		#region individual controls
		private System.Windows.Forms.Panel PPage1;
		private System.Windows.Forms.LinkLabel lnkNextPg1;
		private System.Windows.Forms.PictureBox cmdSelect;
		private System.Windows.Forms.TextBox txtSource;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel PPage2;
		private System.Windows.Forms.LinkLabel lnkNextPg2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TreeView PreviewTree;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel PPage3;
        private System.Windows.Forms.LinkLabel lnkNextP3;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.PictureBox pictDown;
		private System.Windows.Forms.PictureBox pictUp;
		private System.Windows.Forms.CheckBox ck_filing_characters;
		private System.Windows.Forms.CheckBox ck_sort;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.ListBox P3_lst_args;
		private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox ckTrim;
        private System.Windows.Forms.ComboBox P3_lst_fields;
        private System.Windows.Forms.CheckBox ck_Repeatable;
        private System.Windows.Forms.CheckBox P3_ck_constant;
        private System.Windows.Forms.Button P3_cmd_Apply;
        private System.Windows.Forms.TextBox P3_txt_punct;
        private System.Windows.Forms.Label P3_lb_punct;
        private System.Windows.Forms.TextBox P3_txt_indicators;
        private System.Windows.Forms.Label P3_lb_indicators;
        private System.Windows.Forms.TextBox P3_txt_mapto;
        private System.Windows.Forms.Label P3_mapto;
        private System.Windows.Forms.Label P3_lb_select;
        private System.Windows.Forms.ListView lstView;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel PPage4;
        private System.Windows.Forms.LinkLabel lnkClose;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.PictureBox cmdSave;
        private System.Windows.Forms.TextBox txtSave;
        private System.Windows.Forms.Label label15;
		private System.ComponentModel.IContainer components;
		#endregion
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem deleteItemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem joinItemsToolStripMenuItem;
        private System.Windows.Forms.Label lb_filename;
        private System.Windows.Forms.RadioButton rdOther;
        private System.Windows.Forms.RadioButton rdMARCXML;
        private System.Windows.Forms.RadioButton rdMARC;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lbTop;
        private System.Windows.Forms.CheckBox ckTopLevel;
        private System.Windows.Forms.CheckBox ck_attributes;

		public frmXMLProfilerWizard()
		{
			InitializeComponent();
		}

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
		/// Designer layout. All four page panels are placed at almost the same origin with the same
		/// size, which is why the wizard can switch pages with BringToFront alone. The form's Load
		/// event shows PPage1 first.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmXMLProfilerWizard));
			this.PPage1 = new System.Windows.Forms.Panel();
			this.rdOther = new System.Windows.Forms.RadioButton();
			this.rdMARCXML = new System.Windows.Forms.RadioButton();
			this.rdMARC = new System.Windows.Forms.RadioButton();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.cmdSave = new System.Windows.Forms.PictureBox();
			this.txtSave = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.lnkNextPg1 = new System.Windows.Forms.LinkLabel();
			this.cmdSelect = new System.Windows.Forms.PictureBox();
			this.txtSource = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.PPage2 = new System.Windows.Forms.Panel();
			this.ck_attributes = new System.Windows.Forms.CheckBox();
			this.lbTop = new System.Windows.Forms.Label();
			this.ckTopLevel = new System.Windows.Forms.CheckBox();
			this.lnkNextPg2 = new System.Windows.Forms.LinkLabel();
			this.label7 = new System.Windows.Forms.Label();
			this.PreviewTree = new System.Windows.Forms.TreeView();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.PPage3 = new System.Windows.Forms.Panel();
			this.label14 = new System.Windows.Forms.Label();
			this.lnkNextP3 = new System.Windows.Forms.LinkLabel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.pictDown = new System.Windows.Forms.PictureBox();
			this.pictUp = new System.Windows.Forms.PictureBox();
			this.ck_filing_characters = new System.Windows.Forms.CheckBox();
			this.ck_sort = new System.Windows.Forms.CheckBox();
			this.button2 = new System.Windows.Forms.Button();
			this.P3_lst_args = new System.Windows.Forms.ListBox();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.deleteItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.joinItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ckTrim = new System.Windows.Forms.CheckBox();
			this.P3_lst_fields = new System.Windows.Forms.ComboBox();
			this.ck_Repeatable = new System.Windows.Forms.CheckBox();
			this.P3_ck_constant = new System.Windows.Forms.CheckBox();
			this.P3_cmd_Apply = new System.Windows.Forms.Button();
			this.P3_txt_punct = new System.Windows.Forms.TextBox();
			this.P3_lb_punct = new System.Windows.Forms.Label();
			this.P3_txt_indicators = new System.Windows.Forms.TextBox();
			this.P3_lb_indicators = new System.Windows.Forms.Label();
			this.P3_txt_mapto = new System.Windows.Forms.TextBox();
			this.P3_mapto = new System.Windows.Forms.Label();
			this.P3_lb_select = new System.Windows.Forms.Label();
			this.lstView = new System.Windows.Forms.ListView();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.PPage4 = new System.Windows.Forms.Panel();
			this.lb_filename = new System.Windows.Forms.Label();
			this.lnkClose = new System.Windows.Forms.LinkLabel();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.PPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmdSave)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdSelect)).BeginInit();
			this.PPage2.SuspendLayout();
			this.PPage3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictUp)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.PPage4.SuspendLayout();
			this.SuspendLayout();
			// 
			// PPage1
			// 
			this.PPage1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.PPage1.Controls.Add(this.rdOther);
			this.PPage1.Controls.Add(this.rdMARCXML);
			this.PPage1.Controls.Add(this.rdMARC);
			this.PPage1.Controls.Add(this.label17);
			this.PPage1.Controls.Add(this.label16);
			this.PPage1.Controls.Add(this.cmdSave);
			this.PPage1.Controls.Add(this.txtSave);
			this.PPage1.Controls.Add(this.label15);
			this.PPage1.Controls.Add(this.label13);
			this.PPage1.Controls.Add(this.txtName);
			this.PPage1.Controls.Add(this.label12);
			this.PPage1.Controls.Add(this.lnkNextPg1);
			this.PPage1.Controls.Add(this.cmdSelect);
			this.PPage1.Controls.Add(this.txtSource);
			this.PPage1.Controls.Add(this.label4);
			this.PPage1.Controls.Add(this.label3);
			this.PPage1.Controls.Add(this.label2);
			this.PPage1.Controls.Add(this.label1);
			this.PPage1.Location = new System.Drawing.Point(2, 1);
			this.PPage1.Margin = new System.Windows.Forms.Padding(2);
			this.PPage1.Name = "PPage1";
			this.PPage1.Size = new System.Drawing.Size(516, 522);
			this.PPage1.TabIndex = 0;
			this.PPage1.Paint += new System.Windows.Forms.PaintEventHandler(this.PPage1_Paint);
			// 
			// rdOther
			// 
			this.rdOther.AutoSize = true;
			this.rdOther.Location = new System.Drawing.Point(36, 485);
			this.rdOther.Margin = new System.Windows.Forms.Padding(2);
			this.rdOther.Name = "rdOther";
			this.rdOther.Size = new System.Drawing.Size(94, 21);
			this.rdOther.TabIndex = 17;
			this.rdOther.Text = "Other XML";
			this.rdOther.UseVisualStyleBackColor = true;
			// 
			// rdMARCXML
			// 
			this.rdMARCXML.AutoSize = true;
			this.rdMARCXML.Location = new System.Drawing.Point(36, 466);
			this.rdMARCXML.Margin = new System.Windows.Forms.Padding(2);
			this.rdMARCXML.Name = "rdMARCXML";
			this.rdMARCXML.Size = new System.Drawing.Size(93, 21);
			this.rdMARCXML.TabIndex = 16;
			this.rdMARCXML.Text = "MARCXML";
			this.rdMARCXML.UseVisualStyleBackColor = true;
			this.rdMARCXML.CheckedChanged += new System.EventHandler(this.rdMARCXML_CheckedChanged);
			// 
			// rdMARC
			// 
			this.rdMARC.AutoSize = true;
			this.rdMARC.Checked = true;
			this.rdMARC.Location = new System.Drawing.Point(36, 446);
			this.rdMARC.Margin = new System.Windows.Forms.Padding(2);
			this.rdMARC.Name = "rdMARC";
			this.rdMARC.Size = new System.Drawing.Size(65, 21);
			this.rdMARC.TabIndex = 15;
			this.rdMARC.TabStop = true;
			this.rdMARC.Text = "MARC";
			this.rdMARC.UseVisualStyleBackColor = true;
			this.rdMARC.CheckedChanged += new System.EventHandler(this.rdMARC_CheckedChanged);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(84, 424);
			this.label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(129, 17);
			this.label17.TabIndex = 14;
			this.label17.Text = "Select Final Format";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.label16.Location = new System.Drawing.Point(19, 424);
			this.label16.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(70, 17);
			this.label16.TabIndex = 13;
			this.label16.Text = "Step 3:  ";
			// 
			// cmdSave
			// 
			this.cmdSave.AccessibleName = "Select File to Open";
			this.cmdSave.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdSave.Image = ((System.Drawing.Image)(resources.GetObject("cmdSave.Image")));
			this.cmdSave.Location = new System.Drawing.Point(400, 379);
			this.cmdSave.Margin = new System.Windows.Forms.Padding(2);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(22, 22);
			this.cmdSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.cmdSave.TabIndex = 12;
			this.cmdSave.TabStop = false;
			this.cmdSave.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// txtSave
			// 
			this.txtSave.Location = new System.Drawing.Point(36, 379);
			this.txtSave.Margin = new System.Windows.Forms.Padding(2);
			this.txtSave.Name = "txtSave";
			this.txtSave.Size = new System.Drawing.Size(360, 23);
			this.txtSave.TabIndex = 3;
			this.txtSave.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(33, 362);
			this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(70, 17);
			this.label15.TabIndex = 10;
			this.label15.Text = "Save File:";
			this.label15.Click += new System.EventHandler(this.label15_Click);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.label13.Location = new System.Drawing.Point(19, 290);
			this.label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(65, 17);
			this.label13.TabIndex = 9;
			this.label13.Text = "Step 2: ";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(36, 242);
			this.txtName.Margin = new System.Windows.Forms.Padding(2);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(360, 23);
			this.txtName.TabIndex = 1;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(33, 223);
			this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(149, 17);
			this.label12.TabIndex = 7;
			this.label12.Text = "Transformation Name:";
			// 
			// lnkNextPg1
			// 
			this.lnkNextPg1.ActiveLinkColor = System.Drawing.Color.Navy;
			this.lnkNextPg1.AutoSize = true;
			this.lnkNextPg1.LinkColor = System.Drawing.Color.Navy;
			this.lnkNextPg1.Location = new System.Drawing.Point(338, 501);
			this.lnkNextPg1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lnkNextPg1.Name = "lnkNextPg1";
			this.lnkNextPg1.Size = new System.Drawing.Size(166, 17);
			this.lnkNextPg1.TabIndex = 4;
			this.lnkNextPg1.TabStop = true;
			this.lnkNextPg1.Text = "Proceed to the Next Step";
			this.lnkNextPg1.VisitedLinkColor = System.Drawing.Color.Navy;
			this.lnkNextPg1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNextPg1_LinkClicked);
			// 
			// cmdSelect
			// 
			this.cmdSelect.AccessibleName = "Select File to Open";
			this.cmdSelect.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmdSelect.Image = ((System.Drawing.Image)(resources.GetObject("cmdSelect.Image")));
			this.cmdSelect.Location = new System.Drawing.Point(400, 332);
			this.cmdSelect.Margin = new System.Windows.Forms.Padding(2);
			this.cmdSelect.Name = "cmdSelect";
			this.cmdSelect.Size = new System.Drawing.Size(22, 22);
			this.cmdSelect.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.cmdSelect.TabIndex = 5;
			this.cmdSelect.TabStop = false;
			this.cmdSelect.Click += new System.EventHandler(this.cmdSelect_Click);
			// 
			// txtSource
			// 
			this.txtSource.Location = new System.Drawing.Point(36, 331);
			this.txtSource.Margin = new System.Windows.Forms.Padding(2);
			this.txtSource.Name = "txtSource";
			this.txtSource.Size = new System.Drawing.Size(360, 23);
			this.txtSource.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(33, 313);
			this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(77, 17);
			this.label4.TabIndex = 3;
			this.label4.Text = "Select File:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.label3.Location = new System.Drawing.Point(19, 199);
			this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 17);
			this.label3.TabIndex = 2;
			this.label3.Text = "Step 1: ";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(9, 38);
			this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(417, 123);
			this.label2.TabIndex = 1;
			this.label2.Text = resources.GetString("label2.Text");
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.label1.Location = new System.Drawing.Point(9, 14);
			this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(143, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "XML/JSON Profiler";
			// 
			// PPage2
			// 
			this.PPage2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.PPage2.Controls.Add(this.ck_attributes);
			this.PPage2.Controls.Add(this.lbTop);
			this.PPage2.Controls.Add(this.ckTopLevel);
			this.PPage2.Controls.Add(this.lnkNextPg2);
			this.PPage2.Controls.Add(this.label7);
			this.PPage2.Controls.Add(this.PreviewTree);
			this.PPage2.Controls.Add(this.label6);
			this.PPage2.Controls.Add(this.label5);
			this.PPage2.Location = new System.Drawing.Point(1, 1);
			this.PPage2.Margin = new System.Windows.Forms.Padding(2);
			this.PPage2.Name = "PPage2";
			this.PPage2.Size = new System.Drawing.Size(517, 522);
			this.PPage2.TabIndex = 1;
			this.PPage2.Paint += new System.Windows.Forms.PaintEventHandler(this.PPage2_Paint);
			// 
			// ck_attributes
			// 
			this.ck_attributes.AutoSize = true;
			this.ck_attributes.Location = new System.Drawing.Point(33, 249);
			this.ck_attributes.Name = "ck_attributes";
			this.ck_attributes.Size = new System.Drawing.Size(123, 21);
			this.ck_attributes.TabIndex = 8;
			this.ck_attributes.Text = "Load Attributes";
			this.ck_attributes.UseVisualStyleBackColor = true;
			this.ck_attributes.CheckedChanged += new System.EventHandler(this.ck_attributes_CheckedChanged);
			this.ck_attributes.Click += new System.EventHandler(this.ck_attributes_Click);
			// 
			// lbTop
			// 
			this.lbTop.AutoSize = true;
			this.lbTop.Location = new System.Drawing.Point(33, 297);
			this.lbTop.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lbTop.Name = "lbTop";
			this.lbTop.Size = new System.Drawing.Size(131, 17);
			this.lbTop.TabIndex = 7;
			this.lbTop.Text = "Document Element:";
			// 
			// ckTopLevel
			// 
			this.ckTopLevel.AutoSize = true;
			this.ckTopLevel.Location = new System.Drawing.Point(33, 275);
			this.ckTopLevel.Margin = new System.Windows.Forms.Padding(2);
			this.ckTopLevel.Name = "ckTopLevel";
			this.ckTopLevel.Size = new System.Drawing.Size(199, 21);
			this.ckTopLevel.TabIndex = 6;
			this.ckTopLevel.Text = "Use the Document Element";
			this.ckTopLevel.UseVisualStyleBackColor = true;
			this.ckTopLevel.Click += new System.EventHandler(this.ckTopLevel_Click);
			// 
			// lnkNextPg2
			// 
			this.lnkNextPg2.ActiveLinkColor = System.Drawing.Color.Navy;
			this.lnkNextPg2.AutoSize = true;
			this.lnkNextPg2.LinkColor = System.Drawing.Color.Navy;
			this.lnkNextPg2.Location = new System.Drawing.Point(316, 289);
			this.lnkNextPg2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lnkNextPg2.Name = "lnkNextPg2";
			this.lnkNextPg2.Size = new System.Drawing.Size(166, 17);
			this.lnkNextPg2.TabIndex = 5;
			this.lnkNextPg2.TabStop = true;
			this.lnkNextPg2.Text = "Proceed to the Next Step";
			this.lnkNextPg2.VisitedLinkColor = System.Drawing.Color.Navy;
			this.lnkNextPg2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNextPg2_LinkClicked);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(84, 38);
			this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(170, 17);
			this.label7.TabIndex = 5;
			this.label7.Text = "Select the record element";
			// 
			// PreviewTree
			// 
			this.PreviewTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.PreviewTree.Location = new System.Drawing.Point(32, 65);
			this.PreviewTree.Margin = new System.Windows.Forms.Padding(2);
			this.PreviewTree.Name = "PreviewTree";
			this.PreviewTree.Size = new System.Drawing.Size(472, 175);
			this.PreviewTree.TabIndex = 4;
			this.PreviewTree.TabStop = false;
			this.PreviewTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.PreviewTree_AfterSelect);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.label6.Location = new System.Drawing.Point(19, 38);
			this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(65, 17);
			this.label6.TabIndex = 3;
			this.label6.Text = "Step 4: ";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.label5.Location = new System.Drawing.Point(10, 14);
			this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(143, 17);
			this.label5.TabIndex = 1;
			this.label5.Text = "XML/JSON Profiler";
			// 
			// PPage3
			// 
			this.PPage3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.PPage3.Controls.Add(this.label14);
			this.PPage3.Controls.Add(this.lnkNextP3);
			this.PPage3.Controls.Add(this.groupBox2);
			this.PPage3.Controls.Add(this.groupBox1);
			this.PPage3.Controls.Add(this.lstView);
			this.PPage3.Controls.Add(this.label9);
			this.PPage3.Controls.Add(this.label8);
			this.PPage3.Location = new System.Drawing.Point(1, 1);
			this.PPage3.Margin = new System.Windows.Forms.Padding(2);
			this.PPage3.Name = "PPage3";
			this.PPage3.Size = new System.Drawing.Size(519, 522);
			this.PPage3.TabIndex = 2;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(84, 38);
			this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(114, 17);
			this.label14.TabIndex = 29;
			this.label14.Text = "Define Mappings";
			// 
			// lnkNextP3
			// 
			this.lnkNextP3.ActiveLinkColor = System.Drawing.Color.Navy;
			this.lnkNextP3.AutoSize = true;
			this.lnkNextP3.LinkColor = System.Drawing.Color.Navy;
			this.lnkNextP3.Location = new System.Drawing.Point(287, 496);
			this.lnkNextP3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lnkNextP3.Name = "lnkNextP3";
			this.lnkNextP3.Size = new System.Drawing.Size(166, 17);
			this.lnkNextP3.TabIndex = 11;
			this.lnkNextP3.TabStop = true;
			this.lnkNextP3.Text = "Proceed to the Next Step";
			this.lnkNextP3.VisitedLinkColor = System.Drawing.Color.Navy;
			this.lnkNextP3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.pictDown);
			this.groupBox2.Controls.Add(this.pictUp);
			this.groupBox2.Controls.Add(this.ck_filing_characters);
			this.groupBox2.Controls.Add(this.ck_sort);
			this.groupBox2.Controls.Add(this.button2);
			this.groupBox2.Controls.Add(this.P3_lst_args);
			this.groupBox2.Location = new System.Drawing.Point(22, 291);
			this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox2.Size = new System.Drawing.Size(489, 190);
			this.groupBox2.TabIndex = 27;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Arguments";
			// 
			// pictDown
			// 
			this.pictDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictDown.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictDown.Image = ((System.Drawing.Image)(resources.GetObject("pictDown.Image")));
			this.pictDown.Location = new System.Drawing.Point(455, 69);
			this.pictDown.Margin = new System.Windows.Forms.Padding(2);
			this.pictDown.Name = "pictDown";
			this.pictDown.Size = new System.Drawing.Size(32, 32);
			this.pictDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictDown.TabIndex = 30;
			this.pictDown.TabStop = false;
			this.pictDown.Click += new System.EventHandler(this.pictDown_Click);
			// 
			// pictUp
			// 
			this.pictUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictUp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictUp.Image = ((System.Drawing.Image)(resources.GetObject("pictUp.Image")));
			this.pictUp.Location = new System.Drawing.Point(455, 29);
			this.pictUp.Margin = new System.Windows.Forms.Padding(2);
			this.pictUp.Name = "pictUp";
			this.pictUp.Size = new System.Drawing.Size(32, 32);
			this.pictUp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictUp.TabIndex = 29;
			this.pictUp.TabStop = false;
			this.pictUp.Click += new System.EventHandler(this.pictUp_Click);
			// 
			// ck_filing_characters
			// 
			this.ck_filing_characters.Checked = true;
			this.ck_filing_characters.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ck_filing_characters.Location = new System.Drawing.Point(9, 147);
			this.ck_filing_characters.Margin = new System.Windows.Forms.Padding(2);
			this.ck_filing_characters.Name = "ck_filing_characters";
			this.ck_filing_characters.Size = new System.Drawing.Size(276, 22);
			this.ck_filing_characters.TabIndex = 52;
			this.ck_filing_characters.TabStop = false;
			this.ck_filing_characters.Text = "Calculate common nonfiling data";
			// 
			// ck_sort
			// 
			this.ck_sort.Checked = true;
			this.ck_sort.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ck_sort.Location = new System.Drawing.Point(9, 125);
			this.ck_sort.Margin = new System.Windows.Forms.Padding(2);
			this.ck_sort.Name = "ck_sort";
			this.ck_sort.Size = new System.Drawing.Size(185, 22);
			this.ck_sort.TabIndex = 51;
			this.ck_sort.TabStop = false;
			this.ck_sort.Text = "Sort Fields";
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.Location = new System.Drawing.Point(343, 114);
			this.button2.Margin = new System.Windows.Forms.Padding(2);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(106, 30);
			this.button2.TabIndex = 53;
			this.button2.TabStop = false;
			this.button2.Text = "&Load Template";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// P3_lst_args
			// 
			this.P3_lst_args.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.P3_lst_args.ContextMenuStrip = this.contextMenuStrip1;
			this.P3_lst_args.ItemHeight = 17;
			this.P3_lst_args.Location = new System.Drawing.Point(9, 21);
			this.P3_lst_args.Margin = new System.Windows.Forms.Padding(2);
			this.P3_lst_args.Name = "P3_lst_args";
			this.P3_lst_args.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			this.P3_lst_args.Size = new System.Drawing.Size(442, 72);
			this.P3_lst_args.TabIndex = 22;
			this.P3_lst_args.TabStop = false;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripSeparator1,
            this.deleteItemsToolStripMenuItem,
            this.toolStripMenuItem1,
            this.joinItemsToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(144, 82);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(143, 22);
			this.toolStripMenuItem2.Text = "Edit Item";
			this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(140, 6);
			// 
			// deleteItemsToolStripMenuItem
			// 
			this.deleteItemsToolStripMenuItem.Name = "deleteItemsToolStripMenuItem";
			this.deleteItemsToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
			this.deleteItemsToolStripMenuItem.Text = "Delete Items";
			this.deleteItemsToolStripMenuItem.Click += new System.EventHandler(this.deleteItemsToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(140, 6);
			// 
			// joinItemsToolStripMenuItem
			// 
			this.joinItemsToolStripMenuItem.Name = "joinItemsToolStripMenuItem";
			this.joinItemsToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
			this.joinItemsToolStripMenuItem.Text = "Join Items";
			this.joinItemsToolStripMenuItem.Click += new System.EventHandler(this.joinItemsToolStripMenuItem_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.ckTrim);
			this.groupBox1.Controls.Add(this.P3_lst_fields);
			this.groupBox1.Controls.Add(this.ck_Repeatable);
			this.groupBox1.Controls.Add(this.P3_ck_constant);
			this.groupBox1.Controls.Add(this.P3_cmd_Apply);
			this.groupBox1.Controls.Add(this.P3_txt_punct);
			this.groupBox1.Controls.Add(this.P3_lb_punct);
			this.groupBox1.Controls.Add(this.P3_txt_indicators);
			this.groupBox1.Controls.Add(this.P3_lb_indicators);
			this.groupBox1.Controls.Add(this.P3_txt_mapto);
			this.groupBox1.Controls.Add(this.P3_mapto);
			this.groupBox1.Controls.Add(this.P3_lb_select);
			this.groupBox1.Location = new System.Drawing.Point(22, 136);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox1.Size = new System.Drawing.Size(489, 150);
			this.groupBox1.TabIndex = 26;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Settings";
			// 
			// ckTrim
			// 
			this.ckTrim.Location = new System.Drawing.Point(10, 123);
			this.ckTrim.Margin = new System.Windows.Forms.Padding(2);
			this.ckTrim.Name = "ckTrim";
			this.ckTrim.Size = new System.Drawing.Size(228, 22);
			this.ckTrim.TabIndex = 38;
			this.ckTrim.TabStop = false;
			this.ckTrim.Text = "Trim Existing Punctuation";
			this.ckTrim.Visible = false;
			// 
			// P3_lst_fields
			// 
			this.P3_lst_fields.FormattingEnabled = true;
			this.P3_lst_fields.Location = new System.Drawing.Point(10, 46);
			this.P3_lst_fields.Margin = new System.Windows.Forms.Padding(2);
			this.P3_lst_fields.MaxDropDownItems = 4;
			this.P3_lst_fields.Name = "P3_lst_fields";
			this.P3_lst_fields.Size = new System.Drawing.Size(108, 25);
			this.P3_lst_fields.TabIndex = 6;
			// 
			// ck_Repeatable
			// 
			this.ck_Repeatable.Location = new System.Drawing.Point(10, 101);
			this.ck_Repeatable.Margin = new System.Windows.Forms.Padding(2);
			this.ck_Repeatable.Name = "ck_Repeatable";
			this.ck_Repeatable.Size = new System.Drawing.Size(171, 22);
			this.ck_Repeatable.TabIndex = 36;
			this.ck_Repeatable.TabStop = false;
			this.ck_Repeatable.Text = "Repeatable Subfield";
			// 
			// P3_ck_constant
			// 
			this.P3_ck_constant.Location = new System.Drawing.Point(10, 79);
			this.P3_ck_constant.Margin = new System.Windows.Forms.Padding(2);
			this.P3_ck_constant.Name = "P3_ck_constant";
			this.P3_ck_constant.Size = new System.Drawing.Size(170, 24);
			this.P3_ck_constant.TabIndex = 35;
			this.P3_ck_constant.TabStop = false;
			this.P3_ck_constant.Text = "Constant Data";
			// 
			// P3_cmd_Apply
			// 
			this.P3_cmd_Apply.Location = new System.Drawing.Point(356, 108);
			this.P3_cmd_Apply.Margin = new System.Windows.Forms.Padding(2);
			this.P3_cmd_Apply.Name = "P3_cmd_Apply";
			this.P3_cmd_Apply.Size = new System.Drawing.Size(110, 30);
			this.P3_cmd_Apply.TabIndex = 10;
			this.P3_cmd_Apply.Text = "&Add Argument";
			this.P3_cmd_Apply.Click += new System.EventHandler(this.P3_cmd_Apply_Click);
			// 
			// P3_txt_punct
			// 
			this.P3_txt_punct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.P3_txt_punct.Location = new System.Drawing.Point(290, 46);
			this.P3_txt_punct.Margin = new System.Windows.Forms.Padding(2);
			this.P3_txt_punct.Name = "P3_txt_punct";
			this.P3_txt_punct.Size = new System.Drawing.Size(36, 23);
			this.P3_txt_punct.TabIndex = 9;
			// 
			// P3_lb_punct
			// 
			this.P3_lb_punct.AutoSize = true;
			this.P3_lb_punct.Location = new System.Drawing.Point(286, 26);
			this.P3_lb_punct.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.P3_lb_punct.Name = "P3_lb_punct";
			this.P3_lb_punct.Size = new System.Drawing.Size(128, 17);
			this.P3_lb_punct.TabIndex = 27;
			this.P3_lb_punct.Text = "Term. Punctuation:";
			// 
			// P3_txt_indicators
			// 
			this.P3_txt_indicators.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.P3_txt_indicators.Location = new System.Drawing.Point(233, 46);
			this.P3_txt_indicators.Margin = new System.Windows.Forms.Padding(2);
			this.P3_txt_indicators.Name = "P3_txt_indicators";
			this.P3_txt_indicators.Size = new System.Drawing.Size(36, 23);
			this.P3_txt_indicators.TabIndex = 8;
			this.P3_txt_indicators.Text = "\\\\";
			// 
			// P3_lb_indicators
			// 
			this.P3_lb_indicators.AutoSize = true;
			this.P3_lb_indicators.Location = new System.Drawing.Point(230, 26);
			this.P3_lb_indicators.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.P3_lb_indicators.Name = "P3_lb_indicators";
			this.P3_lb_indicators.Size = new System.Drawing.Size(35, 17);
			this.P3_lb_indicators.TabIndex = 25;
			this.P3_lb_indicators.Text = "Ind.:";
			// 
			// P3_txt_mapto
			// 
			this.P3_txt_mapto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.P3_txt_mapto.Location = new System.Drawing.Point(132, 46);
			this.P3_txt_mapto.Margin = new System.Windows.Forms.Padding(2);
			this.P3_txt_mapto.Name = "P3_txt_mapto";
			this.P3_txt_mapto.Size = new System.Drawing.Size(90, 23);
			this.P3_txt_mapto.TabIndex = 7;
			// 
			// P3_mapto
			// 
			this.P3_mapto.AutoSize = true;
			this.P3_mapto.Location = new System.Drawing.Point(128, 26);
			this.P3_mapto.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.P3_mapto.Name = "P3_mapto";
			this.P3_mapto.Size = new System.Drawing.Size(60, 17);
			this.P3_mapto.TabIndex = 23;
			this.P3_mapto.Text = "Map To:";
			// 
			// P3_lb_select
			// 
			this.P3_lb_select.AutoSize = true;
			this.P3_lb_select.Location = new System.Drawing.Point(10, 26);
			this.P3_lb_select.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.P3_lb_select.Name = "P3_lb_select";
			this.P3_lb_select.Size = new System.Drawing.Size(51, 17);
			this.P3_lb_select.TabIndex = 22;
			this.P3_lb_select.Text = "Select:";
			// 
			// lstView
			// 
			this.lstView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lstView.FullRowSelect = true;
			this.lstView.GridLines = true;
			this.lstView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstView.HideSelection = false;
			this.lstView.Location = new System.Drawing.Point(22, 58);
			this.lstView.Margin = new System.Windows.Forms.Padding(2);
			this.lstView.MultiSelect = false;
			this.lstView.Name = "lstView";
			this.lstView.Size = new System.Drawing.Size(490, 69);
			this.lstView.TabIndex = 4;
			this.lstView.TabStop = false;
			this.lstView.UseCompatibleStateImageBehavior = false;
			this.lstView.View = System.Windows.Forms.View.Details;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.label9.Location = new System.Drawing.Point(19, 38);
			this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(65, 17);
			this.label9.TabIndex = 3;
			this.label9.Text = "Step 5: ";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.label8.Location = new System.Drawing.Point(9, 14);
			this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(143, 17);
			this.label8.TabIndex = 1;
			this.label8.Text = "XML/JSON Profiler";
			// 
			// PPage4
			// 
			this.PPage4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.PPage4.Controls.Add(this.lb_filename);
			this.PPage4.Controls.Add(this.lnkClose);
			this.PPage4.Controls.Add(this.label11);
			this.PPage4.Controls.Add(this.label10);
			this.PPage4.Location = new System.Drawing.Point(1, 1);
			this.PPage4.Margin = new System.Windows.Forms.Padding(2);
			this.PPage4.Name = "PPage4";
			this.PPage4.Size = new System.Drawing.Size(512, 522);
			this.PPage4.TabIndex = 3;
			// 
			// lb_filename
			// 
			this.lb_filename.Location = new System.Drawing.Point(26, 110);
			this.lb_filename.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lb_filename.Name = "lb_filename";
			this.lb_filename.Size = new System.Drawing.Size(397, 67);
			this.lb_filename.TabIndex = 5;
			// 
			// lnkClose
			// 
			this.lnkClose.ActiveLinkColor = System.Drawing.Color.Navy;
			this.lnkClose.AutoSize = true;
			this.lnkClose.LinkColor = System.Drawing.Color.Navy;
			this.lnkClose.Location = new System.Drawing.Point(157, 197);
			this.lnkClose.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lnkClose.Name = "lnkClose";
			this.lnkClose.Size = new System.Drawing.Size(91, 17);
			this.lnkClose.TabIndex = 4;
			this.lnkClose.TabStop = true;
			this.lnkClose.Text = "Close Wizard";
			this.lnkClose.VisitedLinkColor = System.Drawing.Color.Navy;
			this.lnkClose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClose_LinkClicked);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(26, 38);
			this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(418, 53);
			this.label11.TabIndex = 3;
			this.label11.Text = "The transformation has been created and added to the XML Functions list.\r\n";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.label10.Location = new System.Drawing.Point(9, 14);
			this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(143, 17);
			this.label10.TabIndex = 2;
			this.label10.Text = "XML/JSON Profiler";
			// 
			// frmXMLProfilerWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(522, 525);
			this.Controls.Add(this.PPage3);
			this.Controls.Add(this.PPage2);
			this.Controls.Add(this.PPage1);
			this.Controls.Add(this.PPage4);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmXMLProfilerWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XML/JSON Profiler";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.PPage1.ResumeLayout(false);
			this.PPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmdSave)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmdSelect)).EndInit();
			this.PPage2.ResumeLayout(false);
			this.PPage2.PerformLayout();
			this.PPage3.ResumeLayout(false);
			this.PPage3.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictUp)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.PPage4.ResumeLayout(false);
			this.PPage4.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Lets the user pick the source file. Only the path is stored here; nothing is read until
		/// the Next link on page 1 runs Click_Page1.
		/// </summary>
		private void cmdSelect_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
            OpenFileDialog1.Filter = "XML Files (*.xml)|*.xml|JSON Files (*.json)|*.json|All Files (*.*)|*.*";
			OpenFileDialog1.FilterIndex = 0;
			if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
			{
				this.txtSource.Text = OpenFileDialog1.FileName;
			}
		}

        private void lnkNextPg1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Click_Page1();
        }

        /// <summary>
        /// Validates page 1, copies its values into the p* fields and loads the preview tree, then
        /// shows page 2. The name, source and save path are checked in that order, and the method
        /// returns at the first empty one. ck_attributes_CheckedChanged also calls it, with
        /// LoadAttributes set, to rebuild the tree with attribute nodes.
        /// </summary>
        private void Click_Page1(bool LoadAttributes = false)
        {
            if (this.txtName.Text.Trim().Length == 0)
            {
                MessageBox.Show("Function Name needs to be set.");
                this.txtName.Focus();
                return;
            }

            if (this.txtSource.Text.Trim().Length == 0)
            {
                MessageBox.Show("You need to select an XML file to profile.");
                this.txtSource.Focus();
                return;
            }

            if (this.txtSave.Text.Trim().Length == 0)
            {
                MessageBox.Show("Save file must be set.");
                return;
            }

            this.pFunctionAlias = this.txtName.Text;
            this.pXMLFile2Profile = this.txtSource.Text;
            this.pSaveNewProfile = this.txtSave.Text;


            // The three radio buttons are exclusive, so at most one of these assignments takes
            // effect. The designer checks rdMARC by default.
            if (this.rdMARC.Checked)
            {
                this.pFinalOutputFormat = 0;
            }

            if (this.rdMARCXML.Checked)
            {
                this.pFinalOutputFormat = 1;
            }

            if (this.rdOther.Checked)
            {
                this.pFinalOutputFormat = 2;
            }

            // Picks the loader by extension, ignoring case. ".xml" and ".mrcx" files load as XML,
            // ".json" files load as JSON, and any other extension also falls back to XML, without
            // the attribute flag.
            if (this.pXMLFile2Profile.ToLower().EndsWith(".xml") ||
                this.pXMLFile2Profile.ToLower().EndsWith(".mrcx"))
            {

                LoadXmlFile(this.pXMLFile2Profile, LoadAttributes);
                record_type = "xml";
            }
            else if (this.pXMLFile2Profile.ToLower().EndsWith(".json"))
            {
                LoadJsonFile(this.pXMLFile2Profile);
                record_type = "json";
            }
            else
            {
                LoadXmlFile(this.pXMLFile2Profile);
                record_type = "xml";
            }

            PPage2.BringToFront();
        }

        /// <summary>
        /// Turns a JSON object into a TreeNode with one child per property. Nested objects recurse
        /// and come back as child nodes. Each array property becomes a node whose children are its
        /// elements: object elements are labelled key[n], with n counting from 0, and nested-array
        /// elements become a key[n] node listing their values as text. Scalar values become a
        /// single leaf under the key, and an empty string shows as "N/A". The returned node's own
        /// Text ends up as the last key seen, so callers overwrite it.
        /// </summary>
        private TreeNode Json2Tree(Newtonsoft.Json.Linq.JObject obj)
        {

            //  This will be our return object
            TreeNode returnObject = new TreeNode();
            
            //  Parse out the object
            foreach (var _jsonToken in obj)
            {
                returnObject.Text = _jsonToken.Key.ToString();
                TreeNode newJSONNode = new TreeNode();
                newJSONNode.Text = _jsonToken.Key.ToString();
                if (_jsonToken.Value.Type.ToString() == "Object")
                {
                    //  Parse out the child object
                    var newObj = (Newtonsoft.Json.Linq.JObject)_jsonToken.Value;
                    // The recursive result replaces the empty node made above, and its label is
                    // reset to the property key.
                    newJSONNode = Json2Tree(newObj);
                    newJSONNode.Text = _jsonToken.Key.ToString();
                    returnObject.Nodes.Add(newJSONNode);
                }
                else if (_jsonToken.Value.Type.ToString() == "Array")
                {
                    // Only object and nested-array elements advance this counter. Scalar elements
                    // are added as plain text without an index label.
                    int json_array_level = -1;
                    int i = 0;
                    foreach (var _jsonArrayToken in _jsonToken.Value)
                    {
                        if (_jsonArrayToken.Type.ToString() == "Object")
                        {
                            TreeNode newJSONArrayNode = new TreeNode();
                            json_array_level = json_array_level + 1;

                            var newArrayObj = (Newtonsoft.Json.Linq.JObject)_jsonArrayToken;
                            newJSONArrayNode = Json2Tree(newArrayObj);
                            newJSONArrayNode.Text = _jsonToken.Key.ToString() + "[" + json_array_level.ToString() + "]";

                            newJSONNode.Nodes.Add(newJSONArrayNode);
                        }
                        else if (_jsonArrayToken.Type.ToString() == "Array")
                        {
                            json_array_level = json_array_level + 1;
                            TreeNode newJSONArrayNode = new TreeNode();

                            int k = 0;
                            foreach (var _subArrayToken in _jsonArrayToken)
                            {
                                newJSONArrayNode.Text = _jsonToken.Key.ToString() + "[" + json_array_level.ToString() + "]";
                                newJSONArrayNode.Nodes.Add(_subArrayToken.ToString());

                            }

                            newJSONNode.Nodes.Add(newJSONArrayNode);

                            if (k >= CONSTLIMIT)
                            {
                                break;
                            }

                            k++;
                        }
                        else
                        {
                            newJSONNode.Nodes.Add(_jsonArrayToken.ToString());
                        }

                        //  Wouldn't want to insanely try and load more than 5 nodes
                        if (i >= CONSTLIMIT)
                        {
                            break;
                        }
                        i++; 
                    }
                    returnObject.Nodes.Add(newJSONNode);
                }
                else
                {
                    //  Is a string
                    if (_jsonToken.Value.ToString() == "")
                    {
                        newJSONNode.Nodes.Add("N/A");
                    }
                    else
                    {
                        newJSONNode.Nodes.Add(_jsonToken.Value.ToString());
                    }
                    returnObject.Nodes.Add(newJSONNode);
                }
            }

            return returnObject;
        }

        /// <summary>
        /// Reads the whole JSON file, parses it as a single top-level object and adds its tree
        /// under the label "Root Object". A read or parse failure is reported through RaiseError,
        /// and the tree is left unchanged.
        /// </summary>
        private void LoadJsonFile(string pSaveNewProfile)
        {
            try
            {
                string jsonString = File.ReadAllText(pSaveNewProfile);
                Newtonsoft.Json.Linq.JObject _jobject = Newtonsoft.Json.Linq.JObject.Parse(jsonString);

                TreeNode _newNode = Json2Tree(_jobject);
                _newNode.Text = "Root Object";
                this.PreviewTree.Nodes.Add(_newNode);
                return;
            }
            catch (Exception e)
            {
                cglobal.mglobal.RaiseError("Error loading JSON file.\n\nException Error:\n" + e.ToString());
            }
            
        }

        /// <summary>
        /// Loads the XML with XmlResolver set to null, so external resources such as DTDs are not
        /// fetched. It then shows the document element's name on page 2 and adds the first direct
        /// children of the document element to the preview tree. A load failure shows a message box
        /// and returns before the tree is cleared.
        /// </summary>
        private void LoadXmlFile(string pSaveNewProfile, bool bLoadAttributes = false)
		{
			System.Xml.XmlDocument objXML = new System.Xml.XmlDocument();
			objXML.XmlResolver = null;
			try
			{
				objXML.Load(pSaveNewProfile);
			}
			catch (System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show("XML Loading Error.\n\nFull Exception:\n" + e.ToString());
				return;
			}

			try
			{
				int intCount = 0;
				this.PreviewTree.Nodes.Clear();
                document_node_name = objXML.DocumentElement.Name;
                lbTop.Text = "Document Element: " + document_node_name;
				foreach (System.Xml.XmlNode objNode in objXML.DocumentElement.ChildNodes)
				{
                    // Skips a child named "namespace" only when it has no child nodes and no
                    // non-empty name attribute. Every other child is added and counted.
                    if (objNode.Name != "namespace" || objNode.ChildNodes.Count != 0 || !string.IsNullOrEmpty(GetAttributeText(objNode, "name")))
                    {
                        this.AddNode(PreviewTree.Nodes, objNode, bLoadAttributes);

                        // The count is tested after the add, so with pRecordLimit at 5 the loop
                        // returns after the sixth child that passed the filter.
                        if (intCount >= pRecordLimit)
                        {
                            return;
                        }

                        intCount += 1;
                    }
				}
			}
			catch (System.Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message);
			}
		}

        /// <summary>
        /// Returns the value of the named attribute, or null when the node has no attribute
        /// collection or lacks that attribute. Text nodes have a null Attributes, which is why that
        /// case is checked first.
        /// </summary>
        private static string GetAttributeText(XmlNode inXmlNode, string name)
        {
            XmlAttribute objAttribute = inXmlNode.Attributes == null ? null : inXmlNode.Attributes[name];

            return objAttribute == null ? null : objAttribute.Value;
        }

        /// <summary>
        /// Mirrors an XML node into the tree. A node with children gets a branch labelled with its
        /// name and recurses into each child. A node without children becomes a leaf labelled with
        /// its name attribute, or else its trimmed OuterXml. For a text node that is the text
        /// itself; for an empty element it is markup such as &lt;x/&gt;.
        /// </summary>
        private void AddNode(TreeNodeCollection nodes, System.Xml.XmlNode inXmlNode, bool bLoadAttributes = false)
        {
            if (inXmlNode.HasChildNodes)
            {
                // Attribute nodes are added only when the caller asks for them. Each non-empty
                // attribute becomes a name node with its value as a single child, placed before
                // the element's own child nodes.
                if (inXmlNode.Attributes.Count > 0)
                {
                    if (bLoadAttributes)
                    {
                        TreeNode tNode = null;
                        var text = "";
                        text = inXmlNode.Name;
                        tNode = nodes.Add(text);

                        foreach (XmlAttribute attr in inXmlNode.Attributes)
                        {
                            text = GetAttributeText(inXmlNode, attr.Name);
                            if (!string.IsNullOrEmpty(text))
                            {
                                tNode.Nodes.Add(attr.Name).Nodes.Add(text);
                            }
                        }

                        XmlNodeList _childNodes = inXmlNode.ChildNodes;
                        for (int i = 0; i <= _childNodes.Count - 1; i++)
                        {
                            XmlNode _childNode = inXmlNode.ChildNodes[i];
                            AddNode(tNode.Nodes, _childNode, bLoadAttributes);
                        }
                        return;
                    }
                }

                var name = "";
                name = inXmlNode.Name;
                TreeNode tNode1 = nodes.Add(name);

                XmlNodeList childNodes = inXmlNode.ChildNodes;
                for (int i = 0; i <= childNodes.Count - 1; i++)
                {
                    XmlNode childNode = inXmlNode.ChildNodes[i];
                    AddNode(tNode1.Nodes, childNode, bLoadAttributes);
                }
            }
            else
            {
                var text = GetAttributeText(inXmlNode, "name");

                if (string.IsNullOrEmpty(text))
                {
                    text = inXmlNode.OuterXml.Trim();
                }

                nodes.Add(text);
            }
        }

		#region Borrowed Controls
		private void label15_Click(object sender, System.EventArgs e)
		{
		
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Handler for the cmdSave picture box. It asks where to save the .xprofile file, with an
		/// overwrite prompt, and puts the chosen path in txtSave.
		/// </summary>
		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.SaveFileDialog SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			SaveFileDialog1.Filter = "MarcEdit Profiler File (*.xprofile)|*.xprofile|All Files (*.*)|*.*";
			SaveFileDialog1.FilterIndex = 0;
			SaveFileDialog1.OverwritePrompt = true;
			if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				txtSave.Text = SaveFileDialog1.FileName;
			}
		}
		#endregion

        /// <summary>
        /// Enables the page-2 Next link only while a tree node is selected.
        /// </summary>
        private void PreviewTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (PreviewTree.SelectedNode != null)
            {
                lnkNextPg2.Enabled = true;
            }
            else
            {
                lnkNextPg2.Enabled = false;
            }
        }

		private void Form1_Load(object sender, System.EventArgs e)
		{
			cglobal.mglobal.SizeLabels(this , false);
			PPage1.BringToFront();
		}

        /// <summary>
        /// Works out the record node, asks the preview parser for sample lines, and builds the
        /// page-3 grid and field list from them. With "Use the Document Element" checked, an XML
        /// source uses the document element's name. A JSON source sends an empty node name and
        /// leaves pRecordNode2Parse as it was. Otherwise the selected tree node's text is used, and
        /// with no selection the method stops.
        /// </summary>
        private void lnkNextPg2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string node_text = "";
            //Ok, here we want to grab the selected node on Preview Tree, trim all the black
            //Add field values, and then parse...
            if(ckTopLevel.Checked)
            {
                if (record_type == "xml")
                {
                    node_text = document_node_name;
                    pRecordNode2Parse = document_node_name;
                } else
                {
                    node_text = "";
                } 
            } else if (PreviewTree.SelectedNode != null)
            {
                node_text = PreviewTree.SelectedNode.Text;
                pRecordNode2Parse = node_text;
            } else
            {
                MessageBox.Show("You must select the record node.");
                return;
            }
            
            meparsemarkup.delimitedText objDelimited = new meparsemarkup.delimitedText();
            string[] strLine;

            if (record_type == "xml")
            {
                strLine = objDelimited.parseXMLAsDelimitedPreview(pXMLFile2Profile, node_text , 3 , false, false );
            } else if(record_type == "json")
            {
                // Tree labels for JSON array objects carry an index, so "items[0]" is reduced to
                // "items" before it is parsed and stored as the record node.
                if (System.Text.RegularExpressions.Regex.IsMatch(node_text, @"\[\d*\]"))
                {
                    node_text = System.Text.RegularExpressions.Regex.Replace(node_text, @"\[\d*\]", "").TrimEnd();
                    pRecordNode2Parse = node_text;
                }
                
                
                strLine = objDelimited.parseJsonAsDelimitedPreview(pXMLFile2Profile, node_text, 3);
            } else
            {
                strLine = objDelimited.parseXMLAsDelimitedPreview(pXMLFile2Profile, node_text, 3, false, false);
            }

            string hdrLine = "";
            int i = 1;
            if (strLine.Length > 1)
            {
                hdrLine = strLine[0];
            }
            string[] arrHeader = hdrLine.Split("\t".ToCharArray());
            int x = 0;
            foreach (string arr in arrHeader)
            {
                lstView.Columns.Add(arr);
                // Items are labelled like "Field: 0:title". Their combo index equals the column
                // position, and BuildArgument stores that index as lng_Tab.
                P3_lst_fields.Items.Add("Field: " + x.ToString() + ":" + arr);
                x++;
            }
                       
            P3_lst_fields.DropDownWidth = AutoDropDownWidth(P3_lst_fields);
            // Starts at 1 to skip the header. Empty lines are skipped, the first tab-separated
            // value becomes the row text and the rest become subitems.
            for (i = i; i < strLine.Length; i++)
            {
                if (!string.IsNullOrEmpty(strLine[i]))
                {
                    ListViewItem objLV = new ListViewItem();
                    string[] arrItems = strLine[i].Split("\t".ToCharArray());
                    for (int j = 0; j < arrItems.Length; j++)
                    {
                        if (j == 0)
                        {
                            objLV.Text = arrItems[0];
                        }
                        else
                        {
                            objLV.SubItems.Add(arrItems[j]);
                        }
                    }
                    lstView.Items.Add(objLV);
                }
            }
            PPage3.BringToFront();
        }

        private void P3_cmd_Apply_Click(object sender, System.EventArgs e)
        {
            BuildArgument(false);
        }

        /// <summary>
        /// Returns the drop-down width needed for the widest item text, plus the scrollbar width
        /// when there are more items than MaxDropDownItems, which the designer sets to 4. For
        /// example, five items with a widest measure of 180 px give 180 plus the system scrollbar
        /// width. As a side effect, ItemHeight is set to the tallest measured text height (at least
        /// 20) multiplied by MaxDropDownItems.
        /// </summary>
        private int AutoDropDownWidth(ComboBox myCombo){
            //Provide the combo box with a suitable width
            int intWidth = 1;
            int intHeight = 20;
            int intMeasure = 1;

            //Store any vertical scrollbar width if it exists 
            //taking autosize into consideration
            int intScroll = (myCombo.Items.Count > myCombo.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;


            foreach (string myStr in myCombo.Items)
            {    //Iterate through all item strings
                //See if this item narrower than current item exists
                intMeasure = TextRenderer.MeasureText(myStr, myCombo.Font).Width;
                if (intMeasure > intWidth)
                {
                    intWidth = intMeasure;
                }

                intMeasure =  TextRenderer.MeasureText(myStr, myCombo.Font).Height;
                if (intMeasure > intHeight)
                {
                    intHeight = intMeasure;
                }
            }
            myCombo.ItemHeight = intHeight * (myCombo.MaxDropDownItems);
            return intWidth + intScroll;      
        }

        /// <summary>
        /// Checks the settings on page 3 and turns them into a T_Fields argument, either appended
        /// or written over the entry at internal_pointer. The input controls are then reset for the
        /// next entry. gSuppress only sets the starting value of the local flag that silences the
        /// field/subfield prompt below.
        /// </summary>
        private void BuildArgument(bool gSuppress)
        {
            bool suppress = gSuppress;
            int i = 0;
            string tag = "";
            string subfields = "", indicators = "", punct = "";

            meparsemarkup.delimitedText.T_Fields objT = new meparsemarkup.delimitedText.T_Fields();

            //Lets test to make sure that there is data in the tag, indicators, and field location
            if (P3_lst_fields.SelectedIndex < 0)
            {
                // A constant needs no source column, so it gets an index of the item count plus
                // 100. This is always beyond any real column; with 4 columns it is 104.
                if (P3_ck_constant.Checked == true)
                {
                    i = P3_lst_fields.Items.Count + 100;
                }
                else
                {
                    MessageBox.Show("Field cannot be left undefined.");
                    return;
                }
            }
            else
            {
                i = P3_lst_fields.SelectedIndex;
            }

            if (P3_txt_mapto.Text.Trim().Length == 0)
            {
                MessageBox.Show("Map to field cannot be left undefined.");
                return;
            }
            
            // Splits the mapping at the first "$". For example, "245$a" gives tag "245" and
            // subfields "a", while "008" gives tag "008" with no subfields. Asterisks from joins
            // are removed from the tag only, and the stored str_MARC_Field keeps the full text.
            if (P3_txt_mapto.Text.IndexOf("$") > -1)
            {
                //We want to determine if the field is below 010 or above (determines indicators)
                tag = P3_txt_mapto.Text.Substring(0, P3_txt_mapto.Text.IndexOf("$"));
                tag = tag.Replace("*", ""); //If there are joins used...
                subfields = P3_txt_mapto.Text.Substring(tag.Length + 1);
            }
            else
            {
                tag = P3_txt_mapto.Text;
                tag = tag.Replace("*", ""); //If there are joins used...
                subfields = "";
            }
            
            string test_str = P3_txt_mapto.Text;

            // Numeric tags of 10 or more must name a subfield and always get two indicator
            // characters: "1" is padded to "1\\" and an empty box to "\\\\". Tags below 10, and
            // LDR, get no indicators.
            if (meparsemarkup.helpers.IsNumeric(tag))
            {
                if (Convert.ToInt32(tag) >= 10)
                {
                    if (subfields.Length == 0)
                    {
                        MessageBox.Show("MARC fields greater than 10 must define a subfield code.");
                        return;
                    }

                    indicators = P3_txt_indicators.Text;
                    indicators = indicators.PadRight(2, '\\');
                }
                else
                {
                    indicators = "";
                }
            }
            else if (tag.ToUpper() == "LDR")
            {
                indicators = "";
            }
            else
            {
                // A non-numeric tag longer than three characters triggers the prompt. OK returns
                // so the mapping can be corrected; Cancel keeps the mapping as entered for the
                // rest of this call.
                if ((tag.Length > 3) && (suppress == false))
                {
                    if (MessageBox.Show("Field/Subfield combinations must be defined at: 245$a\nIt appears that your intention is to create such a pair.  If that's the case,please click OK, and update the mapping.  If your data is not a field/subfield pair, click cancel to ignore this, as well as future messages.", "Mapping Error", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        return;
                    }
                    else
                    {
                        suppress = true;
                    }
                }

            }

            punct = P3_txt_punct.Text;
            objT.lng_Tab = i;
            objT.str_MARC_Field = test_str;
            objT.str_Indicators = indicators;
            objT.str_Punc = punct;

            if (P3_ck_constant.Checked)
            {
                objT.lng_Constant = 1;
            }
            else
            {
                objT.lng_Constant = 0;
            }

            if (ck_Repeatable.Checked)
            {
                objT.lng_Repeatable = 1;
            }
            else
            {
                objT.lng_Repeatable = 0;
            }

            // Editing replaces both the stored argument and its list text at the same index, which
            // keeps arr_args and P3_lst_args aligned.
            if (internal_pointer > -1)
            {
                arr_args[internal_pointer] = objT;
                // The list text is the column index, the mapping and the constant flag, separated
                // by two spaces. joinItemsToolStripMenuItem_Click depends on that first double
                // space.
                P3_lst_args.Items[internal_pointer] = (objT.lng_Tab + "  " + objT.str_MARC_Field + "  " + objT.lng_Constant);
            }
            else
            {
                arr_args.Add(objT);
                P3_lst_args.Items.Add(objT.lng_Tab + "  " + objT.str_MARC_Field + "  " + objT.lng_Constant);
            }

            P3_txt_mapto.Text = "";
            P3_txt_indicators.Text = "\\\\";
            P3_txt_punct.Text = "";
            P3_lst_fields.SelectedIndex = -1;
            P3_ck_constant.Checked = false;
            ck_Repeatable.Checked = false;
            internal_pointer = -1;
        }

		/// <summary>
		/// Moves the selected argument up one place by swapping it in both the list box and
		/// arr_args, then keeps it selected. The first item cannot move up. With several items
		/// selected, SelectedIndex gives the first one.
		/// </summary>
		private void pictUp_Click(object sender, System.EventArgs e)
		{
            if (P3_lst_args.SelectedIndex > -1) //If an item is selected
            {
                string tmp = "";
                int index = P3_lst_args.SelectedIndex;
                if (index > -1)
                {
                    if (index > 0)
                    {
                        tmp = P3_lst_args.Items[index].ToString();
                        P3_lst_args.Items.RemoveAt(index);
                        P3_lst_args.Items.Insert(index - 1, tmp);
                        object tmpArg = arr_args[index];
                        arr_args.RemoveAt(index);
                        arr_args.Insert(index - 1, tmpArg);
                        P3_lst_args.SelectedIndex = index - 1;
                        return;
                    }
                    else
                    {
                        MessageBox.Show("Item cannot be raised higher.");
                        return;
                    }
                }
            }
            else
            {
                MessageBox.Show("You must select an argument to move.");
                return;
            }
		}

		/// <summary>
		/// Moves the selected argument down one place in both the list box and arr_args. The last
		/// item cannot move down.
		/// </summary>
		private void pictDown_Click(object sender, System.EventArgs e)
		{
            if (P3_lst_args.SelectedIndex > -1)
            {
                //Get the selected items index...-1 is our test for "empty selection
                string tmp = "";
                int index = P3_lst_args.SelectedIndex;
                if (index > -1)
                {
                    if (index != (P3_lst_args.Items.Count - 1))
                    {
                        tmp = P3_lst_args.Items[index].ToString();
                        P3_lst_args.Items.RemoveAt(index);
                        P3_lst_args.Items.Insert(index + 1, tmp);
                        object tmpArg = arr_args[index];
                        arr_args.RemoveAt(index);
                        arr_args.Insert(index + 1, tmpArg);
                        P3_lst_args.SelectedIndex = index + 1;
                        return;
                    }
                    else
                    {
                        MessageBox.Show("Item cannot be moved lower");
                        return;
                    }
                }
            }
            else
            {
                MessageBox.Show("You must select an argument to move.");
                return;
            }
		}

 		/// <summary>
 		/// Writes the profile with UTF-8 and no BOM. The option lines #SORT, #CALC_NONFILING and
 		/// #ATTRIBUTE come first, then #RECORD_NODE, then one line per argument in list order. Each
 		/// argument line has six fields separated by 0x1E: column index, indicators, mapping,
 		/// punctuation, constant flag, repeatable flag. After that, the function list is backed up
 		/// and a registration line is appended to it.
 		/// </summary>
 		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			meparsemarkup.delimitedText.T_Fields objT = new meparsemarkup.delimitedText.T_Fields();
			string str2Write;
			StreamWriter fOut; 
			fOut = new StreamWriter(pSaveNewProfile, false, new System.Text.UTF8Encoding(false));
			string strArg;

			if (this.ck_sort.Checked)
			{
				fOut.WriteLine("#SORT");
			}

			if (this.ck_filing_characters.Checked)
			{
				fOut.WriteLine("#CALC_NONFILING");
			}

			if (this.ck_attributes.Checked)
			{
				fOut.WriteLine("#ATTRIBUTE");
			}

			fOut.WriteLine("#RECORD_NODE=" + pRecordNode2Parse);
			for (int i = 0; i < arr_args.Count ; i++)
			{
				objT = (meparsemarkup.delimitedText.T_Fields)arr_args[i];
				strArg = objT.lng_Tab + "\x001E";
				strArg = strArg + objT.str_Indicators + "\x001E";
				strArg = strArg + objT.str_MARC_Field + "\x001E";
				strArg = strArg + objT.str_Punc + "\x001E";
				strArg = strArg + objT.lng_Constant + "\x001E";
				strArg += objT.lng_Repeatable;
				fOut.WriteLine(strArg);
				// Processes pending UI messages between lines so the form stays responsive during
				// a long write.
				Application.DoEvents();
			}
			
			fOut.Close();

            str2Write = "";
            // Reads the function-list file name from the settings (default "function_list.dat")
            // and resolves it under the config data path. A .bak copy is made first so a failed
            // append can be rolled back.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "configs", "xml_function_list", "function_list.dat", ref str2Write);
            str2Write = cglobal.mglobal.ConfigDataPath() + str2Write;
			string strBacklist = str2Write + ".bak";
			File.Copy(str2Write, strBacklist, true);

			try
			{
                // Registration line: alias, profile path, the literal 2 and the output format,
                // separated by tabs. For example "MyFunc\tC:\p.xprofile\t2\t1" for a MARCXML
                // output.
                string strRecord = this.pFunctionAlias + "\t" + this.pSaveNewProfile + "\t2\t" + this.pFinalOutputFormat.ToString();
                
				fOut = new StreamWriter(str2Write, true, new System.Text.UTF8Encoding(false));
				fOut.WriteLine(strRecord);
				fOut.Close();
				this.lb_filename.Text = "Congratulations, your profile has registered with MarcEdit and saved to: " + this.pSaveNewProfile;
			}
			catch
			{
				// Restores the list from the backup taken above and reports the error. The wizard
				// still moves to the last page.
				File.Copy(strBacklist, str2Write, true);
				cglobal.mglobal.RaiseError("An error occurred while resaving the list.  Last change was not made.");
			}
			this.PPage4.BringToFront();
		}

		private void lnkClose_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.Close();
		}

	private void PPage1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
	{
	
	}

	private void rdMARCXML_CheckedChanged(object sender, System.EventArgs e)
	{
	
	}

	private void rdMARC_CheckedChanged(object sender, System.EventArgs e)
	{
	
	}

	/// <summary>
	/// Loads the first selected argument back into the settings controls and sets internal_pointer,
	/// so the next Add Argument replaces it. A constant's out-of-range column index leaves the
	/// field combo unselected. The list selection is then cleared.
	/// </summary>
	private void toolStripMenuItem2_Click(object sender, System.EventArgs e)
	{
        if (P3_lst_args.SelectedIndex > -1)
        {
            //user wants to edit an item;
            this.internal_pointer = P3_lst_args.SelectedIndex;
            meparsemarkup.delimitedText.T_Fields objT = (meparsemarkup.delimitedText.T_Fields)arr_args[P3_lst_args.SelectedIndex];

            this.P3_lst_fields.SelectedIndex = objT.lng_Tab < this.P3_lst_fields.Items.Count ? objT.lng_Tab : -1;
            this.P3_txt_mapto.Text = objT.str_MARC_Field;
            this.P3_txt_indicators.Text = objT.str_Indicators;
            this.P3_txt_punct.Text = objT.str_Punc;
            this.ck_Repeatable.Checked = Convert.ToBoolean(objT.lng_Repeatable);
            this.P3_ck_constant.Checked = Convert.ToBoolean(objT.lng_Constant);
            P3_lst_args.SelectedIndex = -1;
        }
	}

	/// <summary>
	/// Removes every selected argument from both collections. It goes from the highest index down
	/// so the lower indices stay valid; with items 1 and 3 selected, 3 is removed before 1.
	/// </summary>
	private void deleteItemsToolStripMenuItem_Click(object sender, System.EventArgs e)
	{
        //Get selected item
        ArrayList arrIndices = new ArrayList(P3_lst_args.SelectedIndices);
        for (int i = arrIndices.Count - 1; i >= 0; i--)
        {
            //delete the current selection
            this.P3_lst_args.Items.RemoveAt((int)arrIndices[i]);
            this.arr_args.RemoveAt((int)arrIndices[i]);
        }
	}

	/// <summary>
	/// Marks the selected arguments as one join group by prefixing their mappings with join_level
	/// asterisks. PadRight on "*" gives a string of exactly join_level characters, so the first
	/// join adds "*" and the second "**". The list text gets the same prefix after its first double
	/// space, turning "0  245$a  0" into "0  *245$a  0".
	/// </summary>
	private void joinItemsToolStripMenuItem_Click(object sender, System.EventArgs e)
	{
        join_level++;
        ArrayList arrIndices = new ArrayList(P3_lst_args.SelectedIndices);
        for (int i = 0; i < arrIndices.Count; i++)
        {
            meparsemarkup.delimitedText.T_Fields objT = (meparsemarkup.delimitedText.T_Fields)arr_args[((int)arrIndices[i])];
            objT.str_MARC_Field = "*".PadRight(this.join_level, '*') + objT.str_MARC_Field;
            arr_args[((int)arrIndices[i])] = objT;

            string val = P3_lst_args.Items[((int)arrIndices[i])].ToString();
            val = val.Insert((val.IndexOf("  ") + 2), "*".PadRight(this.join_level, '*'));

            this.P3_lst_args.Items.RemoveAt((int)arrIndices[i]);
            this.P3_lst_args.Items.Insert((int)arrIndices[i], val);
        }
	}

	private void PPage2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
	{

	}

    /// <summary>
    /// Using the document element makes a tree selection unneeded, so the tree is disabled and Next
    /// is enabled. Unchecking reverses this and leaves Next disabled until a node is selected
    /// again.
    /// </summary>
    private void ckTopLevel_Click(object sender, EventArgs e)
    {
        if (ckTopLevel.Checked)
        {
            lnkNextPg2.Enabled = true;
            PreviewTree.Enabled = false;
        }
        else
        {
            lnkNextPg2.Enabled = false;
            PreviewTree.Enabled = true;
        }
    }

	/// <summary>
	/// Clears all current arguments, then asks for a profile to load. A result of "untitled" is
	/// treated as cancelled, and any empty result leaves the list empty.
	/// </summary>
	private void button2_Click(object sender, System.EventArgs e)
	{
		string str_Path = ""; 
		string strFilter;
		string str_OpenFile;

		cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath() , "settings" , "open" , Application.StartupPath, ref str_Path); 
		this.arr_args.Clear();
		this.P3_lst_args.Items.Clear();
		strFilter = "XML/JSON Profiles (*.xprofile)|*.xprofile|All Files (*.*)|*.*";
		str_OpenFile = cglobal.mglobal.OpenFile(str_Path , strFilter , "xprofile" , cglobal.cxmlini.LoadDictionary(cglobal.objDoc , "global" , "tooltip/open" , "Open File"));

		if (str_OpenFile.Trim().ToLower() == "untitled")
		{
			str_OpenFile = "";
		}

        if (str_OpenFile.Trim().Length > 0)
        {
            LoadTemplate(str_OpenFile);
        }
	}

    /// <summary>
    /// Reads a saved profile back into arr_args and the list box, appending after any arguments
    /// already there. The #RECORD_NODE, #CALC_NONFILING and #SORT lines and "***Repeatable" set
    /// their options. Other lines starting with "#" are skipped, and so are blank lines.
    /// </summary>
    internal void LoadTemplate(string str_OpenFile)
    {
        int i = 0;
        string strLine;

        StreamReader fInRead;
        FileStream fInStream;
        string[] strArr;
        fInStream = new FileStream(str_OpenFile, FileMode.Open, FileAccess.Read);
        fInRead = new StreamReader(fInStream, System.Text.Encoding.GetEncoding(1252));

        meparsemarkup.delimitedText.T_Fields objT = new meparsemarkup.delimitedText.T_Fields();

        while (fInRead.Peek() > -1)
        {
            strLine = fInRead.ReadLine();

            if (strLine.Trim().Length > 0)
            {
                //Ok, we have data..we want to grab it...

                if (strLine == "***Repeatable")
                {
                    ck_Repeatable.Checked = true;
                }
                else if (strLine.StartsWith("#RECORD_NODE"))
                {
                    pRecordNode2Parse = strLine.Substring("#RECORD_NODE=".Length).TrimEnd();
                }
                else if (strLine.StartsWith("#CALC_NONFILING"))
                {
                    ck_filing_characters.Checked = true;
                }
                else if (strLine.StartsWith("#SORT"))
                {
                    ck_sort.Checked = true;
                }
                else if (!strLine.StartsWith("#"))
                {
                    //Ok, due to hexidecimals, it is possible for spaces to not exist...therefore, 
                    // to preserve both tabs and spaces we need to first test for the character, then for 
                    // tab

                    if (strLine.IndexOf('\x001E') > -1)
                    {
                        strArr = strLine.Split('\x001E'.ToString().ToCharArray());
                    }
                    else if (strLine.IndexOf('\t') > -1)
                    {
                        strArr = strLine.Split('\t');
                    }
                    else
                    {
                        strArr = strLine.Split('\x001E'.ToString().ToCharArray());
                    }

                    objT.lng_Tab = Convert.ToInt32(strArr[0]);
                    objT.str_Indicators = strArr[1];
                    objT.str_MARC_Field = strArr[2];
                    objT.str_Punc = strArr[3];
                    if (strArr.Length > 4)
                    {
                        objT.lng_Constant = Convert.ToInt32(strArr[4]);
                    } else
                    {
                        objT.lng_Constant = 0;
                    }

                    if (strArr.Length > 5)
                    {
                        objT.lng_Repeatable = Convert.ToInt32(strArr[5]);
                    }
                    else
                    {
                        objT.lng_Repeatable = 0;
                    }
                              
                    this.arr_args.Add(objT);
                    P3_lst_args.Items.Add(objT.lng_Tab + "  " + objT.str_MARC_Field + "  " + objT.lng_Constant);
                }
                i++;
                Application.DoEvents();
            }

        }

        fInRead.Close();
        fInStream.Close();
    }

    /// <summary>
    /// Toggling attribute loading reruns the whole page-1 step with the new flag. This rebuilds the
    /// preview tree (LoadXmlFile clears it first) and brings page 2 to the front again.
    /// </summary>
    private void ck_attributes_CheckedChanged(object sender, EventArgs e)
    {
        if (ck_attributes.Checked)
        {
            Click_Page1(LoadAttributes:true);
        } else
        {
            Click_Page1(false);
        }
    }

    private void ck_attributes_Click(object sender, EventArgs e)
    {

    }
}
}
