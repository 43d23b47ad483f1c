/*
 * Resolves the per-user data, config, macro, temp and application folders, reads string settings
 * from an XML config file, checks paths against a timeout, and builds a configured MARC engine.
 * Each settings lookup here passes XMLPath to GetSettings, so the data-folder fallback in
 * UserDataPath decides which config file is read. CreateMARCEngine copies the static normalization
 * and MARC21 options into each new engine, so set them before creating one.
 */
using System;
using System.Xml;
using System.Text;
using System.Threading.Tasks;

namespace cmarcedit
{
    internal static class helpers
    {
        /// <summary>
        /// Character sets -character names by word; any other value is a Windows code page number.
        /// </summary>
        internal enum Custom_Codepage
        {
            MARC8 = 0,
            UTF8 = 1
        }

        /// <summary>
        /// Returns true only when the folder answers within the network_folder_timeout setting in
        /// ms. Any exception yields false, including a path that cannot form an absolute Uri.
        /// </summary>
        internal static bool IsReady(string sPath)
        {
            try
            {
                string sNTO = "";
                GetSettings(XMLPath(), "settings", "network_folder_timeout", "300", ref sNTO);

                // A blank or non-digit setting such as "2s" falls back to 300 ms.
                if (helpers.IsNumeric(sNTO, "") == false)
                    sNTO = "300";

                // The existence check runs on a worker task and is abandoned after the configured
                // timeout in ms, so a hung network share cannot block the caller.
                return VerifyDirectoryExists(new Uri(sPath), System.Convert.ToInt32(sNTO));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Null or empty input returns false. Otherwise every character must pass Char.IsNumber or
        /// appear in allowed: IsNumeric("12.5", ".") is true, but IsNumeric("12.5") is false. An
        /// all-whitespace allowed string counts as empty.
        /// </summary>
        internal static bool IsNumeric(string s, string allowed = "")
        {
            if (string.IsNullOrEmpty(s)) return false;
            for (int i = 0; i < s.Length; i++)
            {
                if (Char.IsNumber(s[i]) == false)
                {
                    //Check for allowed characters
                    if (allowed.Trim().Length > 0)
                    {
                        if (allowed.IndexOf(s[i]) == -1)
                            return false;
                    }
                    else
                        return false;
                }
            }
            return true;
        }

        internal static bool IsNetworkDrive(string sPath)
        {
            try
            {
                // A relative path gives an empty root and a null path gives a null root; DriveInfo
                // throws on both, and the catch reports that as not a network drive.
                System.IO.DriveInfo d = new System.IO.DriveInfo(System.IO.Path.GetPathRoot(sPath));
                if (d.DriveType == System.IO.DriveType.Network)
                    return true;else  return false;
            }
            catch 
            {
                return false;
            }
        }


        /// <summary>
        /// The check runs on its own task and waits at most timeout ms. On timeout the &amp;&amp;
        /// short-circuits, so Result is never read and false is returned while the task keeps
        /// running. An exception inside the task surfaces from Wait as an AggregateException.
        /// </summary>
        internal static bool VerifyFileExists(Uri uri, int timeout)
        {
            var fileCheckTask = new Task<bool>(() =>
            {
                return new System.IO.FileInfo(uri.LocalPath).Exists;
            });

            fileCheckTask.Start();

            return fileCheckTask.Wait(timeout) && fileCheckTask.Result;
        }

        internal static bool VerifyDirectoryExists(Uri uri, int timeout)
        {
            var dirCheckTask = new Task<bool>(() =>
            {
                return new System.IO.DirectoryInfo(uri.LocalPath).Exists;
            });

            dirCheckTask.Start();

            return dirCheckTask.Wait(timeout) && dirCheckTask.Result;
        }



        /// <summary>
        /// Resolves to &lt;user data&gt;configs/config.xml, which may sit under the shadow folder
        /// when the per-user folder is absent.
        /// </summary>
        internal static string XMLPath()
        {
            return
                UserDataPath() +
                "configs" + System.IO.Path.DirectorySeparatorChar +
                "config" + ".xml";
        }

        /// <summary>
        /// Forced calls use local macros. Otherwise the task_folder setting is used when it exists.
        /// An unresponsive network folder returns the .network path without checking that it
        /// exists. A reachable but missing network folder tries .network, then local macros.
        /// </summary>
        internal static string TaskDataPath(bool bforce_local = false)
        {
            string sTasks = "";

            if (bforce_local)
                return UserDataPath() + "macros" + System.IO.Path.DirectorySeparatorChar;

            GetSettings(XMLPath(), "network", "task_folder", UserDataPath() + "macros" + System.IO.Path.DirectorySeparatorChar, ref sTasks);

            string sNetworkAlt = UserDataPath() + "macros" + System.IO.Path.DirectorySeparatorChar + ".network" + System.IO.Path.DirectorySeparatorChar;

            if (helpers.IsNetworkDrive(sTasks))
            {
                if (IsReady(sTasks) == false)
                    return sNetworkAlt;
                if (System.IO.Directory.Exists(sTasks) == true)
                    return sTasks;
                else
                {
                    if (System.IO.Directory.Exists(sNetworkAlt))
                        return sNetworkAlt;
                    else
                        return UserDataPath() + "macros" + System.IO.Path.DirectorySeparatorChar;
                }
            }
            else
            {
                if (System.IO.Directory.Exists(sTasks) == true)
                    return sTasks;
                else
                    return UserDataPath() + "macros" + System.IO.Path.DirectorySeparatorChar;
            }
        }
        /// <summary>
        /// Always ends with a separator, so callers can append folder names directly.
        /// </summary>
        internal static string AppPath()
        {
            string appdir = System.AppDomain.CurrentDomain.BaseDirectory;
            if (!appdir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                appdir += System.IO.Path.DirectorySeparatorChar;

            return appdir;
        }

        internal static string XSLTPath()
        {
            return
                AppPath() +
                "xslt" + System.IO.Path.DirectorySeparatorChar;
        }

        internal static string ConfigDataPath()
        {
            return
                    UserDataPath() +
                    "configs" + System.IO.Path.DirectorySeparatorChar;
        }

        internal static string ShadowPath()
        {
            return
                AppPath() +
                "shadow" + System.IO.Path.DirectorySeparatorChar;
        }

        internal static string UserDataPath()
        {
            string sTargetDir = "";

            sTargetDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            if (!sTargetDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                sTargetDir += System.IO.Path.DirectorySeparatorChar + "marcedit75" + System.IO.Path.DirectorySeparatorChar;

            // When the per-user folder is missing, the shadow folder beside the executable is used
            // instead.
            if (System.IO.Directory.Exists(sTargetDir) == false)
                sTargetDir = AppPath() + "shadow" + System.IO.Path.DirectorySeparatorChar;

            return sTargetDir;
        }

        /// <summary>
        /// Reads up to 1024 characters as code page 1252 and tests only the first five, which hold
        /// the numeric record length of a MARC leader. A file shorter than five characters leaves
        /// '\0' in the buffer, so it returns false.
        /// </summary>
        internal static bool IsMARC(string sSource)
        {
            char[] data = new char[1024];
            System.IO.FileStream fs = new System.IO.FileStream(sSource, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
            System.IO.StreamReader sr = new System.IO.StreamReader(fs, Encoding.GetEncoding(1252));
            sr.Read(data, 0, 1024);
            sr.Close();
            fs.Close();

            for (int i = 0; i < 5; i++)
            {
                if (char.IsNumber(data[i]) == false)
                {
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// CreateMARCEngine copies this into each new engine; engines created earlier are
        /// unaffected by later changes.
        /// </summary>
        internal static bool IsMARC21Format = false;

        internal static bool g880SpecialRules = false;

        internal static System.Text.NormalizationForm UTFNormalization = System.Text.NormalizationForm.FormD;

        internal static bool bForceNormalization = true;

        /// <summary>
        /// The false argument suppresses the UTF-8 byte order mark.
        /// </summary>
        internal static System.Text.Encoding FileEncoding = new System.Text.UTF8Encoding(false);

        /// <summary>
        /// sReturn always ends up holding a usable value. The method returns true when
        /// /appsettings/{sParent}/{sNode} exists, even if its text is empty, in which case sReturn
        /// keeps the default. It returns false for a missing file, a missing node, or a load or
        /// XPath error. The file is reloaded on every call.
        /// </summary>
        internal static bool GetSettings(string sPath, string sParent, string sNode, string sdefault, ref string sReturn)
        {
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();

            sReturn = sdefault;

            if (sPath.Length == 0 | System.IO.File.Exists(sPath) == false)
            {
                sReturn = sdefault;
                return false;
            }
            try
            {
                xmlDoc.Load(sPath);

                System.Xml.XmlNode oSource = xmlDoc.SelectSingleNode("/appsettings/" + sParent + "/" + sNode);

                if (oSource != null)
                {
                    sReturn = oSource.InnerText;
                    if (sReturn.Length == 0) sReturn = sdefault;
                    return true;
                }
                else
                {
                    sReturn = sdefault;
                    return false;
                }
            }
            catch (System.SystemException)
            {
                sReturn = sdefault;
                return false;
            }
        }

        /// <summary>
        /// Returns all matching files, recursing into subfolders, as one string with each path
        /// followed by '|', e.g. "a.mrc|sub\b.mrc|". An empty string means no files matched.
        /// </summary>
        internal static string ProcessDirectory(string targetDirectory, string[] extensions)
        {
            string sFiles = "";
            // Process the list of files found in the directory.
            string[] fileEntries = System.IO.Directory.GetFiles(targetDirectory);
            foreach (string fileName in fileEntries)
                sFiles = sFiles + ProcessFile(fileName, extensions);

            // Recurse into subdirectories of this directory.
            string[] subdirectoryEntries = System.IO.Directory.GetDirectories(targetDirectory);
            foreach (string subdirectory in subdirectoryEntries)
                sFiles = sFiles + ProcessDirectory(subdirectory, extensions);

            return sFiles;
        }

        internal static string ProcessFile(string path, string[] extensions)
        {
            string sFile = "";

            foreach (string extension in extensions)
            {
                // The suffix test is case-sensitive. A path that matches several entries, e.g.
                // ".mrc" and "mrc", is added once per match.
                if (path.EndsWith(extension))
                {
                    sFile = sFile + path + "|";
                }
            }
            return sFile;
        }
        
        private static string GetTempPath()
        {
            string sPath = "";
            // Falls back to the system temp folder when TempPath is unset or empty.
            helpers.GetSettings(helpers.XMLPath(), "settings", "TempPath", System.IO.Path.GetTempPath(), ref sPath);
            if (!sPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                sPath += System.IO.Path.DirectorySeparatorChar;

            return sPath;
        }

        internal static mengine60.mengine60 CreateMARCEngine()
        {
            mengine60.mengine60 m_engine = new mengine60.mengine60();

            //Set the utf-8 normalization options.
            m_engine.UTFNormalization = helpers.UTFNormalization;
            m_engine.IsMARC21 = helpers.IsMARC21Format;
            m_engine.local_TempPath = GetTempPath();

            string sxsltEngine = "";

            helpers.GetSettings(helpers.XMLPath(), "settings", "xslt_engine", "msxml", ref sxsltEngine);
            // Only "saxon" in any case selects Saxon; every other value uses the Windows engine.
            if (sxsltEngine.ToLower() == "saxon")
                m_engine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.ENGINE_SAXON;
            else
                m_engine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.ENGINE_WINDOWS;

            string sDiacritics = "";
            string sMARC8Encoding = "";

            helpers.GetSettings(helpers.XMLPath(), "settings", "diacritics", "1", ref sDiacritics);

            helpers.GetSettings(helpers.XMLPath(), "settings", "defaultencoding", "MARC8", ref sMARC8Encoding);

            if (sMARC8Encoding.ToLower() == "marc8/utf8")
                sMARC8Encoding = "marc8";

            // A bare number is used directly as a code page. A label like "1252 (Western)" is cut
            // at the space before "(" to give "1252". Failures are ignored, leaving
            // UserDefined_Encoding unset by this method.
            if (sMARC8Encoding.ToLower() != "marc8" && sMARC8Encoding.ToLower() != "utf8")
            {
                try
                {
                    if (IsNumeric(sMARC8Encoding, "") == false)
                        sMARC8Encoding = sMARC8Encoding.Substring(0, sMARC8Encoding.IndexOf("(") - 1).Trim();

                    m_engine.UserDefined_Encoding = System.Text.Encoding.GetEncoding(System.Convert.ToInt32(sMARC8Encoding));
                }
                catch { }
            }

            string sFixSmart = "1";
            helpers.GetSettings(helpers.XMLPath(), "settings", "engine_fix_smart_quotes", "1", ref sFixSmart);

            // Only the exact text "1" enables the option; values like "true" turn it off.
            if (sFixSmart == "1")
                m_engine.ReplaceSmartCharacters = true;
            else
                m_engine.ReplaceSmartCharacters = false;

            string wCorrectLCubRCub = "1";
            helpers.GetSettings(helpers.XMLPath(), "settings", "engine_fix_lcub_rcub", "1", ref wCorrectLCubRCub);
            if (wCorrectLCubRCub == "1")
                m_engine.CorrectIncorrectMnemonics = true;
            else
                m_engine.CorrectIncorrectMnemonics = false;

            return m_engine;
        }

    }
}
