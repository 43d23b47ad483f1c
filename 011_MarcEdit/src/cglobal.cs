/*
 * Holds process-wide static state for the application: platform flags, the main form and helper
 * objects, the proxy, theme and language tables, and a private font collection. The normalization,
 * MARC21 and 880 flag properties copy their value into StringNormalizations on every get and set,
 * so that class always holds whatever this class last stored or returned. LoadTheme fills
 * THEME_PROPERTIES from an XML theme file. LoadLanguage6 builds a section-to-element table from a
 * language file and records sound attributes in the sound table as it goes. Setting IsWindows and
 * reading UseMARC_Namespace both read the settings file at mglobal.XMLPath().
 */
using MarcEdit.Essentials;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Net;
using System.CodeDom.Compiler;

namespace MarcEdit
{
    public class cglobal
    {
        /// <summary>
        /// Global Values
        /// </summary>
        internal static clsTaskClipboard _TaskClipboard = new clsTaskClipboard();
        private static bool pisMac = false;

        /// <summary>
        /// P/Invoke into gdi32 used by LoadPrivateFonts; SetLastError lets a caller read the Win32
        /// error through Marshal.GetLastWin32Error, although LoadPrivateFonts ignores the return
        /// value.
        /// </summary>
        [DllImport("gdi32.dll", SetLastError=true, CharSet= CharSet.Auto)]
        public static extern int RemoveFontResourceEx(string lpszFilename, int fl,
            IntPtr pdv);

        /// <summary>
        /// Plain flag, but IsWindows checks it: while it is true, IsWindows reports false no matter
        /// what was assigned to it.
        /// </summary>
        public static bool IsMac
        {
            get
            {
                return pisMac;
            }
            set
            {
                pisMac = value;
            }
        }

        private static string pmonopath = "";
        private static bool pbForceNormalization = false;

        /// <summary>
        /// Both accessors copy the local value into StringNormalizations, so even a read overwrites
        /// any value set directly on that class with the one held here.
        /// </summary>
        internal static bool bForceNormalization
        {
            get
            {
                MarcEdit.Essentials.StringNormalizations.bForceNormalization = pbForceNormalization;
                return pbForceNormalization;
            }
            set
            {
                pbForceNormalization = value;
                MarcEdit.Essentials.StringNormalizations.bForceNormalization = pbForceNormalization;
            }
        }

        /// <summary>
        /// Read-only alias of UTFNormalization; the getter of UTFNormalization already pushes the
        /// value into StringNormalizations, so the assignment here writes the same value a second
        /// time.
        /// </summary>
        internal static NormalizationForm UseNormalization
        {
            get 
            { 
                MarcEdit.Essentials.StringNormalizations.UseNormalization = UTFNormalization;
                return UTFNormalization; 
            }
        }

        /// <summary>
        /// Backing field for IsWindows; it stays false until the setter runs.
        /// </summary>
        private static bool pIsWindows = false;
        /// <summary>
        /// Scale factor relative to 96 DPI; it stays 1 until gfrmMain is assigned.
        /// </summary>
        private static float dpi_mod = 1F;

        /// <summary>
        /// Shared temp file collection; files added without the keep flag are deleted when the
        /// collection is disposed or its Delete method is called.
        /// </summary>
        public static TempFileCollection TmpColl = new TempFileCollection();

        private static bool pdebug_mode = false;
        /// <summary>
        /// Normalization defaults to FormD, canonical decomposition, until UTFNormalization is set.
        /// </summary>
        private static NormalizationForm pUTFNormalization = NormalizationForm.FormD;

        private static IWebProxy pProxy = null;
        private static bool pAllowZ3950 = true;

        /// <summary>
        /// Counter kept apart from pEditors, the backing field of gEditors; nothing in this class
        /// changes it.
        /// </summary>
        internal static int pEditorInstances = 0;

        /// <summary>
        /// Theme values grouped by scope. A default instance, which LoadTheme stores on any
        /// failure, has all four fields null. global and marceditor map names such as font_color to
        /// colour strings, and overrides maps "menus" and "links" to nested tables. Because this is
        /// a struct, its copies share the same Hashtable objects.
        /// </summary>
        public struct THEME_PROPERTIES
        {
            public string theme_name;
            public Hashtable global;
            public Hashtable marceditor;
            public Hashtable overrides;

            internal THEME_PROPERTIES(string ptheme_name, Hashtable pglobal, Hashtable pmarceditor, Hashtable poverrides)
            {
                theme_name = ptheme_name;
                global = pglobal;
                marceditor = pmarceditor;
                overrides = poverrides;
            }
        }
        
        /// <summary>
        /// Null means no translation table is loaded; LoadLanguage6 also leaves it null for English
        /// when no other language was loaded.
        /// </summary>
        private static Hashtable hlanguage = null;
        /// <summary>
        /// Filled by LoadLanguage6 with keys of the form "section|element"; nothing in this class
        /// clears it.
        /// </summary>
        private static Hashtable hsoundtable = new Hashtable();
        private static THEME_PROPERTIES pTheme = new THEME_PROPERTIES();

        /// <summary>
        /// Disposes the shared collection. Nothing here recreates pfc, so this call belongs after
        /// all use of the private fonts.
        /// </summary>
        internal static void ReleasePrivateFonts()
        {
            if (!IsWindows)
                return;

            pfc.Dispose();
        }

        /// <summary>
        /// Windows only. If the private fonts folder is missing and the shadow config data has a
        /// fonts folder, that folder is copied over first, so a first run seeds the user folder
        /// before any fonts are loaded.
        /// </summary>
        internal static void LoadPrivateFonts()
        {
            if (!IsWindows)
                return;

            if (!Directory.Exists(mglobal.PrivateFontsPath()) && Directory.Exists(mglobal.ShadowConfigsDataPath() + "fonts"))
            {
                mglobal.CopyFolder(mglobal.ShadowConfigsDataPath() + "fonts", mglobal.PrivateFontsPath(), true);
            }


            if (Directory.Exists(mglobal.PrivateFontsPath()))
            {
                string[] fonts = Directory.GetFiles(mglobal.PrivateFontsPath());
                // Each file is tried on its own. An exception from one file is swallowed, so the
                // remaining files still load.
                for (int i = 0; i < fonts.Length; i++)
                {
                    try
                    {
                        pfc.AddFontFile(fonts[i]);
                        /* make sure the font is removed properly when the program exits */
                        RemoveFontResourceEx(fonts[i], 0x10, IntPtr.Zero);
                    }
                    catch (Exception ex) { }

                }
            }

        }

        /// <summary>
        /// The current theme printing properties
        /// </summary>
        public static THEME_PROPERTIES Theme_Settings
        {
            // Returns a struct copy: assigning a field on the returned value does not change the
            // stored theme, but editing its Hashtables does.
            get { return pTheme; }
            set { pTheme = value; }
        }
        

        /// <summary>
        /// A list of Macros that we should ignore with regards to inserting into a file.  
        /// This will allow us to make sure that users don't accidentally break random stuff.
        /// </summary>
        private static string pIgnore_4_Insert = "";
        public static Dictionary<string, string> ClickStream = new Dictionary<string, string>();
        /// <summary>
        /// Shared collection that LoadPrivateFonts fills and ReleasePrivateFonts disposes.
        /// </summary>
        public static PrivateFontCollection pfc = new PrivateFontCollection();
        public static object hasLoaded = null;
        public static bool PlayClick = false;
        public static string Ignore_4_Insert
        {
            get
            {
                return pIgnore_4_Insert;
            }
            set
            {
                pIgnore_4_Insert = value;
            }
        }

        /// <summary>
        /// Two public flags declared together; both start false.
        /// </summary>
        public static bool IsHeadless = false, IsDebug = false;

        #region non-read/write global values
        public const string MARCEDIT_WEBSITE = "https://marcedit.example/";

        /// <summary>
        /// General store location for RDA remote file
        /// </summary>
        public const string RDA_REMOTE_PATH = MARCEDIT_WEBSITE + "software/rda_abbrev.txt";

        /// <summary>
        /// User agent sent with HTTP requests
        /// </summary>
        public const string HTTPUSERAGENT = "MarcEdit 7.7";

        /// <summary>
        /// English file
        /// </summary>
        public const string US_ENGLISH = "english.xml";

        /// <summary>
        /// Language hashtable
        /// </summary>
        public static Hashtable hLanguage6
        {
            // Maps each section name to a Hashtable of element name to text, as LoadLanguage6
            // builds it; null when no table is loaded.
            get { return hlanguage; }
            set { hlanguage = value; }
        }

        /// <summary>
        /// Sound hashtable
        /// </summary>
        public static Hashtable hSoundTable
        {
            get { return hsoundtable; }
            set { hsoundtable = value; }
        }
        #endregion non-read/write global values
        #region boolean read/write global values

        /// <summary>
        /// Backing field for g880SpecialRules; false by default.
        /// </summary>
        private static bool p880SpecialRules = false;

        public static bool AllowZ3950
        {
            get { return pAllowZ3950; }
            set { pAllowZ3950 = value; }
        }

        public static bool UseMARC_Namespace
        {
            // Reads xslt/namespace from the settings file on every access, with "0" as the
            // default. Only the exact string "1" yields true, so "true" or " 1" both give false.
            get
            {
                string val = "0";
                cxmlini.GetSettings(mglobal.XMLPath(), "xslt", "namespace", "0", ref val);
                if (val == "1")
                    return true;
                else
                    return false;
            }
        }

        #endregion boolean read/write global values
        #region global object classes
        private static mglobal pmglobal;
        private static cxmlini pcxmlini;
        private static XmlDocument pobjDoc;
        #endregion
        #region global var read/write global values

        private static string planguage;
        private static string plang_path;
        private static bool pIsMARC21 = false;

        /// <summary>
        /// Plain substring test: "=880  \\$6245-01" returns true and "=245  10$aTitle" returns
        /// false. The match can occur anywhere in the string, not only at the start, and a null
        /// argument throws NullReferenceException.
        /// </summary>
        public static bool DoStupid880(string s)
        {
            if (s.IndexOf("=880") > -1)
                return true;
            return false;
        }

        public static bool IsMARC21Format
        {
            // Same mirroring pattern as bForceNormalization: reading or writing pushes the value
            // into StringNormalizations.IsMARC21Format.
            get
            {
                MarcEdit.Essentials.StringNormalizations.IsMARC21Format = pIsMARC21;
                return pIsMARC21;
            }
            set
            {
                pIsMARC21 = value;
                MarcEdit.Essentials.StringNormalizations.IsMARC21Format = value;
            }
        }
        /// <summary>
        /// When Joining rows with a linking field, if the field is 880, normal merging rules are ignroed and instead data is just appended on to the end of the merged row.
        /// </summary>
        public static bool g880SpecialRules
        {
            // Get and set both copy the flag into StringNormalizations, keeping the two in step.
            get 
            {
                MarcEdit.Essentials.StringNormalizations.g880SpecialRules = p880SpecialRules;
                return p880SpecialRules; 
            }
            set
            { 
                p880SpecialRules = value;
                MarcEdit.Essentials.StringNormalizations.g880SpecialRules = p880SpecialRules; 
            }
        }
        /// <summary>
        /// Defines how MarcEdit handles UTF8 normalization; MarcEdit really only is concerned with making sure that incoming data is properly normalized to save processing time.
        /// </summary>
        public static NormalizationForm UTFNormalization
        {
            // Reads and writes both push the form into StringNormalizations.UseNormalization.
            get 
            {
                MarcEdit.Essentials.StringNormalizations.UseNormalization = pUTFNormalization;
                return pUTFNormalization; 
            }
            set
            {
                pUTFNormalization = value;
                MarcEdit.Essentials.StringNormalizations.UseNormalization = pUTFNormalization;
            }
        }

        /// <summary>
        /// Defines the proxy data needed to work through possible proxy servers that would otherwise 
        /// block http requests from MarcEdit
        /// </summary>
        public static IWebProxy PublicProxy
        {
            // When this is null, clsHttpConnect leaves the handler's default proxy setting in
            // place.
            get
            {
                return pProxy;
            }
            set
            {
                pProxy = value;
            }
        }

        
        public static bool Debug_Mode
        {
            get { return pdebug_mode; }
            set
            {
                pdebug_mode = value;
            }
        }


        /// <summary>
        /// Global variable to access the mono path.  If this is false; the program needs to behave differently.
        /// </summary>
        public static string MonoPath
        {
            get
            {
                return pmonopath;
            }
            set
            {
                pmonopath = value;
            }
        }


        public static float DPI_MOD
        {
            get { return dpi_mod; }
            // Set by gfrmMain from the form's horizontal DPI; the cast in the setter changes
            // nothing, because the value is already a float.
            set
            {
                dpi_mod = (float)value;
            }
        }
        #endregion


        #region global object read/write values
        public static bool IsWindows
        {
            // IsMac takes precedence. While it is true the backing field is reset to false, so
            // IsWindows keeps reporting false even after IsMac is cleared, until IsWindows is
            // assigned again.
            get
            {
                if (IsMac == true)
                    pIsWindows = false;
                return pIsWindows;

            }
            // Every assignment also reloads MonoPath from the settings/mono_path entry, defaulting
            // to "mono", whatever value is assigned.
            set
            {
                string sMonoPath = "";
                cxmlini.GetSettings(mglobal.XMLPath(), "settings", "mono_path", "mono", ref sMonoPath);
                MonoPath = sMonoPath;
                pIsWindows = value;
            }
        }
        #endregion

        #region Language/theme procs

        /// <summary>
        /// Combines the name with the theme folder, then builds a fresh THEME_PROPERTIES from it. A
        /// missing file, or any exception (shown in a message box), resets the theme to the
        /// all-null default. Only the first node that matches each path is read.
        /// </summary>
        public static void LoadTheme(string sfile)
        {
            sfile = Path.Combine(mglobal.ThemeDataPath(), sfile);
            if (sfile == null || sfile.Trim().Length == 0 || File.Exists(sfile) == false)
            {
                cglobal.Theme_Settings = new THEME_PROPERTIES();
                return;
            }

            try
            {
                THEME_PROPERTIES theme_settings = new THEME_PROPERTIES();
                XmlDocument objDoc = new XmlDocument();
                objDoc.Load(sfile);
                XmlNode objNode;

                objNode = objDoc.SelectSingleNode("/theme/name");
                if (objNode != null)
                    theme_settings.theme_name = objNode.InnerText;

                Hashtable global_settings = new Hashtable();
                objNode = objDoc.SelectSingleNode("/theme/global/font_color");
                if (objNode != null)
                    global_settings.Add("font_color", objNode.InnerText);
                objNode = objDoc.SelectSingleNode("/theme/global/background_color");
                if (objNode != null)
                    global_settings.Add("background_color", objNode.InnerText);
                objNode = objDoc.SelectSingleNode("/theme/global/highlight_color");
                if (objNode != null)
                    global_settings.Add("highlight_color", objNode.InnerText);
                objNode = objDoc.SelectSingleNode("/theme/global/group_color");
                if (objNode != null)
                    global_settings.Add("group_color", objNode.InnerText);

                // A section with no recognised values stays null rather than becoming an empty
                // table, so readers of the theme must check for null.
                if (global_settings.Count > 0)
                    theme_settings.global = global_settings;


                Hashtable marceditor_settings = new Hashtable();
                objNode = objDoc.SelectSingleNode("/theme/marceditor/font_color");
                if (objNode != null)
                    marceditor_settings.Add("font_color", objNode.InnerText);
                objNode = objDoc.SelectSingleNode("/theme/marceditor/background_color");
                if (objNode != null)
                    marceditor_settings.Add("background_color", objNode.InnerText);
                
                if (marceditor_settings.Count > 0)
                    theme_settings.marceditor = marceditor_settings;

                
                // Two-level table: "menus" and "links" each hold their own table, and each is
                // added only when it has entries.
                Hashtable ptheme_override = new Hashtable();
                Hashtable menus_override = new Hashtable();
                objNode = objDoc.SelectSingleNode("/theme/overrides/menus/font_color");
                if (objNode != null)
                    menus_override.Add("font_color", objNode.InnerText);
                objNode = objDoc.SelectSingleNode("/theme/overrides/menus/background_color");
                if (objNode != null)
                    menus_override.Add("background_color", objNode.InnerText);
                if (menus_override.Count > 0)
                    ptheme_override.Add("menus", menus_override);

                Hashtable links_override = new Hashtable();
                objNode = objDoc.SelectSingleNode("/theme/overrides/links/font_color");
                if (objNode != null)
                    links_override.Add("font_color", objNode.InnerText);
                objNode = objDoc.SelectSingleNode("/theme/overrides/links/visited_font_color");
                if (objNode != null)
                    links_override.Add("visited_font_color", objNode.InnerText);
                objNode = objDoc.SelectSingleNode("/theme/overrides/links/behavior");
                if (objNode != null)
                {
                    // Matching is case-insensitive, so "Hover" becomes
                    // LinkBehavior.HoverUnderline. An unknown text such as "blink" is stored as
                    // the raw string, so the "behavior" value can be either a LinkBehavior or a
                    // string.
                    switch (objNode.InnerText.ToLower())
                    {
                        case "always":
                            links_override.Add("behavior", LinkBehavior.AlwaysUnderline);
                            break;
                        case "hover":
                            links_override.Add("behavior", LinkBehavior.HoverUnderline);
                            break;
                        case "none":
                            links_override.Add("behavior", LinkBehavior.NeverUnderline);
                            break;

                    }
                    if (!links_override.ContainsKey("behavior"))
                        links_override.Add("behavior", objNode.InnerText);
                }

                if (links_override.Count > 0)
                    ptheme_override.Add("links", links_override);

                if (ptheme_override.Count > 0)
                    theme_settings.overrides = ptheme_override;


                // Stored only after the whole file has parsed, so a failure part way through never
                // leaves a half-filled theme.
                cglobal.Theme_Settings = theme_settings;


            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                cglobal.Theme_Settings = new THEME_PROPERTIES();
            }
        }


        public static void LoadLanguage6(string sfile)
        {
            //Reset the current language values
            if (sfile == null || sfile.Trim().Length == 0)
            {
                hLanguage6 = null;
                return;
            }

            //English needs no table loaded unless another language is currently loaded
            if (sfile == US_ENGLISH)
            {
                if (hLanguage6 == null || hLanguage6.Count == 0)
                {
                    //Nothing to do...:)
                    hLanguage6 = null;
                    return;
                }

            }
                // go ahead and load the appropriate language file

            Hashtable hash = new Hashtable();

            // If the file does not exist, hLanguage6 keeps its previous value.
            if (File.Exists(mglobal.LangPath6(sfile)))
            {
                XmlDocument objDoc = new XmlDocument();
                objDoc.Load(mglobal.LangPath6(sfile));
                XmlNodeList objNodes = objDoc.SelectNodes("/marcedit/*");
                // A root with no sections still leads to an empty table being stored below, not
                // null.
                if (objNodes.Count > 0)
                {
                    foreach (XmlNode obj in objNodes)
                    {
                        // A repeated element name within a section, or a repeated section name,
                        // makes Hashtable.Add throw ArgumentException. That exception is not
                        // caught here, so hLanguage6 is left unchanged, although sound entries
                        // already written remain.
                        XmlNodeList objSecondNodes = obj.SelectNodes("*");
                        Hashtable helem = new Hashtable();
                        foreach (XmlNode objelem in objSecondNodes)
                        {
                            helem.Add(objelem.Name, objelem.InnerText);

                            if (objelem.Attributes["sound"] != null)
                            {
                                // Sound entries are keyed "section|element". The sound table is
                                // not cleared first, so loading again overwrites entries that
                                // share the same key.
                                cglobal.hSoundTable[obj.Name + "|" + objelem.Name] = objelem.Attributes["sound"].InnerText;
                            }
                        }

                        hash.Add(obj.Name, helem);
                    }
                }

                // Replaced only after the whole file has been read.
                hLanguage6 = hash;
            }
        }
        #endregion

        #region Global Object References

        //Init currently opened editors
        public static int gEditors
        {
            // Plain wrapper over pEditors, with no bounds checking.
            get { return pEditors; }
            set { pEditors = value; }
        }

        private static int pEditors;
        private static frmMain pfrmMain;

        /// <summary>
        /// Contains references to the main object, which contains references to the current
        /// opened windows, the menu, and any other system that would need to be immediately accesable
        /// </summary>
        public static frmMain gfrmMain
        {
            get { return pfrmMain; }
            // Assigning null creates a new frmMain(true), so the property is never null after any
            // assignment. DPI_MOD is then recomputed from the form's DpiX: at 144 DPI it becomes
            // 144 / 96 = 1.5, and at 96 DPI it stays 1.
            set
            {
                if (value == null)
                    pfrmMain = new frmMain(true);
                else
                    pfrmMain = value;

                DPI_MOD = (float)pfrmMain.CreateGraphics().DpiX / (float)96;

            }

        }

        /// <summary>
        /// Global Language Variable
        /// </summary>
        public static string gLanguage
        {
            get { return planguage; }
            set { planguage = value; }
        }

        /// <summary>
        /// Lang_Path
        /// </summary>
        public static string Lang_Path {
            get { return plang_path; }
            set { plang_path = value; }
        }

        /// <summary>
        /// Contains references to the main Global object
        /// 
        /// If this value is set to null, the global object will be reinistalized, so it 
        /// can't be null.
        /// </summary>
        public static mglobal mglobal
        {
            // The setter stores the value as given, including null.
            get { return pmglobal; }
            set { pmglobal = value; }
        }

        public static cxmlini cxmlini
        {
            get { return pcxmlini; }
            set { pcxmlini = value; }
        }

        /// <summary>
        /// 
        /// Contains referenc to the main XmlDocument object
        /// 
        ///</summary>
        public static XmlDocument objDoc
        {
            get { return pobjDoc; }
            set { pobjDoc = value; }
        }

        public static string RICHEDIT_CLASSNAME
        {
            // Anyone can read it, but only code in this assembly can set it.
            get;
            internal set;
        }

        #endregion

        #region Retired Removable Media Functions
        
        /// <summary>
        /// Gets whether a file is locked
        /// </summary>
        /// <param name="file">path to file</param>
        /// <returns>true if locked, false if not</returns>
        public static bool IsFileLocked(FileInfo file)
        {
            // Only IOException is treated as locked. Other exceptions, such as
            // UnauthorizedAccessException, are not caught and reach the caller.
            FileStream stream = null;

            try
            {
                // Opening with FileShare.None fails whenever any other handle is open on the file.
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                // Closed in finally so the probe itself does not leave the file held open.
                if (stream != null)
                    stream.Close();
            }

            return false;
        }

        /// <summary>
        /// Deletes only the top-level files of sDir that can be opened exclusively. Subfolders and
        /// locked files are left in place, and a missing folder does nothing.
        /// </summary>
        public static void CleanFiles(string sDir)
        {
            if (Directory.Exists(sDir))
            {
                DirectoryInfo dir = new DirectoryInfo(sDir);
                foreach (FileInfo fl in dir.GetFiles())
                {
                    if (IsFileLocked(fl) == false)
                        fl.Delete();
                }
            }
        }

        #endregion
        internal static string stack_trace_path_to_clean = @"C:\Users\builder\OneDrive\MarcEdit_7_5\MarcEdit8-beta\exe\";
    }
}
