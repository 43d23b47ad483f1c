/*
 * Deduplicates MARC records through a two-panel dialog. PStart collects one or more source files
 * and an output path, and btnNext only brings PDup forward when both are filled in. cmdOK_Click
 * gathers the sources into one temporary file, converts the "keep" choice into the form the dedup
 * engine takes, calls DedupRecords, and writes the result either to the chosen output file or back
 * into the calling editor. When the last record of each set is to be kept, the records are
 * reversed before and after deduplication. Progress is shown in a frmStatus window that
 * objE_UpdateStatus updates through pobjStatus and precord_count.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using mengine60;
using meedit60;


namespace MarcEdit
{

	public class frmDedup : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		internal System.Windows.Forms.Panel PDup;
		private System.Windows.Forms.PictureBox cmd_save;
		private System.Windows.Forms.TextBox txt_Save;
		private System.Windows.Forms.CheckBox ck_save;
		private System.Windows.Forms.RadioButton ck_unique;
		private System.Windows.Forms.RadioButton ck_remove;
		private System.Windows.Forms.Label lbOptions;
		private System.Windows.Forms.TextBox txt_dedup;
		private System.Windows.Forms.ListBox lst_dedup;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtField;
		private System.Windows.Forms.ListBox lst_control;
		private System.Windows.Forms.Label lb_Control;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Button cmdOK;
		internal System.Windows.Forms.Panel PStart;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox pic_file_save;
		private System.Windows.Forms.TextBox txt_dup_save;
		private System.Windows.Forms.PictureBox pic_files;
		private System.Windows.Forms.ComboBox cmb_files;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox ck_UseFuzzyMatch;
		private System.Windows.Forms.ComboBox cmbConfidence;
		private System.Windows.Forms.Label label5;

		#region " Windows Form Designer generated code "

		/// <summary>
		/// Stores the calling editor, which cmdOK_Click reads only when the source file list is
		/// empty.
		/// </summary>
		public frmDedup(meEditor frm)
		{
			//
			// Required for Windows Form Designer support
			//
			pCaller = frm;
			InitializeComponent();
		}

		/// <summary>
		/// pCaller stays null here.
		/// </summary>
		public frmDedup()
		{
			//
			// Required for Windows Form Designer support
			//
			this.pCaller = null;
			InitializeComponent();
		}
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDedup));
			this.PDup = new System.Windows.Forms.Panel();
			this.cmbConfidence = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.ck_UseFuzzyMatch = new System.Windows.Forms.CheckBox();
			this.cmd_save = new System.Windows.Forms.PictureBox();
			this.txt_Save = new System.Windows.Forms.TextBox();
			this.ck_save = new System.Windows.Forms.CheckBox();
			this.ck_unique = new System.Windows.Forms.RadioButton();
			this.ck_remove = new System.Windows.Forms.RadioButton();
			this.lbOptions = new System.Windows.Forms.Label();
			this.txt_dedup = new System.Windows.Forms.TextBox();
			this.lst_dedup = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtField = new System.Windows.Forms.TextBox();
			this.lst_control = new System.Windows.Forms.ListBox();
			this.lb_Control = new System.Windows.Forms.Label();
			this.cmdClose = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.PStart = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.pic_file_save = new System.Windows.Forms.PictureBox();
			this.txt_dup_save = new System.Windows.Forms.TextBox();
			this.pic_files = new System.Windows.Forms.PictureBox();
			this.cmb_files = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.PDup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmd_save)).BeginInit();
			this.PStart.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pic_file_save)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_files)).BeginInit();
			this.SuspendLayout();
			//
			// PDup
			//
			this.PDup.BackColor = System.Drawing.Color.White;
			this.PDup.Controls.Add(this.cmbConfidence);
			this.PDup.Controls.Add(this.label5);
			this.PDup.Controls.Add(this.ck_UseFuzzyMatch);
			this.PDup.Controls.Add(this.cmd_save);
			this.PDup.Controls.Add(this.txt_Save);
			this.PDup.Controls.Add(this.ck_save);
			this.PDup.Controls.Add(this.ck_unique);
			this.PDup.Controls.Add(this.ck_remove);
			this.PDup.Controls.Add(this.lbOptions);
			this.PDup.Controls.Add(this.txt_dedup);
			this.PDup.Controls.Add(this.lst_dedup);
			this.PDup.Controls.Add(this.label1);
			this.PDup.Controls.Add(this.txtField);
			this.PDup.Controls.Add(this.lst_control);
			this.PDup.Controls.Add(this.lb_Control);
			this.PDup.Controls.Add(this.cmdClose);
			this.PDup.Controls.Add(this.cmdOK);
			this.PDup.Location = new System.Drawing.Point(0, 4);
			this.PDup.Margin = new System.Windows.Forms.Padding(4);
			this.PDup.Name = "PDup";
			this.PDup.Size = new System.Drawing.Size(496, 494);
			this.PDup.TabIndex = 0;
			this.PDup.Paint += new System.Windows.Forms.PaintEventHandler(this.PDup_Paint);
			//
			// cmbConfidence
			//
			this.cmbConfidence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbConfidence.FormattingEnabled = true;
			this.cmbConfidence.Items.AddRange(new object[] {
				"95%",
				"90%",
				"85%",
				"80%",
				"75%",
				"70%",
				"65%"});
			this.cmbConfidence.Location = new System.Drawing.Point(126, 245);
			this.cmbConfidence.Name = "cmbConfidence";
			this.cmbConfidence.Size = new System.Drawing.Size(121, 26);
			this.cmbConfidence.TabIndex = 30;
			//
			// label5
			//
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(28, 249);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(87, 18);
			this.label5.TabIndex = 29;
			this.label5.Text = "Confidence:";
			//
			// ck_UseFuzzyMatch
			//
			this.ck_UseFuzzyMatch.AutoSize = true;
			this.ck_UseFuzzyMatch.Location = new System.Drawing.Point(29, 218);
			this.ck_UseFuzzyMatch.Name = "ck_UseFuzzyMatch";
			this.ck_UseFuzzyMatch.Size = new System.Drawing.Size(165, 22);
			this.ck_UseFuzzyMatch.TabIndex = 28;
			this.ck_UseFuzzyMatch.Text = "Use Fuzzy Matching";
			this.ck_UseFuzzyMatch.UseVisualStyleBackColor = true;
			this.ck_UseFuzzyMatch.CheckedChanged += new System.EventHandler(this.ck_UseFuzzyMatch_CheckedChanged);
			//
			// cmd_save
			//
			this.cmd_save.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cmd_save.Enabled = false;
			this.cmd_save.Image = ((System.Drawing.Image)(resources.GetObject("cmd_save.Image")));
			this.cmd_save.Location = new System.Drawing.Point(366, 387);
			this.cmd_save.Margin = new System.Windows.Forms.Padding(4);
			this.cmd_save.Name = "cmd_save";
			this.cmd_save.Size = new System.Drawing.Size(32, 32);
			this.cmd_save.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.cmd_save.TabIndex = 27;
			this.cmd_save.TabStop = false;
			this.cmd_save.Click += new System.EventHandler(this.cmd_save_Click);
			//
			// txt_Save
			//
			this.txt_Save.Enabled = false;
			this.txt_Save.Location = new System.Drawing.Point(32, 391);
			this.txt_Save.Margin = new System.Windows.Forms.Padding(4);
			this.txt_Save.Name = "txt_Save";
			this.txt_Save.Size = new System.Drawing.Size(326, 24);
			this.txt_Save.TabIndex = 26;
			//
			// ck_save
			//
			this.ck_save.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ck_save.Location = new System.Drawing.Point(32, 360);
			this.ck_save.Margin = new System.Windows.Forms.Padding(4);
			this.ck_save.Name = "ck_save";
			this.ck_save.Size = new System.Drawing.Size(270, 30);
			this.ck_save.TabIndex = 25;
			this.ck_save.Text = "Save Dedup Items to:";
			this.ck_save.CheckedChanged += new System.EventHandler(this.ck_save_CheckedChanged);
			this.ck_save.Click += new System.EventHandler(this.cmd_save_Click);
			//
			// ck_unique
			//
			this.ck_unique.AutoSize = true;
			this.ck_unique.Location = new System.Drawing.Point(48, 334);
			this.ck_unique.Margin = new System.Windows.Forms.Padding(4);
			this.ck_unique.Name = "ck_unique";
			this.ck_unique.Size = new System.Drawing.Size(163, 22);
			this.ck_unique.TabIndex = 24;
			this.ck_unique.Text = "Output Unique Items";
			this.ck_unique.CheckedChanged += new System.EventHandler(this.ck_unique_CheckedChanged);
			//
			// ck_remove
			//
			this.ck_remove.AutoSize = true;
			this.ck_remove.Checked = true;
			this.ck_remove.Location = new System.Drawing.Point(48, 310);
			this.ck_remove.Margin = new System.Windows.Forms.Padding(4);
			this.ck_remove.Name = "ck_remove";
			this.ck_remove.Size = new System.Drawing.Size(190, 22);
			this.ck_remove.TabIndex = 23;
			this.ck_remove.TabStop = true;
			this.ck_remove.Text = "Remove Duplicate Items";
			this.ck_remove.CheckedChanged += new System.EventHandler(this.ck_remove_CheckedChanged);
			//
			// lbOptions
			//
			this.lbOptions.AutoSize = true;
			this.lbOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbOptions.Location = new System.Drawing.Point(28, 289);
			this.lbOptions.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lbOptions.Name = "lbOptions";
			this.lbOptions.Size = new System.Drawing.Size(72, 18);
			this.lbOptions.TabIndex = 22;
			this.lbOptions.Text = "Options:";
			//
			// txt_dedup
			//
			this.txt_dedup.Location = new System.Drawing.Point(279, 147);
			this.txt_dedup.Margin = new System.Windows.Forms.Padding(4);
			this.txt_dedup.Name = "txt_dedup";
			this.txt_dedup.Size = new System.Drawing.Size(69, 24);
			this.txt_dedup.TabIndex = 21;
			this.txt_dedup.Text = "first";
			//
			// lst_dedup
			//
			this.lst_dedup.ItemHeight = 18;
			this.lst_dedup.Items.AddRange(new object[] {
				"First Record",
				"Last Record",
				"Latest Transaction Date"});
			this.lst_dedup.Location = new System.Drawing.Point(29, 147);
			this.lst_dedup.Margin = new System.Windows.Forms.Padding(4);
			this.lst_dedup.Name = "lst_dedup";
			this.lst_dedup.Size = new System.Drawing.Size(215, 58);
			this.lst_dedup.TabIndex = 20;
			this.lst_dedup.Click += new System.EventHandler(this.lst_dedup_Click);
			this.lst_dedup.SelectedIndexChanged += new System.EventHandler(this.lst_dedup_SelectedIndexChanged);
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(25, 121);
			this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(126, 18);
			this.label1.TabIndex = 19;
			this.label1.Text = "Dedup Keeping:";
			//
			// txtField
			//
			this.txtField.Location = new System.Drawing.Point(282, 42);
			this.txtField.Margin = new System.Windows.Forms.Padding(4);
			this.txtField.Name = "txtField";
			this.txtField.Size = new System.Drawing.Size(69, 24);
			this.txtField.TabIndex = 18;
			//
			// lst_control
			//
			this.lst_control.ItemHeight = 18;
			this.lst_control.Items.AddRange(new object[] {
				"None",
				"OCLC Number",
				"ISBN",
				"ISSN",
				"Main Title",
				"Field/Subfield"});
			this.lst_control.Location = new System.Drawing.Point(29, 42);
			this.lst_control.Margin = new System.Windows.Forms.Padding(4);
			this.lst_control.Name = "lst_control";
			this.lst_control.Size = new System.Drawing.Size(218, 58);
			this.lst_control.TabIndex = 17;
			this.lst_control.Click += new System.EventHandler(this.lst_control_Click);
			//
			// lb_Control
			//
			this.lb_Control.AutoSize = true;
			this.lb_Control.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lb_Control.Location = new System.Drawing.Point(28, 17);
			this.lb_Control.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lb_Control.Name = "lb_Control";
			this.lb_Control.Size = new System.Drawing.Size(110, 18);
			this.lb_Control.TabIndex = 16;
			this.lb_Control.Text = "Control Field:";
			//
			// cmdClose
			//
			this.cmdClose.BackColor = System.Drawing.SystemColors.Control;
			this.cmdClose.Location = new System.Drawing.Point(232, 440);
			this.cmdClose.Margin = new System.Windows.Forms.Padding(4);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(110, 40);
			this.cmdClose.TabIndex = 15;
			this.cmdClose.Text = "&Close";
			this.cmdClose.UseVisualStyleBackColor = false;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			//
			// cmdOK
			//
			this.cmdOK.BackColor = System.Drawing.SystemColors.Control;
			this.cmdOK.Location = new System.Drawing.Point(72, 440);
			this.cmdOK.Margin = new System.Windows.Forms.Padding(4);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(110, 40);
			this.cmdOK.TabIndex = 14;
			this.cmdOK.Text = "&Process";
			this.cmdOK.UseVisualStyleBackColor = false;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			//
			// PStart
			//
			this.PStart.BackColor = System.Drawing.Color.White;
			this.PStart.Controls.Add(this.btnCancel);
			this.PStart.Controls.Add(this.btnNext);
			this.PStart.Controls.Add(this.label4);
			this.PStart.Controls.Add(this.pic_file_save);
			this.PStart.Controls.Add(this.txt_dup_save);
			this.PStart.Controls.Add(this.pic_files);
			this.PStart.Controls.Add(this.cmb_files);
			this.PStart.Controls.Add(this.label3);
			this.PStart.Controls.Add(this.label2);
			this.PStart.Location = new System.Drawing.Point(1, 0);
			this.PStart.Margin = new System.Windows.Forms.Padding(4);
			this.PStart.Name = "PStart";
			this.PStart.Size = new System.Drawing.Size(495, 498);
			this.PStart.TabIndex = 1;
			//
			// btnCancel
			//
			this.btnCancel.Location = new System.Drawing.Point(365, 448);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(115, 32);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			// btnNext
			//
			this.btnNext.Location = new System.Drawing.Point(231, 448);
			this.btnNext.Margin = new System.Windows.Forms.Padding(4);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(115, 32);
			this.btnNext.TabIndex = 7;
			this.btnNext.Text = "&Next";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			//
			// label4
			//
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(24, 179);
			this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 18);
			this.label4.TabIndex = 6;
			this.label4.Text = "Save File:";
			//
			// pic_file_save
			//
			this.pic_file_save.Image = MarcEdit.Properties.Resources.save;
			this.pic_file_save.Location = new System.Drawing.Point(328, 206);
			this.pic_file_save.Margin = new System.Windows.Forms.Padding(4);
			this.pic_file_save.Name = "pic_file_save";
			this.pic_file_save.Size = new System.Drawing.Size(26, 26);
			this.pic_file_save.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pic_file_save.TabIndex = 5;
			this.pic_file_save.TabStop = false;
			this.pic_file_save.Click += new System.EventHandler(this.pic_file_save_Click);
			//
			// txt_dup_save
			//
			this.txt_dup_save.Location = new System.Drawing.Point(20, 206);
			this.txt_dup_save.Margin = new System.Windows.Forms.Padding(4);
			this.txt_dup_save.Name = "txt_dup_save";
			this.txt_dup_save.Size = new System.Drawing.Size(293, 24);
			this.txt_dup_save.TabIndex = 4;
			//
			// pic_files
			//
			this.pic_files.Image = MarcEdit.Properties.Resources.open;
			this.pic_files.Location = new System.Drawing.Point(328, 116);
			this.pic_files.Margin = new System.Windows.Forms.Padding(4);
			this.pic_files.Name = "pic_files";
			this.pic_files.Size = new System.Drawing.Size(26, 26);
			this.pic_files.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pic_files.TabIndex = 3;
			this.pic_files.TabStop = false;
			this.pic_files.Click += new System.EventHandler(this.pic_files_Click);
			//
			// cmb_files
			//
			this.cmb_files.FormattingEnabled = true;
			this.cmb_files.Location = new System.Drawing.Point(19, 115);
			this.cmb_files.Margin = new System.Windows.Forms.Padding(4);
			this.cmb_files.Name = "cmb_files";
			this.cmb_files.Size = new System.Drawing.Size(296, 26);
			this.cmb_files.TabIndex = 2;
			//
			// label3
			//
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(15, 85);
			this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(286, 18);
			this.label3.TabIndex = 1;
			this.label3.Text = "Find Duplications from the Following Files:";
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(4, 11);
			this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(327, 29);
			this.label2.TabIndex = 0;
			this.label2.Text = "Record Deduplication Tool";
			//
			// frmDedup
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(496, 499);
			this.Controls.Add(this.PDup);
			this.Controls.Add(this.PStart);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.KeyPreview = true;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "frmDedup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Record Deduplication";
			this.Load += new System.EventHandler(this.frmDedup_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDedup_KeyDown);
			this.PDup.ResumeLayout(false);
			this.PDup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmd_save)).EndInit();
			this.PStart.ResumeLayout(false);
			this.PStart.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pic_file_save)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pic_files)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// The editor that is saved from and updated when no source files were listed.
		/// </summary>
		private meEditor pCaller;

		public int intAction;

		/// <summary>
		/// Maps the chosen control-field preset to the field spec sent to DedupRecords.
		/// "Field/Subfield" (index 5) falls to the default and clears the box so the user can type
		/// a spec.
		/// </summary>
		private void lst_control_Click(object sender, System.EventArgs e)
		{
			switch(lst_control.SelectedIndex)
			{
				case 0:
					txtField.Text = "";
					break;
				case 1:
					txtField.Text = "001|019$a";
					break;
				case 2:
					txtField.Text = "020";
					break;
				case 3:
					txtField.Text = "022";
					break;
				case 4:
					txtField.Text = "245";
					break;
				default:
					txtField.Text = "";
					break;
			}
		}

		/// <summary>
		/// The "Latest Transaction Date" choice puts "005" in the box, and cmdOK_Click later turns
		/// it into "=005".
		/// </summary>
		private void lst_dedup_Click(object sender, System.EventArgs e)
		{	
			switch(lst_dedup.SelectedIndex)
			{
				case 0:
					txt_dedup.Text ="first";
					break;
				case 1:
					txt_dedup.Text = "last";
					break;
				case 2:
					txt_dedup.Text = "005";
					break;	
				default:
					txt_dedup.Text = "";
					break;
			}
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

        /// <summary>
        /// Appends the whole source file to the destination in code page 1252. WriteLine adds a
        /// line break after each file, so files appended one after another do not run together.
        /// </summary>
        private void CopyStream(string sdestination, string ssource)
        {
            StreamReader sr = new StreamReader(ssource, System.Text.Encoding.GetEncoding(1252));
            StreamWriter sw = new StreamWriter(sdestination, true, System.Text.Encoding.GetEncoding(1252));
            sw.WriteLine(sr.ReadToEnd());
            sw.Close();
            sr.Close();
        }
		
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Stops before any temporary files are created.
			if (txtField.Text.Length == 0)
			{
				cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary( cglobal.objDoc, "frmDedup", "message/undefined", "Control field cannot be left undefined."));
				return;
			}


			string ssrcfile = cglobal.mglobal.GenerateTempFile("");
			string spostfile = cglobal.mglobal.GenerateTempFile("");
			string Whitelist = "";
			string keepval = txt_dedup.Text;

			System.Collections.ArrayList origptr = new System.Collections.ArrayList();
			System.Collections.ArrayList resptr = new System.Collections.ArrayList();

			if (txtField.Text.Length != 0)
			{
				Whitelist = txtField.Text;
			}

			// Any value other than first or last, compared without case, gets a "=" prefix; for
			// example "005" becomes "=005", while "First" is left as is.
			if (txt_dedup.Text.Length != 0 && keepval.ToLower() != "first" && keepval.ToLower() != "last")
			{
				keepval = "=" + txt_dedup.Text;
			}

			// Because a length is never below -1, the file list alone picks the branch: listed
			// files are read, and an empty list falls back to the editor's contents.
			if ((txt_dup_save.Text.Length > -1) && (cmb_files.Items.Count > 0))
			{
				// The extension of the first listed file alone decides how every file is read, and
				// the check is case-sensitive.
				if (cmb_files.Items[0].ToString().EndsWith(".mrc"))
				{
					int intRecCount = 0; 
					string strMarcFile = cglobal.mglobal.GenerateTempFile("");
					mengine60.mengine60 MEngine = cglobal.mglobal.CreateMARCEngine();
					// Several .mrc files are passed as one pipe-separated list, such as
					// "a.mrc|b.mrc", and joined into the temporary strMarcFile before being read.
					if (cmb_files.Items.Count > 1)
					{
						string strMarcFileSet = "";
						for (int i = 0; i < cmb_files.Items.Count; i++)
						{
							strMarcFileSet += cmb_files.Items[i].ToString() + "|";
						}
						strMarcFileSet = strMarcFileSet.TrimEnd("|".ToCharArray());
						MEngine.Join_MARCFile(ref strMarcFileSet, ref strMarcFile);

					}
					else
					{
						strMarcFile = cmb_files.Items[0].ToString();
					}

					// Reads the joined or single MARC file and writes its records into ssrcfile.
					MEngine.ReadMarc(ref strMarcFile, ref ssrcfile, ref intRecCount);
				}
				else
				{
					for (int i = 0; i < cmb_files.Items.Count; i++)
					{
						CopyStream(ssrcfile, cmb_files.Items[i].ToString());
					}
				}
			}
			else
			{
				// Writes the calling editor's current contents into ssrcfile.
				pCaller.SaveFile(ssrcfile, false, false);				
			}
			int intRetCount = 0;

			// The counter is reset before the handler is attached, so the status caption starts at
			// record 1.
			pobjStatus = new frmStatus();
			precord_count = 0;

			pobjStatus.ShowInTaskbar = true;
			pobjStatus.lbCaption.Text = "Beginning prep and processing...Please wait.";
			pobjStatus.Show();
			Application.DoEvents();

			meedit60.meedit60 objE = cglobal.mglobal.CreateMEditObject(null);
			objE.UpdateStatus += new meedit60.ProcessedRecord(objE_UpdateStatus);	 
			string temp = "";
			// Unique output is used only when the remove option is unchecked.
			meedit60.meedit60.DedupOptions oDedupOption = meedit60.meedit60.DedupOptions.remove;
			if (this.ck_remove.Checked == true)
			{
				oDedupOption = meedit60.meedit60.DedupOptions.remove;
			}
			else 
			{
				oDedupOption = meedit60.meedit60.DedupOptions.unique;
			}

			bool proc_first_last = false;
			// Reversing the file puts each duplicate set's last record first, and keepval is
			// cleared so the call runs exactly as for "first". The pre-reversal file is deleted,
			// and a failed delete is ignored.
			if (keepval.ToLower() == "last")
			{
				string orig_file = ssrcfile;
				ssrcfile = objE.ReverseOrder(ref orig_file, true);
				proc_first_last = true;
				keepval = "";
				try
				{
				   File.Delete(orig_file);
				}
				catch{}
			}
			else if (keepval.ToLower() == "first")
			{
				keepval = "";
			}

			// Maps the list index to a percentage; for example, index 2 gives 85. With no
			// selection (index -1) the value is 0.
			int confidenceLevel = 0;

			switch(this.cmbConfidence.SelectedIndex)
			{
				case 0:
					confidenceLevel = 95;
					break;
				case 1:
					confidenceLevel = 90;
					break;
				case 2:
					confidenceLevel = 85;
					break;
				case 3:
					confidenceLevel = 80;
					break;
				case 4:
					confidenceLevel = 75;
					break;
				case 5:
					confidenceLevel = 70;
					break;
				case 6:
					confidenceLevel = 65;
					break;								
				default:
					confidenceLevel = 0;
					break;				
			}

			// Returns the path of the processed file and sets intRetCount. txt_Save holds the
			// optional path for the removed items.
			temp = objE.DedupRecords(ssrcfile, this.txt_Save.Text, Whitelist, keepval, oDedupOption, ref intRetCount, this.ck_UseFuzzyMatch.Checked, confidenceLevel); 

			// The result is reversed back only when records were reported. With a count of zero, a
			// reversed input's result stays in reversed order.
			if (intRetCount > 0)
			{
				if (proc_first_last)
				{
					string orig_temp = temp;
					temp = objE.ReverseOrder(ref orig_temp, true);

					try
					{
						File.Delete(orig_temp);
					}
					catch{}
				}
			}

			// An .mrc output path has the result converted through ReadMnemonic. Any other path
			// gets a straight copy that overwrites an existing file.
			if (cmb_files.Items.Count > 0)
			{
				if (txt_dup_save.Text.EndsWith(".mrc"))
				{
					mengine60.mengine60 MEngine = cglobal.mglobal.CreateMARCEngine();
					int intProcessedRecords = 0;
					
					string inputFileName = txt_dup_save.Text;
					MEngine.ReadMnemonic(ref temp, ref inputFileName, ref intProcessedRecords);
				}
				else
				{
					File.Copy(temp, txt_dup_save.Text, true);
				}
				MessageBox.Show("Files have been processed.", "Duplication File Processing", MessageBoxButtons.OK);

			}
			else
			{
				// With no source files, the result replaces the editor's contents.
				cglobal.mglobal.UpdateEditor(pCaller, ssrcfile, temp, 1, true, false);
				MessageBox.Show(cglobal.cxmlini.LoadDictionary( cglobal.objDoc, "messages/general", "items_processed", "{record_number} items were processed.").Replace("{record_number}", intRetCount.ToString()));
			}

			// The status window stays open until the message box is dismissed.
			pobjStatus.Close();
		}


		/// <summary>
		/// Raised by the editor object for each processed record. Any failure while updating the
		/// caption closes the status window.
		/// </summary>
		private void objE_UpdateStatus(object sender, System.EventArgs e)
		{
			try 
			{
				pobjStatus.lbCaption.Text = "Record " + (++precord_count) + " is being processed.";
				Application.DoEvents();
			}
			catch
			{
				if (pobjStatus != null)
					pobjStatus.Close();
			}
		}
		
		/// <summary>
		/// Setting SelectedIndex does not raise the Click handlers, so txt_dedup keeps its designer
		/// value "first" and txtField stays empty until the user clicks a list item.
		/// </summary>
		private void frmDedup_Load(object sender, System.EventArgs e)
		{
			cglobal.mglobal.SaveRecentPrograms(new string[] {this.Name, this.Text});
			cglobal.mglobal.SizeLabels(this, false);

			lst_dedup.SelectedIndex = 0;
			lst_control.SelectedIndex = 0;
		}

		private void frmDedup_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode.Equals(Keys.Escape))
			{
				Close();
			}

		}

		/// <summary>
		/// Created anew by each cmdOK_Click run and shared with objE_UpdateStatus.
		/// </summary>
		private frmStatus pobjStatus = null;
		private int precord_count; 
		
		/// <summary>
		/// The save path and its browse button can be used only while the box is checked.
		/// </summary>
		private void ck_save_CheckedChanged(object sender, System.EventArgs e)
		{	
			if (this.ck_save.Checked)
			{
				this.txt_Save.Enabled = true;
				this.cmd_save.Enabled = true;
			}
			else
			{
				this.txt_Save.Enabled = false;
				this.cmd_save.Enabled = false;
			}
		}

		/// <summary>
		/// Also wired to ck_save.Click, so checking the box opens the dialog straight away. The
		/// start folder comes from the saved "save" setting. An empty result leaves txt_Save
		/// unchanged.
		/// </summary>
		private void cmd_save_Click(object sender, System.EventArgs e)
		{
			string strPath = "", strFile = "";
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref strPath);
			strFile = cglobal.mglobal.SaveFile(strPath, "MARC Text File (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Files (*.mrc)|*.mrc|Text Files (*.txt)|*.txt|MARC21XML, MODS (*.xml)|*.xml|MARC21XML (*.mrcx)|*.mrcx|All Files (*.*)|*.*", "*.mrk", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save","Save File"));

			if (strFile.Length != 0)
			{
				this.txt_Save.Text = strFile;
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Requires an output path and at least one source file before the options panel is shown.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if ((txt_dup_save.Text.Length > 0 && cmb_files.Items.Count > 0))
			{
				PDup.BringToFront();
			}
			else
			{
				cglobal.mglobal.RaiseMessage("Source and destination files cannot be left blank.");
			}
		}

		/// <summary>
		/// Each chosen file is appended to the list, so picking the same file twice lists it twice.
		/// A cancelled dialog returns an empty FileName, which adds nothing.
		/// </summary>
		private void pic_files_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog temp = new OpenFileDialog();
			
			temp.DefaultExt = ".mrc";
			temp.Filter = "MARC Files (*.mrc)|*.mrc|Mnemonic Files (*.mrk)|*.mrk|All Files (*.*)|*.*";
			temp.FilterIndex = 0;
			temp.ShowDialog();

			if (temp.FileName.Length > 0)
			{
				cmb_files.Text = temp.FileName;
				cmb_files.Items.Add(temp.FileName);
			}
		}

		/// <summary>
		/// A cancelled dialog leaves the current output path unchanged.
		/// </summary>
		private void pic_file_save_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog temp = new SaveFileDialog();
			
			temp.DefaultExt = ".mrc";
			temp.Filter = "MARC Files (*.mrc)|*.mrc|Mnemonic Files (*.mrk)|*.mrk|All Files (*.*)|*.*";
			temp.FilterIndex = 0;
			temp.OverwritePrompt = true;

			temp.ShowDialog();

			if (temp.FileName.Length > 0)
			{
				txt_dup_save.Text = temp.FileName;
			}
		}

		private void ck_remove_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void ck_unique_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void PDup_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void lst_dedup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Only visibility changes; cmdOK_Click reads cmbConfidence whether or not it is shown.
		/// </summary>
		private void ck_UseFuzzyMatch_CheckedChanged(object sender, System.EventArgs e)
		{
			this.cmbConfidence.Visible = this.ck_UseFuzzyMatch.Checked;
			this.label5.Visible = this.ck_UseFuzzyMatch.Checked;
		}
	}
}
