/*
 * Gathers the application's shared helpers in one instance class. It derives data folders from
 * UserDataPath or AppPath, reads and writes options through cglobal.cxmlini against XMLPath, and
 * builds configured MARC engine and editor objects. It also streams MARC files record by record to
 * the metadata API, and drives dialogs, error reports, fonts, theming, the help search box,
 * plug-in loading and password-based encryption. Most methods reread configuration or cglobal
 * fields on each call instead of caching them; the static domains table and the oldColor field are
 * the shared state. Temp files are registered in cglobal.TmpColl, and Help_Initialize_Search must
 * fill the help lists before the help text and key handlers run.
 */
using MarcEdit.Properties;

using ICSharpCode.SharpZipLib.Zip;

using Microsoft.Win32;

using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;


using static meedit60.StringExtensions;

namespace MarcEdit
{
  /// <summary>
  /// Keeps little state of its own: apart from fso, oldColor and numberPattern, every method reads
  /// cglobal or the config file when called, so separate instances behave alike. The static domains
  /// table is shared by all instances.
  /// </summary>
  public class mglobal
  {
    /// <summary>
    /// One loaded plug-in as LoadPlugins records it in domains, keyed by the assembly's simple
    /// name.
    /// </summary>
    public struct plugin_funct
    {
      /// <summary>
      /// Display title, taken from the assembly's title or product attribute by LoadPlugins.
      /// </summary>
      public string name;
      public string obj_name;
      /// <summary>
      /// Location of the loaded assembly, or for folder scans the file path that was loaded.
      /// </summary>
      public string path;
      public Assembly assembly;
      public string version;
      /// <summary>
      /// LoadPlugins sets name, obj_name, path, assembly and version but not this field, so entries
      /// built there keep it null.
      /// </summary>
      public string marcedit_version;

      /// <summary>
      /// Optional parameters let callers omit the version strings; the struct also gets a
      /// parameterless default from the language, which LoadPlugins uses before assigning the
      /// fields one by one.
      /// </summary>
      internal plugin_funct (string pname, string pobj_name, string ppath, Assembly passembly, string pversion = "", string ppmarcedit_version = null)
      {
        name = pname;
        obj_name = pobj_name;
        path = ppath;
        assembly = passembly;
        version = pversion;
        marcedit_version = ppmarcedit_version;
      }
    }

    /// <summary>
    /// Pairs a named conversion and its file path with the xml_type it starts from and the one it
    /// ends at; the remaining fields are carried exactly as passed to the constructor.
    /// </summary>
    public struct xml_funct
    {
      public string sname;
      public string spath;
      public xml_type start;
      public xml_type end;
      public string toMarc8;
      public string getRemote;
      public int lEngine;

      /// <summary>
      /// Copies each argument into its field with no checks, so null strings stay null.
      /// </summary>
      internal xml_funct (string pname, string ppath, xml_type pstart, xml_type pend, string ptoMarc8, string pgetRemote, int pEngine)
      {
        sname = pname;
        spath = ppath;
        start = pstart;
        end = pend;
        toMarc8 = ptoMarc8;
        getRemote = pgetRemote;
        lEngine = pEngine;

      }
    }

    /// <summary>
    /// Explicit values fix each member's integer, which keeps numbers stable anywhere the enum is
    /// cast to or from int.
    /// </summary>
    public enum xml_type
    {
      marc = 0,
      xmlmarc = 1,
      other = 2,
      json = 3,
      none = 4
    }

    /// <summary>
    /// Like xml_type, explicit values pin each member's integer; none is the zero value, so a
    /// default XMLTYPES is none.
    /// </summary>
    public enum XMLTYPES
    {
      none = 0,
      mods3 = 1,
      dc = 2,
      marc21xml = 3,
      rdfxml = 4,
      other = 5
    }

    /// <summary>
    /// Result type of RunningPlatform.
    /// </summary>
    public enum Platform
    {
      Windows,
      Linux,
      Mac
    }

    /// <summary>
    /// Plain data for one folder watcher. Being a struct, an unset actions list is null and the
    /// flags are false until assigned.
    /// </summary>
    public struct Watcher_Object
    {
      public string id;
      public string name;
      public string folder;
      public string ftp_username;
      public string ftp_password;
      public bool b_subfolders;
      public string filename;
      public bool b_regex;
      public string output_folder;
      /// <summary>
      /// Null by default in a new struct; code that adds actions must create the list first.
      /// </summary>
      public List<string> actions;
    }

    /// <summary>
    /// Values match the dwFlags of the Win32 CreateSymbolicLink call: 0 links a file, 1 links a
    /// directory.
    /// </summary>
    public enum SYMBOLIC_LINK_FLAG : uint
    {
      uflag_as_file = 0x0,
      uflag_as_dir = 0x1
    }
    #region declarations

    internal const string PASSWORD_CIPHER = "PASSWORD_CIPHER_PLACEHOLDER";
    internal const string NO_AUTO_UPDATE_FILE = "noautoupdate.txt";
    /// <summary>
    /// Temp file collection owned by this instance; GenerateTempFile registers its files in
    /// cglobal.TmpColl instead of here.
    /// </summary>
    public System.CodeDom.Compiler.TempFileCollection fso = new System.CodeDom.Compiler.TempFileCollection();

    /// <summary>
    /// Default extension that pairs with the MARC filters below.
    /// </summary>
    public const string B_FILTER = ".mrc";
    /// <summary>
    /// Dialog filter strings use the WinForms format of "label|pattern" pairs joined by '|';
    /// FilterIndex counts these pairs from 1, so index 2 here selects the .mrk entry.
    /// </summary>
    public const string D_FILTER = "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*";
    public const string CLUSTER_FILTER = "MARC Text Files (*.mrk)|*.mrk|Tab Delimited File (*.txt)|*.txt|All Files (*.*)|*.*";
    /// <summary>
    /// Three entries share the *.mrc pattern, so only the FilterIndex a save dialog returns tells
    /// which encoding the user chose.
    /// </summary>
    public const string MARC_FILTER = "MARC Files (*.mrc)|*.mrc|MARC-8 MARC File (*.mrc)|*.mrc|UTF-8 MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*";
    public const string DB_FILTER = "MARC Text Files (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|All Files (*.*)|*.*";
    public const string T_FILTER = "Text File (*.txt)|*.txt|All Files (*.*)|*.*";
    public const string M_FILTER = "MARC Text File (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Files (*.mrc)|*.mrc|Text Files (*.txt)|*.txt|MARC21XML, MODS (*.xml)|*.xml|MARC21XML (*.mrcx)|*.mrcx|All Files (*.*)|*.*";
    public const string MARCEDIT_SAVEAS_FILTER = "MARC Text File (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Files (*.mrc)|*.mrc|Text Files (*.txt)|*.txt|MARC21XML, MODS (*.xml)|*.xml|MARC21XML (*.mrcx)|*.mrcx|BIBFRAME 2.0 (*.rdf)|*.rdf|All Files (*.*)|*.*";
    public const string M8_FILTER = "MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Text File (*.mrk)|*.mrk|Text Files (*.txt)|*.txt|MARC21XML, MODS (*.xml)|*.xml|MARC21XML (*.mrcx)|*.mrcx|All Files (*.*)|*.*";
    public const string X_FILTER = "XML File (*.xml)|*.xml|MARC21XML (*.mrcx)|*.mrcx|Text File (*.txt)|*.txt|All Files (*.*)|*.*";
    public const string A_FILTER = "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|XML File (*.xml)|*.xml|MARC21XML (*.mrcx)|*.mrcx|RDF Files (*.rdf)|*.rdf|Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
    public const string HOLDINGS_FILTER = "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|Text Files (*.txt)|*.txt|All Files (*.*)|*.*";

    /// <summary>
    /// Number of characters each batch upload loop reads per chunk; a record longer than this spans
    /// several reads and is joined in a StringBuilder before it is split.
    /// </summary>
    public const int BUFFER_SIZE = 8256;
    /// <summary>
    /// Size constant for preview reads, kept beside BUFFER_SIZE.
    /// </summary>
    public const int PREVIEW_BUFFER_SIZE = 1024000;

    /// <summary>
    /// Platform path separator as a string, appended by AppPath and the plug-in folder builders.
    /// </summary>
    public static string gslash = Path.DirectorySeparatorChar.ToString();
    /// <summary>
    /// Plug-in table filled by LoadPlugins and emptied by ReLoadPlugins; it is static, so every
    /// mglobal instance sees the same entries.
    /// </summary>
    public static Hashtable domains = new Hashtable();

    /// <summary>
    /// Folder name under the user data folder (and under the shadow folder) that holds config.xml
    /// and the other settings files.
    /// </summary>
    public const string CONFIG_FOLDER_NAME = "configs";

    /// <summary>
    /// Fore colour saved by Control_Enter and restored by Control_Leave; one field serves every
    /// control, so it assumes a leave follows each enter before the next control is entered.
    /// </summary>
    private Color oldColor = Color.Empty;
    /// <summary>
    /// Suffix inserted before a file's extension by NextAvailableFilename; {0} becomes the copy
    /// number.
    /// </summary>
    private string numberPattern = " ({0})";

    /// <summary>
    /// DWM attribute ids for dark title bars: 19 for earlier Windows 10 builds, 20 for later ones,
    /// chosen in UseImmersiveDarkMode.
    /// </summary>
    private const int DWMWA_USE_IMMERSIVE_DARK_MODE_BEFORE_20H1 = 19;
    private const int DWMWA_USE_IMMERSIVE_DARK_MODE = 20;

    /// <summary>
    /// Returns an HRESULT; 0 means the attribute was applied.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("dwmapi.dll")]
    private static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize);

    /// <summary>
    /// Builds a GDI rounded-rectangle region and returns its handle, which the caller must free
    /// with DeleteObject.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Gdi32.dll")]
    private static extern IntPtr CreateRoundRectRgn(int nLeftRect, int nTopRect, int
        nRightRect,
        int nBottomRect,
        int nWidthEllipse,
        int nHeightEllipse
     );

    /// <summary>
    /// Frees a GDI object handle such as the region from CreateRoundRectRgn.
    /// </summary>
    [DllImport("gdi32.dll")]
    private static extern bool DeleteObject(IntPtr hObject);
    #endregion

    /// <summary>
    /// Nothing is set up here; fields take their initialisers, and all paths and settings are
    /// looked up when methods are called.
    /// </summary>
    public mglobal()
    {}

    /// <summary>
    /// Shows a drop-down menu under a button, or above it when it would run past the bottom of the
    /// primary screen's working area. A button whose Tag is the string "right" gets the menu
    /// aligned to its right edge instead of its left. A non-string Tag makes the cast throw.
    /// </summary>
    internal void HandleButtonContextClickEvent (System.Windows.Forms.Button objB, ContextMenuStrip menu)
    {
      if ((string)objB.Tag != "right")
      {
        // The screen Y of the button's bottom edge plus the menu height decides whether the menu
        // fits below; if not, the menu is offset upward by its own height.
        Point p = objB.PointToScreen(new Point(objB.Left, objB.Bottom));
        if (p.Y + menu.Size.Height > Screen.PrimaryScreen.WorkingArea.Height)
          menu.Show(objB, new Point(0, -menu.Size.Height));
        else
          menu.Show(objB, new Point(0, objB.Height));
      }
      else
      {
        // The X offset -menu.Width + objB.Width lines the menu's right edge up with the button's
        // right edge; for example a 200-wide menu on an 80-wide button starts 120 pixels left of
        // it.
        if (objB.PointToScreen(new Point(objB.Right, objB.Bottom)).Y + menu.Size.Height > Screen.PrimaryScreen.WorkingArea.Height)
          menu.Show(objB, new Point(-menu.Width + objB.Width, -menu.Size.Height));
        else
          menu.Show(objB, new Point(-menu.Width + objB.Width, objB.Height));
      }
      // The first menu item carries the opening button's name, so a shared click handler can tell
      // which button the menu belongs to; a menu with no items makes this throw.
      menu.Items[0].Tag = objB.Name;
    }

    /// <summary>
    /// Clips a form to a rounded rectangle with 50-pixel corner ellipses, on Windows only; on other
    /// platforms the form keeps its square shape.
    /// </summary>
    internal void RoundCounters (Form fm)
    {

      if (cglobal.IsWindows)
      {

        IntPtr ip = CreateRoundRectRgn(
          0, 0,
          fm.Width, fm.Height,
          50, 50);
        // The region is built from the GDI handle, after which the handle itself is no longer
        // needed by the form.
        fm.Region = System.Drawing.Region.FromHrgn(ip);
        // Frees the GDI region handle so a GDI object is not left behind on each call.
        DeleteObject(ip);
      }
    }

    /// <summary>
    /// Reports whether the folder at path is a symbolic link, using the DirectoryInfo extension
    /// method.
    /// </summary>
    internal bool IsSymbolic (string path)
    {
      var d = new DirectoryInfo(path);
      return d.IsSymbolicLink();
    }

    /// <summary>
    /// Returns the target a symbolic link folder points at, through the DirectoryInfo extension
    /// method.
    /// </summary>
    internal string SymLinkRealPath (string path)
    {
      var d = new DirectoryInfo(path);
      return d.GetSymbolicLinkTarget();
    }

    /// <summary>
    /// Moves the user data folder to movePath and leaves a symbolic link at the old location, so
    /// code that still builds paths from UserDataPath reaches the new folder. Returns false with
    /// sError set if any step fails.
    /// </summary>
    internal bool MoveUserFolder (string movePath, out string sError)
    {
      // Cleared first so callers read an empty message on success.
      sError = "";
      string userPath = UserDataPath();
      try
      {
        // The folder and its subfolders are copied and the original removed, so the link can
        // take its place, as the options window's move does.
        CopyAllFolders(new DirectoryInfo(userPath), new DirectoryInfo(movePath));
        // Recursive delete; the link in the next step cannot be created while a real folder still
        // sits at userPath.
        Directory.Delete(userPath, true);
      }
      catch (Exception ex)
      {
        // The full exception text, including the stack, becomes the error message for the copy or
        // delete failure.
        sError = ex.ToString();
        return false;
      }

      try
      {
        DirectoryInfo d = new DirectoryInfo(movePath);
        // The link is created at userPath and points to movePath, the folder the data was just
        // copied into.
        d.CreateSymbolicLink(userPath);
      }
      catch
      {
        // The link call's failure is reported only as the last Win32 error number, not as
        // exception text.
        int ret = Marshal.GetLastWin32Error();
        sError = "Error: Reported Error Number: " + ret;
        return false;
      }
      return true;
    }

    /// <summary>
    /// Makes today's settings backup zip and trims old ones. It scans the backup folder for the
    /// file with the earliest LastWriteTime and, when more than 10 files exist, deletes that one
    /// before writing the new zip. With 11 files the oldest goes; with 10 or fewer none is deleted.
    /// </summary>
    internal void CreateAutoBackup ()
    {
      DateTime? old_date = null;
      DateTime? new_date = null;
      string oldestBackup = "";

      import_settings_class objSettings = new import_settings_class();
      string[] bff = null;
      // BackUpDataPath creates the folder when it is missing, so this branch normally runs even on
      // a first backup.
      if (Directory.Exists(BackUpDataPath()))
      {
        bff = Directory.GetFiles(BackUpDataPath());

        if (bff.Length > 0)
        {

          // A single pass keeps the earliest write time in old_date and the matching path in
          // oldestBackup; ties keep the file seen first.
          foreach (string sBackUpFile in bff)
          {
            if (!old_date.HasValue)
            {
              old_date = new FileInfo(sBackUpFile).LastWriteTime;
              oldestBackup = sBackUpFile;
            }
            else
            {
              new_date = new FileInfo(sBackUpFile).LastWriteTime;
              if (new_date < old_date)
              {
                old_date = new_date;
                oldestBackup = sBackUpFile;
              }
            }
          }
        }
      }

      //Delete the old backups
      if (old_date.HasValue && bff != null && bff.Length > 10)
      {
        // A failed delete is ignored; the new backup is still written and the folder grows by one.
        try
        {
          if (File.Exists(oldestBackup))
            File.Delete(oldestBackup);
        }
        catch
        { }
      }

      //Create the new one
      string newFile = BackUpDataPath() + "dailybackup" + DateTime.Now.ToString("yyyy_MM_dd") + ".zip";
      // These four subfolder names are the parts of the user data folder passed to the export; the
      // zip name carries today's date in yyyy_MM_dd form, so a second run on the same day targets
      // the same file name.
      List<string> folder = new List<string>();
      folder.Add("config");
      folder.Add("xslt");
      folder.Add("macros");
      folder.Add("templates");
      // ExportShareSettings writes the zip at newFile from the listed folders.
      objSettings.ExportShareSettings(newFile, folder.ToArray(), true, false);
    }

    /// <summary>
    /// Returns the system proxy with the current user's default network credentials attached, or
    /// null when the system reports no proxy object.
    /// </summary>
    internal System.Net.IWebProxy setProxy ()
    {
      System.Net.IWebProxy proxy = System.Net.WebRequest.GetSystemWebProxy();
      if (proxy != null)
      {

        // Default credentials let authenticating proxies accept requests without prompting.
        proxy.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;
        return proxy;
      }
      return null;
    }

    /// <summary>
    /// Loads, recursively, every assembly referenced by the non-framework assemblies already in the
    /// app domain, so later reflection finds them loaded. Framework names (Microsoft., System.,
    /// Newtonsoft., netstandard) are skipped unless includeFramework is true.
    /// </summary>
    internal void LoadAllAssemblies(bool includeFramework = false)
    {
      // Tracks assembly full names already loaded or queued, so each reference is loaded once even
      // when several assemblies point to it.
      ConcurrentDictionary<string, bool> Loaded = new ConcurrentDictionary<string, bool>();

      // Seeds the tracker with the assemblies already loaded that pass the name filter.
      var appAssemblies = AppDomain.CurrentDomain.GetAssemblies().Where(a => IsLoadable(a.FullName));
      foreach (var assembly in appAssemblies)
      {
        Loaded.TryAdd(assembly.FullName, true);
      }

      int ict = Loaded.Keys.Count();
      var st = new Stopwatch();

      // Only non-framework assemblies are walked for references, whatever includeFramework says;
      // the flag widens only which references get loaded.
      foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => dd(a.FullName)))
      {
        LoadAndExtract(assembly);
      }

      foreach (var item in Loaded.Keys.OrderBy(k => k))
      {

      }

      // Loads each not-yet-seen reference and then walks that assembly's own references. A
      // reference that cannot be found makes Assembly.Load throw, and the exception leaves
      // LoadAllAssemblies.
      void LoadAndExtract (Assembly assembly)
      {

        foreach (var reference in assembly.GetReferencedAssemblies()
          .Where(a => includeFramework || dd(a.FullName))
          .Where(a => !Loaded.ContainsKey(a.FullName)))
        {
          LoadAndExtract(Assembly.Load(reference));
          // The name is added after the recursive call returns, so within that call the same
          // reference is still unseen.
          Loaded.TryAdd(reference.FullName, true);
        }
      }

      // True for a name that passes the filter (or any name when includeFramework is set) and has
      // not been recorded yet.
      bool IsLoadable (string assemblyName)
      {
        return (includeFramework || dd(assemblyName)) && !Loaded.ContainsKey(assemblyName);
      }

      // Name filter: false for names beginning with "Microsoft.", "System." or "Newtonsoft." and
      // for "netstandard", true for everything else.
      bool dd (string assemblyName)
      {
        return !assemblyName.StartsWith("Microsoft.") &&
          !assemblyName.StartsWith("System.") &&
          !assemblyName.StartsWith("Newtonsoft.") &&
          assemblyName != "netstandard";
      }
    }

    /// <summary>
    /// Reports the date of the newest file in the backup folder as a short date string and whether
    /// it was written today. With no backups it returns a fixed message and false.
    /// </summary>
    internal Tuple<string, bool> GetLastBackup ()
    {
      // 1970-01-01 is the "no backup found" sentinel tested after the scan.
      DateTime date = DateTime.Parse("1970-01-01");
      DateTime new_date = DateTime.Now;
      bool b_backup_started = false;
      if (Directory.Exists(BackUpDataPath()))
      {
        string[] bff = Directory.GetFiles(BackUpDataPath());
        if (bff.Length > 0)
        {

          // Keeps the latest LastWriteTime seen; the first file seeds it, then only newer times
          // replace it.
          foreach (string sBackUpFile in bff)
          {
            if (!b_backup_started)
            {
              date = new FileInfo(sBackUpFile).LastWriteTime;
              b_backup_started = true;
            }
            else
            {
              new_date = new FileInfo(sBackUpFile).LastWriteTime;
              if (new_date > date)
              {
                date = new_date;
              }
            }
          }
        }
      }

      bool b_is_today = false;
      if (date != DateTime.Parse("1970-01-01"))
      {
        // Formatting both dates as yyyy-MM-dd and parsing them back drops the time of day, so any
        // backup from earlier today counts as today.
        if (DateTime.Parse(date.ToString("yyyy-MM-dd")) == DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd")))
          b_is_today = true;

        DateTime l_date = date;

        // ToShortDateString follows the current culture, so the text differs between machines.
        return Tuple.Create(l_date.ToShortDateString().ToString(), b_is_today);
      }
      else
      {
        return Tuple.Create("No backups have been created yet", b_is_today);
      }
    }

    /// <summary>
    /// Writes a set of default settings into config.xml and then marks the first run as done. A key
    /// written "section|name" goes to that section; any other key goes to the "settings" section. A
    /// null dictionary returns before anything is written, including the firstrun flag.
    /// </summary>
    internal void SetDefaultConfigs (Dictionary<string, object> mySettings = null)
    {
      if (mySettings == null)
        return;

      foreach (string sItem in mySettings.Keys)
      {
        object oValue = mySettings[sItem];
        if (sItem.IndexOf("|") > -1)
        {
          // Only the first two parts are used, so "section|name|extra" writes to section and name.
          string[] e_item = sItem.Split("|".ToCharArray());
          // Each value is cast to string, so a non-string value in the dictionary throws
          // InvalidCastException partway through, leaving earlier keys saved.
          cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), e_item[0], e_item[1], (string)oValue);
        }
        else
        {
          cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", sItem, (string)oValue);
        }
      }

      // Written last, so firstrun becomes "false" only after every default has been saved.
      cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "default", "firstrun", "false");
    }

    /// <summary>
    /// Rewrites text so that every line, including the last, ends with Environment.NewLine.
    /// ReadLine accepts \r, \n and \r\n, so on Windows "a\nb" becomes "a\r\nb\r\n"; an empty string
    /// stays empty.
    /// </summary>
    internal string NormalizeLineEndings (string s)
    {
      TextReader reader = new StringReader(s);
      StringBuilder builder = new StringBuilder();
      while (reader.Peek() > -1)
        builder.Append(reader.ReadLine() + System.Environment.NewLine);
      reader.Close();
      return builder.ToString();
    }

    /// <summary>
    /// Returns path itself when free, otherwise the first free numbered copy. With report.txt and
    /// "report (1).txt" present, the pattern becomes "report ({0}).txt" and the result is "report
    /// (2).txt". A path that contains { or } makes string.Format throw FormatException.
    /// </summary>
    public string NextAvailableFilename (string path)
    {
      // Short-cut if already available
      if (!File.Exists(path))
        return path;

      // If path has extension then insert the number pattern just before the extension and return next filename
      if (Path.HasExtension(path))
        return GetNextFilename(path.Insert(path.LastIndexOf(Path.GetExtension(path)), numberPattern));

      // Otherwise just append the pattern to the path and return next filename
      return GetNextFilename(path + numberPattern);
    }

    /// <summary>
    /// Finds the lowest n whose formatted name is free, assuming copies 1..k exist without gaps. It
    /// doubles max until a free name appears, then bisects. With copies 1, 2 and 3 present: 2
    /// exists so min 2, max 4; 4 is free; pivot 3 exists so min 3; max equals min + 1, giving 4.
    /// </summary>
    private string GetNextFilename (string pattern)
    {
      string tmp = string.Format(pattern, 1);
      // Formatting with 1 changes nothing only when the pattern has no {0}, which would make every
      // number map to the same name.
      if (tmp == pattern)
        throw new ArgumentException("The pattern must include an index place-holder", "pattern");

      if (!File.Exists(tmp))
        return tmp; // short-circuit if no matches

      int min = 1, max = 2; // min is inclusive, max is exclusive/untested

      // Doubling finds a free upper bound in about log2(n) file checks instead of checking every
      // number.
      while (File.Exists(string.Format(pattern, max)))
      {
        min = max;
        max *= 2;
      }

      // Bisection keeps min as a name that exists and max as one that is free, until they are
      // adjacent.
      while (max != min + 1)
      {
        int pivot = (max + min) / 2;
        if (File.Exists(string.Format(pattern, pivot)))
          min = pivot;
        else
          max = pivot;
      }

      // max is the free number just above the last existing one.
      return string.Format(pattern, max);
    }
    /// <summary>
    /// Appends one line to a log file without a byte order mark. The file is opened and closed on
    /// every call, and any failure (locked file, bad path) is silently dropped.
    /// </summary>
    public void LogString (string sfilename, string Message)
    {
      try
      {
        StreamWriter log = new StreamWriter(sfilename, true, new System.Text.UTF8Encoding(false));
        log.WriteLine(Message);
        log.Flush();
        log.Close();
      }
      catch
      {
      }
    }
    /// <summary>
    /// Writes one tab-separated row to an open log writer: record number, message, original text,
    /// change. A null writer makes the call do nothing.
    /// </summary>
    public void LogString (System.IO.StreamWriter loghandle, string rec_num, string original, string change, string sMessage)
    {
      if (loghandle != null)
      {

        try
        {
          loghandle.Flush();
          // A blank original still writes an empty column, so every row keeps four columns.
          if (original.Trim().Length > 0)
            loghandle.WriteLine(rec_num + "\t" + sMessage + "\t" + original + "\t" + change);
          else
            loghandle.WriteLine(rec_num + "\t" + sMessage + "\t\t" + change);
        }
        catch (Exception e)
        {
          loghandle.Flush();
          // A failed write is followed by an attempt to write the error text into the same log.
          loghandle.WriteLine("Error writing to log: error: \n" + e.ToString());
        }
      }
    }

    /// <summary>
    /// Maps the runtime's platform id to Windows, Linux or Mac; every id other than Unix and MacOSX
    /// counts as Windows.
    /// </summary>
    public Platform RunningPlatform ()
    {
      switch (Environment.OSVersion.Platform)
      {
        // The non-short-circuit & checks all four folders, and all four must exist for the machine
        // to count as a Mac.
        case PlatformID.Unix:
          // Well, there are chances MacOSX is reported as Unix instead of MacOSX.
          // Instead of platform check, we'll do a feature checks (Mac specific root folders)
          if (Directory.Exists("/Applications")
              & Directory.Exists("/System")
              & Directory.Exists("/Users")
              & Directory.Exists("/Volumes"))
            return Platform.Mac;
          else
            return Platform.Linux;

        case PlatformID.MacOSX:
          return Platform.Mac;

        default:
          return Platform.Windows;
      }
    }

    /// <summary>
    /// Alias for setProxy: the system proxy with default credentials, or null.
    /// </summary>
    public IWebProxy DetectInternetProxy ()
    {
      return setProxy();
    }

    /// <summary>
    /// Asks WinHTTP which proxy a PAC script at PacUri chooses for DestinationUrl. Returns the
    /// proxy string, or null after writing the Win32 error to the console when the lookup fails.
    /// </summary>
    public static string GetProxyForUrlUsingPac (string DestinationUrl, string PacUri)
    {
      // create url session
      IntPtr hInternet = Win32Api.WinHttpOpen("User", Win32Api.WINHTTP_ACCESS_TYPE_DEFAULT_PROXY, IntPtr.Zero, IntPtr.Zero, 0);

      // get proxy configuration
      Win32Api.WINHTTP_AUTOPROXY_OPTIONS autoProxyOptions = default(Win32Api.WINHTTP_AUTOPROXY_OPTIONS);
      Win32Api.WINHTTP_PROXY_INFO proxyInfo = default(Win32Api.WINHTTP_PROXY_INFO);
      // The config-URL flag makes WinHTTP fetch and run the script at lpszAutoConfigUrl.
      autoProxyOptions.dwFlags = Win32Api.WINHTTP_AUTOPROXY_CONFIG_URL;
      autoProxyOptions.dwAutoDetectFlags = Win32Api.WINHTTP_AUTO_DETECT_TYPE_DHCP | Win32Api.WINHTTP_AUTO_DETECT_TYPE_DNS_A;
      autoProxyOptions.lpszAutoConfigUrl = PacUri;
      // The session handle is used only for this call and closed right after it.
      bool bReturn = Win32Api.WinHttpGetProxyForUrl(hInternet, DestinationUrl, ref autoProxyOptions, ref proxyInfo);

      // close session
      Win32Api.WinHttpCloseHandle(hInternet);

      // get proxy url or null
      if (bReturn)
        return proxyInfo.lpszProxy;
      else
      {
        // GetLastError is read here, after the close call, and written to the console.
        Console.WriteLine("Error: {0}", Win32Api.GetLastError());
        return null;
      }
    }

    /// <summary>
    /// Builds an editor object whose normalisation and MARC21 rule flags copy the current cglobal
    /// settings; the file encoding is set only when one is passed, otherwise the object keeps its
    /// own default.
    /// </summary>
    public meedit60.meedit60 CreateMEditObject(System.Text.Encoding FileEncoding = null)
    {
      var myEdit = new meedit60.meedit60("");
      myEdit.EnforceNormalization = cglobal.bForceNormalization;
      myEdit.UseNormalization = cglobal.UseNormalization;
      myEdit.MARC21Rules = cglobal.IsMARC21Format;
      myEdit.g880SpecialRules = cglobal.g880SpecialRules;
      myEdit.Ignore_4_Insert = cglobal.Ignore_4_Insert;

      if (FileEncoding != null)
        myEdit.FileEncoding = FileEncoding;

      return myEdit;
    }

    /// <summary>
    /// Builds a MARC engine configured from cglobal flags and config.xml: temp folder, XSLT engine,
    /// default encoding, smart-quote replacement and mnemonic correction. Settings are reread on
    /// each call, so a change in the options takes effect on the next engine built.
    /// </summary>
    public mengine60.mengine60 CreateMARCEngine()
    {
      var myEngine = new mengine60.mengine60();
      myEngine.UTFNormalization = cglobal.UTFNormalization;
      myEngine.IsMARC21 = cglobal.IsMARC21Format;

      // Engine temp files go to the configured temp folder rather than the system one.
      myEngine.local_TempPath = cglobal.mglobal.GetTempPath();
      string s_setting = "";

      // Any value other than "saxon" (compared case-insensitively) selects MSXML, including a
      // missing or misspelt setting.
      cglobal.cxmlini.GetSettings(XMLPath(), "settings", "xslt_engine", "msxml", ref s_setting);
      if (s_setting.ToLower() == "saxon")
      {
        myEngine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.Saxon;
      }
      else
      {
        myEngine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.MSXML;
      }

      string s_diac = "";
      string s_encoding = "";

      cglobal.cxmlini.GetSettings(XMLPath(), "settings", "diacritics", "1", ref s_diac);
      cglobal.cxmlini.GetSettings(XMLPath(), "settings", "defaultencoding", "MARC8", ref s_encoding);

      // The combined "marc8/utf8" choice is treated as MARC8 for the engine.
      if (s_encoding.ToLower() == "marc8/utf8")
        s_encoding = "marc8";

      // Values other than marc8 and utf8 name a code page, stored either as a bare number or as
      // "number (label)".
      if ((s_encoding.ToLower() != "marc8") && (s_encoding.ToLower() != "utf8"))
      {
        try
        {
          if (!IsNumeric(s_encoding, ""))
          {
            // Takes the text up to the space before the parenthesis: for "850 (label)",
            // IndexOf("(") is 4, so Substring(0, 3) gives "850". A value with no parenthesis gives
            // a negative length here and throws.
            s_encoding = s_encoding.Substring(0, s_encoding.IndexOf("(") - 1).Trim();
          }
          // An unknown code page or unparsable number throws and is swallowed, leaving
          // UserDefined_Encoding at the engine's default.
          myEngine.UserDefined_Encoding = System.Text.Encoding.GetEncoding(Convert.ToInt32(s_encoding));
        }
        catch
        {
        }
      }

      string s_setting_smart = "1";

      // "1" (the default) turns smart-character replacement on; any other stored value turns it
      // off.
      cglobal.cxmlini.GetSettings(XMLPath(), "settings", "engine_fix_smart_quotes", "1", ref s_setting_smart);
      if (s_setting_smart == "1")
      {
        myEngine.ReplaceSmartCharacters = true;
      }
      else
      {
        myEngine.ReplaceSmartCharacters = false;
      }

      string s_lRcUb_setting = "1";
      // Same rule as above: only "1" enables the brace-mnemonic correction.
      cglobal.cxmlini.GetSettings(XMLPath(), "settings", "engine_fix_lcub_rcub", "1", ref s_lRcUb_setting);
      if (s_lRcUb_setting == "1")
      {
        myEngine.CorrectIncorrectMnemonics = true;
      }
      else
      {
        myEngine.CorrectIncorrectMnemonics = false;
      }

      return myEngine;
    }

    /// <summary>
    /// Reads the "Bit" value under the install's registry key, machine-wide for an admin install
    /// and per-user otherwise; exactly "64" means a 64-bit install. A missing key makes GetValue
    /// throw on null, and then the OS bitness decides instead.
    /// </summary>
    public bool is64bitInstall()
    {
      bool ReturnValue = false;
      try
      {
        if (IsAdminInstall() == true)
        {
          try
          {
            RegistryKey myRKey = Registry.LocalMachine.OpenSubKey(@"Software\AlexBrirerex\MarcEdit", false);
            // The value must be the string "64"; a DWORD or other text leaves the result false.
            if ((string)myRKey.GetValue("Bit") == "64")
              ReturnValue = true;
          }
          catch
          {
            // Fallback when the key or value cannot be read: a 64-bit OS counts as a 64-bit
            // install.
            if (Environment.Is64BitOperatingSystem == true)
              ReturnValue = true;
          }
        }
        else
        {
          try
          {
            RegistryKey myRKey = Registry.CurrentUser.OpenSubKey(@"Software\AlexBrirerex\MarcEdit", false);
            if ((string)myRKey.GetValue("Bit") == "64")
              ReturnValue = true;
          }
          catch
          {
            if (Environment.Is64BitOperatingSystem == true)
              ReturnValue = true;
          }
        }
      }
      catch
      {
      }
      return ReturnValue;
    }

    /// <summary>
    /// Decided only by the OS: true on a 32-bit OS, false on any 64-bit OS whatever was installed.
    /// </summary>
    public bool is32bitInstall()
    {

      bool ReturnValue = false;
      if (Environment.Is64BitOperatingSystem == false)
        ReturnValue = true;

      return ReturnValue;
    }

    /// <summary>
    /// Defaults to true and turns false only when the per-user install key exists and its
    /// InstallType is "user" in any case. A missing value throws on ToString and is caught, keeping
    /// true.
    /// </summary>
    public bool IsAdminInstall()
    {
      bool ReturnValue = true;
      try
      {
        RegistryKey myRKey = Registry.CurrentUser.OpenSubKey(@"Software\Alex Brirerex\MarcEdit 7.7 (User)", false);
        if (myRKey != null && myRKey.GetValue("InstallType").ToString().ToLower() == "user")
          ReturnValue = false;
      }
      catch
      {
      }
      return ReturnValue;
    }

    /// <summary>
    /// Copies the bitness-specific files from the 32bit or 64bit subfolder up into the application
    /// folder, overwriting what is there. A missing subfolder makes GetFiles throw out of the
    /// method; a single failed copy is skipped.
    /// </summary>
    internal void ExtractZ3950Elements()
    {
      if (is32bitInstall() == true)
      {
        foreach (string s_file in Directory.GetFiles(AppPath() + "32bit" + System.IO.Path.DirectorySeparatorChar))
        {
          try
          {
            // Overwrite is on, so each run replaces the top-level files with the chosen bitness's
            // copies; files in use simply fail and are skipped.
            File.Copy(s_file, AppPath() + new FileInfo(s_file).Name, true);
          }
          catch
          {
          }
        }
      }
      else
      {
        foreach (string s_file in Directory.GetFiles(AppPath() + "64bit" + System.IO.Path.DirectorySeparatorChar))
        {
          try
          {
            File.Copy(s_file, AppPath() + new FileInfo(s_file).Name, true);
          }
          catch
          {
          }
        }
      }
    }

    /// <summary>
    /// Lightens or darkens a colour while keeping its alpha. A negative factor scales each channel
    /// toward 0; a positive one moves it toward 255 by that fraction. The factor must lie between
    /// -1 and 1, otherwise channels leave 0..255 and Color.FromArgb throws.
    /// </summary>
    internal Color ChangeColorBrightness (Color color, float correctionFactor)
    {
      float red = (float)color.R;
      float green = (float)color.G;
      float blue = (float)color.B;

      if (correctionFactor < 0)
      {
        // For -0.2 the multiplier is 0.8: (100, 150, 200) becomes (80, 120, 160).
        correctionFactor = 1 + correctionFactor;
        red *= correctionFactor;
        green *= correctionFactor;
        blue *= correctionFactor;
      }
      else
      {
        // For 0.5, red 100 becomes (255 - 100) * 0.5 + 100 = 177.5.
        red = (255 - red) * correctionFactor + red;
        green = (255 - green) * correctionFactor + green;
        blue = (255 - blue) * correctionFactor + blue;
      }

      // The int casts truncate, so 177.5 becomes 177.
      return Color.FromArgb(color.A, (int)red, (int)green, (int)blue);
    }

    /// <summary>
    /// Records a new modified file on an editor that has changes. Without changes (text unchanged,
    /// no manual edit, no gTempSpecial) it returns false and touches nothing. With a source_file,
    /// that file becomes gTempSpecial and the previous gModFile is deleted; without one, an
    /// existing previous gModFile becomes gTempSpecial instead of being deleted.
    /// </summary>
    public bool UpdateModFile(meEditor objEditor, string modified_file, string source_file = null)
    {
      if (objEditor != null)
      {
        // The non-short-circuit & evaluates all three conditions; all must hold for the early
        // false.
        if (objEditor.txt_change == false & objEditor.bool_manual_edit== false & objEditor.gTempSpecial == "")
          return false;
        else
        {
          if (!string.IsNullOrEmpty(source_file))
          {
            objEditor.gTempSpecial = source_file;

            // Deleted only when a previous modified file is recorded and still on disk.
            if (objEditor.gModFile != "")
              if (File.Exists(objEditor.gModFile))
                File.Delete(objEditor.gModFile);

            objEditor.gModFile = modified_file;
            return true;
          }

          // Here the previous modified file is kept and promoted to gTempSpecial, so it is not
          // deleted.
          if (objEditor.gModFile != "")
            if (File.Exists(objEditor.gModFile))
              objEditor.gTempSpecial = objEditor.gModFile;
          objEditor.gModFile = modified_file;
          return true;
        }
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// True when the given rectangle overlaps the primary screen's working area at all; the second
    /// argument is used as the rectangle's top.
    /// </summary>
    public bool OnScreen(int left, int right, int width, int height)
    {
      return Screen.PrimaryScreen.WorkingArea.IntersectsWith(new Rectangle(left, right, width, height));
    }

    /// <summary>
    /// Reloads an editor from modified_file after a change. Paging tables are cleared first, the
    /// file is loaded, the menus reset, and the previous gModFile is deleted and replaced. Nothing
    /// happens when iChanges is 0 or less or modified_file is empty.
    /// </summary>
    public void UpdateEditor(meEditor objEditor, string original_file, string modified_file, int iChanges = 1, bool bSetChangePage = true, bool bSetLoaded_File = false)
    {
      if ((iChanges > 0) && (modified_file.Length > 0))
      {
        // Positions and page table belong to the old file and must be cleared before LoadFile
        // builds new ones.
        objEditor.File_Positions.Clear();
        objEditor.Page_Table.Clear();
        objEditor.MaxPage = 0;
        objEditor.LoadFile(modified_file, false, false, bSetChangePage);
        // The original is recorded as gTempSpecial only when it names an existing file.
        if (original_file.Trim().Length != 0)
        {
          if (File.Exists(original_file))
          {
            objEditor.gTempSpecial = original_file;
          }
        }

        objEditor.SetMenus(false);
        // In either preview state the old modified file is removed and modified_file becomes the
        // new gModFile.
        if (objEditor.IsPreview == false || objEditor.LoadOverride == true)
        {
          if (objEditor.gModFile != "")
            if (File.Exists(objEditor.gModFile))
              File.Delete(objEditor.gModFile);
          objEditor.gModFile = modified_file;
        }
        else
        {
          if (objEditor.gModFile != "")
            if (File.Exists(objEditor.gModFile))
              File.Delete(objEditor.gModFile);
          objEditor.gModFile = modified_file;
        }
        // Only when asked does the modified file become the editor's Loaded_File as well.
        if (bSetLoaded_File == true)
          objEditor.Loaded_File = modified_file;
      }
    }

    /// <summary>
    /// True when the current Windows identity is in the built-in Administrators role. Any failure,
    /// such as on a platform without Windows identities, shows the message and returns false.
    /// </summary>
    public bool IsUserAdministrator()
    {
      bool isAdmin;
      try
      {
        WindowsIdentity user = WindowsIdentity.GetCurrent();
        WindowsPrincipal principal = new WindowsPrincipal(user);
        isAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
      }
      catch (UnauthorizedAccessException ex)
      {
        isAdmin = false;
        RaiseMessage(ex.Message);
      }
      catch (Exception ex)
      {
        isAdmin = false;
        RaiseMessage(ex.Message);
      }
      return isAdmin;

    }

    /// <summary>
    /// Streams a MARC file, converts each record to MARCXML, and sends it to objM for validation,
    /// appending each reply text to ValidateResponse. The status label is updated per record, and
    /// the method always returns true.
    /// </summary>
    public bool BatchValidateOCLCRecords(string sSource, oclc_api.oclc_api_metadata objM, string instCode, string schema, frmStatus objS, out string ValidateResponse)
    {
      int iRecCounter = 1;

      int iBufferSize = mglobal.BUFFER_SIZE;
      char[] strBuffer = new char[iBufferSize];
      int iContainsTerminator = 0;
      int iReadChars = 0;
      ValidateResponse = "";

      StringBuilder strHolding = new StringBuilder(3500, 150000);
      string sRecord = "";
      // Code page 1252 is single-byte, so every byte becomes one character and positions within
      // the record line up with byte offsets.
      StreamReader ioStreamReader = new StreamReader(sSource, Encoding.GetEncoding(1252));

      // One engine, configured from the current settings, converts all records in this run.
      mengine60.mengine60 myEngine = this.CreateMARCEngine();

      int lCharCount = 0;
      int lChars = 0;
      while (ioStreamReader.Peek() > -1)
      {
        // Reads up to BUFFER_SIZE characters; a record cut at a chunk edge waits in strHolding
        // until its terminator arrives.
        lCharCount = ioStreamReader.Read(strBuffer, 0, iBufferSize);

        // strHolding was created with a maximum capacity of 150000, so a stretch that long with no
        // record terminator makes Append throw.
        strHolding.Append(strBuffer, 0, lCharCount);
        iContainsTerminator = strHolding.ToString().IndexOf('\u001D');

        while (iContainsTerminator > -1)
        {
          int iLength = 0;
          // The record includes its terminator.
          sRecord = strHolding.ToString().Substring(0, iContainsTerminator + 1);
          // Each CR LF becomes two spaces rather than being removed, so the record keeps its
          // length and the Remove below drops exactly the characters that were taken.
          sRecord = sRecord.Replace("\r\n", "  ");
          // The record ends in its terminator, so this trim normally removes nothing and the
          // length still matches.
          sRecord = sRecord.TrimEnd('\x00', ' ', '\r', '\n');
          lChars = 0;
          // lChars is reset for each record before the engine reports through it.
          string rec = myEngine.SingleMARC2MARCXMLStream(sRecord, ref lChars);
          // Records the engine cannot convert come back empty and are skipped without a counter
          // change or API call.
          if (rec.Trim().Length > 0)
          {
            iReadChars++;

            string s_oclc = "";
            // false leaves the leader as it is; only added records get their leader changed
            // elsewhere.
            rec = FixLDR(rec, false);
            // The 001 is stripped of its prefix letters before the record is sent.
            rec = RemoveOCLCPrefix(rec, out s_oclc);
            // Each converted record is also placed on the clipboard.
            Clipboard.SetText(rec);
            // Replies are concatenated with no separator between records.
            ValidateResponse += objM.WorldCatValidateRecord(rec, instCode, schema);
            var s = ProcessResponse(objM.LastResponseCode);
            iRecCounter++;
            objS.lbCaption.Text = "Record #" + iReadChars.ToString() + " has been processed.";
            // Lets the status label repaint during a long loop on the UI thread.
            Application.DoEvents();
          }

          iLength = (sRecord.Length);
          // Drops the consumed record from the buffer; anything after the last terminator in the
          // file stays here and is never sent.
          strHolding.Remove(0, iLength);
          iContainsTerminator = strHolding.ToString().IndexOf('\u001D');
        }

      }

      ioStreamReader.Close();
      return true;
    }

    /// <summary>
    /// Streams a MARC file to objM like BatchValidateOCLCRecords, but updates records that have a
    /// 001 and adds those without one. HTTPResponse collects a tab-separated report: a header row,
    /// then record number, OCLC number and status. In debug mode each call's debug text also goes
    /// to a results window.
    /// </summary>
    public bool BatchUploadOCLCRecords(string sSource, oclc_api.oclc_api_metadata objM, string instCode, string schema, string holdingsCode, frmStatus objS, out string HTTPResponse, bool bDebugMode = false)
    {
      frmResults objResults = null;
      if (bDebugMode == true)
      {
        objResults = new frmResults();
        objResults.Text = "Debugging Results";
        objResults.Show();
        System.Drawing.Graphics g = objResults.CreateGraphics();
        // Converts the window's Left from pixels to points and moves it left by that amount: at 96
        // DPI a Left of 400 gives 300, leaving X at 100.
        int factor = (int)(objResults.Left * 72 / g.DpiX);
        g.Dispose();
        objResults.Location = new Point(objResults.Location.X - factor, objResults.Location.Y);
      }

      string s_status = "";

      int iRecCounter = 1;

      int iBufferSize = mglobal.BUFFER_SIZE;
      char[] strBuffer = new char[iBufferSize];
      int iContainsTerminator = 0;
      int iReadChars = 0;
      // Header row for the tab-separated report; rows are added only when a status text was found.
      HTTPResponse = "Record Number\tOCLC Number\tResponse Message\n";


      StringBuilder strHolding = new StringBuilder(3500, 150000);
      string sRecord = "";
      StreamReader ioStreamReader = new StreamReader(sSource, Encoding.GetEncoding(1252));

      mengine60.mengine60 myEngine = this.CreateMARCEngine();

      int lCharCount = 0;
      int lChars = 0;
      while (ioStreamReader.Peek() > -1)
      {
        lCharCount = ioStreamReader.Read(strBuffer, 0, iBufferSize);

        strHolding.Append(strBuffer, 0, lCharCount);
        iContainsTerminator = strHolding.ToString().IndexOf('\u001D');

        while (iContainsTerminator > -1)
        {
          int iLength = 0;
          sRecord = strHolding.ToString().Substring(0, iContainsTerminator + 1);
          sRecord = sRecord.Replace("\r\n", "  ");
          sRecord = sRecord.TrimEnd('\x00', ' ', '\r', '\n');
          lChars = 0;
          string rec = myEngine.SingleMARC2MARCXMLStream(sRecord, ref lChars);
          if (rec.Trim().Length > 0)
          {
            iReadChars++;

            string s_oclc = "";
            // A record counts as existing when it has any 001 field; s_oclc keeps the 001 text as
            // it was, prefix letters included, for the report.
            if (IsOCLC(rec, out s_oclc) == true)
            {
              string result = "";
              rec = FixLDR(rec, false);
              // result receives the 001 with prefix letters removed, which is what the update call
              // uses.
              rec = RemoveOCLCPrefix(rec, out result);
              objM.WorldCatUpdateRecord(rec, instCode, schema, holdingsCode, result);
              if (objResults != null)
                objResults.rEdit.AppendText(objM.Debug_Info + "\n\n");
              s_status = ProcessResponse(objM.LastResponseCode);
              // An empty status (no id or message found in the reply) leaves no row for that
              // record.
              if (!string.IsNullOrEmpty(s_status))
                HTTPResponse += iRecCounter.ToString() + "\t" + s_oclc + "\t" + s_status + "\n";
            }
            else
            {
              // true sets leader position 5 to 'n' before the record is added.
              rec = FixLDR(rec, true); 
              objM.WorldCatAddRecord(rec, instCode, schema, holdingsCode);
              if (objResults != null)
                objResults.rEdit.AppendText(objM.Debug_Info + "\n\n");
              s_status = ProcessResponse(objM.LastResponseCode);
              if (!string.IsNullOrEmpty(s_status))
                HTTPResponse += iRecCounter.ToString() + "\t\t" + s_status + "\n";
            }

            iRecCounter++;
            objS.lbCaption.Text = "Record #" + iReadChars.ToString() + " has been processed.";
            Application.DoEvents();
          }

          // As in the validate loop, the record's length equals the characters taken from the
          // buffer, so Remove drops exactly this record.
          iLength = (sRecord.Length);
          strHolding.Remove(0, iLength);
          iContainsTerminator = strHolding.ToString().IndexOf('\u001D');
        }

      }

      ioStreamReader.Close();
      return true;
    }

    /// <summary>
    /// Checks file arguments before a conversion runs; a null argument skips the checks on it.
    /// Empty source or destination, or a missing source file, fail with a message when showMessage
    /// is true. Source and destination naming the same file (ignoring case) always fail.
    /// </summary>
    internal bool ValidateInput(string sSource = null, string sDest = null, bool showMessage = true)
    {
      // Null means "not part of this check"; only an empty string counts as blank.
      if (sSource != null && string.IsNullOrEmpty(sSource))
      {
        if (showMessage)
        {
          RaiseError("Source/Input File cannot be blank");
          return false;
        }
        else
          return false;
      }

      // Reached only with a non-empty source, which must exist on disk.
      if (sSource != null && !File.Exists(sSource))
      {
        if (showMessage)
        {
          RaiseError("Source/Input File does not appear to exist.");
          return false;
        }
        else
          return false;
      }

      if (sDest != null && string.IsNullOrEmpty(sDest))
      {
        if (showMessage)
        {
          RaiseError("Output/Save File cannot be left blank.");
          return false;
        }
        else
          return false;
      }

      // The case-insensitive match catches C:\A.mrc against c:\a.mrc; this check shows its message
      // whatever showMessage is.
      if (string.IsNullOrEmpty(sDest) == false && sSource != null && sDest != null)
        if (sSource.ToLower() == sDest.ToLower())
        {
          RaiseError("Source/Input file cannot match the Output/Save file.");
          return false;
        }
      return true;
    }

    #region Subfunctions
    /// <summary>
    /// Turns a JSON problem reply into three lines: its type, title and detail. A reply missing any
    /// of the three properties throws KeyNotFoundException from GetProperty.
    /// </summary>
    private string ProcessJsonResponse(string p)
    {
      // Skip lets a reply containing JSON comments parse instead of failing.
      JsonDocument doc = JsonDocument.Parse(p, new JsonDocumentOptions() { CommentHandling = JsonCommentHandling.Skip });

      JsonElement l_type = doc.RootElement.GetProperty("type");
      JsonElement l_title = doc.RootElement.GetProperty("title");
      JsonElement l_detail = doc.RootElement.GetProperty("detail");


      return l_type.ToSafeString() + System.Environment.NewLine + 
        l_title.ToSafeString() + System.Environment.NewLine + 
        l_detail.ToSafeString();
    }


    /// <summary>
    /// Turns an API reply into a one-line status. A reply containing "leader" is a returned MARCXML
    /// record and yields a success line with its 245$a title and 001 number. A reply with a "type"
    /// key is read as a JSON problem. Anything else is scanned as XML for an id, an error code and
    /// message, or a message element.
    /// </summary>
    private string ProcessResponse(string p)
    {
      // A returned record is recognised only by containing the text "leader".
      if (p.IndexOf("leader") > -1)
      {
        string s_title = "";
        s_title = ExtractTitle(p);

        string s_number = "";
        s_number = Extract001(p);

        // The record's title and number are wrapped in braces in the success line.
        return "Record {" + s_title + "} has processed successfully {oclc number: " + s_number + "}";
      }
      else if(p.IndexOf("\"type\"") > -1)
      {
        return ProcessJsonResponse(p);
      }
      else
      {
        // XML replies are read forward only; the first id, error block or message decides the
        // status.
        try
        {
          XmlTextReader reader = new XmlTextReader(new StringReader(p));
          string nodeValue = "";

          while (reader.Read())
          {
            if (reader.NodeType == XmlNodeType.Element)
            {
              // An id element's text is the whole status, usually the record number.
              if (reader.LocalName == "id")
              {
                nodeValue = reader.ReadString().Trim();
                break;
              }
              else if (reader.Name == "oclc:error")
              {
                // Inside an error block, the code text starts the status and each message text is
                // appended after ": "; the scan stops at an id element or at the end of the reply.
                while (reader.Read())
                {
                  if (reader.Name == "oclc:code")
                    nodeValue = reader.ReadString().Trim();
                  else if (reader.Name == "oclc:message")
                    nodeValue += ": " + reader.ReadString().Trim();
                  else if (reader.Name == "message")
                    nodeValue += ": " + reader.ReadString().Trim();
                  if (reader.LocalName == "id")
                    break;
                }
              }
              else if (reader.LocalName == "oclc:message")
              {
                nodeValue = reader.ReadString().Trim();
                break;
              }
              else if (reader.LocalName == "message")
              {
                nodeValue = reader.ReadString().Trim();
                break;
              }
            }
          }

          reader.Close();
          // Empty when none of the expected elements appeared.
          return nodeValue;
        }
        catch(Exception ex)
        {
          // A reply that is empty or blank cannot be parsed as XML and gets a fixed explanatory
          // status.
          if(p.Trim().Length == 0)
          {
            return "Response code returned was empty...ensure the resource uploaded";
          }
          else
          {
            // Any other unreadable reply is shown with the parse error, and an empty status is
            // returned, so callers add no report row.
            RaiseError("For Debugging -- OCLC Response Data attempting to process: \n" + p + "\n\nXML Processing Error Info if Available: \n"  + ex.ToString());
            return "";
          }
        }
      }
    }

    /// <summary>
    /// Returns the text of the record's 001 controlfield, or "" when the XML does not load or has
    /// no 001.
    /// </summary>
    private string Extract001(string p)
    {
      try
      {
        // With no resolver, DTDs and external entities named in the reply are not fetched while
        // loading.
        XmlDocument doc = new XmlDocument() { XmlResolver = null };
        XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
        nsmgr.AddNamespace("marc", "http://www.loc.gov/MARC21/slim");

        doc.LoadXml(p);
        // The path starts from the document node, so the root element must be marc:record in the
        // MARC21 slim namespace; a marc:collection wrapper makes this find nothing.
        XmlNode testNode = doc.SelectSingleNode("marc:record/marc:controlfield[@tag='001']", nsmgr);
        if (testNode == null)
          return "";
        else
          return testNode.InnerText;
      }
      catch
      {
        return "";
      }
    }

    /// <summary>
    /// Returns the first 245 subfield a of a single MARCXML record, or "" when absent or
    /// unreadable.
    /// </summary>
    private string ExtractTitle(string p)
    {
      try
      {
        XmlDocument doc = new XmlDocument() { XmlResolver = null };
        XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
        nsmgr.AddNamespace("marc", "http://www.loc.gov/MARC21/slim");

        doc.LoadXml(p);
        // Only the first 245$a is read, and the root must be marc:record as in Extract001.
        XmlNode testNode = doc.SelectSingleNode("marc:record/marc:datafield[@tag='245']/marc:subfield[@code='a']", nsmgr);
        if (testNode == null)
          return "";
        else
          return testNode.InnerText;
      }
      catch
      {
        return "";
      }
    }

    /// <summary>
    /// Removes prefix letters from the 001 and returns the updated XML, with the cleaned number in
    /// oclcNumber. With no 001, or XML that does not load, the input is returned unchanged and the
    /// number is "".
    /// </summary>
    private string RemoveOCLCPrefix(string sxml_record, out string oclcNumber)
    {
      try
      {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
        nsmgr.AddNamespace("marc", "http://www.loc.gov/MARC21/slim");

        doc.LoadXml(sxml_record);
        XmlNode testNode = doc.SelectSingleNode("marc:record/marc:controlfield[@tag='001']", nsmgr);
        if (testNode == null)
        {
          oclcNumber = "";
          return sxml_record;
        }
        else
        {
          // "ocm", "ocn" and "on" are removed wherever they occur in the field, not only at the
          // start: "ocm00012345" becomes "00012345" and "on12345" becomes "12345".
          testNode.InnerText = testNode.InnerText.Replace("ocm", "").Replace("ocn", "").Replace("on", "");
          oclcNumber = testNode.InnerText;
          // InnerXml re-serialises the whole document with the changed field.
          return doc.InnerXml;
        }
      }
      catch
      {
        oclcNumber = "";
        return sxml_record;
      }

    }

    /// <summary>
    /// Returns the MARCXML with, when bnew is true, leader position 5 set to 'n'; with false, the
    /// leader is left alone but the XML is still re-serialised. A leader shorter than six
    /// characters or unreadable XML returns the input as it was.
    /// </summary>
    private string FixLDR(string sxml_record, bool bnew)
    {
      try
      {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
        nsmgr.AddNamespace("marc", "http://www.loc.gov/MARC21/slim");

        doc.LoadXml(sxml_record);
        XmlNode testNode = doc.SelectSingleNode("marc:record/marc:leader", nsmgr);
        if (testNode == null)
        {
          return sxml_record;
        }
        else
        {
          // Position 5 is the sixth character: "00000cam a2200000 a 4500" becomes "00000nam
          // a2200000 a 4500".
          if (bnew)
            testNode.InnerText = testNode.InnerText.Substring(0, 5) + "n" + testNode.InnerText.Substring(6);

          return doc.InnerXml;
        }
      }
      catch
      {
        return sxml_record;
      }

    }

    /// <summary>
    /// True when the MARCXML record has any 001 controlfield, whatever its content, with the text
    /// in return_oclc_num; false when it has none or the XML does not load.
    /// </summary>
    private bool IsOCLC(string sxml_record, out string return_oclc_num)
    {
      return_oclc_num = "";
      try
      {
        XmlDocument doc = new XmlDocument() { XmlResolver = null };
        XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
        nsmgr.AddNamespace("marc", "http://www.loc.gov/MARC21/slim");

        doc.LoadXml(sxml_record);
        // Same root rule as Extract001: the record must be the document's root element.
        XmlNode testNode = doc.SelectSingleNode("marc:record/marc:controlfield[@tag = '001']", nsmgr);
        if (testNode == null)
        {
          return false;
        }
        else
        {
          try
          {
            return_oclc_num = testNode.InnerText;
          }
          catch
          {
            return_oclc_num = "";

          }
          return true;
        }
      }
      catch (Exception)
      {
        return false;
      }

    }
    #endregion

    /// <summary>
    /// Rewrites a tab-separated file so paths starting with origin point at dest, after copying it
    /// to a .bak file. On each line only the first column containing origin is changed. Returns
    /// true when anything was replaced. The file is rewritten as UTF-8 with a byte order mark.
    /// </summary>
    public bool MigrateFilePaths(string origin, string dest, string p)
    {
      string record = "";
      string line = "";
      bool b_modified = false;

      try
      {
        // Copy without overwrite keeps the first backup; on later runs the copy throws and is
        // ignored, so the .bak stays the oldest version.
        File.Copy(p, p + ".bak", false);
      }
      catch
      {
      }

      StreamReader sr = new StreamReader(p, false);
      while (sr.Peek() > -1)
      {
        line = sr.ReadLine();
        if (line.IndexOf(origin) > -1)
        {
          // Columns are split on tabs and rejoined with tabs, so unchanged columns keep their
          // text.
          string[] columns = line.Split("\t".ToCharArray());
          for (int i = 0; i < columns.Length; i++)
          {
            if (columns[i].IndexOf(origin) > -1)
            {
              columns[i] = columns[i].Replace(origin, dest);
              b_modified = true;
              // Only the first matching column per line is replaced; later columns with origin
              // keep it.
              break;
            }
          }
          line = string.Join("\t", columns);
          record += line + Environment.NewLine;
        }
        else
        {
          record += line + Environment.NewLine;
        }
      }
      sr.Close();

      // The whole file was read into record first, so writing over p here is done after the reader
      // is closed.
      StreamWriter sw1 = new StreamWriter(p, false, System.Text.Encoding.UTF8);
      sw1.Write(record);
      sw1.Close();
      return b_modified;
    }

    /// <summary>
    /// Describes the OS for reports: a fixed Wine label on a Mac, otherwise the runtime's OS
    /// description, plus a Windows 10 or 11 tag when the major version is at least 10.
    /// </summary>
    public string GetOSVersion()
    {
      if (cglobal.IsMac == true)
        return "MacOS with Wine";
      string version = System.Runtime.InteropServices.RuntimeInformation.OSDescription;
      if (Environment.OSVersion.Version.Major >= 10)
      {
        // Windows 11 still reports major version 10, so build 22000 and up is what marks it as 11.
        if (Environment.OSVersion.Version.Build >= 22000)
        {
          version += " | Windows 11 Build";
        }
        else
        {
          version += " | Windows 10 Build";
        }
      }
      return version;
    }

    /// <summary>
    /// Replaces every occurrence of the application folder path in a text file with the user data
    /// folder path and writes it back as UTF-8.
    /// </summary>
    public void FixFilePaths(string p)
    {
      string file_contents = "";
      using (StreamReader sr = new StreamReader(p, false))
      {
        file_contents = sr.ReadToEnd();
      }
      file_contents = file_contents.Replace(cglobal.mglobal.AppPath(), cglobal.mglobal.UserDataPath());
      using (StreamWriter sw = new StreamWriter(p, false, System.Text.Encoding.UTF8))
      {
        sw.Write(file_contents);
      }
    }

    /// <summary>
    /// Returns the absolute form of shortName via Path.GetFullPath; the directory is listed first,
    /// so a missing directory throws DirectoryNotFoundException.
    /// </summary>
    public string ToLongName(string shortName)
    {
      string[] files = Directory.GetFiles(Path.GetDirectoryName(shortName), Path.GetFileName(shortName));
      if (files.Length > 0)
        Path.GetFileNameWithoutExtension(files[0]);
      return Path.GetFullPath(shortName);
    }

    /// <summary>
    /// Fills a list with "LDR" followed by the tags 001 to 999, zero-padded to three digits.
    /// </summary>
    public void LoadList(ListBox l)
    {
      l.Items.Clear();
      l.Items.Add("LDR");
      int j;

      string[] s = new string[999];
      // Padding by range: 7 becomes "007", 42 becomes "042", 100 stays "100".
      for (j = 1; j <= 999; j++)
      {
        if (j < 10)
        {
          s[j - 1] = "00" + Convert.ToString(j);
        }
        else if (j < 100)
        {
          s[j - 1] = "0" + Convert.ToString(j);
        }
        else
        {
          s[j - 1] = Convert.ToString(j);
        }
      }

      l.Items.AddRange(s);
    }

    /// <summary>
    /// Posts the arguments as form fields and blocks until the reply text arrives; failures surface
    /// as exceptions from Result.
    /// </summary>
    public string PostURL(string url, Dictionary<string, string> args)
    {
      List<KeyValuePair<string, string>> collection = args.ToList();
      clsHttpConnect objConnect = new clsHttpConnect();
      var x = objConnect.PostData(url, "MarcEdit 7.7", collection);
      return x.Result;
    }

    /// <summary>
    /// Fetches a URL as text and blocks for the reply; any failure returns an "Error Reading" text
    /// instead of throwing, so the result is never empty because of an error.
    /// </summary>
    public string GetURL(string url)
    {
      try
      {
        clsHttpConnect objConnect = new clsHttpConnect();
        var x = objConnect.GetUrlString(url, "MarcEdit 7.7");
        return x.Result;
      }
      catch
      {
        return "Error Reading " + url;
      }
    }

    /// <summary>
    /// Loads one API profile from integrations.xml: keys and ids are decrypted, codes and schema
    /// read as plain text. With no profile name the stored default_profile is used.
    /// </summary>
    public oclc_profile LoadOCLCCurrentProfile (string profile = "")
    {
      string strVal = "";
      string profile_set = profile;
      oclc_profile mp = new oclc_profile();

      // An empty argument means "use the profile marked default in the settings".
      if (String.IsNullOrEmpty(profile_set))
      {
        cglobal.cxmlini.GetSettings(IntegrationConfigPath(), "oclcapi", "default_profile", "", ref profile_set);
      }

      mp.current_profile = profile_set;
      // Named profiles store their keys with a "name_" prefix, so "work" reads "work_metadatakey";
      // "default" or no name reads the unprefixed keys.
      if (!string.IsNullOrEmpty(profile_set) && profile_set != "default")
        profile_set += "_";
      else if (profile_set == "default")
        profile_set = "";


      cglobal.cxmlini.GetSettings(IntegrationConfigPath(), "oclcapi", profile_set + "metadatakey", "", ref strVal);
      // Encrypted values are Base64 text decrypted with the fixed password; an empty value
      // decrypts to "".
      string search_key = Decrypt(strVal, "ENCRYPTION_KEY_PLACEHOLDER");
      mp.search_key = search_key;

      cglobal.cxmlini.GetSettings(IntegrationConfigPath(), "oclcapi", profile_set + "metadatakey", "", ref strVal);
      string metadataKey = Decrypt(strVal, "ENCRYPTION_KEY_PLACEHOLDER");
      mp.metadata_key = metadataKey;

      cglobal.cxmlini.GetSettings(IntegrationConfigPath(), "oclcapi", profile_set + "secretkey", "", ref strVal);
      string webSecretKey = Decrypt(strVal, "ENCRYPTION_KEY_PLACEHOLDER"); 
      mp.secret_key = webSecretKey;

      cglobal.cxmlini.GetSettings(IntegrationConfigPath(), "oclcapi", profile_set + "principalID", "", ref strVal);
      string principalID = Decrypt(strVal, "ENCRYPTION_KEY_PLACEHOLDER");
      mp.principalID = principalID;

      cglobal.cxmlini.GetSettings(IntegrationConfigPath(), "oclcapi", profile_set + "principalIDNS", "", ref strVal);
      string principalDNS = Decrypt(strVal, "ENCRYPTION_KEY_PLACEHOLDER");
      mp.principalDNS = principalDNS;

      cglobal.cxmlini.GetSettings(IntegrationConfigPath(), "oclcapi", profile_set + "instcode", "", ref strVal);
      // Institution and holdings codes are stored unencrypted.
      string instCode = strVal;
      mp.inst_code = instCode;

      cglobal.cxmlini.GetSettings(IntegrationConfigPath(), "oclcapi", profile_set + "affil_inst_code", "", ref strVal);
      string affilOCLC = strVal;
      // With no affiliate code stored, the institution code is used in its place.
      if (!string.IsNullOrEmpty(affilOCLC))
      {
        mp.affiliate_code = affilOCLC;
      }
      else
      {
        mp.affiliate_code = mp.inst_code;
      }


      cglobal.cxmlini.GetSettings(IntegrationConfigPath(), "oclcapi", profile_set + "holdingscode", "", ref strVal);
      String holdingsCode = strVal;
      mp.holdings_code = holdingsCode;

      cglobal.cxmlini.GetSettings(IntegrationConfigPath(), "oclcapi", profile_set + "schema", "Library Of Congress", ref strVal);
      // Each space followed by a letter becomes that letter in upper case: "Library of congress"
      // becomes "LibraryOfCongress".
      string sSchema = Regex.Replace(strVal, @" ([a-zA-Z])", m => m.ToString().ToUpper().TrimStart());
      mp.schema = sSchema;
      return mp;
    }

    /// <summary>
    /// Fills a combo box with "LDR" and tags 001 to 999, adding items one at a time and pumping
    /// messages after each so the window stays responsive.
    /// </summary>
    public void LoadList(ComboBox l)
    {
      l.Text = "";
      l.Items.Clear();
      l.Items.Add("LDR");
      int j;

      string[] s = new string[999];
      for (j = 1; j <= 999; j++)
      {
        if (j < 10)
        {
          s[j - 1] = "00" + Convert.ToString(j);
          l.Items.Add("00" + Convert.ToString(j));
        }
        else if (j < 100)
        {
          s[j - 1] = "0" + Convert.ToString(j);
          l.Items.Add("0" + Convert.ToString(j));
        }
        else
        {
          s[j - 1] = Convert.ToString(j);
          l.Items.Add(Convert.ToString(j));
        }
        // DoEvents after each of the 999 items keeps the UI painting while the list grows.
        Application.DoEvents();
      }
      Application.DoEvents();
    }

    /// <summary>
    /// Appends one line to application_error.log in the config folder, UTF-8 without a byte order
    /// mark; a failure to write is ignored.
    /// </summary>
    public void LogError(string serror)
    {
      try
      {
        File.AppendAllText(cglobal.mglobal.ConfigDataPath() + "application_error.log", serror + Environment.NewLine, new System.Text.UTF8Encoding(false));
      }
      catch
      {

      }
    }

    /// <summary>
    /// True when the file exists and was created at least `hours` ago: with hours 24, a file
    /// created 30 hours ago passes and one created 2 hours ago does not. A missing file gives
    /// false.
    /// </summary>
    internal bool IsBelowThreshold(string filename, int hours)
    {
      if (File.Exists(filename))
      {
        DateTime thresholdDate = DateTime.Now.AddHours(-hours);
        return File.GetCreationTime(filename) <= thresholdDate;
      }

      return false;
    }

    /// <summary>
    /// Removes the configured build path text from messages so stack traces show shorter paths.
    /// </summary>
    private string CleanDevPath(string sdata)
    {
      return sdata.Replace(cglobal.stack_trace_path_to_clean, "");
    }
    /// <summary>
    /// Reports an exception with a localised template, logs it and shows it in a dialog. The
    /// template's {exception_message}, {newline} and {exception_source} placeholders are filled
    /// from the exception.
    /// </summary>
    public void RaiseError(System.Exception e)
    {
      // The built-in English text is the fallback when the dictionary has no entry for this key.
      string sError = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/general_exception_error", "Exception Message: " + e.Message + System.Environment.NewLine + "Exception Source: " + e.Source);
      // The stack appended is Environment.StackTrace, the stack at this call, not the exception's
      // own trace.
      sError += "\n******** Stack Track *********\n\n" + Environment.StackTrace.ToSafeString();

      // Clean up 
      sError = CleanDevPath(sError.Replace("{exception_message}", e.Message).Replace("{newline}", System.Environment.NewLine).Replace("{exception_source}", e.Source));

      // Logged before the dialog opens, so the record exists even if the user never closes the
      // box.
      LogError(sError);
      MessageBox.Show(sError, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), MessageBoxButtons.OK);
    }

    /// <summary>
    /// Reports a compiler error through the general_error template, filling {error_number},
    /// {newline}, {error_message} and {line_number}, then logs and shows it.
    /// </summary>
    public void RaiseError(System.CodeDom.Compiler.CompilerError e)
    {
      string sError = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/general_error", "Error Number: " + e.ToString() + System.Environment.NewLine + "Error Message: " + e.ErrorText + System.Environment.NewLine + "Line Number: " + e.Line);
      sError = CleanDevPath(sError.Replace("{error_number}", e.ToString()).Replace("{newline}", System.Environment.NewLine).Replace("{error_message}", e.ErrorText).Replace("{line_number}", e.Line.ToString()));

      LogError(sError);
      MessageBox.Show(sError, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), MessageBoxButtons.OK);
    }

    /// <summary>
    /// Same report as the one-argument compiler overload, with caller-chosen buttons; the user's
    /// choice is not returned, only the constant 1.
    /// </summary>
    public Int32 RaiseError(System.CodeDom.Compiler.CompilerError e, System.Windows.Forms.MessageBoxButtons s)
    {
      string sError = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/general_error", "Error Number: " + e.ToString() + System.Environment.NewLine + "Error Message: " + e.ErrorText + System.Environment.NewLine + "Line Number: " + e.Line);
      sError = CleanDevPath(sError.Replace("{error_number}", e.ToString()).Replace("{newline}", System.Environment.NewLine).Replace("{error_message}", e.ErrorText).Replace("{line_number}", e.Line.ToString()));

      LogError(sError);
      MessageBox.Show(sError, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), s);
      return 1;
    }

    /// <summary>
    /// Shows the text only when cglobal.IsDebug is on; otherwise nothing happens.
    /// </summary>
    public void DebugMessage(string s)
    {
      if (cglobal.IsDebug == true)
      {

        MessageBox.Show(s);
      }
    }

    /// <summary>
    /// Shows a cleaned message with the chosen buttons under the localised header; it always
    /// returns 1, not the dialog result, and does not log.
    /// </summary>
    public Int32 RaiseError(string s, System.Windows.Forms.MessageBoxButtons style)
    {
      s = CleanDevPath(s);
      MessageBox.Show(s, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), style);
      return 1;
    }

    /// <summary>
    /// Shows a cleaned message with an OK button; unlike the exception overloads, nothing is
    /// logged.
    /// </summary>
    public void RaiseError(string s)
    {
      s = CleanDevPath(s);
      MessageBox.Show(s, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), MessageBoxButtons.OK);
    }

    /// <summary>
    /// Same dialog as RaiseError(string): a cleaned message with OK under the localised header.
    /// </summary>
    public void RaiseMessage(string s)
    {
      s = CleanDevPath(s);
      MessageBox.Show(s, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), MessageBoxButtons.OK);
    }

    /// <summary>
    /// Looks up a message text by key in the application's message resources.
    /// </summary>
    public string GetGlobalMessage(string sKey)
    {
      return MarcEdit.Resources.Messages.LoadMessage(sKey);
    }

    /// <summary>
    /// The OpenFile overloads all end in the seven-argument form, with FilterIndex 1, single
    /// selection and an existence check unless the caller says otherwise.
    /// </summary>
    public string OpenFile(string intDir, string sfilter, string sext, string sTitle)
    {
      return OpenFile(intDir, sfilter, sext, 1, sTitle);
    }

    public string OpenFile(string intDir, string sfilter, string sext, int filterindex, string sTitle)
    {
      return OpenFile(intDir, sfilter, sext, filterindex, sTitle, false, true);
    }

    public string OpenFile(string intDir, string sfilter, string sext, string sTitle, Boolean bMultiSelect)
    {
      return OpenFile(intDir, sfilter, sext, 1, sTitle, bMultiSelect, true);
    }

    public string OpenFile(string intDir, string sfilter, string sext, string sTitle, Boolean bMultiSelect, Boolean bCheckFileExists)
    {
      return OpenFile(intDir, sfilter, sext, 1, sTitle, bMultiSelect, bCheckFileExists);
    }

    /// <summary>
    /// Shows an open dialog and returns the chosen path, or with bMultiSelect all paths joined by
    /// '|'. The dialog's return value is not checked: a cancelled dialog leaves FileName empty, so
    /// the result is "".
    /// </summary>
    public string OpenFile(string intDir, string sfilter, string sext, int filterindex, string sTitle, Boolean bMultiSelect, Boolean bCheckFileExists)
    {

      OpenFileDialog FSO = new OpenFileDialog();

      FSO.CheckFileExists = bCheckFileExists;
      FSO.DefaultExt = sext;
      FSO.FilterIndex = filterindex;
      FSO.Filter = sfilter;

      // A missing start folder is left unset rather than failing; the dialog then picks its own
      // start folder.
      if (Directory.Exists(intDir))
        FSO.InitialDirectory = intDir;

      FSO.Title = sTitle;
      FSO.Multiselect = bMultiSelect;
      FSO.ShowDialog();

      if (bMultiSelect == false)
        return FSO.FileName;
      else
      {
        string s_return = "";
        foreach (string s in FSO.FileNames)
          s_return += s + "|";

        // Drops the trailing '|', so "a.mrc|b.mrc|" becomes "a.mrc|b.mrc".
        if (s_return.Length > 0)
          s_return = s_return.Substring(0, s_return.Length - 1);
        return s_return;
      }
    }

    /// <summary>
    /// The SaveFile overloads all pass through to the seven-argument form; the ones without an out
    /// parameter discard the selected filter index.
    /// </summary>
    public string SaveFile(string intDir, string sfilter, string sext, string sTitle, out Int32 FileIndex)
    {
      FileIndex = 0;
      return SaveFile(intDir, sfilter, sext, 1, sTitle, "", out FileIndex);
    }

    public string SaveFile(string intDir, string sfilter, string sext, string sTitle)
    {
      Int32 i = 0;
      return SaveFile(intDir, sfilter, sext, 1, sTitle, "", out i);
    }

    public string SaveFile(string intDir, string sfilter, string sext, int filterindex, string sTitle)
    {
      Int32 i = 0;
      return SaveFile(intDir, sfilter, sext, filterindex, sTitle, "", out i);
    }

    public string SaveFile(string intDir, string sfilter, string sext, string sTitle, string sFilename)
    {
      Int32 i = 0;
      return SaveFile(intDir, sfilter, sext, 1, sTitle, sFilename, out i);
    }

    public string SaveFile(string intDir, string sfilter, string sext, int filterindex, string sTitle, string sFilename)
    {
      Int32 i = 0;
      return SaveFile(intDir, sfilter, sext, filterindex, sTitle, sFilename, out i);
    }

    /// <summary>
    /// Shows a save dialog and returns the chosen path, with the filter index the user ended on in
    /// FilterIndex. A name equal to the suggested sFilename is treated as no choice and returns "",
    /// so cancelling, or accepting the suggestion unchanged, both give "".
    /// </summary>
    public string SaveFile(string intDir, string sfilter, string sext, int filterindex, string sTitle, string sFilename, out Int32 FilterIndex)
    {
      SaveFileDialog FSO = new SaveFileDialog();
      FSO.DefaultExt = sext;
      if (!cglobal.IsWindows)
      {
        //Clearing this setting allows mono to handle the file overwrite
        FSO.OverwritePrompt = false;
      }

      FSO.FilterIndex = filterindex;
      FSO.Filter = sfilter;
      FSO.FileName = sFilename;
      if (Directory.Exists(intDir))
        FSO.InitialDirectory = intDir;
      FSO.Title = sTitle;
      FSO.ShowDialog();
      // Read after the dialog closes, so a caller can tell which of several same-pattern filters
      // was picked.
      FilterIndex = FSO.FilterIndex;

      if (FSO.FileName == sFilename)
        return "";
      else
        return FSO.FileName;
    }

    /// <summary>
    /// Despite its name, shows an open dialog with multiple selection and returns the chosen paths;
    /// cancelling returns an empty array.
    /// </summary>
    public string[] SaveFileEx(string intDir, string sfilter, string sext, string sTitle)
    {
      OpenFileDialog FSO = new OpenFileDialog();
      FSO.DefaultExt = sext;
      FSO.FilterIndex = 1;
      FSO.Filter = sfilter;
      if (Directory.Exists(intDir))
        FSO.InitialDirectory = intDir;
      FSO.Title = sTitle;
      FSO.Multiselect = true;
      FSO.ShowDialog();
      return FSO.FileNames;
    }

    public Boolean DeleteFile(string s)
    {
      return DeleteFile(s, false);
    }

    /// <summary>
    /// Deletes a file if present and returns true, including when it was already gone. On failure
    /// it rethrows unless bSuppress is true, in which case it returns false.
    /// </summary>
    public Boolean DeleteFile(string s, Boolean bSuppress)
    {
      try
      {
        if (File.Exists(s))
          File.Delete(s);
      }
      catch (Exception e)
      {
        if (bSuppress == false)
          throw e;

        return false;
      }
      return true;
    }

    /// <summary>
    /// Same as File.Exists: false for null, empty or unreadable paths.
    /// </summary>
    public Boolean FindFile(string s)
    {
      return System.IO.File.Exists(s);
    }

    /// <summary>
    /// Returns a unique log file path in tmpPath, creating the folder first; the file itself is not
    /// created. Returns "" when the folder cannot be created.
    /// </summary>
    public string GenerateLogFile(string tmpPath)
    {
      if (!Directory.Exists(tmpPath))
      {
        try
        {
          Directory.CreateDirectory(tmpPath);
        }
        catch
        {
          return "";
        }
      }

      // A random name plus "marc" plus a GUID makes collisions practically impossible, and the
      // "marc" text lets CleanTempFiles match the file later.
      return Path.Combine(tmpPath, Path.GetRandomFileName() + "marc" + Guid.NewGuid().ToString("N") + ".log");
    }

    /// <summary>
    /// Creates an empty, uniquely named temp file and returns its path. The configured temp folder
    /// is used when it exists, else the system temp folder. The file is registered in
    /// cglobal.TmpColl for later cleanup, and the name always ends in ".tmp" plus the given
    /// extension.
    /// </summary>
    public string GenerateTempFile(string extension = "")
    {
      string ext = ".tmp" + extension;
      string tmpPath = GetTempPath();
      string tmp_01 = Path.GetTempPath();
      string tmpLocalPath = "";

      // Trailing separators are added to both paths so the comparison below does not fail over a
      // missing slash.
      if (!tmpPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
        tmpPath += Path.DirectorySeparatorChar;

      if (!tmp_01.EndsWith(Path.DirectorySeparatorChar.ToString()))
        tmp_01 += Path.DirectorySeparatorChar;

      // When the configured folder is the system folder, the system branch is used directly.
      if (tmpPath != tmp_01)
      {
        if (!Directory.Exists(tmpPath))
        {
          // A configured folder that does not exist falls back to the system temp folder; tmpPath
          // is cleared so the retry path below builds on the empty string.
          tmpLocalPath = Path.Combine(tmp_01, Path.GetRandomFileName() + "marc" + Guid.NewGuid().ToString("N") + "_" + string.Format("{0:yyyy-MM-dd_hh-mm-ss-tt}", DateTime.Now) + ext);
          tmpPath = "";
        }
        else
        {
          if (!tmpPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            tmpPath += Path.DirectorySeparatorChar;
          // The 12-hour time plus AM/PM marker in the name, like "2024-01-31_02-05-09-PM", is only
          // for readability; uniqueness comes from the random name and GUID.
          tmpLocalPath = tmpPath + Path.GetRandomFileName() + "marc" + Guid.NewGuid().ToString("N") + "_" + string.Format("{0:yyyy-MM-dd_hh-mm-ss-tt}", DateTime.Now) + ext;
        }
      }
      else
      {
        tmpLocalPath = Path.Combine(tmp_01, Path.GetRandomFileName() + "marc" + Guid.NewGuid().ToString("N") + "_" + string.Format("{0:yyyy-MM-dd_hh-mm-ss-tt}", DateTime.Now) + ext);
      }


      // The empty file is created now, so the path is reserved before any caller writes to it.
      if (!System.IO.File.Exists(tmpLocalPath))
        System.IO.File.Create(tmpLocalPath).Close();

      try
      {
        // false registers the file for deletion when the collection is cleaned; adding a path
        // already in the collection throws, which sends control to the fallback.
        cglobal.TmpColl.AddFile(tmpLocalPath, false);
      }
      catch
      {
        try
        {
          System.IO.File.Create(tmpLocalPath).Close();
        }
        catch
        {
          // Last resort: a fresh name in tmpPath, created and registered again.
          tmpLocalPath = tmpPath + Path.GetRandomFileName() + "marc" + Guid.NewGuid().ToString("N") + "_" + string.Format("{0:yyyy-MM-dd_hh-mm-ss-tt}", DateTime.Now) + ext;
          if (!System.IO.File.Exists(tmpLocalPath))
            System.IO.File.Create(tmpLocalPath).Close();
          cglobal.TmpColl.AddFile(tmpLocalPath, false);
        }
      }
      return tmpLocalPath;
    }

    /// <summary>
    /// Deletes files at least two days old from the configured temp folder whose path contains
    /// "marc" or ends in ".tmp" or ".tmp.mrk". The test is on the full path, so a temp folder path
    /// containing "marc" makes every file in it a candidate. Each failure is skipped.
    /// </summary>
    public void CleanTempFiles()
    {
      string tmpPath = GetTempPath();
      foreach (string fileloc in Directory.GetFiles(tmpPath))
      {
        try
        {
          if ((fileloc.IndexOf("marc") > -1) || (fileloc.EndsWith(".tmp")) || (fileloc.EndsWith(".tmp.mrk")))
          {
            if (File.Exists(fileloc))
            {
              try
              {
                FileInfo ofile = new FileInfo(fileloc);
                // TimeSpan.Days counts whole days, so a file last written 47 hours ago has 1 day
                // and is kept.
                if ((DateTime.Now - ofile.LastWriteTime).Days >= 2)
                  File.Delete(fileloc);
              }
              catch
              {

              }
            }
          }
        }
        catch
        { }
      }
    }

    /// <summary>
    /// The language folder holds translation files; like the other path helpers, nothing is
    /// created.
    /// </summary>
    public string LangPath(string sfile)
    {
      return UserDataPath() + "language" + gslash + sfile;
    }

    public string LangPath6(string sfile)
    {
      return UserDataPath() + "language6" + gslash + sfile;
    }
    /// <summary>
    /// Central settings file: nearly every setting read and write in this class goes through this
    /// path.
    /// </summary>
    public string XMLPath()
    {
      return ConfigDataPath() + "config.xml";
    }

    public string IntegrationConfigPath()
    {
      return ConfigDataPath() + "integrations.xml";
    }

    public string MEBatchPath()
    {
      return ConfigDataPath() + "mebatch_db.xml";
    }

    /// <summary>
    /// Tests whether a folder, usually on a network share, answers within the configured timeout.
    /// The setting network_folder_timeout defaults to 300 and is passed to Task.Wait as
    /// milliseconds, so the default wait is 0.3 seconds. Any error gives false.
    /// </summary>
    internal bool IsReady(string sPath)
    {
      try
      {
        string timeouts = "";
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "network_folder_timeout", "300", ref timeouts);
        // A non-numeric setting falls back to 300.
        if (cglobal.mglobal.IsNumeric(timeouts, "") == false)
          timeouts = "300";

        // The path becomes a Uri; a relative path throws UriFormatException and is caught as "not
        // ready".
        return VerifyDirectoryExists(new Uri(sPath), Convert.ToInt32(timeouts));
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// True when the path's drive is a network drive or, if the drive cannot be inspected, when the
    /// path parses as a UNC Uri; false otherwise.
    /// </summary>
    internal bool IsNetworkDrive(string sPath)
    {
      try
      {
        DriveInfo di = new DriveInfo(Path.GetPathRoot(sPath));
        if (di.DriveType == DriveType.Network)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
      catch
      {

        // DriveInfo fails on UNC paths and similar, so a Uri check decides those.
        try
        {
          Uri basic = new Uri(sPath);
          if (basic.IsUnc)
            return true;
        }
        catch
        {
          return false;
        }

        return false;
      }
    }

    /// <summary>
    /// Checks file existence on a worker task so a hung network path cannot block past the timeout
    /// in milliseconds; a timeout is logged and gives false.
    /// </summary>
    private bool VerifyFileExists(Uri uri, int timeout)
    {
      var timeoutTask = new Task<bool>(() =>
      {
        var httpFileInfo = new FileInfo(uri.LocalPath);
        return httpFileInfo.Exists;
      });

      timeoutTask.Start();

      bool c = false;
      // On a timeout the task keeps running in the background; only the wait is abandoned.
      if (!timeoutTask.Wait(timeout))
      {
        cglobal.mglobal.LogError("Network timed out");
        c = false;
      }
      else
        c = timeoutTask.Result;
      return c;
    }

    /// <summary>
    /// Folder version of VerifyFileExists with the same timeout rule.
    /// </summary>
    private bool VerifyDirectoryExists(Uri uri, int timeout)
    {
      var timeoutTask = new Task<bool>(() =>
      {
        var httpFileInfo = new DirectoryInfo(uri.LocalPath);
        return httpFileInfo.Exists;
      });

      timeoutTask.Start();
      bool c = false;
      if (!timeoutTask.Wait(timeout))
      {
        cglobal.mglobal.LogError("Network timed out");
        c = false;
      }
      else
        c = timeoutTask.Result;
      return c;
    }

    /// <summary>
    /// Copies the configured task folder into the local macros/.network cache, so TaskDataPath can
    /// fall back to that copy when the share is unreachable. Any failure is ignored.
    /// </summary>
    internal void UpdateNetworkTasks()
    {
      try
      {
        if (Directory.Exists(cglobal.mglobal.TaskDataPath(false)))
        {
          DirectoryInfo source = new DirectoryInfo(this.TaskDataPath(false));
          string destPath = this.TaskDataPath(true) + ".network" + Path.DirectorySeparatorChar;
          this.CopyAllFolders(source, new DirectoryInfo(destPath));
        }
      }
      catch
      { }
    }

    /// <summary>
    /// Reads the linked data profile named in the settings and, for each collection with a uri,
    /// fetches it and writes "online" or "appears unavailable" to a results window. A completion
    /// message is shown at the end, even when the profile file is missing.
    /// </summary>
    public void PingLinkedDataServers()
    {
      string sXMLFile = "";

      cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "xmlrulesfile", cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", ref sXMLFile);

      if (File.Exists(sXMLFile) == true)
      {
        string strR = File.ReadAllText(sXMLFile, Encoding.UTF8);
        XmlDocument objD = new XmlDocument();
        objD.LoadXml(strR);

        // Collections come from /marcedit_linked_data_profile/collections/collection; entries
        // without a uri are skipped.
        XmlNodeList objReadList = objD.SelectNodes("/marcedit_linked_data_profile/collections/collection");

        frmResults objR = new frmResults();
        objR.rEdit.AppendText("Service Checking beginning...sending pings...." + Environment.NewLine);
        objR.Show();

        foreach (XmlNode node in objReadList)
        {
          XmlNode name_node = node.SelectSingleNode("name");
          XmlNodeList labelList = node.SelectNodes("label");
          XmlNode uri_node = node.SelectSingleNode("uri");
          XmlNode path_node = node.SelectSingleNode("path");
          XmlNode pattern_node = node.SelectSingleNode("pattern");

          if (uri_node != null)
          {
            string url_to_check = uri_node.InnerText;

            objR.rEdit.AppendText(name_node.InnerText + ".....");
            // Each fetch runs on its own task so the timed wait below can be applied.
            var objCheck = new Task<bool>(() =>
            {
              if (!string.IsNullOrEmpty(GetURL(url_to_check)))
                return true;
              else
                return false;
            });

            // Start up the task
            objCheck.Start();

            //10 second limit...that should be more than enough time...
            bool completed = objCheck.Wait(10000);
            // Result waits for the task whichever way Wait returned.
            bool result = objCheck.Result;
            if (completed && result != false)
            {
              objR.rEdit.AppendText("online." + Environment.NewLine);
            }
            else
            {
              objR.rEdit.AppendText("appears unavailable." + Environment.NewLine);
            }
            // Lets the results window repaint between pings.
            Application.DoEvents();
          }
        }
      }
      RaiseMessage("Service Pings have been completed.");
    }

    /// <summary>
    /// Folder for the embedded browser's user data, inside the user data folder.
    /// </summary>
    public string WebView_UserPath()
    {
      return cglobal.mglobal.UserDataPath() + @"MarcEdit.exe.Webview2" + System.IO.Path.DirectorySeparatorChar;
    }

    /// <summary>
    /// Lists folder inside whichever task folder TaskDataPath chooses.
    /// </summary>
    public string TaskListPath()
    {
      return TaskDataPath() + @"lists" + Path.DirectorySeparatorChar;
    }

    /// <summary>
    /// Picks the task (macro) folder. With bforce_local, or when nothing is configured, it is the
    /// local macros folder. A configured path may contain %VARIABLES%. A network path that is
    /// unreachable falls back to the local .network cache, and a missing local path falls back to
    /// the local folder.
    /// </summary>
    public string TaskDataPath(bool bforce_local = false)
    {
      string s_test = "";

      if (bforce_local)
        return cglobal.mglobal.UserDataPath() + @"macros" + Path.DirectorySeparatorChar;

      // The local folder is the default, so an unset option resolves to it.
      cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "network", "task_folder", TaskDataPath(true), ref s_test);
      // Environment variables are expanded only when a '%' appears; failure is logged and the raw
      // path kept.
      if (s_test.IndexOf("%") > -1)
      {
        try
        {
          s_test = Environment.ExpandEnvironmentVariables(s_test);
        }
        catch
        {
          cglobal.mglobal.LogError("Bad Environmental Path");
        }
      }
      if (IsNetworkDrive(s_test) == true)
      {
        string cacheFolder = TaskDataPath(true) + ".network" + Path.DirectorySeparatorChar;
        // IsReady waits at most the configured timeout, so a dead share costs that wait and then
        // uses the cache.
        if (!IsReady(s_test))
        {
          return cacheFolder;
        }
        else
        {
          // A reachable share whose folder is missing prefers the cache, then the local folder.
          if (Directory.Exists(s_test))
            return s_test;
          else if (Directory.Exists(cacheFolder))
            return cacheFolder;
          else
            return TaskDataPath(true);
        }
      }
      else
      {
        if (Directory.Exists(s_test))
          return s_test;
        else
          return TaskDataPath(true);
      }
    }

    public string XQueryPath()
    {
      return AppPath() + "xquery" + Path.DirectorySeparatorChar + "modules" + Path.DirectorySeparatorChar;
    }

    public string IconPath()
    {
      return AppPath() + "icons" + Path.DirectorySeparatorChar;
    }

    public string XSLTPath()
    {
      return AppPath() + "xslt" + Path.DirectorySeparatorChar;
    }

    /// <summary>
    /// Auto-saved editor files live under the config folder; CleanAutoSave prunes them.
    /// </summary>
    public string AutoSavePath()
    {
      return ConfigDataPath() + "autosave" + Path.DirectorySeparatorChar;
    }

    public string PrivateFontsPath ()
    {
      return ConfigDataPath() + "fonts" + Path.DirectorySeparatorChar;
    }

    /// <summary>
    /// Prunes auto-saves: files created more than three days ago are deleted, and files over
    /// 30,000,000 bytes are deleted once created more than a day ago. Any error stops the rest of
    /// the sweep.
    /// </summary>
    public void CleanAutoSave()
    {
      try
      {
        if (Directory.Exists(this.AutoSavePath()))
        {
          foreach (string file in Directory.GetFiles(this.AutoSavePath()))
          {
            FileInfo oFile = new FileInfo(file);
            if (oFile.CreationTime < DateTime.Now.AddDays(-3))
              oFile.Delete();
            else
            {
              // A large file is kept for one day instead of three.
              if (oFile.Length > 30000000)
              {
                if (oFile.CreationTime < DateTime.Now.AddDays(-1))
                  oFile.Delete();
              }
            }
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Deletes log files not accessed for three days, or every log file when clean_all is true. An
    /// error stops the sweep at that file.
    /// </summary>
    public void CleanLogs(bool clean_all=false)
    {
      try
      {
        if (Directory.Exists(this.LogDataPath()))
        {
          foreach (string file in Directory.GetFiles(this.LogDataPath()))
          {
            if (!clean_all)
            {
              FileInfo oFile = new FileInfo(file);
              // LastAccessTime is used, so a log that is read keeps being kept.
              if (oFile.LastAccessTime < DateTime.Now.AddDays(-3))
                oFile.Delete();
            }
            else
            {
              FileInfo oFile = new FileInfo(file);
              oFile.Delete();
            }
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Total size in bytes of the files directly in the log folder; 0 when it is missing or cannot
    /// be read.
    /// </summary>
    public long LogSize()
    {
      long lSize = 0;
      try
      {
        if (Directory.Exists(this.LogDataPath()))
        {
          foreach (string file in Directory.GetFiles(this.LogDataPath()))
          {
            FileInfo oFile = new FileInfo(file);
            lSize += oFile.Length;
          }
        }
      }
      catch
      {
      }
      return lSize;
    }

    /// <summary>
    /// Log folder under the config folder, created on demand; a failed create still returns the
    /// path.
    /// </summary>
    public string LogDataPath()
    {
      string sLogFolder = ConfigDataPath() + "logs" + Path.DirectorySeparatorChar;
      if (!System.IO.Directory.Exists(sLogFolder))
      {
        try
        {
          Directory.CreateDirectory(sLogFolder);
        }
        catch
        {

        }
      }
      return sLogFolder;
    }

    /// <summary>
    /// Every settings file path is built from this folder.
    /// </summary>
    public string ConfigDataPath()
    {
      return UserDataPath() + CONFIG_FOLDER_NAME + Path.DirectorySeparatorChar;
    }

    public string SoundDataPath()
    {
      return ThemeDataPath() + "sounds" + Path.DirectorySeparatorChar;
    }

    public string ThemeDataPath()
    {
      return UserDataPath() + "themes" + Path.DirectorySeparatorChar;
    }

    /// <summary>
    /// Shadow folder in the application folder; UserDataPath falls back to it when the per-user
    /// folder is missing.
    /// </summary>
    public string ShadowPath()
    {
      return AppPath() + "shadow" + Path.DirectorySeparatorChar;
    }
    public string ShadowConfigsDataPath()
    {
      return ShadowPath() + CONFIG_FOLDER_NAME + Path.DirectorySeparatorChar;
    }

    /// <summary>
    /// Backup folder, created here if missing; creation failures are not caught and reach the
    /// caller.
    /// </summary>
    public string BackUpDataPath()
    {
      if (!Directory.Exists(UserDataPath() + "setting_backup"))
      {
        Directory.CreateDirectory(UserDataPath() + "setting_backup");
      }
      return UserDataPath() + "setting_backup" + Path.DirectorySeparatorChar;
    }

    /// <summary>
    /// Recovery folder, created on demand; failure to create is ignored and the path returned
    /// anyway.
    /// </summary>
    public string RecoveryDataPath()
    {
      string sRecoveryFolder = UserDataPath() + "recoveryfiles" + Path.DirectorySeparatorChar;
      if (!System.IO.Directory.Exists(sRecoveryFolder))
      {
        try
        {
          Directory.CreateDirectory(sRecoveryFolder);
        }
        catch
        {

        }
      }
      return sRecoveryFolder;
    }

    /// <summary>
    /// Per-user data folder under the roaming application data folder, in a fixed subfolder. When
    /// that folder does not exist, the shadow folder in the application folder is used, so every
    /// path built from here switches with it.
    /// </summary>
    public string UserDataPath()
    {
      string strData = "";
      strData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
      // Handles application data paths that do or do not end in a separator so exactly one
      // separator is added.
      if (!strData.EndsWith(Path.DirectorySeparatorChar.ToString()))
        strData += Path.DirectorySeparatorChar + "marcedit75" + Path.DirectorySeparatorChar;
      else
        strData += "marcedit75" + Path.DirectorySeparatorChar;

      if (!System.IO.Directory.Exists(strData))
        strData = AppPath() + "shadow" + Path.DirectorySeparatorChar;

      return strData;
    }

    /// <summary>
    /// Path only: the FTPTemp folder is not created here.
    /// </summary>
    public string FTPTempFolderPath ()
    {
      string ftpTempPath = UserDataPath();
      if (!ftpTempPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
        ftpTempPath += Path.DirectorySeparatorChar;

      ftpTempPath += "FTPTemp" + Path.DirectorySeparatorChar;
      return ftpTempPath;
    }

    /// <summary>
    /// Reports false only when the folder has the read-only attribute; permissions are not tested,
    /// so true does not prove a write will succeed.
    /// </summary>
    public bool IsDirectoryWritable(string directoryName)
    {
      DirectoryInfo dir = new DirectoryInfo(directoryName);

      if (dir.Attributes.HasFlag(FileAttributes.ReadOnly))
        return false;

      return true;
    }

    /// <summary>
    /// Path of the beam_il.cur cursor in the Windows cursors folder, or "" when that file is
    /// absent.
    /// </summary>
    public string CustomCursorPath()
    {
      string sPath = Environment.GetFolderPath(System.Environment.SpecialFolder.Windows);
      if (!sPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
        sPath += Path.DirectorySeparatorChar;
      sPath += "cursors" + System.IO.Path.DirectorySeparatorChar + "beam_il.cur";

      if (!System.IO.File.Exists(sPath))
        sPath = "";

      return sPath;
    }

    /// <summary>The process whose id the watcher recorded at its start, when it still runs this program's main module (mono under Mono).</summary>
    public Process[] WatcherProcesses()
    {
      try
      {
        string pidFile = UserDataPath() + "watcher.pid";
        // No pid file, a malformed number, an exited process or a module that cannot be read all
        // throw and fall through to the empty result.
        Process p = Process.GetProcessById(int.Parse(File.ReadAllText(pidFile)));
        // A process started after the id was recorded was only given the id of a watcher that has ended.
        if (p.MainModule.FileName == Process.GetCurrentProcess().MainModule.FileName && p.StartTime <= File.GetLastWriteTime(pidFile))
          return new Process[] { p };
      }
      catch { }
      // An empty array, never null, so callers can count or loop over it directly.
      return new Process[0];
    }

    /// <summary>
    /// True when WatcherProcesses finds the recorded watcher process alive.
    /// </summary>
    public bool IsWatcherRunning()
    {
      return WatcherProcesses().Length > 0;
    }

    /// <summary>
    /// Kills the watcher found by WatcherProcesses; with none, nothing happens.
    /// </summary>
    public void ShutDownWatcher()
    {
      foreach (Process proc in WatcherProcesses())
      {
        proc.Kill();
      }
    }

    /// <summary>
    /// Application folder with a trailing separator, so callers can append file names directly.
    /// </summary>
    public string AppPath()
    {
      var strPath = System.Windows.Forms.Application.StartupPath;
      if (!strPath.EndsWith(gslash))
        strPath += gslash;

      return strPath;
    }

    /// <summary>
    /// True when every character is a Unicode number or appears in allowed. "12.5" with allowed "."
    /// is true; without it false. Null or empty is false, and an allowed string of only spaces
    /// counts as none.
    /// </summary>
    public bool IsNumeric(string s, string allowed = "")
    {
      if (string.IsNullOrEmpty(s))
        return false;

      for (int j = 0; j < s.Length; j++)
      {
        // Char.IsNumber accepts any Unicode numeric character, not only 0-9.
        if (!Char.IsNumber(s[j]))
        {
          if (allowed.Trim().Length != 0)
          {
            if (allowed.IndexOf(s[j]) == -1)
              return false;
          }
          else
            return false;
        }
      }
      return true;
    }

    public string FixLocalUri(Uri u)
    {
      string[] uSegments = u.AbsoluteUri.Split("/".ToCharArray());
      for (int i = 0; i < uSegments.Length; i++)
      {
        if (Regex.IsMatch(uSegments[i], "%20[0-9]"))
        {
          uSegments[i] = ".";
        }
      }

      return string.Join("/", uSegments);
    }

    /// <summary>
    /// True when the first five characters are digits, as a MARC record length is; shorter text
    /// throws inside, is logged with its first 15 characters, and gives false.
    /// </summary>
    public bool IsMARCString(string sSource)
    {
      try
      {
        for (int i = 0; i < 5; i++)
        {
          if (!Char.IsNumber(sSource[i]))
          {
            return false;
          }
        }
        return true;
      }
      catch
      {
        if (sSource.Length > 15)
          sSource = sSource.Substring(0, 15);

        LogError("Source record isn't marc: " + sSource);
        return false;
      }
    }

    /// <summary>
    /// True when the text contains the MARC21 slim namespace URI anywhere.
    /// </summary>
    public bool IsMarcXMLRecord(string rec)
    {
      try
      {
        if (rec.IndexOf("http://www.loc.gov/MARC21/slim") > -1)
        { return true; }
        else
        { return false; }
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// True when the text contains the MODS namespace text anywhere; a null string throws.
    /// </summary>
    public bool IsMODSRecord(string rec)
    {
      if (rec.IndexOf("www.loc.gov/mods") > -1)
      { return true; }
      else
      { return false; }
    }

    /// <summary>True when the bytes are well-formed UTF-8.</summary>
    public bool IsUTF8(byte[] data)
    {
      // The second argument makes the decoder throw on invalid bytes instead of substituting, so
      // the catch separates valid from invalid input.
      try
      {
        new UTF8Encoding(false, true).GetString(data);
        return true;
      }
      catch (DecoderFallbackException)
      {
        return false;
      }
    }

    /// <summary>A MARC file broken into a new temp mnemonic file, whose path is returned.</summary>
    public string BreakToTempFile(string sSource)
    {
      // The temp file registered by GenerateTempFile receives the mnemonic output; the engine's
      // status value is not checked.
      string mnemonic = GenerateTempFile("");
      int status = 0;
      CreateMARCEngine().ReadMarc(ref sSource, ref mnemonic, ref status);
      return mnemonic;
    }

    /// <summary>
    /// Reads the first 1024 characters and checks that the first five are digits, as a MARC record
    /// length is. A file shorter than five characters leaves '\0' in the buffer, which is not a
    /// digit, so the result is false.
    /// </summary>
    public bool IsMARC(string sSource)
    {
      char[] strBuffer = new char[1024];
      // Shared read/write access lets the test run on a file another program still has open.
      FileStream oStream = new FileStream(sSource, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
      StreamReader oReader = new StreamReader(oStream, System.Text.Encoding.GetEncoding(1252));

      oReader.Read(strBuffer, 0, 1024);
      oReader.Close();
      oStream.Close();

      for (int i = 0; i < 5; i++)
      {
        if (!Char.IsNumber(strBuffer[i]))
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// True when the first 4096 characters contain a line break and a "=LDR  " (any case), "=001  "
    /// or "=000  " field start.
    /// </summary>
    public bool IsMnemonicFile(string sSource)
    {
      char[] strCharBuffer = new char[4096];

      StreamReader sr = new StreamReader(sSource, System.Text.Encoding.GetEncoding(1252));
      sr.ReadBlock(strCharBuffer, 0, 4096);
      sr.Close();

      string strTest = new string(strCharBuffer);

      // Binary MARC normally has no line breaks, so their absence rules the file out at once.
      if (strTest.IndexOf('\n') > -1 || strTest.IndexOf('\r') > -1)
      {
        if (strTest.ToLower().IndexOf("=ldr  ") > -1 || strTest.IndexOf("=001  ") > -1 || strTest.IndexOf("=000  ") > -1)
        {
          return true;
        }
      }
      else
      {
        return false;
      }

      return false;
    }

    /// <summary>
    /// Drops the first three bytes of a file by copying the rest through a temp file and back; it
    /// does not check that those bytes are a byte order mark. Always returns true.
    /// </summary>
    public bool FilterBom(string s)
    {
      string tmpLocalPath = GenerateTempFile("");
      FileStream ioOrigin = new FileStream(s, FileMode.Open);
      FileStream ioDestin = new FileStream(tmpLocalPath, FileMode.Create);

      ioOrigin.Seek(3, SeekOrigin.Begin);
      int iCounter = 0;

      byte[] ioBuffer = new byte[4096];

      iCounter = ioOrigin.Read(ioBuffer, 0, ioBuffer.Length);
      ioDestin.Write(ioBuffer, 0, iCounter);

      // A short read marks the end, since only the last read returns fewer than 4096 bytes from a
      // file stream.
      while (iCounter == 4096)
      {
        iCounter = ioOrigin.Read(ioBuffer, 0, ioBuffer.Length);
        ioDestin.Write(ioBuffer, 0, iCounter);
      }

      ioOrigin.Close();
      ioDestin.Close();

      // The temp copy replaces the original in one overwrite after both streams are closed.
      System.IO.File.Copy(tmpLocalPath, s, true);

      return true;
    }

    /// <summary>
    /// GDI+ substitutes another family for a font name it does not know, so a name that differs
    /// from the one asked for means the font is not installed.
    /// </summary>
    internal bool IsFontInstalled(string fontName)
    {
      using (var testFont = new Font(fontName, 8))
      {
        return 0 == string.Compare(
            fontName,
            testFont.Name,
            StringComparison.InvariantCultureIgnoreCase);
      }
    }
    /// <summary>
    /// Applies the configured font to a context menu, falling back through fonts from the private
    /// collection, Arial, Times New Roman, Terminal and the system message box font. The menu keeps
    /// its own size, style and unit.
    /// </summary>
    public void SetFontContext(ContextMenuStrip objMenu)
    {
      string fontName = "";
      FontFamily ff = null;

      cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "font_name", "Arial Unicode MS", ref fontName);

      // A font missing from the system may still be in the application's private font collection.
      if (!IsFontInstalled(fontName))
      {
        var isLocalInstalled_result = IsLocalInstalledFont(fontName);
        ff = isLocalInstalled_result.Item2;

        if (!isLocalInstalled_result.Item1)
        {
          if (IsFontInstalled("Arial"))
            fontName = "Arial";
          else if (IsFontInstalled("Times New Roman"))
            fontName = "Times New Roman";
          else if (IsFontInstalled("Terminal"))
            fontName = "Terminal";
          else
            fontName = SystemFonts.MessageBoxFont.SystemFontName;

          // Trial construction: a name that cannot build a Font falls back to Terminal.
          try
          {
            Font f = new Font(fontName, 10, FontStyle.Regular);
          }
          catch
          {
            fontName = "Terminal";
          }
        }
      }

      Font oFont = null;
      if (ff == null)
        oFont = new Font(fontName, (float)10);
      else
        oFont = new Font(ff, (float)10);

      if (objMenu != null)
      {
        // The menu's font is built by name, keeping the menu's size, style and unit.
        oFont = new Font(fontName, objMenu.Font.Size, objMenu.Font.Style, objMenu.Font.Unit);
        objMenu.Font = oFont;
      }
    }

    /// <summary>
    /// Opens the fixed online help page in the default browser; the argument is not used to pick a
    /// page.
    /// </summary>
    public void OpenHelp(string sfile = "")
    {
      OpenURL("https://marcedit-help.example/marcedit-7-help");
    }

    /// <summary>
    /// Refreshes the help search drop-down while text is typed and no item is selected. It adds up
    /// to five topics containing the text (case-insensitive), then fuzzy matches at threshold 65
    /// until five topics are shown. For non-empty text it appends a separator and three search
    /// actions.
    /// </summary>
    public void Help_TextChanged(ref ToolStripComboBox mnuContextHelp, ref List<string> pContextHelp_Collection)
    {
      if (mnuContextHelp.SelectedIndex == -1)
      {
        int iCounter = 0;
        mnuContextHelp.Items.Clear();
        // The caret goes to the end so clearing the items does not disturb the typed text.
        mnuContextHelp.SelectionStart = mnuContextHelp.Text.Length;
        Application.DoEvents();
        string search = mnuContextHelp.Text;

        foreach (string s in pContextHelp_Collection)
        {
          if (s.ToLower().IndexOf(search.ToLower()) > -1)
          {
            if (!mnuContextHelp.Items.Contains(s))
              mnuContextHelp.Items.Add(s);
            iCounter++;
            // The count includes topics already listed, so at most five topics come from both
            // passes together.
            if (iCounter >= 5)
              break;
          }
        }

        if (iCounter < 5)
        {
          foreach (string s in pContextHelp_Collection)
          {
            if (search.FuzzyEquals_Optimized(s, 65))
            {
              if (!mnuContextHelp.Items.Contains(s))
                mnuContextHelp.Items.Add(s);
              iCounter++;
              if (iCounter >= 5)
                break;
            }
          }
        }

        // With empty text, the separator and the three search rows at the end of the list are
        // removed.
        if (search.Trim().Length == 0)
        {
          if (mnuContextHelp.Items.Contains("-----------------"))
          {
            mnuContextHelp.Items.RemoveAt(mnuContextHelp.Items.Count - 1);
            mnuContextHelp.Items.RemoveAt(mnuContextHelp.Items.Count - 1);
            mnuContextHelp.Items.RemoveAt(mnuContextHelp.Items.Count - 1);
            mnuContextHelp.Items.RemoveAt(mnuContextHelp.Items.Count - 1);
          }
        }
        else
        {
          if (!mnuContextHelp.Items.Contains("-----------------"))
            mnuContextHelp.Items.Add("-----------------");
          else
          {
            mnuContextHelp.Items.RemoveAt(mnuContextHelp.Items.Count - 1);
            mnuContextHelp.Items.RemoveAt(mnuContextHelp.Items.Count - 1);
            mnuContextHelp.Items.RemoveAt(mnuContextHelp.Items.Count - 1);
          }

          if (!mnuContextHelp.Items.Contains("Search MarcEdit Help Resources: "))
            mnuContextHelp.Items.Add("Search MarcEdit Help Resources: " + search);
          if (!mnuContextHelp.Items.Contains("Search YouTube for: "))
            mnuContextHelp.Items.Add("Search YouTube for: " + search);
          if (!mnuContextHelp.Items.Contains("Ask a question on the ListServ"))
            mnuContextHelp.Items.Add("Ask a question on the ListServ");
        }
      }
    }

    /// <summary>
    /// Adds the built-in help topics to the search lists. A value is either an action word such as
    /// "name:app" or "name:preference", handled in Help_KeyDownEvent, a URL, or several URLs joined
    /// by tabs from which one is picked at random. Topics already present from the menus are not
    /// replaced.
    /// </summary>
    private void Help_Initialize_Local_KB(ref Hashtable pContext_Hash, ref List<string> pContextHelp_Collection)
    {
      //Hard coded help topics...
      Hashtable htTemp = new Hashtable();
      htTemp.Add("Regular Expression Store", "regexstore:app");
      htTemp.Add("Getting Started with MarcEdit", "https://marcedit-help.example/marcedit-101-workshop");
      htTemp.Add("Deduplicate MARC File", "dedup:app");
      htTemp.Add("How do I change font sizes?", "https://marcedit-help.example/updating-fonts-and-window-sizes-in-marcedit");
      htTemp.Add("Where can I get a unicode font?", "https://marcedit-help.example/updating-fonts-and-window-sizes-in-marcedit");
      htTemp.Add("Set Font Size", "language:preference");
      htTemp.Add("Change Language Settings", "language:preference");
      htTemp.Add("How can I integrate with OpenRefine", "openrefine:app");
      htTemp.Add("How can I use openrefine with MarcEdit?", "openrefine:app");
      htTemp.Add("Exporting data to OpenRefine from MarcEdit", "openrefine:app");
      htTemp.Add("Importing data from OpenRefine to MarcEdit", "openrefine:app");
      htTemp.Add("Koha Integration", "ils:preference");
      htTemp.Add("Integrated Library System (ILS) Integration", "ils:preference");
      htTemp.Add("Can I add my Integrated Library System (ILS) to MarcEdit", "http://marcedit-blog.example/archives/2133");
      htTemp.Add("Alma Integration", "ils:preference");
      htTemp.Add("OCLC Integration", "oclc:preference");
      htTemp.Add("WorldCat Integration", "oclc:preference");
      htTemp.Add("Setting up Automatic Updates", "update:preference");
      htTemp.Add("BIBFRAME Support in MarcEdit", "bibframe:app");
      htTemp.Add("MarcEdit's SPARQL Browser", "sparql:app");
      htTemp.Add("Insert Linked Data", "buildlinks:app");
      htTemp.Add("Can MarcEdit add URIs/URLs to my records", "buildlinks:app");
      htTemp.Add("Adding $0's to MARC records", "buildlinks:app");
      htTemp.Add("SQL Support: MARC SQL Explorer", "marcsql:app");
      htTemp.Add("MarcEdit COM API", "https://marcedit-help.example/marcedit-com-api-documents");
      htTemp.Add("What is a task/macro?", "https://youtu.be/D7ila1Vcozw");
      htTemp.Add("How do I create a task?", "https://youtu.be/D7ila1Vcozw");
      htTemp.Add("How do I create a macro?", "https://youtu.be/D7ila1Vcozw");
      htTemp.Add("How do I use regular expressions in MarcEdit", "https://marcedit-help.example/learning_marcedit/book-iii-the-marceditor/chapter-2-regular-expressions-01/");
      htTemp.Add("Regular Expression Language Reference", "https://msdn.microsoft.com/en-us/library/az24scfc(v=vs.110).aspx");
      htTemp.Add("Troubleshooting the delimited text translator", "https://marcedit-help.example/troubleshooting-the-delimited-text-translator");
      htTemp.Add("How do I submit/report a bug report", "https://marcedit-help.example/how-to-submit-a-bug-request");
      htTemp.Add("How do I submit/suggest a new feature", "https://marcedit-help.example/how-to-submit-an-enhancement");
      htTemp.Add("How do I submit/suggest an enhancement", "https://marcedit-help.example/how-to-submit-an-enhancement");
      htTemp.Add("What is my version of MarcEdit", "version:app");
      htTemp.Add("Using MarcEdit on the command line", "https://marcedit-help.example/learning_marcedit/book-v-features-for-developers/chapter-4-working-with-marcedits-command-line-tools/");
      htTemp.Add("Working with MarcEdit in the Terminal", "https://marcedit-help.example/learning_marcedit/book-v-features-for-developers/chapter-4-working-with-marcedits-command-line-tools/");
      htTemp.Add("What does Error Number n mean?", "https://marcedit-help.example/what-does-this-error-message-mean");
      htTemp.Add("The MarcEditor is opening but not showing", "https://marcedit-help.example/what-does-this-error-message-mean");
      htTemp.Add("Why are my preferences are not saving", "https://marcedit-help.example/what-does-this-error-message-mean");
      htTemp.Add("Is MarcEdit Open Source?", "https://marcedit-help.example/is-marcedit-open-source");
      htTemp.Add("What permissions does MarcEdit's OCLC integration need to function", "https://marcedit-help.example/oclc-integration-information");
      htTemp.Add("Convert Excel to MARC", "delimited:app");
      htTemp.Add("XML Function Wizard", "xmlwizard:app");
      htTemp.Add("How can I get Help?", "https://marcedit-help.example/help");
      htTemp.Add("How can I get to the MarcEdit ListServ", "https://listserv.gmu.edu/cgi-bin/wa?A0=marcedit-l");
      htTemp.Add("How can I signup for the ListServ", "https://listserv.gmu.edu/cgi-bin/wa?A0=marcedit-l");
      htTemp.Add("Can MarcEdit run in MacOS/OSX?", "https://marcedit-help.example/downloads");
      htTemp.Add("Translate [XML] to MARC", "http://guides.library.illinois.edu/c.php?g=463460&p=3168159");
      htTemp.Add("Reset Application Font Size", "fontreset:app");
      htTemp.Add("Translate MARC to [XML] format", "http://guides.library.illinois.edu/c.php?g=463460&p=3168159");
      htTemp.Add("What's the mean of life?", "https://en.wikipedia.org/wiki/42_(number)");
      htTemp.Add("Can you explain bibframe?", "https://en.wikipedia.org/wiki/Mostly_Harmless" +
        "\thttps://www.youtube.com/watch?v=Z0GFRcFm-aY" +
        "\thttps://www.youtube.com/watch?v=9MR8Ym_H-80" +
        "\thttps://www.youtube.com/watch?v=0C3QdT7u7aA");
      htTemp.Add("Where can I learn more about Linked Data", "https://wiki.duraspace.org/display/ld4lGW/Linked+Data+for+Libraries+%28LD4L%29+Gateway");
      htTemp.Add("Entertain me", "https://youtu.be/hZzBZQf_7Tk?list=RDx-yjQ7zJTjo" +
        "\thttps://youtu.be/u2pWMeAPrG4?list=RDu2pWMeAPrG4" +
        "\thttps://youtu.be/GgIsyoxZ7Uw?list=PLNNJ0Cmoul4Lcg8RkZDAWwL0NnI-7lQwo" +
        "\thttps://youtu.be/B0yoiBYbT2I?list=PLvCvQKDJNRNY8rTuYvAEnereF4AGQf9hs" +
        "\thttps://www.youtube.com/watch?v=vGJTaP6anOU&list=PLJ09XAF7PcS5i4mteNumP6YMjcch0E9pS" +
        "\thttps://www.youtube.com/watch?v=hTWKbfoikeg&start_radio=1&list=RDEMDz952MrmDXLULMlo7SEXUw" +
        "\thttps://www.youtube.com/watch?v=2ccaHpy5Ewo" +
        "\thttps://www.youtube.com/watch?v=R0kl9xFVSnI");
      // Reuses the list stored under "Entertain me", so both topics open a random entry of the
      // same list.
      htTemp.Add("Play some cataloging music", htTemp["Entertain me"]);
      htTemp.Add("How can I contact the author", "https://marcedit-author.example/contact/");
      htTemp.Add("Show me pictures of cats", "https://www.google.com/search?biw=1920&bih=935&site=imghp&tbm=isch&sa=1&q=library+cats&oq=library+cats&gs_l=img.3..0j0i8i30k1j0i24k1l4.2581.4114.0.4241.12.11.0.0.0.0.169.1198.0j10.10.0....0...1.1.64.img..2.10.1194...0i67k1.nmGANKb8Pbo" +
      "\thttps://www.google.com/search?biw=1920&bih=935&site=imghp&tbm=isch&sa=1&q=cats+and+books&oq=cats+and+books&gs_l=img.3..0l6j0i10k1j0l3.12970.14598.0.14747.14.8.0.0.0.0.418.733.3-1j1.2.0....0...1.1.64.img..12.2.732...0i67k1.t4JLaysTLKs" +
      "\thttps://www.google.com/search?biw=1920&bih=935&site=imghp&tbm=isch&sa=1&q=cats+in+space&oq=cats&gs_l=img.3.1.0i67k1l2j0j0i67k1l2j0j0i67k1j0j0i67k1l2.3193.3770.0.7950.4.4.0.0.0.0.121.441.0j4.4.0....0...1.1.64.img..0.4.439.mrhE-96HKBg" +
      "\thttps://www.google.com/search?q=cats+in+costumes&tbm=isch&tbo=u&source=univ&sa=X&ved=0ahUKEwiGsL-WpPDTAhUGSyYKHdyhBEcQsAQIJg&biw=1920&bih=935" +
      "\thttps://www.google.com/search?biw=1920&bih=935&tbm=isch&sa=1&q=cats+in+boxes+that+are+too+small&oq=cats+in+boxes+&gs_l=img.3.5.0l8j0i30k1l2.2182.2182.0.5400.1.1.0.0.0.0.97.97.1.1.0....0...1.1.64.img..0.1.96.28RqWhZ1m-0" +
      "\thttps://www.google.com/search?biw=1920&bih=935&tbm=isch&sa=1&q=cats+with+hats&oq=cats+with+hats&gs_l=img.3..0l10.4171.15312.0.15525.34.28.5.0.0.0.303.3643.6j14j3j1.24.0....0...1.1.64.img..10.24.2603...0i67k1j0i30k1j0i5i30k1.ESu4U12JA24" +
      "\thttps://www.google.com/search?q=cats+with+dogs&hl=en&source=lnms&tbm=isch" +
      "\thttps://www.google.com/search?hl=en&tbm=isch&sa=1&ei=nx5vW_n2JIzvjwTjzoawAg&q=cats+as+librarians&oq=cats+as+librarians&gs_l=img.3...12838.15096.0.15278.18.17.0.1.1.0.155.1592.12j5.17.0....0...1c.1.64.img..0.10.742...0j0i67k1.0.gnSGqR09qko" +
      "\thttps://www.google.com/search?hl=en&tbm=isch&sa=1&ei=rx5vW8CfK4HvjwTVkZzwBQ&q=cats+with+glasses&oq=cats+with+glasses&gs_l=img.3..0l7j0i30k1l3.19242.29391.0.29511.19.12.1.6.6.0.123.910.11j1.12.0....0...1c.1.64.img..0.19.946...0i67k1j0i10i24k1.0.j36sNEwD01U");
      htTemp.Add("Reset File Associations", "fileassociations:preference");
      // Menu items added first keep priority: a topic with the same text as a menu item is
      // skipped.
      foreach (string s in htTemp.Keys)
      {
        if (!pContext_Hash.ContainsKey(s))
        {
          pContextHelp_Collection.Add(s);
          pContext_Hash.Add(s, htTemp[s]);
        }
      }
    }

    /// <summary>
    /// Builds the help search lists from the menu bar, then adds the built-in topics and sorts the
    /// names. Each enabled menu item is stored by its text with '&amp;' accelerator marks removed,
    /// so "Find &amp; Replace" becomes "Find and Replace" and "Save &amp;As" becomes "Save As". Any
    /// error leaves the lists partly filled.
    /// </summary>
    public void Help_Initialize_Search(ref MenuStrip menuStrip1, ref Hashtable pContext_Hash, ref List<string> pContextHelp_Collection)
    {
      try
      {
        List<ToolStripMenuItem> allMenuItems = new List<ToolStripMenuItem>();

        foreach (var item in menuStrip1.Items)
        {
          if (item.GetType() == typeof(ToolStripMenuItem))
          {
            ToolStripMenuItem tsMnuItem = (ToolStripMenuItem)item;
            // GetItems walks the nested menus and returns only enabled items.
            allMenuItems.AddRange(GetItems(tsMnuItem));
          }
        }

        foreach (ToolStripItem mnuItem in allMenuItems)
        {
          string mnuItemTxt = mnuItem.Text;
          mnuItemTxt = mnuItemTxt.Replace(" & ", " and ").Replace("&", "");
          // Duplicate menu texts keep the first item found.
          if (!pContext_Hash.ContainsKey(mnuItemTxt))
          {
            pContextHelp_Collection.Add(mnuItemTxt);
            pContext_Hash.Add(mnuItemTxt, mnuItem);
          }
        }

        Help_Initialize_Local_KB(ref pContext_Hash, ref pContextHelp_Collection);
        // Sorting the names does not affect the hashtable lookups.
        pContextHelp_Collection.Sort();
      }
      catch
      { }
    }

    /// <summary>
    /// Puts the items shown in the temporary strip back under the menu item they came from. An item
    /// can belong to only one strip, so adding them here also removes them from tmp_strip.
    /// </summary>
    public void Help_Update_Parent(ref ToolStripMenuItem private_place_holder, ref ContextMenuStrip tmp_strip)
    {
      ToolStripMenuItem testMnuItem = private_place_holder;
      ToolStripItem[] no_mnu_sel = new ToolStripItem[tmp_strip.Items.Count];
      // Copying to an array first avoids looping over a collection that changes as items move.
      tmp_strip.Items.CopyTo(no_mnu_sel, 0);
      testMnuItem.DropDownItems.AddRange(no_mnu_sel);
    }

    /// <summary>
    /// Handles keys in the help search box. Enter on a listed topic runs its menu item, shows its
    /// sub-menu, performs its built-in action or opens its URL. Enter on a search row or on free
    /// text opens the help or video search. Other keys, except arrows and paging keys, open the
    /// drop-down.
    /// </summary>
    public void Help_KeyDownEvent(ref ToolStripComboBox mnuContextHelp, ref Hashtable pContext_Hash, ref ContextMenuStrip tmp_strip, ref ToolStripMenuItem private_place_holder, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
      {
        if (mnuContextHelp.SelectedIndex > -1)
        {
          // The hashtable indexer returns null for a missing key, so this check also covers a
          // topic that is not stored.
          if (pContext_Hash[mnuContextHelp.SelectedText] != null)
          {
            if (pContext_Hash.ContainsKey(mnuContextHelp.SelectedText))
            {
              // Exact type match: only plain ToolStripMenuItem values take this branch.
              if (pContext_Hash[mnuContextHelp.SelectedText].GetType() == typeof(ToolStripMenuItem))
              {
                ToolStripMenuItem testMnuItem = (ToolStripMenuItem)pContext_Hash[mnuContextHelp.SelectedText];
                if (testMnuItem.HasDropDownItems == true)
                {
                  tmp_strip.Items.Clear();
                  // The ref parameter hands the source item back to the caller, so
                  // Help_Update_Parent can later return the moved sub-items to it.
                  private_place_holder = testMnuItem;
                  ToolStripItem[] no_mnu_sel = new ToolStripItem[testMnuItem.DropDownItems.Count];
                  testMnuItem.DropDownItems.CopyTo(no_mnu_sel, 0);
                  // Adding the items moves them out of the real menu into tmp_strip until they are
                  // put back.
                  tmp_strip.Items.AddRange(no_mnu_sel);
                  // The strip opens just under the search box, in screen coordinates.
                  tmp_strip.Show(mnuContextHelp.Control.Parent.PointToScreen(new Point(mnuContextHelp.Control.Location.X, mnuContextHelp.Control.Bottom)));
                }
                else
                {
                  testMnuItem.PerformClick();
                }
              }
              else if (pContext_Hash[mnuContextHelp.SelectedText].GetType() == typeof(String))
              {
                switch ((String)pContext_Hash[mnuContextHelp.SelectedText])
                {
                  case "xmlwizard:app":
                    (new frmXMLProfilerWizard()).ShowDialog();
                    break;
                  case "fontreset:app":
                    // The size is saved before the restart, so the new session reads 11.
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "font_size", "11");
                    cglobal.mglobal.RaiseMessage("Font-size has been reset to the default of 11 pt.");
                    Application.Restart();
                    break;
                  case "regexstore:app":
                    frmExpressionStore f1 = new frmExpressionStore();
                    f1.Show();
                    break;
                  case "delimited:app":
                    string s_version = "";
                    string s_legacy = "0";
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "office_version", "32", ref s_version);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "legacy_excel", "0", ref s_legacy);

                    // A 32-bit office setting with legacy Excel enabled launches the tool through
                    // the x86 launcher; every other combination starts it directly.
                    if (s_version == "32" && s_legacy == "1")
                    {
                      Process p = new Process();
                      p.StartInfo.Arguments = "me_tabbed.exe";
                      p.StartInfo.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RunAsX86.exe");
                      p.StartInfo.UseShellExecute = true;
                      p.Start();
                    }
                    else
                    {
                      cglobal.mglobal.ExecuteExternalProgram(cglobal.mglobal.AppPath() + "me_tabbed.exe");
                    }
                    break;
                  case "dedup:app":
                    frmDedup f2 = new frmDedup();
                    f2.PStart.BringToFront();
                    f2.Show();
                    break;
                  case "language:preference":
                    frmOptions f3 = new frmOptions();
                    // The tool strip's parent must be the form, or this cast throws; the form is
                    // minimised while the options dialog is open, then shown again.
                    Form fm_temp = (Form)mnuContextHelp.GetCurrentParent().Parent;
                    fm_temp.WindowState = FormWindowState.Minimized;
                    f3.ShowPanel(f3.PLanguage);
                    f3.ShowDialog();
                    fm_temp.Show();
                    fm_temp = null;
                    break;
                  case "openrefine:app":
                    frmOpenRefine f4 = new frmOpenRefine();
                    f4.rdExport.Checked = true;
                    f4.Show();
                    break;
                  case "ils:preference":
                    frmOptions f5 = new frmOptions();
                    Form fm_temp2 = (Form)mnuContextHelp.GetCurrentParent().Parent;
                    fm_temp2.WindowState = FormWindowState.Minimized;
                    f5.ShowPanel(f5.PILSInt);
                    f5.ShowDialog();
                    fm_temp2.Show();
                    fm_temp2 = null;
                    break;
                  case "fileassociations:preference":
                    frmOptions f6 = new frmOptions();
                    Form fm_temp3 = (Form)mnuContextHelp.GetCurrentParent().Parent;
                    fm_temp3.WindowState = FormWindowState.Minimized;
                    f6.ShowPanel(f6.PFileAssociations);
                    f6.ShowDialog();
                    fm_temp3.Show();
                    fm_temp3 = null;
                    break;
                  case "oclc:preference":
                    frmOptions f7 = new frmOptions();
                    Form fm_temp4 = (Form)mnuContextHelp.GetCurrentParent().Parent;
                    fm_temp4.WindowState = FormWindowState.Minimized;
                    f7.ShowPanel(f7.POCLCAPI);
                    f7.ShowDialog();
                    fm_temp4.Show();
                    fm_temp4 = null;
                    break;
                  case "update:preference":
                    frmOptions f8 = new frmOptions();
                    Form fm_temp5 = (Form)mnuContextHelp.GetCurrentParent().Parent;
                    fm_temp5.WindowState = FormWindowState.Minimized;
                    f8.ShowPanel(f8.PUpdates);
                    f8.ShowDialog();
                    fm_temp5.Show();
                    fm_temp5 = null;
                    break;
                  case "bibframe:app":
                    frmBibframe f11 = new frmBibframe();
                    f11.Show();
                    break;
                  case "sparql:app":
                    frmSPARQL_Browser sparqlBrowser = new frmSPARQL_Browser();
                    sparqlBrowser.Show();
                    break;
                  case "buildlinks:app":
                    frmBuildLinks fLinks = new frmBuildLinks();
                    fLinks.Show();
                    break;
                  case "marcsql:app":
                    // The SQL explorer is started only on Windows; other platforms get a message.
                    if (cglobal.IsWindows == true)
                    {
                      var x = new marc_sql_explorer.submain();
                      x.Main();
                    }
                    else
                      cglobal.mglobal.RaiseError("This program isn't available on linux");

                    break;
                  case "version:app":
                    string sSub = "";
                    sSub = "Operating System: " + cglobal.mglobal.GetOSVersion() + "\n";
                    sSub += "System Type: ";
                    // Pointer size tells whether this process runs as 32-bit (4) or 64-bit (8).
                    if (IntPtr.Size == 4)
                    {
                      sSub += "32-Bit\n";
                    }
                    else if (IntPtr.Size == 8)
                    {
                      sSub += "64-Bit\n";
                    }
                    sSub += ".NET Framework Version: " + System.Runtime.InteropServices.RuntimeEnvironment.GetSystemVersion() + "\n";
                    sSub += "UserDataPath: \n" + cglobal.mglobal.UserDataPath() + "\n";
                    // Reads the Version entry from the application settings.
                    sSub += "AutoUpdate Versioning: " + MarcEdit.Properties.Settings.Default["Version"] + "\n";

                    string s_assemblies = "Loaded Assemblies:\n\n";
                    var asms = AppDomain.CurrentDomain.GetAssemblies();
                    int i = 0;
                    for (i = 0; i < asms.Length; i++)
                    {
                      Assembly a = asms[i];
                      s_assemblies += a.FullName + "\n\n";
                    }
                    s_assemblies += "\n*******************************************\nReferenced Assemblies: \n\n";
                    AssemblyName[] refAssemblies;
                    refAssemblies = Assembly.GetExecutingAssembly().GetReferencedAssemblies();

                    for( i = 0; i < refAssemblies.Length; i++)
                    {
                      AssemblyName ra = refAssemblies[i];
                      s_assemblies += ra.FullName + "\n\n";
                    }

                    s_assemblies += "\n";
                    frmResults f9 = new frmResults();
                    f9.rEdit.Text = sSub + "\n" + s_assemblies;
                    f9.rEdit.WordWrap = false;
                    f9.Show();
                    Application.DoEvents();
                    break;
                  default:
                    try
                    {
                      // A value without a tab is one URL; otherwise one entry is chosen at random.
                      if (((string)pContext_Hash[mnuContextHelp.SelectedText]).IndexOf("\t") == -1)
                        OpenURL((string)pContext_Hash[mnuContextHelp.SelectedText]);
                      else
                      {
                        string[] links = ((string)pContext_Hash[mnuContextHelp.SelectedText]).Split("\t".ToCharArray());
                        // Next's upper bound is exclusive, so the index always falls inside the
                        // array.
                        int ij_count = new Random().Next(0, links.Length);
                        OpenURL(links[ij_count]);
                      }

                    }
                    catch
                    { }
                    break;
                }
              }
              // Stops the Enter key from also reaching the combo box after the action ran.
              e.SuppressKeyPress = true;
            }
            return;
          }
          else if (mnuContextHelp.SelectedText.ToLowerInvariant().IndexOf("search youtube for") > -1)
          {
            // The search text is everything after the first colon of the selected row.
            string search_term = mnuContextHelp.SelectedText.Substring(mnuContextHelp.SelectedText.IndexOf(":") + 1);
            OpenURL("https://www.youtube.com/results?search_query=marcedit+" + search_term.Replace(" ", "+"));
            e.SuppressKeyPress = true;
          }
          else if (mnuContextHelp.SelectedText.ToLowerInvariant().IndexOf("ask a question on the listserv") > -1)
          {
            string search_term = mnuContextHelp.SelectedText.Substring(mnuContextHelp.SelectedText.IndexOf(":") + 1);
            OpenURL("https://listserv.gmu.edu/cgi-bin/wa?A0=marcedit-l");
            e.SuppressKeyPress = true;
          }
          else if (mnuContextHelp.SelectedText.ToLowerInvariant().IndexOf("search marcedit help resources") > -1)
          {
            string search_term = mnuContextHelp.SelectedText.Substring(mnuContextHelp.SelectedText.IndexOf(":") + 1);
            // When the form holds a WebView2 control among its direct children, the search opens
            // there; with several, the last one found is used.
            System.Windows.Forms.Control.ControlCollection cc = mnuContextHelp.GetCurrentParent().FindForm().Controls;
            bool frmWv_exists = false;
            Microsoft.Web.WebView2.WinForms.WebView2 objView = null;
            foreach (var item in cc)
            {
              if (item.GetType() == typeof(Microsoft.Web.WebView2.WinForms.WebView2))
              {
                frmWv_exists = true;
                objView = (Microsoft.Web.WebView2.WinForms.WebView2)item;
              }
            }

            if (!frmWv_exists)
            {
              OpenURL("https://marcedit-help.example/ask_mabel.php?search=" + search_term);
            }
            else
            {
              objView.Source = new Uri("https://marcedit-help.example/ask_mabel.php?search=" + search_term);
            }
            e.SuppressKeyPress = true;
          }
        }
        else
        {
          // Enter with nothing selected searches the help site for the raw typed text.
          string search = mnuContextHelp.Text;
          System.Windows.Forms.Control.ControlCollection cc = mnuContextHelp.GetCurrentParent().FindForm().Controls;
          bool frmWv_exists = false;
          Microsoft.Web.WebView2.WinForms.WebView2 objView = null;
          foreach (var item in cc)
          {
            if (item.GetType() == typeof(Microsoft.Web.WebView2.WinForms.WebView2))
            {
              frmWv_exists = true;
              objView = (Microsoft.Web.WebView2.WinForms.WebView2)item;
            }
          }

          if (!frmWv_exists)
          {
            OpenURL("https://marcedit-help.example/ask_mabel.php?search=" + search);
          }
          else
          {
            objView.Source = new Uri("https://marcedit-help.example/ask_mabel.php?search=" + search);
          }
          e.SuppressKeyPress = true;
          return;
        }
      }

      // Keys that move through the list are left alone so the user can pick a suggestion; any
      // other key clears the selection and drops the list down.
      if (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down && e.KeyCode != Keys.PageDown && e.KeyCode != Keys.PageUp)
      {
        try
        {
          mnuContextHelp.SelectedText = "";
          if (!mnuContextHelp.DroppedDown)
            mnuContextHelp.DroppedDown = true;
        }
        catch
        { }
      }

      Application.DoEvents();
    }

    /// <summary>
    /// Sums the locations of every parent up to the first Form to give the control's position in
    /// that form's client coordinates.
    /// </summary>
    public Point GetPositionInForm(System.Windows.Forms.Control ctrl)
    {
      Point pnt = ctrl.Location;
      for (Control c = ctrl.Parent; !(c is Form); c = c.Parent)
      {
        pnt.Offset(c.Location.X, c.Location.Y);
      }
      return pnt;
    }

    /// <summary>
    /// Yields the enabled menu items under item, depth first, each child before its parent.
    /// Children of a disabled parent are still yielded when they themselves are enabled.
    /// </summary>
    public IEnumerable<ToolStripMenuItem> GetItems(ToolStripMenuItem item)
    {
      foreach (var dropDownItem in item.DropDownItems)
      {
        if (dropDownItem.GetType() == typeof(ToolStripMenuItem))
        {
          ToolStripMenuItem itemTemp = (ToolStripMenuItem)dropDownItem;
          // The nested call returns only enabled sub-items.
          if (itemTemp.HasDropDownItems == true && dropDownItem.GetType() == typeof(ToolStripMenuItem))
          {
            foreach (var newItem in GetItems(itemTemp))
            {
              if (newItem.GetType() == typeof(ToolStripMenuItem))
              {
                ToolStripMenuItem tmp = (ToolStripMenuItem)newItem;
                if (tmp.Enabled == true)
                  yield return tmp;
              }
            }
          }

          if (((ToolStripMenuItem)dropDownItem).Enabled == true)
            yield return itemTemp;
        }
      }
    }

    public void LoadEmbeddedImage(PictureBox objBox, String simage)
    {
      // The resource name must be the full manifest name; a missing resource gives a null stream
      // and the next lines throw.
      Stream strTemp = Assembly.GetExecutingAssembly().GetManifestResourceStream(simage);
      StreamReader oDoc = new StreamReader(strTemp);
      // The stream is left open, which Image.FromStream needs for as long as the image is used.
      Image loadImage = Image.FromStream(strTemp);
      objBox.Image = loadImage;
    }

    public string LoadEmbeddedFile(string sFile)
    {
      // Returns an embedded resource's whole text, decoded by StreamReader's default detection.
      Stream strTemp = Assembly.GetExecutingAssembly().GetManifestResourceStream(sFile);
      StreamReader oDoc = new StreamReader(strTemp);
      return oDoc.ReadToEnd();
    }

    /// <summary>
    /// Temp folder from the TempPath setting, defaulting to the system temp path, always with a
    /// trailing separator.
    /// </summary>
    public string GetTempPath()
    {
      string tmpPath = "";
      cglobal.cxmlini.GetSettings(XMLPath(), "settings", "TempPath", Path.GetTempPath(), ref tmpPath);
      if (!tmpPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
        tmpPath += Path.DirectorySeparatorChar;
      return tmpPath;
    }

    /// <summary>
    /// Clears hover borders on every link label of the form when the mouse enters the form itself.
    /// </summary>
    protected virtual void Form_Mouse_Enter(object sender, EventArgs e)
    {
      foreach (LinkLabel ctl in RichTextExtensions.GetControls<LinkLabel>((Form)sender))
      {
        ctl.BorderStyle = BorderStyle.None;
      }
    }

    /// <summary>
    /// Gives the hovered link label a single border after clearing the borders of its sibling link
    /// labels.
    /// </summary>
    protected virtual void Control_Mouse_Enter(object sender, EventArgs e)
    {
      foreach (LinkLabel ctl in RichTextExtensions.GetControls<LinkLabel>(((Control)sender).Parent))
      {
        ctl.BorderStyle = BorderStyle.None;
      }
      Application.DoEvents();
      ((LinkLabel)sender).BorderStyle = BorderStyle.FixedSingle;
    }

    protected virtual void Control_Mouse_Leave(object sender, EventArgs e)
    {
      ((LinkLabel)sender).BorderStyle = BorderStyle.None;
    }

    /// <summary>
    /// Restores the look from before Control_Enter: the parent's background and the fore colour
    /// saved in oldColor.
    /// </summary>
    protected virtual void Control_Leave(object sender, EventArgs e)
    {
      ((Control)sender).BackColor = ((Control)sender).Parent.BackColor;
      ((Control)sender).ForeColor = oldColor;
    }

    /// <summary>
    /// Highlights a focused link label: the theme's highlight_color or a fixed blue when theming is
    /// on, light steel blue when it is off. The text becomes white, and the previous fore colour is
    /// saved for Control_Leave.
    /// </summary>
    protected virtual void Control_Enter(object sender, EventArgs e)
    {
      string s_visual = "";

      cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "visual_theme", "0", ref s_visual);
      if (s_visual != "0")
      {
        if (cglobal.Theme_Settings.global.ContainsKey("highlight_color"))
        {
          ((Control)sender).BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["highlight_color"].ToString());
          // Saved before the fore colour changes, so Control_Leave can put back the colour from
          // before the highlight.
          oldColor = ((Control)sender).ForeColor;
          ((Control)sender).ForeColor = Color.White;
        }
        else
        {
          ((Control)sender).BackColor = ColorTranslator.FromHtml("#0080FF");
          oldColor = ((Control)sender).ForeColor;
          ((Control)sender).ForeColor = Color.White;
        }
      }
      else
      {
        ((Control)sender).BackColor = Color.LightSteelBlue;
        oldColor = ((Control)sender).ForeColor;
        ((Control)sender).ForeColor = Color.White;
      }
    }

    /// <summary>
    /// Asks DWM to draw a window's title bar dark or light. Builds from 17763 use attribute 19 and
    /// builds from 18985 use attribute 20; earlier systems get false without a call. Returns true
    /// when DWM reports success.
    /// </summary>
    private static bool UseImmersiveDarkMode (IntPtr handle, bool enabled)
    {
      if (IsWindows10OrGreater(17763))
      {
        var attribute = DWMWA_USE_IMMERSIVE_DARK_MODE_BEFORE_20H1;
        if (IsWindows10OrGreater(18985))
        {
          attribute = DWMWA_USE_IMMERSIVE_DARK_MODE;
        }

        int useImmersiveDarkMode = enabled ? 1 : 0;
        return DwmSetWindowAttribute(handle, attribute, ref useImmersiveDarkMode, sizeof(int)) == 0;
      }

      return false;
    }


    /// <summary>
    /// The default build of -1 accepts any Windows 10 or later.
    /// </summary>
    static bool IsWindows10OrGreater (int build = -1) =>
    Environment.OSVersion.Version.Major >= 10 && Environment.OSVersion.Version.Build >= build;

    /// <summary>
    /// Any key press on an unchecked radio button checks it, so keyboard users can choose an option
    /// without a mouse click.
    /// </summary>
    private void Radio_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (((RadioButton)sender).Checked == true)
        return;
      else
        ((RadioButton)sender).Checked = true;
    }

    /// <summary>
    /// Applies the configured font, theme colours, translations, sounds and label sizing to a
    /// control and, recursively, its children. The control must be on a form, since the translation
    /// key uses the form's name. Child containers are handled by calling this method again without
    /// theme_override.
    /// </summary>
    public void SizeLabels(Control ctr, bool theme_override = false)
    {
      string s_size = "";
      string s_ov = "";
      string stripFontSettings = "0";
      FontFamily ff = null;
      string active_font_name = System.Drawing.SystemFonts.DefaultFont.FontFamily.Name;

      cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "font_size", "10", ref s_size);
      cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "visual_theme", "0", ref s_ov);
      cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "removefontstyles", "0", ref stripFontSettings);

      // theme_override forces themed colours even when the visual_theme setting is off.
      if (theme_override == true)
        s_ov = "1";

      string fontName = "";
      cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "font_name", "Arial Unicode MS", ref fontName);

      // Same fallback order as SizeLabels(Form): private collection, system default font, Arial,
      // Times New Roman, Terminal, message box font.
      if (!IsFontInstalled(fontName))
      {
        var isLocalInstalled_result = this.IsLocalInstalledFont(fontName);
        ff = isLocalInstalled_result.Item2;
        if (!isLocalInstalled_result.Item1)
        {
          if (IsFontInstalled(active_font_name))
            fontName = active_font_name;
          else if (IsFontInstalled("Arial"))
            fontName = "Arial";
          else if (IsFontInstalled("Times New Roman"))
            fontName = "Times New Roman";
          else if (IsFontInstalled("Terminal"))
            fontName = "Terminal";
          else
            fontName = SystemFonts.MessageBoxFont.SystemFontName;

          try
          {
            Font f = new Font(fontName, 10, FontStyle.Regular);
          }
          catch
          {
            fontName = "Terminal";
          }
        }
      }


      s_size = s_size.Trim();
      Single dbl = 0;
      try
      {
        // An unparsable font size falls back to 9.
        dbl = (float)Convert.ToDouble(s_size);
      }
      catch
      {
        dbl = 9;
      }

      // Translation tables are keyed by the settings namespace plus the form name, for example
      // "ns_frmMain"; a control not on a form makes FindForm return null and this line throw.
      string local_namespace = MarcEdit.Properties.Settings.Default.Namespace + "_" + ctr.FindForm().Name;
      if (ff == null)
      {
        // With removefontstyles set to "1", bold and italic are dropped; otherwise the control
        // keeps its style.
        if (stripFontSettings == "1")
          ctr.Font = new Font(fontName, dbl, FontStyle.Regular);
        else
          ctr.Font = new Font(fontName, dbl, ctr.Font.Style);
      }
      else
      {
        if (stripFontSettings == "1")
          ctr.Font = new Font(ff, dbl, FontStyle.Regular);
        else
          ctr.Font = new Font(ff, dbl, ctr.Font.Style);
      }

      if (s_ov != "0" && cglobal.Theme_Settings.global != null)
      {
        if (cglobal.Theme_Settings.global.ContainsKey("font_color"))
          ctr.ForeColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());

        if (cglobal.Theme_Settings.global.Contains("background_color"))
          ctr.BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
      }

      //Getting language settings loaded...
      Hashtable hsTable = null;
      if (cglobal.hLanguage6 != null)
      {
        if (cglobal.hLanguage6.ContainsKey(local_namespace))
          hsTable = (Hashtable)cglobal.hLanguage6[local_namespace];
      }

      bool bShowDescriptions = false;
      string showDesc = "";
      cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "show_screentip_descriptions", "-1", ref showDesc);
      if (showDesc == "1")
        bShowDescriptions = true;

      foreach (Control c in ctr.Controls)
      {
        try
        {
          try
          {
            // Accessible name and description copy the visible text, before any translation below
            // changes it.
            if (!string.IsNullOrEmpty(c.Text))
            {
              c.AccessibleName = c.Text;
              c.AccessibleDescription = c.Text;
            }
          }
          catch
          { }

          if (bShowDescriptions && !string.IsNullOrEmpty(c.AccessibleName))
          {
            // Tooltips are added only to picture boxes and tool strip buttons when screentip
            // descriptions are on.
            if (c.GetType() == typeof(PictureBox) || c.GetType() == typeof(ToolStripButton))
            {
              ToolTip tt1 = new ToolTip() { StripAmpersands = true, UseAnimation = true };
              tt1.SetToolTip(c, c.AccessibleName + "\n" + c.AccessibleDescription);
            }
          }
        }
        catch
        { }

        if (hsTable != null)
        {
          if (hsTable.ContainsKey(c.Name))
          {
            // A control with a Tag keeps its text, so tagged controls opt out of translation.
            if (c.Tag == null)
              c.Text = hsTable[c.Name].ToString();

            // A click sound is registered only when the sound file exists in the sounds folder.
            if (cglobal.hSoundTable.ContainsKey(local_namespace + "|" + c.Name))
            {
              if (File.Exists(cglobal.mglobal.SoundDataPath() + cglobal.hSoundTable[local_namespace + "|" + c.Name]) == true)
                cglobal.ClickStream.Add(c.Handle.ToString() + c.Name, (string)cglobal.hSoundTable[local_namespace + "|" + c.Name]);

            }
          }
        }

        // Each child takes the parent's font name and size, which were just set above.
        if (stripFontSettings == "1")
          c.Font = new Font(ctr.Font.Name, ctr.Font.Size, FontStyle.Regular);
        else
          c.Font = new Font(ctr.Font.Name, ctr.Font.Size, c.Font.Style);


        if (s_ov != "0" && cglobal.Theme_Settings.global != null)
        {
          if (cglobal.Theme_Settings.global.ContainsKey("font_color"))
            c.ForeColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());

          if (cglobal.Theme_Settings.global.Contains("background_color"))
            c.BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
        }

        // A plain text box drawn in pure white with the I-beam cursor gets the custom cursor when
        // the file exists.
        if (c.GetType() == typeof(TextBox) && c.ForeColor == Color.FromArgb(255, 255, 255, 255) && c.Cursor == Cursors.IBeam)
        {
          string cursorX = cglobal.mglobal.CustomCursorPath();
          if (!string.IsNullOrEmpty(cursorX))
          {
            c.Cursor = new System.Windows.Forms.Cursor(cursorX);
          }
        }

        if (c.GetType() == typeof(Label) || c.GetType() == typeof(LinkLabel))
        {
          //Resize the label...
          try
          {
            SizeF stringSize = c.CreateGraphics().MeasureString(c.Text, c.Font);
            // Height gets 25% extra for spacing above the measured line.
            float i_height = stringSize.Height + (float)(stringSize.Height * .25);
            float i_width = stringSize.Width;
            //Resize the controls
            float i_labels = 1;

            // A label with text wider than its width is given extra lines: text 250 wide in a
            // 100-wide label gives round(2.5) = 2 (round to even), the remainder 50 adds one, so 3
            // lines; at height 20 the label becomes (25 + 3) * 3 = 84.
            if (stringSize.Width - c.Width > 0)
            {
              i_labels = Convert.ToInt64(Math.Round((stringSize.Width / c.Width)));
              if (((int)stringSize.Width % c.Width) > 0)
                i_labels++;
            }

            c.Height = Convert.ToInt32((((int)i_height + 3) * i_labels));
          }
          catch
          {
          }

          if (c.GetType() == typeof(LinkLabel))
          {
            // Link labels get the focus and hover handlers for their highlight and border.
            c.Enter += new EventHandler(Control_Enter);
            c.Leave += new EventHandler(Control_Leave);
            c.MouseEnter += new EventHandler(Control_Mouse_Enter);
            c.MouseLeave += new EventHandler(Control_Mouse_Leave);
          }

          if (s_ov != "0")
          {
            if (c.GetType() == typeof(LinkLabel))
            {
              // Link colours come from the "links" overrides when present, each falling back to
              // the global font colour; the override behaviour value must be a LinkBehavior.
              if (cglobal.Theme_Settings.overrides != null && cglobal.Theme_Settings.overrides.ContainsKey("links"))
              {
                //We have to enumerate through the label overrides..
                if (cglobal.Theme_Settings.overrides.ContainsKey("links"))
                {
                  //Are there overrides

                  if (((Hashtable)cglobal.Theme_Settings.overrides["links"]).ContainsKey("font_color"))
                    ((LinkLabel)c).LinkColor = ColorTranslator.FromHtml(((Hashtable)cglobal.Theme_Settings.overrides["links"])["font_color"].ToString());
                  else
                    ((LinkLabel)c).LinkColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());

                  if (((Hashtable)cglobal.Theme_Settings.overrides["links"]).ContainsKey("visited_font_color"))
                    ((LinkLabel)c).VisitedLinkColor = ColorTranslator.FromHtml(((Hashtable)cglobal.Theme_Settings.overrides["links"])["visited_font_color"].ToString());
                  else
                    ((LinkLabel)c).VisitedLinkColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());

                  if (((Hashtable)cglobal.Theme_Settings.overrides["links"]).ContainsKey("behavior"))
                    ((LinkLabel)c).LinkBehavior = (LinkBehavior)((Hashtable)cglobal.Theme_Settings.overrides["links"])["behavior"];
                  else
                    ((LinkLabel)c).LinkBehavior = (LinkBehavior)cglobal.Theme_Settings.global["behavior"];
                }
                ((LinkLabel)c).BackColor = c.Parent.BackColor;
              }
              else
              {
                ((LinkLabel)c).LinkColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                ((LinkLabel)c).LinkColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                ((LinkLabel)c).BackColor = Color.Transparent;
              }
            }
            else
            {
              // Other labels take the global theme colours directly; the keys must exist or the
              // lookup throws.
              c.ForeColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
              c.BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
            }
          }
        }
        else if (c.GetType() == typeof(RadioButton))
        {
          // Radio buttons become tab stops and are checked by any key press.
          c.TabStop = true;
          c.KeyPress += new KeyPressEventHandler(Radio_KeyPress);
        }
        else if (c.GetType() == typeof(RichTextBox) || c.GetType() == typeof(RichEdit80))
        {
          if (s_ov != "0")
          {
            // Editors use the marceditor colours when that table exists, each falling back to the
            // global colour.
            if (cglobal.Theme_Settings.marceditor != null)
            {
              if (cglobal.Theme_Settings.marceditor.ContainsKey("font_color"))
                c.ForeColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.marceditor["font_color"].ToString());
              else
                c.ForeColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());

              if (cglobal.Theme_Settings.marceditor.ContainsKey("background_color"))
                c.BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.marceditor["background_color"].ToString());
              else
                c.BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
            }

            if (c.ForeColor == Color.White && c.Cursor == Cursors.IBeam)
            {
              string cursorX = cglobal.mglobal.CustomCursorPath();
              if (!string.IsNullOrEmpty(cursorX))
              {
                c.Cursor = new System.Windows.Forms.Cursor(cursorX);
              }
            }
          }
        }
        else if (c.GetType() == typeof(GroupBox))
        {
          // Group boxes prefer group_color, then background_color.
          if (s_ov != "0" && cglobal.Theme_Settings.global != null)
          {
            if (cglobal.Theme_Settings.global.ContainsKey("group_color"))
              c.BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["group_color"].ToString());
            else if (cglobal.Theme_Settings.global.ContainsKey("background_color"))
              c.BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
          }
        }
        else
        {
          if (s_ov != "0" && cglobal.Theme_Settings.global != null)
          {
            if (cglobal.Theme_Settings.global.ContainsKey("font_color"))
              c.ForeColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());

            if (cglobal.Theme_Settings.global.Contains("background_color"))
              c.BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
          }
        }

        // Runs once per child and also resets the parent's colours; a parent that is a group box
        // takes its own background.
        if (s_ov != "0")
        {
          if (cglobal.Theme_Settings.global != null)
          {
            if (cglobal.Theme_Settings.global.ContainsKey("font_color"))
              ctr.ForeColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());

            if (ctr.GetType() == typeof(GroupBox) && cglobal.Theme_Settings.global.Contains("group_color"))
              ctr.BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["group_color"].ToString());

            if (cglobal.Theme_Settings.global.Contains("background_color"))
            {
              if (c.Parent.GetType() == typeof(GroupBox))
                ctr.BackColor = c.Parent.BackColor;
              else
                ctr.BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
            }
          }

          if (c.ForeColor == Color.White && c.Cursor == Cursors.IBeam)
          {
            string cursorX = cglobal.mglobal.CustomCursorPath();
            if (!string.IsNullOrEmpty(cursorX))
            {
              c.Cursor = new System.Windows.Forms.Cursor(cursorX);
            }
          }
        }

        // Nested containers repeat the whole procedure for their children.
        if (c.Controls.Count > 0)
          SizeLabels(c);

        // Children inside a group box take group_color, except rich text boxes.
        if (c.Parent.GetType() == typeof(GroupBox))
        {
          if (c.GetType() != typeof(RichTextBox))
          {
            if (s_ov != "0" && cglobal.Theme_Settings.global.Contains("group_color"))
              c.BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["group_color"].ToString());
          }
        }
      }
    }

    /// <summary>
    /// Searches the application's private font collection for a family with exactly this name and
    /// returns it, or (false, null) when absent or the collection is empty.
    /// </summary>
    internal Tuple<bool, FontFamily> IsLocalInstalledFont(string sFontName)
    {

      if (cglobal.pfc.Families.Count() == 0)
        return new Tuple<bool, FontFamily>(false, null);

      foreach (FontFamily fp in cglobal.pfc.Families)
      {
        if (fp.Name == sFontName)
          return new Tuple<bool, FontFamily>(true, fp);
      }

      return new Tuple<bool, FontFamily>(false, null);
    }

    /// <summary>
    /// The theme's colours on a window and its controls, as SizeLabels lays them, without its font
    /// and size changes: under Mono the windows keep their designed fonts and sizes.
    /// </summary>
    private void ThemeColors(Control ctr)
    {
      // A missing global table is treated as empty so lookups below find nothing rather than fail.
      Hashtable global = cglobal.Theme_Settings.global ?? new Hashtable();
      // Rich text boxes take the marceditor colours when that table exists.
      Hashtable colors = ctr is RichTextBox && cglobal.Theme_Settings.marceditor != null ? cglobal.Theme_Settings.marceditor : global;
      // The Hashtable indexer gives null for a missing "links" key, and that falls back to the
      // global table.
      Hashtable links = (cglobal.Theme_Settings.overrides != null ? cglobal.Theme_Settings.overrides["links"] as Hashtable : null) ?? global;
      // Group boxes take group_color when the theme defines it, otherwise background_color.
      string back = ctr is GroupBox && global.ContainsKey("group_color") ? "group_color" : "background_color";
      if (colors.ContainsKey("font_color"))
        ctr.ForeColor = ColorTranslator.FromHtml(colors["font_color"].ToString());
      if (colors.ContainsKey(back))
        ctr.BackColor = ColorTranslator.FromHtml(colors[back].ToString());
      if (ctr is LinkLabel link)
      {
        if (links.ContainsKey("font_color"))
          link.LinkColor = link.VisitedLinkColor = ColorTranslator.FromHtml(links["font_color"].ToString());
        if (links.ContainsKey("visited_font_color"))
          link.VisitedLinkColor = ColorTranslator.FromHtml(links["visited_font_color"].ToString());
        // The pattern match applies the behaviour only when the stored value is a LinkBehavior; a
        // missing key is null and is skipped.
        if (links["behavior"] is LinkBehavior behavior)
          link.LinkBehavior = behavior;
      }
      // Recursion covers every nested control.
      foreach (Control c in ctr.Controls)
        ThemeColors(c);
    }

    /// <summary>
    /// Prepares a form for display: font, theme, dark title bar, translations, tooltips and control
    /// sizing. Off Windows it only enlarges buttons and applies theme colours, leaving fonts alone.
    /// On Windows font scaling is active during the changes, and the form's DPI scaling and
    /// AutoSize are restored afterwards.
    /// </summary>
    public void SizeLabels(Form fm, bool theme_override = false)
    {
      FontFamily ff = null;
      string s_size = "";
      string s_ov = "";
      string stripFontSettings = "0";

      cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "visual_theme", "0", ref s_ov);
      cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "removefontstyles", "0", ref stripFontSettings);

      if (theme_override == true)
        s_ov = "1";
      if (!cglobal.IsWindows)
      {
        // Mono draws no caption on a button shorter than its font's line and border.
        foreach (Button b in RichTextExtensions.GetControls<Button>(fm))
          b.Height = Math.Max(b.Height, b.Font.Height + 10);
        if (s_ov != "0")
        {
          ThemeColors(fm);
          // Menus and tool strips are drawn by the custom renderer when theming is on.
          ToolStripManager.Renderer = new CustomProfessionalRenderer();
        }
        return;
      }

      // The form's AutoSize is saved so it can be put back after the temporary change below.
      bool scroll = fm.AutoSize;
      try
      {
        if (s_ov != "0")
        {
          // The dark title bar is requested only when theming is on; the result is not checked.
          UseImmersiveDarkMode(fm.Handle, true);
        }
        string active_font_name = System.Drawing.SystemFonts.DefaultFont.FontFamily.Name;
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "font_size", "10", ref s_size);
        s_size = s_size.Trim();
        var fontName = "";
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "font_name", "Arial Unicode MS", ref fontName);

        if (!IsFontInstalled(fontName))
        {
          var result = this.IsLocalInstalledFont(fontName);
          ff = result.Item2;
          if (!result.Item1)
          {
            // Set Default
            if (IsFontInstalled(active_font_name))
              fontName = active_font_name;
            else if (IsFontInstalled("Arial"))
              fontName = "Arial";
            else if (IsFontInstalled("Times New Roman"))
              fontName = "Times New Roman";
            else if (IsFontInstalled("Terminal"))
              fontName = "Terminal";
            else
              fontName = SystemFonts.MessageBoxFont.SystemFontName;

            //Making sure the font can be rendered....
            try
            {
              Font f = new Font(fontName, 10, FontStyle.Regular);
            }
            catch
            {
              fontName = "Terminal";
            }
          }
        }

        // Font scaling with grow-only auto size lets controls enlarge with the new font without
        // the form shrinking below its design size.
        fm.AutoScaleMode = AutoScaleMode.Font;
        fm.AutoSize = true;
        fm.AutoSizeMode = AutoSizeMode.GrowOnly;

        Single dbl = 0;
        try
        {
          dbl = (float)Convert.ToDouble(s_size);
        }
        catch
        {
          dbl = 9;
          // An unparsable size returns at once, leaving the form with Font scaling and AutoSize
          // set above.
          return;
        }

        // Translation key for this form: the settings namespace plus the form name.
        string local_namespace = MarcEdit.Properties.Settings.Default.Namespace + "_" + fm.Name;
        if (ff == null)
        {
          if (stripFontSettings == "1")
            fm.Font = new Font(fontName, dbl, FontStyle.Regular);
          else
            fm.Font = new Font(fontName, dbl, fm.Font.Style);
        }
        else
        {
          if (stripFontSettings == "1")
            fm.Font = new Font(ff, dbl, FontStyle.Regular);
          else
            fm.Font = new Font(ff, dbl, fm.Font.Style);
        }

        if (s_ov != "0")
        {
          if (cglobal.Theme_Settings.global != null)
          {
            if (cglobal.Theme_Settings.global.ContainsKey("font_color"))
              fm.ForeColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());

            if (cglobal.Theme_Settings.global.Contains("background_color"))
              fm.BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
          }


          // Setting the static ToolStripManager renderer affects every tool strip in the
          // application.
          ToolStripManager.Renderer =
                               new CustomProfessionalRenderer();
        }

        Hashtable hsTable = null;
        if (cglobal.hLanguage6 != null)
        {
          if (cglobal.hLanguage6.ContainsKey(local_namespace))
            hsTable = (Hashtable)cglobal.hLanguage6[local_namespace];
        }

        // Save default 
        Font oDefault = fm.Font;
        bool bShowDescriptions = false;
        string showDesc = "";
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "show_screentip_descriptions", "-1", ref showDesc);
        if (showDesc == "1")
          bShowDescriptions = true;

        foreach (Control c in fm.Controls)
        {
          try
          {
            if (bShowDescriptions && !string.IsNullOrEmpty(c.AccessibleName))
            {
              if (c.GetType() == typeof(PictureBox) || c.GetType() == typeof(ToolStripButton))
              {
                ToolTip tt1 = new ToolTip() { StripAmpersands = true, UseAnimation = true };
                tt1.SetToolTip(c, c.AccessibleName + "\n" + c.AccessibleDescription);
              }
            }
          }
          catch
          { }
          if (hsTable != null)
          {
            if (hsTable.ContainsKey(c.Name))
            {
              // Unlike SizeLabels(Control), translated text replaces the control's text even when
              // the control has a Tag.
              c.Text = hsTable[c.Name].ToString();
            }
          }

          if (c.GetType() == typeof(MenuStrip))
          {
            System.Windows.Forms.ToolStrip objMenu = (MenuStrip)c;
            //Resize the menu strip...
            SizeF stringSize = fm.CreateGraphics().MeasureString(c.Text, oDefault);
            float i_height = stringSize.Height + (float)(stringSize.Height * .25);
            float i_width = stringSize.Width - c.Width;

            // Menu height comes from measuring its text with the form's new font, plus 25% and 3
            // pixels.
            c.Height = (int)i_height + 3;

            c.Width = (int)(i_width);

            if (hsTable != null)
            {
              List<ToolStripMenuItem> allMenuItems = new List<ToolStripMenuItem>();

              // Menu items are flattened, parents included, so every item's text can be translated
              // by its name.
              foreach (var item in GetItems((MenuStrip)c))
              {
                if (hsTable[item.Name] != null)
                {
                  item.Text = hsTable[item.Name].ToString();
                }
              }
            }
            // The menu font is the form's font, set after the menu size was measured.
            objMenu.Font = oDefault;
            if (s_ov != "0" && c.GetType() == typeof(MenuStrip))
              ((MenuStrip)c).RenderMode = ToolStripRenderMode.Professional;
          }
          else if (c.GetType() == typeof(Label) || c.GetType() == typeof(LinkLabel))
          {
            //Resize the label...
            try
            {
              SizeF stringSize = c.CreateGraphics().MeasureString(c.Text, c.Font);
              float i_height = stringSize.Height + (float)(stringSize.Height * .25);
              float i_width = stringSize.Width;

              //Resize the controls
              float i_labels = 1;

              if (stringSize.Width - c.Width > 0)
              {
                try
                {
                  i_labels = Convert.ToInt64(Math.Round((stringSize.Width / c.Width)));
                  if (((int)stringSize.Width % c.Width) > 0)
                    i_labels++;
                }
                catch
                {
                }
              }
              // Same sizing rule as in SizeLabels(Control).
              c.Height = Convert.ToInt32((((int)i_height + 3) * i_labels));
            }
            catch
            {
            }
            if (c.GetType() == typeof(LinkLabel))
            {
              c.Enter += new EventHandler(Control_Enter);
              c.Leave += new EventHandler(Control_Leave);
              c.MouseEnter += new EventHandler(Control_Mouse_Enter);
              c.MouseLeave += new EventHandler(Control_Mouse_Leave);
            }

            if (s_ov != "0")
            {
              if (c.GetType() == typeof(LinkLabel))
              {
                if (s_ov != "0")
                {
                  if (cglobal.Theme_Settings.overrides != null && cglobal.Theme_Settings.overrides.ContainsKey("links"))
                  {
                    //We have to enumerate through the label overrides..
                    if (cglobal.Theme_Settings.overrides.ContainsKey("links"))
                    {
                      //Are there overrides

                      if (((Hashtable)cglobal.Theme_Settings.overrides["links"]).ContainsKey("font_color"))
                        ((LinkLabel)c).LinkColor = ColorTranslator.FromHtml(((Hashtable)cglobal.Theme_Settings.overrides["links"])["font_color"].ToString());
                      else
                        ((LinkLabel)c).LinkColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());

                      if (((Hashtable)cglobal.Theme_Settings.overrides["links"]).ContainsKey("visited_font_color"))
                        ((LinkLabel)c).VisitedLinkColor = ColorTranslator.FromHtml(((Hashtable)cglobal.Theme_Settings.overrides["links"])["visited_font_color"].ToString());
                      else
                        ((LinkLabel)c).VisitedLinkColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());

                      if (((Hashtable)cglobal.Theme_Settings.overrides["links"]).ContainsKey("behavior"))
                        ((LinkLabel)c).LinkBehavior = (LinkBehavior)((Hashtable)cglobal.Theme_Settings.overrides["links"])["behavior"];
                      else
                        ((LinkLabel)c).LinkBehavior = (LinkBehavior)cglobal.Theme_Settings.global["behavior"];
                    }
                  }
                  else
                  {
                    ((LinkLabel)c).LinkColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                    ((LinkLabel)c).VisitedLinkColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                  }
                }
              }
              else
              {
                c.ForeColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());
                c.BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
              }
            }
          }
          else
          {
            if (c.GetType() == typeof(ListBox))
            {
              try
              {
                // Grows a list box to six rows' worth of its average item height: PreferredHeight
                // 120 with 10 items gives 72. An empty list divides by zero and is skipped by the
                // catch.
                int ji = ((ListBox)c).PreferredHeight / ((ListBox)c).Items.Count * 6;
                if (ji > c.Height)
                  c.Height = ji;
              }
              catch
              {
              }
            }
            else if (c.GetType() == typeof(RadioButton))
            {
              c.TabStop = true;
              c.KeyPress += new KeyPressEventHandler(Radio_KeyPress);
            }
            else if (c.GetType() == typeof(RichTextBox) || c.GetType() == typeof(RichEdit80))
            {
              if (s_ov != "0")
              {
                if (cglobal.Theme_Settings.marceditor != null)
                {
                  if (cglobal.Theme_Settings.marceditor.ContainsKey("font_color"))
                    c.ForeColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.marceditor["font_color"].ToString());
                  else
                    c.ForeColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());

                  if (cglobal.Theme_Settings.marceditor.ContainsKey("background_color"))
                    c.BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.marceditor["background_color"].ToString());
                  else
                    c.BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
                }

                if (c.ForeColor == Color.White && c.Cursor == Cursors.IBeam)
                {
                  string cursorX = cglobal.mglobal.CustomCursorPath();
                  if (!string.IsNullOrEmpty(cursorX))
                  {
                    c.Cursor = new System.Windows.Forms.Cursor(cursorX);
                  }
                }
              }
            }
            else if (c.GetType() == typeof(GroupBox))
            {
              if (s_ov != "0" && cglobal.Theme_Settings.global != null)
              {
                if (cglobal.Theme_Settings.global.ContainsKey("group_color"))
                  c.BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["group_color"].ToString());
                else if (cglobal.Theme_Settings.global.ContainsKey("background_color"))
                  c.BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
              }
            }
            else
            {
              if (s_ov != "0" && cglobal.Theme_Settings.global != null)
              {
                if (cglobal.Theme_Settings.global.ContainsKey("font_color"))
                  c.ForeColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["font_color"].ToString());

                if (cglobal.Theme_Settings.global.Contains("background_color"))
                  c.BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["background_color"].ToString());
              }

              // Controls other than labels, lists, radios, editors and group boxes take the form's
              // font name and size, keeping their own style.
              c.Font = new Font(fm.Font.Name, fm.Font.Size, c.Font.Style);
              if (c.ForeColor == Color.White && c.Cursor == Cursors.IBeam)
              {
                string cursorX = cglobal.mglobal.CustomCursorPath();
                if (!string.IsNullOrEmpty(cursorX))
                {
                  c.Cursor = new System.Windows.Forms.Cursor(cursorX);
                }
              }
            }
          }

          // Child containers go through SizeLabels(Control), passing theme_override on.
          if (c.Controls.Count > 0)
            SizeLabels(c, theme_override);
        }
      }
      catch (Exception ex)
      {
        // Any error is logged and the rest of the controls are skipped, but the restore steps
        // below still run.
        LogError(ex.ToString());
      }

      // Puts back DPI scaling and the saved AutoSize, then forces a full layout and repaint.
      fm.AutoScaleMode = AutoScaleMode.Dpi;
      fm.AutoSize = scroll;
      fm.ResumeLayout(true);
      fm.Invalidate(true);
      fm.Update();
      Application.DoEvents();
    }

    /// <summary>
    /// Flattens a menu bar into all its ToolStripMenuItems, parents before children, whether
    /// enabled or not.
    /// </summary>
    private List<ToolStripMenuItem> GetItems(MenuStrip menuStrip)
    {
      List<object> items = new List<object>();

      foreach (var item in menuStrip.Items)
      {
        if (item.GetType() == typeof(ToolStripMenuItem))
        {
          ToolStripMenuItem tsMnuItem = (ToolStripMenuItem)item;
          GetMenuItems(tsMnuItem, items);
        }
      }

      return items.Select(s => (ToolStripMenuItem)s).ToList();
    }

    /// <summary>
    /// Adds the item and then recursively every menu item below it; separators and other item types
    /// are skipped.
    /// </summary>
    private void GetMenuItems(ToolStripMenuItem item, List<object> items)
    {
      items.Add(item);
      foreach (var dropDownItem in item.DropDownItems)
      {
        if (dropDownItem.GetType() == typeof(ToolStripMenuItem) && dropDownItem is ToolStripMenuItem)
          GetMenuItems((ToolStripMenuItem)dropDownItem, items);
      }
    }

    /// <summary>
    /// Returns the leaf controls under ctrl, optionally only those of ctrlType; containers that
    /// have children are searched but never returned themselves. A null type returns every leaf.
    /// </summary>
    public static Control[] GetChildControls(Control ctrl, System.Type ctrlType)
    {
      System.Collections.ArrayList controlList = new System.Collections.ArrayList();

      foreach (Control childControl in ctrl.Controls)
      {
        if (childControl.Controls.Count > 0)
        {
          controlList.AddRange(GetChildControls(childControl, ctrlType));
        }
        else if (ctrlType == null || childControl.GetType() == ctrlType)
        {
          controlList.Add(childControl);
        }
      }
      return (Control[])controlList.ToArray(typeof(Control));
    }
    #region External Exe Programs
    /// <summary>
    /// Starts a program through the shell without arguments and without waiting.
    /// </summary>
    public void ExecuteExternalProgram(string spath)
    {
      ExecuteExternalProgram(spath, null, false);
    }

    public void ExecuteExternalProgram(string spath, bool wait_for_exit)
    {
      ExecuteExternalProgram(spath, null, wait_for_exit);
    }

    /// <summary>
    /// Runs a program. On Windows or Mac the shell starts it with file as arguments, waiting when
    /// asked. Elsewhere it runs under Mono with the quoted program path followed by file; there,
    /// wait_for_exit has no effect.
    /// </summary>
    public void ExecuteExternalProgram(string spath, string file, bool wait_for_exit)
    {
      if (cglobal.IsWindows || cglobal.IsMac)
      {
        Process p = new Process();
        if (file != null)
        {
          p.StartInfo.Arguments = file;
        }

        p.StartInfo.FileName = spath;
        // Shell execute lets paths of documents or URLs open with their registered handler.
        p.StartInfo.UseShellExecute = true;
        p.Start();
        if (wait_for_exit)
        {
          p.WaitForExit();
          p.Close();
        }
      }
      else
      {
        Process p = new Process();
        // For "/opt/app/tool.exe" with file "in.mrc" the arguments become "\"/opt/app/tool.exe\"
        // in.mrc".
        p.StartInfo.Arguments = file == null ? "\"" + spath + "\"" : "\"" + spath + "\" " + file;
        p.StartInfo.FileName = cglobal.MonoPath;
        p.StartInfo.UseShellExecute = true;
        p.Start();
        // Close releases this handle only; the started program keeps running.
        p.Close();
      }
    }
    #endregion

    /// <summary>
    /// Wraps text at spaces into lines of at most myLimit characters, counting the next word before
    /// its trailing space. With limit 10, "alpha beta gamma" gives "alpha beta " and "gamma ". A
    /// word longer than the limit at a line start first emits an empty line and then stands on a
    /// line of its own.
    /// </summary>
    public string FormatForPrint(string txt_Full_Results, int myLimit = 80)
    {
      string[] wrds = txt_Full_Results.Split(' ');
      StringBuilder k = new StringBuilder();
      string s = "";
      foreach (string wrd in wrds)
      {
        if ((s + wrd).Length > myLimit)
        {
          k.AppendLine(s);
          s = "";
        }
        s += string.Format("{0} ", wrd);
      }
      if (s.Length > 0)
        k.AppendLine(s);
      return k.ToString();
    }

    /// <summary>
    /// Copies the top-level files without overwriting existing ones.
    /// </summary>
    public bool CopyFolder(string sourcePath, string targetPath)
    {
      return CopyFolder(sourcePath, targetPath, false);
    }

    /// <summary>
    /// Copies a folder tree, overwriting files of the same name. Only IOException is caught; it
    /// ends copying at the level where it happened, and other exceptions reach the caller.
    /// </summary>
    public void CopyAllFolders(DirectoryInfo source, DirectoryInfo target)
    {
      try
      {
        if (!Directory.Exists(target.FullName))
          Directory.CreateDirectory(target.FullName);

        // Copy each file into the new directory.
        foreach (FileInfo fi in source.GetFiles())
        {
          // Overwrite is on, so repeated runs refresh the target.
          fi.CopyTo(Path.Combine(target.ToString(), fi.Name), true);
        }

        // Copy each subdirectory using recursion.
        foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
        {
          // CreateSubdirectory is harmless when the folder already exists.
          DirectoryInfo nextTargetSubDir =
              target.CreateSubdirectory(diSourceSubDir.Name);
          CopyAllFolders(diSourceSubDir, nextTargetSubDir);
        }
      }
      catch (IOException)
      { }
    }

    /// <summary>
    /// Copies only the files directly in sourcePath, creating targetPath first; with overwrite
    /// false, existing targets are skipped. A missing source still returns true after creating the
    /// target; any error returns false.
    /// </summary>
    public bool CopyFolder(string sourcePath, string targetPath, bool overwrite)
    {
      try
      {
        string Filename = "";
        string TargetFileName = "";
        if (!System.IO.Directory.Exists(targetPath))
        {
          System.IO.Directory.CreateDirectory(targetPath);
        }

        if (System.IO.Directory.Exists(sourcePath))
        {
          foreach (string fls in System.IO.Directory.GetFiles(sourcePath))
          {
            // Use static Path methods to extract only the file name from the path.
            Filename = System.IO.Path.GetFileName(fls);
            TargetFileName = System.IO.Path.Combine(targetPath, Filename);

            if (!overwrite)
            {
              if (!System.IO.File.Exists(TargetFileName))
              {
                System.IO.File.Copy(fls, TargetFileName, overwrite);
              }
            }
            else
            {
              System.IO.File.Copy(fls, TargetFileName, overwrite);
            }
          }
        }
        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Decodes a fixed set of uppercase percent escapes in order, starting with %25. Because %25
    /// goes first, "a%2520b" becomes "a%20b" and then "a b". Lowercase forms such as "%2f" are left
    /// as they are.
    /// </summary>
    public string UnEscapeString(string s)
    {
      s = s.Replace("%25", "%");
      s = s.Replace("%2F", "/");
      s = s.Replace("%3F", "?");
      s = s.Replace("%23", "#");
      s = s.Replace("%3D", "=");
      s = s.Replace("%26", "&");
      s = s.Replace("%3A", ":");
      s = s.Replace("%3B", ";");
      s = s.Replace("%20", " ");
      s = s.Replace("%2B", "+");
      return s;
    }

    /// <summary>
    /// True when a well-known public web site can be opened over HTTP; any failure, including a
    /// blocked proxy, gives false.
    /// </summary>
    public bool CheckForInternetConnection()
    {
      try
      {
        using (WebClient client = new WebClient())
        {
          using (client.OpenRead("http://bing.com"))
          {
            return true;
          }
        }
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Runs a plug-in without an editor.
    /// </summary>
    public bool RunPlugin(Assembly a)
    {
      return RunPlugin(a, null);
    }

    /// <summary>
    /// Starts a plug-in: it creates "&lt;assembly name&gt;.Connection", sets its CONFIG_PATH
    /// property to the plug-in folder when the property exists, and calls Startup with the editor
    /// if Startup takes a parameter. Invoke receives no usable instance, so Startup must be static.
    /// A FileLoadException gets an update message; other errors are shown in full.
    /// </summary>
    public bool RunPlugin(Assembly a, Interfaces.IHost editor)
    {
      try
      {
        string sObjectName = a.GetName().Name;
        Type type = a.GetType(sObjectName + ".Connection");
        object obj = Activator.CreateInstance(type);
        string plugin_path = this.PluginPath();

        try
        {
          // Plug-ins without CONFIG_PATH throw here and are started without it.
          type.GetProperty("CONFIG_PATH").SetValue(obj, plugin_path);
        }
        catch
        { }

        MethodInfo mtd = type.GetMethod("Startup");

        if (mtd.GetParameters().Length != 0)
          mtd.Invoke(0, new object[] { editor });
        else
          mtd.Invoke(0, null);

        return true;
      }
      catch (FileLoadException fx)
      {
        cglobal.mglobal.RaiseMessage("The MacroInterfaces library found in MarcEdit has been updated.  You will need to update this plug-in for it to function correctly.\nError Message:\n" + fx.Message);
        return false;
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.ToString());
        return false;
      }
    }

    public string PluginPath()
    {
      return cglobal.mglobal.UserDataPath() + "plugins75" + Path.DirectorySeparatorChar;
    }

    /// <summary>
    /// Deletes the files named in _remove.txt, one per line with the path in the second
    /// tab-separated column, then deletes the list. Any error stops the work and leaves the list
    /// for the next run.
    /// </summary>
    public void UnInstallPlugins()
    {
      string line = "";
      if (File.Exists(PluginPath() + "_remove.txt") == true)
      {
        //Clears out the files for removal list...
        try
        {
          StreamReader sr = new StreamReader(PluginPath() + "_remove.txt");

          while (sr.Peek() > -1)
          {
            line = sr.ReadLine();
            if (line.Trim().Length > 0)
            {
              System.IO.File.Delete(line.Split("\t".ToCharArray())[1]);
            }
          }
          sr.Close();
          File.Delete(PluginPath() + "_remove.txt");
        }
        catch
        { }
      }
    }

    /// <summary>
    /// Downloads the list of available plug-ins and turns every line ending into "\n"; it blocks
    /// until the download ends.
    /// </summary>
    public string GetAvailablePlugins()
    {
      clsHttpConnect objConnect = new clsHttpConnect();
      string link = "https://marcedit-help.example/software/plugins/plugins7.txt";
      return objConnect.GetUrlString(link, "MarcEdit 7.7").Result.Replace("\r\n", "\n").Replace("\r", "\n");
    }

    /// <summary>
    /// Unpacks every archive in the plug-ins' tmp folder into the plug-in folder and deletes the
    /// archive. A file that fails to unpack is reported and deleted too. A missing tmp folder makes
    /// GetFiles throw.
    /// </summary>
    public void InstallPlugins()
    {
      foreach (string file in Directory.GetFiles(PluginPath() + "tmp" + mglobal.gslash))
      {
        if (file != "")
        {
          try
          {
            FastZip f1 = new FastZip();
            // An empty file filter extracts every entry of the archive.
            f1.ExtractZip(file, PluginPath(), "");
            File.Delete(file);
          }
          catch
          {
            cglobal.mglobal.RaiseError("Unable to unzip the plugin files at: " + file + "\nThis file will be removed.  Please try to redownload or update the plugin.");
            File.Delete(file);
          }
        }
      }
    }

    /// <summary>
    /// Downloads a plug-in archive and copies it into the tmp folder under the URL's last segment,
    /// so ".../x.zip" becomes "tmp/x.zip". The path is returned even if the copy failed; a failed
    /// download shows the error and returns "".
    /// </summary>
    public string DownloadPluginFile(string s)
    {
      clsHttpConnect objConnect = new clsHttpConnect();
      try
      {
        string plugin_location = objConnect.DownloadFile(s, "MarcEdit 7.7").Result;
        if (Directory.Exists(PluginPath() + "tmp" + mglobal.gslash) == false)
        {
          Directory.CreateDirectory(PluginPath() + "tmp" + mglobal.gslash);
        }
        string dl_location = PluginPath() + "tmp" + mglobal.gslash;

        s = s.Substring(s.LastIndexOf("/") + 1);
        string p = PluginPath() + "tmp" + mglobal.gslash + s;
        try
        {
          File.Copy(plugin_location, p, true);
          try
          {
            System.IO.File.Delete(plugin_location);
          }
          catch
          { }
        }
        catch
        { }
        return p;
      }
      catch (Exception e)
      {
        MessageBox.Show(e.ToString());
        return "";
      }
    }

    /// <summary>
    /// Moves a program to the front of the recent-programs setting, stored as "name\tpath" entries
    /// joined by ';'. A new program at a full list of ten evicts the last entry; the "skip" header
    /// entry counts toward the ten and is saved with the rest.
    /// </summary>
    public void SaveRecentPrograms(string[] new_program)
    {
      string newSetting = "";
      var dict = GetRecentPrograms();

      if (dict.ContainsKey(new_program[0]))
      {
        // Semicolons in the path become spaces, since ';' separates the stored entries.
        newSetting = new_program[0] + "\t" + new_program[1].Replace(";", " ") + ";";
        if (dict.Count > 0)
          dict.Remove(new_program[0]);
      }
      else
      {
        newSetting = new_program[0] + "\t" + new_program[1].Replace(";", " ") + ";";
        if (dict.Count == 10)
        {
          dict.Remove(dict.Last().Key);
        }
      }

      foreach (string s in dict.Keys)
      {
        newSetting += s + "\t" + dict[s].Replace(";", " ") + ";";
      }

      // Trims the trailing separator before saving.
      newSetting = newSetting.TrimEnd("; ".ToCharArray());
      cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recentprogramlist", newSetting);
    }

    /// <summary>
    /// Reads the recent-programs setting into a dictionary that starts with the "skip" header
    /// entry. Stored "skip" entries are ignored on load. An entry without a tab, or a name stored
    /// twice, throws.
    /// </summary>
    public Dictionary<string, string> GetRecentPrograms()
    {
      Dictionary<string, string> defaultItems = new Dictionary<string, string>();
      defaultItems.Add("skip", "Recently Run Programs");
      string oldSetting = "";
      cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recentprogramlist", "", ref oldSetting);

      if (oldSetting.Trim().Length == 0)
        return defaultItems;

      foreach (string s in oldSetting.Split(";".ToCharArray()))
      {
        string[] items = s.Split("\t".ToCharArray());
        if (items[0] == "skip")
          continue;
        defaultItems.Add(items[0], items[1]);
      }
      return defaultItems;
    }

    /// <summary>
    /// Clears the static plug-in table and loads it again from the list file and the plug-in
    /// folder.
    /// </summary>
    public void ReLoadPlugins()
    {
      domains.Clear();
      LoadPlugins();
    }

    /// <summary>
    /// Fills the static domains table in two passes: plug-ins named in plugins75.txt, then every
    /// dll in the plug-in folder. Entries are keyed by assembly simple name, and the first one
    /// found wins. Plug-ins that fail with BadImageFormatException are deleted and reported once at
    /// the end.
    /// </summary>
    public void LoadPlugins()
    {
      try
      {
        string errorMessage = "";
        string folderName = cglobal.mglobal.PluginPath();
        string plugin_list75 = cglobal.mglobal.ConfigDataPath() + "plugins75.txt";

        if (Directory.Exists(folderName) == false)
        {
          try
          {
            System.IO.Directory.CreateDirectory(folderName);
          }
          catch
          {
          }
        }

        // An empty list file is created so the reader below always has something to open.
        if (File.Exists(plugin_list75) == false)
          System.IO.File.Create(plugin_list75).Close();

        using (StreamReader sr = new StreamReader(plugin_list75, new System.Text.UTF8Encoding(false), false))
        {
          while (sr.Peek() > -1)
          {
            string line = sr.ReadLine();
            string sPath = "";
            if (line.Trim().Length != 0)
            {
              try
              {
                // The path is the second tab-separated column; a line without a tab is skipped.
                sPath = line.Split("\t".ToCharArray())[1];
              }
              catch
              { continue; }

              if (String.IsNullOrEmpty(sPath) == false)
              {
                // Listed paths are relative to the application folder.
                Assembly asmProg = Assembly.LoadFrom(AppPath() + sPath);
                plugin_funct pf = new plugin_funct();
                string Title = "";
                // A product attribute replaces the title and ends the scan; a title not containing
                // the path also ends it. Which one wins depends on the order GetCustomAttributes
                // returns them.
                foreach (object o in asmProg.GetCustomAttributes(false))
                {
                  if (o.GetType() == System.Type.GetType("System.Reflection.AssemblyTitleAttribute"))
                  {
                    Title = ((System.Reflection.AssemblyTitleAttribute)o).Title;
                    if (Title.ToLower().Trim().IndexOf(sPath) == -1)
                      break;
                  }
                  if (o.GetType() == System.Type.GetType("System.Reflection.AssemblyProductAttribute"))
                  {
                    Title = ((System.Reflection.AssemblyProductAttribute)o).Product;
                    break;
                  }
                }
                pf.name = Title;
                pf.obj_name = asmProg.GetName().Name;
                pf.path = asmProg.Location;
                pf.assembly = asmProg;
                pf.version = asmProg.GetName().Version.ToString();

                // A name already registered is not replaced, so a listed plug-in takes precedence
                // over a folder copy with the same name.
                if (!domains.ContainsKey(asmProg.GetName().Name))
                {
                  domains.Add(asmProg.GetName().Name, pf);
                }
              }
            }
          }
        }
        try
        {
          // Load remaining plugins
          string[] plugins = Directory.GetFiles(folderName);
          System.AppDomain.CurrentDomain.GetAssemblies();

          Assembly a = null;

          foreach (string file in plugins)
          {
            // Only file names ending in "dll" are tried; any load failure skips the file.
            if (file.EndsWith("dll"))
            {
              try
              {
                a = null;
                try
                {
                  // LoadFile loads the exact file given, so two copies with the same name can both
                  // load, but only the first is registered.
                  a = Assembly.LoadFile(file);
                }
                catch
                {
                  continue;
                }

                plugin_funct pf = new plugin_funct();
                string Title = "";
                foreach (object o in a.GetCustomAttributes(false))
                {
                  if (o.GetType() == System.Type.GetType("System.Reflection.AssemblyTitleAttribute"))
                  {
                    Title = ((System.Reflection.AssemblyTitleAttribute)o).Title;
                  }
                  if (o.GetType() == System.Type.GetType("System.Reflection.AssemblyProductAttribute"))
                  {
                    Title = ((System.Reflection.AssemblyProductAttribute)o).Product;
                    break;
                  }
                }
                pf.name = Title;
                pf.obj_name = a.GetName().Name;
                pf.path = file;
                pf.assembly = a;
                pf.version = a.GetName().Version.ToString();
                if (!domains.ContainsKey(a.GetName().Name))
                {
                  domains.Add(a.GetName().Name, pf);
                }
              }
              catch (BadImageFormatException bx)
              {
                if (a != null)
                {
                  AppDomain.Unload(AppDomain.CurrentDomain);
                  a = null;
                }
                // The message is built here but shown once after the scan, so many failed plug-ins
                // give one dialog.
                errorMessage = "Some of the plug-ins need to be updated to load.  These plug-ins have been automatically removed.  Please use the plug-in manager to download new copies of the plug-ins.";

                try
                {
                  System.IO.File.Delete(file);
                }
                catch (Exception e)
                {
                  errorMessage = "Some of the plug-ins need to be updated to load, however, they could not be automatically removed. Open the Plug-in Manager and remove the files from there.\nFull Error Report:" + e.ToString();
                }
              }
              catch (Exception ex)
              {
                RaiseMessage("An error occurred loading your plug-ins: \n" + ex.ToString());
              }
            }
          }
        }
        catch
        {
        }

        if (errorMessage != "")
          RaiseMessage(errorMessage);
      }
      catch (Exception ex) 
      {
        RaiseMessage(ex.ToString());
      }
    }
    #region encryption functions
    /// <summary>
    /// Encrypts bytes with the Rijndael algorithm under the given key and IV, returning the
    /// ciphertext.
    /// </summary>
    public byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
    {
      // Create a MemoryStream to accept the encrypted bytes 
      MemoryStream ms = new MemoryStream();

      // Create a symmetric algorithm. 
#pragma warning disable CA1416
      var alg = Rijndael.Create();
      alg.Key = Key; //Set the key to the symmetric algorithm.
      alg.IV = IV; //Set the IV to the symmetric algorithm.

      //Create a CryptoStream using the MemoryStream and the passed key and initialization vector (IV). 
      CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
      cs.Write(clearData, 0, clearData.Length); //Write the data.
      // Closing the CryptoStream writes the final padded block; reading the MemoryStream before
      // this would lose the last bytes.
      cs.Close(); //Close the CryptoStream.
#pragma warning restore CA1416

      return ms.ToArray(); //Return the encrypted buffer.
    }

    public string Encrypt(string clearText, string Password)
    {
      //First we need to turn the input string into a byte array.
      //We presume that Encoding.Unicode was used when encoding the string.
      if (clearText.Trim().Length == 0)
        return "";

      // Text is encoded as UTF-16, so Decrypt must decode with the same encoding.
      byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);

#pragma warning disable CA1062
      PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
      // The key is taken first and the IV second from the same derived stream; Decrypt takes them
      // in the same order, so swapping them would break decryption.
      byte[] encrypted = Encrypt(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16)); //Encrypt the data. 
      // Base64 makes the ciphertext safe to store in the XML settings files.
      return Convert.ToBase64String(encrypted); //Return the encrypted data as a string.
#pragma warning restore CA1062
    }

    /// <summary>
    /// Byte version of the password overload: derives the key and IV the same way and returns raw
    /// ciphertext.
    /// </summary>
    public byte[] Encrypt(byte[] clearData, string Password)
    {
      // Create a password key from a Password and salt.
      PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });

      // Encrypt the data. 
      return Encrypt(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
    }

    /// <summary>
    /// Reverses Encrypt with the same key and IV.
    /// </summary>
    public byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
    {
      // Create a MemoryStream that is going to accept the
      // decrypted bytes 
      MemoryStream ms = new MemoryStream();

      // Create a symmetric algorithm. 
#pragma warning disable CA1416
      var alg = Rijndael.Create();
      alg.Key = Key; //Set the key for the symmetric algorithm.
      alg.IV = IV; //Set the IV for the symmetric algorithm.

      // Create a CryptoStream using the MemoryStream and the passed key and initialization vector (IV). 
      CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);

      cs.Write(cipherData, 0, cipherData.Length); //Write the decrypted data to this stream.

      // Closing performs the final block and removes the padding; a wrong key or damaged data
      // normally throws CryptographicException here.
      cs.Close(); //Close the CryptoStream.
#pragma warning restore CA1416

      // Get the decrypted data back from the MemoryStream.
      return ms.ToArray();
    }

    /// <summary>
    /// Decrypts Base64 text made by Encrypt with the same password; blank text gives "". Text that
    /// is not valid Base64 throws FormatException.
    /// </summary>
    public string Decrypt(string cipherText, string Password)
    {
      // First we need to turn the input string into a byte array.
      if (cipherText.Trim().Length == 0)
        return "";
      byte[] cipherBytes = Convert.FromBase64String(cipherText);

      // Then, we need to turn the password into Key and IV 
#pragma warning disable CA1062
      PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });

      // Decrypt the data and return the result. 
      byte[] decryptedData = Decrypt(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));
      // Decodes as UTF-16 to mirror the encoding Encrypt used.
      return System.Text.Encoding.Unicode.GetString(decryptedData);
#pragma warning restore CA1062
    }

    /// <summary>
    /// Byte version: derives the same key and IV from the password and returns the plain bytes.
    /// </summary>
    public byte[] Decrypt(byte[] cipherData, string Password)
    {
      // Create a password key from a Password and salt.
      PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });

      // Decrypt the data 
      return Decrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));
    }
    #endregion

    public static void OpenURL(string url)
    {
      using Process fileopener = new Process();

      fileopener.StartInfo.FileName = url;
      fileopener.StartInfo.UseShellExecute = true;
      // Shell execute opens the target with its default handler; disposing the Process object
      // afterwards does not end the opened program.
      fileopener.Start();
    }

    public static void OpenFileOrFolder(string spath)
    {
      using Process fileopener = new Process();

      // Same shell launch as OpenURL, for files and folders.
      fileopener.StartInfo.FileName = spath;
      fileopener.StartInfo.UseShellExecute = true;
      fileopener.Start();
    }

    /// <summary>
    /// Settings of one API profile as loaded by LoadOCLCCurrentProfile; key fields hold decrypted
    /// text.
    /// </summary>
    public struct oclc_profile
    {
      public string current_profile;
      public string search_key;
      public string metadata_key;
      public string secret_key;
      public string principalID;
      public string principalDNS;
      public string inst_code;
      public string affiliate_code;
      public string schema;
      public string holdings_code;
    }

    /// <summary>
    /// Sends local bibliographic records the way BatchUploadOCLCRecords sends records: records with
    /// a 001 are updated, others get leader position 5 set to 'n' and are added. Every converted
    /// record adds a report row, even when its status is empty.
    /// </summary>
    internal bool BatchUploadLocalOCLCRecords(string sSource, oclc_api.oclc_api_metadata objM, string instCode, string schema, string holdingsCode, frmStatus objS, out string HTTPResponse, bool bDebugMode=false)
    {
      string s_status = "";

      int iRecCounter = 1;

      int iBufferSize = mglobal.BUFFER_SIZE;
      char[] strBuffer = new char[iBufferSize];
      int iContainsTerminator = 0;
      int iReadChars = 0;
      HTTPResponse = "Record Number\tOCLC Number\tResponse Message\n";


      StringBuilder strHolding = new StringBuilder(3500, 150000);
      string sRecord = "";
      StreamReader ioStreamReader = new StreamReader(sSource, Encoding.GetEncoding(1252));

      mengine60.mengine60 myEngine = this.CreateMARCEngine();

      int lCharCount = 0;
      int lChars = 0;
      while (ioStreamReader.Peek() > -1)
      {
        lCharCount = ioStreamReader.Read(strBuffer, 0, iBufferSize);

        strHolding.Append(strBuffer, 0, lCharCount);
        iContainsTerminator = strHolding.ToString().IndexOf('\u001D');

        while (iContainsTerminator > -1)
        {
          int iLength = 0;
          sRecord = strHolding.ToString().Substring(0, iContainsTerminator + 1);
          sRecord = sRecord.Replace("\r\n", "  ");
          sRecord = sRecord.TrimEnd('\x00', ' ', '\r', '\n');
          lChars = 0;
          string rec = myEngine.SingleMARC2MARCXMLStream(sRecord, ref lChars);
          if (rec.Trim().Length > 0)
          {
            string s_oclc = "";
            iReadChars++;
            if (IsOCLC(rec, out s_oclc) == true)
            {
              string result = "";
              rec = FixLDR(rec, false);
              rec = RemoveOCLCPrefix(rec, out result);
              // The update uses the 001 with its prefix letters removed.
              objM.WorldCatUpdateLocalBibRecord(rec, instCode, schema, holdingsCode, result);
              s_status = ProcessResponse(objM.LastResponseCode);
              // Unlike BatchUploadOCLCRecords, the row is written whatever the status text is.
              HTTPResponse += iRecCounter.ToString() + "\t" + s_oclc + "\t" + s_status + "\n";
            }
            else
            {
              rec = FixLDR(rec, true);
              objM.WorldCatAddLocalBibRecord(rec, instCode, schema, holdingsCode);
              s_status = ProcessResponse(objM.LastResponseCode);
              HTTPResponse += iRecCounter.ToString() + "\t\t" + s_status + "\n";
            }

            iRecCounter++;
            objS.lbCaption.Text = "Record #" + iReadChars.ToString() + " has been processed.";
            Application.DoEvents();
          }

          iLength = (sRecord.Length);
          strHolding.Remove(0, iLength);
          iContainsTerminator = strHolding.ToString().IndexOf('\u001D');
        }

      }

      ioStreamReader.Close();
      return true;
    }

    /// <summary>
    /// Deletes local bibliographic records by their 001 number, reading the file record by record
    /// like the other batch loops. Records without a 001 are counted for progress but sent nowhere
    /// and get no report row.
    /// </summary>
    internal bool BatchDeleteLocalOCLCRecords(string sSource, oclc_api.oclc_api_metadata objM, string instCode, string schema, string holdingsCode, frmStatus objS, out string HTTPResponse)
    {
      string s_status = "";

      int iRecCounter = 1;

      int iBufferSize = mglobal.BUFFER_SIZE;
      char[] strBuffer = new char[iBufferSize];
      int iContainsTerminator = 0;
      int iReadChars = 0;
      HTTPResponse = "Record Number\tOCLC Number\tResponse Message\n";


      StringBuilder strHolding = new StringBuilder(3500, 150000);
      string sRecord = "";
      StreamReader ioStreamReader = new StreamReader(sSource, Encoding.GetEncoding(1252));

      mengine60.mengine60 myEngine = this.CreateMARCEngine();

      int lCharCount = 0;
      int lChars = 0;
      while (ioStreamReader.Peek() > -1)
      {
        lCharCount = ioStreamReader.Read(strBuffer, 0, iBufferSize);

        strHolding.Append(strBuffer, 0, lCharCount);
        iContainsTerminator = strHolding.ToString().IndexOf('\u001D');

        while (iContainsTerminator > -1)
        {
          int iLength = 0;
          sRecord = strHolding.ToString().Substring(0, iContainsTerminator + 1);
          sRecord = sRecord.Replace("\r\n", "  ");
          sRecord = sRecord.TrimEnd('\x00', ' ', '\r', '\n');
          lChars = 0;
          string rec = myEngine.SingleMARC2MARCXMLStream(sRecord, ref lChars);
          if (rec.Trim().Length > 0)
          {
            iReadChars++;
            string s_oclc = "";
            if (IsOCLC(rec, out s_oclc) == true)
            {
              string result = "";
              rec = FixLDR(rec, false);
              rec = RemoveOCLCPrefix(rec, out result);
              // Only the cleaned number is sent; the converted record text is not used for the
              // delete.
              objM.WorldCatDeleteLocalBibRecord(result);
              s_status = ProcessResponse(objM.LastResponseCode);
              HTTPResponse += iRecCounter.ToString() + "\t" + s_oclc + "\t" + s_status + "\n";
            }

            iRecCounter++;
            objS.lbCaption.Text = "Record #" + iReadChars.ToString() + " has been processed.";
            Application.DoEvents();
          }

          iLength = (sRecord.Length);
          strHolding.Remove(0, iLength);
          iContainsTerminator = strHolding.ToString().IndexOf('\u001D');
        }

      }

      ioStreamReader.Close();
      return true;
    }

    /// <summary>
    /// Restarts the application through WinForms, closing the current instance.
    /// </summary>
    internal void RestartMarcEdit()
    {
      System.Windows.Forms.Application.Restart();
    }


    /// <summary>
    /// Lists every file under targetDirectory, recursively, whose name ends in one of the
    /// extensions, each followed by '|'.
    /// </summary>
    public string ProcessDirectory(string targetDirectory, string[] extensions)
    {
      string sFiles = "";
      // Process the list of files found in the directory.
      string[] fileEntries = Directory.GetFiles(targetDirectory);
      foreach (string fileName in fileEntries)
        sFiles += ProcessFile(fileName, extensions);

      // Recurse into subdirectories of this directory.
      string[] subdirectoryEntries = Directory.GetDirectories(targetDirectory);
      foreach (string subdirectory in subdirectoryEntries)
        sFiles += ProcessDirectory(subdirectory, extensions);

      return sFiles;
    }

    /// <summary>
    /// Adds the path once for every extension it ends with, so extensions ".mrc" and "mrc" list a
    /// .mrc file twice; the match is case-sensitive.
    /// </summary>
    public string ProcessFile(string path, string[] extensions)
    {
      string retVal = "";
      foreach(string ext in extensions)
      {
        if (path.EndsWith(ext))
        {
          retVal += path + "|";
        }
      }
      return retVal;
    }

    /// <summary>
    /// Converts one BIBFRAME record to MARC through temp files and writes the result to writer. The
    /// stylesheet comes from the bibframe_marc2xslt setting, defaulting to bibframe2marc.xsl in the
    /// XSLT folder. The engine's error count comes back in lError, and both temp files are deleted
    /// afterwards.
    /// </summary>
    public void ProcessBibFrameRecord(string sRecord, StreamWriter writer, bool ck_Marc8, out Int32 lError)
    {
      mengine60.mengine60 objEngine = this.CreateMARCEngine();
      string s_BRXSL = "";
      cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "bibframe_marc2xslt", cglobal.mglobal.XSLTPath() + "bibframe2marc.xsl", ref s_BRXSL);
      Boolean Cancel = false; 

      UTF8Encoding enc = new UTF8Encoding(false);
      string s_mxsl = "";
      cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref s_mxsl);

      Int32 lReturn = 0;
      lError = 0;

      string sInTemp = this.GenerateTempFile();
      string sOutTemp = this.GenerateTempFile();

      // The engine reads its input from a file, so the record is written as UTF-8 without a byte
      // order mark.
      File.WriteAllText(sInTemp, sRecord, new System.Text.UTF8Encoding(false));

      // The last ReadXMLtoMARC argument is 3 when ck_Marc8 is set and 1 otherwise.
      if (ck_Marc8 == true)
      {
        lReturn = objEngine.ReadXMLtoMARC(ref sInTemp, ref sOutTemp, ref s_BRXSL, ref s_mxsl, Cancel, ref lError, 3);
      }
      else
      {
        lReturn = objEngine.ReadXMLtoMARC(ref sInTemp, ref sOutTemp, ref s_BRXSL, ref s_mxsl, Cancel, ref lError, 1);
      }

      // Output is written only when the engine returns zero or more; a negative result writes
      // nothing.
      if (lReturn >= 0)
      {
        // The output is read as code page 1252, one character per byte, and copied to writer
        // unchanged.
        string s_rec = File.ReadAllText(sOutTemp, System.Text.Encoding.GetEncoding(1252));
        writer.Write(s_rec);
      }

      // Temp files are deleted here instead of waiting for the collection cleanup; a failed delete
      // is left for that cleanup.
      try
      {
        if (File.Exists(sInTemp))
          File.Delete(sInTemp);
      }
      catch
      {

      }

      try
      {
        if (File.Exists(sOutTemp))
          File.Delete(sOutTemp);
      }
      catch
      {

      }

    }
  }
}
