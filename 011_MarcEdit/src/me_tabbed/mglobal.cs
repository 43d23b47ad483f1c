/*
 * Shared helpers for the editor's forms: message boxes whose text and title come from a localized
 * dictionary, file open and save dialogs, input checks, per-user data paths, simple file and
 * string tests, and a recursive pass that applies the configured font, size and colour theme to a
 * form and its controls. Every path helper builds on UserDataPath, which returns a folder ending
 * in a separator, so the others append names directly. The two SizeLabels overloads read
 * font_name, font_size, visual_theme and show_screentip_descriptions through cglobal.cxmlini from
 * the file XMLPath names. The Form overload styles the form and its top-level controls and hands
 * any container to the Control overload, which then recurses on its own. Both resolve the font the
 * same way, and they apply colours from the global, overrides and marceditor tables of
 * cglobal.Theme_Settings only while visual_theme isn't "0".
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using check_url;



namespace me_tabbed
{
    public class mglobal
    {
        public enum XMLTYPES
        {
            none,
            mods3,
            dc,
            marc21xml
        }
        
        /// <summary>
        /// Default extension for the dialogs below. Each *_FILTER string alternates a description
        /// and a pattern separated by |, the format FileDialog.Filter expects. The dialog helpers
        /// set FilterIndex to 1, so the first pair of whichever filter is passed is preselected.
        /// </summary>
        public const string B_FILTER = ".mrc";
        public const string D_FILTER = "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*";
        public const string T_FILTER = "Text File (*.txt)|*.txt|Excel File (*.xls)|*.xls|Excel XML File (*.xlsx)|*.xlsx|All Files (*.*)|*.*";
        public const string M_FILTER = "MARC Text File (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|Text Files (*.txt)|*.txt|MARC21XML (*.xml)|*.xml|All Files (*.*)|*.*";
        public const string M8_FILTER = "MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Text File (*.mrk)|*.mrk|Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
        public const string X_FILTER = "XML File (*.xml)|*.xml|Text File (*.txt)|*.txt|All Files (*.*)|*.*";
        public const string A_FILTER = "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|XML File (*.xml)|*.xml|Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
        
        public const int BUFFER_SIZE = 8256;
        /// <summary>
        /// Static, so one value is shared by every instance. It starts null and nothing in this
        /// class assigns it, so readers must allow for null.
        /// </summary>
        public static System.Text.Encoding gEncoding = null;

        public const string CONFIG_FOLDER_NAME = "configs";
        /// <summary>
        /// The platform's directory separator as a string, so path pieces can be joined with +;
        /// AppPath, LangPath and LangPath6 rely on it.
        /// </summary>
        public static string gslash = System.IO.Path.DirectorySeparatorChar.ToString();

        /// <summary>
        /// Held per instance. TempFileCollection deletes the files added to it when it is disposed
        /// or Delete is called, unless KeepFiles is set.
        /// </summary>
        public System.CodeDom.Compiler.TempFileCollection fso = new System.CodeDom.Compiler.TempFileCollection();

        public mglobal() {
        }
        
        /// <summary>
        /// Fills a list box with 1000 entries: "LDR" followed by every three-digit tag from 001 to
        /// 999. Existing items are cleared first, so calling it twice does not duplicate entries.
        /// </summary>
        public void LoadList(System.Windows.Forms.ListBox l)
        {
            l.Items.Clear();

            l.Items.Add("LDR");
            for (int a = 1; a <= 999; a++)
            {
                // Pads to three digits: a = 7 gives "007", a = 42 gives "042", and from 100 up the
                // number is used as is.
                if (a < 10)
                {
                    l.Items.Add("00" + System.Convert.ToString(a));
                }
                else if (a < 100)
                {
                    l.Items.Add("0" + System.Convert.ToString(a));
                }
                else
                {
                    l.Items.Add(System.Convert.ToString(a));
                }

                // Pumps the message loop after every tenth item so the window keeps repainting
                // while the list fills. Any pending UI events, including user clicks, run inside
                // this call.
                if (a % 10 == 0)
                    System.Windows.Forms.Application.DoEvents();
            }
        }
        
        /// <summary>
        /// Builds the same list as the ListBox overload. It also blanks the combo box's edit text
        /// before clearing, and it pumps messages once more after the last item.
        /// </summary>
        public void LoadList(System.Windows.Forms.ComboBox l)
        {
            l.Text = "";
            l.Items.Clear();

            l.Items.Add("LDR");
            for (int a = 1; a <= 999; a++)
            {
                if (a < 10)
                {
                    l.Items.Add("00" + System.Convert.ToString(a));
                }
                else if (a < 100)
                {
                    l.Items.Add("0" + System.Convert.ToString(a));
                }
                else
                {
                    l.Items.Add(System.Convert.ToString(a));
                }

                if (a % 10 == 0)
                    System.Windows.Forms.Application.DoEvents();
            }
            System.Windows.Forms.Application.DoEvents();
        }
        
        /// <summary>
        /// Looks up a message template under messages/general/general_exception_error and passes
        /// the fully built English text as the default. The placeholders {exception_message},
        /// {newline} and {exception_source} are then replaced, so a localized template and the
        /// default text both end up with the real values. The title comes from
        /// messages/general/header.
        /// </summary>
        public void RaiseError(Exception e)
        {
            MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/general_exception_error", "Exception Message: " + e.Message + Environment.NewLine + "Exception Source: " + e.Source).Replace("{exception_message}", e.Message).Replace("{newline}", Environment.NewLine).Replace("{exception_source}", e.Source), cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), MessageBoxButtons.OK);
        }
        
        /// <summary>
        /// Uses the same scheme as the exception overload, with the {error_number},
        /// {error_message}, {line_number} and {newline} placeholders filled from the compiler
        /// error. The number shown is the error's ToString() text.
        /// </summary>
        public void RaiseError(CompilerError e)
        {
            MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/general_error", "Error Number: " + e.ToString() + Environment.NewLine + "Error Message: " + e.ErrorText + Environment.NewLine + "Line Number: " + e.Line.ToString()).Replace("{error_number}", e.ToString()).Replace("{newline}", Environment.NewLine).Replace("{error_message}", e.ErrorText).Replace("{line_number}", e.Line.ToString()), cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header",  "MarcEdit.NET"), MessageBoxButtons.OK);
        }
        
        /// <summary>
        /// Shows the compiler-error box with the caller's button set. The dialog result is dropped:
        /// the method returns 1 whatever button is pressed.
        /// </summary>
        public int RaiseError(CompilerError e, MessageBoxButtons s)
        {
            MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/general_error", "Error Number: " + e.ToString() + Environment.NewLine + "Error Message: " + e.ErrorText + Environment.NewLine + "Line Number: " + e.Line.ToString()).Replace("{error_number}", e.ToString()).Replace("{newline}", Environment.NewLine).Replace("{error_message}", e.ErrorText).Replace("{line_number}", e.Line.ToString()), cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), s);
            return 1;
        }
        
        /// <summary>
        /// Shows the caller's text as is, with no template lookup, under the localized header
        /// title. Like the overload above, it returns 1 whatever button is chosen.
        /// </summary>
        public int RaiseError(string s, MessageBoxButtons style)
        {
            MessageBox.Show(s, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), style);
            return 1;
        }
        
        public void RaiseError(string s)
        {
            MessageBox.Show(s, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), MessageBoxButtons.OK);
        }
        
        public void RaiseMessage(string s)
        {
            System.Windows.Forms.MessageBox.Show(s, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), MessageBoxButtons.OK);
        }
        
        /// <summary>
        /// The OpenFile overloads form a chain. This one asks for a single file, the next adds
        /// multi-select, and only the last builds the dialog; by default the chosen file must
        /// exist.
        /// </summary>
        public string OpenFile(string intDir, string sfilter, string sext, string sTitle)
        {
            return OpenFile(intDir, sfilter, sext, sTitle, false);
        }
        
        public string OpenFile(string intDir, string sfilter, string sext, string sTitle, bool bMultiSelect)
        {
            return OpenFile(intDir, sfilter, sext, sTitle, bMultiSelect, true);
        }
        
        public string OpenFile(string intDir, string sfilter, string sext, string sTitle, bool bMultiSelect, bool bCheckFileExists)
        {
            // An empty or all-blank folder falls back to the program's start-up folder. A null
            // folder throws here because Trim is called on it.
            if (intDir.Trim().Length == 0)
                intDir = System.Windows.Forms.Application.StartupPath;

            System.Windows.Forms.OpenFileDialog dlgOpen = new System.Windows.Forms.OpenFileDialog();
            
            // With bCheckFileExists false, the dialog accepts a name that doesn't exist yet, so an
            // open dialog can pick a new path.
            dlgOpen.CheckFileExists = bCheckFileExists;
            dlgOpen.DefaultExt = sext;
            dlgOpen.FilterIndex = 1;
            dlgOpen.Filter = sfilter;
            dlgOpen.InitialDirectory = intDir;
            dlgOpen.Title = sTitle;
            dlgOpen.Multiselect = bMultiSelect;
            // The dialog result is not checked. On cancel, FileName stays empty and FileNames is
            // an empty array, so callers see "" and must treat it as a cancel.
            dlgOpen.ShowDialog();
           
            if (bMultiSelect == false)
            {
                return dlgOpen.FileName;
            }
            else
            {
                // Multiple paths are joined with |. For a.mrc and b.mrc the loop builds
                // "a.mrc|b.mrc|", and the trim below drops the last bar, giving "a.mrc|b.mrc".
                // With no selection the string stays empty and is returned unchanged.
                string combined_string = "";
                foreach (string s in dlgOpen.FileNames)
                {
                    combined_string += s + "|";
                }
                if (combined_string.Length > 0)
                    combined_string = combined_string.Substring(0, combined_string.Length - 1);
                return combined_string;  
            }
        }
        
        /// <summary>
        /// Shows a save dialog and returns the chosen path, or "" if it is cancelled. The dialog's
        /// default overwrite prompt stays on.
        /// </summary>
        public string SaveFile(string intDir, string sfilter, string sext, string sTitle)
        {
            if (intDir.Trim().Length == 0)
                intDir = System.Windows.Forms.Application.StartupPath;

            System.Windows.Forms.SaveFileDialog dlgSave = new System.Windows.Forms.SaveFileDialog();
            dlgSave.DefaultExt = sext;
            dlgSave.FilterIndex = 1;
            dlgSave.Filter = sfilter;
            dlgSave.InitialDirectory = intDir;
            dlgSave.Title = sTitle;
            dlgSave.ShowDialog();
            return dlgSave.FileName;
        }
        
        /// <summary>
        /// Built on OpenFileDialog with multi-select, so it returns an array of the picked paths,
        /// which is empty on cancel. With that dialog's default CheckFileExists, only existing
        /// files can be chosen.
        /// </summary>
        public string[] SaveFileEx(string intDir, string sfilter, string sext, string sTitle)
        {
            if (intDir.Trim().Length == 0)
                intDir = System.Windows.Forms.Application.StartupPath;

            System.Windows.Forms.OpenFileDialog dlgSave = new System.Windows.Forms.OpenFileDialog();
            dlgSave.DefaultExt = sext;
            dlgSave.FilterIndex = 1;
            dlgSave.Filter = sfilter;
            dlgSave.InitialDirectory = intDir;
            dlgSave.Title = sTitle;
            dlgSave.Multiselect = true;
            dlgSave.ShowDialog();
            return dlgSave.FileNames;
        }

        public bool FindFile(string s) {
            return System.IO.File.Exists(s);
        }
        
        /// <summary>
        /// Path.GetTempFileName creates a zero-byte file in the temp folder and returns its path,
        /// which is written back through the ref parameter, so the file exists on return. The
        /// result is always 1; failures surface as an IOException from GetTempFileName.
        /// </summary>
        public int GenerateTempFile(ref string STR_TMPFILE) {
            STR_TMPFILE = Path.GetTempFileName();
            return 1;
        }

        /// <summary>
        /// A null argument means "don't check this one", so callers can validate just a source,
        /// just a destination, or both. Checks run in order: blank source, missing source, blank
        /// destination, then source equal to destination. The first failure returns false.
        /// </summary>
        internal bool ValidateInput(string sSource = null, string sDest = null, bool showMessage = true)
        {
            // The null test excludes null, so this fires only for an empty string. A string of
            // spaces is not treated as blank and goes on to the existence check.
            if (sSource != null &&  string.IsNullOrEmpty(sSource))
            {
                if (showMessage)
                {
                    RaiseError("Source/Input File cannot be blank");
                    return false;
                }
                return false;
            }

            // File.Exists returns false for a directory or an inaccessible path as well as for a
            // missing file, so all of these get the same message.
            if (sSource != null && !File.Exists(sSource))
            {
                if (showMessage)
                {
                    RaiseError("Source/Input File does not appear to exist.");
                    return false;
                }
                return false;
            }
            // The same rule applies to the destination: empty fails and null skips. Its existence
            // is not checked, so a new file is allowed.
            if (sDest != null && string.IsNullOrEmpty(sDest))
            {
                if (showMessage)
                {
                    RaiseError("Output/Save File cannot be left blank.");
                    return false;
                }
                return false;
            }

            // The paths are lower-cased before comparison, so C:\Data\A.mrc and c:\data\a.mrc
            // count as the same file; differently written paths to one file, such as relative and
            // absolute forms, are not matched. This message is shown whatever showMessage is.
            if (!string.IsNullOrEmpty(sDest) && sSource != null && sDest != null)
            {
                if (sSource.ToLower() == sDest.ToLower())
                {
                    RaiseError("Source/Input file cannot match the Output/Save file.");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// UserDataPath ends in a separator, so the folder name is appended directly. For a base of
        /// X\ and the file en.xml, the result is X\language\en.xml.
        /// </summary>
        public string LangPath(string sfile) {
            return UserDataPath() + "language" + gslash + sfile;
        }
        
        /// <summary>
        /// Names the settings file that the SizeLabels overloads and SetFontContext read through
        /// cglobal.cxmlini: the user data path, then configs, a separator and config.xml.
        /// </summary>
        public string XMLPath()
        {
            return UserDataPath() + CONFIG_FOLDER_NAME + gslash + "config.xml";
        }
        
        /// <summary>
        /// ApplicationData normally has no trailing separator, so the "marcedit75" subfolder is
        /// added. If that folder does not exist, the "shadow" folder under the program directory is
        /// returned instead, without checking that it exists. The result always ends in a
        /// separator.
        /// </summary>
        public string UserDataPath() {
            string sInternalPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            
            if (!sInternalPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                sInternalPath += Path.DirectorySeparatorChar.ToString() + "marcedit75" + Path.DirectorySeparatorChar;
            }

            if (!System.IO.Directory.Exists(sInternalPath))
            {
                sInternalPath = this.AppPath() + "shadow" + Path.DirectorySeparatorChar;
            }

            return sInternalPath;
        }
        
        /// <summary>
        /// Returns the start-up folder with a trailing separator added when it is missing, so
        /// callers can append names directly.
        /// </summary>
        public string AppPath() {
            string sPath = System.Windows.Forms.Application.StartupPath;
            if (!sPath.EndsWith(gslash)) {
                sPath += gslash;
            }
            return sPath;
        }
        
        /// <summary>
        /// True only for a non-empty string in which every character passes char.IsNumber. That
        /// test accepts any Unicode numeric character, not just 0-9, and rejects signs, spaces and
        /// decimal points, so "-1" and "1.5" are false. A null string throws on Length.
        /// </summary>
        public bool IsNumeric(string s)
        {
            if (s.Length == 0)
                return false;
            int a;
            
            for (a = 0; a <= s.Length - 1; a++)
            {
                if (!char.IsNumber(s[a]))
                    return false;
            }
            return true;
        }
        
        /// <summary>
        /// Opens the file read-only while letting other processes keep it open for reading and
        /// writing, reads up to 1024 characters as Windows-1252, and reports whether the first five
        /// are digits. A missing file or an access failure throws from the FileStream constructor.
        /// </summary>
        public bool IsMARC(string sSource)
        {
            char[] cRecLen = new char[1024];
            


            FileStream objFile = new System.IO.FileStream(sSource, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            
            StreamReader objSR = new System.IO.StreamReader(objFile, Encoding.GetEncoding(1252));
            // Read may return fewer characters than requested, and untouched slots stay '\0',
            // which is not a number. A file shorter than five characters therefore yields false.
            objSR.Read(cRecLen, 0, 1024);
            objSR.Close();
            objFile.Close();
            
            // A MARC record's leader begins with a five-digit record length. For a file starting
            // "01234nam" this loop sees 0, 1, 2, 3, 4 and returns true; a text file starting
            // "=LDR" fails on the first character.
            for (int i = 0; i <= 4; i++)
            {
                if (!char.IsNumber(cRecLen[i]))
                    return false;
            }
            return true;
        }
        
        /// <summary>
        /// Returns the configuration folder with a trailing separator; PrivateFontsPath builds on
        /// it.
        /// </summary>
        public string ConfigDataPath() {
            return UserDataPath() + CONFIG_FOLDER_NAME + Path.DirectorySeparatorChar;
        }
        
        public string LangPath6(string sfile) {
            return UserDataPath() + "language6" + gslash + sfile;
        }

        public string ThemeDataPath()
        {
            return UserDataPath() + "themes" + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Resolves to the user data path followed by configs, a separator, fonts and a final
        /// separator.
        /// </summary>
        public string PrivateFontsPath()
        {
            return ConfigDataPath() + "fonts" + Path.DirectorySeparatorChar;
        }
        
        /// <summary>
        /// Applies the configured font, size and theme colours to a control and, recursively, to
        /// every descendant. Settings are re-read from the config file on each call, including each
        /// nested call. theme_override switches the theme on as if visual_theme were "1".
        /// </summary>
        public void SizeLabels(System.Windows.Forms.Control ctr, bool theme_override = false)
        {
            System.Collections.Hashtable Translated_Controls = null;

            string dectmp = "";
            FontFamily privateFamily = null;

            // The system default font family, used as the first fallback when the configured font
            // is neither installed nor held privately.
            string overridename = System.Drawing.SystemFonts.DefaultFont.FontFamily.Name;

            // GetSettings writes the stored value, or the given default, into the ref string. The
            // font size defaults to "10" and the theme switch to "0", which means off.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "font_size", "10", ref dectmp);
            string s_vistheme = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "visual_theme", "0", ref s_vistheme);
            if (theme_override)
            {
                s_vistheme = "1";
            }

            dectmp = dectmp.Trim();
            string sFontName = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "font_name", "Arial Unicode MS", ref sFontName);
            // Font resolution order: the configured name if GDI+ knows it; otherwise a family of
            // that name from cglobal.pfc; otherwise the system default family; then a fixed list
            // of three named fonts; and finally the message-box font's system name.
            if (!IsFontInstalled(sFontName))
            {
                var t = IsLocalInstalledFont(sFontName);
                // Item2 is the private family or null, and the font assignment below chooses its
                // branch on that null.
                privateFamily = t.Item2;
                if (!t.Item1)
                {
                    if (IsFontInstalled(overridename))
                    {
                        sFontName = overridename;
                    }
                    else
                    {
                        if (IsFontInstalled("Arial"))
                        {
                            sFontName = "Arial";
                        }
                        else if (IsFontInstalled("Times New Roman"))
                        {
                            sFontName = "Times New Roman";
                        }
                        else if (IsFontInstalled("Terminal"))
                        {
                            sFontName = "Terminal";
                        }
                        else
                        {
                            sFontName = System.Drawing.SystemFonts.MessageBoxFont.SystemFontName;
                        }

                        // A throwaway font is built only to prove the chosen name can be
                        // constructed. If that throws, the name falls back to Terminal.
                        try
                        {
                            System.Drawing.Font font = new System.Drawing.Font(sFontName, Convert.ToSingle(10), System.Drawing.FontStyle.Regular);
                        }
                        catch
                        {
                            sFontName = "Terminal";
                        }
                    }
                }
            }



            float decsize;
            try
            {
                decsize = Convert.ToSingle(Convert.ToDouble(dectmp));
            }
            catch
            {
                decsize = Convert.ToSingle(Convert.ToDouble(9));
            }

            string ident = "MarcEdit" + "_" + ctr.FindForm().Name;

            // With no private family the font is built by name; otherwise the private FontFamily
            // object is passed directly. Either way the control keeps its own style, such as bold
            // or italic.
            if (privateFamily == null)
                ctr.Font = new System.Drawing.Font(sFontName, Convert.ToSingle(decsize), ctr.Font.Style);
            else
            {
                ctr.Font = new System.Drawing.Font(privateFamily, Convert.ToSingle(decsize), ctr.Font.Style);
            }

            // Theme colours apply only when the theme is on and the global table exists. Each
            // colour is set only when its key is present, and values are HTML colour strings read
            // through ColorTranslator.FromHtml, for example "#1E1E1E" or "Black".
            if(s_vistheme!="0" && cglobal.Theme_Settings.global != null)
            {
                if (cglobal.Theme_Settings.global.ContainsKey("font_color"))
                {
                    ctr.ForeColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                }
                if (cglobal.Theme_Settings.global.Contains("background_color"))
                {
                    ctr.BackColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
                }
            }

            // Screen tips are on only when the stored value is exactly "1". The default "-1" and
            // any other value leave them off.
            bool show_tooltips = false;
            string tip_style = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "show_screentip_descriptions", "-1", ref tip_style);
            if (tip_style == "1")
            {
                show_tooltips = true;
            }

            foreach (Control m in ctr.Controls)
            {
                try
                {
                    // Tooltips go only to children of exactly these types that have an
                    // AccessibleName, showing the name and the description on two lines. Errors
                    // while creating one are swallowed, so the font work still runs.
                    if (show_tooltips && !string.IsNullOrEmpty(m.AccessibleName))
                    {
                        if (m.GetType() == typeof(PictureBox) || m.GetType() == typeof(ToolStripButton))
                        {
                            ToolTip t = new ToolTip();
                            t.StripAmpersands = true;
                            t.UseAnimation = true;
                            t.SetToolTip(m, m.AccessibleName + "\n" + m.AccessibleDescription);
                        }
                    }
                }
                catch
                {
                    //Do nothing - the tool-tip couldn't be created, fonts still loaded
                }

                if (Translated_Controls != null && Translated_Controls.ContainsKey(m.Name) && m.Tag == null)
                {
                    m.Text = Translated_Controls[m.Name].ToString();
                }

                // Each child gets the container's font name and size but keeps its own style, so a
                // bold label stays bold.
                m.Font = new System.Drawing.Font(ctr.Font.Name, ctr.Font.Size, m.Font.Style);
                if (s_vistheme != "0" && cglobal.Theme_Settings.global != null)
                {

                    if (cglobal.Theme_Settings.global.ContainsKey("font_color"))
                    {
                        m.ForeColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                    }
                    if (cglobal.Theme_Settings.global.Contains("background_color"))
                    {
                        m.BackColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
                    }
                }

                // Labels are made tall enough for wrapped text; only the height changes. Each line
                // is the measured height plus a quarter plus 3 pixels, times an estimated line
                // count. Example: text 250 wide in a 100-wide label gives 250 / 100 = 2.5, which
                // Math.Round takes to 2 (ties go to even), and 250 % 100 = 50 adds one, giving 3.
                // A measured height of 15 gives (int)18.75 + 3 = 21, so the label becomes 63 high.
                if (m.GetType() == typeof(System.Windows.Forms.Label) || m.GetType() == typeof(System.Windows.Forms.LinkLabel))
                {
                    System.Drawing.SizeF stringSize = m.CreateGraphics().MeasureString(m.Text, m.Font);
                    float height = stringSize.Height + (float)((float)stringSize.Height * 0.25);
                    float width = stringSize.Width;
                    float formwidth = m.Width;
                    int SizeModifier = 1;

                    if (stringSize.Width - m.Width > 0){
                        SizeModifier = Convert.ToInt32(Math.Round(stringSize.Width / m.Width));
                        if ((int)stringSize.Width % m.Width > 0) {
                            SizeModifier++;
                        }
                    }

                    m.Height = ((int)height + 3) * (SizeModifier);

                    if(s_vistheme != "0" )
                    {
                        if (m.GetType() == typeof(LinkLabel))
                        {
                            if (s_vistheme != "0")
                            {
                                // When the theme has an overrides table with a "links" entry, the
                                // link colour, visited colour and behaviour each come from that
                                // entry, falling back to the global table key by key. Without that
                                // entry, both link colours use the global font colour and the
                                // behaviour is left alone.
                                if (cglobal.Theme_Settings.overrides != null && cglobal.Theme_Settings.overrides.ContainsKey("links"))
                                {
                                    if (cglobal.Theme_Settings.overrides.ContainsKey("links"))
                                    {
                                        if (((Hashtable)cglobal.Theme_Settings.overrides["links"]).ContainsKey("font_color"))
                                        {
                                            ((System.Windows.Forms.LinkLabel)m).LinkColor = System.Drawing.ColorTranslator.FromHtml(((Hashtable)cglobal.Theme_Settings.overrides["links"])["font_color"].ToString());
                                        }
                                        else
                                        {
                                            ((System.Windows.Forms.LinkLabel)m).LinkColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                                        }


                                        if (((Hashtable)cglobal.Theme_Settings.overrides["links"]).ContainsKey("visited_font_color"))
                                        {
                                            ((System.Windows.Forms.LinkLabel)m).VisitedLinkColor = System.Drawing.ColorTranslator.FromHtml(((Hashtable)cglobal.Theme_Settings.overrides["links"])["visited_font_color"].ToString());
                                        }
                                        else
                                        {
                                            ((System.Windows.Forms.LinkLabel)m).VisitedLinkColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                                        }

                                        // The stored object is unboxed straight to LinkBehavior,
                                        // so it must hold that enum or its underlying int.
                                        if (((Hashtable)cglobal.Theme_Settings.overrides["links"]).ContainsKey("behavior"))
                                        {
                                            ((System.Windows.Forms.LinkLabel)m).LinkBehavior = (System.Windows.Forms.LinkBehavior)((Hashtable)cglobal.Theme_Settings.overrides["links"])["behavior"];
                                        }
                                        else
                                        {
                                            ((System.Windows.Forms.LinkLabel)m).LinkBehavior = (System.Windows.Forms.LinkBehavior)cglobal.Theme_Settings.global["behavior"];
                                        }
                                    }
                                }
                                else
                                {
                                    ((System.Windows.Forms.LinkLabel)m).LinkColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                                    ((System.Windows.Forms.LinkLabel)m).VisitedLinkColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                                }

                            }
                        }
                        else
                        {
                            // Plain labels in a themed view take the global font and background
                            // colours.
                            m.ForeColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                            m.BackColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
                        }
                    }
                }
                else if (m.GetType() == typeof(System.Windows.Forms.RichTextBox))
                {
                    // Rich text boxes use the marceditor table, key by key, with the global table
                    // as the fallback. When the theme is off or marceditor is null, their colours
                    // are left untouched.
                    if(s_vistheme != "0" && cglobal.Theme_Settings.marceditor != null)
                    {
                        if (cglobal.Theme_Settings.marceditor.ContainsKey("font_color"))
                        {
                            m.ForeColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.marceditor["font_color"].ToString());
                        }
                        else 
                        {
                            m.ForeColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                        }

                        if (cglobal.Theme_Settings.marceditor.ContainsKey("background_color"))
                        {
                            m.BackColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.marceditor["background_color"].ToString());
                        }
                        else
                        {
                            m.BackColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
                        }

                    }
                }
                else if (m.GetType() == typeof(System.Windows.Forms.GroupBox))
                {
                    // Group boxes prefer group_color and fall back to background_color. With
                    // neither key, the colour stays as it was.
                    if (s_vistheme != "0" && cglobal.Theme_Settings.global != null)
                    {
                        if (cglobal.Theme_Settings.global.ContainsKey("group_color"))
                        {
                            m.BackColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["group_color"].ToString());
                        }
                        else if (cglobal.Theme_Settings.global.ContainsKey("background_color"))
                        {
                            m.BackColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
                        }
                    }
                }
                else
                { 

                    if (s_vistheme != "0" && cglobal.Theme_Settings.global != null)
                    {
                        if(cglobal.Theme_Settings.global.ContainsKey("font_color"))
                        {
                            m.ForeColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                        }
                        if (cglobal.Theme_Settings.global.Contains("background_color"))
                        {
                            m.BackColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
                        }
                    }
                }

                // The container's own colours are reapplied on each pass of the loop, and a
                // group-box container ends with group_color over its background colour.
                if (s_vistheme != "0" && cglobal.Theme_Settings.global != null)
                {
                    if (cglobal.Theme_Settings.global.ContainsKey("font_color"))
                    {
                        ctr.ForeColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                    }
                    if (cglobal.Theme_Settings.global.Contains("background_color"))
                    {
                        ctr.BackColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
                    }
                    if (ctr.GetType() == typeof(GroupBox))
                    {
                        if (cglobal.Theme_Settings.global.Contains("group_color"))
                        {
                            ctr.BackColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["group_color"].ToString());
                        }
                    }
                }

                // Containers are handled by a nested call that re-reads the settings.
                // theme_override is not passed on, so the nested call uses the stored
                // visual_theme.
                if (m.Controls.Count > 0)
                    SizeLabels(m);
                // Children sitting directly in a group box, other than rich text boxes, take
                // group_color when it exists. This runs last for each child and overrides the
                // colours set above.
                if (m.Parent.GetType() == typeof(System.Windows.Forms.GroupBox) && m.GetType() != typeof(System.Windows.Forms.RichTextBox))
                {
                    if (s_vistheme != "0" && cglobal.Theme_Settings.global.Contains("group_color"))
                    {
                        m.BackColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["group_color"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Searches the families held by cglobal.pfc for an exact, case-sensitive name match and
        /// returns (true, family) on a hit. An empty collection or no match gives (false, null), so
        /// Item2 is non-null only when Item1 is true.
        /// </summary>
        internal Tuple<bool, FontFamily> IsLocalInstalledFont(string sFontName)
        {
            if (cglobal.pfc.Families.Count() == 0)
            {
                return new Tuple<bool, FontFamily>(false, null);
            }
            else
            {
                foreach (FontFamily ff in cglobal.pfc.Families)
                {
                    if (ff.Name == sFontName)
                    {
                        return new Tuple<bool, FontFamily>(true, ff);
                    }
                }
            }
            return new Tuple<bool, FontFamily>(false, null);
        }

        /// <summary>
        /// Form-level entry point. It resolves the font the same way as the Control overload and
        /// switches the form to font-based auto-scaling and grow-only auto-size while fonts change.
        /// It then styles each top-level control and hands containers to the Control overload.
        /// Finally it sets DPI scaling, restores the original AutoSize and repaints.
        /// </summary>
        public void SizeLabels(System.Windows.Forms.Form fm, bool theme_override = false)
        {
            FontFamily privateFamily = null;
            string s_vistheme = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "visual_theme", "0", ref s_vistheme);
            if (theme_override) { s_vistheme = "1"; }
            // Saved so that AutoSize, which the pass turns on, can be put back afterwards.
            bool orig_autosize = fm.AutoSize;

            string dectmp = "";
            string overridename = System.Drawing.SystemFonts.DefaultFont.FontFamily.Name;

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "font_size", "10", ref dectmp);
            dectmp = dectmp.Trim();

            string sFontName = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "font_name", "Arial Unicode MS", ref sFontName);
            if (!IsFontInstalled(sFontName)) {
                var t = IsLocalInstalledFont(sFontName);
                privateFamily = t.Item2;
                if (!t.Item1)
                {
                    if (IsFontInstalled(overridename))
                    {
                        sFontName = overridename;
                    }
                    else
                    {
                        if (IsFontInstalled("Arial"))
                        {
                            sFontName = "Arial";
                        }
                        else if (IsFontInstalled("Times New Roman"))
                        {
                            sFontName = "Times New Roman";
                        }
                        else if (IsFontInstalled("Terminal"))
                        {
                            sFontName = "Terminal";
                        }
                        else
                        {
                            sFontName = System.Drawing.SystemFonts.MessageBoxFont.SystemFontName;
                        }

                        try
                        {
                            System.Drawing.Font font = new System.Drawing.Font(sFontName, Convert.ToSingle(10), System.Drawing.FontStyle.Regular);
                        }
                        catch
                        {
                            sFontName = "Terminal";
                        }
                    }
                }
            }

            // Font-based scaling lets the form grow with the new font, and GrowOnly stops it
            // shrinking below its designed size while controls are resized.
            fm.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            fm.AutoSize = true;
            fm.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;

            float decsize;

            try
            {
                decsize = Convert.ToSingle(Convert.ToDouble(dectmp));
            }
            catch
            {
                decsize = Convert.ToSingle(Convert.ToDouble(9));
                return;
            }

            if (privateFamily == null)
                fm.Font = new System.Drawing.Font(sFontName, Convert.ToSingle(decsize), fm.Font.Style);
            else
            {
                fm.Font = new System.Drawing.Font(privateFamily, Convert.ToSingle(decsize), fm.Font.Style);
            }

            if(s_vistheme!="0")
            {
                if(cglobal.Theme_Settings.global != null)
                {
                    if (cglobal.Theme_Settings.global.ContainsKey("font_color"))
                    {
                        fm.ForeColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                    }
                    if (cglobal.Theme_Settings.global.Contains("background_color"))
                    {
                        fm.BackColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
                    }

                }

                // ToolStripManager.Renderer is static and application-wide. Once a themed form is
                // styled, every tool strip in ManagerRenderMode draws with this renderer.
                ToolStripManager.Renderer = new CustomProfessionalRenderer();
            }

            Hashtable Translated_Controls = null;
            // The form font is captured once, after it has been set, and menu strips use this
            // object.
            Font cfont = fm.Font;

            bool show_tooltips = false;
            string tip_style = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "show_screentip_descriptions", "-1", ref tip_style);
            if (tip_style == "1")
            {
                show_tooltips = true;
            }

            foreach (System.Windows.Forms.Control ctr in fm.Controls)
            {
                try
                {
                    if (show_tooltips && !string.IsNullOrEmpty(ctr.AccessibleName))
                    {
                        if (ctr.GetType() == typeof(PictureBox) || ctr.GetType() == typeof(ToolStripButton))
                        {
                            ToolTip t = new ToolTip();
                            t.StripAmpersands = true;
                            t.UseAnimation = true;
                            t.SetToolTip(ctr, ctr.AccessibleName + "\n" + ctr.AccessibleDescription);
                        }
                    }
                }
                catch
                {
                    //Do nothing - the tool-tip couldn't be created, fonts still loaded
                }

                if (Translated_Controls != null && Translated_Controls.ContainsKey(ctr.Name))
                {
                    ctr.Text = Translated_Controls[ctr.Name].ToString();
                }

                // Menu strips get the form font and a height equal to the measured height of their
                // Text in that font, plus a quarter, plus 3 pixels.
                if (ctr.GetType() == typeof(MenuStrip))
                {
                    System.Drawing.SizeF stringSize = fm.CreateGraphics().MeasureString(ctr.Text, cfont);
                    float height = stringSize.Height + (float)(stringSize.Height * 0.25);
                    float width = stringSize.Width - ctr.Width;
                    
                    ctr.Height = (int)height + 3;
                    ctr.Width = (int)width;
                    ctr.Font = cfont;

                    // ManagerRenderMode makes the strip draw with the shared renderer set above.
                    if (s_vistheme != "0" && ctr.GetType() == typeof(MenuStrip))
                    {
                        ((MenuStrip)ctr).RenderMode = ToolStripRenderMode.ManagerRenderMode;
                    }
                }
                else if (ctr.GetType() == typeof(System.Windows.Forms.Label) || ctr.GetType() == typeof(System.Windows.Forms.LinkLabel))
                {
                    System.Drawing.SizeF stringSize = ctr.CreateGraphics().MeasureString(ctr.Text, ctr.Font);
                    float height = stringSize.Height + (float)(stringSize.Height * 0.25);
                    float width = stringSize.Width;
                    float formwidth = ctr.Width;
                    int SizeModifier = 1;

                    // Uses the same line-count estimate as the Control overload. A zero-width
                    // label makes the float division infinite, so Convert.ToInt32 throws; the
                    // empty catch keeps SizeModifier at 1, and the height is still set.
                    if (stringSize.Width - ctr.Width > 0){
                        try
                        {
                            SizeModifier = Convert.ToInt32(Math.Round(stringSize.Width / ctr.Width));
                            if ((int)stringSize.Width % ctr.Width > 0)
                            {
                                SizeModifier++;
                            }
                        }
                        catch
                        {

                        }
                    }
                    ctr.Height = ((int)height + 3) * (SizeModifier);

                    if (s_vistheme != "0")
                    {
                        if (ctr.GetType() == typeof(LinkLabel))
                        {
                            if (s_vistheme != "0")
                            {
                                if (cglobal.Theme_Settings.overrides != null && cglobal.Theme_Settings.overrides.ContainsKey("links"))
                                {
                                    if (cglobal.Theme_Settings.overrides.ContainsKey("links"))
                                    {
                                         if (((Hashtable)cglobal.Theme_Settings.overrides["links"]).ContainsKey("font_color"))
                                         {
                                              ((System.Windows.Forms.LinkLabel)ctr).LinkColor = System.Drawing.ColorTranslator.FromHtml(((Hashtable)cglobal.Theme_Settings.overrides["links"])["font_color"].ToString());
                                         }
                                         else
                                         {
                                              ((System.Windows.Forms.LinkLabel)ctr).LinkColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                                         }


                                         if (((Hashtable)cglobal.Theme_Settings.overrides["links"]).ContainsKey("visited_font_color"))
                                         {
                                              ((System.Windows.Forms.LinkLabel)ctr).VisitedLinkColor = System.Drawing.ColorTranslator.FromHtml(((Hashtable)cglobal.Theme_Settings.overrides["links"])["visited_font_color"].ToString());
                                         }
                                         else
                                         {
                                              ((System.Windows.Forms.LinkLabel)ctr).VisitedLinkColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                                         }

                                         if (((Hashtable)cglobal.Theme_Settings.overrides["links"]).ContainsKey("behavior"))
                                         {
                                              ((System.Windows.Forms.LinkLabel)ctr).LinkBehavior = (System.Windows.Forms.LinkBehavior)((Hashtable)cglobal.Theme_Settings.overrides["links"])["behavior"];
                                         }
                                         else
                                         {
                                              ((System.Windows.Forms.LinkLabel)ctr).LinkBehavior = (System.Windows.Forms.LinkBehavior)cglobal.Theme_Settings.global["behavior"];
                                         }
                                    }
                                }
                                else
                                {
                                    ((System.Windows.Forms.LinkLabel)ctr).LinkColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                                    ((System.Windows.Forms.LinkLabel)ctr).VisitedLinkColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                                }

                            }
                        }
                        else
                        {
                            ctr.ForeColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                            ctr.BackColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
                        }
                    }
                }
                else if (ctr.GetType() == typeof(System.Windows.Forms.ListBox))
                {
                    try
                    {
                    
                        // Integer arithmetic runs left to right: a PreferredHeight of 100 with 20
                        // items gives 100 / 20 = 5, times 6 = 30, and the box only grows if 30
                        // exceeds its height. An empty list divides by zero, and the catch leaves
                        // the height unchanged.
                        int sizetest = ((ListBox)ctr).PreferredHeight/((ListBox)ctr).Items.Count * 6;
                        if (sizetest > ctr.Height) { ctr.Height = sizetest; }
                    }
                    catch
                    {

                    }
                }
                else if (ctr.GetType() == typeof(System.Windows.Forms.RichTextBox))
                {
                    if (s_vistheme != "0" && cglobal.Theme_Settings.marceditor != null)
                    {
                        if (cglobal.Theme_Settings.marceditor.ContainsKey("font_color"))
                        {
                            ctr.ForeColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.marceditor["font_color"].ToString());
                        }
                        else
                        {
                            ctr.ForeColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                        }

                        if (cglobal.Theme_Settings.marceditor.ContainsKey("background_color"))
                        {
                            ctr.BackColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.marceditor["background_color"].ToString());
                        }
                        else
                        {
                            ctr.BackColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
                        }
                    }
                }
                else if (ctr.GetType() == typeof(System.Windows.Forms.GroupBox))
                {
                    if (s_vistheme != "0" && cglobal.Theme_Settings.global != null)
                    {
                        if (cglobal.Theme_Settings.global.ContainsKey("group_color"))
                        {
                            ctr.BackColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["group_color"].ToString());
                        }
                        else if (cglobal.Theme_Settings.global.ContainsKey("background_color"))
                        {
                            ctr.BackColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
                        }
                    }
                }
                else 
                {

                    if (s_vistheme != "0" && cglobal.Theme_Settings.global != null)
                    {
                        if (cglobal.Theme_Settings.global.ContainsKey("font_color"))
                        {
                            ctr.ForeColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                        }
                        if (cglobal.Theme_Settings.global.Contains("background_color"))
                        {
                            ctr.BackColor = System.Drawing.ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
                        }
                    }

                    // Only controls in this last branch are assigned the form font here. Labels,
                    // menu strips aside, list boxes, rich text boxes and group boxes are not given
                    // a font in this loop.
                    ctr.Font = new System.Drawing.Font(fm.Font.Name, fm.Font.Size, ctr.Font.Style);
                }

                if (ctr.Controls.Count > 0)
                {
                    try
                    {
                        // Passes theme_override on. Any exception from the nested pass is
                        // swallowed, which also skips the rest of that container's children.
                        SizeLabels(ctr, theme_override);
                    }
                    catch { 
                    
                    }
                }
            }

            // Switches scaling to DPI, whatever the form used before, and restores AutoSize.
            fm.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            fm.AutoSize = orig_autosize;
            // Forces layout, invalidates the form and every child, paints at once, then pumps
            // messages so the restyled form shows before this method returns.
            fm.ResumeLayout(true);
            fm.Invalidate(true);
            fm.Update();
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Lazily yields the enabled menu items under item, depth first, so a submenu's enabled
        /// descendants come before the submenu itself. Only objects whose exact type is
        /// ToolStripMenuItem are visited, so separators and derived types are skipped. Example:
        /// File &gt; Recent &gt; A (enabled), B (disabled) yields A, then Recent if Recent is
        /// enabled. A disabled submenu is not yielded, but its enabled children still are.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ToolStripMenuItem> GetItems(ToolStripMenuItem item)
        {
            foreach (object itm in item.DropDownItems)
            {
                if (itm.GetType() == typeof(System.Windows.Forms.ToolStripMenuItem))
                {
                    System.Windows.Forms.ToolStripMenuItem dropDownItem = (System.Windows.Forms.ToolStripMenuItem)itm; 

                    if (dropDownItem.HasDropDownItems)
                    {
                        if (dropDownItem.GetType() == typeof(ToolStripMenuItem))
                        {
                            foreach (object objitem in GetItems(dropDownItem))
                            {
                                if (objitem.GetType() == typeof(ToolStripMenuItem))
                                {
                                    ToolStripMenuItem tmi = (ToolStripMenuItem)objitem;
                                    if (tmi.Enabled)
                                    {
                                        yield return tmi;
                                    }
                                }
                            }
                        }
                    }
                    if (dropDownItem.Enabled)
                    { 
                        yield return dropDownItem;
                    }
                }
            }
        }
        
        /// <summary>
        /// GDI+ quietly substitutes another family when the requested one is missing. A font built
        /// from the name is therefore compared back to that name case-insensitively, and a mismatch
        /// means the font isn't installed. The test font is disposed at once.
        /// </summary>
        internal bool IsFontInstalled(string fontName)
        {
            using (var testFont = new System.Drawing.Font(fontName, 8))
                return 0 == string.Compare(fontName, testFont.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Applies the configured font name to a context menu while keeping the menu's size, style
        /// and unit. The fallback chain matches SizeLabels, except that the system default family
        /// is not tried. A null menu leaves nothing changed.
        /// </summary>
        public void SetFontContext(ContextMenuStrip objMenu)
        {
            string FontName = "";
            FontFamily privateFamily = null;
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "font_name", "Arial Unicode MS", ref FontName);
            if (!IsFontInstalled(FontName))
            {
                var t = IsLocalInstalledFont(FontName);
                privateFamily = t.Item2;
                if (!t.Item1)
                {
                    if (IsFontInstalled("Arial"))
                    {
                        FontName = "Arial";
                    }
                    else if (IsFontInstalled("Times New Roman"))
                    {
                        FontName = "Times New Roman";
                    }
                    else if (IsFontInstalled("Terminal"))
                    {
                        FontName = "Terminal";
                    }
                    else
                    {
                        FontName = System.Drawing.SystemFonts.MessageBoxFont.SystemFontName;
                    }

                    try
                    {
                        System.Drawing.Font font = new System.Drawing.Font(FontName, Convert.ToSingle(10), System.Drawing.FontStyle.Regular);
                    }
                    catch
                    {
                        FontName = "Terminal";
                    }
                }
            }
            // A 10-point font is built first, from the private family or from the name.
            Font cellfont;
            if (privateFamily == null)
            {
                cellfont = new System.Drawing.Font(FontName, Convert.ToSingle(10));
            }
            else
            { 
                cellfont = new System.Drawing.Font(privateFamily, Convert.ToSingle(10));
            }
            

            if (objMenu != null) {
                // The menu's font is rebuilt by name from FontName, replacing the font built above
                // and carrying over the menu's current size, style and unit.
                cellfont = new System.Drawing.Font(FontName, (float)((System.Windows.Forms.Control)objMenu).Font.Size, ((System.Windows.Forms.Control)objMenu).Font.Style, ((System.Windows.Forms.Control)objMenu).Font.Unit);
                ((System.Windows.Forms.Control)objMenu).Font = cellfont;
            }   


        }
    }
}
