/*
 * Main window of the program: it holds the form's menu and start-page controls, and its
 * constructor can start update checks before the window is used. When the autoupdate setting is
 * "1", the rda_abbrev.txt file is refreshed in a background task and readUpdate runs on its own
 * thread on Windows, or inline on other platforms. UpdateRDARules calls GetRDAVersion on both the
 * local file and the downloaded text to get a version and a user block from each, and writes only
 * when the remote version is higher. CheckPlugins compares installed plugins with the available
 * list and offers updates. The two Clean methods prune old recovery and log files by age, and
 * LoadForm rebuilds the start buttons under suspended layout.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System.Threading.Tasks;

namespace MarcEdit
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Control fields for the form's menus, links and picture boxes; nothing in this part
        /// assigns them, so code here must not touch them before InitializeComponent has run.
        /// </summary>
        private ImageList iList;
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnuTools;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuToolsSelect;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem mnuToolsPreferences;
        private ToolStripMenuItem mnuToolsDelete;
        private ToolStripMenuItem mnuToolsExtract;
        private ToolStripMenuItem mnuHelpContents;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem pluginsToolStripMenuItem;
        private ToolStripMenuItem systemInfoToolStripMenuItem;
        private ToolStripMenuItem updateMarcEditToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem applicationDataPathToolStripMenuItem;
        private ToolStripMenuItem xSLTDataPathToolStripMenuItem;
        private ToolStripMenuItem languageDataPathToolStripMenuItem;
        private ToolStripMenuItem mnuHelpDebugLoader;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem mnuHelpTutorials;
        private ToolStripMenuItem mnuExportGroup;
        private ToolStripMenuItem mnuToolsTabbed;
        private ToolStripMenuItem mnuToolsGateway;
        private ToolStripMenuItem mnuHelpOnline;
        private ToolStripMenuItem mnuHelpList;
        private ToolStripMenuItem mnuHelpError;
        private ToolStripMenuItem mnuBlog;
        private ToolStripMenuItem mnuHelpAboutGroup;
        private ToolStripMenuItem mnuHelpAbout;
        private ToolStripMenuItem aboutTheAuthorToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem updateWorldCatRecordHoldingsToolStripMenuItem;
        private ToolStripMenuItem uploadBibliographRecordsToWorldCatToolStripMenuItem;
        private ToolStripMenuItem marcEditEULAToolStripMenuItem;
        private ToolStripMenuItem marcEditKnownIssuesToolStripMenuItem;
        private ToolStripMenuItem oCLCRecordDownloaderToolStripMenuItem;
        private ToolStripMenuItem mnuToolsValidateHeadings;
        private ToolStripMenuItem openRefineToolStripMenuItem;
        private ToolStripMenuItem mnuToolOpenRefineExport;
        private ToolStripMenuItem mnuToolOpenRefineImport;
        private ToolStripMenuItem mnuToolsCharacterConversion;
        private ToolStripMenuItem mnuToolCharacterConversionConversionTools;
        private ToolStripMenuItem characterDetectionToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem mnuToolsUnimarcTools;
        private ToolTip toolTip1;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem mnuHelpDeleteTempFiles;
        private ToolStripMenuItem repairTaskFileToolStripMenuItem;
        private ToolStripMenuItem restoreFromBackupToolStripMenuItem;
        private ToolStripMenuItem selectTasksToRelinkToolStripMenuItem;
        private ToolStripMenuItem serviceStatusToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem12;
        private ToolStripMenuItem validateHeadingsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripComboBox mnuContextHelp;
        private ContextMenuStrip tmp_strip;
        private frmStatus objS;
        private int bytecount;
        private int original_groupbox_height;
        public int itemsFound;
        private ToolStripMenuItem private_place_holder;
        private ToolStripMenuItem troubleshootingWizardToolStripMenuItem;
        private PictureBox pictEditor;
        private PictureBox pictTools;
        private LinkLabel lnkMarcToolsStart;
        private PictureBox lb_icon;
        private LinkLabel startEditor;
        private ToolStripMenuItem mnuRestartIn32bitMode;
        private ToolStripMenuItem mnuFileShare;
        private ToolStripMenuItem mnuToolsMARCProcessingGroup;
        private ToolStripMenuItem mnuToolsJoin;
        private ToolStripMenuItem mnuToolsSplit;
        private ToolStripMenuItem mnutoolsmerge;
        private ToolStripMenuItem mnuToolsBatch;
        private ToolStripMenuItem muntoolsMarcCompare;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem generateToolStripMenuItem;
        private ToolStripMenuItem mnuGenerateCallnumber;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem lCSubjectHeadingsToolStripMenuItem;
        private ToolStripMenuItem mnuToolsDedup;
        private ToolStripMenuItem mnuAddLang;
        private ToolStripMenuItem mnuAddinPluginManager;
        private ToolStripMenuItem mnuAddinTranslator;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem advancedLogManagementToolStripMenuItem;
        private ToolStripMenuItem deleteLogFilesToolStripMenuItem;
        private ToolStripMenuItem viewAllLogFilesToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuAddinsEditLinkedData;
        private ToolStripMenuItem editXMLRulesFileToolStripMenuItem;
        private ToolStripMenuItem howDoIProfileNewEndPointsToolStripMenuItem;
        private ToolStripMenuItem updateRulesFileToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem mnuExplorer;
        private ToolStripMenuItem mnuAddinZ39_50;
        private ToolStripMenuItem mnuAddinValidator;
        private ToolStripMenuItem mnuAddinURL;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem harvestOAIRecordsToolStripMenuItem;
        private ToolStripMenuItem batchHarvesterToolStripMenuItem;
        private ToolStripMenuItem createBatchJobToolStripMenuItem;
        private ToolStripMenuItem runBatchHarvestToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private GroupBox groupBox1;
        private ToolStripMenuItem openInHexEditorToolStripMenuItem;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel2;
        private ToolStripMenuItem themeDataPathToolStripMenuItem;
        private ToolStripMenuItem toolClusterData;
        private ToolStripMenuItem downloadNotoFontsToolStripMenuItem;
        private ToolStripMenuItem mnuToolsExpressionStore;
        private ToolStripMenuItem temporaryDataPathToolStripMenuItem;
        private ToolStripMenuItem applicationSettingsToolStripMenuItem;
        private ToolStripMenuItem exportSettingsToolStripMenuItem1;
        private ToolStripMenuItem importSettingsToolStripMenuItem1;
        private ToolStripMenuItem integrationSettingsToolStripMenuItem;
        private ToolStripMenuItem exportIntegrationSettingsToolStripMenuItem;
        private ToolStripMenuItem importIntegrationSettingsToolStripMenuItem;
        private ToolStripMenuItem mnutoolsVirtualKeyboard;
        private ToolStripMenuItem mnuHelpStartWatcher;
        private ToolStripMenuItem startWatcherToolStripMenuItem;
        private ToolStripMenuItem endWatcherToolStripMenuItem;
        private ToolStripMenuItem mnuToolReports;
        private ToolStripMenuItem fieldCountReportToolStripMenuItem;
        private ToolStripMenuItem fileCharacterizationReportToolStripMenuItem;
        private ToolStripMenuItem materialTypeReportToolStripMenuItem;
        private ToolStripMenuItem configurationSettingsToolStripMenuItem;
        private ToolStripMenuItem resetConfigurationDataToolStripMenuItem;
        private ToolStripMenuItem restoreConfigurationDataFromBackupToolStripMenuItem;
        private PictureBox pictOpenClose;
        private PictureBox pictureBox1;
        private ToolStripMenuItem resetZ3950SettingsToolStripMenuItem;
        private ToolStripMenuItem mnuFileUtilities;
        private ToolStripMenuItem importSettingsFromAPreviousVersionToolStripMenuItem;
        private ToolStripMenuItem scheduleOAIJobToolStripMenuItem;
        private MenuStrip menuStrip2;
        private ToolStripMenuItem mARCToolsToolStripMenuItem;
        private ToolStripMenuItem marcEditorToolStripMenuItem;
        private ToolStripMenuItem preferencesToolStripMenuItem;
        private ComboBox cmbLastToolUsed;
        private Panel linux_panel;
        private LinkLabel linux_link_tools;
        private PictureBox linux_box_tools;
        private PictureBox linux_box_editor;
        private LinkLabel linux_link_editor;
        private PictureBox linux_box_harvester;
        private PictureBox linux_box_translator;
        private LinkLabel linux_link_harvester;
        private LinkLabel linux_link_translator;
        private PictureBox linux_box_z3950;
        private LinkLabel linux_link_z3950;
        private PictureBox linux_box_rda;
        private LinkLabel linux_link_rda_helper;
        private PictureBox linux_box_next;
        private LinkLabel linux_link_next;
        private TableLayoutPanel tableLayoutPanel9;
        private PictureBox cmdUnicodeHelp;
        private PictureBox pictUpdate;
        private TableLayoutPanel tableLayoutPanel8;
        private PictureBox cmdResearchBox;
        private LinkLabel lnkResearch;
        private Panel panel1;
        private LinkLabel lnkUserDefined4;
        private LinkLabel lnkUserDefined3;
        private LinkLabel lnkUserDefined2;
        private LinkLabel lnkUserDefined1;
        private PictureBox pictUserDefined4;
        private PictureBox pictUserDefined3;
        private PictureBox pictUserDefined2;
        private PictureBox pictUserDefined1;
        private Panel panel2;
        private LinkLabel lnkUserDefined8;
        private LinkLabel lnkUserDefined7;
        private LinkLabel lnkUserDefined6;
        private LinkLabel lnkUserDefined5;
        private PictureBox pictUserDefined8;
        private PictureBox pictUserDefined7;
        private PictureBox pictUserDefined6;
        private PictureBox pictUserDefined5;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem mnuToolsTerminal;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem mnuaddincdsisis;
        private ToolStripMenuItem taskDataPathToolStripMenuItem;
        private PictureBox pictureBox2;
        private LinkLabel lnkAskMabel;
        private ToolStripMenuItem mnuToolsUtilitiesCompareRecords;

        /// <summary>
        /// Win32 call that writes the short (8.3) form of an existing path into shortPath.
        /// shortPathLength is the buffer capacity in characters. The return value is the copied
        /// length, a larger required size if the buffer is too small, or 0 on failure. CharSet.Auto
        /// selects the Unicode entry point on current Windows.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string path, [MarshalAs(UnmanagedType.LPTStr)] System.Text.StringBuilder shortPath, int shortPathLength);

        Color oldColor = Color.Empty;

        /// <summary>
        /// Eight slots, the same count as the lnkUserDefined1-8 and pictUserDefined1-8 controls
        /// declared above; each entry starts null.
        /// </summary>
        private string[] UserDefinedFunctions = new string[8];
        private List<string> pContextHelp_Collection = new List<string>();
        private Hashtable pContext_Hash = new Hashtable();
        private string downloadfile = "";
        private Dictionary<string, string> last_run_programs = new Dictionary<string, string>();
        private List<string> program_key_list = new List<string>();
        /// <summary>
        /// _show defaults to true; passing false hides the form before its controls exist. The
        /// instance is published to cglobal.gfrmMain first, so it is reachable through that global
        /// even while InitializeComponent runs.
        /// </summary>
        public frmMain(bool _show = true)
        {
            if (!_show)
                Hide();

            cglobal.gfrmMain = this;

            InitializeComponent();

            string updateSettings = "";
            try
            {
                //See if we should update
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "autoupdate", "1", ref updateSettings);
                // The setting is requested with "1" as its default argument, and only the exact
                // string "1" enables the checks below. Any other value, or an exception while
                // reading the setting, skips all update work.
                if (updateSettings == "1")
                {
                    // On the Windows branch the wait cursor is restored as soon as the workers are
                    // started, so it only flashes. On the other branch readUpdate runs on the UI
                    // thread and the cursor stays busy until it returns.
                    Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    if (cglobal.IsWindows)
                    {
                        // The abbreviation refresh runs as a thread-pool task and swallows its own
                        // errors, so a network failure never reaches the form; this refresh
                        // happens only on this branch.
                        Task tsk = new Task(() =>
                        {
                            try
                            {
                                //Since this is a network call to pull an external file - we moved it
                                //to the front of our check
                                UpdateRDARules();
                            }
                            catch { }
                        });

                        tsk.Start();
                        // readUpdate gets a dedicated thread that runs alongside the task. Neither
                        // is awaited, so the constructor returns while both may still be working,
                        // and nothing here sets an order between them.
                        System.Threading.Thread oThrd = new System.Threading.Thread(new System.Threading.ThreadStart(readUpdate));
                        oThrd.Start();
                        Cursor = System.Windows.Forms.Cursors.Default;
                    }

                    else
                    {
                        // Off Windows the update check runs synchronously, and the abbreviation
                        // file is never refreshed.
                        readUpdate();
                        Cursor = System.Windows.Forms.Cursors.Default;
                    }


                }
            }

            catch
            {

            }
        }

        /// <summary>
        /// Reads the local version and user block, fetches the published file, and overwrites the
        /// local file only when the published version is strictly higher. A missing or unreadable
        /// local file gives an empty version, which becomes 0.0.0, so any parseable remote version
        /// wins. For example, local 2.1.0 against remote 2.2.0 writes, while 2.2.0 against 2.2.0
        /// leaves the file alone.
        /// </summary>
        private void UpdateRDARules()
        {
            Tuple<string, string> rda_local_tmpl = new Tuple<string, string>("", "");
            try
            {
                rda_local_tmpl = GetRDAVersion(cglobal.mglobal.ConfigDataPath() + "rda_abbrev.txt", true);
                if (String.IsNullOrEmpty(rda_local_tmpl.Item1))
                    rda_local_tmpl = new Tuple<string, string>("0.0.0", rda_local_tmpl.Item2);

                Version rda_local_version;
                
                // If the local version text cannot be parsed as a Version, such as "2" with a
                // single component, nothing is fetched at all.
                if(Version.TryParse(rda_local_tmpl.Item1, out rda_local_version) )
                {
                    string srcurl = "https://updates.example/software/rda_abbrev.txt";
                    clsHttpConnect c = new clsHttpConnect();

                    string user_agent = "";

                    // The user agent carries the OS description; if GetOSVersion throws, the
                    // runtime's Environment.OSVersion string is used instead.
                    try
                    {
                        user_agent = "MarcEdit Update Client: " + cglobal.mglobal.GetOSVersion();
                    }
                    catch
                    {
                        user_agent = "MarcEdit Update Client: " + Environment.OSVersion.VersionString;
                    }

                    // .Result blocks this background task until the download finishes. Any failure
                    // surfaces as an exception caught at the end of the method, before the write,
                    // so the local file stays untouched.
                    string res_data = c.GetUrlString(srcurl, user_agent, null).Result;

                    Tuple<string, string> rda_master_tmpl = GetRDAVersion(res_data, false);
                    Version rda_master_version;
                    // TryParse leaves rda_master_version null when the downloaded text has no
                    // parseable #VERSION line, and the null check below then blocks the write.
                    Version.TryParse(rda_master_tmpl.Item1, out rda_master_version);

                    // The new file is the downloaded text, two blank lines, then the local
                    // #USERDEFINED block, so user additions survive each update. For example, a
                    // local block "#USERDEFINED" followed by one custom line ends up after the new
                    // remote content, unchanged.
                    if(rda_master_version != null && rda_master_version > rda_local_version)
                    {
                        //Update the file via download - appended the custom data
                        File.WriteAllText(
                            cglobal.mglobal.ConfigDataPath() + "rda_abbrev.txt", cglobal.mglobal.NormalizeLineEndings(res_data + Environment.NewLine + Environment.NewLine + rda_local_tmpl.Item2));
                    }
                }

            }
            catch { }
        }

        /// <summary>
        /// Parses either a file path (isFile true, read as UTF-8 without BOM) or raw text into a
        /// (version, user block) pair. A "#VERSION:" line sets the version from the text after its
        /// 9-character prefix, so "#VERSION: 1.4.2" gives "1.4.2"; a later such line overrides an
        /// earlier one. If an exception occurs, the method returns whatever was found so far, or
        /// empty strings when nothing was found.
        /// </summary>
        private Tuple<string, string> GetRDAVersion(string v, bool isFile = true)
        {
            string version = "";
            string cust_data = "";

            try
            {
                TextReader tr = null;
                if (isFile)
                    tr = new StreamReader(v, new System.Text.UTF8Encoding(false), false);
                else
                    tr = new StringReader(v);

                string line = "";
                // Peek returns -1 at end of input for both reader types, which ends the loop;
                // lines that are blank after trimming are skipped.
                while (tr.Peek() > -1)
                {
                    line = tr.ReadLine();
                    if (line.Trim().Length > 0)
                    {
                        if (line.StartsWith("#VERSION:"))
                            version = line.Substring(9).Trim();
                        else if (line.StartsWith("#USERDEFINED"))
                        {
                            // The first line starting "#USERDEFINED" takes that line plus all
                            // remaining text. ReadToEnd consumes everything, so the scan stops,
                            // and a #VERSION line inside the user block never counts as the
                            // version.
                            cust_data = line + Environment.NewLine + tr.ReadToEnd();
                        }
                    }
                }

                tr.Close();

            }
            catch { }

            return new Tuple<string, string>(version, cust_data);
        }


        /// <summary>
        /// Builds a name-to-entry table from the available plugin list, then walks the installed
        /// plugins in mglobal.domains. It collects each one whose available version is higher and
        /// whose editor-version condition is met. Collected plugins are offered together in one
        /// Yes/No prompt. Any exception in the gathering loop ends that loop, but plugins already
        /// collected are still offered.
        /// </summary>
        private void CheckPlugins()
        {
            Hashtable ht = new Hashtable();
            Hashtable htAvail = new Hashtable();

            try
            {
                // Each non-blank line is tab-separated: field 0 is the name, 1 the download path,
                // 3 an optional version (defaulting to 0.0.0) and 4 an optional editor-version
                // condition. Field 2 is not read here. When a name repeats, the first line wins.
                foreach (string plugin in cglobal.mglobal.GetAvailablePlugins().Split("\n".ToCharArray()))
                {
                    if (plugin.Trim().Length > 0)
                    {
                        string[] values = plugin.Split("\t".ToCharArray());
                        mglobal.plugin_funct pfunct = new mglobal.plugin_funct();
                        pfunct.name = values[0];

                        string plugName = pfunct.name;

                        if (!htAvail.ContainsKey(plugName))
                        {

                            pfunct.version = "0.0.0";
                            pfunct.path = values[1];
                            
                            if (values.Length > 3)
                                if (values[3].Trim().Length > 0)
                                    pfunct.version = values[3].Trim();

                            if (values.Length > 4)
                                pfunct.marcedit_version = values[4].Trim();
                            
                            htAvail.Add(plugName, pfunct);
                        }
                    }
                }

                

                // The keys are copied into an array first, so the loop walks a fixed snapshot of
                // the installed plugin table.
                string[] keys = new string[mglobal.domains.Count];
                mglobal.domains.Keys.CopyTo(keys, 0);
                string strPlugins = "";

                try
                {
                    foreach (string key in keys)
                    {
                        mglobal.plugin_funct curr_plugin = (mglobal.plugin_funct)mglobal.domains[key];
                      
                        if (htAvail.ContainsKey(curr_plugin.name))
                        {
                            if (!string.IsNullOrEmpty(((mglobal.plugin_funct)htAvail[curr_plugin.name]).version))
                            {
                                string marcedit_version = ((mglobal.plugin_funct)htAvail[curr_plugin.name]).marcedit_version;
                                // The condition is an operator prefix followed by a version, e.g.
                                // ">=7.5.0". The two-character operators are tested before ">" and
                                // "<" because ">=" also starts with ">". With no recognised prefix
                                // the operator stays empty, no case of the switch matches, and the
                                // plugin is not filtered by editor version.
                                if (!String.IsNullOrEmpty(marcedit_version))
                                {
                                    string operatorType = "";
                                    if (marcedit_version.StartsWith(">="))
                                    {
                                        operatorType = ">=";
                                        marcedit_version = marcedit_version.Replace(">=", "");
                                    }
                                    else if (marcedit_version.StartsWith("<="))
                                    {
                                        operatorType = "<=";
                                        marcedit_version = marcedit_version.Replace("<=", "");
                                    }
                                    else if (marcedit_version.StartsWith(">"))
                                    {
                                        operatorType = ">";
                                        marcedit_version = marcedit_version.Replace(">", "");
                                    }
                                    else if (marcedit_version.StartsWith("<"))
                                    {
                                        operatorType = "<";
                                        marcedit_version = marcedit_version.Replace("<", "");
                                    }
                                    else if (marcedit_version.StartsWith("="))
                                    {
                                        operatorType = "=";
                                        marcedit_version = marcedit_version.Replace("=", "");
                                    }

                                    // Both sides are parsed with Version.Parse, which throws on
                                    // text such as "7" or "7.x". That exception leaves the whole
                                    // loop, not just this plugin.
                                    Version editor_version = Version.Parse(Properties.Settings.Default["Version"].ToString());
                                    Version plugin_version = Version.Parse(marcedit_version);

                                    // Inside the switch, break only leaves the switch and goes on
                                    // to the update test, while continue skips to the next
                                    // installed plugin. For example, editor 7.6.0 with condition
                                    // "<7.5.0" fails the < test, so that plugin is never offered.
                                    switch (operatorType)
                                    {
                                        case "<=":
                                            if (editor_version <= plugin_version)
                                                break;
                                            else
                                                continue;
                                        case ">=":
                                            if (editor_version >= plugin_version)
                                                break;
                                            else
                                                continue;
                                        case ">":
                                            if (editor_version > plugin_version)
                                                break;
                                            else
                                                continue;
                                        case "<":
                                            if (editor_version < plugin_version)
                                                break;
                                            else
                                                continue;
                                        case "=":
                                            if (editor_version == plugin_version)
                                                break;
                                            else
                                                continue;
                                    }

                                }


                                // An update is offered only when the available version is strictly
                                // greater than the installed one. For example, installed 1.2.0
                                // against available 1.10.0 qualifies, because Version compares
                                // each component numerically.
                                if (Version.Parse(curr_plugin.version) < Version.Parse(((mglobal.plugin_funct)htAvail[curr_plugin.name]).version))
                                {
                                    ht.Add(curr_plugin.name, ((mglobal.plugin_funct)htAvail[curr_plugin.name]).path);
                                    strPlugins = strPlugins + curr_plugin.name + ";";
                                }
                                
                            }
                        }
                    }

                }

                catch
                {

                }



                if (ht.Count > 0)
                {
                    // The trailing separator is removed so the prompt lists names as "a;b".
                    strPlugins = strPlugins.TrimEnd(";".ToCharArray());
                    if (System.Windows.Forms.MessageBox.Show("The following plugins have been updated: " + strPlugins + ".\nWould you like to update these plugins?", "Plugin Updates Available", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        foreach (string url in ht.Values)
                        {
                            // Paths containing the update host name are downloaded through
                            // DownloadPluginFile; any other path is passed to OpenURL.
                            if (url.IndexOf("updates.example") > -1)
                            {
                                cglobal.mglobal.DownloadPluginFile(url);
                            }

                            else
                                mglobal.OpenURL(url);
                        }

                        // This message is raised once, after every path has been handled, not once
                        // per plugin.
                        cglobal.mglobal.RaiseMessage("These plugins will be updated when MarcEdit restarts.");

                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Deletes files in the recovery folder that were last written at least one whole day ago.
        /// TimeSpan.Days truncates, so a file 23 hours 59 minutes old has Days 0 and is kept, while
        /// one 24 hours old is deleted. A write time in the future gives a negative span and is
        /// kept. GetFiles sits outside the try, so a missing folder raises to the caller, whereas a
        /// failure on a single file is ignored and the loop moves on.
        /// </summary>
        private void CleanRecoveryFiles()
        {
            //clean up recovery path
            string[] f = System.IO.Directory.GetFiles(cglobal.mglobal.RecoveryDataPath());
            foreach (string item in f)
            {
                // The Exists check skips files that disappeared between the listing and this
                // point.
                if (System.IO.File.Exists(item))
                {
                    try
                    {
                        System.IO.FileInfo fi = new System.IO.FileInfo(item);
                        TimeSpan _ts = (DateTime.Now - fi.LastWriteTime);
                        if (_ts.Days >= 1)
                            System.IO.File.Delete(item);
                    }
                    catch
                    {
                    }
                }
            }

        }


        /// <summary>
        /// Same pruning rule as CleanRecoveryFiles with a three-day threshold: a log 71 hours old
        /// has Days 2 and stays, while one 72 hours old is deleted. A missing log folder likewise
        /// raises from GetFiles to the caller.
        /// </summary>
        private void CleanLogs()
        {
            //Clean up log path
            string[] f = System.IO.Directory.GetFiles(cglobal.mglobal.LogDataPath());

            foreach (string item in f)
            {
                if (System.IO.File.Exists(item))
                {
                    try
                    {
                        System.IO.FileInfo fi = new System.IO.FileInfo(item);
                        TimeSpan _ts = (DateTime.Now - fi.LastWriteTime);
                        if (_ts.Days >= 3)
                            System.IO.File.Delete(item);
                    }
                    catch
                    {
                    }
                }
            }

        }

        /// <summary>
        /// Parameterless entry point that forwards false for bool_force.
        /// </summary>
        internal void LoadForm()
        {
            LoadForm(false);
        }

      
        /// <summary>
        /// SuspendLayout and ResumeLayout bracket SetStartButtons so that its control changes do
        /// not each trigger a layout pass. ResumeLayout(false) turns layout back on without forcing
        /// an immediate pass, which leaves any pending layout to the next layout event.
        /// </summary>
        internal void LoadForm(bool bool_force)
        {
            SuspendLayout();
            ToolTip TT = new System.Windows.Forms.ToolTip();

            SetStartButtons();
            ResumeLayout(false);
        }
    }
}
