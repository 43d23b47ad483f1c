/*
 * Handles several panels of the options form: moving local task files to a network folder,
 * enabling or disabling controls that depend on a checkbox or radio button, keeping OCLC API
 * profiles in the integration config through cglobal.cxmlini, and adding or removing Windows
 * registry file associations for the .mrc and .mrk extensions. The OCLC handlers share
 * current_oclc_profile, the name of the profile being edited, and store each profile's keys under
 * a "name_" prefix. The association code shares b_assoc_changed: ReadPrimaryFileAssociations
 * clears it after it reads the registry, and UpdatePrimaryAssocation writes only when it is set or
 * a reset forces it. Registry work targets LocalMachine or CurrentUser depending on install type
 * and admin rights, and it calls SHChangeNotify after it changes associations.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Text.RegularExpressions;
namespace MarcEdit
{
public partial class frmOptions : System.Windows.Forms.Form 
{
	/// <summary>
	/// Moves task files to the network path in txt_network_file_path. It handles two cases: a new
	/// network folder gets full copies, and an existing one gets a merge. Failures on single files
	/// are collected in error_files instead of stopping the loop, and the user sees one summary at
	/// the end.
	/// </summary>
	private void lnkCopyLocalFiles_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
	{
		
		string error_files = "";
		//Copy tasks
		if(!Directory.Exists(txt_network_file_path.Text))
		{
			// The network folder is new, so every matching file is copied, the local _tasks.txt
			// included. The copy uses overwrite=false, so a file that already exists raises an
			// IOException and is reported as "File Exists".
			System.IO.Directory.CreateDirectory(txt_network_file_path.Text);
			string[] task_files = Directory.GetFiles(cglobal.mglobal.TaskDataPath(true));
			if (task_files.Length > 0)
			{
				foreach (string filepath in task_files)
				{
					try {
                        string filename = Path.GetFileName(filepath);
                        // Only the task index (a name containing "_tasks.txt") and the individual
                        // task files (names starting "tasksfile") are moved. Any other file in the
                        // task folder stays where it is.
                        if (filename.IndexOf("_tasks.txt") > -1 || filename.StartsWith("tasksfile"))
                        {
                            // The copy runs before the rename. If the copy throws, the local file
                            // keeps its name and is not turned into a .bak.
                            File.Copy(filepath, Path.Combine(txt_network_file_path.Text, Path.GetFileName(filepath)), false);
                            File.Move(filepath, filepath + ".bak");
                        }
					} catch (IOException) {
							error_files += ("File Exists...not overwritten: " + filepath + "\n");
					} catch {
						error_files += ("File can't copy: " + filepath + "\n");
					}
				}//end
                if (Directory.Exists(cglobal.mglobal.TaskListPath()))
                    cglobal.mglobal.CopyAllFolders(new DirectoryInfo(cglobal.mglobal.TaskListPath()), new DirectoryInfo(Path.Combine(txt_network_file_path.Text, "lists")));
				
				// Mirrors the network folder back into a local sibling folder. The name is built
				// by appending ".network" straight onto the TaskDataPath(true) string.
				cglobal.mglobal.CopyAllFolders(new DirectoryInfo(txt_network_file_path.Text), new DirectoryInfo (cglobal.mglobal.TaskDataPath(true) + ".network" + System.IO.Path.DirectorySeparatorChar));
			}
		}
		else
		{
			//copy over only files that don't exist
			//load _tasks.txt
			string[] data = System.IO.File.ReadAllLines(cglobal.mglobal.TaskDataPath(true) + "_tasks.txt");
			// The network _tasks.txt must exist before the local lines are appended to it at the
			// end of this branch. If the file can't be created, the network location is treated as
			// unwritable and the whole process stops.
			if (!System.IO.File.Exists(System.IO.Path.Combine(txt_network_file_path.Text, "_tasks.txt")))
			{
				try {
					System.IO.File.Create(System.IO.Path.Combine(txt_network_file_path.Text, "_tasks.txt")).Close();
				} catch {
                    cglobal.mglobal.RaiseError("Unable to save to the network space...Stopping process.");
					return;
				}
			}

			//copy task files
			string[] task_files = Directory.GetFiles(cglobal.mglobal.TaskDataPath(true));
			if (task_files.Length > 0)
			{
				foreach (string filepath in task_files)
				{
					try {
						if (Path.GetFileName(filepath).IndexOf("_tasks.txt") > -1 || Path.GetFileName(filepath).StartsWith("tasksfile"))
						{
                            // In the merge case the local _tasks.txt is not copied, which would
                            // clash with the network copy. It is only renamed to .bak, because its
                            // lines are appended below.
                            if (Path.GetFileName(filepath).IndexOf("_tasks.txt") > -1)
                            {
                                File.Move(filepath, filepath + ".bak");
                            } else {
                                File.Copy(filepath, Path.Combine(txt_network_file_path.Text, Path.GetFileName(filepath)), false);
                                File.Move(filepath, filepath + ".bak");
                            }
						}
					} catch (IOException) {
							error_files += ("File Exists...not overwritten: " + filepath + "\n");
					} catch {
						error_files += ("File can't copy: " + filepath + "\n");
					}
				}//end
				
				// Appends the local index lines after the existing network entries. This step sits
				// inside the task_files.Length > 0 check, so it runs only when the local task
				// folder had files.
				System.IO.File.AppendAllLines(Path.Combine(txt_network_file_path.Text, "_tasks.txt"), data);
				//copy _list files as needed
                if (Directory.Exists(cglobal.mglobal.TaskListPath()))
                    cglobal.mglobal.CopyAllFolders(new DirectoryInfo(cglobal.mglobal.TaskListPath()), new DirectoryInfo(Path.Combine(txt_network_file_path.Text, "lists")));
				cglobal.mglobal.CopyAllFolders(new DirectoryInfo(txt_network_file_path.Text), new DirectoryInfo (cglobal.mglobal.TaskDataPath(true) + ".network" + System.IO.Path.DirectorySeparatorChar));
			}
			
		}
		// Trim keeps whitespace-only content from counting as an error. In practice each recorded
		// error also adds text, so any failed file gives the error summary.
		if (error_files.Trim().Length > 0)
		{
			cglobal.mglobal.RaiseError("Process has completed with errors. \n" + error_files);
		}
		else
		{
			cglobal.mglobal.RaiseMessage("Files have been copied.");
		}
	}
	
	/// <summary>
	/// Keeps the logging label, folder textbox and browse button enabled only while logging is
	/// checked.
	/// </summary>
	private void ckLogging_CheckedChanged(object sender, System.EventArgs e)
	{
		bool enable_disable = ckLogging.Checked;
	
		label37.Enabled = enable_disable;
		txt_logging.Enabled = enable_disable;
		cmdLogging.Enabled = enable_disable;
	}
	
	private void cmdLogging_Click(object sender, System.EventArgs e)
	{
		BrowseForFolder objWinFolders;
		objWinFolders = new BrowseForFolder();
		// The returned folder path goes straight into the textbox, whatever browseDialog returns.
		txt_logging.Text = objWinFolders.browseDialog("Select Logging Folder");
	}
	
	private void lst_language_SelectedIndexChanged(object sender, System.EventArgs e)
	{
	}

	/// <summary>
	/// The theme picker is usable only while the dark theme radio button is selected.
	/// </summary>
	private void rd_theme_dark_CheckedChanged(object sender, System.EventArgs e)
	{
		if (rd_theme_dark.Checked)
		{
			cmb_theme_picker.Enabled = true;
		}
		else
		{
			cmb_theme_picker.Enabled = false;
		}
	}

	private void PEaseOfUse_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
	{

	}

	/// <summary>
	/// Previews the chosen size on the sample label. Non-numeric text makes Convert.ToInt32 throw;
	/// the empty catch swallows it, so the preview keeps its current font.
	/// </summary>
	private void cmb_global_font_size_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		try 
		{
			lb_Example.Font = new Font(lb_Example.Font.FontFamily, Convert.ToInt32(cmb_global_font_size.Text));
		} 
		catch 
		{
		}
	}

	/// <summary>
	/// Only the change to checked is checked against the rule. If Validate_Start_Option fails, the
	/// box is cleared again. That re-raises this event with Checked false, and the outer if ignores
	/// it, so there is no loop.
	/// </summary>
	private void ckstart_clustering_CheckedChanged(object sender, System.EventArgs e)
	{
		if (ckstart_clustering.Checked == true)
		{
			bool validate = Validate_Start_Option();
			if (validate == true)
			{
				ckstart_clustering.Checked = true;
			}
			else
			{
				cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
				ckstart_clustering.Checked = false;
			}
		}
	}

	/// <summary>
	/// Setting Checked raises ckstart_clustering_CheckedChanged, so clicking the picture goes
	/// through the same limit check as clicking the box.
	/// </summary>
	private void pictstart_clustering_Click(object sender, System.EventArgs e)
	{
		ckstart_clustering.Checked = true;
	}

	/// <summary>
	/// ShowDialog blocks until the theme builder closes. Only then does LoadThemes refresh the
	/// picker, so a theme saved there shows up at once.
	/// </summary>
	private void lnkNewTheme_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
	{
		frmThemeBuilder l = new frmThemeBuilder();
		l.ShowDialog();
		LoadThemes();
	}

	/// <summary>
	/// Deletes the theme file for the selected picker entry. theme_collection maps the shown
	/// description to a file name relative to ThemeDataPath(). LoadThemes runs only if the delete
	/// doesn't throw; any error is swallowed.
	/// </summary>
	private void lnkSearch4Themes_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
	{
		if (cmb_theme_picker.SelectedIndex > -1)
		{
			string desc = (string) cmb_theme_picker.Items [cmb_theme_picker.SelectedIndex];
			if (theme_collection.ContainsKey(desc))
			{
				try
				{
					if (File.Exists(cglobal.mglobal.ThemeDataPath() + theme_collection[desc]))
					{
						File.Delete(cglobal.mglobal.ThemeDataPath() + theme_collection[desc]);
					}
					LoadThemes();
				}
				catch{}
			}
		}
	}

    /// <summary>
    /// Tells the caller of this dialog that settings changed, by returning OK when pDidChange is
    /// set.
    /// </summary>
    private void frmOptions_FormClosed(object sender, FormClosedEventArgs e)
    {
        if (pDidChange)
            DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    private void lnkOCLCAddProfile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        string profile_name = "";
        InputBox.ShowInputBox("Enter Profile Name", "OCLC Profile",
            out profile_name, "");

        if (!String.IsNullOrEmpty(profile_name))
        {
            // Keeps only the ASCII letters A-Z and a-z, so "Work Profile 2" becomes "WorkProfile".
            // This keeps the name usable as a config key prefix in SaveOCLCProfile and
            // DeleteOCLCProfile.
            string new_profile = Regex.Replace(profile_name, "[^a-zA-Z]", "");
            // Clears the edit fields so the new profile starts blank. Nothing is written to the
            // config here; the profile is only added to the list and made current.
            ResetOCLCValues();
            current_oclc_profile = new_profile;
            lstOCLCProfileBox.Items.Add(new_profile);
            lstOCLCProfileBox.SelectedIndex = lstOCLCProfileBox.Items.Count - 1;
        }
    }

    private void ResetOCLCValues()
    {
        txtOCLCMetadataKey.Text = "";
        txtOCLCSecretKey.Text = "";
        txt_InstCode.Text = "";
        txt_HoldingCode.Text = "";
        txtOCLCAffiliate.Text = "";
        // Unchecking the box raises ck_oclc_enable_affiliate_CheckedChanged, which also disables
        // the affiliate textbox and label.
        ck_oclc_enable_affiliate.Checked = false;
    }

    private void lnkOCLCDeleteProfile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        if (lstOCLCProfileBox.SelectedIndex > -1)
        {
            // The name is read before RemoveAt, because removing the item shifts the index.
            string profile_name = lstOCLCProfileBox.Items[lstOCLCProfileBox.SelectedIndex].ToString();
            lstOCLCProfileBox.Items.RemoveAt(lstOCLCProfileBox.SelectedIndex);
            DeleteOCLCProfile(profile_name);          
        }
    }

    /// <summary>
    /// Removes a profile's stored settings. A named profile, for example "work", has keys such as
    /// "work_secretkey" in the "oclcapi" section, and those are deleted. The "default" profile uses
    /// the keys with no prefix; those are overwritten with empty strings instead of deleted, so the
    /// entries stay in the config.
    /// </summary>
    private void DeleteOCLCProfile(string prefix)
    {
        if (prefix != "default")
        {
            prefix += "_";
            cglobal.cxmlini.DeleteSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "searchkey");
            cglobal.cxmlini.DeleteSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "metadatakey");
            cglobal.cxmlini.DeleteSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "secretkey");
            cglobal.cxmlini.DeleteSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "principalID");
            cglobal.cxmlini.DeleteSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "principalIDNS");
            cglobal.cxmlini.DeleteSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "instcode");
            cglobal.cxmlini.DeleteSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "affil_inst_code");
            cglobal.cxmlini.DeleteSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "holdingscode");
            cglobal.cxmlini.DeleteSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "schema");
        }
        else
        {
            prefix = "";
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "searchkey", "");
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "metadatakey", "");
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "secretkey", "");
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "principalID", "");
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "principalIDNS", "");
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "instcode", "");
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "affil_inst_code", "");
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "holdingscode", "");
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", prefix + "schema", "");
        }
    }
    private void txtOCLCSearchKey_TextChanged(object sender, EventArgs e)
    {
        
    }

    private void txtOCLCMetadataKey_TextChanged(object sender, EventArgs e)
    {
        
    }

    private void txtOCLCSecretKey_TextChanged(object sender, EventArgs e)
    {
        
    }

    private void txtOCLCprincipalID_TextChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// The prompt appears before the selection is checked, so the user is asked even when nothing
    /// is selected. "Yes" makes the selected entry current and loads its values into the fields.
    /// </summary>
    private void lstOCLCProfileBox_DoubleClick(object sender, EventArgs e)
    {
        DialogResult dr = MessageBox.Show("Do you want to change profiles?",
               "Change Profiles?",
               MessageBoxButtons.YesNo);

        if (lstOCLCProfileBox.SelectedIndex > -1)
        {
            
            if (dr == DialogResult.Yes)
            {
                string selected = lstOCLCProfileBox.Items[lstOCLCProfileBox.SelectedIndex].ToString();
                current_oclc_profile = selected;
                LoadOCLCValues(selected);
            }
            else
            {
                // On "No", the scan finds the item whose text equals current_oclc_profile and
                // selects it again. The list then shows the profile that is still being edited.
                for (int i = 0; i < lstOCLCProfileBox.Items.Count; i++)
                {
                    if (current_oclc_profile == lstOCLCProfileBox.Items[i].ToString())
                    {
                        lstOCLCProfileBox.SetSelected(i, true);
                        break;
                    }
                }
            }
            
        }
    }

    /// <summary>
    /// Records current_p as the default profile. It then writes the field values under that
    /// profile's key prefix: "" for "default" or a blank name, otherwise "name_". So "work" saves
    /// as "work_metadatakey". The metadata and secret keys are passed through mglobal.Encrypt
    /// before saving; the other values are stored as typed. The searchkey and principalID entries
    /// cleared by DeleteOCLCProfile are not written here.
    /// </summary>
    private void SaveOCLCProfile(string current_p)
    {
        string cp = current_p;
        cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "default_profile", current_p);

        if (cp == "default" || cp.Trim().Length == 0)
        { cp = ""; }
        else { cp += "_"; }

        cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", cp + "metadatakey", cglobal.mglobal.Encrypt(txtOCLCMetadataKey.Text.Trim(), "ENCRYPTION_KEY_PLACEHOLDER"));
        cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", cp + "secretkey", cglobal.mglobal.Encrypt(txtOCLCSecretKey.Text.Trim(), "ENCRYPTION_KEY_PLACEHOLDER"));
        cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", cp + "instcode", txt_InstCode.Text);
        cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", cp + "affil_inst_code", txtOCLCAffiliate.Text);
        cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", cp + "holdingscode", txt_HoldingCode.Text);
        cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", cp + "schema", cmb_schema.Text);
    }

    private void txtOCLCAffiliate_Click(object sender, EventArgs e)
    {
        txtOCLCAffiliate.Enabled = true;
        lbAffiliate.Enabled = true;
    }

    private void txtOCLCAffiliate_MouseClick(object sender, MouseEventArgs e)
    {
        txtOCLCAffiliate.Enabled = true;
        lbAffiliate.Enabled = true;
    }

    private void ck_oclc_enable_affiliate_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// The affiliate code field and its label follow the checkbox.
    /// </summary>
    private void ck_oclc_enable_affiliate_CheckedChanged(object sender, EventArgs e)
    {
        
        txtOCLCAffiliate.Enabled = ck_oclc_enable_affiliate.Checked;
        lbAffiliate.Enabled = ck_oclc_enable_affiliate.Checked;
    }

    private void label11_Click(object sender, EventArgs e)
    {

    }

    private void txt_ils_username_TextChanged(object sender, EventArgs e)
    {

    }

    private void label45_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Jumps to the MARC editor panel, where the font settings live.
    /// </summary>
    private void lnkMarcEditorFont_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        ShowPanel(PMarcEditor);
    }

    /// <summary>
    /// Flags page counts above 1000 in crimson; 1500 turns red and 999 does not. The network path
    /// box's BackColor is the normal color to restore. Text that is not numeric leaves the color as
    /// it is. A number too large for Int32 throws in Convert, which is swallowed, so that also
    /// leaves the color unchanged.
    /// </summary>
    private void txt_pages_TextChanged(object sender, EventArgs e)
    {
        try
        {
            if (cglobal.mglobal.IsNumeric(txt_pages.Text))
            {
                if (Convert.ToInt32(txt_pages.Text) > 1000)
                {
                    txt_pages.BackColor = Color.Crimson;
                }
                else { txt_pages.BackColor = txt_network_file_path.BackColor; }
            }
        }
        catch { }
    }

    private void ckAtomPub_CheckedChanged(object sender, EventArgs e)
    {
       
    }

    /// <summary>
    /// A CheckBox's Checked value has already toggled when Click fires, so the settings dialog
    /// opens only when the box is being turned on.
    /// </summary>
    private void ckAtomPub_Click(object sender, EventArgs e)
    {
        if (ckAtomPub.Checked == true)
        {
            frmAtomPubSettings obj = new frmAtomPubSettings();
            obj.ShowDialog();
        }
    }

    private void cmd_global_font_Click(object sender, EventArgs e)
    {
        // Starts the color dialog at the current hex value. An unparseable value is ignored, and
        // the dialog keeps its previous color.
        if (txt_highlight_color.Text != "")
        {
            try
            {
                cd.Color = System.Drawing.ColorTranslator.FromHtml(txt_highlight_color.Text);
            } catch {  }
        }

        if (cd.ShowDialog() == DialogResult.OK)
            {
                // Writes the pick back as "#RRGGBB" hex. For example R=255, G=128, B=0 becomes
                // "#FF8000".
                txt_highlight_color.Text = String.Format("#{0:X2}{1:X2}{2:X2}", cd.Color.R, cd.Color.G, cd.Color.B);
            }
    }

    private void ck_Diacritics_CheckedChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// The 880 option only applies with MARC21. Turning MARC21 off disables it and also clears it,
    /// so no checked but disabled state is left over.
    /// </summary>
    private void ck_marc21_CheckedChanged(object sender, EventArgs e)
    {
        if (ck_marc21.Checked)
        {
            ck880Special.Enabled = true;
        }
        else
        {
            ck880Special.Enabled = false;
            ck880Special.Checked = false;
        }
    }

    private void ckEngineReplaceSmartCharacters_CheckedChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Reads one extension per line from extensions.txt. The "\n" split leaves any "\r", and Trim
    /// removes it. Blank lines are skipped. Each extension goes to DeleteExtension with reset=true,
    /// and the text it returns is collected. The primary associations are then reset, and a results
    /// window opens only if some text came back.
    /// </summary>
    private void cmdResetAssociations_Click(object sender, EventArgs e)
    {
        string data = "";
        if (System.IO.File.Exists(cglobal.mglobal.ConfigDataPath() + "extensions.txt"))
        {
            System.IO.StreamReader sr = new System.IO.StreamReader(cglobal.mglobal.ConfigDataPath() + "extensions.txt", false);
            data = sr.ReadToEnd();
            sr.Close();
        }

        string[] extensions = data.Split("\n".ToCharArray());
        string retData = "";
        string tempdata = "";
        for (int i = 0; i < extensions.Length; i++)
        {
            if (!String.IsNullOrEmpty(extensions[i].Trim()))
            {
                DeleteExtension(extensions[i].Trim(), out tempdata, true);
                retData += tempdata;
            }
        }

        try {
            UpdatePrimaryAssocation(true);
        } catch (Exception ex) {
            cglobal.mglobal.RaiseError(ex);
		}

        if (!String.IsNullOrEmpty(retData))
        {
            frmResults l = new frmResults();
            l.LoadString(retData);
            l.Show();
        }
    }

    /// <summary>
    /// Picks the registry root. An admin user on an admin install uses LocalMachine, and a per-user
    /// install uses CurrentUser. An admin install run without admin rights leaves perm false and
    /// root_key null, so nothing is written.
    /// </summary>
    private void UpdatePrimaryAssocation(bool breset = false)
    {
        string key = "Sample Vendor.MarcEdit";
        string stem = "Sample Vendor.MarcEdit 7.5";
        bool perm = false;
        RegistryKey root_key = null;
        if (cglobal.mglobal.IsUserAdministrator() && cglobal.mglobal.IsAdminInstall())
        {
            perm = true;
            root_key = Registry.LocalMachine;           
        }
        else if (!cglobal.mglobal.IsAdminInstall())
        {
            perm = true;
            root_key = Registry.CurrentUser;
        }

        //Remove keys
        if(breset)
        {
            // Clears both the versioned stem and the plain key.
            ResetDefaultAssocations(root_key, stem);
            ResetDefaultAssocations(root_key, key);
        }

        // A reset always counts as a change, so the write block below runs even if no checkbox was
        // touched.
        if (breset)
            b_assoc_changed = true;

        if ((perm) && cglobal.IsWindows && (b_assoc_changed))
        {
                try
                {
                    RegistryKey cur_user_key = root_key;
                    RegistryKey key1 = cur_user_key.OpenSubKey(@"Software\Classes\.mrc", false);

                    // Registers .mrc when its box is checked or during a reset, and otherwise
                    // removes it.
                    if (ck_mrc.Checked || breset)
                    {
                        try
                        {
                            if (breset)
                            {
                                try
                                {
                                    //MarcEdit can't assume that it can't delete that key, so deleting the key no matter what...
                                    RegistryKey classes_root = Registry.ClassesRoot;
                                    // During a reset, it also tries the merged HKEY_CLASSES_ROOT
                                    // view. Any failure there is swallowed.
                                    RegistryKey classkey = classes_root.OpenSubKey(@".mrc", false);
                                    if (classkey != null)
                                    {
                                        DeleteSubKeyTree(classkey, ".mrc");
                                        DeleteSubKeyTree(classkey, "mrcfile");
                                    }
                                    classkey.Close();
                                    classes_root.Close(); 
                                }
                                catch { }
                            }
                        }
                        catch { }

                        // Writes only when the extension key is missing. An existing .mrc key is
                        // left as it is, even if it points elsewhere. The default value names the
                        // ProgID, which is key + ".mrcfile", and CreateMrcfile builds that ProgID
                        // if it doesn't exist yet.
                        if (key1 == null)
                        {
                            key1 = cur_user_key.CreateSubKey(@"Software\Classes\.mrc");
                            key1.SetValue("", key + ".mrcfile");
                        
                        
                            RegistryKey key2 = cur_user_key.OpenSubKey(@"Software\Classes\" + key + ".mrcfile", false);
                            if (key2 == null)
                            {
                                CreateMrcfile(root_key);
                            }
                        }
                    }
                    else
                    {
                        // Unchecked: removes both the extension key and its ProgID. Each removal
                        // is tried on its own, so one failure doesn't block the other.
                        if (key1 != null)
                        {
                            try
                            {
                                DeleteSubKeyTree(cur_user_key, @"Software\Classes\.mrc");
                            }
                            catch { }
                            
                            try
                            {
                                DeleteSubKeyTree(cur_user_key, @"Software\Classes\" + key + ".mrcfile");
                            }
                            catch { }
                            
                        }
                    }
                    // Same steps for .mrk, except the ProgID is key + "_1.mrkfile" and
                    // CreateMrkFile builds it.
                    key1 = cur_user_key.OpenSubKey(@"Software\Classes\.mrk", false);
                    if (ck_mrk_editor.Checked || breset)
                    {
                        if (breset)
                        {
                            try
                            {
                                //MarcEdit can't assume that it can't delete that key, so deleting the key no matter what...
                                RegistryKey classes_root = Registry.ClassesRoot;
                                RegistryKey classkey = classes_root.OpenSubKey(@".mrk", false);
                                if (classkey != null)
                                {
                                    DeleteSubKeyTree(classkey, ".mrk");
                                    DeleteSubKeyTree(classkey, "mrkfile");
                                }
                                classkey.Close();
                                classes_root.Close();
                            }
                            catch { }
                        }
                        if (key1 == null)
                        {
                            key1 = cur_user_key.CreateSubKey(@"Software\Classes\.mrk");
                            key1.SetValue("", key + "_1.mrkfile");
                        
                            RegistryKey key3 = cur_user_key.OpenSubKey(@"Software\Classes\" + key + "_1.mrkfile", false);
                            if (key3 == null)
                            {
                                CreateMrkFile(root_key);
                            }
                        }
                    }
                    else
                    {
                        if (key1 != null)
                        {
                            try
                            {
                                DeleteSubKeyTree(cur_user_key, @"Software\Classes\.mrk");
                            }
                            catch { }
                            
                            try
                            {
                                DeleteSubKeyTree(cur_user_key, @"Software\Classes\" + key + "_1.mrkfile");
                            }
                            catch { }
                            
                        }
                    }

                    if (key1 != null)
                    {
                        key1.Close();
                    }

                    // Tells the shell that associations changed. The catch path below does the
                    // same, so partial changes are also announced before the error is reported.
                    SHChangeNotify(0x08000000, 0x1000, IntPtr.Zero, IntPtr.Zero);

                }
                catch (Exception ex)
                {
                    SHChangeNotify(0x08000000, 0x1000, IntPtr.Zero, IntPtr.Zero);
                    cglobal.mglobal.RaiseError(ex);
                }
            
        }
    }

    /// <summary>
    /// Deletes a subkey tree and ignores every error, such as the key not existing or access being
    /// denied, so cleanup can keep going.
    /// </summary>
    private void DeleteSubKeyTree(RegistryKey rk, string value)
    {
        try { rk.DeleteSubKeyTree(value); } catch { }
    }

    /// <summary>
    /// Removes .mrc, .mrk and .mrk8 association entries for one ProgID stem. For each extension
    /// present under root_key, it deletes the related subkeys, then switches to CurrentUser for the
    /// "*_auto_file" and extension keys.
    /// </summary>
    private void ResetDefaultAssocations(RegistryKey root_key, string stem = "Sample Vendor.MarcEdit 7.5")
    {
        RegistryKey cur_user_key = root_key;
        RegistryKey key1 = null;

        cur_user_key = root_key;

        key1 = cur_user_key.OpenSubKey(@"Software\Classes\.mrc", false);
        if (key1 != null)
        {
            try{ key1.DeleteSubKeyTree(".mrc"); }catch{}

            key1 = cur_user_key.OpenSubKey(".mrcfile", false);
            if (key1 != null)
            { try { key1.DeleteSubKeyTree(".mrcfile"); } catch { } }

            key1 = cur_user_key.OpenSubKey(@"MarcEdit.mrcfile", false);
            if (key1 != null)
            { try { key1.DeleteSubKeyTree(@"MarcEdit.mrcfile"); } catch { } }

            key1 = cur_user_key.OpenSubKey(stem + @".mrcfile", false);
            if (key1 != null)
            { try { key1.DeleteSubKeyTree(stem + @".mrcfile"); } catch { } }

            // The "*_auto_file" keys are looked up under CurrentUser whatever root_key is.
            cur_user_key = Registry.CurrentUser;
            key1 = cur_user_key.OpenSubKey("mrc_auto_file", false);
            if (key1 != null)
            { try { key1.DeleteSubKeyTree("mrc_auto_file"); } catch { } }

            key1 = cur_user_key.OpenSubKey(".mrc", false);
            try { key1.DeleteSubKey(".mrc"); } catch { }
        }

        cur_user_key = root_key;
        key1 = cur_user_key.OpenSubKey(@"Software\Classes\.mrk", false);
        if (key1 != null)
        {
            
            try {key1.DeleteSubKeyTree(".mrk");} catch {}
            
            key1 = cur_user_key.OpenSubKey(".mrkfile", false);
            if (key1 != null)
            { try { key1.DeleteSubKeyTree(".mrkfile"); } catch { } }


            key1 = cur_user_key.OpenSubKey(@"MarcEdit.mrkfile", false);
            if (key1 != null)
            { try { key1.DeleteSubKeyTree(@"MarcEdit.mrkfile"); } catch { } }

            key1 = cur_user_key.OpenSubKey(stem + "_.mrkfile", false);
            if (key1 != null)
            { try { key1.DeleteSubKeyTree(stem + "_1.mrkfile"); } catch { } }

            cur_user_key = Registry.CurrentUser;
            key1 = cur_user_key.OpenSubKey("mrk_auto_file", false);
            if (key1 != null)
            { try { key1.DeleteSubKeyTree("mrk_auto_file"); } catch { } }

            key1 = cur_user_key.OpenSubKey(".mrk", false);
            try { key1.DeleteSubKeyTree(".mrk"); } catch { }
        }

        //Remove mrk8 records
        cur_user_key = root_key;
        key1 = cur_user_key.OpenSubKey(@"Software\Classes\.mrk8", false);
        if (key1 != null)
        {

            try { key1.DeleteSubKeyTree(".mrk8"); }catch {}

            key1 = cur_user_key.OpenSubKey(".mrk8file", false);
            if (key1 != null)
            { try { key1.DeleteSubKeyTree(".mrk8file"); } catch { } }


            key1 = cur_user_key.OpenSubKey(@"MarcEdit.mrk8file", false);
            if (key1 != null)
            { try { key1.DeleteSubKeyTree(@"MarcEdit.mrk8file"); } catch { } }

            cur_user_key = Registry.CurrentUser;
            key1 = cur_user_key.OpenSubKey("mrk8_auto_file", false);
            if (key1 != null)
            { try { key1.DeleteSubKeyTree("mrk8_auto_file"); } catch { } }

            key1 = cur_user_key.OpenSubKey(".mrk8", false);
            if (key1 != null)
            { try { key1.DeleteSubKeyTree(".mrk8"); } catch { } }
        }

        cur_user_key = Registry.CurrentUser;
        // Removes the association toast values for the three extensions from the current user's
        // hive.
        key1 = cur_user_key.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\ApplicationAssociationToasts");
        if (key1 != null)
        {
            try { key1.DeleteValue("mrk_auto_file_.mrk"); }catch { }
            try { key1.DeleteValue("mrk8_auto_file_.mrk8"); } catch { }
            try { key1.DeleteValue("mrc_auto_file_.mrc"); } catch { }
        }

        try
        {
            // A call with any other stem recurses once with the default stem, so both stems are
            // cleared. The default-stem call returns here, so SHChangeNotify runs only in the
            // outer call. UpdatePrimaryAssocation's first call, with the default stem, therefore
            // does not notify, and its second call, with key, does.
            if (stem != "Sample Vendor.MarcEdit 7.5")
            {
                ResetDefaultAssocations(root_key);
            }
            else {
                return;
            }
        }
        catch { }
        SHChangeNotify(0x08000000, 0x1000, IntPtr.Zero, IntPtr.Zero);
    }

    /// <summary>
    /// Sets the association checkboxes from the registry. When changes are impossible (an admin
    /// install without admin rights, or not running on Windows), the boxes are disabled and
    /// pictureBox11, the relaunch-elevated button, is shown instead.
    /// </summary>
    private void ReadPrimaryFileAssociations()
    {
        if ((!cglobal.mglobal.IsUserAdministrator() && cglobal.mglobal.IsAdminInstall()) || (!cglobal.IsWindows))
        {            
            ck_mrc.Enabled = false;
            ck_mrk_editor.Enabled = false;
            ck_mrk8_editor.Enabled = false;
            pictureBox11.Visible = true;
        }
        else
        {

            try
            {
                RegistryKey app_root = null;
                // Uses the same root choice as UpdatePrimaryAssocation, so reads and writes refer
                // to the same hive.
                if (cglobal.mglobal.IsAdminInstall())
                {
                    app_root = Registry.LocalMachine;
                }
                else
                {
                    app_root = Registry.CurrentUser;
                }



                RegistryKey cur_user_root = app_root;
                RegistryKey key1 = cur_user_root.OpenSubKey(@"Software\Classes\.mrc", false);
                // Boxes are only ever set to checked. A missing key leaves the box as it was, not
                // cleared.
                if (key1 != null)
                {
                    ck_mrc.Checked = true;
                    key1.Close();
                }

                RegistryKey key2 = cur_user_root.OpenSubKey(@"Software\Classes\.mrk", false);
                if (key2 != null)
                {
                    ck_mrk_editor.Checked = true;
                    key2.Close();
                }

                RegistryKey key3 = cur_user_root.OpenSubKey(@"Software\Classes\.mrk8", false);
                if (key3 != null)
                {
                    ck_mrk8_editor.Checked = true;
                    key3.Close();
                }

                // Cleared after the boxes are set, so loading alone does not count as a pending
                // change for UpdatePrimaryAssocation.
                b_assoc_changed = false;
            }
            catch (Exception ex)
            {
                cglobal.mglobal.RaiseError(ex);
            }
        }
    }

    private void groupBox5_Enter(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Starts this executable again through the shell with the "runas" verb, which asks Windows for
    /// elevation. It then closes this form so the elevated copy can take over the association
    /// settings.
    /// </summary>
    private void pictureBox11_Click(object sender, EventArgs e)
    {
		System.Diagnostics.Process p = new System.Diagnostics.Process();
        System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(Application.ExecutablePath);
        info.UseShellExecute = true;
        info.Verb = "runas";
        p.StartInfo = info;
        p.Start();
        this.Close();
        
    }

    /// <summary>
    /// Shows a fixed description of the OCLC APIs used, in the results window.
    /// </summary>
    private void pictureBox12_Click(object sender, EventArgs e)
    {
        string msg = "OCLC API Information\n\n" +
            "MarcEdit makes use of the following OCLC API:\n" + 
            "* Registry API -- This is used to retrieve the Registry ID (necessary to create authentication tokens) and resolve OCLC Symbol (as necessary).\n" +
            "* Metadata API -- This is used to download, update, and create local and master bibliographic and holdings data.\n" +
            "* Search API -- This is used to search WorldCat";
        frmResults l = new frmResults();
        l.LoadString(msg);
        l.Show();
    }

    private void lnkWatcher_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {

    }

    /// <summary>
    /// Left empty: switching profiles happens on double-click, with a confirmation, not on a change
    /// of selection.
    /// </summary>
    private void lstOCLCProfileBox_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
}
