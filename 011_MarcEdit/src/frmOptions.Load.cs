/*
 * Fills every control on the options form from stored settings when the form loads. Nearly all
 * values come from the main settings XML at XMLPath(), plus a few from the integration config,
 * through cglobal.cxmlini.GetSettings; each call passes a file, a section, a key and a fallback
 * string, and the value comes back through the ref argument. frmOptions_Load then maps each string
 * onto a checkbox, radio button, text box or list, mostly by exact comparison with markers such as
 * "1", "true", "yes" or "-1". Helper loaders run at fixed points in that sequence. LoadILSProfiles
 * fills the ILS profile list and sets the current_ils_profile field.
 */
#region

using ftpbrowseDialog;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using System;
using System.Collections;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;


#endregion

namespace MarcEdit {
    public partial class frmOptions : Form
    {
        /// <summary>
        /// Load handler for the form. The steps run top to bottom with no early exit, so a setting
        /// read later can depend on controls or fields prepared earlier, such as the time picker or
        /// the theme list.
        /// </summary>
        private void frmOptions_Load(object sender, EventArgs e)
        {
            // The picker is switched to a time-only spin control here, before the scheduled
            // watcher time is written into it further down, so only hour and minute are edited.
            timepicker.Format = DateTimePickerFormat.Time;
            timepicker.ShowUpDown = true;
            LoadBibFrameValues();
            string buffer = "";
            // Any stored value other than "0" ticks the ILS checkbox. A "0" leaves the checkbox as
            // the designer set it.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_enabled", "0", ref buffer);
            if (buffer != "0"){ck_ils_enable.Checked = true;}

           // cmb_theme_picker is searched by name further down in this method, so that search sees
           // whatever items the box holds after this call.
           LoadThemes();
            
            cglobal.mglobal.SizeLabels(this,false);

            // sflag is reused for many keys. Each GetSettings call overwrites it through ref, so
            // its value only means something right after the call that filled it.
            string sflag = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "preview_all", "1", ref sflag);
            if (sflag == "1") {
                ckPreviewProcessAll.Checked = true;
            } else {
                ckPreviewProcessAll.Checked = false;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "preview_file_percent", "80", ref sflag);
            txtPreviewPercentage.Text = sflag;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "enable_taskbar_jumplist", "1", ref sflag);
            if (sflag == "1") {
                ck_taskbar_enhancements.Checked = true;
            } else {
                ck_taskbar_enhancements.Checked = false;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "notification_settings", "0", ref sflag);
            // Convert.ToInt32 throws on text that is not a number, and SelectedIndex throws when
            // the number is past the list. Both cases select entry 0. For example, "2" picks the
            // third entry, and "abc" or "99" on a short list picks the first.
            try {
                cmbNotifications.SelectedIndex = Convert.ToInt32(sflag);
            } catch {
                cmbNotifications.SelectedIndex = 0;
            }

            // For the three transliteration lists, an empty stored value leaves the text box with
            // its designer text instead of blanking it.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "transliteration_fields", "100,110,111,130,240,245,246,250,260,264,440,490,600,610,611,630,651,700,710,711,730,740,800,830", ref sflag);
            if (!string.IsNullOrEmpty(sflag)) {
                txtTransLitFInclude.Text = sflag;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "transliteration_subfields_exclude", "uvxy0123456789", ref sflag);
            if (!string.IsNullOrEmpty(sflag)) {
                txtTransLitExcludeSubs.Text = sflag;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "transliteration_subfields_exclude_by_tag", "100$e,110$e,111$j,246$i,260$c,264$c,650$a,700$e,700$i,710$e,710$i,711$i,711$j,730$i", ref sflag);
            if (!string.IsNullOrEmpty(sflag)) {
                txtTransLitExcludeSubsByTag.Text = sflag;
            }

            // The helper reads MARCEDIT_PATH. Any non-empty value ticks the box. An exception
            // leaves the checkbox unchanged rather than stopping the load.
            try {
                string path = GetEnvironmentalVariable("MARCEDIT_PATH");
                if (!string.IsNullOrEmpty(path)) {
                    ckSetEnvironmentVariable.Checked = true;
                } else {
                    ckSetEnvironmentVariable.Checked = false;
                }
            } catch {

            }

            // hubStatus is a separate variable, so this read cannot disturb sflag. Only "1" ticks
            // the box.
            string hubStatus = "1";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "use_oclc_hub", "1", ref hubStatus);
            if (hubStatus == "1") {
                ck_use_new_oclc_hub.Checked = true;
            } else {
                ck_use_new_oclc_hub.Checked = false;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "ignore_fields_4_insert", "", ref sflag);
            txt_Ignore_4Insert.Text = sflag;

            // The date of the last settings backup is shown only when automatic backup is on.
            // GetLastBackup returns a tuple, and its first item becomes the label text.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autobackup_settings", "1", ref sflag);
            if (sflag == "1") {
                ckAutoBackupSettings.Checked = true;
                this.lbbackdate.Text = (cglobal.mglobal.GetLastBackup().Item1);
            } else {
                ckAutoBackupSettings.Checked = false;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "enable_legacy_paging", "0", ref sflag);
            if (sflag == "1") {
                ckLegacyPaging.Checked = true;
            } else {
                ckLegacyPaging.Checked = false;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "enable_position_restore", "1", ref sflag);
            if (sflag == "1") {
                ckRestorePosition.Checked = true;
            } else {
                ckRestorePosition.Checked = false;
            }


            // LoadWatcher is called after the enable flag is shown. The run type and time are read
            // after it.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "enable_watcher", "0", ref sflag);
            if (sflag == "1") {
                ckEnableWatcher.Checked = true;
            } else {
                ckEnableWatcher.Checked = false;
            }
            LoadWatcher();

            // A scheduled watcher (run type "1") keeps its time of day as "HH:mm" in watcher_interval.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "watcher_run_type", "0", ref sflag);
            if (sflag == "1") {
                rdScheduleMonitor.Checked = true;
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "watcher_interval", "00:00", ref sflag);
                // ParseExact with "HH:mm" needs a two-digit hour and minute, such as "07:05" or
                // "14:30". With no date in the pattern, the result falls on the current date at
                // that time. When the run type is not "1", the radio button and picker keep their
                // designer values.
                timepicker.Value = DateTime.ParseExact(sflag, "HH:mm", System.Globalization.CultureInfo.InvariantCulture);
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "check4settingsonline", "1", ref sflag);
            if (sflag == "1") {
                ckForSettingsUpdatesOnline.Checked = true;
            } else {
                ckForSettingsUpdatesOnline.Checked = false;
            }

            // This flag, like transparency, touch_friendly and the two always-save flags below,
            // only ever sets its checkbox to true. Any value other than "1" leaves the designer
            // state.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "editor_dohighlight", "0", ref sflag);
            if (sflag == "1") { ckEnableHighlighting.Checked = true; }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "removefontstyles", "0", ref sflag);
            if (sflag == "1") {
                ckRemoveFontStyles.Checked = true;
            } else {
                ckRemoveFontStyles.Checked = false;
            }

            // ColorTranslator.FromHtml is used only to check the stored string. The parsed colour
            // is not used. A string it accepts, such as the default "#FFFF33", is shown as stored.
            // One it rejects leaves the box empty, the same as an empty setting.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "editor_highlight_color", "#FFFF33", ref sflag);
            if (!string.IsNullOrEmpty(sflag)) {
                try {
                    var c = ColorTranslator.FromHtml(sflag);
                    txt_highlight_color.Text = sflag;
                } catch {
                    txt_highlight_color.Text = "";
                }
            } else {
                txt_highlight_color.Text = "";
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "engine_fix_lcub_rcub", "1", ref sflag);
            if (sflag == "1") {
                ckFixBadMnemonics.Checked = true;
            } else {
                ckFixBadMnemonics.Checked = false;
            }
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "engine_fix_smart_quotes", "1", ref sflag);
            if (sflag == "1") {
                ckEngineReplaceSmartCharacters.Checked = true;
            } else {
                ckEngineReplaceSmartCharacters.Checked = false;
            }

            string legacy = "0";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "legacy_excel", "0", ref legacy);
            // Any value other than "0" counts as on for the legacy Office option.
            if (legacy == "0") {
                ck_use_office_legacy.Checked = false;
            } else {
                ck_use_office_legacy.Checked = true;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_enable", "false", ref sflag);
            // The atompub test ignores case, so "True" and "TRUE" tick the box. The
            // forceNormalization test below matches only lower-case "true", so "True" there
            // unticks its box.
            if (sflag.ToLower() == "true") {
                ckAtomPub.Checked = true;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "forceNormalization", "false", ref sflag);
            if (sflag == "true") {
                ckEnforceNormalization.Checked = true;
            } else {
                ckEnforceNormalization.Checked = false;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "evaluate4preview", "1", ref sflag);
            if (sflag == "1") {
                ckEvaluate4Preview.Checked = true;
            } else {
                ckEvaluate4Preview.Checked = false;
            }
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "transparency", "0", ref sflag);
            if (sflag == "1") { cktransparency.Checked = true; }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "visual_theme", "0", ref sflag);
            if (sflag == "0") {
                rd_theme_normal.Checked = true;
            } else {
                // The dark radio button is ticked for every value other than "0", before the theme
                // file is opened. A failed lookup still leaves dark selected.
                rd_theme_dark.Checked = true;
                // Any value other than "0" is taken as a theme file name under the theme data
                // path. A missing or malformed file is skipped like a name that is not found.
                XmlDocument xmldoc = new XmlDocument();

                try {
                    xmldoc.Load(Path.Combine(cglobal.mglobal.ThemeDataPath(), sflag));
                    // The theme's display name is read from the file's /theme/name element.
                    string name = xmldoc.SelectSingleNode("/theme/name").InnerText;
                    // FindString matches the start of an item without regard to case and returns
                    // -1 when none matches. In that case the picker keeps its current selection.
                    int i = cmb_theme_picker.FindString(name);
                    if (i > -1) {
                        cmb_theme_picker.SelectedIndex = i;
                    }
                } catch {

                }
            }

            // These three settings use "-1" as off. Any other stored value, including "0" or "1",
            // ticks the box.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "play_click", "-1", ref sflag);
            if (sflag == "-1") {
                ckProvideSoundAccess.Checked = false;
            } else {
                ckProvideSoundAccess.Checked = true;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "show_screentip_descriptions", "-1", ref sflag);
            if (sflag == "-1") {
                ckShowDescriptionInScreenTips.Checked = false;
            } else {
                ckShowDescriptionInScreenTips.Checked = true;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "touch_friendly", "0", ref sflag);
            if (sflag == "1") {
                ck_touch_friendly.Checked = true;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autosave", "-1", ref sflag);
            if (sflag == "-1") {
                ckAutosave.Checked = false;
            } else {
                ckAutosave.Checked = true;
            }

            // The Z39.50 checkbox is made visible only off Windows. On Windows its visibility
            // stays as designed, although its checked state is still loaded below.
            if (!cglobal.IsWindows) {
                ck_allow_z3950.Visible = true;
            }

            ReadPrimaryFileAssociations();
            LoadStartWindowValues();

            string path_ini;

            path_ini = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "network_folder_timeout", "300", ref path_ini);
            txtNetworkTimeout.Text = path_ini;

            // Only the exact value "32" selects the 32-bit option. Anything else, including an
            // empty string, selects 64-bit. Both boxes are always set, so exactly one is ticked.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "office_version", "32", ref path_ini);
            if (path_ini == "32") {
                ck_32bit.Checked = true;
                ck64_bit.Checked = false;
            } else {
                ck_32bit.Checked = false;
                ck64_bit.Checked = true;
            }

            // Both branches read the log path so the text box always shows it. The label, text box
            // and browse button are enabled only when logging is on. Any value other than "false",
            // in any case, counts as on.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor", "false", ref path_ini);
            if (path_ini.ToLower() == "false") {
                ckLogging.Checked = false;
                label37.Enabled = false;
                txt_logging.Enabled = false;
                cmdLogging.Enabled = false;
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor_path", cglobal.mglobal.LogDataPath(), ref path_ini);
                txt_logging.Text = path_ini;
            } else {
                ckLogging.Checked = true;
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "logging_editor_path", cglobal.mglobal.LogDataPath(), ref path_ini);
                label37.Enabled = true;
                txt_logging.Enabled = true;
                txt_logging.Text = path_ini;
                cmdLogging.Enabled = true;
            }

            // A non-numeric value is replaced by "1" so that Convert.ToInt32 cannot throw.
            // Convert.ToBoolean on an int gives false only for zero. So "0" unticks, "1" or "2"
            // ticks, and "x" becomes "1" and ticks.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "sorting", "f880sort", "1", ref path_ini);
            if (!cglobal.mglobal.IsNumeric(path_ini, "")) {
                path_ini = "1";
            }
            ckSort880.Checked = System.Convert.ToBoolean(Convert.ToInt32(path_ini));

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "sorting", "f880sortinfile", "1", ref path_ini);
            if (!cglobal.mglobal.IsNumeric(path_ini, "")) {
                path_ini = "1";
            }
            ck880Infile.Checked = System.Convert.ToBoolean(Convert.ToInt32(path_ini));

            // The default is the root of the system folder's drive. Where that folder has no path
            // (Mono), the root of the Documents folder is the default, as in frmTools.
            try {
                // Path.GetPathRoot turns a folder such as "C:\Windows\System32" into its root
                // "C:\", which is only the fallback when marctools_drive is not stored.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marctools_drive", Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.System)), ref path_ini);
            } catch {
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marctools_drive", Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)), ref path_ini);
            }

            txtMARCToolsDrive.Text = path_ini;
            
            // If the read throws, the text box is set to an empty string rather than keeping the
            // previous value in path_ini.
            try {
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "delimited_text_template_path", "", ref path_ini);
            } catch {
                path_ini = "";
            }
            txt_delimited_text_path.Text = path_ini;

            // This key lives in the "network" section. Its fallback comes from TaskDataPath(true),
            // and the resulting path is checked near the end of this method to decide whether the
            // copy-local link is shown.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "network", "task_folder", cglobal.mglobal.TaskDataPath(true), ref path_ini);

            txt_network_file_path.Text = path_ini;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditor_enhanced_loading", "1", ref path_ini);
            if (path_ini == "1") {
                ck_enhanced_editor_loading.Checked = true;
            } else {
                ck_enhanced_editor_loading.Checked = false;
            }

            // The OCLC profile list below selects the entry equal to current_oclc_profile as that
            // field stands after this call.
            LoadOCLCValues("");

            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "oclc_profiles", "default", ref sflag);
            lstOCLCProfileBox.Items.Clear();
            // The stored list is split on ";", so "default;work;home" gives three entries. An
            // empty value gives one empty entry.
            String[] profile_items = sflag.Split(";".ToCharArray());
            int selected = 0;
            int count = 0;

            foreach (String item in profile_items) {
                lstOCLCProfileBox.Items.Add(item);
                // The comparison is exact and case-sensitive. With duplicates the last match wins.
                // With no match, the first entry stays selected.
                if (item == current_oclc_profile) {
                    selected = count;
                }
                count++;
            }

            lstOCLCProfileBox.SelectedIndex = selected;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "allow_z3950", "0", ref path_ini);
            if (path_ini == "0") {
                ck_allow_z3950.Checked = false;
            } else {
                ck_allow_z3950.Checked = true;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "rda_templates", "0", ref path_ini);
            if (path_ini == "0") {
                ckRDATemplates.Checked = false;
            } else {
                ckRDATemplates.Checked = true;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marc21_format", "1", ref path_ini);
            if (path_ini == "1") {
                ck_marc21.Checked = true;
                ck880Special.Enabled = true;
                // For MARC21, the 880 special-rules box is enabled and follows its own stored
                // flag. For any other format, it is forced on and locked.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "b880NormalizationSpecialRulesEx", "1", ref path_ini);

                if (path_ini == "1") {
                    ck880Special.Checked = true;
                } else {
                    ck880Special.Checked = false;
                }

            } else {
                ck_marc21.Checked = false;
                ck880Special.Checked = true;
                ck880Special.Enabled = false;
            }

            LoadILSProfiles();

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssaveutf8", "0", ref sflag);
            if (sflag == "1") { cksaveutf8.Checked = true; }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssavemarc8", "0", ref sflag);
            if (sflag == "1") { ckCompileMarc8.Checked = true; }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "detectproxy", "0", ref path_ini);
            if (path_ini == "0") {
                ckDetectProxy.Checked = false;
            } else {
                ckDetectProxy.Checked = true;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marcxml_sax", "1", ref path_ini);
            if (path_ini == "1") {
                ck_marcxml_sax.Checked = true;
            } else {
                ck_marcxml_sax.Checked = false;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "intellisense", "0", ref path_ini);
            if (path_ini == "1") {
                ck_intellisense.Checked = true;
            } else {
                ck_intellisense.Checked = false;
            }

            // The validator flag sits in the "MARCValidator" section and is compared without
            // regard to case.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "MARCValidator", "Update_Rules", "true", ref path_ini);
            if (path_ini.ToLower() == "true") {
                ck_Update_Validator.Checked = true;
            } else {
                ck_Update_Validator.Checked = false;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "utfnotation", "kd", ref path_ini);
            // Only "kd" selects the KD box. Any other value selects C, and the two boxes are
            // always set opposite to each other.
            if (path_ini == "kd") {
                ckC.Checked = false;
                ckKD.Checked = true;
            } else {
                ckKD.Checked = false;
                ckC.Checked = true;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "defaultencoding", "MARC8", ref path_ini);
            // The raw value goes into Text first, so it still shows if no item matches. The loop
            // then selects the first item that contains the value anywhere, so "UTF8" would also
            // match a longer item such as "UTF8 (Unicode)".
            cmd_encoding.Text = path_ini;
            for (int i = 0; i < cmd_encoding.Items.Count; i++) {
                if (cmd_encoding.Items[i].ToString().IndexOf(path_ini) > -1) {
                    cmd_encoding.SelectedIndex = i;
                    break;
                }
            }
            
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "font_size", "10", ref path_ini);
           
            // FindString is a prefix match without regard to case, so a stored "1" would select
            // the first size starting with "1". A number not in the list is typed into the box as
            // free text. A non-numeric value selects item 1, the second entry.
            int iarrayIndex = cmb_global_font_size.FindString(path_ini);
            if (iarrayIndex > -1)
            {
                cmb_global_font_size.SelectedIndex = iarrayIndex;
            } else {
                if (cglobal.mglobal.IsNumeric(path_ini, "."))
                {
                   cmb_global_font_size.Text = path_ini;
                } else {
                   cmb_global_font_size.SelectedIndex = 1;
                }
            }
            
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "update_username", "", ref path_ini);
            if (path_ini.Trim().Length > 0) {
                txt_install_username.Text = path_ini;
            }

            // The password is stored encrypted and is decrypted only when something is stored. An
            // empty or blank value leaves the box untouched.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "update_password", "", ref path_ini);
            if (path_ini.Trim().Length > 0) {
                txt_password_install.Text = cglobal.mglobal.Decrypt(path_ini, "ENCRYPTION_KEY_PLACEHOLDER");
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "update_domain", "", ref path_ini);
            if (path_ini.Trim().Length > 0) {
                txt_install_domain.Text = path_ini;
            }

            // A noautoupdate.txt file in the application folder overrides the autoupdate setting.
            // It forces the box off, disables it, and shows the explanatory label.
            if (System.IO.File.Exists(cglobal.mglobal.AppPath() + "noautoupdate.txt")) {
                ckUpdates.Checked = false;
                ckUpdates.Enabled = false;
                labelAutoUpdateDisabled.Visible = true;
            } else {
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate", "1", ref path_ini);
                if (path_ini == "1") {
                    ckUpdates.Checked = true;
                } else {
                    ckUpdates.Checked = false;
                }
            }

            // The stored text is shown as it stands. No numeric check is made here.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "100", ref path_ini);
            txt_pages.Text = path_ini;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "editor_encoding", "UTF8", ref path_ini);
            cmb_encoding.Text = path_ini;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "mono_path", "", ref path_ini);
            txt_mono.Text = path_ini;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "xslt_engine", "msxml", ref path_ini);

            if (path_ini.ToLower() == "saxon") {
                rd_Saxon.Checked = true;
            } else {
                rd_MSXML.Checked = true;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "new_window", "0", ref path_ini);
            if (path_ini == "1") {
                ck_nwindow.Checked = true;
            } else {
                ck_nwindow.Checked = false;
            }

            // A trailing separator is added when missing, so "/tmp" is shown as "/tmp/".
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "TempPath", Path.GetTempPath(), ref path_ini);
            if (!(path_ini.EndsWith(Path.DirectorySeparatorChar.ToString()))) { path_ini = path_ini + Path.DirectorySeparatorChar; }
            txt_Temp.Text = path_ini;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "use_append", "no", ref path_ini);
            // Only "yes", in any case, ticks the append box. Otherwise it keeps its designer
            // state. The RSS option below is set both ways.
            if (path_ini.ToLower() == "yes") {
                ck_append.Checked = true;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "rss", "use_rss", "yes", ref path_ini);
            if (path_ini.ToLower() == "yes") {
                ck_rss.Checked = true;
            } else {
                ck_rss.Checked = false;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "isbn_tag", "020$a", ref path_ini);
            txt_field_isbn.Text = path_ini;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "control_tag", "001", ref path_ini);
            txt_ControlNumber.Text = path_ini;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "call_tag", "090$a", ref path_ini);
            txt_Call.Text = path_ini;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "title_tag", "245$a", ref path_ini);
            txt_title.Text = path_ini;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "author_tag", "1xx$a", ref path_ini);
            txt_Author.Text = path_ini;

            // The "winsock" section holds the export host, port, timeout and receipt flag. Host
            // and port default to empty strings.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "winsock", "host", "", ref path_ini);
            txt_export_host.Text = path_ini;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "winsock", "port", "", ref path_ini);
            txt_export_port.Text = path_ini;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "winsock", "timeout", "30", ref path_ini);
            txt_export_timeout.Text = path_ini;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "winsock", "receipt", "0", ref path_ini);
            if (path_ini == "0") {
                ck_export_output.Checked = false;
            } else {
                ck_export_output.Checked = true;
            }

            // After clearing, the list holds exactly two items: item 0 is the font name and item 1
            // is the font size.
            this.lst_font_props.Items.Clear();

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "font", "name", "Arial Unicode MS", ref path_ini);
            try {
                // A font name counts as present if either the system or the locally installed
                // check finds it. Otherwise the system default family is used. If either check
                // throws, the stored name is kept.
                if (!cglobal.mglobal.IsFontInstalled(path_ini) && !cglobal.mglobal.IsLocalInstalledFont(path_ini).Item1) {
                    path_ini = SystemFonts.DefaultFont.FontFamily.Name;
                }
            } catch {
            }
            lst_font_props.Items.Add(path_ini);
        

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "font", "size", "10", ref path_ini);
            lst_font_props.Items.Add(path_ini);

            
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "diacritics", "1", ref path_ini);
            if (path_ini == "1") {
                ck_Diacritics.Checked = true;
            } else {
                ck_Diacritics.Checked = false;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "usePreview", "no", ref path_ini);
            if (path_ini.ToLower() == "yes") {
                ckUsePreview.Checked = true;
            } else {
                ckUsePreview.Checked = false;
            }

            // The preview size box and its label are enabled to match the preview checkbox just
            // set.
            if (ckUsePreview.Checked) {
                txtPSize.Enabled = true;
                lb_psize.Enabled = true;
            } else {
                txtPSize.Enabled = false;
                lb_psize.Enabled = false;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "usePreviewSize", mglobal.PREVIEW_BUFFER_SIZE.ToString(), ref path_ini);
            txtPSize.Text = path_ini;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "template", "", ref path_ini);
            txt_editor_template.Text = path_ini;

            // font_name is kept in path_ini while the font list is filled, and it is matched
            // against that list below.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "font_name", "Arial Unicode MS", ref path_ini);
            System.Drawing.Text.InstalledFontCollection insFont = new System.Drawing.Text.InstalledFontCollection();

            // Fonts in cglobal.pfc are listed before the installed system fonts. A name present in
            // both appears twice, and the earlier entry is the one found.
            if (cglobal.pfc.Families.Length > 0) {
                foreach (FontFamily fam in cglobal.pfc.Families) {
                    lst_lang_font.Items.Add(fam.Name);
                }
            }

            FontFamily[] fontFamilies = insFont.Families;
            for (int i = 0; i < fontFamilies.Length; i++) {
                lst_lang_font.Items.Add(fontFamilies[i].Name);
            }

            int dindex = 0;
            // The matching runs only when nothing is selected yet. The loop stops at the first
            // case-insensitive match on the stored name. Until then, it records the index of any
            // item equal to the system default family. With no match, that index is used, or index
            // 0 if the default family was never seen.
            if (lst_lang_font.SelectedIndex == -1) {
                for (int i = lst_lang_font.Items.Count, fontIndex = 0; fontIndex < i; fontIndex++) {
                    if (path_ini.ToLower() == lst_lang_font.Items[fontIndex].ToString().ToLower()) {
                        lst_lang_font.SelectedIndex = fontIndex;
                        break;
                    } else {
                        if (SystemFonts.DefaultFont.FontFamily.Name.ToLower().Trim() == lst_lang_font.Items[fontIndex].ToString().ToLower().Trim()) {
                            dindex = fontIndex;
                        }
                    }
                }

                if (lst_lang_font.SelectedIndex == -1) {
                    lst_lang_font.SelectedIndex = dindex;
                }
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref path_ini);
            // A blank path, or one whose file does not exist, is replaced by the bundled
            // MARC21slim2Mnemonic.xsl under the application's xslt folder.
            if (path_ini.Trim() == "" || !System.IO.File.Exists(path_ini)) {
                txt_engine_xslt.Text = cglobal.mglobal.AppPath() + "xslt\\MARC21slim2Mnemonic.xsl";
            } else {
                txt_engine_xslt.Text = path_ini;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "namespace", "0", ref path_ini);
            // Any value other than "0" ticks the namespace box.
            if (path_ini == "0") {
                ck_engine_namespace.Checked = false;
            } else {
                ck_engine_namespace.Checked = true;
            }

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "language_pack6", "english.xml", ref path_ini);
            if (System.IO.File.Exists(cglobal.mglobal.LangPath6("") + "language_files.txt")) {
                // language_files.txt is read as Windows-1252. Each line holds a display name and a
                // file name separated by a tab, for example a name followed by "english.xml".
                System.IO.StreamReader sr = new System.IO.StreamReader(cglobal.mglobal.LangPath6("") + "language_files.txt", System.Text.Encoding.GetEncoding(1252), false);
                lang_hash_table = new Hashtable();
                lst_language.Sorted = true;
                string selectedLanguage = "";
                while (sr.Peek() > -1) {
                    String tmp = sr.ReadLine();
                    if (tmp.Trim().Length > 0) {
                        try {
                            String[] sp = tmp.Split("\t".ToCharArray());
                            // Only the first line for a given display name is kept. A line with no
                            // tab makes sp[1] throw, and the catch skips that line.
                            if (!(lang_hash_table.ContainsKey(sp[0]))) {
                                lang_hash_table.Add(sp[0], sp[1]);
                                lst_language.Items.Add(sp[0]);
                                // The display name whose file equals the stored language_pack6
                                // value is remembered. It is not selected yet, because the list is
                                // sorted and the index changes as items are added.
                                if (path_ini.ToString() == sp[1]) {
                                    selectedLanguage = sp[0]; ;
                                }
                            }
                        } catch { }
                    }
                }
                sr.Close();

                // Once every line is added and sorted, the remembered name is found by scanning.
                // If no file matched, nothing is selected.
                for (int i = 0; i < lst_language.Items.Count; i++) {
                    if (lst_language.Items[i].ToString() == selectedLanguage) {
                        lst_language.SelectedIndex = i;
                        break;
                    }
                }
            }

            // The copy-local link is shown only when the task folder path now in the text box is
            // on a network drive.
            if (cglobal.mglobal.IsNetworkDrive(this.txt_network_file_path.Text)) {
                lnkCopyLocalFiles.Visible = true;
            }

            // SizeLabels runs again after all text has been loaded.
            cglobal.mglobal.SizeLabels(this,false);
            CorrectWindowSize();
            // Initial focus is put on lnkMainWindow.
            lnkMainWindow.Select();

        }
        
        /// <summary>
        /// Reads the default ILS profile into the current_ils_profile field and the profile label.
        /// It then fills lstILSProfiles from the ";"-separated ils_profiles list in the integration
        /// config and selects the entry that equals the default exactly. With duplicates the last
        /// match wins, and with no match the first entry is selected. For example, "default;test"
        /// with default "test" selects index 1. The list is cleared first, so calling it again
        /// rebuilds the list rather than adding to it.
        /// </summary>
        private void LoadILSProfiles(){
            string profiles = ""; 
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_default_profile", "default", ref profiles);
            current_ils_profile = profiles;

            this.lb_selected_profile.Text = current_ils_profile;
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_profiles", "default", ref profiles);
            this.lstILSProfiles.Items.Clear();
            String[] profile_items = profiles.Split(";".ToCharArray());
            int selected = 0;
            int count = 0;
            foreach(String item in profile_items) {
                lstILSProfiles.Items.Add(item);
                if (item == current_ils_profile) {
                    selected = count;
                }
                count++;
            }
            lstILSProfiles.SelectedIndex = selected;

        }

        private void CorrectWindowSize(){
            
        }
    }
}
