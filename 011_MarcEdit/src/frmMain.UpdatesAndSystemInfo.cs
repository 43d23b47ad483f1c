/*
 * Checks a remote endpoint for a newer build, decides from a stored notification schedule whether
 * to prompt, and on acceptance downloads and starts the installer or opens a download page; it
 * also holds menu handlers, cross-thread control setters and a system-information report. The
 * manual update handler tests connectivity, then calls readUpdate, which compares the Version
 * setting with the first line of the server reply and may call DoUpdate. The b_ManualUpdateCheck
 * field, set only around that call, lets readUpdate skip the schedule filter. The
 * autoupdate_delayed setting records a declined prompt so later automatic checks only reveal
 * pictUpdate. DoUpdate picks an installer name from platform and install type, streams it to the
 * temp folder, zips the task data folder as a backup, and launches the installer with optional
 * stored domain credentials.
 */
#pragma warning disable CA1416, CS8073, CA1201, CA1707, CA1307, CS0067, CA1014, CA1866, CA1301

using System;
using System.Windows.Forms;
//this list can be pared down
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Timers;
using System.Xml.XPath;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;
using Newtonsoft.Json;
using Microsoft.VisualBasic;
using MarcEdit;
using ICSharpCode.SharpZipLib.Zip;

namespace MarcEdit
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// True only while updateMarcEditToolStripMenuItem_Click is inside its readUpdate call;
        /// readUpdate reads it to bypass the notification schedule so a user-requested check always
        /// compares versions.
        /// </summary>
        private bool b_ManualUpdateCheck = false;

        /// <summary>
        /// Returns true only when an update prompt was shown and answered (accepted or declined);
        /// every other outcome, including up to date, schedule-skipped, delayed or any exception,
        /// returns false. current_version stays empty unless execution reaches the version
        /// comparison, which is how the manual caller tells a failed check from an up-to-date one.
        /// </summary>
        private bool readUpdate(bool b, out string current_version, bool bool_fallback = false)
        {
            //This is a pretty hacky solution
            current_version = "";
            // The outer catch covers the network call and response parsing; a reply with fewer
            // than two lines makes s_arr[1] throw, which lands here with current_version still
            // empty.
            try
            {
                // The installed version is sent as a query parameter, and the same setting is
                // parsed again below for the comparison.
                string s = MarcEdit.Properties.Settings.Default["Version"].ToString();
                string u =
                    "https://marcedit.example/software/update75.php?version=" +
                    s;

                // Blocks on the asynchronous fetch via Result, so this method waits for the whole
                // response before parsing.
                string s_result = new clsHttpConnect().GetUrlString(u, "MarcEdit 7.7", null).Result;
                // Line one of the reply is the newest version string; line two is expected to
                // carry an "Updated:" date used by the schedule filter.
                string[] s_arr = s_result.Split("\n".ToCharArray());

                string s_version = s_arr[0].Trim();
                string s_date = s_arr[1].Trim();

                // Schedule filtering runs only for automatic checks and only when line two begins
                // with "Updated:"; otherwise execution goes straight to the version comparison.
                if (!b_ManualUpdateCheck && s_date.StartsWith("Updated:"))
                {
                    s_date = s_date.Replace("Updated:", "").Trim();
                    string i_freq = "";
                    // notification_settings defaults to "0"; a value outside "0" to "11" matches
                    // no case and, like "0", applies no filter.
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings",
                        "notification_settings", "0", ref i_freq);
                    DateTime d_last = DateTime.Now;
                    switch (i_freq)
                    {
                        //Always
                        case "0":
                            // Returning nothing here lets an automatic check go on to the version
                            // comparison every time.
                            break;
                        //Select a day
                        case "1":
                        // Settings "1" to "7" pick a weekday that is compared with DayOfWeek,
                        // where Sunday is 0.
                        case "2":
                        case "3":
                        case "4":
                        case "5":
                        case "6":
                        case "7":
                            // The parsed date only gates the check here; if it does not parse, no
                            // filtering happens. Example: setting "3" on a Tuesday gives DayOfWeek
                            // 2, which equals 3 minus 1, so the check continues; on any other day
                            // it returns false quietly.
                            if (DateTime.TryParse(s_date, out d_last))
                                if ((int)DateTime.Now.DayOfWeek != Convert.ToInt32(i_freq) - 1)
                                {
                                    return false;
                                }
                            break;
                        //Every day
                        case "8":
                            // The server date acts as the anchor: if the update was posted five
                            // hours ago, now is earlier than that date plus one day, so the check
                            // returns false and no prompt appears.
                            if (DateTime.TryParse(s_date, out d_last))
                                if (DateTime.Now < d_last.AddDays(1))
                                {
                                    return false;
                                }
                            break;
                        //Every three days
                        case "9":
                            // Same rule as the daily case with a three-day window after the
                            // server-reported date.
                            if (DateTime.TryParse(s_date, out d_last))
                                if (DateTime.Now < d_last.AddDays(3))
                                {
                                    return false;
                                }
                            break;
                        //Every week
                        case "10":
                            // Same rule with a seven-day window.
                            if (DateTime.TryParse(s_date, out d_last))
                                if (DateTime.Now < d_last.AddDays(7))
                                {
                                    return false;
                                }
                            break;
                        //Every three weeks
                        case "11":
                            // Same rule with a twenty-one-day window.
                            if (DateTime.TryParse(s_date, out d_last))
                                if (DateTime.Now < d_last.AddDays(21))
                                {
                                    return false;
                                }
                            break;
                    }
                }

                // Assigned before the comparison, so any false return from here on hands the
                // server version back to the caller.
                current_version = s_version;

                if (s_arr.Length > 1)
                {
                    // Joins from index 1, so the notes drop the version line but keep the date
                    // line: a reply "7.7.1", "Updated: X", "Fixed A" becomes the notes header
                    // followed by "Updated: X" and "Fixed A".
                    s_result = "\n\n**Update Notes:\n" + string.Join("\n", s_arr, 1, (s_arr.Length - 1));
                }
                else
                {
                    s_result = "";
                }

                try
                {
                    s = MarcEdit.Properties.Settings.Default["Version"].ToString();

                    // Version parsing throws on malformed strings; that exception is caught by the
                    // inner handler, which logs and returns false.
                    var current = new Version(s);
                    var newv = new Version(s_version);

                    // Example: installed "7.7.0" and server "7.7.1" compare as less, so the update
                    // branch runs; equal or newer installed versions take the else branch that
                    // clears the delayed flag.
                    if (current < newv)
                    {

                        //Use the autoupdate_delayed 
                        string delayed = "0";
                        // autoupdate_delayed is "1" after a declined prompt; while it stays "1",
                        // automatic checks skip the dialog and only show pictUpdate.
                        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate_delayed", "0",
                            ref delayed);
                        if (delayed == "0")
                        {
                            // Windows builds use the frmUpdate dialog with an install-type label;
                            // other platforms use a plain Yes/No box that leads to the download
                            // page.
                            if (cglobal.IsWindows)
                            {
                                bool b_Admin = false;
                                if (cglobal.IsWindows)
                                {
                                    b_Admin = cglobal.mglobal.IsAdminInstall();
                                }

                                string s_mode = "Individual User Installation";
                                if (b_Admin) s_mode = "Administrator Installation";

                                var frm = new frmUpdate();
                                frm.txt_Results.Text = "A MarcEdit Update is available for your installed version: MarcEdit 7 " +
                                                       s_mode +
                                                       " \nWould you like to update now?  You will have to restart MarcEdit after the update has been applied." +
                                                       "\n\n" + s_result;

                                // OK starts the download and clears the delayed flag; Cancel or No
                                // sets the flag and shows pictUpdate; any other result falls
                                // through to the final false return.
                                DialogResult dr = frm.ShowDialog();
                                if (dr == DialogResult.OK)
                                {
                                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings",
                                        "autoupdate_delayed",
                                        "0");
                                    // DoUpdate's return value is ignored; this method reports true
                                    // whenever the user accepted, even if the download later falls
                                    // back to opening the browser.
                                    DoUpdate("", b_Admin);
                                    return true;
                                }

                                if (dr == DialogResult.Cancel || dr == DialogResult.No)
                                {
                                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings",
                                        "autoupdate_delayed",
                                        "1");
                                    // Goes through SetControlVisible so the picture box is changed
                                    // on its owning thread.
                                    SetControlVisible(this.pictUpdate, true);
                                    return true;
                                }
                            }
                            else
                            {
                                // Yes clears the delayed flag and opens the download page; No sets
                                // the flag and shows pictUpdate directly.
                                if (MessageBox.Show("A MarcEdit Update is Available.  \nWould you like to Update it now?",
                                        "MarcEdit Update", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    if (cglobal.IsWindows)
                                    {
                                        try
                                        {
                                            cglobal.mglobal.IsAdminInstall();
                                        }
                                        catch
                                        {
                                        }
                                    }

                                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings",
                                        "autoupdate_delayed",
                                        "0");
                                    mglobal.OpenURL("https://marcedit.example/downloads");
                                    return true;
                                }
                                else
                                {
                                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings",
                                        "autoupdate_delayed",
                                        "1");
                                    this.pictUpdate.Visible = true;
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            // Delayed state: no prompt, only the update indicator, and the method
                            // returns false below.
                            SetControlVisible(this.pictUpdate, true);
                        }
                    }
                    else
                    {
                        //It's currently up to date. Make sure the setting is toggled to zero
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate_delayed", "0");
                    }

                    // Reached when no prompt was answered: up to date, delayed, or a Windows
                    // dialog result other than OK, Cancel or No.
                    return false;
                }
                catch (Exception ex)
                {
                    // Errors from version parsing or settings access are logged only, so callers
                    // see false with current_version already set.
                    cglobal.mglobal.LogError(ex.ToString());
                    return false;
                }
            }
            catch (Exception ex)
            {
                cglobal.mglobal.LogError(ex.ToString());
                //I don't really care about the exceptions here
                return false;
            }
        }

        /// <summary>
        /// When called off the UI thread, Invoke re-enters this same method synchronously on the
        /// control's thread, where InvokeRequired is false and Visible is set.
        /// </summary>
        private void SetControlVisible(Control t, bool b)
        {
            // InvokeRequired is checked on the target control, but Invoke is called on this form;
            // both are expected to share the UI thread.
            if (t.InvokeRequired)
            {
                SetControlCallback d = new SetControlCallback(SetControlVisible);
                this.Invoke(d, new object[] { t, b });
            }
            else
            {
                t.Visible = b;
            }
        }


        private void ClearComboItem(Control t)
        {
            // InvokeRequired required compares the thread ID of the 
            // calling thread to the thread ID of the creating thread. 
            // If these threads are different, it returns true. 
            if (t.InvokeRequired)
            {
                // Same marshalling pattern as SetControlVisible; the control must be a ComboBox or
                // the cast throws InvalidCastException on the UI thread.
                ClearComboCallback d = new ClearComboCallback(ClearComboItem);
                this.Invoke(d, new object[] { t });
            }
            else
            {
                ((ComboBox)t).Items.Clear();
            }
        }

        private void SetComboItemIndex(Control t, int i)
        {
            // InvokeRequired required compares the thread ID of the 
            // calling thread to the thread ID of the creating thread. 
            // If these threads are different, it returns true. 
            if (t.InvokeRequired)
            {
                // The index must be valid for the current item list; SelectedIndex rejects values
                // outside -1 to Count-1 with ArgumentOutOfRangeException.
                SetComboIndexCallback d = new SetComboIndexCallback(SetComboItemIndex);
                this.Invoke(d, new object[] { t, i });
            }
            else
            {
                ((ComboBox)t).SelectedIndex = i;
            }
        }

        private void SetComboItem(Control t, string s)
        {
            // InvokeRequired required compares the thread ID of the 
            // calling thread to the thread ID of the creating thread. 
            // If these threads are different, it returns true. 
            if (t.InvokeRequired)
            {
                // Adds one item per call; duplicates are not checked, so calling twice with the
                // same text lists it twice.
                SetComboCallback d = new SetComboCallback(SetComboItem);
                this.Invoke(d, new object[] { t, s });
            }
            else
            {
                ((ComboBox)t).Items.Add(s);
            }
        }

        /// <summary>
        /// An empty URL means the default download location built from the chosen file name; a
        /// non-empty URL, as from the debug loader, is used as given. Returns true once the
        /// installer or browser has been launched, false if credentials are rejected or any step
        /// fails.
        /// </summary>
        private bool DoUpdate(string URL, bool IsAdmin)
        {
            //Get the new installation file.
            //Unzip it to the users temp directory 
            //process the file
            //etc.
            try
            {
                // Protocol settings are process-wide and applied before any request; failures to
                // set them are ignored.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.CheckCertificateRevocationList = false;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
            }
            catch
            {
            }


            // The admin ("mixed") installer is the default name; user installs and non-Windows
            // systems replace it below.
            string s_Filename = "MarcEdit_7_8_mixed.exe";

            // macOS never downloads in-process: it always opens the package URL, ignoring any URL
            // passed in.
            if (cglobal.IsMac)
            {
                s_Filename = "MarcEdit7.pkg";
                URL = "https://marcedit.example/software/marcedit75/" + s_Filename;
                mglobal.OpenURL(URL);
                return true;
            }

            // Install type only changes the file name on Windows; on other systems both branches
            // end with the zip name.
            if (IsAdmin)
            {
                bool bool_64 = cglobal.mglobal.is64bitInstall();

                if (!cglobal.IsWindows)
                {
                    s_Filename = "marcedit.bin.zip";
                }
            }
            else
            {
                s_Filename = "MarcEdit_7_8_User_Install.exe";
                bool bool_64 = cglobal.mglobal.is64bitInstall();

                if (!cglobal.IsWindows)
                {
                    s_Filename = "marcedit.bin.zip";
                }
            }

            // Example: a user install with no URL yields the base download path plus
            // "MarcEdit_7_8_User_Install.exe".
            if (URL.Trim().Length == 0)
            {
                URL = "https://marcedit.example/software/marcedit75/" + s_Filename;
            }

            // Non-Windows, non-Mac systems hand the download to the browser and stop here.
            if (!cglobal.IsWindows)
            {
                mglobal.OpenURL(URL);
                return true;
            }

            try
            {
                try
                {
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.CheckCertificateRevocationList = false;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
                }
                catch
                {
                }
                // A configured public proxy, when present, is applied before the request is sent.
                var request = (HttpWebRequest)WebRequest.Create(URL);
                if (cglobal.PublicProxy != null)
                    request.Proxy = cglobal.PublicProxy;

                //This should be set by the program
                request.UserAgent = "MarcEdit Client";
                // GetResponse throws on connection or HTTP errors, which the outer catch turns
                // into opening the URL in a browser.
                var resp = request.GetResponse();

                if (resp.Headers["Content-Length"] != null)
                {
                    string length = resp.Headers["Content-Length"].ToString();
                }

                // The file is written to the temp path under the installer's own name; any earlier
                // copy is deleted first, with failures ignored because FileMode.Create truncates
                // anyway.
                string s_Temp = cglobal.mglobal.GetTempPath() + s_Filename;

                try
                {
                    if (File.Exists(s_Temp))
                    {
                        File.Delete(s_Temp);
                    }
                }
                catch
                {
                }

                Stream stream = resp.GetResponseStream();
                var fs = new FileStream(s_Temp, FileMode.Create, FileAccess.Write);
                // Copies in 8192-byte chunks and updates a byte counter, since the status form's
                // progress bar stays hidden.
                var buffer = new byte[8192];
                int Length;
                var msg = new frmStatus();
                int startpos = 0;
                msg.lbCaption.Visible = true;
                msg.progressBar1.Visible = false;
                msg.Text = "Updating MarcEdit";
                // DoEvents lets the status window paint while the download runs on the UI thread.
                Application.DoEvents();
                msg.Show();
                do
                {
                    // The final Read returns 0, which writes nothing and ends the loop.
                    Length = stream.Read(buffer, 0, buffer.Length);
                    fs.Write(buffer, 0, Length);
                    startpos = startpos + Length;
                    msg.lbCaption.Text = "Downloading Update..." + startpos.ToString() + " bytes downloaded.";
                    Application.DoEvents();
                } while (Length > 0);

                //Do the backup here...
                try
                {
                    // Before the installer runs, the task data folder is zipped into the config
                    // folder as task_backup.zip; any failure in the backup is ignored so the
                    // update still proceeds.
                    if (Directory.Exists(cglobal.mglobal.TaskDataPath(false)))
                    {
                        FastZip fzip = new FastZip();
                        string zipfilepath = Path.Combine(cglobal.mglobal.ConfigDataPath(), "task_backup.zip");

                        if (File.Exists(zipfilepath))
                        {
                            try
                            {
                                File.Delete(zipfilepath);
                            }
                            catch
                            {
                            }
                        }

                        // The third argument makes the zip recursive, and a null filter includes
                        // every file.
                        fzip.CreateZip(zipfilepath, cglobal.mglobal.TaskDataPath(false), true, null);
                    }
                }
                catch
                {
                }

                // The file stream must be flushed and closed before the installer starts, or the
                // process would find the file still open for writing.
                fs.Flush();
                stream.Close();
                fs.Close();
                msg.Close();

                // Execute the Update...send the file to the kernel32; set optional command line 
                // variables if needed...

                string s_Domain = "";
                string s_UN = "";
                string s_PW = "";

                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "update_domain", "", ref s_Domain);
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "update_username", "", ref s_UN);
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "update_password", "", ref s_PW);

                // Only a non-blank stored password is decrypted, so an unset password stays an
                // empty string.
                if (s_PW.Trim().Length > 0)
                {
                    s_PW = cglobal.mglobal.Decrypt(s_PW, "ENCRYPTION_KEY_PLACEHOLDER");
                }

                // ProcessStartInfo takes the password as a SecureString; made read-only once all
                // characters are appended.
                var ss = new System.Security.SecureString();
                for (int i = 0; i < s_PW.Length; i++)
                {
                    ss.AppendChar(s_PW[i]);
                }
                ss.MakeReadOnly();

                // GetShortPathName writes the short form of the temp path into a buffer sized to
                // 255 characters, which becomes the executable path.
                StringBuilder shortPath = new StringBuilder(255);
                GetShortPathName(s_Temp, shortPath, shortPath.Capacity);
                var info = new ProcessStartInfo();

                // A domain is required to launch with stored credentials; a domain without a
                // username launches under the current user.
                if (s_Domain.Trim().Length > 0)
                {
                    info.Domain = s_Domain;
                    if (s_UN.Trim().Length > 0)
                    {
                        info.UserName = s_UN;
                        info.Password = ss;
                    }
                }
                else
                {
                    // A username without a domain shows a message and returns false, leaving the
                    // downloaded installer in temp.
                    if (s_UN.Trim().Length > 0)
                    {
                        if (s_Domain.Trim().Length == 0)
                        {
                            cglobal.mglobal.RaiseMessage(
                                "The automatic updating tool using the username and password must also be part of a domain as well.  If you have a Professional or Enterprise version of Windows, the computer name is also a domain name.  If you are on the Home version of Windows Vista+, you cannot belong to a domain and will need to enter the username and password manually.  To continue the install, please clear the username and password and then re-install.");
                            return false;
                        }

                        info.UserName = s_UN;
                        info.Password = ss;
                    }
                }

                info.FileName = shortPath.ToString();
                // Starting a process under another user's credentials requires UseShellExecute
                // false, so shell execution is used only when no username was set.
                info.UseShellExecute = string.IsNullOrEmpty(info.UserName);

                Process.Start(info);
                // This form closes right after the installer starts, and true is returned to the
                // caller.
                Close();
                return true;
            }
            catch (Exception e)
            {
                // Any failure in the download or launch falls back to opening the URL in the
                // browser; if even that throws, the user gets a message with the error text.
                try
                {
                    mglobal.OpenURL(URL);
                }
                catch
                {
                    MessageBox.Show(
                        "An error occurred.  You will need to download this file manually at: https://marcedit.example/downloads. \\nError:\\n" +
                        e.ToString());
                }
                return false;
            }
        }

        #region Menu Items and Their Methods

        private void mnuAddLang_Click(object sender, EventArgs e)
        {
            mglobal.OpenURL("https://github.com/sample-maintainer/marcedit_language_files");
        }

        private void mnuBlog_Click(object sender, EventArgs e)
        {
            mglobal.OpenURL("https://blog.vendor-home.example");
        }

        /// <summary>
        /// Shown modally with this form as owner.
        /// </summary>
        private void menuItem10_Click(object sender, EventArgs e)
        {
            var frmm = new frmBatchProcessRecords();
            frmm.ShowDialog(this);
        }

        private void mnuAddScriptWizard_Click(object sender, EventArgs e)
        {
            cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "script_wizard.exe");
        }


        /// <summary>
        /// Shares the script wizard launch with the menu item.
        /// </summary>
        private void lnkScriptMaker_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mnuAddScriptWizard_Click(sender, e);
        }

        private void lb_icon_Click(object sender, EventArgs e)
        {
            mglobal.OpenURL("https://marcedit.example/");
        }

        private void lnkOAIHarvest_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The OAI harvester lives on the editor, so an empty editor is opened and its handler
            // is called directly.
            meEditor frm = new meEditor(null);
            frm.Show();
            frm.mnuToolsOAI_Click(sender, new EventArgs());
        }

        private void mnuAddinPluginManager_Click(object sender, EventArgs e)
        {

            // Cancel leaves the plugin menu as it is; any other result rebuilds it from the
            // current plugin list.
            var DR = new frmPluginManager().ShowDialog();
            if (DR == DialogResult.Cancel)
                return;

            // Removes from the end down to index 2, keeping the first two entries of the
            // drop-down.
            for (int i = pluginsToolStripMenuItem.DropDownItems.Count - 1; i > 1; i--)
            {
                this.pluginsToolStripMenuItem.DropDownItems.RemoveAt(i);
            }

            if (mglobal.domains.Count > 0)
            {
                // Keys are copied into an array first so the loop indexes a fixed snapshot of the
                // plugin table.
                var str_Keys = new String[mglobal.domains.Count];
                mglobal.domains.Keys.CopyTo(str_Keys, 0);

                try
                {
                    for (int j = 0; j < str_Keys.Length; j++)
                    {
                        // Each entry becomes a menu item showing its name, tagged with obj_name
                        // and routed to item_Click. A failed cast or other error stops the loop
                        // and is reported, leaving items already added in place.
                        mglobal.plugin_funct PF_Temp =
                            (mglobal.plugin_funct)mglobal.domains[str_Keys[j]];
                        System.Windows.Forms.ToolStripMenuItem n = new ToolStripMenuItem();
                        n.Text = PF_Temp.name;
                        n.Tag = PF_Temp.obj_name;
                        n.Click += new EventHandler(item_Click);
                        this.pluginsToolStripMenuItem.DropDownItems.Add(n);
                    }
                }
                catch (Exception ex)
                {
                    cglobal.mglobal.RaiseError(ex);
                }
            }
        }


        /// <summary>
        /// Builds a text report of OS, bitness, target framework, installed framework, data path,
        /// version setting and install type, then a list of loaded and referenced assemblies, and
        /// shows it in a results window.
        /// </summary>
        private void systemInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string s_Result = "";
            s_Result = "Operating System: " + cglobal.mglobal.GetOSVersion() + "\n";
            s_Result += "System Type: ";

            // Pointer size gives the process bitness: 4 bytes is 32-bit, 8 is 64-bit; any other
            // size adds nothing and leaves the line unterminated.
            if (System.IntPtr.Size == 4) s_Result += "32-Bit\n";
            else if (System.IntPtr.Size == 8) s_Result += "64-Bit\n";

            s_Result += ".NET Framework Version Compiled Against (Targeted):\n" + AppContext.TargetFrameworkName +
                        "\n";
            s_Result += ".NET Framework Versions Installed: \n" + GetInstalledVersions() + "\n";

            s_Result += "UserDataPath: \n" + cglobal.mglobal.UserDataPath() + "\n";
            s_Result += "AutoUpdate Versioning: " + MarcEdit.Properties.Settings.Default["Version"].ToString() + "\n";
            // IsAdminInstall false is labelled "User", true "Consolidated".
            if (!cglobal.mglobal.IsAdminInstall())
                s_Result += "Install Type: User";
            else
                s_Result += "Install Type: Consolidated";

            string s_Asm = "Loaded Assemblies:\n\n";

            // Lists every assembly currently loaded in the app domain, followed by those the
            // executing assembly references.
            var assembliesLoaded = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var assembly in assembliesLoaded)
            {
                s_Asm = s_Asm + assembly.FullName + "\n\n";
            }

            s_Asm += "\n*******************************************\nReferenced Assemblies: \n\n";

            Assembly rootAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            AssemblyName[] names = rootAssembly.GetReferencedAssemblies();
            foreach (AssemblyName assemblyName in names)
            {
                s_Asm = s_Asm + assemblyName.FullName + "\n\n";
            }

            s_Asm += "\n";


            frmResults r = new frmResults();
            r.Show();
            r.LoadString(s_Result + "\n" + s_Asm);
            Application.DoEvents();
        }

        /// <summary>
        /// Returns a single description, not a list: the first qualifying registry subkey decides
        /// the result. Non-Windows systems get a fixed string without touching the registry.
        /// </summary>
        private string GetInstalledVersions()
        {
            if (!cglobal.IsWindows)
            {
                return "Mono version Installed";
            }

            // Reads the 32-bit registry view so the same framework setup keys are found from
            // either process bitness.
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32)
                       .OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
            {
                foreach (string versionKeyName in baseKey.GetSubKeyNames())
                {
                    // A "v4" key hands off to the release-number lookup and returns at once.
                    if (versionKeyName == "v4")
                    {
                        return Get45PlusFromRegistry();
                    }
                    // Other keys beginning with "v" are examined; a key with no Install value
                    // returns its name and version immediately.
                    if (versionKeyName.StartsWith("v"))
                    {
                        RegistryKey versionKey = baseKey.OpenSubKey(versionKeyName);
                        string version = (string)versionKey.GetValue("Version", "");
                        string s_SP = versionKey.GetValue("SP", "").ToString();
                        string Install = versionKey.GetValue("Install", "").ToString();
                        // With Install present, a service pack is reported only when SP is
                        // non-empty and Install is "1"; otherwise the code falls through to the
                        // child-key search.
                        if (String.IsNullOrEmpty(Install)) //No install info; it must be in a child subkey
                            return versionKeyName + " " + version;
                        else
                        {
                            if (!String.IsNullOrEmpty(s_SP) && Install == "1")
                            {
                                return versionKeyName + " " + version + "SP" + s_SP;
                            }
                        }

                        // Child subkeys are searched only when the parent key has no Version
                        // value; if it has one, the loop moves on to the next top-level key.
                        if (String.IsNullOrEmpty(version))
                        {
                            // The first child with no Install value, or with Install "1", returns;
                            // a child whose Version is empty keeps the SP value read from its
                            // parent.
                            foreach (string subKeyName in versionKey.GetSubKeyNames())
                            {
                                RegistryKey subKey = versionKey.OpenSubKey(subKeyName);
                                version = (string)subKey.GetValue("Version", "");
                                if (!String.IsNullOrEmpty(version))
                                    s_SP = subKey.GetValue("SP", "").ToString();
                                Install = subKey.GetValue("Install", "").ToString();
                                if (String.IsNullOrEmpty(Install)) //No install info; it must be later.
                                    return versionKeyName + " " + version;
                                else
                                {
                                    if (!String.IsNullOrEmpty(s_SP) && Install == "1")
                                    {
                                        return subKeyName + " " + version + " SP " + s_SP;
                                    }
                                    else if (Install == "1")
                                    {
                                        return subKeyName + " " + version;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Reached when no subkey produced a result.
            return "Unable to determine installed versions";
        }

        /// <summary>
        /// Reads the Release value under the v4 Full key; a missing key or value returns an empty
        /// string.
        /// </summary>
        private string Get45PlusFromRegistry()
        {
            using (RegistryKey ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32)
                       .OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\"))
            {
                // Release is cast to int, the type this value is stored as in the registry.
                if (ndpKey != null && ndpKey.GetValue("Release") != null)
                    return ".NET Framework Version: " + CheckFor45PlusVersion((int)ndpKey.GetValue("Release"));
                else
                    return "";
            }

            // Checks thresholds from highest to lowest so the first match is the newest version
            // the release number reaches.
            string CheckFor45PlusVersion(int releaseKey)
            {
                // Example: release 461814 fails the first test, passes the 461808 test and returns
                // "4.7.2".
                if (releaseKey >= 528040)
                    return "4.8 or later";
                if (releaseKey >= 461808)
                    return "4.7.2";
                if (releaseKey >= 461308)
                    return "4.7.1";
                if (releaseKey >= 460798)
                    return "4.7";
                if (releaseKey >= 394802)
                    return "4.6.2";
                if (releaseKey >= 394254)
                    return "4.6.1";
                if (releaseKey >= 393295)
                    return "4.6";
                if (releaseKey >= 379893)
                    return "4.5.2";
                if (releaseKey >= 378675)
                    return "4.5.1";
                if (releaseKey >= 378389)
                    return "4.5";

                return "No 4.5 or later version detected";
            }
        }

        /// <summary>
        /// Tests connectivity, clears the delayed flag so a previously declined update is offered
        /// again, then runs readUpdate with the schedule filter bypassed.
        /// </summary>
        private void updateMarcEditToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Implement a connection check here
            //Can't use try....catch with a continue from here
            try
            {
                string s = MarcEdit.Properties.Settings.Default["Version"].ToString();
                string u =
                    "https://marcedit.example/software/update75.php?version=" +
                    s;

                clsHttpConnect c = new clsHttpConnect();
                // The probe fetches a fixed page rather than the update URL built above; any
                // exception is taken to mean no connection.
                string s_result = c.GetUrlString("https://vendor-home.example", "MarcEdit 7.7", null).Result;
            }
            catch
            {
                MessageBox.Show("A connection doesn't appear to be present.", "MarcEdit Update", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate_delayed", "0");
            string str = "";
            // Setting and clearing the flag around the call limits the bypass to this one check.
            b_ManualUpdateCheck = true;
            bool b_Result = readUpdate(false, out str);
            b_ManualUpdateCheck = false;
            // A true result means readUpdate already showed and handled its own prompt, so nothing
            // more is shown here.
            if (b_Result == false)
            {
                // An empty version means readUpdate failed before parsing the reply.
                if (str.Length == 0)
                {
                    MessageBox.Show("Unable to check for updates at this time.", "MarcEdit Update",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Any other false result is reported as up to date, with the server version and
                // the admin-install flag.
                MessageBox.Show(
                    "MarcEdit is currently up to date.\nBuild Version: " + str + "\nInstall Type: Is Adminstrator: " +
                    cglobal.mglobal.IsAdminInstall(), "MarcEdit Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void applicationDataPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mglobal.OpenFileOrFolder(cglobal.mglobal.UserDataPath());
        }

        private void xSLTDataPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mglobal.OpenFileOrFolder(cglobal.mglobal.XSLTPath());
        }

        private void languageDataPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mglobal.OpenFileOrFolder(cglobal.mglobal.LangPath6(""));
        }

        /// <summary>
        /// Launches the external batch tool from the application folder.
        /// </summary>
        private void lb_z3950_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "mebatch.exe");
        }

        /// <summary>
        /// Both this link and the picture box open the tools window in breaker mode.
        /// </summary>
        private void lnkMarcToolsStart_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenTools(opt_type.breaker);
        }

        private void picmarctools_Click(object sender, EventArgs e)
        {
            OpenTools(opt_type.breaker);
        }

        private void picHelp_Click(object sender, EventArgs e)
        {
            mnuHelpContents_Click(sender, new EventArgs());
        }

        private void picEditor_Click(object sender, EventArgs e)
        {
            meEditor editor = new meEditor(null);
            editor.Show();
        }

        private void mnutoolsmerge_Click(object sender, EventArgs e)
        {
            var frm = new frmUtilities();
            frm.SetPanelVisible(frm.PMerge1);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Lets a user give any download URL to DoUpdate with the current install type; blank input
        /// does nothing.
        /// </summary>
        private void mnuHelpDebugLoader_Click(object sender, EventArgs e)
        {
            string s = "";
            InputBox.ShowInputBox("Enter the URL to download", "Debug download", out s);
            bool b_Admin = cglobal.mglobal.IsAdminInstall();
            if (s.Trim().Length > 0)
                DoUpdate(s, b_Admin);
        }



        /// <summary>
        /// Requires one-time consent to the classification service's terms, stored as the
        /// oclc_classify setting.
        /// </summary>
        private void mnuGenerateCallnumber_Click(object sender, EventArgs e)
        {
            //Check to see if the user has approved the OCLC webservice 
            //If not, have the user approve
            string s = "";
            // "0" means no consent recorded yet, so the agreement dialog is shown.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "oclc_classify", "0", ref s);
            if (s == "0")
            {
                oclc_agree dlg = new oclc_agree();
                dlg.lb_text.Text =
                    "This service makes use of OCLC's Classify webservice to provide call number suggestions for individual records.  In order to utilize these services, you must agree to follow and abide by the terms and conditions set forth by OCLC regarding the use and fidelity of these services.";
                dlg.lnk_Terms.Text = "View the Terms of use";
                dlg.lnk_Terms.Click += new EventHandler(lnk_Terms_Click);
                var dr = dlg.ShowDialog();

                // No or Cancel aborts with a message; Yes records consent; any other dialog result
                // opens the classifier without saving consent, so the dialog appears again next
                // time.
                if (dr == System.Windows.Forms.DialogResult.No || dr == System.Windows.Forms.DialogResult.Cancel)
                {
                    System.Windows.Forms.MessageBox.Show(
                        "You will be unable to run this function until you have agreed to the OCLC Terms and Conditions.");
                    return;
                }
                else if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "oclc_classify", "1");
                }
            }

            frmClassify frm = new frmClassify();
            frm.ShowDialog();
        }

        private void lnk_Terms_Click(object sender, EventArgs e)
        {
            mglobal.OpenURL("http://oclc.org/developer/services/classify");
        }

        /// <summary>
        /// The start panel is brought to the front before showing so the dedup window opens on its
        /// first step.
        /// </summary>
        private void mnuToolsDedup_Click(object sender, EventArgs e)
        {
            var frm = new frmDedup();
            frm.PStart.BringToFront();
            frm.Show();
        }

        /// <summary>
        /// The SQL explorer runs only on Windows; other systems get an error message.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (cglobal.IsWindows)
            {
                marc_sql_explorer.submain sql = new marc_sql_explorer.submain();
                sql.Main();
            }
            else
                cglobal.mglobal.RaiseError("This function isn't available in Linxu");
        }

        /// <summary>
        /// Same as the OAI link: opens an empty editor and calls its OAI handler directly.
        /// </summary>
        private void harvestOAIRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            meEditor editor = new meEditor(null);
            editor.Show();
            editor.mnuToolsOAI_Click(sender, new EventArgs());
        }
        #endregion

    }
}
