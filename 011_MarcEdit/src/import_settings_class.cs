/*
 * Packs the user's configuration, XSLT, macro and template folders into a zip and unpacks such a
 * zip back into this installation. Both directions stage files in the same meconfig_export_temp
 * folder under the system temp path, clearing it first. The subfolder names configs, xslt, macros
 * and template are what import looks for. After copying, import runs four rewrite passes over the
 * XML settings file and the tab-delimited list files so stored file paths point into this
 * installation's folders instead of the ones they were exported from.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MarcEdit
{
    class import_settings_class
    {
        /// <summary>
        /// sValue is the zip path; an empty string does nothing. The steps run in a fixed order:
        /// clear the staging folder, extract, copy each recognised folder to its home, delete
        /// staging, then fix paths, because the fix-up passes read the files the copy step has just
        /// placed.
        /// </summary>
        internal void ImportSharedSettings(string sValue, bool bsilent = false)
        {
            if (sValue != "")
            {
                ICSharpCode.SharpZipLib.Zip.FastZip f = new ICSharpCode.SharpZipLib.Zip.FastZip();
                string strDataPath = Path.GetTempPath();
                // Ensures a trailing separator so the folder name appended below forms a child
                // path rather than being glued onto the temp folder's name.
                if (!strDataPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    strDataPath += Path.DirectorySeparatorChar;

                // Deleting and recreating the staging folder keeps leftovers from an earlier
                // import or export out of this run. Errors here are swallowed without a message.
                try
                {
                    strDataPath += "meconfig_export_temp" + Path.DirectorySeparatorChar;
                    if (!Directory.Exists(strDataPath))
                    {
                        Directory.CreateDirectory(strDataPath);
                    }
                    else
                    {
                        Directory.Delete(strDataPath, true);
                        Directory.CreateDirectory(strDataPath);
                    }

                }
                catch { }



                try
                {
                    f.ExtractZip(sValue, strDataPath, "");
                }
                catch
                {
                    // Only a non-silent call stops here after the error; with bsilent set the
                    // method carries on and copies whatever the staging folder already holds.
                    if (!bsilent) { cglobal.mglobal.RaiseError("Unable to import export file.  Please ensure that this file is in the correct format."); return; }
                }

                // Only top-level folders are examined, matched by exact, case-sensitive name;
                // other folders and loose files in the archive are skipped.
                string[] xpath = Directory.GetDirectories(strDataPath);

                foreach (string p in xpath)
                {
                    DirectoryInfo d = new DirectoryInfo(p);
                    if (d.Name == "configs")
                    {
                        // Configs land in a configs folder under UserDataPath(), whereas export
                        // reads them from ConfigDataPath().
                        cglobal.mglobal.CopyAllFolders(new DirectoryInfo(p), new DirectoryInfo(cglobal.mglobal.UserDataPath() + d.Name));
                    }
                    else if (d.Name == "xslt")
                    {
                        // The XSLT destination may not be writable for this user, so a failure
                        // offers to copy the folder to the desktop instead. In silent mode the
                        // failure is dropped and the XSLT data is not copied anywhere.
                        try
                        {
                            cglobal.mglobal.CopyAllFolders(new DirectoryInfo(p), new DirectoryInfo(cglobal.mglobal.XSLTPath()));
                        }
                        catch
                        {
                            if (!bsilent)
                            {
                                if (MessageBox.Show("By default, XSLT data is copied into the application file path so that they can be accessed by all users.  In order for this function to be completed as designed, you will need to run MarcEdit as an administrator.  MarcEdit can, however; copy this folder to your desktop.  Would you like MarcEdit to create a copy of the extracted XSLT data on your desktop?", "Import Setting Error", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    // The copy goes to a folder named xslt on the desktop.
                                    string desktoppath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                                    if (!desktoppath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                                        desktoppath += Path.DirectorySeparatorChar;
                                    cglobal.mglobal.CopyAllFolders(new DirectoryInfo(p), new DirectoryInfo(desktoppath + d.Name));
                                }
                                else
                                {
                                    cglobal.mglobal.RaiseMessage("Per instructions, the XSLT data folder has not been extracted from the import file.");
                                }
                            }
                        }
                    }
                    else if (d.Name == "template")
                    {
                        cglobal.mglobal.CopyFolder(p, cglobal.mglobal.UserDataPath() + d.Name, true);
                    }
                    else if (d.Name == "macros")
                    {
                        cglobal.mglobal.CopyAllFolders(new DirectoryInfo(p), new DirectoryInfo(cglobal.mglobal.TaskDataPath(false)));
                    }
                }

                // A failure to remove the staging folder is reported but does not stop the path
                // fix-ups that follow.
                try
                {
                    Directory.Delete(strDataPath, true);
                }
                catch (Exception a)
                {
                    if (!bsilent) { cglobal.mglobal.RaiseError(a); }
                }
                // Each pass catches its own exceptions, so one missing or malformed file does not
                // prevent the remaining passes.
                FixConfigPaths(bsilent);
                FixMacrosPaths(bsilent);
                FixXSLTPaths(bsilent);
                FixHarvesterPaths(bsilent);
                if (!bsilent)
                    cglobal.mglobal.RaiseMessage("Your settings have been imported.");
            }
        }

        /// <summary>
        /// sValue is the destination zip path. options names the folders to include (config, xslt,
        /// macros, templates, matched without regard to case); unrecognised names are ignored and a
        /// repeated name copies the folder again.
        /// </summary>
        internal void ExportShareSettings(string sValue, string[] options, bool bsilent = false, bool bmigrate = false)
        {
            string exportLocation = sValue;

            ICSharpCode.SharpZipLib.Zip.FastZip z = new ICSharpCode.SharpZipLib.Zip.FastZip();
            string DataPath = Path.GetTempPath();
            if (!DataPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                DataPath += Path.DirectorySeparatorChar;

            try
            {
                DataPath += "meconfig_export_temp" + Path.DirectorySeparatorChar;
                if (!Directory.Exists(DataPath))
                {
                    Directory.CreateDirectory(DataPath);
                }
                else
                {
                    Directory.Delete(DataPath, true);
                    Directory.CreateDirectory(DataPath);
                }

                string configpath = cglobal.mglobal.ConfigDataPath();
                string stylesheetpath = cglobal.mglobal.XSLTPath();
                string macropath = cglobal.mglobal.TaskDataPath(false);
                string templatepath = cglobal.mglobal.UserDataPath() + "template";

                // With bmigrate set, sources come from the folders whose paths read "marcedit"
                // where the current ones read "marcedit7". The XSLT source is instead taken from
                // the first function_list.dat line whose lowercased text contains an xslt folder
                // segment: the directory of its second tab field is used, so a field
                // C:\data\xslt\a.xsl yields C:\data\xslt. If no line matches, the current
                // XSLTPath() stays.
                if (bmigrate)
                {
                    configpath = configpath.Replace("marcedit7", "marcedit");
                    if (File.Exists(configpath + "function_list.dat"))
                    {
                        foreach (string p in File.ReadAllLines(configpath + "function_list.dat"))
                        {
                            //This is the path to the xslt directory...  I want to get the path to the marcedit xslt
                            //directory that derives not from the current path, but instead from the migration
                            //path
                            string s = p.ToLower();
                            // Only the copy used for matching is lowercased, so a folder spelled
                            // XSLT still matches while the original text, with its case, is the
                            // one that gets split.
                            if (s.IndexOf(Path.DirectorySeparatorChar + "xslt" + Path.DirectorySeparatorChar) > -1)
                            {
                                //This is the migration path.  
                                stylesheetpath = Path.GetDirectoryName(p.Split("\t".ToCharArray())[1]);
                                break;
                            }
                            
                        }
                    }

                    macropath = macropath.Replace("marcedit7", "marcedit");
                    templatepath = templatepath.Replace("marcedit7", "marcedit");

                }

                foreach (string s1 in options)
                {
                    switch (s1.ToLower())
                    {
                        case "config":
                            cglobal.mglobal.CopyAllFolders(new DirectoryInfo(configpath), new DirectoryInfo(DataPath + "configs"));
                            break;
                        case "xslt":
                            cglobal.mglobal.CopyAllFolders(new DirectoryInfo(stylesheetpath), new DirectoryInfo(DataPath + "xslt"));
                            break;
                        case "macros":
                            cglobal.mglobal.CopyAllFolders(new DirectoryInfo(macropath), new DirectoryInfo(DataPath + "macros"));
                            break;
                        case "templates":
                            cglobal.mglobal.CopyFolder(templatepath, DataPath + "template", true);
                            break;
                    }
                }

                // The zip is built in a temporary file and only then moved to the destination, so
                // a failure while zipping leaves any existing file at exportLocation untouched.
                // With recursion on, the staged subfolders and their contents are all included.
                string HolderFile = cglobal.mglobal.GenerateTempFile("");

                z.CreateZip(HolderFile, DataPath, true, "");
                try
                {
                    // File.Move does not overwrite, so an existing file at the destination is
                    // deleted first.
                    if (File.Exists(exportLocation))
                        File.Delete(exportLocation);

                    File.Move(HolderFile, exportLocation);

                    if (!bsilent)
                        cglobal.mglobal.RaiseMessage("Files have been generated");
                }
                catch (Exception a)
                {
                    if (!bsilent)
                        cglobal.mglobal.RaiseError(a);
                }

            }
            catch (Exception a)
            {
                if (!bsilent) { cglobal.mglobal.RaiseError(a); }
            }
        }

        /// <summary>
        /// Rewrites paths stored in the XML settings file so they point into this installation's
        /// folders. Each entry keeps only the file name after the last separator and gets a local
        /// folder prefixed, while the recent-list, open, save and window-position entries are
        /// blanked. For a stored C:\old\xslt\marcxml.xsl, file_name becomes marcxml.xsl and the
        /// entry becomes XSLTPath() + marcxml.xsl.
        /// </summary>
        private void FixConfigPaths(bool bsilent = false)
        {
            //C_TUT, RECENT, 
            string data = "";
            string file_name = "";
            string sep = Path.DirectorySeparatorChar.ToString();

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "mebrowser", "local", "", ref data);

            // The separator is chosen once, from the mebrowser entry: if it lacks the platform
            // separator, "/" and then "\" are tried, and every later entry is split with the same
            // choice. With no separator at all, LastIndexOf returns -1 and the whole value is kept
            // as the file name.
            if (data.IndexOf(sep) == -1)
                if (data.IndexOf("/") > -1)
                    sep = "/";
                else if (data.IndexOf("\\") > -1)
                    sep = "\\";

            try
            {
                file_name = data.Substring(data.LastIndexOf(sep) + 1);
                // The mebrowser entry is replaced by the fixed c_tut.dat path under
                // ConfigDataPath() whatever it held; the open and save entries after it are
                // emptied.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "mebrowser", "local", cglobal.mglobal.ConfigDataPath() + "c_tut.dat");

                //RECENT
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", "");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", "");

                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "template", "", ref data);
                file_name = data.Substring(data.LastIndexOf(sep) + 1);
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "template", cglobal.mglobal.UserDataPath() + "template" + Path.DirectorySeparatorChar + file_name);
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recentlist", "");

                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref data);
                file_name = data.Substring(data.LastIndexOf(sep) + 1);
                // The XSLT entries are re-pointed without checking that the file exists in
                // XSLTPath(), unlike the function_list.dat pass.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", cglobal.mglobal.XSLTPath() + file_name);

                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "translations/mods/tomarc", "", ref data);
                file_name = data.Substring(data.LastIndexOf(sep) + 1);
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "translations/mods/tomarc", cglobal.mglobal.XSLTPath() + file_name);


                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "translations/mods/toxml", "", ref data);
                file_name = data.Substring(data.LastIndexOf(sep) + 1);
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "translations/mods/toxml", cglobal.mglobal.XSLTPath() + file_name);

                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "MARCValidator", "Rules", "", ref data);
                file_name = data.Substring(data.LastIndexOf(sep) + 1);
                // This entry gets ConfigDataPath() rather than XSLTPath().
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "MARCValidator", "Rules", cglobal.mglobal.ConfigDataPath() + file_name);

                //WINDOW METRICS, we can kill
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "height", "");
                // The remaining window size and position entries are blanked as well.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "width", "");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "x", "");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "windowmetrics", "y", "");

                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "toolwindowmetrics", "toolheight", "");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "toolwindowmetrics", "toolwidth", "");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "toolwindowmetrics", "x", "");
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "toolwindowmetrics", "y", "");
            }
            catch (Exception a)
            {
                // An exception stops the pass at that point; the entries already saved keep their
                // new values.
                if (!bsilent) { cglobal.mglobal.RaiseError(a); }
            }
        }

        /// <summary>
        /// Rewrites function_list.dat line by line. The second tab field is a stylesheet path, and
        /// it is replaced by XSLTPath() plus its file name only when that file exists there;
        /// otherwise it is kept. Blank lines are dropped and the whole file is rewritten at the
        /// end, so an exception while reading, including a nonblank line without a tab, leaves the
        /// file unchanged.
        /// </summary>
        private void FixXSLTPaths(bool bsilent = false)
        {
            try
            {
                StreamReader r;
                string temp = "";
                string[] arr;
                string temp2 = "";
                string file_name = "";
                string sep = Path.DirectorySeparatorChar.ToString();

                r = new StreamReader(cglobal.mglobal.ConfigDataPath() + "function_list.dat");
                while (r.Peek() > -1)
                {
                    temp = r.ReadLine();
                    if (temp.Trim().Length > 0)
                    {
                        arr = temp.Split("\t".ToCharArray());

                        // sep is not reset between lines, so once a line switches it to "/" or "\"
                        // later lines are split with that separator too.
                        if (arr[1].IndexOf(sep) == -1)
                            if (arr[1].IndexOf("/") > -1)
                                sep = "/";
                            else if (arr[1].IndexOf("\\") > -1)
                                sep = "\\";

                        file_name = arr[1].Substring(arr[1].LastIndexOf(sep) + 1);
                        if (File.Exists(cglobal.mglobal.XSLTPath() + file_name))
                        {
                            arr[1] = cglobal.mglobal.XSLTPath() + file_name;
                        }

                        temp2 += String.Join("\t", arr) + System.Environment.NewLine;
                    }
                }
                r.Close();

                // append is false, so the file is replaced with the rebuilt text.
                StreamWriter w = new StreamWriter(cglobal.mglobal.ConfigDataPath() + "function_list.dat", false);
                w.Write(temp2);
                w.Close();

            }
            catch (Exception a)
            {
                if (!bsilent) { cglobal.mglobal.RaiseError(a); }
            }
        }

        /// <summary>
        /// Same rewrite as FixXSLTPaths, but for harvester.txt, where the stylesheet path is the
        /// fourth tab field.
        /// </summary>
        private void FixHarvesterPaths(bool bsilent = false)
        {
            try
            {
                StreamReader r;
                string temp = "";
                string[] arr;
                string temp2 = "";
                string file_name = "";
                string sep = Path.DirectorySeparatorChar.ToString();

                r = new StreamReader(cglobal.mglobal.ConfigDataPath() + "harvester.txt");
                while (r.Peek() > -1)
                {
                    temp = r.ReadLine();
                    if (temp.Trim().Length > 0)
                    {
                        arr = temp.Split("\t".ToCharArray());

                        // Each nonblank line needs at least four tab fields; a shorter one throws
                        // here and the file is left as it was.
                        if (arr[3].IndexOf(sep) == -1)
                            if (arr[3].IndexOf("/") > -1)
                                sep = "/";
                            else if (arr[3].IndexOf("\\") > -1)
                                sep = "\\";

                        file_name = arr[3].Substring(arr[3].LastIndexOf(sep) + 1);
                        if (File.Exists(cglobal.mglobal.XSLTPath() + file_name))
                        {
                            arr[3] = cglobal.mglobal.XSLTPath() + file_name;
                        }

                        temp2 += String.Join("\t", arr) + System.Environment.NewLine;
                    }
                }
                r.Close();

                StreamWriter w = new StreamWriter(cglobal.mglobal.ConfigDataPath() + "harvester.txt", false);
                w.Write(temp2);
                w.Close();

            }
            catch (Exception a)
            {
                if (!bsilent) { cglobal.mglobal.RaiseError(a); }
            }
        }

        /// <summary>
        /// Re-points the second tab field of every nonblank line in _macros.txt and then _tasks.txt
        /// at TaskDataPath(false), keeping only the file name and without checking that the file
        /// exists. A failure in the macros file skips the tasks file entirely.
        /// </summary>
        private void FixMacrosPaths(bool bsilent = false) {

            try
            {
                StreamReader r;
                string temp = "";
                string[] arr;
                string output = "";
                string temp2 = "";
                string file_name = "";
                string sep = Path.DirectorySeparatorChar.ToString();

                r = new StreamReader(cglobal.mglobal.TaskDataPath(false) + "_macros.txt");
                while (r.Peek() > -1)
                {
                    temp = r.ReadLine();
                    if (temp.Trim().Length > 0)
                    {
                        arr = temp.Split("\t".ToCharArray());

                        if (arr[1].IndexOf(sep) == -1)
                            if (arr[1].IndexOf("/") > -1)
                                sep = "/";
                            else if (arr[1].IndexOf("\\") > -1)
                                sep = "\\";

                        file_name = arr[1].Substring(arr[1].LastIndexOf(sep) + 1);
                        arr[1] = cglobal.mglobal.TaskDataPath(false) + file_name;
                        temp2 = String.Join("\t", arr);
                        output += temp2 + System.Environment.NewLine;
                    }
                }
                r.Close();

                StreamWriter w = new StreamWriter(cglobal.mglobal.TaskDataPath(false) + "_macros.txt", false);
                w.Write(output);
                w.Close();

                //Now do the same for the tasks file...
                output = "";
                r = new StreamReader(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt");
                while (r.Peek() > -1)
                {
                    temp = r.ReadLine();
                    if (temp.Trim().Length > 0)
                    {
                        arr = temp.Split("\t".ToCharArray());

                        // sep carries over from the macros file, so the separator found there also
                        // governs how task paths are split.
                        if (arr[1].IndexOf(sep) == -1)
                            if (arr[1].IndexOf("/") > -1)
                                sep = "/";
                            else if (arr[1].IndexOf("\\") > -1)
                                sep = "\\";

                        file_name = arr[1].Substring(arr[1].LastIndexOf(sep) + 1);
                        arr[1] = cglobal.mglobal.TaskDataPath(false) + file_name;
                        temp2 = String.Join("\t", arr);
                        output += temp2 + System.Environment.NewLine;
                    }
                }
                r.Close();

                w = new StreamWriter(cglobal.mglobal.TaskDataPath(false) + "_tasks.txt", false);
                w.Write(output);
                w.Close();



            }
            catch (Exception a)
            {
                if (!bsilent) { cglobal.mglobal.RaiseError(a); }
            }
        }
    }

}
