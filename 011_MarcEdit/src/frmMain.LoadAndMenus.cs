/*
 * Starts the main launcher window and routes its menus, links and hotkeys to the program's tool
 * windows. On load, frmMain_Load applies the caption, the platform-specific panels,
 * settings-driven menu states, plug-in menu entries and the saved window size and position. It
 * then calls RunThreads, which starts independent background tasks for backups, log cleanup, font
 * checks, network task restore, the linked data profile, the recent-tools list and help search.
 * Most menu and link handlers open a dialog or call OpenTools, which hides this form and shows
 * frmTools in a mode picked from opt_type. On close, frmMain_Closed writes the window metrics and
 * highlight state back to the same XML settings file read at load, compares against
 * original_groupbox_height recorded during load, and exits the application.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Security.Cryptography;
using System.Drawing.Imaging;
using Process = System.Diagnostics.Process;
namespace MarcEdit
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /* PRIVATE: Methods */
        private void RunThreads()
        {
            // Sets the highlight panel state, then starts seven fire-and-forget tasks. None of
            // them is awaited, so they run in no fixed order relative to each other or to the rest
            // of frmMain_Load. On non-Windows systems the highlight is turned off first, but the
            // setting read next decides the final state on every platform.
            if (cglobal.IsWindows)
            {
                if (mglobal.domains.Count > 0)
                {
                }
            }
            else
            {
                SetHightlight(false);
            }

            string enable_highlighting = "0";
            // The default of "1" means a missing setting leaves the highlight shown; only an
            // explicit "0" hides it. frmMain_Closed writes this key back when the form closes.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "frmMain_highlight_open", "1", ref enable_highlighting);
            if (enable_highlighting == "0")
            {
                SetHightlight(false);
            }
            else
            {
                SetHightlight(true);
            }

            /* Auto Backup */
            Task.Run(() =>
            {
                string bUpdateCheck = "";
                // A backup is made only when autobackup_settings is "1" (also the default) and
                // GetLastBackup reports that no backup exists. Any failure while creating it is
                // ignored so startup continues.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autobackup_settings", "1", ref bUpdateCheck);

                if (bUpdateCheck == "1")
                {
                    var (lastbackup, Has_Backup) = cglobal.mglobal.GetLastBackup();
                    if (Has_Backup == false)
                    {
                        try { cglobal.mglobal.CreateAutoBackup(); }
                        catch (Exception) { }
                    }
                }
            });

            /* Clean Logs */
            Task.Run(() =>
            {
                CleanLogs();
                CleanRecoveryFiles();

                // Old logs and recovery files are cleaned first, then the total log size is
                // checked. The limit is 5 × 1024³ = 5,368,709,120 bytes, and the long casts keep
                // that product from overflowing int, whose maximum is 2,147,483,647. The user is
                // asked before CleanLogs(true) clears the logs.
                if (cglobal.mglobal.LogSize() > (long)5 * (long)1024 * (long)1024 * (long)1024)
                {
                    var rs = MessageBox.Show("Log file size is over 5 GBs.  Would you like to clear the logs?", "Log File Sizes", MessageBoxButtons.YesNo);
                    if (rs == DialogResult.Yes)
                    {
                        cglobal.mglobal.CleanLogs(true);
                    }
                }
            });

            /* Set Unicode Helper */
            Task.Run(() =>
            {
                try
                {
                    // The Unicode helper button is shown only when no suitable font source is
                    // found anywhere: one of three family names (compared in lowercase) in
                    // cglobal.pfc, an existing private fonts folder, a "fonts" folder under the
                    // shadow config path when the private folder is missing, or the same three
                    // names among the system's installed fonts.
                    bool IsAvailable = false;
                    if (cglobal.pfc.Families.Length > 0)
                    {
                        foreach (var f in cglobal.pfc.Families)
                        {
                            if (f.Name.ToLower() == "arial unicode ms") IsAvailable = true;
                            if (f.Name.ToLower() == "noto sans") IsAvailable = true;
                            if (f.Name.ToLower() == "noto serif") IsAvailable = true;
                        }
                    }

                    if (IsAvailable == false)
                    {
                        if (!Directory.Exists(cglobal.mglobal.PrivateFontsPath()))
                        {
                            if (Directory.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "fonts")) IsAvailable = true;
                        }
                        else
                        {
                            if (Directory.Exists(cglobal.mglobal.PrivateFontsPath())) IsAvailable = true;
                        }
                    }

                    var Families = new System.Drawing.Text.InstalledFontCollection().Families;
                    for (int i = 0; i < Families.Length; i++)
                    {
                        if (Families[i].Name.Trim().Length > 0)
                        {
                            if (Families[i].Name.ToLower() == "arial unicode ms") IsAvailable = true;
                            if (Families[i].Name.ToLower() == "noto sans") IsAvailable = true;
                            if (Families[i].Name.ToLower() == "noto serif") IsAvailable = true;
                        }
                    }

                    // EnableButton marshals the change to the UI thread, because this code runs on
                    // a pool thread.
                    if (IsAvailable == false)
                        EnableButton(cmdUnicodeHelp, true);
                }
                catch { }
            });

            Task.Run(() =>
            {
                /* This function will restore backups of the task files to local files */ 
                var task_datapath = cglobal.mglobal.TaskDataPath(false);
                // Network task restore applies only when the program runs from a local drive while
                // the task data path is on a network drive. In that case the restore menu item is
                // enabled and UpdateNetworkTasks runs.
                if (cglobal.mglobal.IsNetworkDrive(Application.ExecutablePath) == false && cglobal.mglobal.IsNetworkDrive(task_datapath) == true)
                {
                    restoreFromBackupToolStripMenuItem.Enabled = true;
                    cglobal.mglobal.UpdateNetworkTasks();
                }
            });

            /* check the linked data profile */

            Task.Run(() =>
            {
                FileInfo src = new FileInfo(cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml");
                FileInfo dst = new FileInfo(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml");

                try
                {

                    // Keeps the configured linked_data_profile.xml in step with its shadow copy.
                    // The shadow file is copied in when the configured file is missing. Any I/O
                    // error is swallowed, for example the exception thrown when reading the length
                    // of a shadow file that does not exist.
                    if (!File.Exists(cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml"))
                    {
                        if (File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml"))
                        {
                            File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml", cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", true);
                        }
                    }
                    else
                    {
                        // The configured file is overwritten only when the two sizes differ and
                        // the configured file was last written before the shadow file.
                        if (src.Length != dst.Length && src.LastWriteTime < dst.LastWriteTime)
                        {
                            File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "linked_data_profile.xml", cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", true);
                            Application.DoEvents();
                        }
                    }
                }
                catch { }
            });

            /* populate most recently used items */
            Task.Run(() =>
            {
                // Each key is added to program_key_list in the same order as its display text is
                // added to cmbLastToolUsed, so a combo index maps to the matching key. The combo
                // is hidden when there are no recent programs.
                last_run_programs = cglobal.mglobal.GetRecentPrograms();

                ClearComboItem(cmbLastToolUsed);

                if (last_run_programs.Count > 0)
                {
                    SetControlVisible(cmbLastToolUsed, true);

                    foreach (var v in last_run_programs.Keys)
                    {
                        program_key_list.Add(v);
                        SetComboItem(cmbLastToolUsed, last_run_programs[v]);
                    }
                }
                else
                {
                    SetControlVisible(cmbLastToolUsed, false);
                }

                SetComboItemIndex(cmbLastToolUsed, 0);
            });

            //Put this on its own thread
            /* Initialize Help
             * this cluster of help love is getting out of hand. 
             */
            Task.Run(() =>
            {
                // Help search setup gets the menu strip and both context-help fields by reference
                // and runs on its own pool thread.
                cglobal.mglobal.Help_Initialize_Search(ref menuStrip1, ref pContext_Hash, ref pContextHelp_Collection);
            });
        }
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // A noautoupdate.txt file in the application folder disables the update menu item.
                // Errors while checking for the file are ignored.
                if (File.Exists(cglobal.mglobal.AppPath() + "noautoupdate.txt"))
                {
                    updateMarcEditToolStripMenuItem.Enabled = false;
                }
            }
            catch { }

            // The designer caption carries a {version} placeholder, which is replaced with the
            // version from the application settings.
            Text = Text.Replace("{version}", MarcEdit.Properties.Settings.Default.Version.ToString());

            ToolTip _MyToolTip = new ToolTip();

            // Windows and macOS get the start buttons. Other platforms bring linux_panel to the
            // front instead, and DoEvents lets it paint before loading continues.
            if (cglobal.IsWindows || cglobal.IsMac)
            {
                linux_panel.Visible = false;
                SetStartButtons();
                tableLayoutPanel1.Invalidate(true); 
            }
            else
            {
                linux_panel.BringToFront();
                linux_panel.Visible = true;
                linux_panel.Invalidate(true);
                Application.DoEvents();
            }

            string x86 = "0";

            try
            {
                // Walks the current call stack and collects the assembly of each frame's declaring
                // type. It keeps the distinct ones in first-seen order and takes the last, which
                // is the one first met farthest out from this method. If that assembly's full name
                // contains "runasx86", " *32" is appended to the caption. Any exception while
                // walking the frames is ignored.
                string assemblyName = new StackTrace()
               .GetFrames()
               .Select(f => f.GetMethod().ReflectedType.Assembly)
               .Distinct()
               .Last().FullName.ToLower();

                if (assemblyName.IndexOf("runasx86") > -1)
                {
                    Text = Text + " *32";
                }
            }
            catch { }

            // The variable x86 is reused here for the oclcapi IsValidate value from the
            // integration config. toolStripMenuItem6 is enabled only when that value is not "0",
            // and "0" is also the default.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "oclcapi", "IsValidate", "0", ref x86);
            if (x86 == "0")
            {
                toolStripMenuItem6.Enabled = false;
            }
            else
            {
                toolStripMenuItem6.Enabled = true;
            }

            // When cglobal.AllowZ3950 is false, the Z39.50 menu entry and its start-page link and
            // picture are all hidden.
            if (!cglobal.AllowZ3950)
            {
                mnuAddinZ39_50.Visible = false;
                lnkUserDefined4.Visible = false;
                pictUserDefined4.Visible = false;
            }

            string debug = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "debug", "", ref debug);
            // Only the strings "true" or "1" reveal the debug loader menu. A missing setting
            // yields "" and keeps the menu hidden.
            if (debug == "true" || debug == "1")
            {
                mnuHelpDebugLoader.Visible = true;
            }

            /* Set System Metrics */
            this.SetBounds(Screen.GetBounds(this).Width / 2 - this.Width / 2,
                            Screen.GetBounds(this).Height / 2 - this.Height / 2,
                            this.Width, this.Height, BoundsSpecified.Location);


            //---------------
            //  Plug-ins
            //---------------
            if (mglobal.domains.Count > 0)
            {
                // Keys are copied to an array before iterating. Each plug-in becomes a menu item
                // whose Tag holds plugin.obj_name, and item_Click later looks that Tag up in
                // mglobal.domains. An exception stops the remaining items from being added and is
                // reported through RaiseError.
                string[] keysarr = new string[mglobal.domains.Count];
                mglobal.domains.Keys.CopyTo(keysarr, 0);

                try
                {
                    foreach (string key in keysarr)
                    {
                        mglobal.plugin_funct plugin = (mglobal.plugin_funct)mglobal.domains[key];
                        ToolStripMenuItem mnuItem = new ToolStripMenuItem();
                        mnuItem.Text = plugin.name;
                        mnuItem.Tag = plugin.obj_name;
                        mnuItem.Click += new EventHandler(this.item_Click);
                        this.pluginsToolStripMenuItem.DropDownItems.Add(mnuItem);
                    }
                }
                catch (Exception ex)
                {
                    cglobal.mglobal.RaiseError(ex);
                }
            }

            cglobal.mglobal.SizeLabels(this, false);


            //TASKS
            /*  If there's a problem getting current, 
             *  I will default to small window*/
            string _height = "", _width = "", x = "", y = "";
            // Missing metrics default to "-1", which means no saved size, so the form keeps the
            // centered designer size set just above.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"startwindowmetrics", "toolheight", "-1",ref _height);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "startwindowmetrics", "toolwidth", "-1",ref _width);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"startwindowmetrics", "x", "-1",ref x);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"startwindowmetrics", "y", "-1",ref y);

            //Quick check to see that the values are reasonable. 
            //Essentially, this is a quick check to ensure the 
            //user hasn't switched back to tiny-mode  
            try
            {
                int h;
                h = Convert.ToInt32(_height);
                // A saved height below three caption heights is treated as unusable. For a caption
                // height of 23 the floor is 69, so a stored height of 50 resets both height and
                // width to "-1". A non-numeric height does the same through the catch.
                if (h < (SystemInformation.CaptionHeight * 3)) //I give it some head room, since the new tool panels have been taking up more space
                {
                    _height = "-1";
                    _width = "-1";
                }
            }
            catch
            {
                _height = "-1";
                _width = "-1";
            }


            if (_height != "-1" && _width != "-1")
            {
                try
                {
                    this.Width = Convert.ToInt32(_width);
                    this.Height = Convert.ToInt32(_height);
                    // The saved size is applied first, then OnScreen checks whether the saved
                    // position with that size lies on a screen. If it does not, the form falls
                    // back to CenterScreen; otherwise x and y are applied when they are not
                    // negative. A non-numeric x or y throws, and the catch leaves the new size
                    // applied with the position unchanged.
                    if (cglobal.mglobal.OnScreen(int.Parse(x),int.Parse(y),this.Width, this.Height) == false)
                        this.StartPosition = FormStartPosition.CenterScreen;
                    else
                    {
                        //Good -- so far
                        if (Convert.ToInt32(x) > -1)
                            this.Left = Convert.ToInt32(x);
                        
                        if (Convert.ToInt32(y) > -1)
                            this.Top = Convert.ToInt32(y);
                    }
                }
                catch { }
            }

            // The group box height is recorded before the background tasks start. frmMain_Closed
            // compares the height at close with this value to store whether the highlight was
            // open.
            original_groupbox_height = groupBox1.Height;
            RunThreads();
            lnkMarcToolsStart.Select();
            this.Show();
        }

        private void SetJumpList()
        {
            try
            {
                // All user tasks are cleared first. So when enable_taskbar_jumplist is "0",
                // Refresh publishes an empty task list and the method stops. Otherwise four links
                // start this executable with /guiexe 0, 1, 3 and 4, and only the validator link
                // sets an icon. Any failure is logged rather than raised.
                Microsoft.WindowsAPICodePack.Taskbar.JumpList jumpList = Microsoft.WindowsAPICodePack.Taskbar.JumpList.CreateJumpList();
                jumpList.ClearAllUserTasks();

                string allow_taskbar_list = "1";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "enable_taskbar_jumplist", "1", ref allow_taskbar_list);
                if (allow_taskbar_list == "0")
                {
                    jumpList.Refresh();
                    return;
                }

                Microsoft.WindowsAPICodePack.Taskbar.JumpListLink jle = new Microsoft.WindowsAPICodePack.Taskbar.JumpListLink(Application.ExecutablePath, "MARC Tools");
                jle.Arguments = "/guiexe 0";

                Microsoft.WindowsAPICodePack.Taskbar.JumpListLink jl = new Microsoft.WindowsAPICodePack.Taskbar.JumpListLink(Application.ExecutablePath, "MarcEditor");
                jl.Arguments = "/guiexe 1";

                Microsoft.WindowsAPICodePack.Taskbar.JumpListLink jlt = new Microsoft.WindowsAPICodePack.Taskbar.JumpListLink(Application.ExecutablePath, "Delimited Text Translator");
                jlt.Arguments = "/guiexe 3";

                Microsoft.WindowsAPICodePack.Taskbar.JumpListLink jlv = new Microsoft.WindowsAPICodePack.Taskbar.JumpListLink(Application.ExecutablePath, "MARCValidator");
                jlv.IconReference = new Microsoft.WindowsAPICodePack.Shell.IconReference(cglobal.mglobal.IconPath() + "validator-new.ico", 0);
                jlv.Arguments = "/guiexe 4";

                jumpList.AddUserTasks(new Microsoft.WindowsAPICodePack.Taskbar.JumpListTask[] { jle, jl, jlt, jlv });
                jumpList.Refresh();
            }
            catch (Exception err)
            {
                cglobal.mglobal.LogError("Jump List has failed to build.  Error message: \n" + err.ToString());
            }
        }

        #region <Events>
        string GetShortcutTargetFile(string shortcutFilename)
        {
            // Resolves a shortcut's target through the Shell32 COM namespace: it opens the folder,
            // parses the file name as an item and returns the link's Path. An empty string means
            // the item was not found in that folder.
            string pathOnly = Path.GetDirectoryName(shortcutFilename);
            string filenameOnly = Path.GetFileName(shortcutFilename);

            Shell32.Shell shell = new Shell32.Shell();
            Shell32.Folder folder = shell.NameSpace(pathOnly);
            Shell32.FolderItem folderItem = folder.ParseName(filenameOnly);
            if (folderItem != null)
            {
                Shell32.ShellLinkObject link = (Shell32.ShellLinkObject)folderItem.GetLink;
                return link.Path;
            }

            return string.Empty; // Not found
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //global function for handling hotkeys
            switch (keyData)
            {
                // Ctrl+1 opens the tools and Ctrl+2 the editor. Ctrl+3 through Ctrl+9 and
                // Ctrl+Shift+1 all go to UserDefinedPictureBox_Click with this form as sender, and
                // Ctrl+Shift+2 goes to the research box. Returning true marks the key handled; any
                // other key goes to the base class.
                case Keys.Control | Keys.D1:
                    this.pictTools_Click(this, new EventArgs());
                    return true;
                case Keys.Control | Keys.D2:
                    this.pictEditor_Click(this, new EventArgs());
                    return true;
                case Keys.Control | Keys.D3:
                case Keys.Control | Keys.D4:
                case Keys.Control | Keys.D5:
                case Keys.Control | Keys.D6:
                case Keys.Control | Keys.D7:
                case Keys.Control | Keys.D8:
                case Keys.Control | Keys.D9:
                case Keys.Control | Keys.Shift | Keys.D1:
                    this.UserDefinedPictureBox_Click(this, new EventArgs());
                    return true;
                case Keys.Control | Keys.Shift | Keys.D2:
                    this.cmdResearchBox_Click(this, new EventArgs());
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        private void item_Click(object sender, System.EventArgs e)
        {
            System.Reflection.Assembly oAssembly = null;

            try
            {
                // The clicked item's Tag, set when the plug-in menu items were built at load, is
                // the key into mglobal.domains. A failed lookup or cast shows a message, and the
                // plug-in is not run.
                ToolStripMenuItem oMenu = (ToolStripMenuItem)sender;
                oAssembly = ((mglobal.plugin_funct)mglobal.domains[oMenu.Tag]).assembly;
            }
            catch (Exception de)
            {
                cglobal.mglobal.RaiseMessage("Unable to load the plug-in.  Error message to follow:\n" + de.Message);
                return;
            }

            cglobal.mglobal.RunPlugin(oAssembly);
        }

        #region <User Defined Imports>
        private void EnableButton(PictureBox t, bool b)
        {
            // This method is called from background tasks, so the call is sent through Invoke to
            // the UI thread. There the same method runs again and takes the else branch. Both
            // Enabled and Visible follow b.
            if (t.InvokeRequired == true)
            {
                VisiblePictureCallback d = new VisiblePictureCallback(EnableButton);
                this.Invoke(d, new object[] { t, b });
            }
            else
            {
                t.Enabled = b;
                t.Visible = b;
            }
        }

        #endregion

        #region <Tools Menu>

        private void mnuToolsGateway_Click(object sender, EventArgs e)
        {
            TCPExport oExport = new TCPExport();
            oExport.Owner = this;
            oExport.ShowDialog();
        }

        private void mnuToolsTabbed_Click(object sender, System.EventArgs e)
        {
            frmExportTabDelimited oExportTabDel = new frmExportTabDelimited();
            oExportTabDel.SetPanelVisible(oExportTabDel.PTabbed);
            oExportTabDel.ShowDialog(this);
        }

        private void mnuToolsJoin_Click(object sender, System.EventArgs e)
        {
            frmMARCJoin oMarcJoin = new frmMARCJoin();
            oMarcJoin.ShowDialog(this);
        }

        private void mnuToolsSplit_Click(object sender, System.EventArgs e)
        {
            frmMARCSplit oMarcSplit = new frmMARCSplit();
            oMarcSplit.ShowDialog(this);
        }

        private void mnuToolsDelete_Click(object sender, System.EventArgs e)
        {
            // Delete and extract share frmSelectMARCRecords. Delete uses the bool constructor with
            // bool_Delete true, while extract below uses the parameterless constructor with
            // bool_Delete false and a different caption.
            frmSelectMARCRecords oDeleteRecords = new frmSelectMARCRecords(true);
            oDeleteRecords.bool_Delete = true;
            oDeleteRecords.Text = "Delete Selected MARC Records";
            oDeleteRecords.ShowDialog(this);
        }

        private void mnuToolsExtract_Click(object sender, System.EventArgs e)
        {
            frmSelectMARCRecords oMarcExtract = new frmSelectMARCRecords();
            oMarcExtract.bool_Delete = false;
            oMarcExtract.Text = "Modify Selected MARC Records";
            oMarcExtract.ShowDialog(this);
        }

        private void lnkpTools_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The parameterless OpenTools opens breaker mode (pSetFunction 1), not the general
            // tools mode.
            OpenTools();
        }

        #endregion

        #region <File Menu>

        private void mnuFileExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void startBreaker_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenTools(opt_type.breaker);
        }

        private void startMaker_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenTools(opt_type.maker);
        }

        private void lnkpBreaker_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenTools(opt_type.breaker);
        }

        private void OpenTools(opt_type myR)
        {
            // The main form is hidden and frmTools is shown non-modally. Only four opt_type values
            // map to distinct modes: tools 0, breaker 1, maker 2 and mergeconvert 3. Every other
            // value, including xmarc and mxml, falls to 0. Layout is suspended while pSetFunction
            // is set and resumed before showing.
            this.Hide();
            frmTools topenwindow = new frmTools();
            topenwindow.SuspendLayout();
            switch (myR)
            {
                case opt_type.tools:
                    topenwindow.pSetFunction = 0;
                    break;
                case opt_type.breaker:
                    topenwindow.pSetFunction = 1;
                    break;
                case opt_type.maker:
                    topenwindow.pSetFunction = 2;
                    break;
                case opt_type.mergeconvert:
                    topenwindow.pSetFunction = 3;
                    break;
                default:
                    topenwindow.pSetFunction = 0;
                    break;
            }
            topenwindow.ResumeLayout(true);
            topenwindow.Show();
        }

        private void mnuAddinURL_Click(object sender, EventArgs e)
        {
            Spawn_Window();
        }

        #endregion

        #region <Help Menu>
        private void startHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mnuHelpContents_Click(sender, new EventArgs());
        }

        private void mnuHelpContents_Click(object sender, System.EventArgs e)
        {
            cglobal.mglobal.OpenHelp("");
        }

        private void mnuaddincdsisis_Click(object sender, System.EventArgs e)
        {
            frmSpecial_Formats osis = new frmSpecial_Formats();
            osis.Show();
        }

        private void lnkHIndex_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mnuHelpContents_Click(sender, new EventArgs());
        }

        private void lnkHTutorial_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Converts the tab-delimited tutorial list into custom_tut.xml, then opens
            // tut_html.html from the same tutorials folder, built with mglobal.gslash as
            // separator. Nothing happens when delim_list.txt is missing.
            string FilePath = cglobal.mglobal.UserDataPath() + "tutorials" + mglobal.gslash + "delim_list.txt";
            string s = "";
            string[] arrTut;
            string fil = "";
            if (File.Exists(FilePath) == true)
            {
                // The whole XML document is built in one string and written in a single call after
                // the loop. The following WriteLine closes the root element.
                fil = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" + Environment.NewLine + "<tutorial xmlns:dc=\"http://purl.org/dc/elements/1.1/\">" + Environment.NewLine;
                // The writer overwrites any existing custom_tut.xml.
                StreamWriter sw = new StreamWriter(cglobal.mglobal.UserDataPath() + "tutorials" + mglobal.gslash + "custom_tut.xml");
                StreamReader oReader = new StreamReader(FilePath, System.Text.Encoding.UTF8);
                // Peek returns -1 at end of stream, so the loop reads every line. Blank lines are
                // skipped.
                while (oReader.Peek() > -1)
                {
                    s = oReader.ReadLine();
                    if (s.Trim().Length > 0)
                    {
                        // Each non-blank line must have at least four tab-separated fields (title,
                        // description, identifier, date); a line with fewer is skipped, and field
                        // text is written into the XML without escaping.
                        arrTut = s.Split("\t".ToCharArray());
                        if (arrTut.Length < 4) continue;
                        fil = fil + "<item>" + Environment.NewLine +
                            "<dc.title>" + arrTut[0] + "</dc.title>" + Environment.NewLine +
                            "<dc.description>" + arrTut[1] + "</dc.description>" + Environment.NewLine +
                            "<dc.relation>Local Tutorial</dc.relation>" + Environment.NewLine +
                            "<dc.identifier>" + arrTut[2] + "</dc.identifier>" + Environment.NewLine +
                            "<dc.date>" + arrTut[3] + "</dc.date>" + Environment.NewLine + "</item>" + Environment.NewLine;
                    }
                }
                sw.WriteLine(fil);
                sw.WriteLine("</tutorial>");
                oReader.Close();
                sw.Close();
                mglobal.OpenURL(cglobal.mglobal.UserDataPath() + "tutorials" + mglobal.gslash + "tut_html.html");
            }
        }

        private void lnkHError_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mnuHelpError_Click(sender, new EventArgs());
        }

        private void lnkHNotify_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mnuHelpList_Click(sender, new EventArgs());
        }

        private void mnuHelpList_Click(object sender, System.EventArgs e)
        {
            mglobal.OpenURL("https://listserv.gmu.edu/cgi-bin/wa?A0=MARCEDIT-L");
        }

        private void mnuAddinValidator_Click(object sender, System.EventArgs e)
        {
            frmvalidator val = new frmvalidator(false);
            val.Show();
        }
        private void lnkADelimited_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.EventArgs ea = new
            System.EventArgs();
            mnuAddinTranslator_Click(sender, ea);
        }
        private void mnuAddinTranslator_Click(object sender, System.EventArgs e)
        {
            string architecture = "";
            string office_mode = "0";

            // office_version defaults to "32" and legacy_excel to "0". The translator is stopped,
            // with a message asking for a 32-bit restart, only when 32-bit Office, legacy Excel
            // mode and a 64-bit process all hold. Any other combination opens it.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "office_version", "32", ref architecture);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "legacy_excel", "0", ref office_mode);

            if (architecture == "32" && office_mode == "1" && Environment.Is64BitProcess)
            {
                cglobal.mglobal.RaiseError("To utilize the 32 bit version in legacy mode -- Please restart MarcEdit in 32-bit mode.");
                return;
            }

            me_tabbed.frmMain oTabConvert = new me_tabbed.frmMain(false);
            oTabConvert.Show();
        }
        private void mnuHelpError_Click(object sender, System.EventArgs e)
        {
            mglobal.OpenURL("https://marcedit.example/bug-report?version=MarcEdit7");
        }

        private void mnuHelpAbout_Click(object sender, System.EventArgs e)
        {
            frmAbout oAboutBox = new frmAbout() ;
            oAboutBox.PAboutMarcEdit.BringToFront();
            oAboutBox.ShowDialog();
        }
        #endregion

        #region <Keyboard Bindings>

        private void mnuFileXMLm_Click(object sender, EventArgs e)
        {
            // xmarc has no case in OpenTools, so this opens frmTools with pSetFunction 0, the same
            // as tools. mnuFilemXML below behaves the same way with mxml.
            OpenTools(opt_type.xmarc);
        }
        private void mnuFilemXML_Click(object sender, EventArgs e)
        {
            OpenTools(opt_type.mxml);
        }

        private void mnuFileMaker_Click(object sender, EventArgs e)
        {
            OpenTools(opt_type.maker);
        }

        private void mnuFileBreaker_Click(object sender, EventArgs e)
        {
            OpenTools(opt_type.breaker);
        }
        private void startEditor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            pictEditor_Click(this,new EventArgs());
        }
        #endregion

        #region <Tools Preferences>
        private void mnuToolsPreferences_Click(object sender, System.EventArgs e)
        {
            frmOptions oPrefs = new frmOptions();
            oPrefs.ShowPanel(oPrefs.PMainWindow);
            oPrefs.Focus();

            // Only an OK result from the preferences dialog triggers RestartMarcEdit. Any other
            // result leaves the running instance as it is.
            if (oPrefs.ShowDialog() == DialogResult.OK)
            {
                cglobal.mglobal.RestartMarcEdit();
            }
        }
        #endregion
        #endregion

        #region <Buttons>
        private void lnkpXMLm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenTools(opt_type.mxml);
        }

        private void lnkpMaker_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenTools(opt_type.maker);
        }
        #endregion


        /* Metadata Components */
        #region <URL Verification>

        private void OpenTools()
        {
            // Breaker is the mode used by callers that pass no opt_type.
            OpenTools(opt_type.breaker);
        }

        #region AURL

        private void Spawn_Window()
        {
            // The URL verification window is shown modally, with no owner set.
            frmVURL url = new frmVURL();
            url.ShowDialog();
        }
        #endregion

        private void lnkAURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mnuAddinURL_Click(sender, new EventArgs());
        }
        #endregion

        #region <Testing/Experimental>

        private void mnuAddinZ39_50_Click(object sender, System.EventArgs e)
        {
            frmQueryLite oX = new frmQueryLite(false);
            oX.Show();
        }
        #endregion

        #region <Old Crap>
        private void frmMain_Closed(object sender, EventArgs e)
        {
            try
            {
                // Metrics are saved whenever the window is not minimized, so frmMain_Load, which
                // reads the same four keys, gets the last normal or maximized size and position.
                if (this.WindowState != FormWindowState.Minimized || WindowState == FormWindowState.Maximized)
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                                            "startwindowmetrics", "toolheight", this.Height.ToString());
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindowmetrics",
                                                 "toolwidth", this.Width.ToString());
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindowmetrics",
                                                 "x", this.Left.ToString());
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "startwindowmetrics",
                                                 "y", this.Top.ToString());
                    
                }

                // If the group box height is unchanged since load, the highlight is recorded as
                // open ("1"); any other height records "0". RunThreads reads this key on the next
                // start.
                if (groupBox1.Height == original_groupbox_height)
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "frmMain_highlight_open", "1");
                }
                else
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "frmMain_highlight_open", "0");
                }
            }
            catch { }

            // The form is hidden before cglobal.TmpColl.Delete runs, and errors from that call are
            // ignored. Application.Exit then ends the message loop for all forms.
            this.Hide();
            try
            {
                cglobal.TmpColl.Delete();
            }
            catch { }

            Application.Exit();
        }
        #endregion

        #region <New Stuff>
        private void startSZ3950_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mnuAddinZ39_50_Click(sender, new EventArgs());
        }
        #endregion

        private void lbWhatsNew_Click(object sender, EventArgs e)
        {
            // Uses the same help entry point as the help contents menu.
            cglobal.mglobal.OpenHelp("");
        }

        private void mnuFileToolsBatch_Click(object sender, EventArgs e)
        {
            frmBatchProcessRecords batch = new frmBatchProcessRecords();
            batch.ShowDialog(this);
        }

        private void readUpdate()
        {
            // Shortcut for readUpdate with both flags false; the out text is discarded.
            string ss = "";
            readUpdate(false, out ss, false);
        }
    }
}
