/*
 * Adds FAST subject headings to a file of MARC records. The Process click reads mnemonic text,
 * first converting a binary MARC input to a temp mnemonic file, and splits it into
 * blank-line-separated records. Each record is looked up through the Classify service by its
 * identifiers. The FAST ids that lookup leaves are fetched as MARC21 XML authority records and
 * turned into 650/651 lines, which AddFASTSubjects merges into the record in tag order before
 * writing it out. A second thread shows a status window that reads the shared processed counter
 * until the click handler interrupts it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using FormatHandler;




namespace MarcEdit
{
	public class frm_FASTHeadings : Form
	{
		public frm_FASTHeadings()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Thread running Working. Working's loop tests this same thread's IsAlive, so it does not
		/// end by itself; the click handler calls Interrupt to close the status window.
		/// </summary>
		private Thread pThread;
		/// <summary>
		/// Neither counter is reset when a run starts, so a second Process click on the same form
		/// continues from the earlier totals.
		/// </summary>
		private int processed;
		/// <summary>
		/// Counts records whose lookup returned a non-empty FAST result; while it stays zero, the
		/// end of the click handler skips the MARC compile, the interrupt and the closing message.
		/// </summary>
		private int inserted;
		/// <summary>
		/// Set only after both file dialogs have closed; from then on Working makes the status
		/// window TopMost.
		/// </summary>
		private bool pbringtofront;
		// The service's address: setting "oclc_api.classify_url" of the program's configuration, as in frmClassify.
		private string CONST_URL = (System.Configuration.ConfigurationManager.AppSettings["oclc_api.classify_url"] ?? "http://classify.oclc.org").TrimEnd('/') +
			"/classify2/Classify?{type}={number}&summary={summary}";

		private void frm_FASTHeadings_Load(object sender, EventArgs e)
		{
			cglobal.mglobal.SaveRecentPrograms(new string[2] { Name, Text });
			cglobal.mglobal.SizeLabels(this);
		}

		private void lnkClassify_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			mglobal.OpenURL("http://www.oclc.org/research/activities/fast.html");
		}

		private void cmd_Close_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Runs on its own thread (this.pThread) and shows a status window until the click handler
		/// interrupts that thread.
		/// </summary>
		private void Working()
		{
			// Runs on pThread. The loop ends only when Interrupt makes Sleep throw
			// ThreadInterruptedException, and the catch closes the window.
			var statusForm = new frmStatus();
			statusForm.lbCaption.Text = "Processing Records...Please wait.";
			statusForm.ShowInTaskbar = true;
			statusForm.Show();
			try
			{
				do
				{
					if (pbringtofront)
					{ statusForm.TopMost = true; }

					statusForm.lbCaption.Text = "Records Processed: " + processed;
					Application.DoEvents();
					Thread.Sleep(500);
				}
				while (this.pThread.IsAlive);
			}
			catch (ThreadInterruptedException)
			{ statusForm.Close(); }
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// The classify client, its key and proxy are set up once and reused for every record
			// in the file.
			var objClassify = new oclc_api.oclc_api_classify();
			mglobal.oclc_profile oclc_profile = cglobal.mglobal.LoadOCLCCurrentProfile("");

			objClassify.wskey = oclc_profile.metadata_key;
			// ctype is the enum's default value and is passed unchanged to every DoSearch call.
			var ctype = default(oclc_api.oclc_api_classify.Class_Type);
			objClassify.SetProxy = cglobal.PublicProxy;

			// These stay empty here; GetClassification takes them by value, so each record's
			// lookup starts from empty identifier lists.
			string oclc = "";
			string isbn = "";
			string issn = "";
			string lccn = "";
			string upc = "";
			string s776w = "";

			// useZ is never turned off here, so the $z identifiers are always searched once every
			// main identifier has failed.
			bool useZ = true;

			// Started before the dialogs, so each cancel path below has to interrupt it.
			pThread = new Thread(Working);
			pThread.Start();

			string saveFile = "";
			string openFile = "";
			bool IsMARCOut = false;

			string tmpPath = "";

			// The last-used folder from the settings seeds the open dialog; the save dialog then
			// starts in the input file's folder.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref tmpPath);
			openFile = cglobal.mglobal.OpenFile(tmpPath, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrk", "Open File for processing");

			if (openFile == "")
			{
				pThread.Interrupt();
				cglobal.mglobal.RaiseMessage("File to process left blank.  Cancelled.");
				return;
			}

			tmpPath = Path.GetDirectoryName(openFile);
			saveFile = cglobal.mglobal.SaveFile(tmpPath, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrk", "Save File");
			if (saveFile == "")
			{
				pThread.Interrupt();
				cglobal.mglobal.RaiseMessage("Save file cannot be left blank.  Cancelled.");
				return;
			}

			else if (saveFile.EndsWith("mrc"))
			{ IsMARCOut = true; }
            
			// When IsMARC reports binary MARC and ReadMarc returns more than zero, the records are
			// read from this temp mnemonic file instead of the chosen one.
			string tmp = cglobal.mglobal.GenerateTempFile();

			int ecode = 0;
			if (cglobal.mglobal.IsMARC(openFile) && cglobal.mglobal.CreateMARCEngine().ReadMarc(ref openFile, ref tmp, ref ecode) > 0)
			{ openFile = tmp; }

			pbringtofront = true;

			string line = "";
			string currentRecord = "";


			// Both streams use code page 1252, one character per byte; AddFASTSubjects relies on
			// this to carry UTF-8 bytes into the output.
			StreamReader sr = new StreamReader(openFile, Encoding.GetEncoding(1252));
			StreamWriter sw = new StreamWriter(saveFile, false, Encoding.GetEncoding(1252));

			while (sr.Peek() > -1)
			{
				line = sr.ReadLine();
				// The file's last line has no blank line after it, so it is appended here before
				// the flush below. Without this, a file ending in "=245 ..." with no trailing
				// blank line would lose that field.
				if (sr.Peek() == -1 && line.Trim().Length > 0)
				{ currentRecord += line + '\n'; }
				// A record ends at a blank line or at end of file. Consecutive blank lines flush
				// an empty currentRecord, which the length check skips.
				if (line.Trim().Length == 0 || sr.Peek() == -1)
				{
					if (currentRecord.Trim().Length > 0)
					{
						// currentRecord always ends with '\n', so the split yields a trailing
						// empty element; AddFASTSubjects uses that blank to place headings whose
						// tags sort after every field.
						var lines = currentRecord.Split("\n".ToCharArray());

						bool ismarc8 = false;
						// Without MARC21 mode, ismarc8 stays false and headings are added without
						// MARC-8 conversion.
						if (cglobal.IsMARC21Format)
						{ ismarc8 = GetRecordEncoding(lines); }

						bool bFAST = false;
						bool bFastAlways = false;

						// With ck_always_fast checked, headings are always added; with the
						// conditional button, GetClassification adds them per tag only when the
						// record lacks that tag. If neither is checked, bFAST stays false.
						if (ck_always_fast.Checked || ck_conditional_fast.Checked)
						{
							bFAST = true;
							if (ck_always_fast.Checked)
							{ bFastAlways = true; }
							else
							{ bFastAlways = false; }
						}

						string fast_subjects;
						GetClassification(lines, oclc, isbn, issn, lccn, upc, s776w, objClassify, ctype, useZ, bFAST, bFastAlways,out fast_subjects);
						// A lookup error ends the whole run: both streams close, records already
						// written stay in the save file, and the rest of the input is not copied.
						if (objClassify.LastError != "")
						{
							sr.Close();
							sw.Close();
							pThread.Interrupt();
							cglobal.mglobal.RaiseError("The following Error occurred: \n" + objClassify.LastError + "\nStopping...");
							return;
						}

						currentRecord = "";
						// Each record is written whether or not headings came back; only a
						// non-empty result counts as inserted.
						if (fast_subjects != "")
						{
							if (fast_subjects.Trim().Length > 0)
							{ lines = AddFASTSubjects(lines, fast_subjects, ismarc8); }
							// The join ends with a line break from the trailing empty element and
							// WriteLine adds another, so one blank line separates records in the
							// output.
							currentRecord = string.Join(Environment.NewLine, lines);
							sw.WriteLine(currentRecord);
							currentRecord = "";
							inserted++;
						}
						else
						{
							currentRecord = string.Join(Environment.NewLine, lines);
							sw.WriteLine(currentRecord);
							currentRecord = "";
						}

						processed++;
					}
				}
				else if (line.Trim().Length > 0)
				{ currentRecord += line + '\n'; }
			}
			sr.Close();
			sw.Close();

			// The MARC compile, the thread interrupt and the final message all sit inside this
			// check.
			if (inserted > 0 && saveFile.Length > 0)
			{
				if (IsMARCOut)
				{
					// If ReadMnemonic returns more than zero, the compiled temp file replaces the
					// save file; an exception from the delete or move is reported and ends the
					// run.
					mengine60.mengine60 m = cglobal.mglobal.CreateMARCEngine();
					ecode = 0;
					tmp = cglobal.mglobal.GenerateTempFile();
					if (m.ReadMnemonic(ref saveFile, ref tmp, ref ecode) > 0)
					{
						try
						{
							File.Delete(saveFile);
							File.Move(tmp, saveFile);
						}
						catch
						{
							pThread.Interrupt();
							cglobal.mglobal.RaiseError("Unable to recompile data back to MARC.  Examine the source files to determine if there are problems.");
							return;
						}
					}
				}
				pThread.Interrupt();
				Application.DoEvents();
				cglobal.mglobal.RaiseMessage("Call numbers found and inserted: " + inserted);
				Close();
			}
		}

		/// <summary>
		/// A method designed to determine if the current record should be evaluated for character set status.  In some cases, data files
		/// do not differentiate between MARC-8 and UTF8.  MarcEdit generally works in its MARC-8 form; however there are times when we 
		/// should go ahead and encode data into UTF-8.
		/// 
		/// This method determines document representation by querying leader / 000 position 09.
		/// </summary>
		/// <param name="rec">Record being evaluated</param>
		private bool GetRecordEncoding(string[] rec)
		{
			// Only the first line starting with "=ldr" or "=000", in any case, is checked.
			// Substring(6) drops the six-character prefix such as "=LDR  ", so index 9 of the rest
			// is leader position 09: "a" returns false, any other character true. Example: "=LDR
			// 00714cam a2200205 a 4500" leaves "00714cam a22..." with 'a' at index 9, so false. A
			// line too short throws, and like a record with no leader it returns false.
			try
			{
				foreach (var s in rec)
				{
					if (s.ToLower().StartsWith("=ldr") || s.ToLower().StartsWith("=000"))
					{
						if (s.Substring(6).Substring(9, 1) == "a")
						{ return false; }
						else
						{ return true; }
					}
				}
			}
			catch { }
			return false;
		}

		/// <summary>
		/// A method designed to insert the FAST subject headings, while placing them in a shelf-ready order
		/// </summary>
		/// <param name="lines">MARC Record</param>
		/// <param name="fast_subjects">FAST Entries from FAST AddIn</param>
		private string[] AddFASTSubjects(string[] lines, string fast_subjects, bool IsMarc8)
		{

			// If the record is flagged as MARC-8, the headings are converted to MARC-8
			// first.  The data is then carried as UTF-8 bytes in the 1252 text stream.

			if (IsMarc8)
				fast_subjects = fast_subjects.Convert2MARC8();
			// Each UTF-8 byte becomes one 1252 character here; for example, "é" is two UTF-8 bytes
			// and becomes two characters.
			byte[] b = Encoding.UTF8.GetBytes(fast_subjects);
			fast_subjects = Encoding.GetEncoding(1252).GetString(b);

			if (IsMarc8)
				fast_subjects = fast_subjects.Replace("{09}", "\t");

			string[] temprec = null;
			// Entries are tab-separated heading lines, each ending in a tab; TrimEnd drops the
			// last tab so the split has no empty tail entry. In the MARC-8 case, the "{09}"
			// replacement above restores the tabs this split needs.
			string[] subfields = fast_subjects.TrimEnd("\t".ToCharArray()).Split("\t".ToCharArray());

			var alfs = new ArrayList();
			alfs.AddRange(subfields);

			var finalrec = new ArrayList();
			string ldr = "";
			// Only an upper-case "=LDR" or "=000" first line is held aside, so it stays first and
			// takes no part in the tag comparison below.
			if (lines[0].StartsWith("=LDR") || lines[0].StartsWith("=000"))
			{
				ldr = lines[0];
				temprec = new string[lines.Length - 1];
				Array.Copy(lines, 1, temprec, 0, lines.Length - 1);
			}
			else
			{
				temprec = new string[lines.Length];
				lines.CopyTo(temprec, 0);
			}

			foreach (string l in temprec)
			{
				// A blank line, normally the record's trailing empty element, flushes every
				// heading still pending and keeps the blank. Headings whose tags are above every
				// field therefore land at the end.
				if (l.Trim().Length > 0)
				{
					// Lines without a numeric tag pass straight through. Pending headings go just
					// before the first field whose tag is greater than the first pending tag; a
					// field with an equal tag stays ahead of them. Example: fields 001, 245, 650,
					// 700 and headings 650, 651. At field 650 nothing moves; at 700, both headings
					// are emitted, the list empties, tmpint becomes 9999, and 700 follows.
					if (cglobal.mglobal.IsNumeric(l.Substring(1, 3)) && alfs.Count > 0)
					{
						if (Convert.ToInt32(l.Substring(1, 3)) > Convert.ToInt32(alfs[0].ToString().Substring(1, 3)))
						{
							int tmpint = Convert.ToInt32(alfs[0].ToString().Substring(1, 3));
							int lint = Convert.ToInt32(l.Substring(1, 3));
							// When the list empties, tmpint becomes 9999, so the loop ends without
							// reading a removed entry.
							while (alfs.Count > 0 && tmpint < lint)
							{
								finalrec.Add(alfs[0].ToString());
								alfs.RemoveAt(0);
								if (alfs.Count > 0)
								{ tmpint = Convert.ToInt32(alfs[0].ToString().Substring(1, 3)); }
								else
								{ tmpint = 9999; }
							}
							finalrec.Add(l);
						}
						else
						{ finalrec.Add(l); }
					}
					else
					{ finalrec.Add(l); }
				}
				else
				{ finalrec.AddRange(alfs); alfs.Clear(); finalrec.Add(""); }
			}


			// The leader goes back to index 0 after the merge.
			if (ldr.Length > 0)
			{ finalrec.Insert(0, ldr); }

			var newrec = new string[finalrec.Count];
			finalrec.CopyTo(newrec);
			return newrec;
		}


		/// <summary>
		/// Function designed to return a content error and set a reference to an array of FAST headings extracted from 
		/// a MARC record
		/// </summary>
		/// <param name="lines">MARC record</param>
		/// <param name="oclc">OCLC Number</param>
		/// <param name="isbn">ISBN</param>
		/// <param name="issn">ISSN</param>
		/// <param name="lccn">LCCN</param>
		/// <param name="upc">UPC</param>
		/// <param name="s776w">Record identfier extracted from the 776 $w</param>
		/// <param name="objClassify">Instance of the classify API</param>
		/// <param name="ctype">Classify Type</param>
		/// <param name="useZ">Use related work record identifiers</param>
		/// <param name="bFAST">Return FAST Headings</param>
		/// <param name="fast_subjects">Return referenced FAST headings</param>
		private string GetClassification(string[] lines, string oclc, string isbn, string issn, string lccn, string upc, string s776w, oclc_api.oclc_api_classify objClassify, oclc_api.oclc_api_classify.Class_Type ctype, bool useZ, bool bFAST, bool bFastAlways, out string fast_subjects)
		{
			// Returns the first non-empty classification found. It sets fast_subjects to
			// tab-terminated 650/651 mnemonic lines built from the FAST ids left in fastHeadings,
			// or to "" when none are left.
			string classification = "";
			string title = "";
			string isbnZ = "";
			string oclcZ = "";
			string issnZ = "";
			string lccnZ = "";
			string otherNo = "";

			bool bFASTXML = true;

			bool bHas650 = false;
			bool bHas651 = false;

			fast_subjects = "";
			if (bFAST == true)
			{
				// CONST_URL is a field and receives the result, so once "{summary}" is replaced,
				// later calls change nothing; the value chosen for the first record stays for the
				// form's lifetime.
				CONST_URL = CONST_URL.Replace("{summary}", "false");
				bFASTXML = false;
			}
			else
			{
				CONST_URL = CONST_URL.Replace("{summary}", "true");
				bFASTXML = true;
			}

			// Extract Identifier Data from Record

			foreach (string s in lines)
			{
				// From 001, the text after the six-character prefix loses "ocm", "ocn",
				// backslashes and "on". A 035 must start with the exact 17-character prefix of
				// tag, two blank indicators, "$a" and "(OCoLC)", and Substring(17) keeps what
				// follows.
				if (s.StartsWith("=001"))
				{ oclc = oclc + s.Substring(6).Replace("ocm", "").Replace("ocn", "").Replace(@"\", "").Replace("on", "") + ";"; }
				else if (s.StartsWith("=035  \\\\$a(OCoLC)"))
				{ oclc = oclc + s.Substring(17) + ";"; }
				else if (s.StartsWith("=020"))
				{
					// 020, 022 and 010 feed $a into the main lists and $z into the Z lists. Each
					// value ends in ";", so empty ones leave ";;" gaps that the searches skip.
					isbn = isbn + GetNumber(s, "a") + ";";
					isbnZ = isbnZ + GetNumber(s, "z") + ";";
				}
				else if (s.StartsWith("=022"))
				{
					issn = issn + GetNumber(s, "a") + ";";
					issnZ = issnZ + GetNumber(s, "z") + ";";
				}
				else if (s.StartsWith("=010"))
				{
					lccn += GetNumber(s, "a") + ";";
					lccnZ += GetNumber(s, "z") + ";";
				}
				else if (s.StartsWith("=024")) { upc += GetNumber(s, "a") + ";"; }
				else if (s.StartsWith("=100")) { title = GetString(s, "a"); }
				else if (s.StartsWith("=110")) { title = GetString(s, "a"); }
				else if (s.StartsWith("=130")) { title = GetString(s, "a"); }
				else if (title == "" && s.StartsWith("=245")) { title = GetString(s, "a"); }
				else if (title == "" && s.StartsWith("=240")) { title = GetString(s, "a"); }
				else if (title == "" && s.StartsWith("=243")) { title = GetString(s, "a"); }
				else if (s.StartsWith("=650")) { bHas650 = true; }
				else if (s.StartsWith("=651")) { bHas651 = true; }
				else if (s.StartsWith("=776"))
				{
					// 776 is split on "$", so each piece starts with its subfield code, and the
					// source text picks the list. "(OCoLC)" lower-cases to "(ocolc)", which does
					// not contain "oclc", hence the second test. Example: "w(OCoLC)123" matches
					// "ocolc", and GetNumber strips the parenthesis, adding "123" to oclc. $w and
					// $x feed the main lists, $z the Z lists, and unmatched sources go to otherNo.
					string[] generate = s.Split("$".ToCharArray());
					foreach (string g in generate)
					{
						if (g.StartsWith("w"))
						{
							if (g.ToLower().IndexOf("oclc") > -1)
							{ oclc = oclc + GetNumber(g, "w") + ";"; }
							else if (g.ToLower().IndexOf("ocolc") > -1)
							{ oclc = oclc + GetNumber(g, "w") + ";"; }
							else if (g.ToLower().IndexOf("dlc") > -1)
							{ lccn = lccn + GetNumber(g, "w") + ";"; }
							else if (g.ToLower().IndexOf("isbn") > -1)
							{ isbn = isbn + GetNumber(g, "w") + ";"; }
							else if (g.ToLower().IndexOf("issn") > -1)
							{ issn = issn + GetNumber(g, "w") + ";"; }
							else
							{ otherNo = otherNo + GetNumber(g, "w") + ";"; }

						}
						else if (g.StartsWith("x"))
						{
							if (g.ToLower().IndexOf("oclc") > -1)
							{ oclc = oclc + GetNumber(g, "x") + ";"; }
							else if (g.ToLower().IndexOf("ocolc") > -1)
							{ oclc = oclc + GetNumber(g, "x") + ";"; }
							else if (g.ToLower().IndexOf("dlc") > -1)
							{ lccn = lccn + GetNumber(g, "x") + ";"; }
							else if (g.ToLower().IndexOf("isbn") > -1)
							{ isbn = isbn + GetNumber(g, "x") + ";"; }
							else if (g.ToLower().IndexOf("issn") > -1)
							{ issn = issn + GetNumber(g, "x") + ";"; }
							else
							{ otherNo = otherNo + GetNumber(g, "x") + ";"; }
						}
						else if (g.StartsWith("z"))
						{
							if (g.ToLower().IndexOf("oclc") > -1)
							{ oclcZ = oclcZ + GetNumber(g, "z") + ";"; }
							else if (g.ToLower().IndexOf("ocolc") > -1)
							{ oclcZ = oclcZ + GetNumber(g, "z") + ";"; }
							else if (g.ToLower().IndexOf("dlc") > -1)
							{ lccnZ = lccnZ + GetNumber(g, "z") + ";"; }
							else if (g.ToLower().IndexOf("isbn") > -1)
							{ isbnZ = isbnZ + GetNumber(g, "z") + ";"; }
							else if (g.ToLower().IndexOf("issn") > -1)
							{ issnZ = issnZ + GetNumber(g, "z") + ";"; }
							else
							{ otherNo = otherNo + GetNumber(g, "z") + ";"; }
						}
					}
				}
			}

			// Trim Identifiers

			oclc = oclc.Trim("; ".ToCharArray());
			// Trim removes only leading and trailing ";" and spaces, so inner gaps like "12;;34"
			// remain and the search loops skip them.
			upc = upc.Trim("; ".ToCharArray());
			lccn = lccn.Trim("; ".ToCharArray());
			isbn = isbn.Trim("; ".ToCharArray());
			issn = issn.Trim("; ".ToCharArray());

			isbnZ = isbnZ.Trim("; ".ToCharArray());
			issnZ = issnZ.Trim("; ".ToCharArray());
			lccnZ = lccnZ.Trim("; ".ToCharArray());
			oclcZ = oclcZ.Trim("; ".ToCharArray());

			// oclc, isbn and issn are searched again as standard numbers later on.
			otherNo = otherNo + oclc + ";" + isbn + ";" + issn;
			otherNo = otherNo.Trim("; ".ToCharArray());

			// Passed by ref to every DoSearch call; whatever those calls leave here decides which
			// FAST records are fetched below.
			string[] fastHeadings = null;

			// With apologies
			// Now the fun begins.  MarcEdit will try to use the strongest identifier.  So...
			// it first will look at the OCLC numbers, before moving on to the other identifiers

			if (oclc != "")
			{
				// Order: oclc, upc, lccn, isbn, issn, otherNo, then the Z lists when useZ. Each
				// list is tried value by value, and each later list runs only while classification
				// is still "". upc and otherNo go as "stdnbr". {type} and {number} are replaced on
				// a copy, so CONST_URL keeps them for the next call. Example: an ISBN-only record
				// searches isbn, then retries the same ISBN in otherNo as stdnbr.
				foreach (string s in oclc.Split(";".ToCharArray()))
				{
					if (s.Trim().Length > 0)
					{
						classification = objClassify.DoSearch(CONST_URL.Replace("{type}", "oclc").Replace("{number}", s), ctype, bFASTXML,ref fastHeadings);
						if (classification.Trim().Length > 0)
						{ break; }
					}
				}
			}

			// Next, it looks at upc
			if (classification == "" && upc != "")
			{
				foreach (string s in upc.Split(";".ToCharArray()))
				{
					if (s.Trim().Length > 0)
					{
						classification = objClassify.DoSearch(CONST_URL.Replace("{type}", "stdnbr").Replace("{number}", s), ctype, bFASTXML,ref fastHeadings);
						if (classification.Trim().Length > 0)
						{ break; }
					}
				}
			}

			// Next, it looks at LCCN
			if (classification == "" && lccn != "")
			{
				foreach (string s in lccn.Split(";".ToCharArray()))
				{
					if (s.Trim().Length > 0)
					{
						classification = objClassify.DoSearch(CONST_URL.Replace("{type}", "lccn").Replace("{number}", s), ctype, bFASTXML,ref fastHeadings);
						if (classification.Trim().Length > 0)
						{ break; }
					}
				}
			}

			// Next, it looks at ISBN
			if (classification == "" && isbn != "")
			{
				foreach (string s in isbn.Split(";".ToCharArray()))
				{
					if (s.Trim().Length > 0)
					{
						classification = objClassify.DoSearch(CONST_URL.Replace("{type}", "isbn").Replace("{number}", s), ctype, bFASTXML,ref fastHeadings);
						if (classification.Trim().Length > 0)
						{ break; }
					}
				}
			}

			// Next, it looks at ISSN
			if (classification == "" && issn != "")
			{
				foreach (string s in issn.Split(";".ToCharArray()))
				{
					if (s.Trim().Length > 0)
					{
						classification = objClassify.DoSearch(CONST_URL.Replace("{type}", "issn").Replace("{number}", s), ctype, bFASTXML,ref fastHeadings);
						if (classification.Trim().Length > 0)
						{ break; }
					}
				}
			}

			//-->Start with richer sources of information -- before working with 'other' no's

			if (classification == "" && otherNo != "")
			{
				foreach (string s in otherNo.Split(";".ToCharArray()))
				{
					if (s.Trim().Length > 0)
					{
						classification = objClassify.DoSearch(CONST_URL.Replace("{type}", "stdnbr").Replace("{number}", s), ctype, bFASTXML,ref fastHeadings);
						if (classification.Trim().Length > 0)
						{ break; }
					}
				}
			}


			if (useZ)
			{
				//-->Then work on 'less rich' sources -- Hopefully, we've already searched the insane portion of this record
				//-->Search the OCLC numbers from the 776 $z first.

				if (classification == "" && oclcZ != "")
				{
					foreach (string s in oclcZ.Split(";".ToCharArray()))
					{
						if (s.Trim().Length > 0)
						{
							classification = objClassify.DoSearch(CONST_URL.Replace("{type}", "oclc").Replace("{number}", s), ctype, bFASTXML,ref fastHeadings);
							if (classification.Trim().Length > 0)
							{ break; }
						}
					}
				}


				//-->Then work on the '776 $z'.LCCN
				if (classification == "" && lccnZ != "")
				{
					foreach (string s in lccnZ.Split(";".ToCharArray()))
					{
						if (s.Trim().Length > 0)
						{
							classification = objClassify.DoSearch(CONST_URL.Replace("{type}", "lccn").Replace("{number}", s), ctype, bFASTXML,ref fastHeadings);
							if (classification.Trim().Length > 0)
							{ break; }
						}
					}
				}

				//-->Then work on the '776 $z'.ISBN
				if (classification == "" && isbnZ != "")
				{
					foreach (string s in isbnZ.Split(";".ToCharArray()))
					{
						if (s.Trim().Length > 0)
						{
							classification = objClassify.DoSearch(CONST_URL.Replace("{type}", "isbn").Replace("{number}", s), ctype, bFASTXML,ref fastHeadings);
							if (classification.Trim().Length > 0)
							{ break; }
						}
					}
				}

				//-->Then work on the '776 $z'.ISSN
				if (classification == "" && issnZ != "")
				{
					foreach (string s in issnZ.Split(";".ToCharArray()))
					{
						if (s.Trim().Length > 0)
						{
							classification = objClassify.DoSearch(CONST_URL.Replace("{type}", "issn").Replace("{number}", s), ctype, bFASTXML,ref fastHeadings);
							if (classification.Trim().Length > 0)
							{ break; }
						}
					}
				}
			}

			// let's build our fast XML

			if (fastHeadings == null)
			{
				fast_subjects = "";
			}
			else
			{
				string fastSubjects = "";

				// Basically the idea is to get the xml data, find the appropriate fields, then generate the appropriate data.
				// The records' address: setting "oclc_api.fast_url" of the program's configuration.
				string harvestURI_Template = (System.Configuration.ConfigurationManager.AppSettings["oclc_api.fast_url"] ?? "http://id.worldcat.org").TrimEnd('/') + "/fast/{id}/marc21.xml";
				oclc_api.oclc_api_fast objFast = new oclc_api.oclc_api_fast();
				objFast.SetProxy = cglobal.PublicProxy;

				foreach (var s in fastHeadings)
				{
					string xmlData = objFast.GetFastRecord(harvestURI_Template.Replace("{id}", s));
					XmlDocument doc = new XmlDocument();
					// With XmlResolver null, LoadXml resolves no external DTDs or entities. An
					// exception from the fetch or from LoadXml is not caught here and leaves
					// GetClassification.
					doc.XmlResolver = null;
					doc.LoadXml(xmlData);
					XmlNamespaceManager nsManager = new XmlNamespaceManager(doc.NameTable);
					nsManager.AddNamespace("mx", "http://www.loc.gov/MARC21/slim");

					// MarcEdit will only include 650s if the bFastAlways variable is true
					// OR if the 650 variable is false.  This is based on the user's selection
					// on how FAST headings should be added to a record.

					if (bFastAlways == true || (!bFastAlways && !bHas650))
					{
						// The authority 150's subfields become one 650 line. Each subfield is
						// written as "$", its code attribute and its text, followed by "$0(OCoLC)"
						// plus the id, "$2fast" and a tab. The indicators are "\7": a blank first
						// indicator and 7 second. A subfield without a code attribute throws, and
						// the catch drops only this 650.
						XmlNodeList snodes = doc.SelectNodes("/mx:record/mx:datafield[@tag='150']/mx:subfield", nsManager);
						try
						{
							string subfields = "";
							if (snodes != null && snodes.Count > 0)
							{
								foreach (XmlNode n in snodes)
								{
									subfields = subfields + "$" + n.Attributes["code"].InnerText + n.InnerText;
								}
								fastSubjects = fastSubjects + "=650  \\7" + subfields + "$0(OCoLC)" + s.ToString() + "$2fast\t";
							}
						}
						catch { }
					}

					// MarcEdit will only include 651s if the bFastAlways variable is true
					// OR if the 651 variable is false.  This is based on the user's selection
					// on how FAST headings should be added to a record.

					if (bFastAlways == true || (!bFastAlways && !bHas651))
					{
						// The same steps turn the authority 151 into a 651 line.
						XmlNodeList gnodes = doc.SelectNodes("/mx:record/mx:datafield[@tag='151']/mx:subfield", nsManager);
						try
						{
							string subfields = "";
							if (gnodes != null && gnodes.Count > 0)
							{
								foreach (XmlNode n in gnodes)
								{
									subfields = subfields + "$" + n.Attributes["code"].InnerText + n.InnerText;
								}
								fastSubjects = fastSubjects + "=651  \\7" + subfields + "$0(OCoLC)" + s.ToString() + "$2fast\t";
							}
						}
						catch { }
					}
				}

				fast_subjects = fastSubjects;
			}
			return classification;
		}

		/// <summary>
		/// Returns the first "$"-separated piece starting with sub, minus its code character and
		/// its "(...)" span (greedy, first "(" to last ")"), with edge punctuation trimmed; "" when
		/// no piece matches. Example: "=020  \\$a0123456789 (pbk.)" with "a" gives "0123456789
		/// (pbk.)", then "0123456789 ", then "0123456789".
		/// </summary>
		private string GetNumber(string n, string sub)
		{
			string[] numbers = n.Split("$".ToCharArray());
			string temp = "";
			foreach (string s in numbers)
			{
				if (s.StartsWith(sub))
				{
					temp = s.Substring(1);
					temp = Regex.Replace(temp, @"\(.*\)", "");
					temp = temp.Trim(".:_;,\t\n\r ".ToCharArray());
					break;
				}
			}
			return temp;
		}

		/// <summary>
		/// Works like GetNumber but only trims whitespace, keeping parentheses and punctuation.
		/// </summary>
		private string GetString(string n, string sub)
		{
			string[] arrString = n.Split("$".ToCharArray());
			string temp = "";
			foreach (string s in arrString)
			{
				if (s.StartsWith(sub))
				{
					temp = s.Substring(1);
					temp = temp.Trim();
					break;
				}
			}
			return temp;
		}

		private IContainer components;
		private LinkLabel lnkClassify;
		private Label label1;
		private RadioButton ck_conditional_fast;
		private RadioButton ck_always_fast;
		private Label label8;
		private Button button1;
		private Button cmd_Close;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{ components.Dispose(); }
			base.Dispose(disposing);
		}

		/// <summary>
		/// ck_always_fast starts checked. Both radio buttons sit directly on the form, so they form
		/// one group and checking one clears the other.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frm_FASTHeadings));
			lnkClassify = new LinkLabel();
			label1 = new Label();
			ck_conditional_fast = new RadioButton();
			ck_always_fast = new RadioButton();
			label8 = new Label();
			button1 = new Button();
			cmd_Close = new Button();
			SuspendLayout();
			// 
			// lnkClassify
			// 
			lnkClassify.AutoSize = true;
			lnkClassify.Location = new Point(10, 149);
			lnkClassify.Name = "lnkClassify";
			lnkClassify.Size = new Size(186, 17);
			lnkClassify.TabIndex = 1;
			lnkClassify.TabStop = true;
			lnkClassify.Text = "About OCLC's FAST Service";
			lnkClassify.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkClassify_LinkClicked);
			// 
			// label1
			// 
			label1.Location = new Point(10, 8);
			label1.Name = "label1";
			label1.Size = new Size(390, 128);
			label1.TabIndex = 2;
			label1.Text = resources.GetString("label1.Text");
			// 
			// ck_conditional_fast
			// 
			ck_conditional_fast.CheckAlign = ContentAlignment.TopLeft;
			ck_conditional_fast.Location = new Point(29, 222);
			ck_conditional_fast.Margin = new Padding(2, 2, 2, 2);
			ck_conditional_fast.Name = "ck_conditional_fast";
			ck_conditional_fast.Size = new Size(358, 56);
			ck_conditional_fast.TabIndex = 3;
			ck_conditional_fast.Text = "Add FAST Headings When No Subject Headings Are Present";
			ck_conditional_fast.TextAlign = ContentAlignment.TopLeft;
			ck_conditional_fast.UseVisualStyleBackColor = true;
			// 
			// ck_always_fast
			// 
			ck_always_fast.AutoSize = true;
			ck_always_fast.Checked = true;
			ck_always_fast.Location = new Point(29, 198);
			ck_always_fast.Margin = new Padding(2, 2, 2, 2);
			ck_always_fast.Name = "ck_always_fast";
			ck_always_fast.Size = new Size(193, 21);
			ck_always_fast.TabIndex = 2;
			ck_always_fast.TabStop = true;
			ck_always_fast.Text = "Always Add Fast Headings";
			ck_always_fast.UseVisualStyleBackColor = true;
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Font = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point);
			label8.Location = new Point(10, 179);
			label8.Name = "label8";
			label8.Size = new Size(122, 16);
			label8.TabIndex = 32;
			label8.Text = "Subject Headings:";
			// 
			// button1
			// 
			button1.Location = new Point(91, 300);
			button1.Margin = new Padding(2, 2, 2, 2);
			button1.Name = "button1";
			button1.Size = new Size(102, 32);
			button1.TabIndex = 4;
			button1.Text = "&Process";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new EventHandler(button1_Click);
			// 
			// cmd_Close
			// 
			cmd_Close.Location = new Point(229, 300);
			cmd_Close.Margin = new Padding(2, 2, 2, 2);
			cmd_Close.Name = "cmd_Close";
			cmd_Close.Size = new Size(102, 32);
			cmd_Close.TabIndex = 5;
			cmd_Close.Text = "&Close";
			cmd_Close.UseVisualStyleBackColor = true;
			cmd_Close.Click += new EventHandler(cmd_Close_Click);
			// 
			// frm_FASTHeadings
			// 
			AutoScaleDimensions = new SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			BackColor = Color.White;
			ClientSize = new Size(425, 362);
			Controls.Add(cmd_Close);
			Controls.Add(button1);
			Controls.Add(ck_conditional_fast);
			Controls.Add(ck_always_fast);
			Controls.Add(label8);
			Controls.Add(lnkClassify);
			Controls.Add(label1);
			Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Margin = new Padding(2, 2, 2, 2);
			MaximizeBox = false;
			Name = "frm_FASTHeadings";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Generate FAST Headings";
			Load += new EventHandler(frm_FASTHeadings_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
