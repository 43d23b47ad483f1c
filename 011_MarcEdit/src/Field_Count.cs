/*
 * Shows a dialog of per-tag field counts for the calling editor and offers reports and list
 * actions over them. Each action that scans records saves the editor's content to a temporary
 * UTF-8 file, reads it line by line with the tag in characters 1–3 and '$' splitting subfields,
 * then deletes the file. The report button counts fields and subfield codes per tag and writes
 * them as a tab-delimited, XML or HTML file, taking each tag's "Found in" figure from the list
 * item at the same position. The action combo runs record extraction (driven by record_numbers),
 * clipboard copy or an indicator and subfield breakdown for one tag. This class reads lst_count
 * and record_numbers but never fills them, and pCaller is set only by the constructor that takes
 * an editor.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.IO;

namespace MarcEdit
{
	[System.ComponentModel.DesignerCategory("Form")]
	public class Field_Count : Form
	{
		/// <summary>
		/// Editor whose current content is saved to a temporary file before each scan and
		/// extraction.
		/// </summary>
		private meEditor pCaller;
		internal ListBox lst_count;
		private Button cmd_OK;
		private ToolStripMenuItem menuItem3;
		private ToolStripMenuItem cmenuHelp;
		private IContainer components;
		private Button cmd_Report;
		internal Label lb_status;
		private GroupBox groupBox1;
		private ComboBox cmbReportStyle;
		private GroupBox groupBox2;
		private Button cmbAction;
		private ComboBox cmbListActions;
		/// <summary>
		/// Keyed by the text of a list item from offset 6 up to its first ':'; each value is a
		/// ';'-separated list of zero-based record positions, used by mnuExtract_Click.
		/// </summary>
		public Hashtable record_numbers = new Hashtable();

		public Field_Count(meEditor frm)
		{
			pCaller = frm;
			InitializeComponent();
			LoadForm();
		}

		public Field_Count()
		{
			InitializeComponent();
			LoadForm();
		}

		internal void LoadForm()
		{
		}

		private void Field_Count_Load(object sender, EventArgs e)
		{
			// Preselects "Tab Delimited" so the report button has a valid type unless the user
			// changes it.
			cmbReportStyle.SelectedIndex = 0;
			cglobal.mglobal.SizeLabels(this, false);
		}

		private void cmd_OK_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void cmenuClipboard_Click(object sender, EventArgs e)
		{
			string strTmp = "";
			int i = 0;
			// A selected item is copied on its own; with no selection every item is joined, each
			// followed by a newline.
			if (lst_count.SelectedIndex > -1)
			{
				Clipboard.SetDataObject(lst_count.Items[lst_count.SelectedIndex], true);
				return;
			}
			for (i = 0; i < lst_count.Items.Count; i++)
			{
				strTmp = strTmp + lst_count.Items[i].ToString() + Environment.NewLine;
			}

			// Put text into the clipboard.
			Clipboard.SetDataObject(strTmp, true);
		}

		private void cmenuSubfields_Click(object sender, EventArgs e)
		{
			try
			{
				if (lst_count.SelectedIndex > -1)
				{
					IDictionaryEnumerator objEnum;
					// The tag is read from characters 6–8 of the selected item, so every list item
					// must have its three-character tag at that offset.
					var strTag = lst_count.Items[lst_count.SelectedIndex].ToString().Substring(6, 3);
					// Each array has 1000 slots indexed by the numeric tag, covering 000–999; only
					// the slot for strTag is ever used, because only lines with that tag are
					// counted.
					int[] recordCount = new int[1000];
					int i = 0;
					string[] spField;
					var subFieldStorage = new Hashtable[1000];
					var firstIndArr = new Hashtable[1000];
					var secondIndArr = new Hashtable[1000];
					for (i = 0; i < subFieldStorage.Length; i++)
					{
						subFieldStorage[i] = new Hashtable();
						firstIndArr[i] = new Hashtable();
						secondIndArr[i] = new Hashtable();
					}

					var strTmp = "";
					var strRecord = "";
					strTmp = cglobal.mglobal.GenerateTempFile("");
					pCaller.SaveFile(strTmp, false, false);

					var sr = new StreamReader(strTmp, Encoding.UTF8);
					while (sr.Peek() > -1)
					{
						strRecord = sr.ReadLine();
						if (strRecord.Trim().Length == 0)
							continue;
						// Compares characters 1–3 of the line, so "=245  10$aTitle" yields "245".
						if (strRecord.Substring(1, 3) == strTag) //if it is the tag being searched for
						{
							// Indicators are read only from lines that contain '$'; characters 6–7
							// hold them, so "=245  10$aTitle" counts '1' as the first indicator
							// and '0' as the second.
							if (strRecord.IndexOf("$") > -1)
							{
								// ok...we have indicators...
								var strInd = strRecord.Substring(6, 2);
								if (firstIndArr[Convert.ToInt32(strTag)].ContainsKey(strInd[0].ToString()))
								{
									// Hashtable values are boxed objects, so each count is read
									// back through ToString and Convert before incrementing; the
									// inner Substring(1, 3) equals strTag on this path.
									firstIndArr[Convert.ToInt32(strTag)][strInd[0].ToString()] =
										Convert.ToInt32(firstIndArr[Convert.ToInt32(strRecord.Substring(1, 3))][
											strInd[0].ToString()].ToString()) + 1;
								}
								else
								{
									firstIndArr[Convert.ToInt32(strTag)].Add(strInd[0].ToString(), 1);
								}

								if (secondIndArr[Convert.ToInt32(strTag)].ContainsKey(strInd[1].ToString()))
								{
									secondIndArr[Convert.ToInt32(strTag)][strInd[1].ToString()] =
										Convert.ToInt32(secondIndArr[Convert.ToInt32(strRecord.Substring(1, 3))][
											strInd[1].ToString()].ToString()) + 1;
								}
								else
								{
									secondIndArr[Convert.ToInt32(strTag)].Add(strInd[1].ToString(), 1);
								}
							}

							// Piece 0 is the tag and indicator text and is skipped; the first
							// character of each later piece is a subfield code, so "=245
							// 10$aX$bY" adds one to 'a' and one to 'b'.
							spField = strRecord.Split("$".ToCharArray());
							for (i = 1; i < spField.Length; i++)
							{
								if (subFieldStorage[Convert.ToInt32(strTag)]
									.ContainsKey(spField[i].Substring(0, 1)))
								{
									subFieldStorage[Convert.ToInt32(strTag)][spField[i].Substring(0, 1)] =
										Convert.ToInt32(subFieldStorage[Convert.ToInt32(strRecord.Substring(1, 3))][
											spField[i].Substring(0, 1)].ToString()) + 1;
								}
								else
								{
									subFieldStorage[Convert.ToInt32(strTag)].Add(spField[i].Substring(0, 1), 1);
								}
							}

							// Counts matching lines, so a tag repeated in one record adds one per
							// occurrence.
							recordCount[Convert.ToInt32(strRecord.Substring(1, 3))]++;
						}
					}

					sr.Close();
					File.Delete(strTmp);

					// Hashtable enumeration follows no sort order, so the indicator and subfield
					// lines appear in arbitrary order.
					objEnum = firstIndArr[Convert.ToInt32(strTag)].GetEnumerator();
					var sFullOutput = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_header_field",
							"Field") + " " +
										strTag + ": " + recordCount[Convert.ToInt32(strTag)] +
										Environment.NewLine;
					while (objEnum.MoveNext())
					{
						sFullOutput = sFullOutput + "\tInd1 --  " + objEnum.Key + ": " +
										objEnum.Value + Environment.NewLine;
					}

					objEnum = secondIndArr[Convert.ToInt32(strTag)].GetEnumerator();
					while (objEnum.MoveNext())
					{
						sFullOutput = sFullOutput + "\tInd2 --  " + objEnum.Key + ": " +
										objEnum.Value + Environment.NewLine;
					}

					objEnum = subFieldStorage[Convert.ToInt32(strTag)].GetEnumerator();
					while (objEnum.MoveNext())
					{
						sFullOutput = sFullOutput + "\t$" + objEnum.Key + ": " +
										objEnum.Value + Environment.NewLine;
					}

					// The finished breakdown is shown to the user through RaiseError's message
					// display.
					cglobal.mglobal.RaiseError(sFullOutput);
				}
			}
			catch (Exception ex)
			{
				cglobal.mglobal.RaiseError(ex);
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			string savePath = "";
			string fileName = "";
			string filter = "";
			string defaultExt = "";
			string fieldLabel = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_header_field", "Field");
			string subfieldLabel = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_header_subfield", "Subfield");
			string totalLabel = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_header_total", "Total");
			string recordsLabel = "In Records";
			int reportType = -1;

			// Maps the combo's selection to a report type; an unselected combo gives index -1,
			// which stops the report.
			switch (cmbReportStyle.SelectedIndex)
			{
				case 0:
					reportType = 0;
					break;
				case 1:
					reportType = 1;
					break;
				case 2:
					reportType = 2;
					break;
				default:
					reportType = -1;
					break;
			}

			if (reportType == -1)
			{
				cglobal.mglobal.RaiseError("Please select a valid report type.");
				return;
			}

			// The start folder comes from the "save" setting, defaulting to the user data path.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref savePath);
			if (reportType == 0)
			{
				filter = "Tabbed Delimited File (*.txt)|*.txt|All Files (*.*)|*.*";
				defaultExt = "*.txt";
			}
			else if (reportType == 1)
			{
				filter = "XML File (*.xml)|*.xml|All Files (*.*)|*.*";
				defaultExt = "*.xml";
			}
			else if (reportType == 2)
			{
				filter = "HTML File (*.html)|*.html|All Files (*.*)|*.*";
				defaultExt = "*.html";
			}

			fileName = cglobal.mglobal.SaveFile(savePath, filter, defaultExt,
				cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));
			// An empty name means the save dialog was cancelled, so the method returns before any
			// output file is created.
			if (fileName.Length != 0)
			{
				// Stores the chosen file's folder, everything before the last path separator,
				// under the "open" setting.
				cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open",
					fileName.Substring(0, fileName.LastIndexOf(mglobal.gslash)));
			}
			else
			{
				return;
			}

			var encoding = new UTF8Encoding(false);
			// FileMode.Create truncates an existing file, and the stream is opened before the scan
			// begins.
			var fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
			var fieldCounts = new Hashtable();
			var subfieldCounts = new Hashtable();
			IDictionaryEnumerator objEnum;
			int i = 0;
			string strTag = "";
			string[] spField;
			string strTmp = "";
			string strRecord = "";
			string sOutput = "";

			strTmp = cglobal.mglobal.GenerateTempFile("");
			pCaller.SaveFile(strTmp, false, false);

			var status = new frmStatus();
			status.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/title", "MarcEdit: Generating Report");
			status.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/status_window", "Generating Report...Please wait.");
			status.Show();
			Application.DoEvents();

			var sr = new StreamReader(strTmp, Encoding.UTF8);
			while (sr.Peek() > -1)
			{
				strRecord = sr.ReadLine();
				if (strRecord.Trim().Length == 0)
					continue;

				// Leader lines are renamed to tag "000" so they are counted and sort ahead of the
				// numeric tags.
				if (strRecord.Substring(0, 4).ToLower() == "=ldr")
					strRecord = "=000" + strRecord.Substring(4);

				// Lines of four characters or fewer, such as a bare "=000", carry no tag content
				// and are skipped.
				if (strRecord.Length > 4)
				{
					strTag = strRecord.Substring(1, 3);
					spField = strRecord.Split("$".ToCharArray());
					if (!subfieldCounts.ContainsKey(strTag))
						subfieldCounts.Add(strTag, new Hashtable());

					for (i = 1; i < spField.Length; i++)
					{
						var tagSubfields = (Hashtable)subfieldCounts[strTag];
						// Skips empty pieces, such as the text between two adjacent '$' signs,
						// which have no subfield code.
						if (spField[i].Length >= 1)
						{
							if (tagSubfields.ContainsKey(spField[i].Substring(0, 1)))
							{
								tagSubfields[spField[i].Substring(0, 1)] =
									Convert.ToInt32(tagSubfields[spField[i].Substring(0, 1)].ToString()) + 1;
							}
							else
							{
								tagSubfields.Add(spField[i].Substring(0, 1), 1);
							}
							subfieldCounts[strTag] = tagSubfields;
						}
					}

					if (fieldCounts.ContainsKey(strRecord.Substring(1, 3)))
					{
						fieldCounts[strRecord.Substring(1, 3)] =
							Convert.ToInt32(fieldCounts[strRecord.Substring(1, 3)].ToString()) + 1;
					}
					else
					{
						fieldCounts.Add(strRecord.Substring(1, 3), 1);
					}
				}
			}

			sr.Close();
			File.Delete(strTmp);

			// Sorting the tag strings puts three-digit tags in numeric order, e.g. "000", "001",
			// "245", "650".
			var sortedTags = new string[fieldCounts.Keys.Count];
			fieldCounts.Keys.CopyTo(sortedTags, 0);
			Array.Sort(sortedTags);
			// Advances once for each written tag, so lst_count must hold one item per tag in the
			// same sorted order for each "Found in" value to match its tag.
			int listIndex = 0;

			if (reportType == 0)
			{
				sOutput = fieldLabel + "\t" + subfieldLabel + "\t" + recordsLabel + "\t" + totalLabel + Environment.NewLine;
				foreach (string tag in sortedTags)
				{
					if (Convert.ToInt32(fieldCounts[tag].ToString()) > 0)
					{
						objEnum = ((Hashtable)subfieldCounts[tag]).GetEnumerator();
						string recordsFound = GetRecordsFound(listIndex);
						listIndex++;
						// Each tag row is followed by one line per subfield code, with its total
						// in the last column.
						sOutput = sOutput + tag.PadRight(3, '0') + "\t\t" + recordsFound + "\t" + fieldCounts[tag] + Environment.NewLine;
						while (objEnum.MoveNext())
						{
							sOutput = sOutput + "\t$" + objEnum.Key + "\t\t" + objEnum.Value + Environment.NewLine;
						}
					}
				}
			}
			else if (reportType == 1)
			{
				sOutput = "<?xml version=\"1.0\" ?>" + Environment.NewLine;
				sOutput = sOutput + "<report>" + Environment.NewLine;
				foreach (string tag in sortedTags)
				{
					if (Convert.ToInt32(fieldCounts[tag].ToString()) > 0)
					{
						objEnum = ((Hashtable)subfieldCounts[tag]).GetEnumerator();
						string recordsFound = GetRecordsFound(listIndex);
						listIndex++;
						// Each field element carries its total occurrences and the record count
						// taken from the list as attributes, with one child element per subfield
						// code.
						sOutput = sOutput + "<field tag=\"" + tag.PadRight(3, '0') + "\" total=\"" + fieldCounts[tag] +
								  "\" total_in_records=\"" + recordsFound + "\">" + Environment.NewLine;
						while (objEnum.MoveNext())
						{
							sOutput = sOutput + "<subfield code=\"" + objEnum.Key + "\">" + objEnum.Value + "</subfield>" + Environment.NewLine;
						}
						sOutput = sOutput + "</field>" + Environment.NewLine;
					}
				}
				sOutput = sOutput + "</report>" + Environment.NewLine;
			}
			else if (reportType == 2)
			{
				sOutput = "<html>" + Environment.NewLine;
				sOutput = sOutput + "<head><title>Field Count Report</title></head>" + Environment.NewLine;
				sOutput = sOutput + "<body>" + Environment.NewLine;
				sOutput = sOutput + "<b><i>" +
						  cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/html_report_title", "Field Count Report") +
						  "</i></b><br />" + Environment.NewLine;
				sOutput = sOutput + "<table width=\"100%\" border=\"1\" cellpadding=\"1\" cellspacing=\"0\">" + Environment.NewLine;
				sOutput = sOutput + "<tr><td valign=\"top\"><b>" + fieldLabel + "</b></td><td valign=\"top\"><b>" + subfieldLabel +
						  "</b></td><td valign=\"top\"><b>" + recordsLabel + "</b></td><td valign=\"top\"><b>" + totalLabel + "</b></td></tr>";
				foreach (string tag in sortedTags)
				{
					if (Convert.ToInt32(fieldCounts[tag]) > 0)
					{
						objEnum = ((Hashtable)subfieldCounts[tag]).GetEnumerator();
						string recordsFound = GetRecordsFound(listIndex);
						listIndex++;
						// The tag row leaves the subfield cell blank; the following rows put the
						// code in that column and its count in the next.
						sOutput = sOutput + "<tr><td valign=\"top\">" + tag.PadRight(3, '0') + "</td><td valign=\"top\">&nbsp;</td><td valign=\"top\">" +
								  recordsFound + "</td><td valign=\"top\">" + fieldCounts[tag] + "</td></tr>" + Environment.NewLine;
						while (objEnum.MoveNext())
						{
							sOutput = sOutput + "<tr><td valign=\"top\">&nbsp;</td><td valign=\"top\">" + objEnum.Key +
									  "</td><td valign=\"top\">" + objEnum.Value + "</td></tr>" + Environment.NewLine;
						}
					}
				}
				sOutput += "</table></body></html>";
			}

			// The whole report is built in memory and written in a single call once scanning is
			// finished.
			status.Close();
			// The writer wraps the stream opened earlier and encodes UTF-8 without a byte-order
			// mark; closing it also closes the file.
			var sw = new StreamWriter(fileStream, encoding);
			sw.Write(sOutput);
			sw.Close();
			cglobal.mglobal.RaiseMessage("Your report has been generated");
			Close();
		}

		/// <summary>
		/// Extracts the number after "Found in " in list item index, e.g. "... Found in 12 records"
		/// returns "12"; the number must be followed by a space.
		/// </summary>
		private string GetRecordsFound(int index)
		{
			string recordsFound = lst_count.Items[index].ToString();
			recordsFound = recordsFound.Substring(recordsFound.IndexOf("Found in ") + "Found in ".Length);
			recordsFound = recordsFound.Trim();
			recordsFound = recordsFound.Substring(0, recordsFound.IndexOf(" ")).Trim();
			return recordsFound;
		}

		private void mnuExtract_Click(object sender, EventArgs e)
		{
			if (lst_count.SelectedIndex > -1)
			{
				// The key is the item's text from offset 6 up to its first ':', matching the keys
				// of record_numbers.
				string strTmp = lst_count.Items[lst_count.SelectedIndex].ToString().Substring(6,
					lst_count.Items[lst_count.SelectedIndex].ToString().IndexOf(":") - 6);

				if (!record_numbers.ContainsKey(strTmp))
				{
					cglobal.mglobal.RaiseError("Unable to determine records to extract.");
					return;
				}

				string[] recNos = record_numbers[strTmp].ToString().Split(';');
				// The numbers are sorted as strings so that Array.BinarySearch, which uses the
				// same string comparison, can find cntr.ToString().
				Array.Sort(recNos);
				string strTemp1 = "", strRecord = "";
				strTemp1 = cglobal.mglobal.GenerateTempFile("");
				pCaller.SaveFile(strTemp1, false, false);
				StreamReader sr;
				string strTmp2 = cglobal.mglobal.GenerateTempFile("");
				var sw = new StreamWriter(strTmp2, false, new UTF8Encoding(false));
				sr = new StreamReader(strTemp1, Encoding.UTF8);
				// Starts at -1 and increments at each "=LDR" line, so the first record is 0 and
				// any lines before the first leader are never written.
				int cntr = -1;
				while (sr.Peek() > -1)
				{
					strRecord = sr.ReadLine();
					if (strRecord.Trim().Length > 0)
					{
						if (strRecord.Substring(0, 4) == "=LDR")
							cntr++;
						if (Array.BinarySearch(recNos, cntr.ToString()) > -1)
							sw.WriteLine(strRecord);
					}
					else
						sw.WriteLine();
				}

				sr.Close();
				File.Delete(strTemp1);
				sw.Close();
				// Opens the extracted records in a new editor; the main window is created first if
				// none exists.
				var frmTmp = new meEditor(null);
				if (cglobal.gfrmMain == null)
				{
					new frmMain(false);
				}

				cglobal.gfrmMain.Show();
				frmTmp.Show();
				frmTmp.LoadFile(strTmp2, true, true, false);
				Close();
			}
		}

		private void opt_tab_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void lb_status_Click(object sender, EventArgs e)
		{

		}

		private void cmbAction_Click(object sender, EventArgs e)
		{
		    switch (cmbListActions.SelectedIndex)
			{
				case 0:
					mnuExtract_Click(this, new EventArgs());
					break;
				case 1:
					cmenuClipboard_Click(this, new EventArgs());
					break;
				case 2:
					cmenuSubfields_Click(this, new EventArgs());
					break;
				default:
					cglobal.mglobal.RaiseError("Please select a valid action from the list");
					break;
			}
			// Clears the choice after every run, so the next click requires a new selection.
			cmbListActions.SelectedIndex = -1;
			cmbListActions.Text = "Select an action";
		}

		protected override void Dispose(bool disposing)
		{
			// Releases designer components only on an explicit dispose, not from a finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			lst_count = new ListBox();
			cmd_OK = new Button();
			cmd_Report = new Button();
			lb_status = new Label();
			groupBox1 = new GroupBox();
			cmbReportStyle = new ComboBox();
			groupBox2 = new GroupBox();
			cmbAction = new Button();
			cmbListActions = new ComboBox();
			groupBox1.SuspendLayout();
			groupBox2.SuspendLayout();
			SuspendLayout();
			// 
			// lst_count
			// 
			lst_count.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lst_count.IntegralHeight = false;
			lst_count.ItemHeight = 15;
			lst_count.Location = new Point(5, 29);
			lst_count.Name = "lst_count";
			lst_count.Size = new Size(402, 170);
			lst_count.TabIndex = 0;
			// 
			// cmd_OK
			// 
			cmd_OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			cmd_OK.BackColor = SystemColors.Control;
			cmd_OK.Location = new Point(5, 322);
			cmd_OK.Name = "cmd_OK";
			cmd_OK.Size = new Size(80, 32);
			cmd_OK.TabIndex = 5;
			cmd_OK.Text = "&Close";
			cmd_OK.UseVisualStyleBackColor = false;
			cmd_OK.Click += new EventHandler(cmd_OK_Click);
			// 
			// cmd_Report
			// 
			cmd_Report.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			cmd_Report.BackColor = SystemColors.Control;
			cmd_Report.Location = new Point(109, 322);
			cmd_Report.Name = "cmd_Report";
			cmd_Report.Size = new Size(136, 32);
			cmd_Report.TabIndex = 4;
			cmd_Report.Text = "&Generate Report";
			cmd_Report.UseVisualStyleBackColor = false;
			cmd_Report.Click += new EventHandler(button1_Click);
			// 
			// lb_status
			// 
			lb_status.AutoSize = true;
			lb_status.Location = new Point(10, 7);
			lb_status.Margin = new Padding(2, 0, 2, 0);
			lb_status.Name = "lb_status";
			lb_status.Size = new Size(145, 15);
			lb_status.TabIndex = 7;
			lb_status.Text = "                                              ";
			lb_status.Click += new EventHandler(lb_status_Click);
			// 
			// groupBox1
			// 
			groupBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			groupBox1.BackColor = Color.Ivory;
			groupBox1.Controls.Add(cmbReportStyle);
			groupBox1.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point);
			groupBox1.Location = new Point(5, 262);
			groupBox1.Margin = new Padding(2);
			groupBox1.Name = "groupBox1";
			groupBox1.Padding = new Padding(2);
			groupBox1.Size = new Size(401, 53);
			groupBox1.TabIndex = 8;
			groupBox1.TabStop = false;
			groupBox1.Text = "Report Style";
			// 
			// cmbReportStyle
			// 
			cmbReportStyle.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point);
			cmbReportStyle.FormattingEnabled = true;
			cmbReportStyle.Items.AddRange(new object[] { "Tab Delimited", "XML Report", "HTML Report" });
			cmbReportStyle.Location = new Point(5, 18);
			cmbReportStyle.Margin = new Padding(2);
			cmbReportStyle.Name = "cmbReportStyle";
			cmbReportStyle.Size = new Size(189, 23);
			cmbReportStyle.TabIndex = 2;
			cmbReportStyle.Text = "Select A report style:";
			// 
			// groupBox2
			// 
			groupBox2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			groupBox2.BackColor = Color.Ivory;
			groupBox2.Controls.Add(cmbAction);
			groupBox2.Controls.Add(cmbListActions);
			groupBox2.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point);
			groupBox2.Location = new Point(8, 208);
			groupBox2.Margin = new Padding(2);
			groupBox2.Name = "groupBox2";
			groupBox2.Padding = new Padding(2);
			groupBox2.Size = new Size(396, 50);
			groupBox2.TabIndex = 9;
			groupBox2.TabStop = false;
			groupBox2.Text = "Select Action";
			// 
			// cmbAction
			// 
			cmbAction.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point);
			cmbAction.Location = new Point(216, 14);
			cmbAction.Margin = new Padding(2);
			cmbAction.Name = "cmbAction";
			cmbAction.Size = new Size(110, 27);
			cmbAction.TabIndex = 3;
			cmbAction.Text = "Perform Action";
			cmbAction.UseVisualStyleBackColor = true;
			cmbAction.Click += new EventHandler(cmbAction_Click);
			// 
			// cmbListActions
			// 
			cmbListActions.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point);
			cmbListActions.FormattingEnabled = true;
			cmbListActions.Items.AddRange(new object[] { "Extract Records", "Copy to Clipboard", "Count Subfields" });
			cmbListActions.Location = new Point(5, 18);
			cmbListActions.Margin = new Padding(2);
			cmbListActions.Name = "cmbListActions";
			cmbListActions.Size = new Size(186, 23);
			cmbListActions.TabIndex = 1;
			cmbListActions.Text = "Select an action";
			// 
			// Field_Count
			// 
			AutoScaleDimensions = new SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			BackColor = Color.White;
			ClientSize = new Size(414, 364);
			Controls.Add(groupBox2);
			Controls.Add(groupBox1);
			Controls.Add(lb_status);
			Controls.Add(cmd_Report);
			Controls.Add(cmd_OK);
			Controls.Add(lst_count);
			Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			MaximizeBox = false;
			Name = "Field_Count";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Field Count";
			Load += new EventHandler(Field_Count_Load);
			groupBox1.ResumeLayout(false);
			groupBox2.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
