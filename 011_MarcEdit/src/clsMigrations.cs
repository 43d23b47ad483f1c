/*
 * Runs the start-up housekeeping for the user's configuration data. It moves OCLC and ILS
 * integration settings out of config.xml into a separate integrations file, and keeps daily
 * backups of both files. It seeds or migrates the per-user data folder, repairs a broken
 * config.xml or a stale linked-data profile and XSLT path from the shipped copies, and drives the
 * first-run flow that ends in the startup wizard. It can also pull a newer rules package from an
 * update server. Every method reads and writes through the shared cglobal.mglobal path helpers and
 * the cxmlini settings reader, and most of them swallow I/O errors so that start-up keeps going.
 */
using System;
using System.IO;
using System.Resources;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;

namespace MarcEdit
{
    /// <summary>
    /// Holds no state of its own; each method reads and writes files through cglobal, so the
    /// methods can be called in any order, each one as many times as needed.
    /// </summary>
    internal class clsMigrations
    {
        /// <summary>
        /// Moves settings out of config.xml into the integrations file: first the oclcapi node,
        /// when both OCLC key tags are present, then every ils_ setting per profile, encrypting
        /// each moved password. Reading config.xml fails quietly with false, and so does backing up
        /// or creating the integrations file; a second run finds the tags gone and does nothing.
        /// </summary>
        internal bool MigrateIntegrations()
        {
            //let's pull the xml and see what we have...
            bool needs_migrated = false;
            cxmlini cxml = new cxmlini();
            string xml = "";
            string data_value = "";
            try
            {
                // The raw text is read only for the substring tests below; the actual moves go
                // through cxmlini against the file on disk.
                xml = File.ReadAllText(cglobal.mglobal.XMLPath(), new System.Text.UTF8Encoding(false));
            }
            catch
            {
                return false;
            }

            // A plain substring test, so it matches either an opening or a closing tag; both key
            // tags must appear before the integrations file is rebuilt.
            if (xml.IndexOf("searchkey>") > -1 && xml.IndexOf("metadatakey>") > -1)
            {
                //Delete the file if it exists...
                if (File.Exists(cglobal.mglobal.IntegrationConfigPath()))
                {
                    // The old integrations file is kept as a .bak copy before it is deleted, so a
                    // failed rebuild still leaves the previous content on disk.
                    try
                    {
                        //Quick back up...
                        File.Copy(cglobal.mglobal.IntegrationConfigPath(), cglobal.mglobal.IntegrationConfigPath() + ".bak", true);
                        File.Delete(cglobal.mglobal.IntegrationConfigPath());
                    }
                    catch
                    {
                        //Something went wrong
                        return false;
                    }
                }
                //Write the starter integrations.xml file
                string tmp = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\n<appsettings>\n</appsettings>";
                // Unlike the backup step, this write is not inside a try, so an I/O failure here
                // reaches the caller. After the skeleton exists, the oclcapi node from config.xml
                // is appended under appsettings and flagged IsValidate -1. Only then is it removed
                // from config.xml, so the data is in the new file before it leaves the old one.
                File.WriteAllText(cglobal.mglobal.IntegrationConfigPath(), tmp, new System.Text.UTF8Encoding(false));

                //Lookup searchkey
                cxml.ReturnNode(cglobal.mglobal.XMLPath(), "oclcapi", "", out data_value);
                //If data_value
                if (!string.IsNullOrEmpty(data_value))
                {
                    //Write to the appsettings
                    cxml.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings", data_value);
                    //Set is valid
                    cxml.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "IsValidate", "-1");
                }
                //Delete if this thing exists in the existing settings file...
                cxml.DeleteConfigNode(cglobal.mglobal.XMLPath(), "oclcapi");
            }

            //Next, look for ILS settings...
            if (xml.IndexOf("<ils_") > -1)
            {
                //First, let's see if there is an integrations xml file
                if (!File.Exists(cglobal.mglobal.IntegrationConfigPath()))
                {
                    // The ILS move needs the integrations file to exist, but unlike the OCLC
                    // branch it never replaces a file that is already there.
                    try
                    {
                        string tmp = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\n<appsettings>\n</appsettings>";
                        File.WriteAllText(cglobal.mglobal.IntegrationConfigPath(), tmp, new System.Text.UTF8Encoding(false));
                    }
                    catch
                    {
                        //Doesn't exist and can't be created
                        return false;
                    }
                }
                //We'll need to move all ils_ setting references from the config.xml to the config/integrations.xml file
                string ils_enabled = "";
                string ils_profiles = "";
                string ils_default_profile = "";

                //Setup the `integrations` node
                cxml.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings", "<integrations></integrations>");

                // All three top-level ILS values are read before any delete below, because the
                // deletes remove them from config.xml for good.
                cxml.ReturnNode(cglobal.mglobal.XMLPath(), "settings", "ils_enabled", out ils_enabled);
                cxml.ReturnNode(cglobal.mglobal.XMLPath(), "settings", "ils_profiles", out ils_profiles);
                cxml.ReturnNode(cglobal.mglobal.XMLPath(), "settings", "ils_default_profile", out ils_default_profile);

                //Move to the new appsettings/integrations file
                cxml.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", ils_enabled);
                cxml.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", ils_profiles);
                cxml.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", ils_default_profile);

                List<string> profilenames = new List<string>();

                string profiles = "";
                // The profile list is read again, this time as a plain value, before the delete of
                // settings/ils_profiles. Read after it, the list would come back empty and only
                // the default profile would move.
                cxml.GetSettings(cglobal.mglobal.XMLPath(), "settings", "ils_profiles", "", ref profiles);

                //Delete the settings in the config.xml file.
                cxml.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/ils_enabled");
                cxml.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/ils_profiles");
                cxml.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/ils_default_profile");

                // Each entry becomes a key prefix. Example: "default;Main" gives "ils_" and
                // "ils_Main", so the hostname keys are ils_hostname and ils_Mainhostname. Names
                // other than default are used exactly as written, without trimming or
                // lower-casing, so "default; Main" yields "ils_ Main".
                if (string.IsNullOrEmpty(profiles) || profiles.ToLower().Trim() == "default")
                {
                    profilenames.Add("ils_");
                }
                else
                {
                    foreach (string profile in profiles.Split(";".ToCharArray()))
                    {
                        if (profile.ToLower().Trim() == "default")
                        {
                            profilenames.Add("ils_");
                        }
                        else
                        {
                            profilenames.Add("ils_" + profile);
                        }
                    }
                }
                // One pass per prefix. A name listed twice gets two passes, and the second reads
                // nodes the first pass already deleted.
                foreach (string profile in profilenames)
                {
                    string hostname = "";
                    string username = "";
                    string password = "";
                    string profile_name = "";
                    string ignore_ssl = "";
                    string z3950 = "";
                    string z3950_id = "";
                    string control_field = "";
                    string control_field_subfield = "";
                    string use_proxy = "";

                    // The same ten suffixes are read, appended and then deleted, keeping
                    // copy-before-delete for every key of the profile.
                    cxml.ReturnNode(cglobal.mglobal.XMLPath(), "settings", profile + "hostname", out hostname);
                    cxml.ReturnNode(cglobal.mglobal.XMLPath(), "settings", profile + "username", out username);
                    cxml.ReturnNode(cglobal.mglobal.XMLPath(), "settings", profile + "password", out password);
                    cxml.ReturnNode(cglobal.mglobal.XMLPath(), "settings", profile + "name", out profile_name);
                    cxml.ReturnNode(cglobal.mglobal.XMLPath(), "settings", profile + "ignore_ssl", out ignore_ssl);
                    cxml.ReturnNode(cglobal.mglobal.XMLPath(), "settings", profile + "z3950", out z3950);
                    cxml.ReturnNode(cglobal.mglobal.XMLPath(), "settings", profile + "z3950_id", out z3950_id);
                    cxml.ReturnNode(cglobal.mglobal.XMLPath(), "settings", profile + "control_field", out control_field);
                    cxml.ReturnNode(cglobal.mglobal.XMLPath(), "settings", profile + "control_field_subfield", out control_field_subfield);
                    cxml.ReturnNode(cglobal.mglobal.XMLPath(), "settings", profile + "use_proxy", out use_proxy);

                    // The appends follow the read order above, so each node lands under
                    // appsettings/integrations in the same sequence it was read.
                    cxml.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", hostname);
                    cxml.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", username);
                    cxml.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", password);
                    cxml.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", profile_name);
                    cxml.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", ignore_ssl);
                    cxml.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", z3950);
                    cxml.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", z3950_id);
                    cxml.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", control_field);
                    cxml.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", control_field_subfield);
                    cxml.AppendNode(cglobal.mglobal.IntegrationConfigPath(), "appsettings/integrations", use_proxy);

                    //Delete from config
                    cxml.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + profile + "hostname");
                    cxml.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + profile + "username");
                    cxml.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + profile + "password");
                    cxml.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + profile + "name");
                    cxml.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + profile + "ignore_ssl");
                    cxml.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + profile + "z3950");
                    cxml.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + profile + "z3950_id");
                    cxml.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + profile + "control_field");
                    cxml.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + profile + "control_field_subfield");
                    cxml.DeleteConfigNodeAdvanced(cglobal.mglobal.XMLPath(), "settings", "settings/" + profile + "use_proxy");

                    //Must be encrypted...
                    cxml.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", profile + "password", "", ref password);

                    // The password was re-read from the integrations section of the new file,
                    // overwriting the value copied above. Only a non-empty value is replaced there
                    // by its Encrypt result; an empty one stays as it is.
                    if (!string.IsNullOrEmpty(password))
                    {
                        cxml.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", profile + "password", cglobal.mglobal.Encrypt(password, "ENCRYPTION_KEY_PLACEHOLDER"));
                    }

                }
            }

            // needs_migrated is not changed anywhere above, so even a completed migration reaches
            // this line with false.
            return needs_migrated;
        }
        /// <summary>
        /// Copies config.xml to config.bak and the integrations file to integrations.bak, each at
        /// most once a day. Returns false when the config folder is missing or any copy throws,
        /// otherwise true.
        /// </summary>
        internal bool BackupConfigFile()
        {
            //This is a simple backup routine that simply copies the config file every 24 hours...
            //Just to be safe...
            bool val = true;
            // Without the config folder there is nothing to back up; this is the only early exit.
            if (!Directory.Exists(cglobal.mglobal.ConfigDataPath()))
            {
                return false;
            }

            if (File.Exists(cglobal.mglobal.ConfigDataPath() + "config.xml"))
            {
                // The backup's age decides the copy. FileInfo on a missing config.bak reports a
                // very old last-write time, so the first call always makes a backup, and a backup
                // 23 hours old is left alone.
                if (new FileInfo(cglobal.mglobal.ConfigDataPath() + "config.bak").LastWriteTime < DateTime.Now.AddDays(-1))
                {
                    try
                    {
                        //Quick back up...
                        File.Copy(cglobal.mglobal.ConfigDataPath() + "config.xml", cglobal.mglobal.ConfigDataPath() + "config.bak", true);
                    }
                    catch
                    {
                        //Something went wrong
                        val = false;
                    }
                }
            }

            // The integrations file lives at IntegrationConfigPath, but its backup is always
            // written into ConfigDataPath.
            if (File.Exists(cglobal.mglobal.IntegrationConfigPath()))
            {
                if (new FileInfo(cglobal.mglobal.ConfigDataPath() + "integrations.bak").LastWriteTime < DateTime.Now.AddDays(-1))
                {
                    try
                    {
                        //Quick back up...
                        File.Copy(cglobal.mglobal.IntegrationConfigPath(), cglobal.mglobal.ConfigDataPath() + "integrations.bak", true);
                    }
                    catch
                    {
                        //Something went wrong
                        val = false;
                    }
                }
            }
            return val;
        }
        /// <summary>
        /// Makes sure the per-user folder under ApplicationData holds the application's resources.
        /// A missing marcedit75 folder is seeded from an older marcedit7 folder or from the
        /// install; an existing one is topped up with newer shipped templates and language files.
        /// </summary>
        internal void PrepUserDataForRun()
        {
            //This is basically to ensure that all of the resources in the application are available
            string app_folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string app7_folder = "";
            // CreateDirectory does nothing when the folder exists, so this only guards the
            // writability test that follows.
            Directory.CreateDirectory(app_folder);
            if (cglobal.mglobal.IsDirectoryWritable(app_folder))
            { 
                //Check if the ffolder has a back slash - we need that...
                if (!app_folder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    app_folder = app_folder + System.IO.Path.DirectorySeparatorChar;
                }

                // Both folder paths need the trailing separator added above; without it the names
                // would run into the ApplicationData path.
                app7_folder = app_folder + "marcedit7" + System.IO.Path.DirectorySeparatorChar;
                app_folder = app_folder + "marcedit75" + System.IO.Path.DirectorySeparatorChar;

                if (!Directory.Exists(app_folder))
                { //The folder doesn't exist
                    // A previous marcedit7 folder is copied wholesale and firstrun is saved as
                    // true, then the method returns without the resource copy below. IsFirstRun
                    // later writes firstrun back to false in the same start-up.
                    if (Directory.Exists(app7_folder))
                    {
                        cglobal.mglobal.CopyAllFolders(new DirectoryInfo(app7_folder), new DirectoryInfo(app_folder));
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "default", "firstrun", "true");
                        return;
                    }
                    else
                    {
                        Directory.CreateDirectory(app_folder);
                    }

                    //We should also copy the resources that we need
                    if (Directory.Exists(app_folder))
                    {
                        // Each resource folder is copied only when the user copy is missing, so
                        // user edits to an existing folder are never overwritten here.
                        string[] folders = new string[] { "configs", "docs", "language6", "macros", "plugins", "template", "tutorials", "themes", "plugin75" };
                        foreach (string x in folders)
                        {
                            // The application folder takes precedence; ShadowPath is used only
                            // when AppPath has no such folder.
                            if (Directory.Exists(cglobal.mglobal.AppPath() + x) && !Directory.Exists(cglobal.mglobal.UserDataPath() + x))
                            {
                                cglobal.mglobal.CopyFolder(cglobal.mglobal.AppPath() + x, cglobal.mglobal.UserDataPath() + x);
                            }
                            else if (Directory.Exists(cglobal.mglobal.ShadowPath() + x) && !Directory.Exists(cglobal.mglobal.UserDataPath() + x))
                            {
                                cglobal.mglobal.CopyFolder(cglobal.mglobal.ShadowPath() + x, cglobal.mglobal.UserDataPath() + x);
                            }
                        }

                        try
                        {
                            // Errors while rewriting paths in config.xml are ignored, so seeding
                            // still creates the temp folder below.
                            cglobal.mglobal.FixFilePaths(cglobal.mglobal.ConfigDataPath() + "config.xml");
                        }
                        catch
                        {
                        }
                        
                        Directory.CreateDirectory(cglobal.mglobal.UserDataPath() + "temp");
                    }
                }
                else
                {

                    // Only a missing integrations file is restored from the shipped configs; a
                    // failed copy is ignored and the user simply has none.
                    if (!File.Exists(cglobal.mglobal.IntegrationConfigPath()))
                    {
                        try
                        {
                            File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "integrations.xml", cglobal.mglobal.IntegrationConfigPath());
                        }
                        catch
                        { }
                    }

                    //So there is an existing folder - but it's possible that some new components have been installed.  
                    //If we aren't migrating, re-copy the template files

                    string[] folders = new string[] { "template" };
                    foreach (string x in folders)
                    {
                        // Template folders are refreshed only when both the shipped and the user
                        // copies exist; a missing user template folder is not created here.
                        if (Directory.Exists(cglobal.mglobal.ShadowPath() + x) && Directory.Exists(cglobal.mglobal.UserDataPath() + x))
                        {
                            cglobal.mglobal.CopyFolder(cglobal.mglobal.ShadowPath() + x, cglobal.mglobal.UserDataPath() + x, false);
                        }
                    }

                    try
                    {
                        // A missing shipped language6 folder makes GetFiles throw, and the outer
                        // catch then skips the whole language refresh.
                        string[] fls = Directory.GetFiles(cglobal.mglobal.ShadowPath() + "language6");
                        foreach (string fl in fls)
                        {
                            string filename = new FileInfo(fl).Name;
                            //If it's the language xml file, we'll need to merge...
                            if (filename == "language_files.txt")
                            {
                                //read the old collection...
                                string[] langfiles = File.ReadAllLines(cglobal.mglobal.ShadowPath() + "language6" + System.IO.Path.DirectorySeparatorChar + filename, System.Text.Encoding.UTF8);
                                // language_files.txt is merged, not replaced, so entries the user
                                // added survive an update.
                                if (File.Exists(cglobal.mglobal.LangPath6(filename)))
                                {
                                    string[] currentlangfiles = File.ReadAllLines(cglobal.mglobal.LangPath6(filename), System.Text.Encoding.UTF8);
                                    // Example: shipped lines "a","c" and current lines "b","a",""
                                    // sort to "","a","a","b","c", Distinct leaves "","a","b","c",
                                    // and the blank-line check writes a, b and c.
                                    string[] newlangfiles = langfiles.Concat(currentlangfiles).ToArray();
                                    Array.Sort(newlangfiles);
                                    string[] singleansortedlangfiles = newlangfiles.Distinct().ToArray();

                                    //Write the content
                                    System.IO.StreamWriter writer = new System.IO.StreamWriter(cglobal.mglobal.LangPath6(filename), false, new System.Text.UTF8Encoding(false));
                                    foreach (string s in singleansortedlangfiles)
                                    {
                                        // Blank and whitespace-only lines are dropped, so stray
                                        // empty lines never reach the merged list.
                                        if (s.Trim().Length > 0)
                                        {
                                            writer.WriteLine(s);
                                        }
                                    }
                                    writer.Close();
                                }
                                else
                                {
                                    // With no user copy yet, the shipped list is copied as is.
                                    File.Copy(fl, cglobal.mglobal.LangPath6(filename), true);
                                }
                            }
                            else
                            {
                                try
                                {
                                    // Every other language file is overwritten with the shipped
                                    // version.
                                    File.Copy(fl, cglobal.mglobal.LangPath6(filename), true);
                                }
                                catch
                                {
                                    // A file that cannot be copied, for example one that is
                                    // locked, is skipped and the loop goes on with the next one.
                                    continue;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

            }
        }
        /// <summary>
        /// Restores config.xml from the shipped configs only when the current file fails the XML
        /// check. A missing shipped copy or a failed copy leaves the invalid file in place without
        /// any error.
        /// </summary>
        internal void IsConfigFileValidXML()
        {
            //Make sure the XML file is valid
            if (!cglobal.cxmlini.isXMLValid(cglobal.mglobal.XMLPath()))
            {
                //If not, recover a file from the version in the application directory.  This is sometimes
                //needed to  as if the original file from the MSI install has a newer creation date than the existing
                //file - it will not recopy the config.xml file.
                try
                {
                    // A restored file also passes through FixFilePaths, as in the seeding code,
                    // before anything reads it.
                    if (File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "config.xml"))
                    {
                        File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "config.xml", cglobal.mglobal.ConfigDataPath() + "config.xml", true);
                        cglobal.mglobal.FixFilePaths(cglobal.mglobal.ConfigDataPath() + "config.xml");
                    }
                }
                catch
                { }
            }
        }


        /// <summary>
        /// Puts the shipped linked_data_profile.xml in the config folder when the user has none, or
        /// when the shipped one differs in size and is newer. Example: a 10 KB user file older than
        /// a 12 KB shipped file is replaced; a same-size file is kept even if older.
        /// </summary>
        internal void IsLinkedDataProfileValid()
        {
            try
            {
                FileInfo existingFileInfo = new FileInfo(cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml");
                FileInfo newFileInfo = new FileInfo(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml");

                // When the user file exists but the shipped one does not, reading
                // newFileInfo.Length throws, and the catch ends the method with nothing changed.
                if (!File.Exists(cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml"))
                {
                    if (File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml"))
                    {
                        File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml", cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", true);
                    }
                }
                else if (existingFileInfo.Length != newFileInfo.Length && existingFileInfo.LastWriteTime < newFileInfo.LastWriteTime)
                {
                    File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml", cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", true);
                }

            }
            catch
            { }
        }

        /// <summary>
        /// Repairs the xslt/marcxml setting when it points at a file that no longer exists.
        /// </summary>
        internal void IsMarcXMLXSLTValid()
        {
            string xsl = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xsl);
            // The copy under XSLTPath is tried first, then the user data xslt folder; if neither
            // exists the stale setting is left as it is.
            if (!File.Exists(xsl))
            {
                if (File.Exists(cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl"))
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl");
                }
                else if (File.Exists(cglobal.mglobal.UserDataPath() + "xslt" + System.IO.Path.DirectorySeparatorChar + "MARC21slim2Mnemonic.xsl"))
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", cglobal.mglobal.UserDataPath() + "xslt" + System.IO.Path.DirectorySeparatorChar + "MARC21slim2Mnemonic.xsl");
                }
            }
        }
        /// <summary>
        /// Decides whether this is a first run and, if so, prepares user data, rewrites fixed build
        /// paths in three data files, and shows the startup wizard. Any exception ends the method
        /// silently.
        /// </summary>
        internal void IsFirstRun()
        {
            string firstrun = "";
            try
            {
                //First step is to determine if this is the first
                //time they started the program since the last installation...
                if (!File.Exists(cglobal.mglobal.XMLPath()))
                {
                    firstrun = "true";
                }
                else
                {
                    // A missing config.xml counts as a first run outright; otherwise the stored
                    // flag is read with "true" passed as the fourth argument.
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "default", "firstrun", "true", ref firstrun);
                }

                // The comparison ignores case, so "True" or "TRUE" also counts as a first run.
                if (firstrun.ToLower() == "true")
                {
                    try
                    {
                        PrepUserDataForRun();
                    }
                    catch
                    {
                        // Fallback when PrepUserDataForRun throws. It runs only on Windows and
                        // seeds just the configs folder and the temp folder.
                        try
                        {
                            string app_folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                            if (cglobal.IsWindows)
                            {
                                if (!app_folder.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                                {
                                    app_folder = app_folder + System.IO.Path.DirectorySeparatorChar;
                                }
                                app_folder = app_folder + "marcedit75" + System.IO.Path.DirectorySeparatorChar;

                                var folder = "configs";
                                // When the configs subfolder is missing, this creates the
                                // marcedit75 folder itself; the configs folder is then filled by
                                // the copy below.
                                if (!System.IO.Directory.Exists(app_folder + folder))
                                {
                                    System.IO.Directory.CreateDirectory(app_folder);
                                }

                                // The same order as in PrepUserDataForRun: AppPath first, then
                                // ShadowPath, and only when the user copy is missing.
                                if (Directory.Exists(cglobal.mglobal.AppPath() + folder) && !Directory.Exists(cglobal.mglobal.UserDataPath() + folder))
                                {
                                    cglobal.mglobal.CopyFolder(cglobal.mglobal.AppPath() + folder, cglobal.mglobal.UserDataPath() + folder);
                                }
                                else if (Directory.Exists(cglobal.mglobal.ShadowPath() + folder) && !Directory.Exists(cglobal.mglobal.UserDataPath() + folder))
                                {
                                    cglobal.mglobal.CopyFolder(cglobal.mglobal.ShadowPath() + folder, cglobal.mglobal.UserDataPath() + folder);
                                }

                                try
                                {
                                    cglobal.mglobal.FixFilePaths(cglobal.mglobal.ConfigDataPath() + "config.xml");
                                }
                                catch
                                {
                                }
                                Directory.CreateDirectory(cglobal.mglobal.UserDataPath() + "temp");
                            }
                        }
                        catch { }
                    }

                    //Replace the development path wherever we find it with the current path...
                    if (File.Exists(cglobal.mglobal.ConfigDataPath() + "config.xml"))
                    {
                        // From here on, firstrun holds file text, not the flag; the flag was
                        // already tested above.
                        firstrun = File.ReadAllText(cglobal.mglobal.ConfigDataPath() + "config.xml", System.Text.Encoding.UTF8);

                        // In config.xml the fixed path is replaced by UserDataPath, while
                        // function_list.dat and _macros.txt below get AppPath instead.
                        firstrun = firstrun.Replace("C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\", cglobal.mglobal.UserDataPath());
                        File.WriteAllText(cglobal.mglobal.ConfigDataPath() + "config.xml", firstrun, System.Text.Encoding.UTF8);
                    }

                    if (File.Exists(cglobal.mglobal.ConfigDataPath() + "function_list.dat"))
                    {
                        firstrun = File.ReadAllText(cglobal.mglobal.ConfigDataPath() + "function_list.dat", System.Text.Encoding.UTF8);
                        firstrun = firstrun.Replace("C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\", cglobal.mglobal.AppPath());

                        File.WriteAllText(cglobal.mglobal.ConfigDataPath() + "function_list.dat", firstrun, System.Text.Encoding.UTF8);
                    }

                    if (File.Exists(cglobal.mglobal.TaskDataPath(false) + "_macros.txt"))
                    {
                        firstrun = File.ReadAllText(cglobal.mglobal.TaskDataPath(false) + "_macros.txt", System.Text.Encoding.UTF8);
                        firstrun = firstrun.Replace("C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\", cglobal.mglobal.AppPath());

                        File.WriteAllText(cglobal.mglobal.TaskDataPath(false) + "_macros.txt", firstrun, System.Text.Encoding.UTF8);
                    }
                    //Everything should be in place data wise.
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "default", "firstrun", "false");

                    //If linux - run the bootloader
                    if (!cglobal.IsWindows)
                    {
                        // firstrun has already been saved as false above, so a failed bootloader
                        // or wizard does not make the next start-up run this again.
                        try
                        {
                            if (File.Exists(cglobal.mglobal.AppPath() + "linux_bootloader.exe"))
                            {
                                cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "linux_bootloader.exe");
                            }
                        }
                        catch
                        {
                        }
                    }
                    // hasLoaded is set before ShowDialog, which blocks until the wizard closes, so
                    // other code can reach the open wizard while it runs.
                    MarcEdit.Startup_Wizard.frmWizardStart startup = new MarcEdit.Startup_Wizard.frmWizardStart();
                    cglobal.hasLoaded = startup;
                    startup.ShowDialog();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Checks the update server for a rules package name and, when that name is new, downloads
        /// the package, extracts it and copies the known rule files into the config folder. The
        /// check4settingsonline setting turns it off, and every network or file error is swallowed.
        /// </summary>
        internal void CheckOnlineSettingsFile()
        {
            string dummy = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "check4settingsonline", "1", ref dummy);

            // Only the exact value "0" turns the check off; any other value, or the "1" passed
            // when nothing is stored, lets it run.
            if (dummy == "0")
            {
                //The user had previously turned this operation off...
                return;
            }

            try
            {
                string ftp_address = "https://updates.example/software/marcedit75/rules/rules_version.txt";
                clsHttpConnect httpConnect = new clsHttpConnect();

                // .Result blocks the calling thread until the request finishes.
                string file = httpConnect.GetUrlString(ftp_address, "MarcEdit 7.7", null).Result;
                // The reply is used as a file name. Example: "rules_2" passes, while "../x" fails
                // because GetFileName gives "x", and "a?b" fails on the character test.
                if (string.IsNullOrEmpty(file) ||
                    file != System.IO.Path.GetFileName(file) ||
                    file.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) > -1 ||
                    file.IndexOfAny(new char[] { '/', '\\', '?', '#', '%' }) > -1)
                {
                    //The version string must be a plain file name
                    return;
                }
                string tmp_file = cglobal.mglobal.ConfigDataPath() + "tmprule" + System.IO.Path.DirectorySeparatorChar;

                // The presence of the saved zip marks a version as handled, so each version name
                // is downloaded at most once. If a later step fails, the same version is not tried
                // again.
                if (!File.Exists(tmp_file + file + ".zip"))
                {
                    if (!Directory.Exists(tmp_file))
                    {
                        try
                        {
                            Directory.CreateDirectory(tmp_file);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        // A new version wipes the tmprule folder first, so zips from older
                        // versions do not pile up.
                        try
                        {
                            Directory.Delete(tmp_file, true);
                            Directory.CreateDirectory(tmp_file);
                        }
                        catch
                        { }
                    }

                    // GetURL returns the package as a string, which is then written back to bytes
                    // through code page 1252.
                    string new_file = cglobal.mglobal.GetURL("https://updates.example/software/marcedit75/rules/" + file + ".zip");

                    File.WriteAllText(tmp_file + file + ".zip", new_file, Encoding.GetEncoding(1252));

                    try
                    {
                        if (File.Exists(tmp_file + file + ".zip"))
                        {
                            //There's a chance that the file at least downloaded...
                            //Unzip the file...
                            string folder = cglobal.mglobal.GetTempPath() + "rulefolder" + System.IO.Path.DirectorySeparatorChar;
                            // An existing extraction folder is emptied, so files from an earlier
                            // package cannot be copied as if they came from this one.
                            if (Directory.Exists(folder))
                            {
                                Directory.Delete(folder, true);
                                Directory.CreateDirectory(folder);
                            }

                            string fileName = tmp_file + file + ".zip";
                            FastZip mkDir = new FastZip();
                            mkDir.ExtractZip(fileName, folder, "");

                            // Only these five names are taken from the package, and each is copied
                            // over the user's config version; a name missing from the package
                            // leaves the current file untouched.
                            string[] fls = new string[] { "delimited_filing_chars.txt", "linked_data_profile.xml", "marcrules.txt", "mebatchlist_db.xml", "remove_isbd_punc.txt" };
                            foreach (string ffl in fls)
                            {
                                if (File.Exists(folder + ffl))
                                {
                                    try
                                    {
                                        File.Copy(folder + ffl, cglobal.mglobal.ConfigDataPath() + ffl, true);
                                    }
                                    catch
                                    { }
                                }
                            }
                        }
                    }
                    catch
                    { }

                }
            }
            catch
            { }
        }
    }
}
