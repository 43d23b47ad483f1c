using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;

namespace MarcEdit
{
    // The options window's handlers that its designer code wires up, and the helpers its pieces call.
    public partial class frmOptions
    {
        private const string RUN_KEY = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string WATCHER_RUN_VALUE = "MarcEdit Watcher";

        #region Pages
        /// <summary>Shows one settings page and hides the others.</summary>
        internal void ShowPanel(Panel p)
        {
            Panel[] pages = { PMainWindow, PMarcEditor, PLanguage, PExport, PMARCEngine, PUpdates, PFileAssociations,
                              PILSInt, POCLCAPI, PLocations, POther, PEaseOfUse, PWatcherSettings, PBibFrame };
            // Every listed page is hidden except p. If p is not in the list, all pages are hidden
            // and p is still brought forward.
            foreach (Panel page in pages)
                page.Visible = page == p;
            // The pages overlap, so p is raised above the others.
            p.BringToFront();
        }

        /// <summary>
        /// Link clicks forward to the matching Click handlers, so both paths show the same page.
        /// </summary>
        private void lnkMainWindow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { lnkMainWindow_Click(sender, e); }
        private void lnkMarcEditor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { lnkMarcEditor_Click(sender, e); }
        private void lnkMarcEngine_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { lnkMarcEngine_Click(sender, e); }
        private void lnkExport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { lnkEaseOfUse_Click(sender, e); }
        private void lnkFileAssociations_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { lnkFileAssociations_Click(sender, e); }
        private void lnkLanguage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { lnkLanguage_Click(sender, e); }
        private void lnkFilePaths_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { lnkFilePaths_Click(sender, e); }
        private void lnkOther_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { lnkOther_Click(sender, e); }
        private void lnkUpdates_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { lnkUpdates_Click(sender, e); }
        private void lnkILSIntegration_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { lnkILSIntegration_Click(sender, e); }
        private void lnkOCLCAPI_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { lnkOCLCAPI_Click(sender, e); }

        /// <summary>
        /// These empty handlers stay because the designer code subscribes to them. Deleting one
        /// without unhooking it breaks the build.
        /// </summary>
        private void PMainWindow_Scroll(object sender, ScrollEventArgs e) { }
        private void PMarcEditor_Scroll(object sender, ScrollEventArgs e) { }
        private void PLanguage_Scroll(object sender, ScrollEventArgs e) { }
        private void PExport_Scroll(object sender, ScrollEventArgs e) { }
        private void PMARCEngine_Scroll(object sender, ScrollEventArgs e) { }
        private void PUpdates_Scroll(object sender, ScrollEventArgs e) { }
        private void PFileAssociations_Scroll(object sender, ScrollEventArgs e) { }
        private void PILSInt_Scroll(object sender, ScrollEventArgs e) { }
        private void POCLCAPI_Scroll(object sender, ScrollEventArgs e) { }
        private void POther_Scroll(object sender, ScrollEventArgs e) { }
        private void PLocations_Paint(object sender, PaintEventArgs e) { }
        private void label35_Click(object sender, EventArgs e) { }
        private void pictureBox5_Click(object sender, EventArgs e) { }
        private void cmd_encoding_SelectedIndexChanged(object sender, EventArgs e) { }

        private void cmd_options_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Start window options
        /// <summary>Checking a start-window tool: undone with a message when the start window is full.</summary>
        private void CheckStartOption(CheckBox box)
        {
            // Only checking is tested against Validate_Start_Option. Unchecking always goes
            // through.
            if (box.Checked && !Validate_Start_Option())
            {
                cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
                // Unchecking raises CheckedChanged again and re-enters this method. Checked is
                // then false, so the test fails at once and no second message appears.
                box.Checked = false;
            }
        }

        private void RenameStartOption(Label label)
        {
            string sReturn = "";
            InputBox.ShowInputBox(label.Text, "Update Label Text", out sReturn);
            // An empty reply, whether cancelled or blank, keeps the current label text.
            if (sReturn.Length > 0)
                label.Text = sReturn;
        }

        private void ckstart_BatchProcess_CheckedChanged(object sender, EventArgs e) { CheckStartOption(ckstart_BatchProcess); }
        private void ckstart_CallNum_CheckedChanged(object sender, EventArgs e) { CheckStartOption(ckstart_CallNum); }
        private void ckstart_ExportTab_CheckedChanged(object sender, EventArgs e) { CheckStartOption(ckstart_ExportTab); }
        private void ckstart_Harvester_CheckedChanged(object sender, EventArgs e) { CheckStartOption(ckstart_Harvester); }
        private void ckstart_Join_CheckedChanged(object sender, EventArgs e) { CheckStartOption(ckstart_Join); }
        private void ckstart_Merge_CheckedChanged(object sender, EventArgs e) { CheckStartOption(ckstart_Merge); }
        private void ckstart_OpenRefine_CheckedChanged(object sender, EventArgs e) { CheckStartOption(ckstart_OpenRefine); }
        private void ckstart_RDA_CheckedChanged(object sender, EventArgs e) { CheckStartOption(ckstart_RDA); }
        private void ckstart_Split_CheckedChanged(object sender, EventArgs e) { CheckStartOption(ckstart_Split); }
        private void ckstart_Validator_CheckedChanged(object sender, EventArgs e) { CheckStartOption(ckstart_Validator); }
        private void ckstart_Z3950_CheckedChanged(object sender, EventArgs e) { CheckStartOption(ckstart_Z3950); }

        private void pictstart_BatchProcess_Click(object sender, EventArgs e) { ckstart_BatchProcess.Checked = !ckstart_BatchProcess.Checked; }
        private void pictstart_CallNum_Click(object sender, EventArgs e) { ckstart_CallNum.Checked = !ckstart_CallNum.Checked; }
        private void pictstart_ExportTab_Click(object sender, EventArgs e) { ckstart_ExportTab.Checked = !ckstart_ExportTab.Checked; }
        private void picstart_OpenRefine_Click(object sender, EventArgs e) { ckstart_OpenRefine.Checked = !ckstart_OpenRefine.Checked; }

        private void txtstart_BatchProcess_Click(object sender, EventArgs e) { RenameStartOption(txtstart_BatchProcess); }
        private void txtstart_CallNum_Click(object sender, EventArgs e) { RenameStartOption(txtstart_CallNum); }
        private void txtstart_ExportTab_Click(object sender, EventArgs e) { RenameStartOption(txtstart_ExportTab); }
        private void txtstart_OpenRefine_Click(object sender, EventArgs e) { RenameStartOption(txtstart_OpenRefine); }

        /// <summary>
        /// Reads the start window's eight UserDefined slots ("Key&lt;TAB&gt;label", as SaveStartWindowValues
        /// writes them) back into the tool checkboxes and their labels.
        /// </summary>
        private void LoadStartWindowValues()
        {
            for (int i = 1; i <= 8; i++)
            {
                string value = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined" + i, "", ref value);
                string[] parts = value.Split('\t');
                // A slot must hold at least one tab, as in "Join\tJoin Files", which checks
                // ckstart_Join and labels it "Join Files". Empty slots and slots without a tab are
                // skipped. Text after a second tab is ignored.
                if (parts.Length < 2) continue;

                CheckBox box; Label label;
                switch (parts[0])
                {
                    case "Delimiter": box = ckstart_delimited; label = txtstart_Delimiter; break;
                    case "OpenRefine": box = ckstart_OpenRefine; label = txtstart_OpenRefine; break;
                    case "Explorer": box = ckstart_Explorer; label = txtstart_Explorer; break;
                    case "Harvester": box = ckstart_Harvester; label = txtstart_Harvester; break;
                    case "Z3950": box = ckstart_Z3950; label = txtstart_Z3950; break;
                    case "Join": box = ckstart_Join; label = txtstart_Join; break;
                    case "Split": box = ckstart_Split; label = txtstart_Split; break;
                    case "Merge": box = ckstart_Merge; label = txtstart_Merge; break;
                    case "RDA": box = ckstart_RDA; label = txtstart_RDA; break;
                    case "Validator": box = ckstart_Validator; label = txtstart_Validator; break;
                    case "ExportTab": box = ckstart_ExportTab; label = txtstart_ExportTab; break;
                    case "CallNum": box = ckstart_CallNum; label = txtstart_CallNum; break;
                    case "BatchProcess": box = ckstart_BatchProcess; label = txtstart_BatchProcess; break;
                    case "Clustering": box = ckstart_clustering; label = txtstart_Clustering; break;
                    case "XmlEditor": box = ckstart_xmleditor; label = txtstart_xmleditor; break;
                    case "ExtractSelected": box = ck_ExtractSelected; label = txt_start_extractselected; break;
                    case "RobertCompare": box = ck_start_marccompare; label = txt_start_marccompare; break;
                    case "CharacterConvert": box = ck_start_characterconversion; label = txt_start_characterconvert; break;
                    case "UnimarcTools": box = ck_start_unimarc; label = txt_start_unimarc; break;
                    case "HexEditor": box = ck_start_hexeditor; label = txt_start_hexeditor; break;
                    // Unknown keys are skipped. This loop only ever checks boxes, so boxes not
                    // named in any slot keep whatever state they already had.
                    default: continue;
                }
                box.Checked = true;
                label.Text = parts[1];
            }
        }
        #endregion

        #region Settings pages
        private void ck64_bit_CheckedChanged(object sender, EventArgs e)
        {
            // Each of the pair sets the other to the opposite value. Setting Checked to the value
            // it already holds raises no CheckedChanged, so the two settle after one round instead
            // of looping.
            ck_32bit.Checked = !ck64_bit.Checked;
        }

        private void ck_32bit_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of ck64_bit_CheckedChanged. Whichever box the user clicks wins, and the other
            // always ends up opposite.
            ck64_bit.Checked = !ck_32bit.Checked;
        }

        /// <summary>"Show Text": shows or masks the OCLC keys.</summary>
        private void ckshow_CheckedChanged(object sender, EventArgs e)
        {
            // '\0' shows the text as typed, and '*' masks every character.
            char mask = ckshow.Checked ? '\0' : '*';
            txtOCLCSecretKey.PasswordChar = mask;
            txtOCLCMetadataKey.PasswordChar = mask;
        }

        private void btn_task_network_Click(object sender, EventArgs e)
        {
            string path = new BrowseForFolder().browseDialog("Select Network Task Folder", txt_network_file_path.Text);
            // An empty path from the dialog leaves the field unchanged.
            if (path.Length == 0) return;
            // A separator is appended so the stored folder always ends in one, e.g. C:\tasks
            // becomes C:\tasks\.
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                path += Path.DirectorySeparatorChar;
            txt_network_file_path.Text = path;
        }

        /// <summary>Resets the network task folder to the local task folder.</summary>
        private void pictureBox3_Click_1(object sender, EventArgs e)
        {
            txt_network_file_path.Text = cglobal.mglobal.TaskDataPath(true);
        }

        private void cmdMARCToolsDrive_Click(object sender, EventArgs e)
        {
            string path = new BrowseForFolder().browseDialog("Select Default MARC Tools Drive Path", txtMARCToolsDrive.Text);
            // As with the network folder, an empty path keeps the old value, but no separator is
            // appended here.
            if (path.Length > 0)
                txtMARCToolsDrive.Text = path;
        }

        /// <summary>Fills the theme picker with the name of each theme file in the theme folder.</summary>
        private void LoadThemes()
        {
            cmb_theme_picker.Items.Clear();
            theme_collection.Clear();
            // A missing theme folder leaves both the picker and theme_collection empty.
            if (!Directory.Exists(cglobal.mglobal.ThemeDataPath())) return;

            foreach (string file in Directory.GetFiles(cglobal.mglobal.ThemeDataPath(), "*.xml"))
            {
                // Files that fail to parse or lack /theme/name throw here, and the empty catch
                // drops them. One bad file never stops the rest from loading.
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(file);
                    string name = doc.SelectSingleNode("/theme/name").InnerText;
                    // When two files share a theme name, the one Directory.GetFiles returns first
                    // wins, and that order is not guaranteed.
                    if (theme_collection.ContainsKey(name)) continue;
                    theme_collection.Add(name, Path.GetFileName(file));
                    cmb_theme_picker.Items.Add(name);
                }
                catch { }
            }
        }

        /// <summary>Fills the OCLC fields from a stored profile; "" loads the default profile.</summary>
        private void LoadOCLCValues(string profile)
        {
            mglobal.oclc_profile p = cglobal.mglobal.LoadOCLCCurrentProfile(profile);
            // An empty profile name from the store is recorded as "default".
            current_oclc_profile = string.IsNullOrEmpty(p.current_profile) ? "default" : p.current_profile;
            txtOCLCMetadataKey.Text = p.metadata_key;
            txtOCLCSecretKey.Text = p.secret_key;
            txt_InstCode.Text = p.inst_code;
            txtOCLCAffiliate.Text = p.affiliate_code;
            // The affiliate box follows whether a stored code exists. An empty code leaves it
            // unchecked.
            ck_oclc_enable_affiliate.Checked = !string.IsNullOrEmpty(p.affiliate_code);
            txt_HoldingCode.Text = p.holdings_code;
            cmb_schema.Text = p.schema;
        }

        /// <summary>Removes the stored settings of an ILS profile; the default profile's are blanked.</summary>
        private void DeleteILSProfile(string profileName)
        {
            if (string.IsNullOrEmpty(profileName)) return;
            // "default" matches in any case. Its keys carry no profile name ("ils_hostname").
            // Other profiles put the name before the key, e.g. "work" gives "ils_workhostname".
            string prefix = profileName.ToLower() == "default" ? "ils_" : "ils_" + profileName;
            string[] keys = { "hostname", "username", "password", "name", "ignore_ssl", "use_proxy", "use_oauth", "z3950", "z3950_id" };
            foreach (string key in keys)
            {
                // The default profile's keys are overwritten with "" rather than removed. Every
                // other profile's keys are deleted.
                if (prefix == "ils_")
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", prefix + key, "");
                else
                    cglobal.cxmlini.DeleteSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", prefix + key);
            }
        }
        #endregion

        #region OCLC
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mglobal.OpenURL("https://platform.worldcat.org/wskey/");
        }

        /// <summary>
        /// "Validate Services": asks the OCLC token service for a session with the keys as typed and
        /// records the outcome as IsValidate, which enables or disables the OCLC menus.
        /// </summary>
        private void cmdValidateKeys_Click(object sender, EventArgs e)
        {
            // Keys are trimmed so stray whitespace from pasting does not make validation fail.
            oclc_api.oclc_api_authentication auth = new oclc_api.oclc_api_authentication(txtOCLCMetadataKey.Text.Trim(), txtOCLCSecretKey.Text.Trim(), "", "");
            auth.SetProxy = cglobal.PublicProxy;
            auth.InstSymbol = txt_InstCode.Text.Trim();
            // The affiliate code is sent only while the box is checked, even if the field holds
            // text.
            if (ck_oclc_enable_affiliate.Checked)
                auth.AttributeSymbol = txtOCLCAffiliate.Text.Trim();

            // Session_Information runs on the UI thread, and the window does not respond until it
            // returns.
            Cursor = Cursors.WaitCursor;
            System.Collections.Hashtable session = auth.Session_Information();
            Cursor = Cursors.Default;

            // A null session counts as failure. IsValidate is written as "0" or "1" before the
            // message is shown.
            if (session == null)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "IsValidate", "0");
                cglobal.mglobal.RaiseError("The OCLC keys could not be validated.\n" + auth.LastError);
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "IsValidate", "1");
                cglobal.mglobal.RaiseMessage("The OCLC keys have been validated.");
            }
        }

        /// <summary>"Get Holding Codes": lists the holding codes stored in the saved OCLC profiles in the holding code box.</summary>
        private void lnkGetCodes_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string profiles = "";
            // Profiles are separated by ';'. A missing setting reads as "default", and an empty
            // entry such as one after a trailing ';' loads the default profile.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "oclc_profiles", "default", ref profiles);
            string current = txt_HoldingCode.Text;
            txt_HoldingCode.Items.Clear();
            foreach (string profile in profiles.Split(';'))
            {
                string code = cglobal.mglobal.LoadOCLCCurrentProfile(profile.Length == 0 ? "default" : profile).holdings_code;
                if (!string.IsNullOrEmpty(code) && !txt_HoldingCode.Items.Contains(code))
                    txt_HoldingCode.Items.Add(code);
            }
            // The typed text is saved before Items.Clear and put back here, so rebuilding the list
            // never changes it.
            txt_HoldingCode.Text = current;
            // The list drops down only when at least one code was found.
            txt_HoldingCode.DroppedDown = txt_HoldingCode.Items.Count > 0;
        }
        #endregion

        #region Watcher and system settings
        /// <summary>Lists the watcher profiles saved by SaveWatchers; the list is usable only while the watcher is enabled.</summary>
        private void LoadWatcher()
        {
            lstWatcherProfile.Items.Clear();
            // "_watchers.txt" is appended to ConfigDataPath with no separator added. Blank lines
            // are skipped.
            string file = cglobal.mglobal.ConfigDataPath() + "_watchers.txt";
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.Trim().Length > 0)
                        lstWatcherProfile.Items.Add(line);
                }
            }
            // The list is filled even while the watcher is off, but is only usable when it is
            // enabled.
            lstWatcherProfile.Enabled = ckEnableWatcher.Checked;
        }

        /// <summary>Starts the headless watcher when the user logs on (the Run key of the current user).</summary>
        private void CreateStartUp()
        {
            // CreateSubKey also opens an existing key, so repeated calls overwrite the one value.
            // The path is quoted so an install folder with spaces stays a single argument.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RUN_KEY))
                key.SetValue(WATCHER_RUN_VALUE, "\"" + Application.ExecutablePath + "\" /headless");
        }

        private void DeleteStartUp()
        {
            // OpenSubKey returns null when the Run key is absent. Passing false to DeleteValue
            // keeps a missing value from throwing, so this is a no-op when the watcher was never
            // registered.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RUN_KEY, true))
                key?.DeleteValue(WATCHER_RUN_VALUE, false);
        }

        private string GetEnvironmentalVariable(string name)
        {
            // Returns null when the user has no such variable.
            return Environment.GetEnvironmentVariable(name, EnvironmentVariableTarget.User);
        }

        private void SetEnvironmentalVariable(string name, string value)
        {
            // With the User target the value is written for the user only. The running process's
            // own environment does not change.
            Environment.SetEnvironmentVariable(name, value, EnvironmentVariableTarget.User);
        }

        private void DeleteEnvironmentalVariable(string name)
        {
            // Passing null deletes the user variable rather than storing an empty one.
            Environment.SetEnvironmentVariable(name, null, EnvironmentVariableTarget.User);
        }
        #endregion
    }
}
