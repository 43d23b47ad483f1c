/*
 * Wizard page that offers to migrate settings from a prior install or skip it. Either link closes
 * the form, and any close opens the next wizard page modally with the same pWiz and
 * current_settings. Migration runs the export dialog in migrate mode into a temp file, then
 * imports that file as shared settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit.Startup_Wizard
{
	public class frmWizardMigrationData : Form
	{
		internal frmWizardStart pWiz;

		internal Dictionary<string, object> current_settings;

		private IContainer components;

		private LinkLabel lbSelectData4Migrate;

		private PictureBox pictureBox2;

		private Label lbFound;

		private Label label1;

		private LinkLabel lnkSkip;

		public frmWizardMigrationData()
		{
			this.InitializeComponent();
		}

		private void lnkSkip_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			base.Close();
		}

		private void frmWizardMigrationData_Load(object sender, EventArgs e)
		{
			cglobal.mglobal.SizeLabels(this, false);
		}

		private void frmWizardMigrationData_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Runs on every close, whether by skip, after migration or from the title bar, so all
			// paths lead to the same next page.
			frmWizardStartPage4 nextPage = new frmWizardStartPage4()
			{
				pWiz = this.pWiz,
				current_settings = this.current_settings
			};
			nextPage.ShowDialog();
		}

		private void lbSelectData4Migrate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			string migrationFolder = string.Empty;
			// If AppData is not writable, migrationFolder stays empty and the Exists check below
			// skips migration.
			if (cglobal.mglobal.IsDirectoryWritable(folderPath))
			{
				if (!folderPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
				{
					folderPath = folderPath + Path.DirectorySeparatorChar;
				}
				migrationFolder = folderPath + "marcedit" + Path.DirectorySeparatorChar;
			}
			if (Directory.Exists(migrationFolder))
			{
				// Export must finish writing tempFile before the import reads it; errors in either
				// step are swallowed and the form still closes.
				string tempFile = cglobal.mglobal.GenerateTempFile("");
				import_settings_class importSettings = new import_settings_class();
				try
				{
					(new frmExportSettings()
					{
						pSaveFile = tempFile,
						MigrateData = true
					}).ShowDialog();
				}
				catch
				{
				}
				try
				{
					importSettings.ImportSharedSettings(tempFile, true);
				}
				catch
				{
				}
			}
			base.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmWizardMigrationData));
			this.lbSelectData4Migrate = new LinkLabel();
			this.pictureBox2 = new PictureBox();
			this.lbFound = new Label();
			this.label1 = new Label();
			this.lnkSkip = new LinkLabel();
			((ISupportInitialize)this.pictureBox2).BeginInit();
			base.SuspendLayout();
			this.lbSelectData4Migrate.AutoSize = true;
			this.lbSelectData4Migrate.Font = new Font("Microsoft Sans Serif", 10.8f, FontStyle.Regular, GraphicsUnit.Point);
			this.lbSelectData4Migrate.LinkBehavior = LinkBehavior.HoverUnderline;
			this.lbSelectData4Migrate.LinkColor = Color.RoyalBlue;
			this.lbSelectData4Migrate.Location = new Point(19, 123);
			this.lbSelectData4Migrate.Margin = new Padding(2, 0, 2, 0);
			this.lbSelectData4Migrate.Name = "lbSelectData4Migrate";
			this.lbSelectData4Migrate.Size = new Size(154, 18);
			this.lbSelectData4Migrate.TabIndex = 45;
			this.lbSelectData4Migrate.TabStop = true;
			this.lbSelectData4Migrate.Text = "Select Data to Migrate";
			this.lbSelectData4Migrate.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lbSelectData4Migrate_LinkClicked);
			this.pictureBox2.Image = (Image)componentResourceManager.GetObject("pictureBox2.Image");
			this.pictureBox2.Location = new Point(387, 65);
			this.pictureBox2.Margin = new Padding(2);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new Size(190, 180);
			this.pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
			this.pictureBox2.TabIndex = 44;
			this.pictureBox2.TabStop = false;
			this.lbFound.Font = new Font("Microsoft Sans Serif", 10.8f, FontStyle.Regular, GraphicsUnit.Point);
			this.lbFound.Location = new Point(10, 65);
			this.lbFound.Margin = new Padding(2, 0, 2, 0);
			this.lbFound.Name = "lbFound";
			this.lbFound.Size = new Size(362, 51);
			this.lbFound.TabIndex = 43;
			this.lbFound.Text = "Please Select the Data that you would like to Migrate";
			this.label1.AutoSize = true;
			this.label1.Font = new Font("Microsoft Sans Serif", 10.8f, FontStyle.Bold, GraphicsUnit.Point);
			this.label1.ForeColor = Color.DarkGoldenrod;
			this.label1.Location = new Point(9, 18);
			this.label1.Margin = new Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(391, 18);
			this.label1.TabIndex = 42;
			this.label1.Text = "MarcEdit 7.6: Migrate Data from Previous Versions";
			this.lnkSkip.AutoSize = true;
			this.lnkSkip.Font = new Font("Microsoft Sans Serif", 10.8f, FontStyle.Regular, GraphicsUnit.Point);
			this.lnkSkip.LinkBehavior = LinkBehavior.HoverUnderline;
			this.lnkSkip.LinkColor = Color.RoyalBlue;
			this.lnkSkip.Location = new Point(19, 169);
			this.lnkSkip.Margin = new Padding(2, 0, 2, 0);
			this.lnkSkip.Name = "lnkSkip";
			this.lnkSkip.Size = new Size(102, 18);
			this.lnkSkip.TabIndex = 46;
			this.lnkSkip.TabStop = true;
			this.lnkSkip.Text = "Skip Migration";
			this.lnkSkip.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkSkip_LinkClicked);
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.White;
			base.ClientSize = new Size(622, 345);
			base.Controls.Add(this.lnkSkip);
			base.Controls.Add(this.lbSelectData4Migrate);
			base.Controls.Add(this.pictureBox2);
			base.Controls.Add(this.lbFound);
			base.Controls.Add(this.label1);
			this.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Margin = new Padding(2);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmWizardMigrationData";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "MarcEdit 7.6 Startup Wizard: Migrate Data";
			base.FormClosed += new FormClosedEventHandler(this.frmWizardMigrationData_FormClosed);
			base.Load += new EventHandler(this.frmWizardMigrationData_Load);
			((ISupportInitialize)this.pictureBox2).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
