/*
 * Handles events on the options form for four groups of settings: watcher profiles, ILS profiles,
 * the limited set of start-window checkboxes, and the link list that switches panels. Watcher
 * entries are kept in lstWatcherProfile as "name<TAB>file" strings, and SaveWatchers writes that
 * list to the _watchers.txt config file after each add, edit or delete. The add and edit handlers
 * clear WatchName and Watchfile before opening frmBuildWatcherProfile and read them back after it
 * closes. The user-folder handler copies the user data folder to a new location, deletes the old
 * folder and creates a symbolic link at the old path.
 */
using System;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using MarcEdit;

namespace MarcEdit
{
	public partial class frmOptions : Form
	{
		private void lnkAddWatcher_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// pCaller gives the dialog a reference to this form, so the dialog can set WatchName
			// and Watchfile while it is open.
			frmBuildWatcherProfile f = new frmBuildWatcherProfile();
			f.pCaller = this;
			// The two fields are cleared first so that values left from an earlier dialog cannot
			// add an entry when this dialog is cancelled.
			WatchName = string.Empty;
			Watchfile = string.Empty;
			f.ShowDialog();

			// The entry is added only when the dialog has set both a name and a file.
			if (!string.IsNullOrEmpty(Watchfile) && !string.IsNullOrEmpty(WatchName))
			{
				// The tab separator must match the Split in the edit and delete handlers, which
				// take the part after the tab as the profile file path.
				lstWatcherProfile.Items.Add(WatchName + "\t" + Watchfile);
				SaveWatchers();
			}
		}

		private void lnkDeleteWatcher_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (lstWatcherProfile.SelectedIndex > -1)
			{
				// For example, an entry "Daily\tdaily.xml" splits into ["Daily", "daily.xml"], and
				// the file "daily.xml" is deleted. An entry with no tab is treated as a bare file
				// path.
				string file_name = lstWatcherProfile.Items[lstWatcherProfile.SelectedIndex].ToString();
				string[] parts = file_name.Split("\t".ToCharArray());
				if (parts.Length >= 2)
				{
					file_name = parts[1];
				}

				if (File.Exists(file_name))
				{
					File.Delete(file_name);
				}

				// The list item is removed whether or not a file existed on disk.
				lstWatcherProfile.Items.RemoveAt(lstWatcherProfile.SelectedIndex);
			}

			// This runs even when nothing is selected, so the file is rewritten from the current
			// list in every case.
			SaveWatchers();
		}

		private void lnkEditWatcher_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (lstWatcherProfile.SelectedIndex > -1)
			{
				frmBuildWatcherProfile f = new frmBuildWatcherProfile();
				f.pCaller = this;
				string name_and_path = lstWatcherProfile.Items[lstWatcherProfile.SelectedIndex].ToString();
				string[] values = name_and_path.Split("\t".ToCharArray());
				if (values.Length >= 2)
				{
					// The dialog loads the profile from the path stored after the tab.
					f.LoadProfile(values[1]);
				}
				else
				{
					//This is an upgrade
					f.LoadProfile(name_and_path);
				}
				// Cleared for the same reason as in the add handler: the entry is only replaced if
				// the dialog sets both values again.
				WatchName = string.Empty;
				Watchfile = string.Empty;
				f.ShowDialog();

				if (!string.IsNullOrEmpty(Watchfile) && !string.IsNullOrEmpty(WatchName))
				{
					// The edited entry replaces the original at the same index, so its position in
					// the list, and therefore in the saved file, stays the same.
					lstWatcherProfile.Items[lstWatcherProfile.SelectedIndex] = WatchName + "\t" + Watchfile;
					SaveWatchers();
				}
			}
		}

		private void lstWatcherProfile_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void SaveWatchers()
		{
			// The second argument, false, overwrites the file rather than appending to it.
			// UTF8Encoding(false) writes no byte order mark. Each list item becomes one line, in
			// list order, so the file always matches the list exactly.
			var objWriter = new StreamWriter(cglobal.mglobal.ConfigDataPath() + "_watchers.txt", false, new System.Text.UTF8Encoding(false));
			for (int i = 0; i < lstWatcherProfile.Items.Count; i++)
			{
				objWriter.WriteLine(lstWatcherProfile.Items[i].ToString());
			}
			objWriter.Close();
		}

		private void POCLCAPI_Paint(object sender, PaintEventArgs e)
		{
		}

		private void txtOCLCprincipalIDNS_TextChanged(object sender, EventArgs e)
		{
		}

		private void label50_Click(object sender, EventArgs e)
		{
		}

		private void PWatcherSettings_Paint(object sender, PaintEventArgs e)
		{
		}

		private void rdScheduleMonitor_CheckedChanged(object sender, EventArgs e)
		{
			// Only the checked state is acted on. Checking this button unchecks the continuous
			// option and enables the time picker used for scheduling.
			if (rdScheduleMonitor.Checked)
			{
				rdContinuousMonitor.Checked = false;
				rdScheduleMonitor.Enabled = true;
				timepicker.Enabled = true;
			}
		}

		private void rdContinuousMonitor_CheckedChanged(object sender, EventArgs e)
		{
			if (rdContinuousMonitor.Enabled)
			{
				rdScheduleMonitor.Enabled = true;
				// The time picker is disabled here, so a schedule time is only editable while the
				// scheduled mode is active.
				timepicker.Enabled = false;
			}
		}

		private void LnkApplicationFont_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ShowPanel(PLanguage);
		}

		private void LinkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ShowPanel(PMarcEditor);
		}

		private void PILSInt_Paint(object sender, PaintEventArgs e)
		{
		}

		private void txtSearchFont_TextChanged(object sender, EventArgs e)
		{
		}

		private void txtSearchFont_KeyUp(object sender, KeyEventArgs e)
		{
		}

		private void lnkAddProfile_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
		{
			frmILSProfileWizard f = new frmILSProfileWizard();
			if (f.ShowDialog() == DialogResult.OK)
			{
				// The list is reloaded only when the wizard returns OK, so a cancelled wizard
				// leaves the list unchanged.
				LoadILSProfiles();
			}
		}

		private void lnkProfileDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string profileName = "";
			if (lstILSProfiles.SelectedIndex > -1)
			{
				profileName = lstILSProfiles.Items[lstILSProfiles.SelectedIndex].ToString();
			}

			DeleteILSProfile(profileName);
			if (lstILSProfiles.SelectedIndex > -1)
			{
				lstILSProfiles.Items.RemoveAt(lstILSProfiles.SelectedIndex);
			}
		}

		private void lnkProfileEdit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string profileName = "";
			if (lstILSProfiles.SelectedIndex > -1)
			{
				profileName = lstILSProfiles.Items[lstILSProfiles.SelectedIndex].ToString();
			}
			else
			{
				cglobal.mglobal.RaiseError("You must select an item to edit.");
				return;
			}

			frmILSProfileWizard f = new frmILSProfileWizard();
			// The wizard is given the selected profile's name so it opens on that profile.
			f.LoadProfile(profileName);
			if (f.ShowDialog() == DialogResult.OK)
			{
				LoadILSProfiles();
			}
		}

		private void lnkSelectProfile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (lstILSProfiles.SelectedIndex > -1)
			{
				current_ils_profile = lstILSProfiles.Items[lstILSProfiles.SelectedIndex].ToString();

				// The choice is saved as ils_default_profile in the integrations section of the
				// integration config file, then shown in the label.
				cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_default_profile", current_ils_profile);

				//Set the default profile.
				lb_selected_profile.Text = current_ils_profile;
			}
			else
			{
				cglobal.mglobal.RaiseError("You must select a profile.");
				return;
			}
		}

		private void picstart_xmleditor_Click(object sender, EventArgs e)
		{
			// Clicking the picture checks the box, which raises its changed event and runs the
			// same limit check as a direct click.
			ckstart_xmleditor.Checked = true;
		}

		private void ckstart_xmleditor_Click(object sender, EventArgs e)
		{
		}

		private void ckstart_xmleditor_CheckedChanged(object sender, EventArgs e)
		{
			if (ckstart_xmleditor.Checked == true)
			{
				// Setting Checked to true when it is already true raises no further event. Setting
				// it to false raises one more event, which then does nothing because the box is
				// unchecked. When Validate_Start_Option returns false, the box ends up unchecked.
				if (this.Validate_Start_Option() == true)
				{
					ckstart_xmleditor.Checked = true;
				}
				else
				{
					cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
					ckstart_xmleditor.Checked = false;
				}
			}
		}

		private void ck_ExtractSelected_CheckStateChanged(object sender, EventArgs e)
		{
			if (ck_ExtractSelected.Checked == true)
			{
				if (this.Validate_Start_Option() == true)
				{
					ck_ExtractSelected.Checked = true;
				}
				else
				{
					cglobal.mglobal.RaiseMessage("Only eight items can be selected.  Unselect on of the options, then reselect");
					ck_ExtractSelected.Checked = false;
				}
			}
		}

		private void pic_ExtractSelected_Click(object sender, EventArgs e)
		{
			ck_ExtractSelected.Checked = true;
		}

		private void ck_start_marccompare_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void ck_start_marccompare_Click(object sender, EventArgs e)
		{
		}

		private void ck_start_marccompare_CheckStateChanged(object sender, EventArgs e)
		{
			if (ck_start_marccompare.Checked == true)
			{
				if (this.Validate_Start_Option() == true)
				{
					ck_start_marccompare.Checked = true;
				}
				else
				{
					cglobal.mglobal.RaiseMessage("Only eight items can be selected.  Unselect on of the options, then reselect");
					ck_start_marccompare.Checked = false;
				}
			}
		}

		private void pict_start_marccompare_Click(object sender, EventArgs e)
		{
			ck_start_marccompare.Checked = true;
		}

		private void start_pict_characterconversion_Click(object sender, EventArgs e)
		{
			ck_start_characterconversion.Checked = true;
		}

		private void ck_start_characterconversion_CheckStateChanged(object sender, EventArgs e)
		{
			// The sender is cast to CheckBox, so this handler can be attached to any checkbox that
			// needs the same limit check.
			CheckBox chk = (CheckBox)sender;
			if (chk.Checked == true)
			{
				if (this.Validate_Start_Option() == true)
				{
					chk.Checked = true;
				}
				else
				{
					cglobal.mglobal.RaiseMessage("Only eight items can be selected.  Unselect on of the options, then reselect");
					chk.Checked = false;
				}
			}
		}

		private void start_pic_unimarc_Click(object sender, EventArgs e)
		{
			ck_start_unimarc.Checked = true;
		}

		private void ck_start_unimarc_CheckStateChanged(object sender, EventArgs e)
		{
			CheckBox chk = (CheckBox)sender;
			if (chk.Checked == true)
			{
				if (this.Validate_Start_Option() == true)
				{
					chk.Checked = true;
				}
				else
				{
					cglobal.mglobal.RaiseMessage("Only eight items can be selected.  Unselect on of the options, then reselect");
					chk.Checked = false;
				}
			}
		}

		private void PMainWindow_Paint(object sender, PaintEventArgs e)
		{
		}

		private void ck_start_hexeditor_CheckStateChanged(object sender, EventArgs e)
		{
			CheckBox chk = (CheckBox)sender;
			if (chk.Checked == true)
			{
				if (this.Validate_Start_Option() == true)
				{
					chk.Checked = true;
				}
				else
				{
					cglobal.mglobal.RaiseMessage("Only eight items can be selected.  Unselect on of the options, then reselect");
					chk.Checked = false;
				}
			}
		}

		private void pict_start_hexeditor_Click(object sender, EventArgs e)
		{
			ck_start_hexeditor.Checked = true;
		}

		private void cmdUserFolderPath_Click(object sender, EventArgs e)
		{
			BrowseForFolder browser = new BrowseForFolder();
			string original_path = cglobal.mglobal.UserDataPath();
			string selected_path = browser.browseDialog("Select New MarcEdit User Data Folder Path", cglobal.mglobal.UserDataPath());
			// An empty or all-whitespace result from the browse dialog means nothing is moved.
			if (selected_path.Trim().Length > 0)
			{
				string true_path = "";

				// When the current user folder is a symbolic link, the data is copied from the
				// folder it resolves to, and the link itself is deleted first.
				if (cglobal.mglobal.IsSymbolic(original_path))
				{
					true_path = cglobal.mglobal.SymLinkRealPath(cglobal.mglobal.UserDataPath());
					// If the link cannot be resolved to a path, the link path itself is used as
					// the source.
					if (true_path.Trim().Length == 0)
					{
						// ReleasePrivateFonts runs in each branch where the original user path is
						// about to be copied and deleted.
						cglobal.ReleasePrivateFonts();
						true_path = original_path;
					}
					else
					{
						try
						{
							Directory.Delete(cglobal.mglobal.UserDataPath(), true);
						}
						catch (Exception E)
						{
							cglobal.mglobal.RaiseError("Unable to move the userpath -- Error message: \n" + E.ToString());
							return;
						}
					}
				}
				else
				{
					cglobal.ReleasePrivateFonts();
					true_path = original_path;
				}

				//Copy all data from the true path to the selected path
				try
				{
					cglobal.mglobal.CopyAllFolders(new DirectoryInfo(true_path), new DirectoryInfo(selected_path));
					// After this deletion, the original user path no longer exists in any branch,
					// which leaves it free for the link created below.
					Directory.Delete(true_path, true);
				}
				catch (Exception err)
				{
					cglobal.mglobal.RaiseError("Unable to move the userpath -- Error message: \n" + err.ToString());
					return;
				}

				try
				{
					(new DirectoryInfo(selected_path)).CreateSymbolicLink(original_path);
				}
				catch (Exception E)
				{
					cglobal.mglobal.RaiseError("Unable to move the userpath -- Error message: \n" + E.ToString());
					return;
				}

				cglobal.mglobal.RaiseMessage("User Path has been reset.");
			}
		}

		private void label32_Click(object sender, EventArgs e)
		{
		}

		private void label60_Click(object sender, EventArgs e)
		{
		}

		private void pictureBox19_Click(object sender, EventArgs e)
		{
			string szOutput = string.Empty;
			// szOutput receives the stored "open" setting from the settings section, with the
			// bibframe2 subfolder of the XSLT path given in the call. The result is the start
			// location for the file dialog, and the chosen file goes into the text box.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.XSLTPath() + "bibframe2" + Path.DirectorySeparatorChar, ref szOutput);
			txtBibframe_XSLT.Text = cglobal.mglobal.OpenFile(szOutput, "XSLT File (*.xsl)|*.xsl|All Files (*.*)|*.*", ".xsl", "Open File");
		}

		private void lnkBibFrame_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		}

		private void pictureBox20_Click(object sender, EventArgs e)
		{
			string szOutput = string.Empty;
			// Same as the picture handler above, but the call passes the XSLT path itself rather
			// than its bibframe2 subfolder.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.XSLTPath(), ref szOutput);
			txtBibframemarc2bib.Text = cglobal.mglobal.OpenFile(szOutput, "XSLT File (*.xsl)|*.xsl|All Files (*.*)|*.*", ".xsl", "Open File");
		}

		private void txtBibframe_baseuri_TextChanged(object sender, EventArgs e)
		{
		}

		private void ckProvideSoundAccess_CheckedChanged(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Toggles the box when Enter is pressed on it, so it can be switched from the keyboard.
		/// </summary>
		private void CheckBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar != (char)Keys.Return)
			{
				return;
			}
			// The check is toggled, not set, so each press of Enter switches the box between
			// checked and unchecked.
			bool x = ((CheckBox)sender).Checked;
			((CheckBox)sender).Checked = !x;
		}

		/// <summary>
		/// This overload takes KeyEventArgs and has an empty body; only the KeyPressEventArgs
		/// overload above toggles the box.
		/// </summary>
		private void CheckBox_KeyPress(object sender, KeyEventArgs e)
		{
		}

		private void lnkMainWindow_Click(object sender, EventArgs e)
		{
			// Each navigation link shows its panel and then moves focus to a control on that
			// panel, so keyboard users land inside the panel they picked.
			ShowPanel(PMainWindow);
			ckstart_delimited.Select();
		}

		private void lnkBibFrame_Click(object sender, EventArgs e)
		{
			ShowPanel(PBibFrame);
			txtBibframe_baseuri.Select();
		}

		private void lnkMarcEditor_Click(object sender, EventArgs e)
		{
			ShowPanel(PMarcEditor);
			txt_editor_template.Select();
		}

		private void lnkMarcEngine_Click(object sender, EventArgs e)
		{
			ShowPanel(PMARCEngine);
			ck_Diacritics.Select();
		}

		private void lnkEaseOfUse_Click(object sender, EventArgs e)
		{
			ShowPanel(PEaseOfUse);
			rd_theme_normal.Select();
		}

		private void lnkFileAssociations_Click(object sender, EventArgs e)
		{
			ShowPanel(PFileAssociations);
			ck_mrc.Select();
		}

		private void lnkLanguage_Click(object sender, EventArgs e)
		{
			ShowPanel(PLanguage);
			lst_lang_font.Select();
		}

		private void lnkFilePaths_Click(object sender, EventArgs e)
		{
			ShowPanel(PLocations);
			txt_network_file_path.Select();
		}

		private void lnkOther_Click(object sender, EventArgs e)
		{
			ShowPanel(POther);
			txt_title.Select();
		}

		private void lnkUpdates_Click(object sender, EventArgs e)
		{
			ShowPanel(PUpdates);
			ckUpdates.Select();
		}

		private void lnkWatcher_Click(object sender, EventArgs e)
		{
			ShowPanel(PWatcherSettings);
			ckEnableWatcher.Select();
		}

		private void lnkILSIntegration_Click(object sender, EventArgs e)
		{
			ShowPanel(PILSInt);
			lnkAddProfile.Select();
		}

		private void lnkOCLCAPI_Click(object sender, EventArgs e)
		{
			// Same as the other navigation links, written with explicit this qualifiers.
			this.ShowPanel(this.POCLCAPI);
			txtOCLCMetadataKey.Select();
		}

		private void groupBox2_Enter(object sender, EventArgs e)
		{
		}

		private void cmdDelimitedTextPath_Click(object sender, EventArgs e)
		{
			BrowseForFolder browser = new BrowseForFolder();
			// The chosen folder is written straight into the text box, with no check on the
			// result.
			txt_delimited_text_path.Text = browser.browseDialog("Select Delimited Text Translator Template Path");
		}

		protected override void Dispose(bool disposing)
		{
			// The standard designer dispose: the components container is disposed only on an
			// explicit dispose and only if it was created, and the base form is always disposed
			// afterwards.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

	}
}
