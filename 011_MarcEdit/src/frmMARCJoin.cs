/*
 * Joins MARC files into one output file. The user names the output in txtJoinSource (labelled
 * "Save File"). The inputs are either a list of files or a folder plus semicolon-separated
 * extensions. Process builds a '|'-delimited input list and passes it with the output path to the
 * MARC engine's Join_MARCFile. ck_JoinIndividual switches between the two input modes and shows or
 * hides the extension and subfolder options. After a join, the "Show Joined Files" link lists the
 * inputs, and Edit File opens the output in the editor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MarcEdit.Resources;

namespace MarcEdit
{
	public class frmMARCJoin : Form
	{
		private IContainer components;
		private CheckBox ckJoinSubfolders;
		internal Button cmdEditFile;
		private LinkLabel lnkJoinedFiles;
		internal TextBox txtJoinFileExtension;
		internal Label label19;
		private System.Windows.Forms.CheckBox ck_JoinIndividual;
		private TextBox txtJoinDest;
		internal Button cmdJoinCancel;
		internal Button cmdJoinProcess;
		internal PictureBox cmdJoinDest;
		internal PictureBox cmdJoinSource;
		internal TextBox txtJoinSource;
		internal Label lb_Join_Files;
		internal Label lb_Join_Source;
		internal Label lb_Join_Header;
		internal Label lbJoinStatus;
		private GroupBox groupBox1;
		/// <summary>
		/// Input paths of the last join, one per line. It is cleared at the start of each Process
		/// run and shown by lnkJoinedFiles_LinkClicked.
		/// </summary>
		private string pJoinedFiles = "";
		
		public frmMARCJoin()
		{
			InitializeComponent();
		}


		private void frmMARCJoin_Load(object sender, EventArgs e)
		{
			(cglobal.mglobal).SaveRecentPrograms(new string[] {Name, Text});
			cglobal.mglobal.SizeLabels(this, false);
		}


		private void cmdJoinSource_Click(object sender, EventArgs e)
		{
			string strPath = "";
			cglobal.cxmlini.GetSettings((cglobal.mglobal).XMLPath(), "settings", "save", (cglobal.mglobal).UserDataPath(), ref strPath);
			string pFilter = "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*";
			string pDefaultExtension = ".mrc";
                        // A save dialog is used because this box names the joined output, not an
                        // input.
                        txtJoinSource.Text = cglobal.mglobal.SaveFile(strPath, pFilter, pDefaultExtension, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));

			if (txtJoinSource.Text.Length > 0)
			{
				cglobal.cxmlini.SaveSettings((cglobal.mglobal).XMLPath(), "settings", "save", (txtJoinSource.Text.Substring(txtJoinSource.Text.LastIndexOf((mglobal.gslash)))));
			}
		}


		private void cmdJoinDest_Click(object sender, EventArgs e)
		{
			string strPath = "";
			string strFile = "";
			cglobal.cxmlini.GetSettings((cglobal.mglobal).XMLPath(), "settings", "save", (cglobal.mglobal).UserDataPath(), ref strPath);
			if (ck_JoinIndividual.Checked == true)
			{
				string pFilter = "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*";
				string pDefaultExtension = "*.mrc";
				strFile = cglobal.mglobal.OpenFile(strPath, pFilter, pDefaultExtension, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"), true);
				if (strFile != "")
				{
					// Raises MaxLength above the selection's length, with 600 characters to spare,
					// so the box can hold the whole selection.
					if (strFile.Length > txtJoinDest.MaxLength)
					{
						txtJoinDest.MaxLength = strFile.Length + 600;
					}
					txtJoinDest.Text = strFile;
				}
			}
			else
			{
				// In folder mode the box holds a directory, and its files are only gathered when
				// Process runs.
				BrowseForFolder objBrowseForFolder = new BrowseForFolder();
				txtJoinDest.Text = objBrowseForFolder.browseDialog("Select Folder to Join", System.IO.Path.GetDirectoryName(strPath));
			}
		}


		private void ck_JoinIndividual_CheckedChanged(object sender, EventArgs e)
		{
			// Clears the path because a file list and a folder path are not interchangeable
			// between modes.
			txtJoinDest.Text = "";
			if (((CheckBox) sender).Checked == false)
			{
				label19.Visible = true;
				txtJoinFileExtension.Visible = true;
				lb_Join_Files.Text = "Join Directory:";
				// Subfolders is unchecked in both branches, so a hidden option cannot stay in
				// effect.
				ckJoinSubfolders.Checked = false;
				ckJoinSubfolders.Visible = true;
			}
			else
			{
				label19.Visible = false;
				txtJoinFileExtension.Visible = false;
				ckJoinSubfolders.Checked = false;
				ckJoinSubfolders.Visible = false;
				lb_Join_Files.Text = "File(s) to Join:";
			}
		}


		private void lnkJoinedFiles_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			frmResults objfrmResults = new frmResults();
			objfrmResults.rEdit.AppendText(pJoinedFiles);
			objfrmResults.ShowDialog();
		}


		private void cmdJoinCancel_Click(object sender, EventArgs e)
		{
			Close();
		}


		private void cmdEditFile_Click(object sender, EventArgs e)
		{
			meEditor objmeEditor = new meEditor(null);
			if (cglobal.gfrmMain == null) {
				new frmMain(false);
			}
			cglobal.gfrmMain.Show();
			objmeEditor.Show();
			// Opens the joined output named in txtJoinSource, then closes this dialog.
			objmeEditor.LoadFile(txtJoinSource.Text, true, true, false);
			Close();
		}


		private void cmdJoinProcess_Click(object sender, EventArgs e)
		{
			lnkJoinedFiles.Visible = false;
			pJoinedFiles = "";
			mengine60.mengine60 objMARCEngine = (cglobal.mglobal).CreateMARCEngine();
			string strJoinedFiles = "";
			string strJoinSource = txtJoinSource.Text;
			string strJoinDest = txtJoinDest.Text;
			// If the output already exists and the user agrees, it is deleted before the join. A
			// failed delete is silently ignored.
			if (File.Exists(strJoinSource) && 
				MessageBox.Show(MarcEdit.Resources.Messages.LoadMessage("joinmarc_2"), 
				                MarcEdit.Resources.Messages.LoadMessage("joinmarc_3"), 
				                MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				try 
				{
					File.Delete(strJoinSource);
				}
				catch 
				{
				}
			}
			if (strJoinSource.Length == 0)
			{
				cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/source_undefined", "Source/Input file cannot be left undefined."));
				return;
			}
			else if (strJoinDest.Length == 0)
			{
				cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/output_undefined", "Destination/Output file cannot be left undefined."));
				return;
			}
			// Folder mode needs at least one extension to select files.
			if (ck_JoinIndividual.Checked == false & txtJoinFileExtension.Text.Trim().Length == 0)
			{
				cglobal.mglobal.RaiseMessage(MarcEdit.Resources.Messages.LoadMessage("joinmarc_1"));
				return;
			}

			if (ck_JoinIndividual.Checked == true)
			{
				// In individual mode the destination text goes to the engine as the input list.
				// The value it holds after the by-ref call is what gets listed as joined.
				objMARCEngine.Join_MARCFile(ref strJoinDest, ref strJoinSource);
				pJoinedFiles = strJoinDest.Replace("|", Environment.NewLine);
			}
			else
			{
				strJoinedFiles = "";
				// Only top-level files are read here. The list is grouped by extension, then by
				// file order. For example, "mrc;mrk" with a.mrc and b.mrk yields "a.mrc|b.mrk|".
				string[] files = System.IO.Directory.GetFiles(txtJoinDest.Text);
				// Empty entries (a trailing ';') are dropped: every file name ends with an empty
				// string, so they would match every file.
				string[] extensions = txtJoinFileExtension.Text.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				lbJoinStatus.BringToFront();
				if (ckJoinSubfolders.Checked == false)
				{
					foreach (string ext in extensions)
					{
						foreach (string f in files)
						{
							// Matching uses a plain suffix test, so "mrc" also matches a name
							// ending in "xmrc".
							if (f.EndsWith(ext))
							{
								strJoinedFiles = strJoinedFiles + f + "|";
							}
						}
					}
				}
				else
				{
					// With subfolders checked, the search and extension matching are delegated to
					// ProcessDirectory.
					strJoinedFiles = cglobal.mglobal.ProcessDirectory(txtJoinDest.Text, extensions);
				}

				lbJoinStatus.Text = MarcEdit.Resources.Messages.LoadMessage("joinmarc_4");
				// DoEvents lets the status label repaint, because the join runs on the UI thread.
				Application.DoEvents();
				// Drops the trailing '|' left by the loop, so "a|b|" becomes "a|b".
				strJoinedFiles = strJoinedFiles.TrimEnd("|".ToCharArray());
				lbJoinStatus.Text = MarcEdit.Resources.Messages.LoadMessage("joinmarc_5");
				Application.DoEvents();

				objMARCEngine.Join_MARCFile(ref strJoinedFiles, ref strJoinSource);
				pJoinedFiles = strJoinedFiles.Replace("|", Environment.NewLine);
			}
			MessageBox.Show(MarcEdit.Resources.Messages.LoadMessage("joinmarc_6") + txtJoinSource.Text);
			lbJoinStatus.Text = MarcEdit.Resources.Messages.LoadMessage("general_messages_process_end");
			lbJoinStatus.Visible = true;
			lnkJoinedFiles.Visible = true;
			// Edit File becomes usable only after a join has completed.
			cmdEditFile.Enabled = true;
			Application.DoEvents();
		}

		private void ck_JoinIndividual_KeyPress(object sender, KeyPressEventArgs e) 
		{
			// Flips the check state on any key press. This handler is also attached to
			// ckJoinSubfolders.
			bool status = ((CheckBox)sender).Checked;
			((CheckBox)sender).Checked = !status;
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Designer layout. The form starts in individual-file mode, with the extension box
		/// defaulting to "mrc" and hidden, and Edit File disabled.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMARCJoin));
			ckJoinSubfolders = new CheckBox();
			cmdEditFile = new Button();
			lnkJoinedFiles = new LinkLabel();
			txtJoinFileExtension = new TextBox();
			label19 = new Label();
			ck_JoinIndividual = new CheckBox();
			txtJoinDest = new TextBox();
			cmdJoinCancel = new Button();
			cmdJoinProcess = new Button();
			cmdJoinDest = new PictureBox();
			cmdJoinSource = new PictureBox();
			txtJoinSource = new TextBox();
			lb_Join_Files = new Label();
			lb_Join_Source = new Label();
			lb_Join_Header = new Label();
			lbJoinStatus = new Label();
			groupBox1 = new GroupBox();
			((ISupportInitialize)cmdJoinDest).BeginInit();
			((ISupportInitialize)cmdJoinSource).BeginInit();
			groupBox1.SuspendLayout();
			SuspendLayout();
			// 
			// ckJoinSubfolders
			// 
			ckJoinSubfolders.AutoSize = true;
			ckJoinSubfolders.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point);
			ckJoinSubfolders.Location = new Point(14, 42);
			ckJoinSubfolders.Margin = new Padding(2);
			ckJoinSubfolders.Name = "ckJoinSubfolders";
			ckJoinSubfolders.Size = new Size(144, 21);
			ckJoinSubfolders.TabIndex = 4;
			ckJoinSubfolders.Text = "Include Subfolders";
			ckJoinSubfolders.UseVisualStyleBackColor = true;
			ckJoinSubfolders.Visible = false;
			ckJoinSubfolders.KeyPress += new KeyPressEventHandler(ck_JoinIndividual_KeyPress);
			// 
			// cmdEditFile
			// 
			cmdEditFile.BackColor = SystemColors.Control;
			cmdEditFile.Enabled = false;
			cmdEditFile.Location = new Point(417, 137);
			cmdEditFile.Name = "cmdEditFile";
			cmdEditFile.Size = new Size(94, 29);
			cmdEditFile.TabIndex = 9;
			cmdEditFile.Text = "Edit File";
			cmdEditFile.UseVisualStyleBackColor = false;
			cmdEditFile.Click += new EventHandler(cmdEditFile_Click);
			// 
			// lnkJoinedFiles
			// 
			lnkJoinedFiles.AutoSize = true;
			lnkJoinedFiles.Location = new Point(22, 375);
			lnkJoinedFiles.Margin = new Padding(2, 0, 2, 0);
			lnkJoinedFiles.Name = "lnkJoinedFiles";
			lnkJoinedFiles.Size = new Size(121, 17);
			lnkJoinedFiles.TabIndex = 6;
			lnkJoinedFiles.TabStop = true;
			lnkJoinedFiles.Text = "Show Joined Files";
			lnkJoinedFiles.Visible = false;
			lnkJoinedFiles.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkJoinedFiles_LinkClicked);
			// 
			// txtJoinFileExtension
			// 
			txtJoinFileExtension.BorderStyle = BorderStyle.FixedSingle;
			txtJoinFileExtension.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point);
			txtJoinFileExtension.Location = new Point(14, 94);
			txtJoinFileExtension.MaxLength = 65536;
			txtJoinFileExtension.Name = "txtJoinFileExtension";
			txtJoinFileExtension.Size = new Size(152, 23);
			txtJoinFileExtension.TabIndex = 5;
			txtJoinFileExtension.Text = "mrc";
			txtJoinFileExtension.Visible = false;
			// 
			// label19
			// 
			label19.AutoSize = true;
			label19.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point);
			label19.Location = new Point(12, 70);
			label19.Name = "label19";
			label19.Size = new Size(77, 17);
			label19.TabIndex = 66;
			label19.Text = "File Types:";
			label19.Visible = false;
			// 
			// ck_JoinIndividual
			// 
			ck_JoinIndividual.AutoSize = true;
			ck_JoinIndividual.Checked = true;
			ck_JoinIndividual.CheckState = CheckState.Checked;
			ck_JoinIndividual.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point);
			ck_JoinIndividual.Location = new Point(14, 20);
			ck_JoinIndividual.Margin = new Padding(2);
			ck_JoinIndividual.Name = "ck_JoinIndividual";
			ck_JoinIndividual.Size = new Size(149, 21);
			ck_JoinIndividual.TabIndex = 3;
			ck_JoinIndividual.Text = "Join Individual Files";
			ck_JoinIndividual.UseVisualStyleBackColor = true;
			ck_JoinIndividual.CheckedChanged += new EventHandler(ck_JoinIndividual_CheckedChanged);
			ck_JoinIndividual.KeyPress += new KeyPressEventHandler(ck_JoinIndividual_KeyPress);
			// 
			// txtJoinDest
			// 
			txtJoinDest.BorderStyle = BorderStyle.FixedSingle;
			txtJoinDest.Location = new Point(20, 118);
			txtJoinDest.MaxLength = 150000;
			txtJoinDest.Name = "txtJoinDest";
			txtJoinDest.Size = new Size(323, 23);
			txtJoinDest.TabIndex = 2;
			// 
			// cmdJoinCancel
			// 
			cmdJoinCancel.BackColor = SystemColors.Control;
			cmdJoinCancel.Location = new Point(417, 100);
			cmdJoinCancel.Name = "cmdJoinCancel";
			cmdJoinCancel.Size = new Size(94, 29);
			cmdJoinCancel.TabIndex = 8;
			cmdJoinCancel.Text = "&Close";
			cmdJoinCancel.UseVisualStyleBackColor = false;
			cmdJoinCancel.Click += new EventHandler(cmdJoinCancel_Click);
			// 
			// cmdJoinProcess
			// 
			cmdJoinProcess.BackColor = SystemColors.Control;
			cmdJoinProcess.Location = new Point(417, 63);
			cmdJoinProcess.Name = "cmdJoinProcess";
			cmdJoinProcess.Size = new Size(94, 29);
			cmdJoinProcess.TabIndex = 7;
			cmdJoinProcess.Text = "&Process";
			cmdJoinProcess.UseVisualStyleBackColor = false;
			cmdJoinProcess.Click += new EventHandler(cmdJoinProcess_Click);
			// 
			// cmdJoinDest
			// 
			cmdJoinDest.Image = (Image)resources.GetObject("cmdJoinDest.Image");
			cmdJoinDest.Location = new Point(352, 116);
			cmdJoinDest.Name = "cmdJoinDest";
			cmdJoinDest.Size = new Size(26, 26);
			cmdJoinDest.SizeMode = PictureBoxSizeMode.Zoom;
			cmdJoinDest.TabIndex = 60;
			cmdJoinDest.TabStop = false;
			cmdJoinDest.Click += new EventHandler(cmdJoinDest_Click);
			// 
			// cmdJoinSource
			// 
			cmdJoinSource.Image = (Image)resources.GetObject("cmdJoinSource.Image");
			cmdJoinSource.Location = new Point(352, 64);
			cmdJoinSource.Name = "cmdJoinSource";
			cmdJoinSource.Size = new Size(26, 26);
			cmdJoinSource.SizeMode = PictureBoxSizeMode.Zoom;
			cmdJoinSource.TabIndex = 59;
			cmdJoinSource.TabStop = false;
			cmdJoinSource.Click += new EventHandler(cmdJoinSource_Click);
			// 
			// txtJoinSource
			// 
			txtJoinSource.BorderStyle = BorderStyle.FixedSingle;
			txtJoinSource.Location = new Point(21, 66);
			txtJoinSource.Name = "txtJoinSource";
			txtJoinSource.Size = new Size(322, 23);
			txtJoinSource.TabIndex = 1;
			// 
			// lb_Join_Files
			// 
			lb_Join_Files.AutoSize = true;
			lb_Join_Files.Location = new Point(18, 98);
			lb_Join_Files.Name = "lb_Join_Files";
			lb_Join_Files.Size = new Size(97, 17);
			lb_Join_Files.TabIndex = 57;
			lb_Join_Files.Text = "File(s) to Join:";
			// 
			// lb_Join_Source
			// 
			lb_Join_Source.AutoSize = true;
			lb_Join_Source.Location = new Point(18, 46);
			lb_Join_Source.Name = "lb_Join_Source";
			lb_Join_Source.Size = new Size(70, 17);
			lb_Join_Source.TabIndex = 56;
			lb_Join_Source.Text = "Save File:";
			// 
			// lb_Join_Header
			// 
			lb_Join_Header.AutoSize = true;
			lb_Join_Header.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point);
			lb_Join_Header.Location = new Point(17, 14);
			lb_Join_Header.Name = "lb_Join_Header";
			lb_Join_Header.Size = new Size(143, 20);
			lb_Join_Header.TabIndex = 55;
			lb_Join_Header.Text = "MARCJoin Utility";
			// 
			// lbJoinStatus
			// 
			lbJoinStatus.Location = new Point(22, 300);
			lbJoinStatus.Name = "lbJoinStatus";
			lbJoinStatus.Size = new Size(352, 56);
			lbJoinStatus.TabIndex = 63;
			lbJoinStatus.Text = "Status:";
			// 
			// groupBox1
			// 
			groupBox1.BackColor = Color.Ivory;
			groupBox1.Controls.Add(ck_JoinIndividual);
			groupBox1.Controls.Add(ckJoinSubfolders);
			groupBox1.Controls.Add(label19);
			groupBox1.Controls.Add(txtJoinFileExtension);
			groupBox1.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Bold, GraphicsUnit.Point);
			groupBox1.Location = new Point(20, 158);
			groupBox1.Margin = new Padding(2, 2, 2, 2);
			groupBox1.Name = "groupBox1";
			groupBox1.Padding = new Padding(2, 2, 2, 2);
			groupBox1.Size = new Size(354, 133);
			groupBox1.TabIndex = 71;
			groupBox1.TabStop = false;
			groupBox1.Text = "Options";
			// 
			// frmMARCJoin
			// 
			AutoScaleDimensions = new SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			BackColor = Color.White;
			ClientSize = new Size(526, 405);
			Controls.Add(groupBox1);
			Controls.Add(cmdEditFile);
			Controls.Add(lnkJoinedFiles);
			Controls.Add(txtJoinDest);
			Controls.Add(cmdJoinCancel);
			Controls.Add(cmdJoinProcess);
			Controls.Add(cmdJoinDest);
			Controls.Add(cmdJoinSource);
			Controls.Add(txtJoinSource);
			Controls.Add(lb_Join_Files);
			Controls.Add(lb_Join_Source);
			Controls.Add(lb_Join_Header);
			Controls.Add(lbJoinStatus);
			Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Icon = (Icon)resources.GetObject("$this.Icon");
			Margin = new Padding(2, 2, 2, 2);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmMARCJoin";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "MARCJoin";
			Load += new EventHandler(frmMARCJoin_Load);
			((ISupportInitialize)cmdJoinDest).EndInit();
			((ISupportInitialize)cmdJoinSource).EndInit();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
