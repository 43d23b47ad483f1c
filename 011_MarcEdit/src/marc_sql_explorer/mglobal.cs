/*
 * Shared helpers for a Windows Forms front end: file-dialog filter constants, plain data structs
 * for plugins, XML conversions and a database connection, and instance methods for dialogs,
 * message boxes, temp files, paths, format sniffing, font sizing, HTTP fetches and symmetric
 * encryption. Many helpers go through cglobal: message captions and templates come from
 * cglobal.cxmlini.LoadDictionary, settings are read with cglobal.cxmlini.GetSettings against
 * XMLPath(), and new temp files are registered in cglobal.TmpColl. Path helpers return directories
 * ending in a separator so callers can append names directly; XMLPath and LangPath build on
 * UserDataPath, which falls back to AppPath. The string and password overloads of Encrypt/Decrypt
 * derive a key and IV and hand off to the byte-array versions, so both directions must derive them
 * identically to round-trip. Static fields such as _DB, ME_BATCH and domains are shared by every
 * instance.
 */
using System;
using System.CodeDom.Compiler;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using marc_sql_explorer;
using System.Reflection;

namespace marc_sql_explorer 
{
	/// <summary>
	/// Apart from the fso collection, instances hold no state of their own; methods read constants,
	/// static fields or cglobal, so any instance gives the same results.
	/// </summary>
	public class mglobal
	{
        internal const string PASSWORD_CIPHER = "PASSWORD_CIPHER_PLACEHOLDER";
        public const string HTTPUSERAGENT = "MarcEdit 7.2";
        /// <summary>
        /// Data holder pairing a plugin's name, obj_name and path strings with its loaded Assembly;
        /// the internal constructor copies its four arguments field by field.
        /// </summary>
        public struct plugin_funct
        {
            public string name,
                obj_name,
                path;
            public Assembly assembly;

            internal plugin_funct(string pname, string pobj_name, string ppath, Assembly passembly)
            {
                this.name = pname;
                this.obj_name = pobj_name;
                this.path = ppath;
                this.assembly = passembly;
            }
        };

        /// <summary>
        /// Data holder whose start and end fields hold xml_type values and whose lEngine field is
        /// an integer selector; the constructor assigns all seven fields in parameter order.
        /// </summary>
        public struct xml_funct
        {
            public string sname,
                spath;
            public xml_type start,
                end;

            public string toMarc8,
                getRemote;


            public int lEngine;

            internal xml_funct(string pname, string ppath, xml_type pstart,
                xml_type pend, string ptoMarc8,
                string pgetRemote, int pEngine)
            {
                this.sname = pname;
                this.spath = ppath;
                this.start = pstart;
                this.end = pend;
                this.toMarc8 = ptoMarc8;
                this.getRemote = pgetRemote;
                this.lEngine = pEngine;
            }
        };
        /// <summary>
        /// Members take the implicit values marc = 0, xmlmarc = 1, other = 2.
        /// </summary>
        public enum xml_type
        {
            marc,
            xmlmarc,
            other
        }

        /// <summary>
        /// Values are explicit, so the stored integers stay fixed even if members are reordered.
        /// </summary>
        public enum XMLTYPES
        {
            none = 0,
            mods3 = 1,
            dc = 2,
            marc21xml = 3
        }

        /// <summary>
        /// Every connection setting here is a string, including Port and Timeout, so numeric use
        /// needs parsing.
        /// </summary>
        public struct Current_DB 
        {
            public string id,
                Name,
                Host,
                Port,
                Database,
                Syntax,
                Username,
                Password,
                Type;

            public bool Persistant;
            public bool Threaded;
            public bool Pause;
            public bool Show;
            public string Structure;
            public string ElementSet;
            public string Search_Structure;
            public string Timeout;
        };

        /// <summary>
        /// Single static copy shared by all instances; since Current_DB is a struct, assigning it
        /// to a local makes a copy, and edits must be written back to mglobal._DB to take effect.
        /// </summary>
        public static Current_DB _DB;
        public static string ME_BATCH = "";
        /// <summary>
        /// The platform's directory separator as a string, used by AppPath and LangPath for
        /// EndsWith checks and concatenation.
        /// </summary>
        public static string gslash = Path.DirectorySeparatorChar.ToString();
        public static Hashtable domains = new Hashtable();
        public const string B_FILTER = ".mrc";
        public const string D_FILTER = "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*";  
        /// <summary>
        /// Filter strings use description|pattern pairs, and the FilterIndex handed to the dialogs
        /// is 1-based over those pairs; with MARC_FILTER, index 2 selects the second *.mrc entry,
        /// so the index, not the pattern, tells the entries apart.
        /// </summary>
        public const string MARC_FILTER = "MARC Files (*.mrc)|*.mrc|MARC-8 MARC File (*.mrc)|*.mrc|UTF-8 MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*";
        public const string DB_FILTER = "MARC Text Files (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|All Files (*.*)|*.*";
        public const string T_FILTER = "Text File (*.txt)|*.txt|All Files (*.*)|*.*";
        public const string M_FILTER = "MARC Text File (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Files (*.mrc)|*.mrc|Text Files (*.txt)|*.txt|MARC21XML, MODS (*.xml)|*.xml|All Files (*.*)|*.*";
        public const string M8_FILTER = "MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Text File (*.mrk)|*.mrk|Text Files (*.txt)|*.txt|MARC21XML, MODS (*.xml)|*.xml|All Files (*.*)|*.*";
        public const string X_FILTER = "XML File (*.xml)|*.xml|Text File (*.txt)|*.txt|All Files (*.*)|*.*";
        public const string A_FILTER = "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|XML File (*.xml)|*.xml|Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
        public const int BUFFER_SIZE = 8256;
        public const int PREVIEW_BUFFER_SIZE = 1024000;
        /// <summary>
        /// Each instance gets its own collection; GenerateTempFile registers its files in
        /// cglobal.TmpColl, not here.
        /// </summary>
        public TempFileCollection fso = new System.CodeDom.Compiler.TempFileCollection();
    
        public mglobal()
        {
        }
        
        //Methods
        public bool IsUserAdministrator()
		{
			// Asks whether the current Windows identity is in the built-in Administrators role;
			// any exception is shown in a message box and turned into false instead of
			// propagating.
			bool isAdmin;
			try
			{
                isAdmin = new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent())
						  .IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
			}
			catch (UnauthorizedAccessException ex)
			{
				// UnauthorizedAccessException gets its own catch but the same handling as the
				// general catch below: false plus a message box.
				isAdmin = false;
				this.RaiseMessage(ex.Message);
			}
            catch (System.Exception err)
			{
				isAdmin = false;
				this.RaiseMessage(err.Message);
			}
			return isAdmin;
		}
		/// <summary>
		/// Directory.GetFiles throws if the directory part of shortName does not exist; otherwise
		/// the result is Path.GetFullPath(shortName) whatever the listing finds.
		/// </summary>
		public string ToLongName(string shortName)
		{
			string[] fname = Directory.GetFiles(Path.GetDirectoryName(shortName), Path.GetFileName(shortName));
			if(fname.Length > 0)
			{
				string test = Path.GetFileNameWithoutExtension(fname[0]);
			}
			return Path.GetFullPath(shortName);
		}
		/// <summary>
		/// Fills the list with LDR followed by the 999 three-digit tags 001 through 999.
		/// </summary>
		public void LoadList(ListBox l)
		{	
			l.Items.Clear();
			l.Items.Add("LDR");

			int x;
			string[] blanks = new string[999];

			// blanks[x-1] holds tag x, zero-padded to three digits: x = 7 gives 007, x = 42 gives
			// 042, x = 500 gives 500.
			for(x = 1; x <= 999; x++)
			{
				if(x < 10)
				{
					blanks[x-1] = "00" + Convert.ToString(x);
				}
				else if(x < 100)
				{
					blanks[x-1] = "0" + Convert.ToString(x);
				}
				else
				{
					blanks[x-1] = Convert.ToString(x);
				}
			}
			// AddRange inserts all 999 tags in one call after LDR, so LDR is always the first
			// item.
			l.Items.AddRange(blanks);
		}

        /// <summary>
        /// Changes process-wide ServicePointManager settings, so they affect every later request in
        /// the process, not only GetUrl's.
        /// </summary>
        private void SetUp()
        {
            ServicePointManager.Expect100Continue = true;
            //Ridic hack to enable all security protocols including TLS 1.2
            foreach (System.Net.SecurityProtocolType protocol in (System.Net.SecurityProtocolType[])Enum.GetValues(typeof(System.Net.SecurityProtocolType)))
            {
                // SystemDefault is skipped because it means leaving the choice to the operating
                // system rather than naming a protocol; every other SecurityProtocolType value is
                // OR-ed into the allowed set.
                if (protocol != SecurityProtocolType.SystemDefault)
                    ServicePointManager.SecurityProtocol |= protocol;
            }
        }

        /// <summary>
        /// Runs SetUp, builds a new HttpClient for this call that follows redirects, applies the
        /// user agent and any custom headers, and returns the response body; GetStringAsync throws
        /// HttpRequestException on a non-success status.
        /// </summary>
        internal async Task<string> GetUrl(string sURL, string str_useragent = HTTPUSERAGENT, Dictionary<string, string> customHeaders = null)
        {
            SetUp();

            HttpClientHandler handler = new HttpClientHandler() { AllowAutoRedirect = true, CheckCertificateRevocationList = false };
            HttpClient client = new HttpClient(handler);
            // TryParseAdd quietly skips a user agent string it cannot parse instead of throwing.
            client.DefaultRequestHeaders.UserAgent.TryParseAdd(str_useragent);
            
            if (customHeaders != null)
            {
                foreach (var pair in customHeaders)
                {
                    // DefaultRequestHeaders.Add validates the name and throws for headers that
                    // belong on content, such as Content-Type, rather than on the request.
                    client.DefaultRequestHeaders.Add(pair.Key, pair.Value);
                }
            }

            // ConfigureAwait(false) lets the continuation run off the UI thread, so callers must
            // not touch controls from inside it.
            return await client.GetStringAsync(sURL).ConfigureAwait(false);
        }

        /// <summary>
        /// Same tag list as the ListBox overload; Text is cleared first so no stale entry stays
        /// shown, and DoEvents afterwards lets the UI repaint at once.
        /// </summary>
        public void LoadList(ComboBox l)
		{	
			l.Text = "";
			l.Items.Clear();
			l.Items.Add("LDR");

			int x;
			string[] blanks = new string[999];

			for(x = 1; x <= 999; x++)
			{
				if(x < 10)
				{
					blanks[x-1] = "00" + Convert.ToString(x);
				}
				else if(x < 100)
				{
					blanks[x-1] = "0" + Convert.ToString(x);
				}
				else
				{
					blanks[x-1] = Convert.ToString(x);
				}
			}
			l.Items.AddRange(blanks);
			Application.DoEvents();
		}
		/// <summary>
		/// Asks LoadDictionary for the general_exception_error template, passing an English text
		/// built from the exception as the last argument, then fills {exception_message}, {newline}
		/// and {exception_source}; the caption comes from general/header.
		/// </summary>
		public void RaiseError(Exception e)
		{
			MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/general_exception_error","Exception Message: " + e.Message + Environment.NewLine + "Exception Source: " + e.Source).Replace("{exception_message}", e.Message).Replace("{newline}", Environment.NewLine).Replace("{exception_source}", e.Source) , cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header","MarcEdit.NET"), System.Windows.Forms.MessageBoxButtons.OK);


		}

		/// <summary>
		/// Same pattern for compiler errors; {error_number} is filled from e.ToString(), the whole
		/// formatted error, while {error_message} and {line_number} come from ErrorText and Line.
		/// </summary>
		public void RaiseError(CompilerError e)
		{
			MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/general_error","Error Number: " + e.ToString() + Environment.NewLine +
				"Error Message: " + e.ErrorText + Environment.NewLine +
				"Line Number: " + e.Line.ToString()).Replace("{error_number}", e.ToString()).Replace("{newline}", Environment.NewLine).Replace("{error_message}", e.ErrorText).Replace("{line_number}", e.Line.ToString()) , cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header","MarcEdit.NET"), System.Windows.Forms.MessageBoxButtons.OK);

		}
		/// <summary>
		/// Caller chooses the buttons, but the DialogResult is discarded and 1 is returned whatever
		/// the user clicked.
		/// </summary>
		public int RaiseError(CompilerError e, MessageBoxButtons s)
		{
			MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/general_error","Error Number: " + e.ToString() + Environment.NewLine +
				"Error Message: " + e.ErrorText + Environment.NewLine +
				"Line Number: " + e.Line.ToString()).Replace("{error_number}", e.ToString()).Replace("{newline}", Environment.NewLine).Replace("{error_message}", e.ErrorText).Replace("{line_number}", e.Line.ToString()) , cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header","MarcEdit.NET"), s);
			return 1;
		}
		/// <summary>
		/// Shows s verbatim with the localized caption; returns 1 regardless of the button pressed.
		/// </summary>
		public int RaiseError(string s, MessageBoxButtons style)
		{
			MessageBox.Show(s, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header","MarcEdit.NET"),style);
			return 1;
		}
		public void RaiseError(string s)
		{
			MessageBox.Show(s , cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header","MarcEdit.NET"), System.Windows.Forms.MessageBoxButtons.OK);
		}

		/// <summary>
		/// Uses the MessageBox default of a single OK button.
		/// </summary>
		public void RaiseMessage(string s)
		{
            MessageBox.Show(s, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header","MarcEdit.NET"));
		}
		/// <summary>
		/// Every OpenFile overload funnels into the seven-argument version, defaulting to filter
		/// index 1, single selection and CheckFileExists true.
		/// </summary>
		public string OpenFile(string intDir, string sfilter, string sext, string sTitle)
		{
			return this.OpenFile(intDir, sfilter, sext, 1, sTitle);
		}
		public string OpenFile(string intDir, string sfilter, string sext, int filterindex, string sTitle)
		{
			return this.OpenFile(intDir,sfilter,sext,filterindex,sTitle, false, true);
		}
		public string OpenFile(string intDir, string sfilter, string sext, string sTitle, bool bMultiSelect)
		{
			return this.OpenFile(intDir, sfilter, sext, 1, sTitle, bMultiSelect, true);
		}
        public string OpenFile(string intDir, string sfilter, string sext, string sTitle, bool bMultiSelect, bool bCheckFileExists)
        {
            return this.OpenFile(intDir, sfilter, sext, 1, sTitle, bMultiSelect, bCheckFileExists);
        }

		/// <summary>
		/// Shows a modal open dialog; InitialDirectory is set only when intDir exists, otherwise
		/// the dialog picks its own start folder.
		/// </summary>
		public string OpenFile(string intDir, string sfilter, string sext, int filterindex, string sTitle, bool bMultiSelect, bool bCheckFileExists)
		{
			OpenFileDialog odlg = new OpenFileDialog();
			odlg.CheckFileExists = bCheckFileExists;
			odlg.DefaultExt = sext;
			odlg.FilterIndex = filterindex;
			odlg.Filter = sfilter;
			if (Directory.Exists(intDir)) 
			{
				odlg.InitialDirectory = intDir;
			}
			odlg.Title = sTitle;
			odlg.Multiselect = bMultiSelect;
			odlg.ShowDialog();


			// After a cancel FileName is empty and FileNames has no entries, so both branches
			// return "".
			if(bMultiSelect == false)
			{
				return odlg.FileName;
			}
			else
			{
				string sOut = "";
				foreach(string s in odlg.FileNames)
				{
					// Multiple picks are joined with '|', e.g. a.mrc and b.mrc become a.mrc|b.mrc;
					// the Length check stops Substring failing when nothing was chosen.
					sOut += s + "|";
				}
				if(sOut.Length > 0) sOut = sOut.Substring(0, sOut.Length - 1);
				return sOut;
			}
		}

		/// <summary>
		/// The SaveFile overloads default the filter index to 1 and the suggested name to "", then
		/// call the seven-argument version.
		/// </summary>
		public string SaveFile(string intDir, string sfilter, string sext, string sTitle, out int FileIndex)
		{
			FileIndex = 0;
			return this.SaveFile(intDir, sfilter, sext, 1, sTitle, "", out FileIndex);
		}
		public string SaveFile(string intDir, string sfilter, string sext, string sTitle)
		{
            int FileIndex = 0;
			return this.SaveFile(intDir, sfilter, sext, 1, sTitle, "", out FileIndex);
		}
		public string SaveFile(string intDir, string sfilter, string sext, int filterindex, string sTitle)
		{
			int FileIndex = 0;
			return this.SaveFile(intDir, sfilter, sext, filterindex, sTitle, "", out FileIndex);
		}
		public string SaveFile(string intDir, string sfilter, string sext, string sTitle, string sFilename)
		{
			int FileIndex = 0;
			return this.SaveFile(intDir, sfilter, sext, 1, sTitle, sFilename, out FileIndex);
		}
		public string SaveFile(string intDir, string sfilter, string sext, int filterindex, string sTitle, string sFilename)
		{
			int FileIndex = 0;
			return this.SaveFile(intDir, sfilter, sext, filterindex, sTitle, sFilename, out FileIndex);
		}
		/// <summary>
		/// Shows a modal save dialog seeded with sFilename and reports back the dialog's final
		/// filter index.
		/// </summary>
		public string SaveFile(string intDir, string sfilter, string sext, int filterindex, string sTitle, string sFilename, out int FilterIndex)
		{
			SaveFileDialog odlg = new SaveFileDialog();
			odlg.DefaultExt = sext;

			//this is in here due to an issue with how Mono stores the filename extension
			//when a filter index is provided.  If we don't use the following code, you 
			//will end up filenames like test.mrc.mrk
            if (!cglobal.IsWindows)
            {
                odlg.OverwritePrompt = false;
            }
            
            odlg.FilterIndex = filterindex;
			odlg.Filter = sfilter;
			odlg.FileName = sFilename;
			if (Directory.Exists(intDir)) 
			{
				odlg.InitialDirectory = intDir;
			}
			odlg.Title = sTitle;
			odlg.ShowDialog();
			// FilterIndex is returned even after a cancel, so it reflects the dialog's index, not
			// proof of a saved choice.
			FilterIndex = odlg.FilterIndex;
			// If FileName still equals the suggested sFilename, as after a cancel, the result is
			// ""; otherwise the chosen path.
			if (odlg.FileName == sFilename)
			{
				return "";
			} 
			else
			{
				return odlg.FileName;
			}
		}

		/// <summary>
		/// Uses an open dialog with multi-select and returns the FileNames array, which is empty
		/// after a cancel.
		/// </summary>
		public string[] SaveFileEx(string intDir, string sfilter, string sext, string sTitle)
		{
			OpenFileDialog odlg = new OpenFileDialog();
			odlg.DefaultExt = sext;
			odlg.FilterIndex = 1;
			odlg.Filter = sfilter;
			if (Directory.Exists(intDir)) 
			{
				odlg.InitialDirectory = intDir;
			}
			odlg.Title = sTitle;
			odlg.Multiselect = true;
			odlg.ShowDialog();
			
			return odlg.FileNames;
		}

		public bool FindFile(string s)
		{
			return File.Exists(s);
		}
		/// <summary>
		/// Creates an empty temp file and registers it in cglobal.TmpColl, placing it in the
		/// configured TempPath when that differs from the system temp folder and exists.
		/// </summary>
		public string GenerateTempFile()
		{
			string newTemp = this.GetTempPath();
			string systemTemp = System.IO.Path.GetTempPath();

            // Both paths are normalized to end in a separator so a trailing slash alone does not
            // make them differ.
            if (!(newTemp.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())))
                newTemp = newTemp + System.IO.Path.DirectorySeparatorChar;

            if (!(systemTemp.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())))
                systemTemp = systemTemp + System.IO.Path.DirectorySeparatorChar;

            string s = "";
            if (newTemp != systemTemp)
            {
                if (Directory.Exists(newTemp) == false)
                {
                    // Configured folder is missing, so Path.GetTempFileName creates a file in the
                    // system temp folder instead.
                    s = System.IO.Path.GetTempFileName();
                    newTemp = "";
                }
                else
                {
                    if (newTemp.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) == false)
                        newTemp = newTemp + System.IO.Path.DirectorySeparatorChar;

                    // Name is a random file name, then "marc", then a 32-hex-digit GUID in N
                    // format, then .tmp, placed under the configured folder.
                    s = newTemp + System.IO.Path.GetRandomFileName() + "marc" + Guid.NewGuid().ToString("N") + ".tmp";

                }

            }
            else
            {
                s = System.IO.Path.GetTempFileName();
            }


            // GetTempFileName already creates its file, so this creates only the custom-folder
            // name; Close releases the handle File.Create opened.
            if (!(File.Exists(s)))
				File.Create(s).Close();

            cglobal.TmpColl.Add(s);
			return s;
		}
        /// <summary>
        /// Resolves to UserDataPath() plus the language folder plus sfile.
        /// </summary>
        public string LangPath(string sfile)
        {
            return UserDataPath() + "language" + gslash + sfile;
        }

		public string XMLPath()
		{
            return this.UserDataPath() + "configs" + gslash + "config.xml";
		}

        /// <summary>
        /// On Windows starts from the ApplicationData folder; the subfolder is appended only inside
        /// the branch that adds a missing trailing separator.
        /// </summary>
        public string UserDataPath()
        {
            string sXML = "";
            if (cglobal.IsWindows)
            {
                sXML = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                if (!(sXML.EndsWith(Path.DirectorySeparatorChar.ToString())))
                    sXML = sXML + Path.DirectorySeparatorChar + "marcedit" + Path.DirectorySeparatorChar;

                // When that folder does not exist, and always off Windows, falls back to the
                // shadow folder under AppPath().
                if (!(Directory.Exists(sXML)))
                    sXML = AppPath() + "shadow" + Path.DirectorySeparatorChar;
            }
            else
                sXML = AppPath() + "shadow" + Path.DirectorySeparatorChar;

            return sXML;
        }
        
        /// <summary>
        /// Application.StartupPath with a trailing separator guaranteed, so callers can append file
        /// names.
        /// </summary>
        public string AppPath()
        {
            //Get a string that contains the application path
            string sTemp = Application.StartupPath;
            if (!(sTemp.EndsWith(mglobal.gslash)))
                sTemp = sTemp + mglobal.gslash;

            return sTemp;
        }
        /// <summary>
        /// Empty input is false; Char.IsNumber also accepts Unicode number characters beyond 0-9,
        /// while sign or decimal point fail, so "-1" and "1.5" return false.
        /// </summary>
        public bool IsNumeric(string s)
		{
			if(s.Length == 0) return false;
			for(int i = 0; i < s.Length; i++)
			{
				if(Char.IsNumber(s[i]) == false)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Reads up to 1024 characters as Windows-1252 and returns true only if the first five are
		/// digits, the record-length prefix of a MARC leader; in a shorter file unread slots stay
		/// '\0' and fail the test.
		/// </summary>
		public bool IsMARC(string sSource)
		{
			char[] buffer = new char[1024];
			
			System.IO.FileStream fs = new System.IO.FileStream(sSource, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.IO.StreamReader sr = new System.IO.StreamReader(fs, System.Text.Encoding.GetEncoding(1252));
            
            sr.Read(buffer, 0, 1024);
			sr.Close();
			fs.Close();
			for(int x = 0; x < 5; x++)
			{
				if(Char.IsNumber(buffer[x]) == false) return false;
			}
            return true;
            
		}
		/// <summary>
		/// Samples up to 4096 characters as Windows-1252 and returns true when the sample contains
		/// an =LDR, =000 or =ldr tag line.
		/// </summary>
		public bool IsMnemonicFile(string sSource)
		{
			char[] buffer = new char[4096];
			System.IO.FileStream fs = new System.IO.FileStream(sSource, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.IO.StreamReader sr = new System.IO.StreamReader(fs, System.Text.Encoding.GetEncoding(1252));
			sr.Read(buffer, 0, 4096);
			sr.Close();
			fs.Close();
			string szBuffer = new string(buffer);
			
            if (szBuffer.IndexOf("=LDR") > -1 || szBuffer.IndexOf("=000") > -1 || szBuffer.IndexOf("=ldr") > -1) return true;
			
            if (szBuffer.Trim().Length > 0)
				return false;
			
            return true;	
		}
		/// <summary>
		/// Works on text, not a file: true if it contains the marc: prefix or either of the two
		/// MARCXML schema or namespace URIs; all checks are case-sensitive.
		/// </summary>
		public bool IsMARCXML(string s)
		{
			if(s.IndexOf("marc:") > -1) return true;
			if(s.IndexOf("http://www.loc.gov/standards/marcxml/schema/MARC21slim.xsd") > -1) return true;
			if(s.IndexOf("http://www.loc.gov/MARC21/slim") > -1) return true;
			return false;
		}
		/// <summary>
		/// Same five-digit leader test as IsMARC, applied to a string; callers must pass at least
		/// five characters or the indexer throws.
		/// </summary>
		public bool IsMARCStream(string sSource)
		{
			for(int x = 0; x < 5; x++)
			{
				if(Char.IsNumber(sSource[x]) == false) return false;
			}
			return true;
     	}
        
		/// <summary>
		/// String counterpart of IsMnemonicFile; here an empty or whitespace-only string returns
		/// true.
		/// </summary>
		public bool IsMnemonicStream(string sSource)
		{
			string szBuffer = sSource;
			if((szBuffer.IndexOf("=LDR") > -1)|| (szBuffer.IndexOf("=000")>-1)|| (szBuffer.IndexOf("=ldr")> -1) )
				return true;
       
			if(szBuffer.Trim().Length > 0)
				return false;

			return true;
		}
        public void SetFont(Form objForm)
        {   
            this.SetFont(objForm, null);   
        }

        /// <summary>
        /// Reads the font_name setting and changes only the face on the menu, keeping its size,
        /// style and unit; a null menu leaves nothing changed.
        /// </summary>
        public void SetFontContext(ContextMenuStrip objMenu)
        {
            string sFontName = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "font_name", "Arial Unicode MS", ref sFontName);
            Font f = new System.Drawing.Font("Arial", 10);
            if (objMenu != null)
            {
                double fSize = objMenu.Font.Size;
                FontStyle fStyle = objMenu.Font.Style;
                GraphicsUnit funit = objMenu.Font.Unit;

                f = new Font(sFontName, (float)fSize, fStyle, funit);
                objMenu.Font = f;
            }

        }
		/// <summary>
		/// Applies the configured face to each top-level control, keeping each control's size,
		/// style and unit.
		/// </summary>
		public void SetFont(Form objForm, MenuStrip objMenu)
		{
            try
            {
                string sFontName = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "font_name", "Arial Unicode MS", ref sFontName);
                Font f = new System.Drawing.Font("Arial", 10);

                for (int i = 0; i < objForm.Controls.Count; i++)
                {
                    // Matching is by exact lowercased type name, so only plain Panel and GroupBox
                    // have their direct children restyled, not the container itself; any other
                    // control, subclasses included, only gets its own font set.
                    if (objForm.Controls[i].GetType().ToString().ToLower() == "system.windows.forms.panel")
                    {
                        Panel pnl = (Panel)objForm.Controls[i];
                        for (int t = 0; t < pnl.Controls.Count; t++)
                        {
                            f = new System.Drawing.Font(sFontName, pnl.Controls[t].Font.Size, pnl.Controls[t].Font.Style, pnl.Controls[t].Font.Unit);
                            pnl.Controls[t].Font = f;
                        }
                    }
                    else
                        if (objForm.Controls[i].GetType().ToString().ToLower() == "system.windows.forms.groupbox")
                        {
                            GroupBox grp = (GroupBox)objForm.Controls[i];
                            for (int t = 0; t < grp.Controls.Count; t++)
                            {
                                f = new System.Drawing.Font(sFontName, grp.Controls[t].Font.Size, grp.Controls[t].Font.Style, grp.Controls[t].Font.Unit);
                                grp.Controls[t].Font = f;
                            }
                        }
                        else
                        {
                            f = new System.Drawing.Font(sFontName, objForm.Controls[i].Font.Size, objForm.Controls[i].Font.Style, objForm.Controls[i].Font.Unit);
                            objForm.Controls[i].Font = f;
                        }
                }

                // The menu strip, if given, gets the same face with its own size, style and unit.
                if (objMenu != null)
                {
                    double fSize = objMenu.Font.Size;
                    FontStyle fStyle = objMenu.Font.Style;
                    GraphicsUnit funit = objMenu.Font.Unit;
                    f = new Font(sFontName, (float)fSize, fStyle, funit);
                    objMenu.Font = f;
                }
            }
            catch
            {

            }
		}

		/// <summary>
		/// Opens the bundled .chm at topic sfile, owned by cglobal.gfrmMain, when it sits beside
		/// the executable; otherwise opens a web page through the shell.
		/// </summary>
		public void OpenHelp(string sfile)
		{
            System.Diagnostics.Process proc = new Process();
            if (!File.Exists(cglobal.mglobal.AppPath() + "MarcEdit.chm"))
            {
                proc.StartInfo.FileName = "http://wiki.example/confluence/pages/listpages-dirview.action?key=ME";
                proc.StartInfo.UseShellExecute = true;
                proc.Start();
            }
            else
            {
                Help.ShowHelp(cglobal.gfrmMain, cglobal.mglobal.AppPath() + "MarcEdit.chm", sfile);
            }
		}

		public void LoadEmbeddedImage(PictureBox objBox, string simage)
		{
			// simage must be the full manifest resource name; an unknown name returns a null
			// stream and the next line throws.
			Stream myStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(simage);
            StreamReader my = new StreamReader(myStream);
			// Image.FromStream needs its stream open for the image's lifetime, so the stream is
			// not closed here.
			Image myimg = System.Drawing.Image.FromStream(myStream);
			objBox.Image = myimg;
		}
		/// <summary>
		/// Reads the named manifest resource as text; StreamReader decodes it as UTF-8 unless a
		/// byte-order mark says otherwise.
		/// </summary>
		public string LoadEmbeddedFile(string sFile)
		{
			Stream myStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(sFile);
			StreamReader sr = new StreamReader(myStream);
			string s = sr.ReadToEnd();
			return s;
		}
		/// <summary>
		/// Reads the TempPath setting, defaulting to the system temp folder, and ensures a trailing
		/// separator.
		/// </summary>
		public string GetTempPath()
		{
			string sReturn = "";

            cglobal.cxmlini.GetSettings(XMLPath(), "settings", "TempPath", System.IO.Path.GetTempPath(), ref sReturn);
            
			if(sReturn.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) == false)
				sReturn = sReturn + System.IO.Path.DirectorySeparatorChar;
            
			return sReturn;
		}

        public void SizeLabels(Control ctr)
        {
            string s = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "font_size", "9", ref s);
            s = s.Trim();
            //by default, MarcEdit's fonts are set at 9 point the reason for this line is to cause
            //the function to exit to increase speed if the default value is set in the config file
            if (s == "9") return;

            float x;
            try
            {
                // A value that does not parse falls back to 9 points, which is still applied.
                x = (float)Convert.ToDouble(s);
            }
            catch
            {
                x = 9;
            }

            // new Font(family, size) sets Regular style, so bold or italic is lost; each child
            // gets the parent's new font and recurses, so the whole subtree is resized.
            ctr.Font = new Font(ctr.Font.FontFamily, x);
            foreach (Control ctl in ctr.Controls)
            {
                ctl.Font = ctr.Font;
                if (ctl.Controls.Count > 0) SizeLabels(ctl);
            }
        }

        public void SizeLabels(Form fm)
        {
            try
            {
                string s = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "font_size", "9", ref s);
                s = s.Trim();
                //by default, MarcEdit's fonts are set at 9 point the reason for this line is to cause
                //the function to exit to increase speed if the default value is set in the config file
                if (s == "9") return;

                // AutoScaleMode is switched to Font while sizes change and set to Dpi once layout
                // resumes.
                fm.AutoScaleMode = AutoScaleMode.Font;

                float x;
                try
                {
                    x = (float)Convert.ToDouble(s);
                }
                catch
                {
                    x = 9;
                    // Unlike the Control overload, an unparsable size leaves the form untouched.
                    return;
                }
                fm.Font = new Font(fm.Font.FontFamily, x);

                fm.SuspendLayout();

                foreach (Control ctl in fm.Controls)
                {
                    if (ctl.GetType() == typeof(MenuStrip))
                    {
                        SizeF stFont = fm.CreateGraphics().MeasureString("File", fm.Font);
                        // Menu height is the measured height of "File" plus 25% plus 3 pixels: a
                        // 15-pixel measure gives 18.75, truncated to 18, plus 3 is 21.
                        float FontHeight = stFont.Height + (float)(stFont.Height * .25);
                        ctl.Height = (int)FontHeight + 3;
                    }

                    ctl.Font = fm.Font;
                    if (ctl.Controls.Count > 0) SizeLabels(ctl);
                }
            }
            catch { }

            // Exceptions above are swallowed, and execution still reaches ResumeLayout(true),
            // which lays out the suspended changes.
            fm.ResumeLayout(true);
            fm.AutoScaleMode = AutoScaleMode.Dpi;
        }

        /// <summary>
        /// Recursively collects leaf controls; a control with children is descended into but never
        /// added itself, and ctrlType matches exact types only, with null matching every leaf.
        /// </summary>
        public static Control[] GetChildControls(Control ctrl, Type ctrlType)
        {
            ArrayList arrLst = new ArrayList();
            foreach (Control ctrlLoop in ctrl.Controls)
            {
                    if (ctrlLoop.Controls.Count > 0)
                        arrLst.AddRange(GetChildControls(ctrlLoop, ctrlType));
                    else if (ctrlType == null || ctrlLoop.GetType() == ctrlType)
                        arrLst.Add(ctrlLoop);
            }
            return (Control[])arrLst.ToArray(typeof(Control));
        }

		/// <summary>
		/// On Windows the path is started directly; elsewhere cglobal.MonoPath is launched with the
		/// path as one quoted argument, so spaces in it do not split it.
		/// </summary>
		public void ExecuteExternalProgram(string spath)
		{
            if (cglobal.IsWindows)
            {
                Process p = new Process();
                p.StartInfo.FileName = spath;
                p.Start();
            }
            else
            {
                Process p = new Process();
                p.StartInfo.Arguments = "\"" + spath + "\"";
                p.StartInfo.FileName = cglobal.MonoPath;
                p.Start();

            }
		}

		public bool CopyFolder(string sourcePath, string targetPath) 
        { 
            return this.CopyFolder(sourcePath, targetPath, false); 
        }

		/// <summary>
		/// Copies only the top-level files of sourcePath, not subfolders, creating targetPath when
		/// missing.
		/// </summary>
		public bool CopyFolder(string sourcePath, string targetPath, bool overwrite)
		{
			try
			{
				string targetPathName = "";
				string targetFileName = "";

				if( Directory.Exists(targetPath) ==false )
				{
					Directory.CreateDirectory(targetPath);
				}
			
				// A missing source still returns true with nothing copied; any exception, such as
				// an existing file when overwrite is false, returns false with earlier copies left
				// in place.
				if( Directory.Exists(sourcePath))
				{
					string[] fileList=Directory.GetFiles(sourcePath);
					foreach(string file in fileList)
					{
						targetFileName=Path.GetFileName(file);
						targetPathName=Path.Combine(targetPath,targetFileName);
						File.Copy(file,targetPathName,overwrite);
					}
				}
				return true;
			}
			catch { return false; }
		}

        /// <summary>
        /// Decodes only these ten percent escapes and only with upper-case hex, so %2f stays as it
        /// is.
        /// </summary>
        public string UnEscapeString(string s)
        {
            #region UnEscape HREF Data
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
            #endregion
            return s;
        }

        /// <summary>
        /// Rijndael.Create defaults to CBC mode with PKCS7 padding, so output is rounded up to a
        /// 16-byte multiple: 20 input bytes give 32; Key must be 16, 24 or 32 bytes and IV 16.
        /// </summary>
        public byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            MemoryStream outputStream = new MemoryStream();

            Rijndael RM = Rijndael.Create();
            RM.Key = Key;
            RM.IV = IV;

            CryptoStream sm = new CryptoStream(outputStream, RM.CreateEncryptor(), CryptoStreamMode.Write);
            sm.Write(clearData, 0, clearData.Length);
            // Closing the CryptoStream writes the final padded block, so it must happen before
            // ToArray.
            sm.Close();

            return outputStream.ToArray();

        }
        /// <summary>
        /// Encodes the text as UTF-16, derives a 32-byte key and then a 16-byte IV from one
        /// PasswordDeriveBytes, and returns Base64; Decrypt must call GetBytes in the same order
        /// and with the same salt.
        /// </summary>
        public string Encrypt(string clearText, string Password)
        {
            byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
            PasswordDeriveBytes pk = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });

            return Convert.ToBase64String(Encrypt(clearBytes, pk.GetBytes(32), pk.GetBytes(16)));


        }
        public byte[] Encrypt(byte[] clearData, string Password)
        {
            PasswordDeriveBytes pk = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });

            return Encrypt(clearData, pk.GetBytes(32), pk.GetBytes(16));
        }


        /// <summary>
        /// Mirrors the byte Encrypt: Close flushes the last block and removes padding, and a wrong
        /// key or IV can throw CryptographicException there.
        /// </summary>
        public byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();

            Rijndael RM = Rijndael.Create();
            RM.Key = Key;
            RM.IV = IV;

            CryptoStream outputStream = new CryptoStream(ms, RM.CreateDecryptor(), CryptoStreamMode.Write);

            outputStream.Write(cipherData, 0, cipherData.Length);

            outputStream.Close();

            return ms.ToArray();
        }

        /// <summary>
        /// Throws FormatException on invalid Base64; the decrypted bytes are read as UTF-16 to
        /// match the string Encrypt.
        /// </summary>
        public string Decrypt(string cipherText, string Password)
        {
            byte[] cipherData = System.Convert.FromBase64String(cipherText);
            PasswordDeriveBytes pk = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });

            byte[] n = Decrypt(cipherData, pk.GetBytes(32), pk.GetBytes(16));
            return System.Text.Encoding.Unicode.GetString(n);

        }

        /// <summary>
        /// Derives the key and IV exactly as the byte Encrypt with a password does, so data from
        /// that method round-trips through this one.
        /// </summary>
        public byte[] Decrypt(byte[] cipherData, string Password)
        {
            PasswordDeriveBytes pk = new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
            return Decrypt(cipherData, pk.GetBytes(32), pk.GetBytes(16));
        }
    }
}
