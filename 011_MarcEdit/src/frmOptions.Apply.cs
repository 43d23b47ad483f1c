/*
 * Writes the options form's values to the program's XML settings files when Apply is clicked, and
 * creates shell file-class registry entries for mnemonic files. The click handler runs top to
 * bottom. It first calls two helper savers, then writes keys one by one through
 * cglobal.cxmlini.SaveSettings: mostly to the file at XMLPath(), with the OCLC and ILS profile
 * lists going to IntegrationConfigPath(). Along the way it also changes live state in cglobal
 * (MARC21 flag, 880 rules, Unicode normalization, language), the MARCEDIT_PATH environment
 * variable, the network task folder and the watcher. The local flag startWatcher carries the
 * watcher decision from the top of the handler to its last lines, where a headless copy of the
 * program is launched. The two registry helpers each build a file class under the given root key
 * only when that class is missing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MarcEdit
{
    public partial class frmOptions : Form
    {
        #region Event-Handlers
        /// <summary>
        /// Turns each control's state into a string and passes it to SaveSettings, one call after
        /// another. If a call throws, the keys before it have already been written and the keys
        /// after it are not. Only the watcher shutdown, environment-variable and network-folder
        /// steps catch their own errors. The handler also updates cglobal fields and reloads the
        /// language pack, so it changes the running session as well as the stored settings.
        /// </summary>
        private void cmd_options_apply_Click(object sender, EventArgs e)
        {
            // Set before any save is attempted, so it stays true even if a later step throws;
            // nothing in this handler sets it back to false.
            pDidChange = true;

            // These two run first; an exception from either one stops the handler before any key
            // below is written.
            SaveStartWindowValues();
            SaveBibFileValues();

            // Holds the value stored for notification_settings; it stays 0 unless the combo box
            // has a selection.
            int nIndex = 0;
            // Records that a watcher has to be launched. It is read only at the very end of the
            // handler, after every key has been written.
            bool startWatcher = false;

            // SelectedIndex is -1 when nothing is selected; the guard keeps -1 out of the file, so
            // no selection is stored as "0", the same as the first entry.
            if (cmbNotifications.SelectedIndex >= 0)
                nIndex = cmbNotifications.SelectedIndex;

            // The index is stored as decimal text, for example a third entry gives "2".
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "notification_settings",
                                         nIndex.ToString());
            // The setting is written before the watcher is stopped; a watcher is started only at the
            // end, once every setting is written, so it never reads a half-written settings file.
            if (ckEnableWatcher.Checked)
            {
                // Stored as "1" whether or not a watcher is already running; only the start-up
                // step and the later launch depend on the running check.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "enable_watcher",
                                         "1");

                // A watcher that is already running is left alone, so Apply does not launch
                // another one. Only a stopped watcher sets startWatcher and triggers
                // CreateStartUp.
                if (cglobal.mglobal.IsWatcherRunning() == false)
                {
                    startWatcher = true;
                    CreateStartUp();
                }
            }
            else
            {
                // Any exception from writing "0" or from ShutDownWatcher is swallowed. If the
                // write throws, ShutDownWatcher is skipped, but DeleteStartUp still runs because
                // it sits outside the try.
                try
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                                 "settings",
                                                 "enable_watcher",
                                                 "0");

                    cglobal.mglobal.ShutDownWatcher();
                }
                catch { }

                DeleteStartUp();
            }

            // Errors from reading, setting or deleting MARCEDIT_PATH are swallowed, so a failure
            // here does not stop the remaining settings from being saved.
            try
            {
                if (ckSetEnvironmentVariable.Checked)
                {
                    // The variable is written only when it is absent or empty. An existing value
                    // is kept as it is, even if it names a different folder than AppPath() now
                    // returns.
                    if (String.IsNullOrEmpty(GetEnvironmentalVariable("MARCEDIT_PATH")))
                    {
                        //Trim the trailing directory separator if it exists
                        SetEnvironmentalVariable("MARCEDIT_PATH", cglobal.mglobal.AppPath().TrimEnd(Path.DirectorySeparatorChar));
                    }
                }
                else
                {
                    // Unchecking removes the variable only when it currently has a value, so no
                    // delete call is made when it is already absent.
                    if (!String.IsNullOrEmpty(GetEnvironmentalVariable("MARCEDIT_PATH")))
                    {
                        DeleteEnvironmentalVariable("MARCEDIT_PATH");
                    }
                }
            }
            catch
            {
                //Do nothing; just failing gracefully
            }

            // Stored as "1" or "0", like most switches in this handler; the keys that use other
            // values are noted where they occur.
            if (ck_use_new_oclc_hub.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "use_oclc_hub",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "use_oclc_hub",
                                         "0");
            }

            if (ck_taskbar_enhancements.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "enable_taskbar_jumplist",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "enable_taskbar_jumplist",
                                         "0");
            }

            // preview_all is the flag; the percentage saved just below is written whether or not
            // this box is checked.
            if (ckPreviewProcessAll.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "preview_all",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "preview_all",
                                         "0");
            }
            // The percentage is written exactly as typed, with no numeric check, unlike the font
            // size further down, which goes through IsNumeric.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                     "settings",
                                     "preview_file_percent",
                                     this.txtPreviewPercentage.Text);

            // The three transliteration boxes are saved as raw text; whatever list format they
            // contain is not parsed or checked here.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                     "settings",
                                     "transliteration_fields",
                                     this.txtTransLitFInclude.Text);

            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                     "settings",
                                     "transliteration_subfields_exclude",
                                     this.txtTransLitExcludeSubs.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                     "settings",
                                     "transliteration_subfields_exclude_by_tag",
                                     this.txtTransLitExcludeSubsByTag.Text);

            // check4settingsonline stores "1" or "0"; it is independent of the autoupdate key
            // written later.
            if (ckForSettingsUpdatesOnline.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "check4settingsonline",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "check4settingsonline",
                                         "0");
            }

            // Text that is empty or only whitespace is saved as "", so "   " becomes an empty
            // value. Any other text is saved untrimmed, so " 020 " keeps its spaces.
            if (txt_Ignore_4Insert.Text.Trim().Length == 0)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "ignore_fields_4_insert",
                                         "");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "ignore_fields_4_insert",
                                         txt_Ignore_4Insert.Text);
            }

            if (ckAutoBackupSettings.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "autobackup_settings",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "autobackup_settings",
                                         "0");
            }

            // Each remaining checkbox pair below follows the same pattern: one key, written in
            // both branches, so the key is always refreshed on Apply.
            if (ckLegacyPaging.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "enable_legacy_paging",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "enable_legacy_paging",
                                         "0");
            }

            if (ckRestorePosition.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "enable_position_restore",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "enable_position_restore",
                                         "0");
            }

            //Watcher options - interval
            if (rdContinuousMonitor.Checked)
            {
                // Continuous monitoring stores run type "0" together with a fixed interval of
                // "15"; the time picker is ignored in this branch.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                      "settings",
                                      "watcher_run_type",
                                      "0");

                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                          "settings",
                                          "watcher_interval",
                                          "15");
            }
            else
            {
                // Scheduled mode stores run type "1" and the picker's time in 24-hour "HH:mm"
                // form, so 2:05 PM becomes "14:05". The date part of the picker value is dropped.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                     "settings",
                                     "watcher_run_type",
                                     "1");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "settings",
                                        "watcher_interval",
                                        timepicker.Value.ToString("HH:mm"));
            }

            //Engine preferences - Smart Character Replace, Fix Bad Mnemonics, 
            //                     Highlighting and font replacement, Color Coding
            if (ckEngineReplaceSmartCharacters.Checked)
            {
                // The four engine and editor switches that follow are independent keys; checking
                // one does not affect another.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "engine_fix_smart_quotes",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "engine_fix_smart_quotes",
                                         "0");
            }
            if (ckFixBadMnemonics.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "engine_fix_lcub_rcub",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "engine_fix_lcub_rcub",
                                         "0");
            }
            if (ckEnableHighlighting.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "editor_dohighlight",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "editor_dohighlight",
                                         "0");
            }

            if (ckRemoveFontStyles.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "removefontstyles",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "removefontstyles",
                                         "0");
            }

            // Same rule as the insert-ignore list: blank or whitespace saves "", otherwise the
            // untrimmed text, such as a color name or code, is stored.
            if (txt_highlight_color.Text.Trim().Length > 0)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "editor_highlight_color",
                                         txt_highlight_color.Text);
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "settings",
                                        "editor_highlight_color",
                                        "");
            }

            if (ck_use_office_legacy.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "legacy_excel",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "legacy_excel",
                                         "0");
            }

            // This key is stored as "true"/"false".
            if (ckAtomPub.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                             "settings",
                                             "atompub_enable",
                                             "true");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                             "settings",
                                             "atompub_enable",
                                             "false");
            }

            // Also stored as "true"/"false" rather than "1"/"0".
            if (ckEnforceNormalization.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "settings",
                                        "forceNormalization",
                                        "true");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                    "settings",
                                    "forceNormalization",
                                    "false");
            }

            if (ckEvaluate4Preview.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "evaluate4preview",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "evaluate4preview",
                                         "0");
            }

            // Off is stored as "-1" rather than "0" for this key, and likewise for the click
            // sound, screen-tip and autosave keys below.
            if (cktransparency.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "transparency",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "transparency",
                                         "-1");
            }


            if (ckProvideSoundAccess.Checked)
            {
                // When enabled, the key holds the sound file name "click01.wav" rather than a
                // flag; when disabled it holds "-1".
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "play_click",
                                         "click01.wav");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "settings",
                                        "play_click",
                                        "-1");
            }


            if (ckShowDescriptionInScreenTips.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "show_screentip_descriptions",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "settings",
                                        "show_screentip_descriptions",
                                        "-1");
            }
			// The normal theme and the case where no theme is picked both store "0".
			if (rd_theme_normal.Checked)
			{
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "settings",
                                        "visual_theme",
                                        "0");
            }
            else
            {
                if (cmb_theme_picker.SelectedIndex > -1)
                {
                    // The selected item's text is used as a key into theme_collection, and the
                    // value found there, converted to a string, is what gets stored.
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "settings",
                                        "visual_theme",
                                        this.theme_collection[cmb_theme_picker.Items[cmb_theme_picker.SelectedIndex].ToString()].ToString());
                }
                else
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "settings",
                                        "visual_theme",
                                        "0");
                }
            }
			
            if (ck_touch_friendly.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "touch_friendly",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "touch_friendly",
                                         "0");
            }
			
			if (ckAutosave.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "autosave",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "autosave",
                                         "-1");
            }
			
			// A single checkbox decides office_version, so only "64" or "32" can be stored.
			if (ck64_bit.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "settings",
                                        "office_version",
                                        "64");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                     "settings",
                                     "office_version",
                                     "32");
            }



            UpdatePrimaryAssocation(false);

            // The network timeout text is stored without validation.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "network_folder_timeout",
                                         this.txtNetworkTimeout.Text);


            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                     "settings",
                                     "logging_editor",
                                     "false");

            if (ckLogging.Checked == false)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "logging_editor",
                                         "false");
            }
            else
            {
                // The logging path is written only when logging is on; when it is off,
                // logging_editor_path keeps whatever was stored before.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "logging_editor",
                                         "true");
                //Save location
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "settings",
                                        "logging_editor_path",
                                        txt_logging.Text);
            }

            // Drive and template path are saved as typed, including empty text.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "marctools_drive",
                                         this.txtMARCToolsDrive.Text);

            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                    "settings",
                                    "delimited_text_template_path",
                                    txt_delimited_text_path.Text);


            // Convert.ToInt32 on a bool gives 1 or 0, so these two keys in the "sorting" section
            // hold "1" or "0".
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "sorting",
                                         "f880sort",
                                         Convert.ToInt32(ckSort880.Checked).ToString());

            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "sorting",
                                        "f880sortinfile",
                                        Convert.ToInt32(ck880Infile.Checked).ToString());

            //Network Tasks
            if (!Directory.Exists(txt_network_file_path.Text))
            {
                // A failed folder creation, for example from an invalid path or missing
                // permission, is swallowed. task_folder is saved below either way, so the stored
                // path may name a folder that does not exist.
                try
                {
                    Directory.CreateDirectory(txt_network_file_path.Text);
                }
                catch { }
            }

            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                     "network",
                                     "task_folder",
                                     txt_network_file_path.Text);

            //Check to see if the file exists, if not create it...
            try
            {
                // The file name is the folder text with "_tasks.txt" appended and no separator
                // added. "X\tasks\" gives "X\tasks\_tasks.txt" inside the folder, while "X\tasks"
                // gives "X\tasks_tasks.txt" beside it. Dispose closes the stream that File.Create
                // returns, leaving an empty file. Errors are swallowed.
                if (!File.Exists(txt_network_file_path.Text + "_tasks.txt"))
                    File.Create(txt_network_file_path.Text + "_tasks.txt").Dispose();
            }
            catch { }

            if (ck_enhanced_editor_loading.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "marceditor_enhanced_loading",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "marceditor_enhanced_loading",
                                         "0");
            }

            // Profile names are joined in list order with ";". Items "a" and "b" give "a;b;", and
            // TrimEnd cuts that to "a;b". An empty list stores "".
            String sOCLC = "";

            for (int i = 0; i < lstOCLCProfileBox.Items.Count; i++)
            {
                sOCLC += lstOCLCProfileBox.Items[i].ToString() + ";";
            }

            sOCLC = sOCLC.TrimEnd(';');

            // The profile list goes to IntegrationConfigPath(), a different file from the
            // XMLPath() file used for most keys here.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(),
                                         "oclcapi",
                                         "oclc_profiles",
                                         sOCLC);

            // Runs after the list is stored and passes the form's current_oclc_profile as it
            // stands.
            SaveOCLCProfile(current_oclc_profile);

            if (ckRDATemplates.Checked == false)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "rda_templates",
                                         "0");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "rda_templates",
                                         "1");
            }

            // "0" is written only when the checkbox is both visible and unchecked. When it is
            // hidden, "1" is stored whatever its checked state.
            if (ck_allow_z3950.Visible == true && ck_allow_z3950.Checked == false)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "allow_z3950",
                                         "0");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "allow_z3950",
                                         "1");
            }
            // Besides the key, this branch updates cglobal.IsMARC21Format and
            // cglobal.g880SpecialRules in memory, so the running session follows the choice
            // straight away.
            if (ck_marc21.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "settings",
                                        "marc21_format",
                                        "1");
                cglobal.IsMARC21Format = true;
                if (this.ck880Special.Checked)
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "settings",
                                        "b880NormalizationSpecialRulesEx",
                                        "1");
                    cglobal.g880SpecialRules = true;
                }
                else
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "settings",
                                        "b880NormalizationSpecialRulesEx",
                                        "0");
                    cglobal.g880SpecialRules = false;
                }
            }
            else
            {
                // Outside MARC21, the 880 special rules are forced on (key "1" and flag true), and
                // ck880Special is not consulted.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                       "settings",
                                       "marc21_format",
                                       "0");
                cglobal.IsMARC21Format = false;
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "settings",
                                        "b880NormalizationSpecialRulesEx",
                                        "1");
                cglobal.g880SpecialRules = true;
            }

            // update integration settings
            String sILS = "";

            // Joined the same way as the OCLC list: "x;y", or "" when the list is empty.
            for (int i = 0; i < lstILSProfiles.Items.Count; i++)
            {
                sILS += lstILSProfiles.Items[i].ToString() + ";";
            }

            sILS = sILS.TrimEnd(';');

            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(),
                                         "integrations",
                                         "ils_profiles",
                                         sILS);

            // The default ILS profile is written from current_ils_profile, independently of
            // whether that name appears in the list just saved.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(),
                                         "integrations",
                                         "ils_default_profile",
                                         current_ils_profile);

            //Add in Compile MARC8 Value
            if (ckCompileMarc8.Checked)
            {
                // The MARC8 and UTF8 save flags are two separate keys; both can be stored as "1"
                // at once.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "marceditoralwayssavemarc8",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "marceditoralwayssavemarc8",
                                         "0");
            }

            if (cksaveutf8.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "marceditoralwayssaveutf8",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "marceditoralwayssaveutf8",
                                         "0");
            }

            if (ckDetectProxy.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "detectproxy",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "detectproxy",
                                         "0");
            }

            // marcxml_sax, intellisense and the following keys are plain "1"/"0" switches.
            if (ck_marcxml_sax.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                             "settings",
                                             "marcxml_sax",
                                             "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                             "settings",
                                             "marcxml_sax",
                                             "0");
            }

            if (ck_intellisense.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "intellisense",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "intellisense",
                                         "0");
            }
            // Checked writes "kd" and sets cglobal.UTFNormalization to FormD; unchecked writes "c"
            // and sets FormC. The key and the live value are always set together.
            if (ckKD.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "utfnotation",
                                         "kd");
                cglobal.UTFNormalization = System.Text.NormalizationForm.FormD;
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "utfnotation",
                                         "c");
                cglobal.UTFNormalization = System.Text.NormalizationForm.FormC;
            }

            //Save the encoding in use...
            string sEncoding = cmd_encoding.Text;

            // Empty text, "marc8" and "utf8" in any case skip the name extraction and fall to the
            // else branch, which upper-cases them: "utf8" becomes "UTF8", and "" is stored as "".
            if (sEncoding != "" && sEncoding.ToLower() != "marc8" && sEncoding.ToLower() != "utf8")
            {

                // A purely numeric entry is saved as it is. Otherwise the text before " (" is
                // kept. For example, "iso8859-1 (28591)" has "(" at index 10, so Substring(0, 9)
                // gives "iso8859-1". An entry without a "(" is saved whole.
                if (cglobal.mglobal.IsNumeric(sEncoding, ""))
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                             "settings",
                                             "defaultencoding",
                                             sEncoding);
                }
                else  //Pull the encoding name
                {
                    //iso8859-1 (28591)
                    if (sEncoding.IndexOf("(") > 0)
                        sEncoding = sEncoding.Substring(0, sEncoding.IndexOf("(") - 1).Trim();
                    // Trim removes any spaces left after the cut. For "name  (1)", "(" is at index
                    // 6, Substring(0, 5) gives "name ", and Trim leaves "name".
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                                     "settings",
                                                     "defaultencoding",
                                                     sEncoding);
                }

            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                     "settings",
                                     "defaultencoding",
                                     sEncoding.ToUpper());
            }

            //Font Size Window
            if (cglobal.mglobal.IsNumeric(cmb_global_font_size.Text, "."))
            {
                // Written only when IsNumeric, given ".", accepts the text; otherwise nothing is
                // written and the stored size stays as it was.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "font_size",
                                         cmb_global_font_size.Text);
            }

            // autoupdate and the validator's Update_Rules are separate switches; Update_Rules
            // lives in the "MARCValidator" section as "true"/"false".
            if (ckUpdates.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "autoupdate",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "autoupdate",
                                         "0");
            }
            if (ck_Update_Validator.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "MARCValidator",
                                         "Update_Rules",
                                         "true");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "MARCValidator",
                                         "Update_Rules",
                                         "false");
            }

            //Automatic installation username password
            //Encrypt Password
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "update_username",
                                         txt_install_username.Text);
            // Only the password passes through Encrypt before storage; username and domain are
            // written as typed.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "update_password",
                                         cglobal.mglobal.Encrypt(txt_password_install.Text, "ENCRYPTION_KEY_PLACEHOLDER"));
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "update_domain",
                                         txt_install_domain.Text);

            //Automation Options
            if (txt_pages.Text.Trim().Length > 0)
            {
                // A blank page count falls back to "100"; any other text is stored untrimmed and
                // unchecked.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "recordsperpage",
                                         txt_pages.Text);
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "recordsperpage",
                                         "100");
            }

            if (cmb_encoding.Text.Trim().Length > 0)
            {
                // A blank editor encoding falls back to "UTF8", the same upper-case form the
                // defaultencoding branch above produces for "utf8".
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "editor_encoding",
                                         cmb_encoding.Text);
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "editor_encoding",
                                         "UTF8");
            }

            if (txt_mono.Text.Trim().Length > 0)
            {
                // mono_path is written only when the box is non-blank, so clearing it keeps the
                // earlier stored path.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "mono_path",
                                         txt_mono.Text);
            }

            // Any state other than rd_MSXML checked stores "saxon".
            if (rd_MSXML.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                             "settings",
                                             "xslt_engine",
                                             "msxml");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                             "settings",
                                             "xslt_engine",
                                             "saxon");
            }



            // TempPath is saved as typed, even when empty.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "TempPath",
                                         txt_Temp.Text);

            if (ck_nwindow.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "new_window",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "new_window",
                                         "0");
            }

            // use_append and use_rss store "yes"/"no"; the rss key lives in its own "rss" section.
            if (ck_append.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "use_append",
                                         "yes");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "use_append",
                                         "no");
            }


            if (ck_rss.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "rss",
                                         "use_rss",
                                         "yes");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "rss",
                                         "use_rss",
                                         "no");
            }

            // The five tag boxes are saved verbatim, with no check of tag format.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "control_tag",
                                         txt_ControlNumber.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "settings",
                                        "isbn_tag",
                                        txt_field_isbn.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "call_tag",
                                         txt_Call.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "title_tag",
                                         txt_title.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "author_tag",
                                         txt_Author.Text);

            //Export parameters
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "winsock",
                                        "host",
                                        txt_export_host.Text);
            // Host, port and timeout go to the "winsock" section as raw text; the port is not
            // parsed here.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "winsock",
                                        "port",
                                        txt_export_port.Text);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "winsock",
                                        "timeout",
                                        txt_export_timeout.Text);
            // receipt is stored as "1"/"0" in the same "winsock" section.
            if (ck_export_output.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "winsock",
                                         "receipt",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "winsock",
                                         "receipt",
                                         "0");
            }

            if (ck_Diacritics.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "diacritics",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "diacritics",
                                         "0");
            }

            //push down the value for the preview
            if (ckUsePreview.Checked)
            {
                // usePreview stores "yes"/"no"; the size below is written regardless of this
                // choice.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "usePreview",
                                         "yes");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "usePreview",
                                         "no");
            }

            //Save the size variable
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "usePreviewSize",
                                         txtPSize.Text);

            //Push down Template 
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "template",
                                        txt_editor_template.Text);

            //Push down language font
            if (lst_lang_font.SelectedIndex > -1)
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "font_name",
                                         lst_lang_font.Text);
            else
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "settings",
                                         "font_name",
                                         "Arial");

            //Save Global Message Font and Size
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "font",
                                         "name",
                                         lst_font_props.Items[0].ToString());
            // Name and size are read by position, item 0 then item 1 of lst_font_props, so the
            // list has to hold at least two items with the name first.
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                        "font",
                                        "size",
                                        lst_font_props.Items[1].ToString());




            // With no language selected, no language key is written and the current language stays
            // loaded.
            if (lst_language.SelectedIndex > -1)
            {
                // The selected item's text is looked up in lang_hash_table, and the value found
                // there is what gets stored.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                             "settings",
                                             "language_pack6",
                                             lang_hash_table[lst_language.SelectedItem.ToString()].ToString());
                //Change the Language var and repaint the forms
                cglobal.Lang_Path = lang_hash_table[lst_language.SelectedItem.ToString()].ToString();

                // Lang_Path and gLanguage receive the same value, then LoadLanguage6 loads it, so
                // the new language takes effect in this session right after it is saved.
                cglobal.gLanguage = cglobal.Lang_Path;

                cglobal.LoadLanguage6(cglobal.gLanguage);
            }

            //Save Engine XSLT
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "xslt",
                                         "marcxml",
                                         txt_engine_xslt.Text);
            // The XSLT path above is stored as typed; the namespace flag is "1"/"0" in the same
            // "xslt" section.
            if (ck_engine_namespace.Checked)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "xslt",
                                         "namespace",
                                         "1");
            }
            else
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                         "xslt",
                                         "namespace",
                                         "0");
            }

            // startWatcher is true only when the watcher box was checked and IsWatcherRunning
            // reported false at the top. The launch reuses Application.ExecutablePath, the running
            // program's own executable, with the "/headless" argument.
            if (startWatcher)
                cglobal.mglobal.ExecuteExternalProgram(Application.ExecutablePath, "/headless", false);
            // Raised only when every step above completed without an escaping exception.
            cglobal.mglobal.RaiseMessage("Settings have been saved.");
        }

        #endregion

        #region Reg Code
        /// <summary>
        /// Creates the "MarcEdit.mrk8file" class under root_key's Software\Classes. If the key
        /// already exists, nothing is changed, so stored icon and command paths are not refreshed.
        /// Otherwise it builds the class key, then DefaultIcon and shell\open\command, sets each
        /// default value through the empty name, and closes the keys from the deepest up.
        /// </summary>
        private void CreateMrk8File(RegistryKey root_key)
        {
            RegistryKey key = root_key;

            if (key.OpenSubKey("Software\\Classes\\MarcEdit.mrk8file") == null)
            {
                //If there is no mrk8 file association present - create one
                RegistryKey MarcFile = key.CreateSubKey("Software\\Classes\\MarcEdit.mrk8file");
                // The empty value name sets the key's default value, which Windows shows as the
                // file type's description.
                MarcFile.SetValue("", "Mnemonic UTF8 MarcEditor File");
                RegistryKey dIcon = MarcFile.CreateSubKey("DefaultIcon");
                // AppPath() is joined to "icons" without adding a separator, so the path is valid
                // only when AppPath() ends in one.
                dIcon.SetValue("", cglobal.mglobal.AppPath() + "icons" + Path.DirectorySeparatorChar + "M_Make.ico");
                RegistryKey MarcView = MarcFile.CreateSubKey("shell");
                RegistryKey MarcOpenNew = MarcView.CreateSubKey("open");
                MarcOpenNew.SetValue("", "&Open in the MarcEditor");
                RegistryKey MarcCommand = MarcOpenNew.CreateSubKey("command");

                // The shell replaces %1 with the opened file's path. This class passes the /u
                // switch, while the mrk class below passes /e.
                MarcCommand.SetValue("", cglobal.mglobal.AppPath() + "MarcEdit.exe /u %1");

                // Each handle is closed from the deepest subkey up to the class key.
                MarcCommand.Close();
                MarcOpenNew.Close();
                MarcView.Close();
                dIcon.Close();
                MarcFile.Close();
            }
        }

        /// <summary>
        /// Same steps as the mrk8 method for "MarcEdit.mrkfile", differing only in the description
        /// text and the /e switch in the open command. An existing class key is left untouched.
        /// </summary>
        private void CreateMrkFile(RegistryKey root_key)
        {
            RegistryKey key = root_key;

            if (key.OpenSubKey("Software\\Classes\\MarcEdit.mrkfile") == null)
            {
                //If there is no mrk file association present - create one
                RegistryKey MarcFile = key.CreateSubKey("Software\\Classes\\MarcEdit.mrkfile");
                MarcFile.SetValue("", "Mnemonic MarcEditor File");
                RegistryKey dIcon = MarcFile.CreateSubKey("DefaultIcon");
                dIcon.SetValue("", cglobal.mglobal.AppPath() + "icons" + Path.DirectorySeparatorChar + "M_Make.ico");
                RegistryKey MarcView = MarcFile.CreateSubKey("shell");
                RegistryKey MarcOpenNew = MarcView.CreateSubKey("open");
                MarcOpenNew.SetValue("", "&Open in the MarcEditor");
                RegistryKey MarcCommand = MarcOpenNew.CreateSubKey("command");

                // The command is AppPath() followed directly by "MarcEdit.exe /e %1", so AppPath()
                // needs its trailing separator here too.
                MarcCommand.SetValue("", cglobal.mglobal.AppPath() + "MarcEdit.exe /e %1");

                MarcCommand.Close();
                MarcOpenNew.Close();
                MarcView.Close();
                dIcon.Close();
                MarcFile.Close();
            }
        }
        #endregion
    }
}
