/*
 * Registers MARC file types with Windows, keeps a list of custom extensions, and saves
 * start-window shortcut choices, all from the options dialog. The registry work writes file
 * classes and open commands under Software\Classes. SaveExtension and DeleteExtension keep those
 * keys and extensions.txt in the config folder in step, and each then notifies the shell.
 * SaveStartWindowValues packs the checked start-window tools into eight numbered slots of the
 * "startwindow" settings. The CheckedChanged handlers and Validate_Start_Option limit how many
 * tools can be checked. The remaining handlers fill, toggle or enable controls for fonts, paths,
 * templates, labels and ILS profiles.
 */
#nullable disable
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.IO.Compression;
#region

using MarcEdit.Window_Components;


#endregion
using System.Net.Http;
using Newtonsoft.Json;

namespace MarcEdit
{
    /// <summary>
    /// Summary description for frmOptions.
    /// </summary>
    public partial class frmOptions : System.Windows.Forms.Form
    {
        #region File Registration code
        /// <summary>
        /// Registers the MarcEdit.mrcfile file class under Software\Classes of the given root key.
        /// It gets an icon and three shell verbs: edit runs MarcEdit.exe /p, export runs /x and
        /// open runs /b, each passing the clicked file as %1. Only the class is created here; no
        /// extension key is pointed at it.
        /// </summary>
        private void CreateMrcfile(RegistryKey root_key)
        {
            RegistryKey root = root_key;

            // The whole tree is written only when the class key is missing. An existing
            // registration is left as it is, even one with different commands, so running the
            // method again changes nothing.
            if (root.OpenSubKey(@"Software\Classes\MarcEdit.mrcfile") == null)
            {
                RegistryKey ae_mrc = root.CreateSubKey(@"Software\Classes\MarcEdit.mrcfile");
                ae_mrc.SetValue("", "MARC File");
                RegistryKey ae_mrc_defaulticon = ae_mrc.CreateSubKey(@"DefaultIcon");
                // AppPath() is joined directly to "icons" here and to "MarcEdit.exe" below, so the
                // path it returns needs a trailing separator for these paths to resolve.
                ae_mrc_defaulticon.SetValue("", cglobal.mglobal.AppPath() + @"icons" + Path.DirectorySeparatorChar + "M_Break.ico");
                RegistryKey ae_mrc_shell = ae_mrc.CreateSubKey(@"shell");
                RegistryKey ae_mrc_preview; ;
                RegistryKey ae_mrc_preview_command;
                RegistryKey ae_mrc_export;
                RegistryKey ae_mrc_export_cmd;
                RegistryKey ae_mrc_open;
                RegistryKey ae_mrc_open_cmd;

                // The "edit" verb is labelled as a preview and launches the /p switch.
                ae_mrc_preview = ae_mrc_shell.CreateSubKey(@"edit");
                ae_mrc_preview.SetValue("", "Preview MARC File");
                ae_mrc_preview_command = ae_mrc_preview.CreateSubKey(@"command");
                ae_mrc_preview_command.SetValue("", cglobal.mglobal.AppPath() + @"MarcEdit.exe /p %1");
                
                ae_mrc_export = ae_mrc_shell.CreateSubKey(@"export");
                ae_mrc_export.SetValue("", "TCP/IP MARC Record Export");
                ae_mrc_export_cmd = ae_mrc_export.CreateSubKey(@"command");
                ae_mrc_export_cmd.SetValue("", cglobal.mglobal.AppPath() + @"MarcEdit.exe /x %1");

                ae_mrc_open = ae_mrc_shell.CreateSubKey(@"open");
                // The ampersand marks O as the access key of this verb in the Explorer context
                // menu.
                ae_mrc_open.SetValue("", "&Open");
                ae_mrc_open_cmd = ae_mrc_open.CreateSubKey(@"command");
                ae_mrc_open_cmd.SetValue("", cglobal.mglobal.AppPath() + @"MarcEdit.exe /b %1");

                // Keys are closed child before parent, the reverse of the order they were created
                // in.
                ae_mrc_open_cmd.Close();
                ae_mrc_open.Close();
                ae_mrc_export_cmd.Close();
                ae_mrc_export.Close();
                ae_mrc_preview_command.Close();
                ae_mrc_preview.Close();
                ae_mrc_shell.Close();
                ae_mrc_defaulticon.Close();
                ae_mrc.Close();
            }
        }
        #endregion

        #region Saving Windows components
        private void SaveStartWindowValues()
        {
            // Holds at most eight start-window entries. Each checked box below takes the next free
            // slot in the order shown, so the first eight checked win the slots. Twenty boxes are
            // tested, and the last five are skipped once all eight slots are full.
            string[] sNewValues = new string[8];
            // Index of the next free slot in sNewValues and, after all the checks, the number of
            // slots filled.
            int iCounter = 0;

            if (ckstart_delimited.Checked)
            {
                // Each entry is the tool name, a tab, then the label text from the matching box.
                // For example, a Split label of "Split Files" is stored as "Split\tSplit Files".
                sNewValues[iCounter] = "Delimiter\t" + txtstart_Delimiter.Text;
                iCounter += 1;
            }

            if (ckstart_OpenRefine.Checked)
            {
                sNewValues[iCounter] = "OpenRefine\t" + txtstart_OpenRefine.Text;
                iCounter += 1;
            }

            if (ckstart_Explorer.Checked)
            {
                sNewValues[iCounter] = "Explorer\t" + txtstart_Explorer.Text;
                iCounter += 1;
            }

            if (ckstart_Harvester.Checked)
            {
                sNewValues[iCounter] = "Harvester\t" + txtstart_Harvester.Text;
                iCounter += 1;
            }

            if (ckstart_Z3950.Checked)
            {
                sNewValues[iCounter] = "Z3950\t" + txtstart_Z3950.Text;
                iCounter += 1;
            }

            if (ckstart_Join.Checked)
            {
                sNewValues[iCounter] = "Join\t" + txtstart_Join.Text;
                iCounter += 1;
            }

            if (ckstart_Split.Checked)
            {
                sNewValues[iCounter] = "Split\t" + txtstart_Split.Text;
                iCounter += 1;
            }

            if (ckstart_Merge.Checked)
            {
                sNewValues[iCounter] = "Merge\t" + txtstart_Merge.Text;
                iCounter += 1;
            }
            if (ckstart_RDA.Checked)
            {
                sNewValues[iCounter] = "RDA\t" + txtstart_RDA.Text;
                iCounter += 1;
            }

            if (ckstart_Validator.Checked)
            {
                sNewValues[iCounter] = "Validator\t" + txtstart_Validator.Text;
                iCounter += 1;
            }

            if (ckstart_ExportTab.Checked)
            {
                sNewValues[iCounter] = "ExportTab\t" + txtstart_ExportTab.Text;
                iCounter += 1;
            }

            if (ckstart_CallNum.Checked)
            {
                sNewValues[iCounter] = "CallNum\t" + txtstart_CallNum.Text;
                iCounter += 1;
            }

            if (ckstart_BatchProcess.Checked)
            {
                sNewValues[iCounter] = "BatchProcess\t" + txtstart_BatchProcess.Text;
                iCounter += 1;
            }

            if (ckstart_clustering.Checked)
            {
                sNewValues[iCounter] = "Clustering\t" + txtstart_Clustering.Text;
                iCounter += 1;
            }
            if (ckstart_xmleditor.Checked)
            {
                sNewValues[iCounter] = "XmlEditor\t" + txtstart_xmleditor.Text;
                iCounter += 1;
            }

            // Only these five checks compare iCounter with the array length before writing. They
            // are also the five boxes that Validate_Start_Option does not count.
            if (ck_ExtractSelected.Checked && iCounter < sNewValues.Length)
            {
                sNewValues[iCounter] = "ExtractSelected\t" + txt_start_extractselected.Text;
                iCounter += 1;
            }

            if (ck_start_marccompare.Checked && iCounter < sNewValues.Length)
            {
                // The stored tool name is RobertCompare, which differs from the name of the
                // checkbox.
                sNewValues[iCounter] = "RobertCompare\t" + txt_start_marccompare.Text;
                iCounter += 1;
            }
            if (ck_start_characterconversion.Checked && iCounter < sNewValues.Length) 
            {
                sNewValues[iCounter] = "CharacterConvert\t" + txt_start_characterconvert.Text;
                iCounter += 1;
            }
            if (ck_start_unimarc.Checked && iCounter < sNewValues.Length)
            {
                sNewValues[iCounter] = "UnimarcTools\t" + txt_start_unimarc.Text;
                iCounter += 1;
            }
            if (ck_start_hexeditor.Checked && iCounter < sNewValues.Length)
            {
                sNewValues[iCounter] = "HexEditor\t" + txt_start_hexeditor.Text;
                iCounter += 1;
            }

            // Writes the eight slots to UserDefined1 through UserDefined8 in the "startwindow"
            // section, slot i going to key i+1. counter tracks the slot because foreach gives no
            // index.
            int counter = 0;
            foreach (string sValues in sNewValues)
            {
                switch (counter)
                {
                    case 0:
                        // Null and blank slots are still written, as "", so a key that held a
                        // shortcut from an earlier save is cleared. For example, with only
                        // Delimited and Join checked, UserDefined1 and UserDefined2 get those
                        // entries and UserDefined3 through UserDefined8 are set to "".
                        if (sValues != null && sValues.Trim().Length > 0)
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined1",
                                                          sValues);
                        }
                        else
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined1",
                                                          "");
                        }
                        counter += 1;
                        break;
                    case 1:
                        if (sValues != null && sValues.Trim().Length > 0)
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined2",
                                                          sValues);
                        }
                        else
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined2",
                                                          "");
                        }
                        counter += 1;
                        break;
                    case 2:
                        if (sValues != null && sValues.Trim().Length > 0)
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined3",
                                                          sValues);
                        }
                        else
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined3",
                                                          "");
                        }
                        counter += 1;
                        break;
                    case 3:
                        if (sValues != null && sValues.Trim().Length > 0)
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined4",
                                                          sValues);
                        }
                        else
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined4",
                                                          "");
                        }
                        counter += 1;
                        break;
                    case 4:
                        if (sValues != null && sValues.Trim().Length > 0)
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined5",
                                                          sValues);
                        }
                        else
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined5",
                                                          "");
                        }
                        counter += 1;
                        break;
                    case 5:
                        if (sValues != null && sValues.Trim().Length > 0)
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined6",
                                                          sValues);
                        }
                        else
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined6",
                                                          "");
                        }
                        counter += 1;
                        break;
                    case 6:
                        if (sValues != null && sValues.Trim().Length > 0)
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined7",
                                                          sValues);
                        }
                        else
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined7",
                                                          "");
                        }
                        counter += 1;
                        break;
                    case 7:
                        if (sValues != null && sValues.Trim().Length > 0)
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined8",
                                                          sValues);
                        }
                        else
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindow", "UserDefined8",
                                                          "");
                        }
                        counter += 1;
                        break;
                }
            }
        }
        #endregion
        /// <summary>
        /// Runs the Apply handler first so the settings are saved before the form reports OK. It
        /// then sets pDidChange and closes the dialog.
        /// </summary>
        private void cmd_options_ok_Click(System.Object sender, System.EventArgs e)
        {
            this.cmd_options_apply_Click(sender, e);
            this.DialogResult = DialogResult.OK;
            this.pDidChange = true;
            this.Close();
        }

        /// <summary>
        /// Previews the selected font family in the example label at the label's current size, so
        /// only the face changes and the size stays.
        /// </summary>
        private void lst_lang_font_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.lst_lang_font.SelectedIndex > -1)
            {
                // Creating a Font from an unusable family name can throw. The exception is dropped
                // and the preview keeps its previous font.
                try
                {
                    Font tFont = new Font(this.lst_lang_font.Items[this.lst_lang_font.SelectedIndex].ToString(), this.lb_Example.Font.Size);
                    this.lb_Example.Font = tFont;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// lst_font_props stores the editor font as exactly two items: the family name, then the
        /// point size as text. This handler reads them, lets the user pick in frmFontDialog and
        /// writes them back in the same order.
        /// </summary>
        private void cmd_editor_set_font_Click(System.Object sender, System.EventArgs e)
        {
            MarcEdit.Window_Components.frmFontDialog fntDialog = new Window_Components.frmFontDialog();
            string sFontName = "";
            string sFontSize = "";
            if (this.lst_font_props.Items.Count == 2)
            {
                sFontName = this.lst_font_props.Items[0].ToString();
                sFontSize = this.lst_font_props.Items[1].ToString();
            }
            else
            {
                sFontName = "Arial Unicode MS";
                sFontSize = "10";
            }

            // A size that IsNumeric rejects falls back to 10 before it is converted to an integer.
            if (!cglobal.mglobal.IsNumeric(sFontSize, ""))
                sFontSize = "10";
            Font ft = new Font(sFontName, Convert.ToInt32(sFontSize), GraphicsUnit.Point);
            fntDialog.myFont = ft;
            // When the dialog is cancelled the list is left untouched.
            if (fntDialog.ShowDialog(this) == DialogResult.OK)
            {
                if (fntDialog.myFont != null)
                {
                    sFontName = fntDialog.myFont.FontFamily.Name;
                    // Convert.ToInt32 on the float size rounds to the nearest integer, with ties
                    // going to even. So 10.5 is stored as "10" and 11.5 as "12".
                    sFontSize = Convert.ToInt32(fntDialog.myFont.Size).ToString();
                }
                else
                {
                    // When the dialog returns no Font object, its FontName and FontSize strings
                    // are stored as they are, without the numeric check used above.
                    sFontName = fntDialog.FontName;
                    sFontSize = fntDialog.FontSize;
                }

                this.lst_font_props.Items.Clear();
                this.lst_font_props.Items.Add(sFontName);
                this.lst_font_props.Items.Add(sFontSize);
            }
        }

        /// <summary>
        /// Restores the same defaults used when the list does not hold two items.
        /// </summary>
        private void cmd_editor_font_default_Click(System.Object sender, System.EventArgs e)
        {
            this.lst_font_props.Items.Clear();
            this.lst_font_props.Items.Add("Arial Unicode MS");
            this.lst_font_props.Items.Add("10");
        }

        /// <summary>
        /// The preview size box and its label are enabled only while the preview option is checked,
        /// and are toggled together.
        /// </summary>
        private void ckUsePreview_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (this.ckUsePreview.Checked)
            {
                this.txtPSize.Enabled = true;
                this.lb_psize.Enabled = true;
            }
            else
            {
                this.txtPSize.Enabled = false;
                this.lb_psize.Enabled = false;
            }
        }

        private void cmdTmpPath_Click(object sender, EventArgs e)
        {
            BrowseForFolder bf = new BrowseForFolder();
            // If the folder dialog is cancelled and returns empty, the current path is kept.
            string sFolder = bf.browseDialog(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "frmUtilities", "lb_Split_Folder", "Destination Folder:"));
            if (string.IsNullOrEmpty(sFolder))
                return;
            this.txt_Temp.Text = sFolder;

            // Makes the stored folder end in a separator, so C:\Temp becomes C:\Temp\ while
            // C:\Temp\ is left unchanged.
            if (!txt_Temp.Text.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                this.txt_Temp.Text = this.txt_Temp.Text + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Opens the picker in the template folder under the user data path. An empty result, as
        /// from a cancelled dialog, keeps the current template path.
        /// </summary>
        private void cmd_editor_modify_Click(object sender, System.EventArgs e)
        {
            string sReturnString = "";
            sReturnString = cglobal.mglobal.OpenFile(cglobal.mglobal.UserDataPath() + "template" + Path.DirectorySeparatorChar, "MarcEdit Template Files (*.mot)|*.mot|All Files *.*|*.*", "mot", "Get Template");
            if (sReturnString.Length > 0)
            {
                this.txt_editor_template.Text = sReturnString;
            }
        }

        /// <summary>
        /// Resets the template to normal.mot in the same folder the picker starts in.
        /// </summary>
        private void cmd_editor_template_default_Click(object sender, System.EventArgs e)
        {
            this.txt_editor_template.Text = cglobal.mglobal.UserDataPath() + "template" + Path.DirectorySeparatorChar + "normal.mot";
        }

        /// <summary>
        /// Picks an XSLT file starting in the XSLT folder, with the dialog title taken from the
        /// language dictionary and "Open File" as the fallback. An empty result leaves
        /// txt_engine_xslt unchanged.
        /// </summary>
        private void pictureBox2_Click(object sender, System.EventArgs e)
        {
            string sReturnString = "";
            string sInitFolder = "";
            sInitFolder = cglobal.mglobal.XSLTPath();
            sReturnString = cglobal.mglobal.OpenFile(sInitFolder, "XSLT Files (*.xsl)|*.xsl|All Files (*.*)|*.*", "xsl", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"), false, true);
            if (sReturnString.Length != 0)
            {
                this.txt_engine_xslt.Text = sReturnString;
            }
        }
        private void ckUpdates_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void groupBox3_Enter(object sender, EventArgs e)
        {
        }
        private void ck_update_schedule_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void tb_updates_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Checks the typed extension, maps the checked radio button to a handler type and asks for
        /// confirmation. It then calls SaveExtension and reports success or failure in a message.
        /// </summary>
        private void cmd_file_assoc_save_Click(object sender, EventArgs e)
        {
            // Dots and spaces are stripped from both ends, so ". mrk" and "mrk." both become
            // "mrk"; dots inside the text are kept.
            string sTemp = this.txt_file_assoc.Text.Trim(". ".ToCharArray());
            string sType = "";
            if (sTemp.Length == 0)
            {
                cglobal.mglobal.RaiseMessage("You cannot leave the extension value blank.");
                return;
            }

            // If no radio button is checked, sType stays empty. The prompt then names no type, and
            // SaveExtension falls back to the editor.
            if (this.rd_file_assoc_breaker.Checked == true)
            {
                sType = "MarcBreaker";
            }
            else if (this.rd_file_assoc_maker.Checked == true)
            {
                sType = "MarcMaker";
            }
            else if (this.rd_file_assoc_editor.Checked == true)
            {
                sType = "MarcEditor";
            }
            DialogResult myDialog = MessageBox.Show("Are you sure you want to assign the following extension: " + sTemp + " to the " + sType, "Custom File Associations", System.Windows.Forms.MessageBoxButtons.YesNo);
            if (myDialog == DialogResult.Yes)
            {
                if (SaveExtension(sTemp, sType))
                {
                    cglobal.mglobal.RaiseMessage("Extension has been saved and activated.");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("Extension processing encountered a problem -- your extension may not have been activated.");
                }
            }
        }
        /// <summary>
        /// Points .extension at a per-extension class MarcEdit.extension under
        /// HKEY_CURRENT_USER\Software\Classes. That class's open command runs marcedit.exe with the
        /// switch for the chosen type. The extension is then appended to extensions.txt in the
        /// config folder. If any step throws, the error goes through RaiseError and the method
        /// returns false.
        /// </summary>
        private bool SaveExtension(String extension, String type)
        {
            string swType = "";
            string cType = "";
            // The type is matched case-insensitively, and any unknown value is treated as
            // MarcEditor with the /e switch.
            switch (type.ToLower())
            {
                case "marcbreaker":
                    swType = "MarcBreaker";
                    cType = @"/b %1";
                    break;
                case "marcmaker":
                    swType = "MarcMaker";
                    cType = @"/m %1";
                    break;
                case "marceditor":
                    swType = "MarcEditor";
                    cType = @"/e %1";
                    break;
                default:
                    swType = "MarcEditor";
                    cType = @"/e %1";
                    break;
            }

            try
            {
                RegistryKey rPath = Registry.CurrentUser;
                // CreateSubKey opens a key that already exists, so saving an extension again
                // overwrites its values instead of failing. For example, extension mrk with type
                // MarcBreaker sets .mrk to MarcEdit.mrk, names that class "MarcEdit MarcBreaker
                // File" and sets its open command to AppPath plus "marcedit.exe /b %1".
                RegistryKey root = rPath.CreateSubKey(@"Software\Classes\." + extension);
                RegistryKey root_type = rPath.CreateSubKey(@"Software\Classes\MarcEdit." + extension);
                root.SetValue("", "MarcEdit." + extension);
                root_type.SetValue("", "MarcEdit " + swType + " File");
                RegistryKey marcFile_icon = root_type.CreateSubKey(@"DefaultIcon");
                marcFile_icon.SetValue("", cglobal.mglobal.AppPath() + @"icons" + Path.DirectorySeparatorChar + "M_Generic.ico");
                RegistryKey marcFile_shell = root_type.CreateSubKey(@"shell");
                RegistryKey marcFile_open = marcFile_shell.CreateSubKey(@"open");
                RegistryKey marcFile_open_cmd = marcFile_open.CreateSubKey(@"command");
                marcFile_open_cmd.SetValue("", cglobal.mglobal.AppPath() + @"marcedit.exe " + cType);
                marcFile_open_cmd.Close();
                marcFile_open.Close();
                marcFile_shell.Close();
                marcFile_icon.Close();
                root_type.Close();
                root.Close();
                rPath.Close();

                // Rebuilds the list by keeping every non-blank line of the old file and appending
                // the new extension. An extension already listed is added again, and
                // DeleteExtension later removes all copies of it at once.
                string sValue = "";
                string sLine = "";
                if (File.Exists(cglobal.mglobal.ConfigDataPath() + "extensions.txt"))
                {
                    StreamReader sr = new StreamReader(cglobal.mglobal.ConfigDataPath() + "extensions.txt", false);

                    // Peek returns -1 at the end of the stream, which ends the loop; blank lines
                    // are dropped as they are read.
                    while (sr.Peek() > -1)
                    {
                        sLine = sr.ReadLine();
                        if (sLine.Trim().Length > 0)
                        {
                            sValue += sLine + Environment.NewLine;
                        }
                    }
                    sr.Close();

                }

                // The second argument false makes the writer overwrite the file, so the rebuilt
                // text replaces the old contents.
                StreamWriter sw = new StreamWriter(cglobal.mglobal.ConfigDataPath() + "extensions.txt", false);
                sw.Write(sValue);
                sw.WriteLine(extension);
                sw.Close();


                //Need to tell Explorer to refresh..
                SHChangeNotify(0x08000000, 0x1000, IntPtr.Zero, IntPtr.Zero);
                return true;
            }
            catch (Exception err)
            {
                cglobal.mglobal.RaiseError(err);
                return false;
            }
        }

        /// <summary>
        /// Calls the full overload in non-silent form: failures are shown in a results window and
        /// the debug text is discarded.
        /// </summary>
        private bool DeleteExtension(String extension)
        {
            string sQuiet = "";
            return DeleteExtension(extension, out sQuiet, false);
        }
        /// <quicktoc> Function:private bool DeleteExtension(string extension)
        /// Delete an extension 
        /// </quicktoc>
        private bool DeleteExtension(string extension, out string sdebug, bool bsilent = false)
        {
            // Removes the .extension key and the MarcEdit.extension tree from
            // HKEY_CURRENT_USER\Software\Classes when present, then drops the extension from
            // extensions.txt. sdebug collects the registry paths as they are deleted and is reset
            // to empty on success. On failure it is shown in the results window or, when bsilent
            // is true, replaced by the exception text.
            sdebug = "";
            try
            {
                RegistryKey rPath = Registry.CurrentUser;
                //Delete Keys
                if (rPath.OpenSubKey(@"Software\Classes\." + extension) != null)
                {
                    sdebug += Registry.CurrentUser.ToString() + @"\Software\Classes\." + extension + "\n";
                    // DeleteSubKey deletes only a key without subkeys and throws otherwise, which
                    // sends control to the catch. The class key below holds DefaultIcon and shell,
                    // so it is removed with DeleteSubKeyTree.
                    rPath.DeleteSubKey(@"Software\Classes\." + extension);

                }
                //Delete Key Trees
                if (rPath.OpenSubKey(@"Software\Classes\MarcEdit." + extension) != null)
                {
                    sdebug += Registry.CurrentUser.ToString() + @"Software\Classes\MarcEdit." + extension + "\n";
                    rPath.DeleteSubKeyTree(@"Software\Classes\MarcEdit." + extension);
                }

                string sRetVal = "";
                // When the list file is missing, sRetVal stays empty and an empty list file is
                // written below.
                if (File.Exists(cglobal.mglobal.ConfigDataPath() + "extensions.txt"))
                {
                    StreamReader sr = new StreamReader(cglobal.mglobal.ConfigDataPath() + "extensions.txt", false);
                    sRetVal = sr.ReadToEnd();
                    sr.Close();
                }

                // Lines are split on '\n' only; Trim removes any trailing '\r' before the
                // comparison.
                string[] sArray = sRetVal.Split("\n".ToCharArray());
                string sCleaner = "";
                //Cleanup...
                for (int i = 0; i < sArray.Length; i++)
                {
                    // Matching is case-insensitive on trimmed text, so deleting "MRK" removes a
                    // "mrk " line. Every matching line is dropped, and blank lines are dropped
                    // too.
                    if ((sArray[i].Trim().ToLower() == extension.ToLower()))
                    {
                        sArray[i] = "";
                    }
                    else
                    {
                        if (sArray[i].Trim().Length > 0)
                            sCleaner += sArray[i] + Environment.NewLine;
                    }
                }

                StreamWriter sw = new StreamWriter(cglobal.mglobal.ConfigDataPath() + "extensions.txt", false);
                sw.Write(sCleaner);
                sw.Close();
                // sdebug is cleared only once every step has succeeded, so a non-empty value after
                // the call means the method failed.
                sdebug = "";

                //Need to tell Explorer to refresh..
                SHChangeNotify(0x08000000, 0x1000, IntPtr.Zero, IntPtr.Zero);                
                return true;
            }
            catch (Exception err)
            {
                // In silent mode nothing is shown, and the caller reads the exception text from
                // sdebug.
                if (!bsilent)
                {
                    frmResults results = new frmResults();
                    results.LoadString("Error Deleting Key/Key Tree values (" + sdebug + ")\n" + err.ToString() + "\n");
                    results.Show();
                }
                else
                {
                    sdebug = err.ToString();
                }
                return false;
            }
        }
        /// <summary>
        /// Declares the shell change-notification function from shell32.dll. It is called after
        /// registry changes so that Explorer picks up the new associations.
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern int SHChangeNotify(int wEventID, UInt32 uFlags, IntPtr dwItem1, IntPtr dwItem2);

        /// <summary>
        /// Uses the same trimming and blank check as the save handler, then deletes after
        /// confirmation. The return value of DeleteExtension is not checked; errors appear through
        /// its results window.
        /// </summary>
        private void cmd_file_assoc_delete_Click(object sender, EventArgs e)
        {
            string sExtension = this.txt_file_assoc.Text.Trim(". ".ToCharArray());

            if (sExtension.Length == 0)
            {
                cglobal.mglobal.RaiseMessage("You cannot leave the extension value blank.");
                return;
            }

            if (MessageBox.Show("Are you sure you want to delete the following file association:", "Custom File Associations", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.DeleteExtension(sExtension);
            }
        }

        /// <summary>
        /// Shows the raw contents of extensions.txt in a results window, or a message when the file
        /// does not exist.
        /// </summary>
        private void cmd_file_assoc_view_Click(object sender, EventArgs e)
        {
            frmResults view = new frmResults();

            if (File.Exists(cglobal.mglobal.ConfigDataPath() + "extensions.txt"))
            {
                StreamReader sr = new StreamReader(cglobal.mglobal.ConfigDataPath() + "extensions.txt", false);
                string sRetVal = sr.ReadToEnd();
                sr.Close();
                view.rEdit.Text = sRetVal;
                view.StartPosition = FormStartPosition.CenterParent;
                view.Show();
            }
            else
            {
                cglobal.mglobal.RaiseMessage("No custom file associations found.");
            }

        }
        /// <summary>
        /// Each association checkbox only sets b_assoc_changed; nothing in these handlers clears
        /// it.
        /// </summary>
        private void ck_mrc_CheckedChanged(object sender, EventArgs e)
        {
            this.b_assoc_changed = true;
        }
        private void ck_mrk_editor_CheckedChanged(object sender, EventArgs e)
        {
            this.b_assoc_changed = true;
        }
        private void ck_mrk8_editor_CheckedChanged(object sender, EventArgs e)
        {
            this.b_assoc_changed = true;
        }

        private void ck_engine_namespace_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// cksaveutf8 and ckCompileMarc8 exclude each other. Clearing the other box raises its
        /// CheckedChanged, but that handler acts only when its own box is checked, so the chain
        /// stops there. Both boxes may still be left unchecked.
        /// </summary>
        private void cksaveutf8_CheckedChanged(object sender, EventArgs e)
        {
            if (cksaveutf8.Checked == true)
            {
                ckCompileMarc8.Checked = false;
            }
        }
        private void ckCompileMarc8_CheckedChanged(object sender, EventArgs e)
        {
            if (ckCompileMarc8.Checked == true)
            {
                cksaveutf8.Checked = false;
            }
        }
        /// <summary>
        /// Enables or disables every ILS profile control together from the one checkbox.
        /// </summary>
        private void ck_ils_enable_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = false;
            enabled = ck_ils_enable.Checked;

            label11.Enabled = enabled;
            lb_selected_profile.Enabled = enabled;
            label10.Enabled = enabled;
            lstILSProfiles.Enabled = enabled;
            lnkAddProfile.Enabled = enabled;
            lnkProfileEdit.Enabled = enabled;
            lnkProfileDelete.Enabled = enabled;
            lnkSelectProfile.Enabled = enabled;
            tableLayoutPanel1.Enabled = enabled;
            pictureBox15.Enabled = enabled;
            pictureBox16.Enabled = enabled;
            pictureBox17.Enabled = enabled;
        }

        private void lst_ils_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void ck_ils_z3950_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the Z39.50 server id for the current ILS profile from the integration config and
        /// opens its preferences dialog. The key is "ils_" plus the profile name plus "z3950_id",
        /// with the name left out for "default". So profile abc gives "ils_abcz3950_id", and the
        /// default profile gives "ils_z3950_id".
        /// </summary>
        private void lnk_ils_z3950_edit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string sLabel = "";
            string sBase = "ils_";
            if (this.current_ils_profile != "default")
            {
                sBase += this.current_ils_profile;
            }

            //default
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", sBase + "z3950_id", "-1", ref sLabel);
            try
            {
                // A missing setting yields "-1" and opens nothing. A non-numeric value makes
                // Convert.ToInt32 throw, the empty catch drops the exception, and again nothing
                // opens.
                if (Convert.ToInt32(sLabel) > -1)
                {
                    frm_z3950_preferences z3950 = new frm_z3950_preferences();
                    z3950._id = sLabel;
                    z3950.LoadRecord(sLabel, "");
                    z3950.ShowDialog();
                }
            }
            catch { }
        }
        #region Start Options
        /// <summary>
        /// Each label handler opens an input box seeded with the current label text. An empty
        /// reply, including a cleared box, leaves the label unchanged.
        /// </summary>
        private void txtstart_Delimiter_Click(object sender, EventArgs e)
        {
            string sReturn = "";
            InputBox.ShowInputBox(txtstart_Delimiter.Text, "Update Label Text", out sReturn);
            if (sReturn.Length > 0)
                this.txtstart_Delimiter.Text = sReturn;
        }

        private void txtstart_Explorer_Click(object sender, EventArgs e)
        {
            string sReturn = "";
            InputBox.ShowInputBox(txtstart_Explorer.Text, "Update Label Text", out sReturn);
            if (sReturn.Length > 0)
                this.txtstart_Explorer.Text = sReturn;
        }

        private void txtstart_Harvester_Click(object sender, EventArgs e)
        {
            string sReturn = "";
            InputBox.ShowInputBox(txtstart_Harvester.Text, "Update Label Text"
                                  , out sReturn);
            if (sReturn.Length > 0)
                this.txtstart_Harvester.Text = sReturn;

        }

        private void txtstart_Z3950_Click(object sender, EventArgs e)
        {
            string sReturn = "";
            InputBox.ShowInputBox(txtstart_Z3950.Text, "Update Label Text"
                                  , out sReturn);
            if (sReturn.Length > 0)
                this.txtstart_Z3950.Text = sReturn;
        }

        private void txtstart_Join_Click(object sender, EventArgs e)
        {
            string sReturn = "";
            InputBox.ShowInputBox(txtstart_Join.Text, "Update Label Text", out sReturn);
            if (sReturn.Length > 0)
                this.txtstart_Join.Text = sReturn;
        }

        private void txtstart_Split_Click(object sender, EventArgs e)
        {
            string sReturn = "";
            InputBox.ShowInputBox(txtstart_Split.Text, "Update Label Text", out sReturn);
            if (sReturn.Length > 0)
                this.txtstart_Split.Text = sReturn;
        }

        private void txtstart_Merge_Click(object sender, EventArgs e)
        {
            string sReturn = "";
            InputBox.ShowInputBox(txtstart_Merge.Text, "Update Label Text", out sReturn);
            if (sReturn.Length > 0)
                this.txtstart_Merge.Text = sReturn;
        }

        private void txtstart_RDA_Click(object sender, EventArgs e)
        {
            string sReturn = "";
            InputBox.ShowInputBox(txtstart_RDA.Text, "Update Label Text", out sReturn);
            if (sReturn.Length > 0)
                this.txtstart_RDA.Text = sReturn;
        }

        private void txtstart_Validator_Click(object sender, EventArgs e)
        {
            string sReturn = "";
            InputBox.ShowInputBox(txtstart_Validator.Text, "Update Label Text", out sReturn);
            if (sReturn.Length > 0)
                    this.txtstart_Validator.Text = sReturn;
        }

        /// <summary>
        /// Clicking the picture flips its checkbox, and setting Checked raises that box's
        /// CheckedChanged event.
        /// </summary>
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            if (this.ckstart_delimited.Checked)
                this.ckstart_delimited.Checked = false;
            else
                this.ckstart_delimited.Checked = true;
        }

        private void pictstart_Explorer_Click(object sender, EventArgs e)
        {
            if (this.ckstart_Explorer.Checked)
                this.ckstart_Explorer.Checked = false;
            else
                this.ckstart_Explorer.Checked = true;
        }

        private void pictstart_Harvester_Click(object sender, EventArgs e)
        {
            if (this.ckstart_Harvester.Checked)
                this.ckstart_Harvester.Checked = false;
            else
                this.ckstart_Harvester.Checked = true;
        }

        private void pictstart_Z3950_Click(object sender, EventArgs e)
        {
            if (this.ckstart_Z3950.Checked)
                this.ckstart_Z3950.Checked = false;
            else
                this.ckstart_Z3950.Checked = true;
        }

        private void pictstart_Join_Click(object sender, EventArgs e)
        {
            if (this.ckstart_Join.Checked)
                this.ckstart_Join.Checked = false;
            else
                this.ckstart_Join.Checked = true;
        }

        private void pictstart_Split_Click(object sender, EventArgs e)
        {
            if (this.ckstart_Split.Checked)
                this.ckstart_Split.Checked = false;
            else
                this.ckstart_Split.Checked = true;
        }

        private void pictstart_Merge_Click(object sender, EventArgs e)
        {
            if (this.ckstart_Merge.Checked)
                this.ckstart_Merge.Checked = false;
            else
                this.ckstart_Merge.Checked = true;
        }

        private void pictstart_RDA_Click(object sender, EventArgs e)
        {
            if (this.ckstart_RDA.Checked)
                this.ckstart_RDA.Checked = false;
            else
                this.ckstart_RDA.Checked = true;
        }

        private void pictstart_Validator_Click(object sender, EventArgs e)
        {
            if (this.ckstart_Validator.Checked)
                this.ckstart_Validator.Checked = false;
            else
                this.ckstart_Validator.Checked = true;
        }

        /// <summary>
        /// Acts only when the box becomes checked. Setting Checked to true again raises no further
        /// CheckedChanged, since the value does not change. Setting it to false does raise one, but
        /// this branch is then skipped.
        /// </summary>
        private void ckstart_delimited_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_delimited.Checked)
            {
                if (Validate_Start_Option())
                    ckstart_delimited.Checked = true;
                else
                {
                    cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
                    ckstart_delimited.Checked = false;
                }
            }
        }

        /// <summary>
        /// Counts fifteen start-window boxes, including the one just checked, and allows the change
        /// while at most eight are checked. The ninth checked box makes iCounter 9, and the method
        /// returns false. ck_ExtractSelected, ck_start_marccompare, ck_start_characterconversion,
        /// ck_start_unimarc and ck_start_hexeditor are not counted.
        /// </summary>
        private bool Validate_Start_Option()
        {
            int iCounter = 0;

            if (ckstart_clustering.Checked)
                iCounter += 1;
            if (ckstart_BatchProcess.Checked)
                iCounter += 1;
            if (ckstart_OpenRefine.Checked)
                iCounter += 1;
            if (ckstart_CallNum.Checked)
                iCounter += 1;
            if (ckstart_ExportTab.Checked)
                iCounter += 1;
            if (ckstart_delimited.Checked)
                iCounter += 1;
            if (ckstart_Explorer.Checked)
                iCounter += 1;
            if (ckstart_Harvester.Checked)
                iCounter += 1;
            if (ckstart_Join.Checked)
                iCounter += 1;
            if (ckstart_Merge.Checked)
                iCounter += 1;
            if (ckstart_RDA.Checked)
                iCounter += 1;
            if (ckstart_Split.Checked)
                iCounter += 1;
            if (ckstart_Validator.Checked)
                iCounter += 1;
            if (ckstart_Z3950.Checked)
                iCounter += 1;
            if (ckstart_xmleditor.Checked)
                iCounter += 1;

            if (iCounter < 9)
                return true;
            return false;
        }

        /// <summary>
        /// Applies the same limit check as the delimited handler, here to the Explorer box.
        /// </summary>
        private void ckstart_Explorer_CheckedChanged(object sender, EventArgs e)
        {
            if (ckstart_Explorer.Checked)
            {
                if (Validate_Start_Option())
                    ckstart_Explorer.Checked = true;
                else
                {
                    cglobal.mglobal.RaiseMessage("Only four items can be selected.  Unselect on of the options, then reselect");
                    ckstart_Explorer.Checked = false;
                }
            }
        }
        #endregion
    }
}
