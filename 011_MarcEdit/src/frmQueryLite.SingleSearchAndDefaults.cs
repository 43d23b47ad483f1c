/*
 * Builds and runs single catalog searches for the form and loads the database settings those
 * searches use. SRUSingleSearch turns one or two keyword and attribute pairs into an encoded query
 * string, hands it to a new sru object and fills SlstResults and _record. SingleSearchStream
 * builds a prefix query for a Zoom.Net connection, reads up to the record limit, converts each
 * record's bytes by the chosen encoding into _record and returns the MARC text joined together.
 * The LoadDefault overloads read service entries from the batch config into the shared _DB and
 * DB_Array. Both searches stop with a message while _DB.Name or _DB.Host is empty, so a database
 * has to be loaded first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using MarcEdit.Properties;

namespace MarcEdit
{
	public partial class frmQueryLite : Form
	{
		// SRU Variables

		private void SRUSingleSearch(int start, string defined_keywords = null, bool b_batch = false)
		{
			// Holds the caller's keywords; it is read only when defined_keywords has no tab, to
			// fill keywords1.
			string keywords = defined_keywords;

			string keywords1 = "";
			string keywords2 = "";

			if (_DB.Name == "" || _DB.Host == "")
			{
				cglobal.mglobal.RaiseError("No database is currently selected.");
				return;
			}

			// Position 7 of the attribute list is refused with this message, so that entry never
			// reaches the query builder.
			if (lstAttributes.SelectedIndex == 7)
			{
				cglobal.mglobal.RaiseError("------------------ is not a valid search attribute.");
				return;
			}

			lbResults.Text = "";

			string strlimitrecords = txtlimitrecords.Text;
			string search_string = "";

			int limit_records = 0;

			_record = null;


			// Text that does not parse lands in the catch and leaves limit_records at 0, which
			// sends it to the config fallback below.
			if (txtlimitrecords.Text.Length > 0)
			{
				try
				{
					limit_records = Convert.ToInt32(txtlimitrecords.Text);
				}
				catch
				{
					limit_records = 0;
				}
			}

			// With no usable limit, the batch config "limit" value (default "10") replaces both
			// the number and strlimitrecords, so the Get Next label shows the config value.
			if (limit_records == 0)
			{
				cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "limit", "10", ref strlimitrecords);
				limit_records = Convert.ToInt32(strlimitrecords);
			}


			string sz = "Get Next {limit}";
			// For example, a limit of 10 makes the link read "Get Next 10".
			lnkGetNext.Text = sz.Replace("{limit}", strlimitrecords);

			frmStatus objStatus = new frmStatus();


			if (lstAttributes.SelectedIndex < 0)
			{
				return;
			}

			// Outer double quotes are trimmed before QuoteString runs, while keywords1 and
			// keywords2 keep the untrimmed box text for the Raw (Adv.) path.
			string sKeyword = txtKeyword.Text.Trim("\"".ToCharArray());
			string sKeyword2 = txtKeyword2.Text.Trim("\"".ToCharArray());

			keywords1 = txtKeyword.Text;
			keywords2 = txtKeyword2.Text;

			if (sKeyword.Trim().Length > 0)
			{
				// Since the parser is no good.... I need to perform some heavy cleanup here...
				// bad characters include : " \ ! ,
				sKeyword = QuoteString(sKeyword);
			}

			if (sKeyword2.Trim().Length > 0)
			{
				sKeyword2 = QuoteString(sKeyword2);
			}

			// Caller-supplied keywords override the text boxes. "smith\tjones" sets keyword 1 from
			// "smith" and keyword 2 from "jones", and a blank half keeps that box's value. Text
			// without a tab replaces only keyword 1.
			if (string.IsNullOrEmpty(defined_keywords) == false)
			{
				if (defined_keywords.IndexOf("\t") > -1)
				{
					string[] split_keywords = defined_keywords.Split("\t".ToCharArray());

					if (split_keywords[0].Trim().Length > 0)
					{
						sKeyword = QuoteString(split_keywords[0]);
						keywords1 = split_keywords[0];
					}
					if (split_keywords[1].Trim().Length > 0)
					{
						sKeyword2 = QuoteString(split_keywords[1]);
						keywords2 = split_keywords[1];
					}
				}
				else
				{
					sKeyword = QuoteString(defined_keywords);
					keywords1 = keywords;
				}
			}

			// The first clause is built only when keyword 1 is non-blank. Each branch below
			// assigns search_string rather than appending to it.
			if (sKeyword.Trim().Length > 0)
			{
				// Raw mode sends the user's untrimmed text as is, with no field prefix and no
				// quoting.
				if (lstAttributes.Items[lstAttributes.SelectedIndex].ToString() == "Raw (Adv.)")
				{
					// the raw command...  Will use most of the settings from the get_go
					// keywords requires you to only the have keywords to search on, or the
					// full search phrase
					if (string.IsNullOrEmpty(keywords1) == false)
					{
						// There aren't any field qualifiers added... and it could be complex...
						search_string = keywords1;
					}
				}
				else
				{
					//Check to see if this a bath profile
					if (_DB.Search_Structure == "bath")
					{
						// %3D is the URL-encoded "=". Record Number and Keyword both map to
						// bath.any. Any other label is lowercased into the index name, so "Title"
						// gives "bath.title%3D" plus the keyword.
						if (lstAttributes.Items[lstAttributes.SelectedIndex].ToString() == "Record Number" ||
							lstAttributes.Items[lstAttributes.SelectedIndex].ToString() == "Keyword")
							search_string = "bath.any%3D" + sKeyword;
						else
							search_string = "bath." + lstAttributes.Items[lstAttributes.SelectedIndex].ToString().ToLower() + "%3D" + sKeyword;
					}
					else if (_DB.Search_Structure == "srw")
					{
						// Labels that are not listed, such as ISBN, fall back to the srw.ti title
						// index.
						switch (lstAttributes.Items[lstAttributes.SelectedIndex].ToString().ToLower())
						{
							case "title":
								search_string = "srw.ti%3D" + sKeyword;
								break;
							case "author":
								search_string = "srw.au%3D" + sKeyword;
								break;
							case "subject":
								search_string = "srw.su%3D" + sKeyword;
								break;
							case "record number":
								search_string = "srw.no%3D" + sKeyword;
								break;
							case "keyword":
								search_string = "srw.kw%3D" + sKeyword;
								break;
							default:
								search_string = "srw.ti%3D" + sKeyword;
								break;
						}
					}
					else
					{
						// A semicolon list of "label=index" pairs maps labels to index names. With
						// "title=dc.title;author=dc.creator" and Title chosen, the query becomes
						// "dc.title%3D" plus the keyword. The label is lowercased but the entries
						// are not, so entries must start in lower case to match. A later match
						// overwrites an earlier one, and with no match the string stays empty.
						if (_DB.Search_Structure.IndexOf(";") > -1)
						{
							//Split apart the Search Structure to get a sense of what I should
							string[] search_structure_array = _DB.Search_Structure.Split(";".ToCharArray());

							//Loop through the search structure and narrow to the 
							//element I will include...
							foreach (string s in search_structure_array)
							{
								if (s.StartsWith(lstAttributes.Items[lstAttributes.SelectedIndex].ToString().ToLower()))
									search_string = s.Split("=".ToCharArray())[1] + "%3D" + sKeyword;
							}
						}
						else
						{
							// Without a list, Dublin Core names are used, matching LoadDefault's
							// "dublin core" default for search_syntax. Author maps to creator,
							// Record Number to identifier, and anything else to title.
							switch (lstAttributes.Items[lstAttributes.SelectedIndex].ToString().ToLower())
							{
								case "title":
									search_string = "title%3D" + sKeyword;
									break;
								case "author":
									search_string = "creator%3D" + sKeyword;
									break;
								case "subject":
									search_string = "subject%3D" + sKeyword;
									break;
								case "record number":
									search_string = "identifier%3D" + sKeyword;
									break;
								default:
									search_string = "title%3D" + sKeyword;
									break;
							}
						}
					}
				}
			}

			// The second clause is always appended. A connective is added only when keyword 1 is
			// present, so a lone keyword 2 forms the whole query.
			if (sKeyword2.Trim().Length > 0)
			{
				if (sKeyword.Trim().Length > 0)
				{
					// No selection (-1) is treated as "and". An index above 2 adds no connective
					// at all.
					int conditional = cmbConditional.SelectedIndex;
					if (conditional == -1)
						conditional = 0;

					switch (conditional)
					{
						case 0:
							search_string += " and ";
							break;
						case 1:
							search_string += " or ";
							break;
						case 2:
							search_string += " not ";
							break;
					}
				}
				// Nothing after the connective is added unless a second attribute is selected.
				if (lstAttributes2.SelectedIndex > -1)
				{
					if (lstAttributes2.Items[lstAttributes2.SelectedIndex].ToString() == "Raw (Adv.)")
					{
						if (string.IsNullOrEmpty(keywords2) == false)
						{
							search_string += keywords2;
						}
					}
					else
					{
						//Check to see if this a bath profile
						if (_DB.Search_Structure == "bath")
						{
							if (lstAttributes2.Items[lstAttributes2.SelectedIndex].ToString() == "Record Number" ||
								lstAttributes2.Items[lstAttributes2.SelectedIndex].ToString() == "Keyword")
								search_string += "bath.any%3D" + sKeyword2;
							else
								search_string += "bath." + lstAttributes2.Items[lstAttributes2.SelectedIndex].ToString().ToLower() + "%3D" + sKeyword2;
						}
						else if (_DB.Search_Structure == "srw")
						{
							switch (lstAttributes2.Items[lstAttributes2.SelectedIndex].ToString().ToLower())
							{
								case "title":
									search_string += "srw.ti%3D" + sKeyword2;
									break;
								case "author":
									search_string += "srw.au%3D" + sKeyword2;
									break;
								case "subject":
									search_string += "srw.su%3D" + sKeyword2;
									break;
								case "record number":
									search_string += "srw.no%3D" + sKeyword2;
									break;
								case "keyword":
									search_string += "srw.kw%3D" + sKeyword2;
									break;
								default:
									search_string += "srw.ti%3D" + sKeyword2;
									break;
							}
						}
						else
						{
							if (_DB.Search_Structure.IndexOf(";") > -1)
							{
									//Split apart the Search Structure to get a sense of what I should
									string[] search_structure_array = _DB.Search_Structure.Split(";".ToCharArray());

									//Loop through the search structure and narrow to the 
									//element I will include...
									foreach (string s in search_structure_array)
									{
										// Unlike the first clause, every matching entry here
										// appends, so two matching entries add two clauses.
										if (s.StartsWith(lstAttributes2.Items[lstAttributes2.SelectedIndex].ToString().ToLower()))
										{
											search_string += s.Split("=".ToCharArray())[1] + "%3D" + sKeyword2;
										}
									}
							}
							else
							{
								switch (lstAttributes2.Items[lstAttributes2.SelectedIndex].ToString().ToLower())
								{
									case "title":
										search_string += "title%3D" + sKeyword2;
										break;
									case "author":
										search_string += "creator%3D" + sKeyword2;
										break;
									case "subject":
										search_string += "subject%3D" + sKeyword2;
										break;
									case "record number":
										search_string += "identifier%3D" + sKeyword2;
										break;
									default:
										search_string += "title%3D" + sKeyword2;
										break;
								}
							}
						}
					}
				}
			}

			// A fresh sru object is made for each search, so no results carry over from an earlier
			// query.
			objSRU = new sru.sru();
			objSRU.RecordSet.Clear();

			objStatus.TopLevel = true;
			objStatus.lbCaption.Text = "Querying database -- Please wait";
			objStatus.Show();

			// Lets the status window paint before the blocking query call.
			Application.DoEvents();

			objSRU.baseURL = _DB.Host;
			// Here _DB.Structure is passed as the SRU version. SingleSearchStream instead splits
			// the same field on "|".
			objSRU.Version = _DB.Structure;
			objSRU.addedHTMLParams = _DB.AddParams;


			string proxyValue = "";
			string autodetect = "";
			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "proxy", "", ref proxyValue);
			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "auto_detect", "0", ref autodetect);

			// PAC lookup runs only on Windows with auto_detect set to "1". Otherwise the
			// configured proxy, which may be empty, is used as is.
			if (cglobal.IsWindows && autodetect == "1")
				proxyValue = mglobal.GetProxyForUrlUsingPac( "http://" + _DB.Host, proxyValue);

			objSRU.Set_Proxy = proxyValue;

			bool ok = this.objSRU.sruQuery(search_string, start, limit_records, _DB.Syntax);

			cmd_Debug_Search.Visible = true;

			objStatus.Close();
			if (ok)
			{
				_record = new System.Collections.Generic.List<string>();

				// Get Next shows while the server's total exceeds limit plus _jumpto. For example,
				// a total of 50 with limit 10 and _jumpto 0 shows it. The check runs before
				// _jumpto moves on below.
				if (Convert.ToInt32(objSRU.RetrievedRecords) > (limit_records + _jumpto))
					lnkGetNext.Visible = true;
				else
					lnkGetNext.Visible = false;

				// _jumpto moves to the next page start only when bUpdateJump is set. Start 0 with
				// limit 10 gives 10.
				if (this.bUpdateJump)
					_jumpto = start + Convert.ToInt32(limit_records);

				// Rows are appended after any rows already in SlstResults and numbered by the
				// running row count, while _record is rebuilt for each call, so _record index i
				// lines up with RecordSet, not with the row number.
				for (int i = 0; i < objSRU.RecordSet.Count; i++)
				{
					SlstResults.Items.Add(SlstResults.Items.Count.ToString());

					// When the title comes back as "undefined" (compared case-insensitively) and a
					// main entry list exists, the main entry is shown instead.
					if (((string)objSRU.title[i]).ToLower() == "undefined" && objSRU.MainEntry != null)
					{
						SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add((string)objSRU.MainEntry[i]);
					}
					else
						SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add((string)objSRU.title[i]);

					// For Alma, a record containing "(EXLCZ)" is tagged CZ and coloured red, and
					// every other record is tagged IZ. Other systems show the database name.
					if (this.isAlma)
					{
						if (((string)objSRU.RecordSet[i]).IndexOf("(EXLCZ)") > -1)
						{
							SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("CZ");
							SlstResults.Items[SlstResults.Items.Count - 1].BackColor = System.Drawing.Color.Red;
						}
						else
							SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add("IZ");
					}
					else
						SlstResults.Items[SlstResults.Items.Count - 1].SubItems.Add(_DB.Name);


					_record.Add((string)objSRU.RecordSet[i]);
				}

				lbResults.Text = objSRU.RecordSet.Count + " records of " + objSRU.RetrievedRecords + " have been downloaded.";
				lbResults.Visible = true;
			}
			else
			{
				MessageBox.Show("Query Error");
			}
			objStatus.Close();

		}

		/// <summary>
		/// Replaces characters in the first line that starts with "=LDR" or "=000". The 6-character
		/// prefix is kept, and position counts from the first character after it.
		/// </summary>
		private string FixLDR(int position, string smarc, string sreplace)
		{
			//Find the leader.
			string[] sarr = smarc.Split("\n".ToCharArray());
			for (int x = 0; x < sarr.Length; x++)
			{
				if (sarr[x].StartsWith("=LDR") || sarr[x].StartsWith("=000"))
				{
					// With position 9 and sreplace "a", the line keeps characters 0–14, inserts
					// "a", then resumes at index 16. A single-character sreplace therefore swaps
					// exactly one leader character.
					sarr[x] = sarr[x].Substring(0, "=LDR  ".Length) + sarr[x].Substring("=LDR  ".Length, position) + sreplace + sarr[x].Substring(position + "=LDR  ".Length + 1);
					break;
				}
			}

			// The line is split only on "\n", so any "\r" stays at the end of its line and
			// survives the rejoin.
			return String.Join("\n", sarr);
		}

		private string SingleSearchStream(string search, int limit, out bool bError)
		{
			bError = false;

			string _rstring = "";

			// The local start is 0, so _jumpto is reset below and reading begins at the first
			// result.
			int start = 0;

			//Create the query
			string enc_type = cmd_encoding.Text;
			// Empty and "utf8" fall through to 65001, the UTF-8 code page, and "marc8" becomes
			// "0". A numeric label is passed on as a code page number.
			if (enc_type != "" && enc_type.ToLower() != "marc8" && enc_type.ToLower() != "utf8")
			{

				// A label such as "866 (Cyrillic)" that fails the numeric test is cut before the
				// character ahead of "(", giving "866". Later Convert.ToInt32 calls need that
				// numeric form.
				if (cglobal.mglobal.IsNumeric(enc_type, "") == false)
				{
					//My best estimate is that this is a query string...
					if (enc_type.ToLower().Contains("unspecified"))
					{
						ExceptionUI.ShowMessageBox(System.Windows.Forms.MessageBoxIcon.Information, Properties.Resources.Search_Unspecified_Users);
						bError = true;
						return "";
					}
					// A label that has no "(" is kept whole.
					if (enc_type.IndexOf("(") > 0)
						enc_type = enc_type.Substring(0, enc_type.IndexOf("(") - 1).Trim();
				}
			}
			else if (enc_type.ToLower() == "marc8")
			{
				enc_type = "0";
			}
			else
			{
				enc_type = "65001";
			}

			if (_DB.Name == "" || _DB.Host == "")
			{
				MessageBox.Show("No database is currently selected.", "MarcEdit");
				bError = true;
				return "";
			}

			if (lstAttributes.SelectedIndex == 7)
			{
				MessageBox.Show("------------------ is not a valid search attribute.", "MarcEdit");
				bError = true;
				return "";
			}

			lbResults.Text = "";

			string strlimitrecords = txtlimitrecords.Text;
			// A non-numeric limit falls back to "5" here, not to the config value the SRU search
			// uses.
			if (cglobal.mglobal.IsNumeric(strlimitrecords, "") == false)
			{
				strlimitrecords = "5";
			}
			uint limit_records = Convert.ToUInt32(strlimitrecords);
			string sz = "Get Next {limit}";
			lnkGetNext.Text = sz.Replace("{limit}", strlimitrecords);

			if (start == 0)
				_jumpto = 0;

			if (lstAttributes.SelectedIndex < 0)
			{
				bError = true;
				return "";
			}


			try
			{
				Zoom.Net.YazSharp.IConnection objConnection = null;

				// Port is converted to an integer, so a non-numeric port throws, and the final
				// catch turns that into bError with no message.
				objConnection = new Zoom.Net.YazSharp.Connection(_DB.Host, Convert.ToInt32(_DB.Port));

				if (!String.IsNullOrEmpty(_DB.Username))
				{
					objConnection.Username = _DB.Username;
				}

				if (!String.IsNullOrEmpty(_DB.Password))
				{
					objConnection.Password = _DB.Password;
				}

				objConnection.DatabaseName = _DB.Database;

				string autodetect = "";
				string proxy_host = "";
				string title_field = "245";

				cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "proxy", "", ref proxy_host);
				cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "auto_detect", "0", ref autodetect);
				cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "title", "245", ref title_field);

				if (autodetect == "1")
				{
					// GetProxy returns the host's own URI when no proxy applies, so the proxy
					// option is set only when a different URI comes back. A Host without a
					// scheme is read as an http address.
					Uri target_uri = new Uri(_DB.Host.Contains("://") ? _DB.Host : "http://" + _DB.Host);
					Uri proxy_uri = WebRequest.DefaultWebProxy.GetProxy(target_uri);
					if (proxy_uri != null && proxy_uri != target_uri)
					{
						proxy_host = proxy_uri.AbsoluteUri;
						objConnection.Options["proxy"] = proxy_host;
					}
				}
				else if (proxy_host.Length > 0)
				{
					objConnection.Options["proxy"] = proxy_host;
				}

				// Requests UTF-8 from the server while the Unicode box is checked. The search
				// retry below blanks this option.
				if (ckUnicode.Checked)
					objConnection.Options["charset"] = "UTF-8";

				// USMARC, UKMARC and XML go through the Syntax property. OPAC and SUTRS are set by
				// name, UNIMARC by its OID string, and any other value is passed lowercased.
				if (_DB.Syntax.ToLower() == "usmarc")
				{
					objConnection.Syntax = Zoom.Net.RecordSyntax.USMARC;
				}
				else if (_DB.Syntax.ToLower() == "ukmarc")
				{
					objConnection.Syntax = Zoom.Net.RecordSyntax.UKMARC;
				}
				else if (_DB.Syntax.ToLower() == "xml")
				{
					objConnection.Syntax = Zoom.Net.RecordSyntax.XML;
				}
				else if (_DB.Syntax.ToLower() == "opac")
				{
					objConnection.Options["preferredRecordSyntax"] = "OPAC";
				}
				else if (_DB.Syntax.ToLower() == "sutrs")
				{
					objConnection.Options["preferredRecordSyntax"] = "SUTRS";
				}
				else if (_DB.Syntax.ToLower() == "unimarc")
				{
					objConnection.Options["preferredRecordSyntax"] = "1.2.840.10003.5.1";
				}
				else
				{
					objConnection.Options["preferredRecordSyntax"] = _DB.Syntax.ToLower();
				}

				System.Text.StringBuilder search_string = new System.Text.StringBuilder();

				// The query is the use attribute, a {relation1} placeholder and the quoted term. A
				// title search for war starts as "@attr 1=4 {relation1} "war"".
				search_string.Append(GetAttribute1(lstAttributes.Items[lstAttributes.SelectedIndex].ToString()) + " ");

				string sString = search;
				// The UTF-8 bytes of the term are read as code page 1252, so each non-ASCII
				// character becomes several characters: "é" (C3 A9) becomes "Ã©".
				byte[] doubleConvert = Encoding.UTF8.GetBytes(sString);
				sString = System.Text.Encoding.GetEncoding(1252).GetString(doubleConvert);
				if (lstAttributes.Items[lstAttributes.SelectedIndex].ToString().ToLower() == "raw (adv.)")
					search_string.Append(sString);
				else
					search_string.Append("{relation1} \"" + sString + "\"");

				// here is where we calculate the new stuff...

				if (_DB.Structure.Length > 0)
				{
					// Structure is a "|" list picked by list position, not by label. Title uses
					// part 1, Author part 0, Subject part 2, and positions 3 and 4 share part 3.
					// With "a|b|c|d", a title search gets " @attr 4=b". A Structure with too few
					// parts throws into the silent final catch.
					string[] ssAttributes = _DB.Structure.Split("|".ToCharArray());
					switch (lstAttributes.SelectedIndex)
					{
						case 0:
							//Title
							if (ssAttributes[1].Length > 0)
								search_string.Replace("{relation1}", " @attr 4=" + ssAttributes[1]);
							break;
						case 1:
							//Author.
							if (ssAttributes[0].Length > 0)
								search_string.Replace("{relation1}", " @attr 4=" + ssAttributes[0]);
							break;
						case 2:
							//Subject
							if (ssAttributes[2].Length > 0)
								search_string.Replace("{relation1}", " @attr 4=" + ssAttributes[2]);
							break;
						case 3:
							//ISBN
						case 4:
							//ISSN
							if (ssAttributes[3].Length > 0)
								search_string.Replace("{relation1}", " @attr 4=" + ssAttributes[3]);
							break;
					}
				}

				// Clear any remaining relation1 elements
				search_string.Replace("{relation1}", "");

				Zoom.Net.IPrefixQuery objQuery =
					new Zoom.Net.YazSharp.PrefixQuery(search_string.ToString());

				Zoom.Net.IResultSet objResult = null;

				// A failed search is retried once with the charset option cleared. A second
				// failure goes to the outer catches.
				try
				{
					objResult = objConnection.Search(objQuery);
				}
				catch
				{
					objConnection.Options["charset"] = "";
					objResult = objConnection.Search(objQuery);
				}

				if (_DB.ElementSet.Length > 0)
					objResult.Options["elementSetName"] = _DB.ElementSet;

				// size becomes the exclusive end index for reading. With 120 hits, limit 5 and
				// start 0, it drops to 5, Get Next shows and records 0–4 are read. When the hits
				// fit within the limit, all are read and the link is left unchanged.
				uint size = objResult.Size;
				uint num_records = size;

				if (size > limit_records)
				{
					if (start > 0)
					{
						size = Convert.ToUInt32(start) + limit_records;
						if (size <= limit_records)
						{
							lnkGetNext.Visible = false;
						}
					}
					else
					{
						size = limit_records;
						lnkGetNext.Visible = true;
					}
				}

				int qryPos = 0;
				var objEngine = cglobal.mglobal.CreateMARCEngine();
				string strTemp = "";
				// "kd" (also the default) selects decomposed normalisation, and any other value
				// selects composed.
				cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "utfnotation", "kd", ref strTemp);
				if (strTemp == "kd")
					objEngine.UTFNormalization = NormalizationForm.FormD;
				else
					objEngine.UTFNormalization = NormalizationForm.FormC;

				// For example, "120 records were located -- 5 were retrieved."
				if (num_records > limit_records)
				{
					lbResults.Text = num_records + " records were located -- " + size + " were retrieved.";
				}
				else
				{
					lbResults.Text = num_records + " records were located -- " + num_records + " were retrieved.";
				}

				_record = new System.Collections.Generic.List<string>();

				// DoEvents keeps the form responsive, and _stop is checked once per record so a
				// stop request ends the loop early.
				for (uint i = Convert.ToUInt32(start); i < size; i++)
				{
					Application.DoEvents();

					if (_stop)
						break;

					byte[] bytes = objResult[i].Content;
					string sTemp = "";

					// Bytes recognised as UTF-8 are decoded as UTF-8 for sTemp, while _record
					// keeps the raw bytes read as code page 1252.
					if (objEngine.RecognizeUTF8(bytes) == 1)
					{
						sTemp = Encoding.UTF8.GetString(bytes);
						_record.Add(Encoding.GetEncoding(1252).GetString(bytes));
					}
					else
					{
						//No UTF8 chars...
						if ((_DB.Syntax.ToLower().IndexOf("marc") > -1 || cglobal.mglobal.IsMARCString(Encoding.GetEncoding(1252).GetString(bytes))) && ckUnicode.Checked == true)
						{
							int intout = 0;
							string s = "";

							if (enc_type == "0")
							{
								s = objEngine.MarcBreak(Encoding.GetEncoding(1252).GetString(bytes), 4, ref intout);
							}
							else
							{
								int outint = 0;
								string sout = "";

								try
								{
									sout = objEngine.MarcBreak(Encoding.GetEncoding(Convert.ToInt32(enc_type)).GetString(bytes), 1, ref outint);
								}
								catch (Exception ex)
								{
									// A code page that cannot be loaded, or a failed break, ends
									// the whole search with bError set.
									MessageBox.Show("Error Processing returned record...stopping.\nException: \n" + ex.ToString());
									bError = true;
									return "";
								}


								// The broken text is turned into UTF-8 bytes, which are then read
								// back through the same code page, so s carries the UTF-8 byte
								// sequence as code-page characters.
								byte[] tempArray = Encoding.GetEncoding(Convert.ToInt32(enc_type)).GetBytes(sout);
								byte[] u8Array = Encoding.Convert(Encoding.GetEncoding(Convert.ToInt32(enc_type)), Encoding.UTF8, tempArray);
								s = Encoding.GetEncoding(Convert.ToInt32(enc_type)).GetString(u8Array);
							}

							// The mnemonic pass runs on the text from either branch before it is
							// stored as a 1252 reading of its UTF-8 bytes.
							s = objEngine.ReadMnemonicString(s, ref qryPos, 1);
							byte[] dArray = Encoding.UTF8.GetBytes(s);
							sTemp = Encoding.UTF8.GetString(dArray);

							_record.Add(Encoding.GetEncoding(1252).GetString(dArray));
						}
						else if (ckUnicode.Checked == true)
						{
							string mString = "";
							mString = Encoding.GetEncoding(1252).GetString(bytes);
							byte[] bArray = Encoding.GetEncoding(1252).GetBytes(mString);
							byte[] uArray = Encoding.Convert(Encoding.GetEncoding(1252), Encoding.UTF8, bArray);
							sTemp = Encoding.UTF8.GetString(uArray);
							_record.Add(Encoding.GetEncoding(1252).GetString(uArray));
						}
						else
						{
							_record.Add(Encoding.GetEncoding(1252).GetString(bytes));
							// Reading starts at 0 and one entry is added per record, so i indexes
							// _record directly.
							sTemp = _record[(int)i];
						}
					}

					// A record joins the returned text only when it looks like MARC and the
					// srv_Title setting is on. Otherwise the return is empty even though _record
					// is filled.
					if ((_DB.Syntax.ToLower().IndexOf("marc") > -1 || cglobal.mglobal.IsMARCString(sTemp)) && Settings.Default.srv_Title == true)
					{
						_rstring += sTemp;
					}
				}
				// Marks where the next page would start. With limit 5 it is 5.
				_jumpto = start + System.Convert.ToInt32(limit_records);

				objConnection.Dispose();
			}
			catch (Zoom.Net.Bib1Exception ex)
			{
				// Each Zoom.Net failure type shows its own message and returns an empty string
				// with bError set. The last catch takes any other exception silently.
				MessageBox.Show("Search Failed on Server: " + ex.Message);
				bError = true;
				return "";
			}
			catch (Zoom.Net.ConnectionTimeoutException ex)
			{
				MessageBox.Show("Connection has timed out: \n" + ex.Message);
				
				bError = true;
				return "";
			}
			catch (Zoom.Net.ConnectionUnavailableException ex)
			{
				MessageBox.Show("Connection is currently unavailable: \n" + ex.Message);
				bError = true;
				return "";
			}
			catch (Zoom.Net.InitRejectedException ex)
			{
				MessageBox.Show("Init Request Rejected: \n" + ex.Message);
				bError = true;
				return "";
			}
			catch (Zoom.Net.InvalidQueryException ex)
			{
				MessageBox.Show("Invalid Query Exception: \n" + ex.Message);			
				bError = true;
				return "";
			}
			catch (Zoom.Net.QueryException ex)
			{
				MessageBox.Show("Query Exception (likely and invalid query):\n " + ex.Message);
				bError = true;
				return "";
			}
			catch (Zoom.Net.ZoomImplementationException ex)
			{
				MessageBox.Show("Zoom Implementation exception: \n" + ex.Message);
				bError = true;
				return "";
			}
			catch (Exception)
			{
				bError = true;
				return "";
			}		

			return _rstring;
		}

		/// <summary>
		/// Returns the rest of the first line whose characters 1–3 match sField, from index 10 on.
		/// "=245  10$aTitle" gives "Title", skipping the tag, the spacing, the indicators and the
		/// first subfield code. It returns an empty string when nothing matches.
		/// </summary>
		private string ExtractTitle(string sMARC, string sField)
		{
			sMARC = sMARC.Replace("\r", "");
			string[] sArray = sMARC.Split("\n".ToCharArray());
			for (int i = 0; i < sArray.Length; i++)
			{
				if (sArray[i].Length > 10 && sArray[i].Substring(1, 3) == sField)
				{
					return sArray[i].Substring(10);
				}
			}
			return "";
		}


		private string GetAttribute1(string s)
		{
			// Matching ignores case. Keyword and any unlisted label share one value, and Raw
			// (Adv.) gives an empty prefix so the user's text stands alone.
			switch (s.ToLower())
			{
				case "title":
					return "@attr 1=4";
				case "author":
					return "@attr 1=1003";
				case "subject":
					return "@attr 1=21";
				case "isbn":
					return "@attr 1=7";
				case "issn":
					return "@attr 1=8";
				case "record number":
					return "@attr 1=12";
				case "keyword":
					return "@attr 1=1016";
				case "raw (adv.)":
					return "";
				default:
					return "@attr 1=1016";
			}
		}


		/// <summary>
		/// Replaces DB_Array with the single service read for iID and shows its name.
		/// </summary>
		public void LoadILSSystem(int iID) {
			DB_Array.Clear();
			Current_DB current = LoadDefault(iID);
			lbdbtitle.Text = current.Name;
			DB_Array.Add(current);
		}

		public void LoadDefault()
		{
			LoadDefault("current_id", false);
		}

		/// <summary>
		/// A ";" in the stored value forces list mode even when barray is false. A missing node
		/// gives "0", which loads service 0.
		/// </summary>
		public void LoadDefault(string sNode, bool barray = false)
		{
			string Databases = "";
			//Loads the default Database from the XML
			lbdbtitle.Text = "";
			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", sNode, "0", ref Databases);

			//See if we can locate multiple databases in this node
			if (Databases.IndexOf(";") > -1)
				barray = true;

			if (barray == false)
			{
				DB_Array.Clear();
				// Every LoadDefault(int) call overwrites the shared _DB and returns it, so _DB
				// ends up holding the last service loaded.
				Current_DB current_DB = LoadDefault(Convert.ToInt32(Databases));

				// A blank name shows 50 spaces, which keeps the label from collapsing.
				if (string.IsNullOrEmpty(current_DB.Name.Trim()))
					lbdbtitle.Text = " ".PadRight(50);
				else
					lbdbtitle.Text += current_DB.Name;

				DB_Array.Add(current_DB);
			}
			else
			{
				string[] ids = null;
				//split the databases...
				if (Databases.IndexOf(";") > -1)
					ids = Databases.Split(";".ToCharArray());
				else
				{
					ids = new string[1];
					ids[0] = Databases;
				}


				//Clear the array
				if (DB_Array != null)
					DB_Array.Clear();
				// Non-numeric ids are skipped. With "3;7", both services load and the label reads
				// "Name3,Name7" once the trailing comma is trimmed.
				for (int i = 0; i < ids.Length; i++)
				{
					//Check to see if the value is numeric, if true, then load it.
					if (cglobal.mglobal.IsNumeric(ids[i], "") == true)
					{
						Current_DB this_db = LoadDefault(Convert.ToInt32(ids[i]));
						DB_Array.Add(this_db);

						lbdbtitle.Text += this_db.Name + ",";
					}
				}

				lbdbtitle.Text = lbdbtitle.Text.TrimEnd(",".ToCharArray());
			}

			// A label narrower than 100 pixels is widened to 50 pixels less than the PSingle
			// width.
			if (lbdbtitle.Width < 100)
				lbdbtitle.Width = PSingle.Width - 50;

			Application.DoEvents();
		}

		public Current_DB LoadDefault(int int_id)
		{
			// Set up the local variables
			string sDownloadString = "";
			string sTemp = "";

			string database_title;

			//Set the ID
			database_title = Convert.ToString(int_id);

			_DB.id = database_title;
			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + database_title + "']", "name", "", ref _DB.Name);
			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + database_title + "']", "host", "", ref _DB.Host);
			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + database_title + "']", "port", "", ref _DB.Port);
			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + database_title + "']", "database", "", ref _DB.Database);
			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + database_title + "']", "syntax", "", ref _DB.Syntax);
			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + database_title + "']", "username", "", ref _DB.Username);
			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + database_title + "']", "password", "", ref _DB.Password);
			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + database_title + "']", "persistant", "", ref sDownloadString);
			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + database_title + "']", "type", "z39.50", ref _DB.Type);
			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + database_title + "']", "search_syntax", "dublin core", ref _DB.Search_Structure);
			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + database_title + "']", "timeout", "15", ref _DB.Timeout);
			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + database_title + "']", "toUTF8", "0", ref sTemp);

			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + database_title + "']", "addedparams", "", ref _DB.AddParams);
			// Only "1" changes the box, turning it on. Any other value leaves its current state.
			if (sTemp == "1")
				ckUnicode.Checked = true;

			// sTemp is reused here. A non-blank ILS charset replaces the encoding box text that
			// SingleSearchStream later parses.
			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + database_title + "']", "ilscharset", "", ref sTemp);
			if (sTemp.Trim().Length > 0)
				cmd_encoding.Text = sTemp;

			// Each flag is true only for "yes", compared case-insensitively. Any other value, or
			// none, gives false.
			if (sDownloadString.ToLower() == "yes")
				_DB.Persistant = true;
			else
				_DB.Persistant = false;

			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + database_title + "']", "show", "", ref sDownloadString);
			if (sDownloadString.ToLower() == "yes")
				_DB.Show = true;
			else
				_DB.Show = false;

			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + database_title + "']", "threaded", "", ref sDownloadString);
			if (sDownloadString.ToLower() == "yes")
				_DB.Threaded = true;
			else
				_DB.Threaded = false;

			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + database_title + "']", "search_pause", "", ref sDownloadString);
			if (sDownloadString.ToLower() == "yes")
				_DB.Pause = true;
			else
				_DB.Pause = false;

			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + database_title + "']", "structure", "", ref _DB.Structure);

			cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + database_title + "']", "elementset", "", ref _DB.ElementSet);
			//##########################
			// Initial Configuration Complete
			//##########################

			if (_DB.Type == null)
				_DB.Type = "z39.50";

			// SRU services hide the add-element and extra-conditional controls. Other types do not
			// re-show them here.
			if (_DB.Type.ToLower() == "sru")
			{
				cmdAddNewElement.Visible = false;
				cmbConditionalEx.Visible = false;
			}
			return _DB;
		}

		private void PSingle_Paint(object sender, PaintEventArgs e)
		{

		}
	}
}
