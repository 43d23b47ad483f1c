/*
 * Starts the desktop application and dispatches on its command line. It first rewrites macOS
 * launch arguments, then installs error and exit handlers and puts the shared mglobal and cxmlini
 * objects into cglobal, so that every later step can reach paths and settings. Settings, plugins,
 * language, theme and several migration checks are then loaded into static cglobal fields before
 * any window opens, and some of that work runs as unawaited thread-pool tasks. The first argument
 * then picks one of three outcomes: a window (editor, tools, export or one of the /guiexe forms),
 * a run with no main form (tasks, OAI harvesting, the headless watcher) or the default main
 * window. Temp files and logs are cleaned at process exit, and UI-thread exceptions are logged and
 * shown in a results dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MarcEdit.Essentials;
using Newtonsoft.Json;


namespace MarcEdit {
    /// <summary>
    /// Holds the entry point and the process exit and error handlers. It keeps no instance state:
    /// whatever it sets up is written to static members of cglobal.
    /// </summary>
    public class SubMain{
        /// <summary>
        /// STAThread puts the UI thread in a single-threaded apartment, which Windows Forms needs
        /// for dialogs such as the OpenFileDialog used by /etask. Main returns when the chosen
        /// message loop ends, or returns directly for runs that finish without one.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            #region "Mac checks"
            // Any exception while inspecting the macOS arguments is swallowed, and args stays as
            // it was.
            try
            {
                
                var tmpArgs = new List<string>();
                // Only a launch whose first argument is exactly "-mac" counts as macOS. The flag
                // is set before any other setup so that later steps can branch on it.
                if(args.Length > 0 && args[0] == "-mac")
                {
                    /* Perform Mac checks */
                    cglobal.IsMac = true;                    
                    // When a file is passed without "-terminal", its extension, compared without
                    // case, picks the switch. For example, "-mac /data/recs.mrc" becomes ["/b",
                    // "/data/recs.mrc"] and "-mac /data/recs.mrk8" becomes ["/e",
                    // "/data/recs.mrk8"]. Any other extension leaves args unchanged, so "-mac"
                    // stays as args[0] and the switch further down falls through to its default
                    // main window.
                    if(Array.IndexOf(args, "-terminal") == -1 && args.Length >= 2)
                    {
                        var t = args[1];

                        if(t.ToLower().EndsWith(".mrc"))
                        {
                            tmpArgs.Add("/b");
                            tmpArgs.Add(t);
                            args = tmpArgs.ToArray();
                        }
                        else if(t.ToLower().EndsWith(".mrk") || t.ToLower().EndsWith(".mrk8"))
                        {
                            tmpArgs.Add("/e");
                            tmpArgs.Add(t);
                            args = tmpArgs.ToArray();
                        }
                    }

                }

            } catch { }
            #endregion
            #region "Boilerplate"
            // Both handlers are registered before any form is created. This lets exceptions raised
            // inside any later message loop reach Application_ThreadException, and lets
            // OnProcessExit run cleanup when the process shuts down.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.ProcessExit += OnProcessExit;

            // Registers the legacy code-page encodings, which .NET Core leaves out by default, so
            // that Encoding.GetEncoding can return them later.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            System.Net.ServicePointManager.Expect100Continue = true;
            // SystemDefault lets the operating system choose the TLS version instead of fixing one
            // here.
            System.Net.ServicePointManager.SecurityProtocol = 
                System.Net.SecurityProtocolType.SystemDefault;

            // The added callback accepts a server certificate only when validation reported
            // SslPolicyErrors.None.
            System.Net.ServicePointManager.ServerCertificateValidationCallback
                += (mysender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
            // Filled from the language_pack6 setting further down, then copied into cglobal.
            var Lang_Path = "";
            // Both objects must be stored in cglobal before anything else runs, because the steps
            // below read paths and settings through cglobal.mglobal and cglobal.cxmlini.
            mglobal gMain = new mglobal();
            cxmlini gINI = new cxmlini();
            cglobal.mglobal = gMain;
            cglobal.cxmlini = gINI;
            
            // This single migration helper is shared by the synchronous calls and by the
            // background tasks started below, so several of its methods can run on this same
            // instance at the same time.
            clsMigrations objMigrate = new clsMigrations();

            var appData = 
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            
            if(cglobal.IsMac) {
                if(Array.IndexOf(args, "-terminal") > -1) {
                    /* This is here to deal with two things - one - allow MacOS users to run MarcEdit through
                    * with command line arguments, and two - allow the launching of command line 
                    * arguments in a shell.  MacOS doesn't appear to allow the launching of this
                    * application without a UI if used via Terminal... So this is hear to deal with that*/
                    string a = "";
                    // Rebuilds one argument string from every argument except "-mac" and
                    // "-terminal", each followed by a space. For example, ["-mac", "-terminal",
                    // "/task", "t.txt"] gives "/task t.txt ".
                    foreach (var m in args){
                        if(m.ToLower() != "-mac" && m.ToLower() != "-terminal" ) {a += m + " ";}
                    }
                    // The console program cmarcedit.exe in the application folder receives that
                    // string, and this process then returns without opening any window.
                    cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "cmarcedit.exe", a, false);
                    Application.Exit();
                    return;
                }
            }

            // IsBelowThreshold, given the error log path and 23, decides whether the old
            // application_error.log is deleted. If the delete fails, the log simply stays.
            if (cglobal.mglobal.IsBelowThreshold(
                cglobal.mglobal.ConfigDataPath() + "application_error.log", 23)){
                try{
                System.IO.File.Delete(cglobal.mglobal.ConfigDataPath() +
                    "application_error.log");
                }catch{}
            }

            // The config file is backed up before any setting below is read or written.
            objMigrate.BackupConfigFile();

            try{
                // Turns on multicore JIT profiling, with the profile kept in the config data
                // folder, so that later startups can compile recorded methods in the background.
                // Any failure just leaves profiling off.
                System.Runtime.ProfileOptimization.SetProfileRoot(cglobal.mglobal.ConfigDataPath());
                System.Runtime.ProfileOptimization.StartProfile("MarcEditStartup_Profile");
            }catch{}

            // Finding the Mono.Runtime type means the process is running on Mono. Both branches
            // set up visual styles the same way, and only cglobal.IsWindows differs.
            // SetCompatibleTextRenderingDefault has to be called before the first window is
            // created, which is why it happens this early.
            if (System.Type.GetType("Mono.Runtime") != null){
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                cglobal.IsWindows = false;
            }else{
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                cglobal.IsWindows = true;
            }

            if (cglobal.IsWindows){                
                try{
                    // Appends the 32bit and 64bit subfolders of the application folder to this
                    // process's PATH, so the Windows loader can find native DLLs placed there. The
                    // change affects only this process and any child processes it starts.
                    var sDepDLLs = cglobal.mglobal.AppPath() + "32bit" +
                        ";" + cglobal.mglobal.AppPath() + "64bit";
                    System.Environment.SetEnvironmentVariable("PATH", 
                        (System.Environment.GetEnvironmentVariable("PATH") + ";" + sDepDLLs));
                }catch{
                    /* Made it this far, and it isn't working... Maybe AppPath is wrong?*/
                    cglobal.mglobal.ExtractZ3950Elements();
                } 
                cglobal.mglobal.is32bitInstall();
            }

            #endregion
            #region "Local objects and initialization"

            // Runs synchronously, so it finishes before the migration tasks and settings reads
            // that follow.
            objMigrate.IsFirstRun();

            #region "Migrations"
                // These tasks are not awaited. They run on thread-pool threads alongside the rest
                // of startup, and an exception inside them stays in the Task instead of reaching
                // Application_ThreadException.
                Task.Run(() => {
                    objMigrate.MigrateIntegrations();
                });

                Task.Run(() => {
                    cglobal.mglobal.CleanAutoSave();
                });
                #endregion

                string strIgnorefourinsert = "";
                // The ignore_fields_4_insert string is copied into cglobal as read, without
                // parsing.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings",
                    "ignore_fields_4_insert", "",
                    ref strIgnorefourinsert);
                cglobal.Ignore_4_Insert = strIgnorefourinsert;

                if (cglobal.IsWindows){
                    string ReadTest = "";
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings",
                        "recordsperpage", "100",
                        ref ReadTest);
                    // A value of "100", or any other number up to 500, switches the editor to the
                    // RichEdit50W window class. A value of "1000" or a non-numeric string leaves
                    // RICHEDIT_CLASSNAME as it was.
                    if (cglobal.mglobal.IsNumeric(ReadTest, "") && (Convert.ToInt32(ReadTest) <= 500))
                        cglobal.RICHEDIT_CLASSNAME = "RichEdit50W";
                }

                // Off Windows, Z39.50 is turned off when allow_z3950 reads "0", which is also the
                // value handed to GetSettings with the key. Any other value leaves AllowZ3950
                // unchanged.
                if (!cglobal.IsWindows){
                    string allow_z3950 = "";
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings",
                        "allow_z3950", "0", ref allow_z3950);
                    if (allow_z3950 == "0") { cglobal.AllowZ3950 = false; }
                }

                // A leftover uninst.exe in the application folder is removed. If the delete fails,
                // it is ignored.
                if (System.IO.File.Exists(cglobal.mglobal.AppPath() + "uninst.exe")){
                    try{System.IO.File.Delete(cglobal.mglobal.AppPath() + "uninst.exe");
                    }catch{}
                }
                #endregion
                #region "Window Stuff"
                // Fonts load on the thread pool while startup continues, so they may not be ready
                // when the first window opens.
                Task.Run(() => {
                    cglobal.LoadPrivateFonts();
                });

                // Temp_Path is used only for the write test below. It is not stored in cglobal
                // here.
                string Temp_Path = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings",
                    "TempPath", System.IO.Path.GetTempPath(), ref Temp_Path);

                string VisualTheme = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings",
                    "visual_theme", "0", ref VisualTheme);

                // "0" means no theme. Any other value is passed to LoadTheme as it is.
                if (VisualTheme != "0"){cglobal.LoadTheme(VisualTheme);}

                // The filter sees each message on this thread before it is dispatched, for every
                // form run later in Main.
                Application.AddMessageFilter(new CaptureEvents());
                // Set before argument handling, so every launch path below sees IsHeadless as
                // true.
                cglobal.IsHeadless = true;

                string PlayClick = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), 
                "settings", "play_click", "-1", ref PlayClick);
                // "-1" means click sounds are off; any other value is taken as a file name under
                // SoundDataPath. If that file is missing, the themes/sounds folder is copied from
                // ShadowPath with overwrite on. A failed copy is ignored, so the name is still
                // registered even if the file never appears.
                if(PlayClick != "-1"){
                    cglobal.PlayClick = true;

                    if(!System.IO.File.Exists(cglobal.mglobal.SoundDataPath() + PlayClick)){
                        try{
                        cglobal.mglobal.CopyFolder(cglobal.mglobal.ShadowPath() + "themes" + System.IO.Path.DirectorySeparatorChar + "sounds" + System.IO.Path.DirectorySeparatorChar,
                            cglobal.mglobal.SoundDataPath(), true);
                        }catch{}
                        
                    }
                          
                    cglobal.ClickStream.Add("default", PlayClick);
                    
                }
                // Checks that Temp_Path is writable by creating a randomly named file with a
                // one-byte buffer and DeleteOnClose, so the file disappears when the using block
                // disposes it. If creation fails for any reason, the saved TempPath setting is
                // reset to the system temp path. The local Temp_Path is not changed.
                try{

                    using(var tmpNm = System.IO.File.Create(
            System.IO.Path.Combine(Temp_Path,
            System.IO.Path.GetRandomFileName()), 1, System.IO.FileOptions.DeleteOnClose)){}
                    
                }catch{
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                        "settings", "TempPath",
                        System.IO.Path.GetTempPath());
                }


                /* Plugin stuff */
                cglobal.mglobal.UnInstallPlugins();
                // Uninstalling runs first, then installing, then loading, so LoadPlugins sees the
                // result of both. InstallPlugins is called only when the plugin tmp folder exists
                // and holds at least one file.
                if (System.IO.Directory.Exists(cglobal.mglobal.PluginPath() + "tmp" + mglobal.gslash) && 
                    System.IO.Directory.GetFiles(cglobal.mglobal.PluginPath() + mglobal.gslash + "tmp" + mglobal.gslash).Length > 0){
                        cglobal.mglobal.InstallPlugins();
                }

                cglobal.mglobal.LoadPlugins();

                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings",
                  "language_pack6", "", ref Lang_Path);

                // The same language path goes into both Lang_Path and gLanguage before
                // LoadLanguage6 loads it.
                cglobal.Lang_Path = Lang_Path;

                cglobal.gLanguage = Lang_Path;
                cglobal.LoadLanguage6(Lang_Path);

                try{
                    // The mere presence of noautoupdate.txt in the application folder turns
                    // autoupdate off in the settings, whatever the file contains. A failure here
                    // is ignored.
                    if (System.IO.File.Exists(cglobal.mglobal.AppPath() + "noautoupdate.txt")){
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(),
                            "settings", "autoupdate", "0");
                    }
                }catch{}

                string utfsetting = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings",
                    "utfnotation", "kd", ref utfsetting);
                // Only the exact value "kd" selects FormD. Every other value, including an empty
                // one, selects FormC.
                if(utfsetting == "kd"){
                    cglobal.UTFNormalization = 
                        System.Text.NormalizationForm.FormD;
                }else
                    cglobal.UTFNormalization = 
                    System.Text.NormalizationForm.FormC;
                
                // This variable is reused to read forceNormalization, marc21_format,
                // b880NormalizationSpecialRulesEx and detectproxy in turn. Its value is therefore
                // only meaningful right after its own GetSettings call.
                var noNormalization = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings",
                    "forceNormalization", "false", ref noNormalization);
                // Only the exact string "true" turns forced normalization on.
                if(noNormalization == "true")
                    cglobal.bForceNormalization = true;
                else
                    cglobal.bForceNormalization = false;

                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings",
                    "marc21_format", "1", ref noNormalization);
                
                // When marc21_format is "1", the 880 special rules follow their own setting. With
                // any other value, IsMARC21Format is false and the 880 special rules are forced
                // on, whatever that setting says.
                if(noNormalization == "1") 
                {
                    cglobal.IsMARC21Format = true;
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings",
                        "b880NormalizationSpecialRulesEx", "1", ref noNormalization);
                    if(noNormalization == "1")
                        cglobal.g880SpecialRules = true;
                    else
                        cglobal.g880SpecialRules = false;

                        
                }
                else 
                {
                    cglobal.IsMARC21Format = false;
                    cglobal.g880SpecialRules = true;
                }

                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings",
                    "detectproxy", "0", ref noNormalization);
                
                // Proxy detection runs only for "1". Otherwise PublicProxy keeps whatever value
                // cglobal already holds.
                if(noNormalization == "1")
                    cglobal.PublicProxy = 
                        cglobal.mglobal.DetectInternetProxy();
            

                #region "Migrations"
                /* This has been slowing things down quite a bit on start-up. I'm just making 
                 * it so that these tasks run on their own thread, so as to not slow down 
                 * the startup of the application */
                Task.Run(() => {
                    // These validation tasks share objMigrate with the earlier tasks and are not
                    // awaited. Thread-pool threads are background threads, so a run that returns
                    // from Main quickly can end the process before they finish.
                    objMigrate.IsMarcXMLXSLTValid();
                });

                Task.Run(() => {
                    objMigrate.CheckOnlineSettingsFile();
                });

                Task.Run(() => {
                    objMigrate.IsConfigFileValidXML();
                });
                
                Task.Run(() => {
                    objMigrate.IsLinkedDataProfileValid();
                });
                #endregion



                #endregion
                #region "Arguement handling"
                string strOpenFile = "";
                if (args != null && args.Length > 0) {
                    // An editor is created for every launch that has arguments and is recorded in
                    // cglobal.hasLoaded. Only /e, /u, /p, /task and /etask use it. The /b, /m and
                    // default cases replace hasLoaded with another value.
                    meEditor x = new meEditor(null);
                    cglobal.hasLoaded = x;

                    if (args.Length < 1)
                        strOpenFile = "";

                    else if (args.Length > 2) {
                        // With more than two arguments, everything after the switch is joined with
                        // spaces to rebuild a path that was split. For example, ["/e", "C:\My",
                        // "Recs.mrk"] gives "C:\My Recs.mrk". /task, /etask and /oai take further
                        // positional arguments, so for them only args[1] is the file.
                        strOpenFile = String.Join(" ", args, 1, args.Length-1);
                        if(args[0].ToLower() == "/task" || 
                            args[0].ToLower() == "/etask" ||
                            args[0].ToLower() == "/oai")
                            strOpenFile = args[1];
                    
                    }else if(args.Length > 1){
                        // With exactly two arguments the file is args[1]. With one argument it is
                        // empty.
                        strOpenFile = args[1];
                    }else{strOpenFile = "";}

                    // If the chosen path does not exist, the raw Environment.CommandLine is
                    // searched for args[0]. When found, the text from that position, moved on by
                    // the argument count and trimmed of spaces, tabs and quote characters at both
                    // ends, replaces strOpenFile. If args[0] is not found, the path stays as it
                    // was.
                    if (!System.IO.File.Exists(strOpenFile)) {
                        string sCmdTest = Environment.CommandLine;
                        int position = sCmdTest.IndexOf(args[0]);
                        if (position > -1) {
                            string strcmdargs = sCmdTest.Substring(position + 
                                args.Length).Trim(" \t\"'".ToCharArray());
                            strOpenFile = strcmdargs;
                        }
                    }

                    // The switch is matched without case, so "/E" and "/e" behave the same.
                    switch (args[0].ToLower()) {
                        #region Edit Option Items
                        case "/e":
                        case "/u": {
                                /* Opens the MarcEditor window */
                                if (System.IO.File.Exists(strOpenFile)) {
                                    // Opening and immediately closing the file checks that it can
                                    // be read. An IOException, such as a sharing violation, is
                                    // shown in full and the main window opens instead.
                                    try {System.IO.File.OpenRead(strOpenFile).Close();}
                                    catch (System.IO.IOException ex) {
                                        MessageBox.Show(ex.ToString());
                                        Application.Run(new frmMain(true));
                                        return;
                                    }

                                    if (cglobal.IsWindows) {
                                        strOpenFile = cglobal.mglobal.ToLongName(strOpenFile);
                                    }

                                    // The status form is shown, and DoEvents lets it paint before
                                    // LoadFile, which blocks the UI thread. The form is closed
                                    // once loading ends.
                                    frmStatus frm_status = new frmStatus();
                                    frm_status.lbCaption.Text = "Processing data file, please wait.";
                                    frm_status.Text = "Loading File";
                                    frm_status.Show();
                                    Application.DoEvents();

                                    // The editor is shown first and gets a DoEvents pass plus 100
                                    // ms before LoadFile fills it.
                                    x.Show();
                                    Application.DoEvents();
                                    Thread.Sleep(100);
                                    x.LoadFile(strOpenFile, false, true, false);
                                    frm_status.Close();
                                    // Application.Run with no form keeps the message loop going
                                    // after the status form has closed. The loop ends only when
                                    // Application.Exit or ExitThread is called, not when a
                                    // particular window closes.
                                    Application.Run();
                                    return;
                                }

                                // Reached only when the path does not exist.
                                MessageBox.Show("Unable to locate file: " + strOpenFile, "MarcEdit 6.2");
                                Application.Run(new frmMain(true));
                                return;
                            }

                        case "/x": {
                                /*File Export*/

                                if (System.IO.File.Exists(strOpenFile)) {
                                    // The export form's Owner is a new main form that is created
                                    // but never shown. Application.Run ends when the export form
                                    // closes. A missing file ends the run without any window.
                                    TCPExport frm = new TCPExport();
                                    frm.Owner = new frmMain(false);
                                    frm.txtFile.Text = strOpenFile;
                                    Application.Run(frm);
                                    return;
                                }
                                else {return;}
                            }

                        case "/p": {
                                int IsValid;
                                int RecordCount = 0;
                                string outputfile = "";
                                // The MARC file is translated into this temp file, which the
                                // editor then opens.
                                outputfile = cglobal.mglobal.GenerateTempFile("");
                                var objEngine = cglobal.mglobal.CreateMARCEngine();
                                // A missing file raises FileNotFoundException, which is an
                                // IOException, so it also lands in this catch: the exception is
                                // shown and the main window opens.
                                try {System.IO.File.OpenRead(strOpenFile).Close();}
                                catch (System.IO.IOException ex) {
                                    MessageBox.Show(ex.ToString());
                                    Application.Run(new frmMain(true));
                                    return;
                                }

                                if (!System.IO.File.Exists(strOpenFile)) {
                                    Application.Run(new frmMain(true));
                                    return;
                                }
                            
                                    frmStatus frm_prog = new frmStatus();
                                    frm_prog.lbCaption.Text = "Processing data file, please wait.";
                                    frm_prog.Text = "Loading File";
                                    frm_prog.Show();
                                    Application.DoEvents();

                                string val = "";
                                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), 
                                "settings", "diacritics", "1", ref val);

                                // Only a diacritics setting of "0" passes the extra argument 2 to
                                // ReadMarc. Every other value uses the overload without it. In
                                // both cases the record count comes back through RecordCount.
                                if(val == "0")
                                    IsValid = objEngine.ReadMarc(ref strOpenFile, ref outputfile, ref RecordCount, 2);
                                else
                                    IsValid = objEngine.ReadMarc(ref strOpenFile, ref outputfile, ref RecordCount);
                                
                                // A ReadMarc result of zero or less closes the status form and
                                // opens the main window. Anything greater opens the editor on the
                                // translated output.
                                if (IsValid <= 0) {
                                    frm_prog.Close();
                                    Application.Run(new frmMain(true));
                                }
                                else {
                                    x.Show();
                                    x.LoadFile(outputfile, true, true, false);
                                    // The title is the MarcEditor caption from the language
                                    // dictionary, a colon, and the source file's name, so the
                                    // window shows the input name rather than the temp file's.
                                    x.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, 
                                        "meEditor", "title", "MarcEditor", true) + ": " + System.IO.Path.GetFileName(System.IO.Path.GetFileName(strOpenFile));

                                    Application.DoEvents();
                                    frm_prog.Close();
                                    // The change flag is cleared after loading, so the freshly
                                    // loaded text starts out unmodified.
                                    x.txt_change = false;
                                    x.ShowInTaskbar = true;
                                    Application.Run();
                                }
                                frm_prog.Close();
                                return;
                            }

                        case "/b":
                        case "/m": {
                                /* change case
                                 * 1) Translate 
                                 * 2) marc to mrk
                                 * 3) mrk to marc*/
                                var frm1 = new frmTools();
                                // For these switches, cglobal.hasLoaded points to the tools form
                                // instead of the editor created earlier.
                                cglobal.hasLoaded = frm1;
                                if (cglobal.IsWindows) 
                                {
                                    System.Text.StringBuilder strBuilder = 
                                        new System.Text.StringBuilder(255);
                                    strOpenFile = cglobal.mglobal.ToLongName(strOpenFile);
                                }

                                frm1.txt_Source.Text = strOpenFile;
                                
                                // The destination is proposed in the source's folder with the
                                // other extension. For example, "/m C:\data\recs.mrk" proposes
                                // "C:\data\recs.mrc" with pSetFunction 1, and "/b
                                // C:\data\recs.mrc" proposes "C:\data\recs.mrk" with pSetFunction
                                // 0. The extension test ignores case, while args[0] is compared as
                                // given.
                                if (args[0] == "/m" && strOpenFile.ToLower().EndsWith(".mrk")) {
                                    string strDstFile = (new System.IO.FileInfo(strOpenFile)).DirectoryName;
                                    string strFilename = System.IO.Path.GetFileNameWithoutExtension(strOpenFile);
                                    if (!strDstFile.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                                        strDstFile += System.IO.Path.DirectorySeparatorChar;
                                    strDstFile += strFilename + ".mrc";
                                    // If the proposed name already exists, NextAvailableFilename
                                    // supplies another. If that call throws, the destination is
                                    // left empty.
                                    if (System.IO.File.Exists(strDstFile)) {
                                        try {
                                            strDstFile = cglobal.mglobal.NextAvailableFilename(strDstFile);
                                        }
                                        catch {
                                            strDstFile = "";
                                        }
                                    }
                                    frm1.txt_Dest.Text = strDstFile;
                                    frm1.pSetFunction = 1;
                                }
                                else if (args[0] == "/b" && strOpenFile.ToLower().EndsWith(".mrc")) {
                                    string strDstFile = (new System.IO.FileInfo(strOpenFile)).DirectoryName;
                                    string strFilename = System.IO.Path.GetFileNameWithoutExtension(strOpenFile);
                                    if (!strDstFile.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                                        strDstFile += System.IO.Path.DirectorySeparatorChar;
                                    strDstFile += strFilename + ".mrk";
                                    if (System.IO.File.Exists(strDstFile)) {
                                        try {
                                            strDstFile = cglobal.mglobal.NextAvailableFilename(strDstFile);
                                        }
                                        catch {
                                            strDstFile = "";
                                        }
                                    }
                                    frm1.txt_Dest.Text = strDstFile;
                                    frm1.pSetFunction = 0;
                                }
                                else {
                                    frm1.txt_Source.Text = "";
                                    frm1.txt_Dest.Text = "";
                                    frm1.pSetFunction = 0;
                                }
                                // The MARC-8 option is disabled on every launch through these
                                // switches.
                                frm1.ck_Marc8.Enabled = false;
                                frm1.Show();
                                // As with /e, the loop runs without a main form, so closing the
                                // tools window on its own does not end it.
                                Application.Run();
                                return;
                            }
                        #endregion
                        #region "Headless command-lines"
                        // Expects: /task, task file, input file, output file, log argument, and an
                        // optional verbose flag, for example "/task t.txt in.mrk out.mrk run.log
                        // 1". strOpenFile holds only args[1] here.
                        case "/task": {

                            if (System.IO.File.Exists(strOpenFile)){
                                // If the task file cannot be opened for reading, the process exits
                                // quietly with no message.
                                try{System.IO.File.OpenRead(strOpenFile).Close();
                                }catch{Application.Exit(); return;}

                                if (cglobal.IsWindows){
                                    System.Text.StringBuilder strBuilder =
                                        new System.Text.StringBuilder(255);
                                    strOpenFile = cglobal.mglobal.ToLongName(strOpenFile);
                                }
                                Application.DoEvents();
                                Thread.Sleep(100);
                                string arg1 =  args[2];
                                string arg2 = args[3];
                                string arg3 = args[4];
                                //Verbose logging!
                                bool bVerbose = false;
                                // Verbose logging is on when a sixth argument equals "1", and
                                // always on off Windows.
                                if (args.Length >= 6 && args[5] == "1") bVerbose = true;
                                if(!cglobal.IsWindows) bVerbose = true;

                                // The input is loaded into the editor, which is never shown. The
                                // task file is applied with args[4] as RunTask's third argument,
                                // and the result is saved to args[3].
                                x.LoadFile(arg1, false, true, false);
                                x.RunTask(strOpenFile, true, arg3, bVerbose);
                                x.SaveFile(arg2);
                                Application.Exit();
                                return;
                            }
                            else {
                                // A missing task file is reported, and the main window opens.
                                MessageBox.Show("Unable to locate file: " + strOpenFile, "MarcEdit 7.2");
                                Application.Run(new frmMain(true));
                                return;
                            }
                        }

                        case "/etask":{
                            /* Mobius Interactive Task */

                            if (System.IO.File.Exists(strOpenFile))
                            {
                                // The data file comes from the third argument, or else the user
                                // picks it in a file dialog. Cancelling the dialog exits without
                                // running anything.
                                string strDstFile = "";
                                if (args.Length >= 3) {
                                    strDstFile = args[2];
                                }
                                else {
                                    System.Windows.Forms.OpenFileDialog openfileformat = new System.Windows.Forms.OpenFileDialog();
                                    openfileformat.Filter = "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|XML File (*.xml)|*.xml|MARC21XML (*.mrcx)|*.mrcx|RDF Files (*.rdf)|*.rdf|Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
                                    openfileformat.FilterIndex = 0;

                                    if (openfileformat.ShowDialog() != DialogResult.OK){
                                        Application.Exit();
                                        return;
                                    }
                                    else
                                        strDstFile = openfileformat.FileName;
                                }

                                Application.DoEvents();
                                Thread.Sleep(100);

                                // Results and log are written next to the data file, with suffixes
                                // appended to its full name. For example, "C:\d\recs.mrk" gives
                                // "C:\d\recs.mrk.rev.mrk" and "C:\d\recs.mrk.log".
                                string outputfile = strDstFile + ".rev" +
                                    System.IO.Path.GetExtension(strDstFile);
                                string logFile = strDstFile + ".log";
                                x.LoadFile(strDstFile, false, true, false);
                                // Unlike /task, verbose logging is off here regardless of
                                // platform.
                                x.RunTask(strOpenFile, true, logFile, false);
                                x.SaveFile(outputfile, false, false);
                                cglobal.mglobal.RaiseMessage("Task Completed.\nLog File: "
                                    + logFile + "\nResults File: " + outputfile);
                                Application.Exit();
                                return;
                            }
                            else {
                                // A missing task file exits without any message.
                                Application.Exit();
                                return;
                            }
                        }


                        // args[1] is a job file of tab-separated harvest lines, and args[2] is the
                        // output. The job file is rewritten during the run, and a successful
                        // harvest stores today's date in that line's from column, so the next run
                        // reads it as its from date. Everything is logged once, to the job file's
                        // path plus ".log".
                        case "/oai": {
                                string strOAIProps = strOpenFile;
                                string strOAILog = strOAIProps + ".log";

                                // A missing job file returns without writing a log.
                                if (!System.IO.File.Exists(strOAIProps))
                                    return;

                                string strOutputFileName = "";
                                // When there is no third argument, the IndexOutOfRangeException is
                                // caught, the problem is logged, and the job does not run.
                                try {
                                    strOutputFileName = args[2];
                                }
                                catch {
                                    cglobal.mglobal.LogString(strOAILog, "No destination file has been defined.  OAI Job not run");
                                    return;
                                }

                                if (strOAIProps.Trim().Length > 0) {
                                    bool bSetdata = false;
                                    bool bRawdata = false;

                                    System.IO.StreamReader objRead = new System.IO.StreamReader(strOAIProps, false);
                                    System.Collections.ArrayList arrString = new System.Collections.ArrayList();
                                    string inputString = "";

                                    // Lines starting with "#setdata" or "#rawdata" only set flags.
                                    // Every other non-blank line becomes a harvest entry, so blank
                                    // lines are dropped from the rewritten file.
                                    while (objRead.Peek() > -1) {
                                        inputString = objRead.ReadLine();
                                        if (inputString.StartsWith("#setdata"))
                                            bSetdata = true;
                                        else if (inputString.StartsWith("#rawdata"))
                                            bRawdata = true;
                                        else {
                                            /* Walk items */
                                            if (inputString.Trim().Length > 0) {
                                                arrString.Add(inputString);
                                            }
                                        }
                                    }

                                    objRead.Close();

                                    #region "Prepare environment"
                                    //Backup the config file.
                                    try {
                                        // The .bak copy overwrites any earlier backup before the
                                        // job file is rewritten. If the copy fails, the job
                                        // continues anyway.
                                        System.IO.File.Copy(strOAIProps, strOAIProps + ".bak", true);
                                    }
                                    catch { }

                                    // With no harvest lines, the job file is not rewritten and no
                                    // log is written.
                                    if (arrString.Count > 0) {
                                        // In raw mode the output argument is a folder: a separator
                                        // is appended and the folder is created if missing.
                                        // Otherwise it is a single file, deleted first so the
                                        // harvests append to a fresh file.
                                        if (bRawdata) {
                                            if (!strOutputFileName.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                                                strOutputFileName += System.IO.Path.DirectorySeparatorChar;
                                            if (!System.IO.Directory.Exists(strOutputFileName)) {
                                                try {
                                                    System.IO.Directory.CreateDirectory(strOutputFileName);
                                                }
                                                catch { }
                                            }
                                        }
                                        else
                                            if (System.IO.File.Exists(strOutputFileName)) {
                                                try {
                                                    System.IO.File.Delete(strOutputFileName);
                                                }
                                                catch { }
                                            }
                                        // The job file is reopened for writing, truncated, as
                                        // UTF-8 without a BOM, while its lines are still held in
                                        // arrString. The flag lines go back first, and each
                                        // harvest line is written back in every branch of the loop
                                        // below.
                                        System.IO.StreamWriter objSave = new System.IO.StreamWriter(strOAIProps, false, new UTF8Encoding(false));
                                        if (bSetdata)
                                            objSave.WriteLine("#setdata");
                                        if (bRawdata)
                                            objSave.WriteLine("#rawdata");
                                        #endregion

                                        string strLog = "";

                                        #region "Iterate through harvest items"
                                        foreach (string line in arrString) {
                                            clsOAIHarvest oai = new clsOAIHarvest();
                                            // Columns: 0 base URL, 1 set, 2 metadata prefix code,
                                            // 3 crosswalk, 4 from date, 6 engine, 7 user agent, 8
                                            // timeout, 9 proxy; a line with fewer than three columns
                                            // is padded, and the harvester's defaults fill the gaps.
                                            string[] ArgumentArray = line.Split("\t".ToCharArray());
                                            // Padding leaves null entries, which String.Join
                                            // writes out as empty columns.
                                            if (ArgumentArray.Length < 3) Array.Resize(ref ArgumentArray, 3);
                                            Hashtable OAIData = new Hashtable();
                                            if (bRawdata)
                                                OAIData["israw"] = "true";
                                            OAIData["baseURL"] = ArgumentArray[0];
                                            OAIData["set"] = ArgumentArray[1];
                                            // The codes "0" to "3" map to prefix names. Any other
                                            // text is passed through unchanged as the prefix.
                                            switch (ArgumentArray[2]) {
                                                case "0":
                                                    OAIData["prefix"] = "dublin core"; break;
                                                case "1":
                                                    OAIData["prefix"] = "oai marc"; break;
                                                case "2":
                                                    OAIData["prefix"] = "mods"; break;
                                                case "3":
                                                    OAIData["prefix"] = "marc21xml";
                                                    break;
                                                default:
                                                    OAIData["prefix"] = ArgumentArray[2];
                                                    break;
                                            }

                                            // Each shortfall below pads ArgumentArray further, so
                                            // the line written back gains empty columns. A
                                            // three-column line "url\tset\t3" ends up with nine
                                            // columns, with index 4 holding the harvest date once
                                            // one is set.
                                            if (ArgumentArray.Length < 5) {
                                                OAIData["from"] = "";
                                                Array.Resize(ref ArgumentArray, 5);
                                                ArgumentArray[4] = "";
                                            }
                                            else { OAIData["from"] = ArgumentArray[4]; }
                                            // In raw mode the crosswalk slot carries the output
                                            // folder instead of column 3.
                                            if (!bRawdata)
                                                OAIData["crosswalk"] = ArgumentArray[3];
                                            else
                                                OAIData["crosswalk"] = strOutputFileName;

                                            if (ArgumentArray.Length < 7) {
                                                OAIData["engine"] = "";
                                                Array.Resize(ref ArgumentArray, 6);
                                            }
                                            else {
                                                OAIData["engine"] = ArgumentArray[6];
                                            }

                                            if (ArgumentArray.Length >= 8)
                                                OAIData["useragent"] = ArgumentArray[7];
                                            else
                                                Array.Resize(ref ArgumentArray, 7);

                                            if (ArgumentArray.Length >= 9)
                                                OAIData["timeout"] = ArgumentArray[8];
                                            else
                                                Array.Resize(ref ArgumentArray, 8);

                                            if (ArgumentArray.Length >= 10)
                                                OAIData["proxy"] = ArgumentArray[9];
                                            else
                                                Array.Resize(ref ArgumentArray, 9);

                                            Application.DoEvents();

                                            #region "Harvest"
                                            try {
                                                // In normal mode, a non-blank harvest file is
                                                // appended to the output, today's date in yyyy-MM-dd
                                                // form replaces column 4, and the harvest file is
                                                // then deleted. A blank result keeps the old date.
                                                string outputFileHarvest = oai.HarvestResource(OAIData);
                                                if (!bRawdata) {
                                                    if (outputFileHarvest.Trim().Length > 0) {
                                                        oai.AppendFile(outputFileHarvest, strOutputFileName);
                                                        ArgumentArray[4] = System.DateTime.Now.Year.ToString() + "-" + System.DateTime.Now.Month.ToString("00") + "-" + System.DateTime.Now.Day.ToString("00");
                                                        objSave.WriteLine(String.Join("\t", ArgumentArray));
                                                    }
                                                    else {
                                                        objSave.WriteLine(String.Join("\t", ArgumentArray));
                                                    }
                                                    #endregion
                                                    try {
                                                        System.IO.File.Delete(outputFileHarvest);
                                                    }
                                                    catch { }
                                                }
                                                else
                                                    objSave.WriteLine(String.Join("\t", ArgumentArray));
                                            }
                                            catch {
                                                // Any failure while harvesting or appending still
                                                // writes the line back unchanged, so no job entry is
                                                // lost from the file.
                                                objSave.WriteLine(String.Join("\t", ArgumentArray));
                                            }

                                            #region "Log"
                                            // One block per harvest line records the host, the
                                            // set, the harvester's record and token counters, and
                                            // its LastError text.
                                            strLog = strLog +
                                                    "Host: " + OAIData["baseURL"] + "\n" +
                                                    "Set: " + OAIData["set"] + "\n" +
                                                    "Total Records Processed: " + oai.TotalRecords + "\n" +
                                                    "Total ResumptionTokens: " + oai.TotalTokens + "\n" +
                                                    "OAI Error Messages: \n" + oai.LastError +
                                                        "\n**********************************************************\n";
                                            #endregion
                                        }

                                        #endregion

                                        objSave.Close();
                                        // When the output ends with ".mrc", the appended harvest
                                        // is read as mnemonic text. ReadMnemonic translates it
                                        // into a temp file, which then overwrites the output. A
                                        // negative ReadMnemonic result leaves the output as it is,
                                        // and a failed copy puts a warning at the top of the log.
                                        if (strOutputFileName.EndsWith(".mrc")) {
                                            var objEngine = cglobal.mglobal.CreateMARCEngine();
                                            string outputfile = cglobal.mglobal.GenerateTempFile("");
                                            int errorCR = 0;
                                            if (objEngine.ReadMnemonic(ref strOutputFileName, ref outputfile, ref errorCR) > -1) {
                                                try {
                                                    System.IO.File.Copy(outputfile, strOutputFileName, true);
                                                }
                                                catch {
                                                    strLog = "Harvested data could not be translated...Check the results for errors." +
                                                        System.Environment.NewLine + strLog;
                                                }
                                            }
                                        }
                                        // The output path header goes before all the per-host
                                        // blocks.
                                        strLog = "Output File: " + strOutputFileName + "\n" +
                                            "**********************************************************\n" +
                                            strLog;
                                        cglobal.mglobal.LogString(strOAILog, strLog);
                                    }
                                }
                                return;
                            }
                        case "/guiexe":{
                            // args[1] picks the form: "0" tools, "1" editor, "2" to "4" the other
                            // forms, and any other value the main window.
                            string selection = args[1].ToLower();
                            switch (selection) {
                                case "0":
                                    frmTools frm0 = new frmTools();
                                    frm0.Show();
                                    break;
                                case "1":
                                    meEditor frm = new meEditor(null);
                                    frm.Show();
                                    break;

                                case "2":
                                    Application.Run(new frmQueryLite(true));
                                    break;

                                case "3":                                    
                                    Application.Run(new me_tabbed.frmMain(true));
                                    break;

                                case "4":
                                    Application.Run(new frmvalidator(true));
                                    break;

                                default:
                                    Application.Run(new frmMain(true));
                                    break;
                            }
                            // Cases 0 and 1 only Show a form, so this loop keeps them running.
                            if (selection == "0" || selection == "1") Application.Run();
                            return;
                        }
                        #endregion
                        case "/headless":{
                            try{
                                // The pid lets the editor find this watcher (mglobal.WatcherProcesses).
                                System.IO.File.WriteAllText(cglobal.mglobal.UserDataPath() + "watcher.pid", System.Diagnostics.Process.GetCurrentProcess().Id.ToString());
                                // Any exception while writing the pid file or running the headless
                                // form is swallowed, and Main returns.
                                Application.Run(new frmHeadless());
                            }catch{}
                            break;
                        }
                        default:
                            // In the default case hasLoaded receives the string "1" rather than a
                            // form. A first argument that matches no case opens the main window.
                            cglobal.hasLoaded = "1";
                            Application.Run(new frmMain(true));
                            break;
                    }
                }
                else {
                    // With no arguments, the main window opens, and closing it ends the message
                    // loop.
                    cglobal.hasLoaded = "1";
                    Application.Run(new frmMain(true));
                }
                #endregion
        }

        /// <summary>
        /// Cleans up in a fixed order: the temp collection, then the logs, then the temp files. The
        /// first exception skips the remaining steps without any message.
        /// </summary>
        private static void OnProcessExit(object sender, EventArgs e) {

            //Delete temp files... If successful, app will close.
            try {
                cglobal.TmpColl.Delete();
                cglobal.mglobal.CleanLogs(false);
                cglobal.mglobal.CleanTempFiles();
            }
            catch {}
        }


        #region "Error Handling"
        private static void CurrentDomain_UnhandledException(object sender, 
        UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception)e.ExceptionObject;
            MessageBox.Show("Unrecoverable error:  application will terminate.\n" + 
                ex.Message + "\n"
                + ex.Source);

            try
            {
                Application.ExitThread();
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Handles exceptions thrown on the UI thread inside a message loop. Because this handler
        /// is attached, Windows Forms keeps running after it returns instead of ending the process.
        /// The error is logged first and then shown in a modal frmResults dialog. If logging or the
        /// dialog throws, a plain message box shows the same text.
        /// </summary>
        private static void Application_ThreadException(object sender, 
        ThreadExceptionEventArgs e)
        {
            try {
                cglobal.mglobal.LogError(MyException.DisplayMessage(e.Exception));
                frmResults frm = new frmResults();
                frm.Text = "Application Error Encountered";
                frm.rEdit.Text = MyException.DisplayMessage(e.Exception);
                frm.ShowDialog();
            }
            catch {
                MessageBox.Show(MyException.DisplayMessage(e.Exception));
            }
        }
        #endregion
    }
}
