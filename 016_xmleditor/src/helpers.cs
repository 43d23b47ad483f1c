/*
 * Shared static utilities: wrappers around the open and save file dialogs, a temp-file generator,
 * a digit check, and a factory that configures a MARC engine. The dialog overloads fill in
 * defaults and forward to one full implementation, which returns the chosen path or paths as
 * strings. GenerateTempFile creates the file on disk before returning its path. CreateMARCEngine
 * uses IsNumeric when parsing a code-page setting.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace xmleditor
{
    internal static class helpers
    {
        /// <summary>
        /// These overloads default the filter index to 1, multi-select to off and the must-exist
        /// check to on, then forward to the full version.
        /// </summary>
        internal static string OpenFile(string intDir, string sfilter, string sext, string sTitle) { return OpenFile(intDir, sfilter, sext, 1, sTitle); }
        internal static string OpenFile(string intDir, string sfilter, string sext, int filterindex, string sTitle) { return OpenFile(intDir, sfilter, sext, filterindex, sTitle, false, true); }
        internal static string OpenFile(string intDir, string sfilter, string sext, string sTitle, bool bMultiSelect) { return OpenFile(intDir, sfilter, sext, 1, sTitle, bMultiSelect, true); }
        internal static string OpenFile(string intDir, string sfilter, string sext, string sTitle, bool bMultiSelect, bool bCheckFileExists) { return OpenFile(intDir, sfilter, sext, 1, sTitle, bMultiSelect, bCheckFileExists); }
        /// <summary>
        /// The dialog result is not inspected. A cancelled single-selection dialog returns FileName
        /// unchanged, which is empty for a new dialog. In multi-select mode paths are joined with
        /// '|', for example "a.xml|b.xml", with the trailing separator removed.
        /// </summary>
        internal static string OpenFile(string intDir, string sfilter, string sext, int filterindex, string sTitle, bool bMultiSelect, bool bCheckFileExists)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.CheckFileExists = bCheckFileExists;

            dlg.DefaultExt = sext;
            dlg.FilterIndex = filterindex;
            dlg.Filter = sfilter;

            string idir = intDir;

            // A missing directory is ignored, so the dialog falls back to its own default folder.
            if (Directory.Exists(idir))
            {
                dlg.InitialDirectory = idir;
            }

            dlg.Title = sTitle;

            dlg.Multiselect = bMultiSelect;

            dlg.ShowDialog();

            if (!bMultiSelect)
            {
                return dlg.FileName;
            }
            else
            {
                string sOutput = "";

                foreach (string s in dlg.FileNames)
                {
                    sOutput += s + "|";
                }

                if (sOutput.Length > 0)
                {
                    sOutput = sOutput.Substring(0, (sOutput.Length - 1));
                }

                return sOutput;
            }
        }

        /// <summary>
        /// These overloads pass filter index 1 and an empty suggested name unless given. Only this
        /// first form returns the chosen filter index; the others discard it.
        /// </summary>
        internal static string SaveFile(string intDir, string sfilter, string sext, string sTitle, out int FileIndex)
        {
            FileIndex = 0;
            return SaveFile(intDir, sfilter, sext, 1, sTitle, "", out FileIndex);
        }
        internal static string SaveFile(string intDir, string sfilter, string sext, string sTitle) { int FileIndex = 0; return SaveFile(intDir, sfilter, sext, 1, sTitle, "", out FileIndex); }
        internal static string SaveFile(string intDir, string sfilter, string sext, int filterindex, string sTitle) { int FileIndex = 0; return SaveFile(intDir, sfilter, sext, filterindex, sTitle, "", out FileIndex); }
        internal static string SaveFile(string intDir, string sfilter, string sext, string sTitle, string sFilename) { int FileIndex = 0; return SaveFile(intDir, sfilter, sext, 1, sTitle, sFilename, out FileIndex); }
        internal static string SaveFile(string intDir, string sfilter, string sext, int filterindex, string sTitle, string sFilename) { int FileIndex = 0; return SaveFile(intDir, sfilter, sext, filterindex, sTitle, sFilename, out FileIndex); }
        /// <summary>
        /// Overwrite prompting is off, so an existing file is returned without confirmation.
        /// FilterIndex reports the filter the user left selected.
        /// </summary>
        internal static string SaveFile(string intDir, string sfilter, string sext, int filterindex, string sTitle, string sFilename, out int FilterIndex)
        {
            SaveFileDialog dlg = new SaveFileDialog();

            dlg.DefaultExt = sext;
            dlg.OverwritePrompt = false;
            dlg.FilterIndex = filterindex;

            dlg.Filter = sfilter;
            dlg.FileName = sFilename;

            string idir = intDir;

            if (Directory.Exists(idir))
            {
                dlg.InitialDirectory = idir;
            }

            dlg.Title = sTitle;

            dlg.ShowDialog();

            FilterIndex = dlg.FilterIndex;

            // A name equal to the suggested one counts as no save, which is how a cancel is
            // detected. With an empty suggestion, a cancel returns empty.
            if (dlg.FileName == sFilename)
                return "";  //No saving happened
            else
                return dlg.FileName;

        }

        /// <summary>
        /// Despite the Save name, this shows a multi-select open dialog and returns every chosen
        /// path as an array.
        /// </summary>
        internal static string[] SaveFileEx(string intDir, string sfilter, string sext, string sTitle)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.DefaultExt = sext;
            dlg.FilterIndex = 1;

            dlg.Filter = sfilter;

            string idir = intDir;

            if (Directory.Exists(idir))
            {
                dlg.InitialDirectory = idir;
            }

            dlg.Title = sTitle;

            dlg.Multiselect = true;

            dlg.ShowDialog();

            return dlg.FileNames;
        }

        internal static void RaiseMessage(string s)
        {
            MessageBox.Show(s, "MarcEdit.NET", MessageBoxButtons.OK);
        }

        /// <summary>
        /// The path is the temp folder, then a random name, "marc", a 32-hex-digit GUID, "_", the
        /// local time in 12-hour form with AM/PM, ".tmp" and the extension. The file is created
        /// empty only if absent, and its handle is closed at once so callers can open it.
        /// </summary>
        internal static string GenerateTempFile(string extension = "")
        {
            //builds a random .tmp path in the temp folder and creates the empty file.
            string f = "";
            string fext = ".tmp" + extension;
            string tpath = Path.GetTempPath();

            if (tpath.EndsWith(Path.DirectorySeparatorChar.ToString()) == false)
            {
                tpath = tpath + Path.DirectorySeparatorChar;
            }
            
            f = "";

            f = Path.Combine(tpath,Path.GetRandomFileName() + "marc" + Guid.NewGuid().ToString("N")) +  "_" + String.Format("{0:yyyy-MM-dd_hh-mm-ss-tt}", DateTime.Now) + fext;

            if (!File.Exists(f))
            {
                FileInfo fi = new FileInfo(f);
                FileStream fs = fi.Create();
                fs.Close();
            }


            return f;
        }

        /// <summary>
        /// Null or empty input returns false. Char.IsNumber accepts any Unicode number character,
        /// not only 0-9. IsNumeric("12.5", ".") is true and IsNumeric("12.5") is false. An allowed
        /// list of only spaces counts as none, because it is trimmed for the emptiness test.
        /// </summary>
        internal static bool IsNumeric(string s, string allowed = "")
        {
            //check to make sure the value is numeric only, except for those values allowed in the 
            //allowed string
                        
            if ((s == null) || (s.Length == 0))
            {
                return false;
            }
            else
            {
                for (int i = 0; i < s.Length; i++)
                {
                    if (Char.IsNumber(s[i]) == false)
                    {
                        //If we're here, the particular char is not a number.                

                        if (allowed.Trim().Length != 0)
                        {
                            //we'll need to go through one by one - hopefully there are not too many allowed exceptions.
                            if (allowed.IndexOf(s[i]) == -1)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Returns a new engine set for NFKD normalization, MARC21 records and the system temp
        /// path.
        /// </summary>
        internal static mengine60.mengine60 CreateMARCEngine()
        {
            //Create the engine that will manage any marc record transformations
            mengine60.mengine60 objMARCEngine = null;

            objMARCEngine = new mengine60.mengine60();

            objMARCEngine.UTFNormalization = System.Text.NormalizationForm.FormKD;
            objMARCEngine.IsMARC21 = true;
            objMARCEngine.local_TempPath = System.IO.Path.GetTempPath();

            // Both sides are constants, so this test is always false and the MSXML XSLT engine is
            // always chosen.
            if ("msxml".ToLower() == "saxon")
            {
                objMARCEngine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.SAXON_XSLT;
            }
            else
            {
                objMARCEngine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.MSXML_XSLT;
            }

            string sEncoding = "";
            // With the encoding fixed to MARC8, the code-page branch below is skipped.
            sEncoding = "MARC8";

            if (sEncoding.ToLower() == "marc8/utf8")
                { sEncoding = "marc8"; }

            // For any other setting, a non-numeric label is cut before the space that precedes
            // '(': "1252 (Western)" gives "1252", which selects code page 1252. Any parse or
            // lookup failure is swallowed and the engine keeps its default.
            if (sEncoding.ToLower() != "marc8" && sEncoding.ToLower() != "utf8")
            {
                try
                {
                    if (!IsNumeric(sEncoding))
                    {
                        sEncoding = sEncoding.Substring(0, sEncoding.IndexOf("(") - 1).Trim();
                    }
                    objMARCEngine.UserDefined_Encoding = System.Text.Encoding.GetEncoding(Convert.ToInt32(sEncoding));
                }
                catch
                {

                }
            }

            // Both comparisons are constants, so smart-character replacement and mnemonic
            // correction are both enabled.
            if ("1" == "1")
            {
                objMARCEngine.ReplaceSmartCharacters = true;
            }
            else
            {
                objMARCEngine.ReplaceSmartCharacters = false;
            }

            if ("1" == "1")
            {
                objMARCEngine.CorrectIncorrectMnemonics = true;
            }
            else
            {
                objMARCEngine.CorrectIncorrectMnemonics = false;
            }

            return objMARCEngine;
        }


    }
}
