/*
 * A dialog that adds Cutter numbers to the records in an open editor or, when run as a task step,
 * stores its settings as a task line instead. PopulateCutters loads saved options into the
 * controls and turns on task mode. cmdProcess_Click then reads the controls and checks the call
 * number field. In task mode it writes a tab-separated line to pTEdit; otherwise it runs the
 * generator on a temporary copy of the editor's file. myCutter chooses both the options group
 * shown and the generator type.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace MarcEdit
{
	public class frmGenerateCutters : Form
	{
		internal frmTaskEditor pTEdit;
		/// <summary>
		/// Set only by PopulateCutters; when true, Process builds a task line and leaves gEditor
		/// untouched.
		/// </summary>
		internal bool bTask;
		public meEditor gEditor;
		private System.ComponentModel.IContainer components;

		public enum Cutter_Type
		{
			lc = 0,
			sanborn3 = 1
		}

		/// <summary>
		/// Starts as lc because a new enum field holds zero. Only a CTYPE option changes it.
		/// </summary>
		internal Cutter_Type myCutter;
		private Button cmdProcess;
		private Button cmdClose;
		private Label lbField;
		private TextBox txtCallNumber;
		private RadioButton rdTitle;
		private RadioButton rdDefault;
		private RadioButton rdMainEntry;
		private TextBox txtQualifier;
		private Label label1;
		private TextBox txtCustom;
		private RadioButton rdCustomField;
		internal GroupBox groupBox2;
		internal GroupBox groupBox1;

		public frmGenerateCutters()
		{
			InitializeComponent();
		}

		private void cmdClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void frmGenerateCutters_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Restores options saved by a task step. A key missing from hOptions leaves its control as
		/// it is. FIELD "main" sets the main entry choice and any other value the custom field. For
		/// RDTITLE, "0" sets the default Cutter order and any other value the title order.
		/// </summary>
		internal void PopulateCutters(Hashtable hOptions, bool bRun = false)
		{
			// Radio buttons in one group clear each other, so checking one choice unchecks the
			// other.
			if (hOptions.ContainsKey("FIELD"))
			{
				if ((string)hOptions["FIELD"] == "main")
				{
					rdMainEntry.Checked = true;
				}
				else
				{
					txtCustom.Text = (string)hOptions["FIELD"];
					rdCustomField.Checked = true;
				}
			}
			if (hOptions.ContainsKey("INSTRING"))
			{
				txtQualifier.Text = (string)hOptions["INSTRING"];
			}
			if (hOptions.ContainsKey("RDTITLE"))
			{
				if ((string)hOptions["RDTITLE"] == "0")
				{
					rdDefault.Checked = true;
				}
				else
				{
					rdTitle.Checked = true;
				}
			}
			if (hOptions.ContainsKey("CALLFIELD"))
			{
				txtCallNumber.Text = (string)hOptions["CALLFIELD"];
			}
			if (hOptions.ContainsKey("CTYPE"))
			{
				switch ((string)hOptions["CTYPE"])
				{
					// Each known type shows its own options group. Any other value leaves the type
					// and the visible group as they were.
					case "0":
						myCutter = Cutter_Type.lc;
						groupBox2.Visible = false;
						groupBox1.Visible = true;
						break;
					case "1":
						myCutter = Cutter_Type.sanborn3;
						groupBox2.Visible = true;
						groupBox1.Visible = false;
						break;
				}
			}
			// Task mode turns on even when hOptions holds none of the keys.
			bTask = true;
		}

		private void cmdProcess_Click(object sender, EventArgs e)
		{
			string sField = "";

			Hashtable hOptions = new Hashtable();
			// With LC and the custom field checked, neither block adds keys, so the lookups below
			// return null and join the task line as empty text.
			if (myCutter == Cutter_Type.sanborn3 && rdCustomField.Checked)
			{
				hOptions.Add("FIELD", txtCustom.Text);
				hOptions.Add("INSTRING", txtQualifier.Text);
			}
			if (rdMainEntry.Checked)
			{
				hOptions.Add("FIELD", "main");
				hOptions.Add("INSTRING", "");
			}
			sField = txtCallNumber.Text;
			// A blank or whitespace-only entry stops here with a message and leaves the dialog
			// open.
			if (sField.Trim().Length == 0)
			{
				cglobal.mglobal.RaiseMessage("Call Number field cannot be left blank.");
				return;
			}

			// Starts at the enum's zero value, and only Sanborn3 replaces it.
			meedit60.meedit60.CutterTypes myCutter_t = 0;
			if (myCutter == Cutter_Type.sanborn3)
			{
				myCutter_t = meedit60.meedit60.CutterTypes.Sanborn3;
			}

			if (bTask)
			{
				string sTask = "";
				switch (myCutter_t)
				{
					case meedit60.meedit60.CutterTypes.LC:
						// Fields are name, call number field, 1 for title order or 0, numeric
						// type, FIELD and INSTRING. For example, 090 with the default order and
						// main entry gives "lccutter", "090", "0", type, "main", "".
						sTask = "lccutter\t" + sField + "\t" + Convert.ToInt32(rdTitle.Checked).ToString() + "\t" +
						        ((int)myCutter_t).ToString() + "\t" + hOptions["FIELD"] + "\t" + hOptions["INSTRING"]; 
						break;
					case meedit60.meedit60.CutterTypes.Sanborn3:
						sTask = "sanborncutter\t" + sField + "\t" + Convert.ToInt32(rdTitle.Checked).ToString() + "\t" +
						        ((int)myCutter_t).ToString() + "\t" + hOptions["FIELD"] + "\t" + hOptions["INSTRING"]; 
						break;
				}
				pTEdit.SetTask = sTask;
				return;
			}
			else
			{
				meedit60.meedit60 myMEdit = cglobal.mglobal.CreateMEditObject();
				string sMARC = "";
				string sTemp = "";
				myMEdit.FileEncoding = gEditor.pEncoding;
				// The generator works on a saved copy, and sMARC is passed by ref. An empty result
				// leaves the editor unchanged and the dialog open.
				sMARC = cglobal.mglobal.GenerateTempFile("");
				gEditor.SaveFile(sMARC, false, false);
				sTemp = myMEdit.GenerateCutter(ref sMARC, sField, rdTitle.Checked, myCutter_t, hOptions);
				if (sTemp.Length > 0)
				{
					cglobal.mglobal.UpdateEditor(gEditor, sMARC, sTemp);
					Close();
				}
			}
		}

		private void radioButton1_CheckedChanged(object sender, EventArgs e)
		{

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		///    Required method for Designer support - do not modify
		///    the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.cmdProcess = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.lbField = new System.Windows.Forms.Label();
            this.txtCallNumber = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdTitle = new System.Windows.Forms.RadioButton();
            this.rdDefault = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtQualifier = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCustom = new System.Windows.Forms.TextBox();
            this.rdCustomField = new System.Windows.Forms.RadioButton();
            this.rdMainEntry = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdProcess
            // 
            this.cmdProcess.Location = new System.Drawing.Point(53, 279);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new System.Drawing.Size(126, 40);
            this.cmdProcess.TabIndex = 3;
            this.cmdProcess.Text = "Process";
            this.cmdProcess.UseVisualStyleBackColor = true;
            this.cmdProcess.Click += new System.EventHandler(this.cmdProcess_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(197, 279);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(126, 40);
            this.cmdClose.TabIndex = 4;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // lbField
            // 
            this.lbField.AutoSize = true;
            this.lbField.Location = new System.Drawing.Point(16, 22);
            this.lbField.Name = "lbField";
            this.lbField.Size = new System.Drawing.Size(365, 20);
            this.lbField.TabIndex = 2;
            this.lbField.Text = "Enter the call number field to evaluate. (ex. 090)";
            // 
            // txtCallNumber
            // 
            this.txtCallNumber.Location = new System.Drawing.Point(17, 48);
            this.txtCallNumber.Name = "txtCallNumber";
            this.txtCallNumber.Size = new System.Drawing.Size(413, 27);
            this.txtCallNumber.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdTitle);
            this.groupBox1.Controls.Add(this.rdDefault);
            this.groupBox1.Location = new System.Drawing.Point(17, 103);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(355, 125);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // rdTitle
            // 
            this.rdTitle.AutoSize = true;
            this.rdTitle.Location = new System.Drawing.Point(18, 73);
            this.rdTitle.Name = "rdTitle";
            this.rdTitle.Size = new System.Drawing.Size(196, 24);
            this.rdTitle.TabIndex = 2;
            this.rdTitle.Text = "Cutter order (2xx, 1xx)";
            this.rdTitle.UseVisualStyleBackColor = true;
            // 
            // rdDefault
            // 
            this.rdDefault.AutoSize = true;
            this.rdDefault.Checked = true;
            this.rdDefault.Location = new System.Drawing.Point(18, 40);
            this.rdDefault.Name = "rdDefault";
            this.rdDefault.Size = new System.Drawing.Size(196, 24);
            this.rdDefault.TabIndex = 1;
            this.rdDefault.TabStop = true;
            this.rdDefault.Text = "Cutter order (1xx, 2xx)";
            this.rdDefault.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Ivory;
            this.groupBox2.Controls.Add(this.txtQualifier);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtCustom);
            this.groupBox2.Controls.Add(this.rdCustomField);
            this.groupBox2.Controls.Add(this.rdMainEntry);
            this.groupBox2.Location = new System.Drawing.Point(19, 103);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(411, 149);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Options";
            this.groupBox2.Visible = false;
            // 
            // txtQualifier
            // 
            this.txtQualifier.Location = new System.Drawing.Point(166, 107);
            this.txtQualifier.Name = "txtQualifier";
            this.txtQualifier.Size = new System.Drawing.Size(222, 27);
            this.txtQualifier.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(114, 110);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Find:";
            // 
            // txtCustom
            // 
            this.txtCustom.Location = new System.Drawing.Point(18, 107);
            this.txtCustom.Name = "txtCustom";
            this.txtCustom.Size = new System.Drawing.Size(76, 27);
            this.txtCustom.TabIndex = 2;
            // 
            // rdCustomField
            // 
            this.rdCustomField.AutoSize = true;
            this.rdCustomField.Location = new System.Drawing.Point(18, 74);
            this.rdCustomField.Name = "rdCustomField";
            this.rdCustomField.Size = new System.Drawing.Size(129, 24);
            this.rdCustomField.TabIndex = 1;
            this.rdCustomField.TabStop = true;
            this.rdCustomField.Text = "Custom Field";
            this.rdCustomField.UseVisualStyleBackColor = true;
            // 
            // rdMainEntry
            // 
            this.rdMainEntry.AutoSize = true;
            this.rdMainEntry.Checked = true;
            this.rdMainEntry.Location = new System.Drawing.Point(18, 40);
            this.rdMainEntry.Name = "rdMainEntry";
            this.rdMainEntry.Size = new System.Drawing.Size(257, 24);
            this.rdMainEntry.TabIndex = 0;
            this.rdMainEntry.TabStop = true;
            this.rdMainEntry.Text = "Evaluate Main Entry (1xx, 245)";
            this.rdMainEntry.UseVisualStyleBackColor = true;
            this.rdMainEntry.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // frmGenerateCutters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(487, 331);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtCallNumber);
            this.Controls.Add(this.lbField);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdProcess);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGenerateCutters";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Generate Cutters";
            this.Load += new System.EventHandler(this.frmGenerateCutters_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
