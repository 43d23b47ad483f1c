/*
 * Shows result text in a rich edit control, with copy, print, save, font choice, word wrap and
 * paging. Text up to MAX_PAGE_SIZE goes straight into the control. Longer text is kept in a file
 * (a temp file for strings), and the form shows it one block at a time. LoadPage reads each block
 * from an offset stored in page_starts and records where the next block begins, while ParsePages
 * sets the page count that enables or disables the arrow buttons. Printing splits the text into
 * lines in OnBeginPrint, and OnPrintPage draws them across pages.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using System.IO;
using System.Text;
namespace MarcEdit
{
	public partial class frmResults
	{
        public frmResults()
        {
            InitializeComponent();
            // The load step runs here during construction, so the word wrap setting applies before
            // the form is shown. It runs again when the Load event fires.
            frmResults_Load(this, new EventArgs());
        }
		
		private void cmd_Close_Click(System.Object sender, System.EventArgs e)
		{
			this.Close();

		}
		
		private void cmd_Print_Click(System.Object sender, System.EventArgs e)
		{
            pDoc.DocumentName = "MarcEdit Operation Results";
			if (printDialog.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
				pDoc.Print();

		}
		
		/// <summary>
		/// Line index kept between PrintPage calls, so each page continues where the one before it
		/// stopped.
		/// </summary>
		private int linesPrinted = 0;
		private string[] lines;

		/// <summary>
		/// Fills lines before any page is drawn: the selection when the dialog asked for it,
		/// otherwise every line of the control. Trailing '\r' is then trimmed from each line, so
		/// "a\r\nb" split on '\n' gives "a\r","b" and ends as "a","b".
		/// </summary>
		private void OnBeginPrint(object sender, PrintEventArgs e)
		{
			char[] param = { '\n' };
			if (printDialog.PrinterSettings.PrintRange == PrintRange.Selection)
				lines = rEdit.SelectedText.Split(param);
			else
				lines = rEdit.Lines;

			int i = 0;
			char[] trimParam = { '\r' };
			foreach (string s in lines) {
				lines[i++] = s.TrimEnd(trimParam);
			}

		}
		
		private void OnPrintPage(object sender, PrintPageEventArgs e)
		{

			int x = e.MarginBounds.Left;
			int y = e.MarginBounds.Top;
			Brush brush = new SolidBrush(rEdit.ForeColor);

			while (linesPrinted < lines.Length) {
				e.Graphics.DrawString(lines[(linesPrinted)++], rEdit.Font, brush, x, y);
				y += 15;
				if (y >= e.MarginBounds.Bottom) {
					e.HasMorePages = true;
					return;
				}
			}

			linesPrinted = 0;
			e.HasMorePages = false;
		}

		
		

        private void frmResults_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void frmResults_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this, false);
            rEdit.WordWrap = ck_wordwrap.Checked;
        }


        /// <summary>
        /// Line endings are changed only when the text uses bare '\n' or bare '\r' alone. For
        /// example, "a\nb" becomes "a" + NewLine + "b", while text that contains both characters is
        /// copied as it is.
        /// </summary>
        private void pic_copy_Click(object sender, EventArgs e)
        {
            string placetocopy = rEdit.Text;
            if (placetocopy.IndexOf("\n") > -1 && placetocopy.IndexOf("\r") == -1)
            {
                //they need to be rerouted..
                placetocopy = placetocopy.Replace("\n", Environment.NewLine);
            }
            if (placetocopy.IndexOf("\r") > -1 && placetocopy.IndexOf("\n") == -1)
            {
                //they need to be rerouted..
                placetocopy = placetocopy.Replace("\r", Environment.NewLine);
            }

            Clipboard.SetText(placetocopy);
            cglobal.mglobal.RaiseMessage("Data has been copied to the clipboard.");
        }

        /// <summary>
        /// The threshold is compared against the string's character count. Longer text is written
        /// as UTF-8 without a BOM, which matches the default pEncoding that LoadPage reads with,
        /// and the form then pages through it. If that fails, the whole string is appended and the
        /// arrow buttons stay hidden.
        /// </summary>
        internal void LoadString(string s)
        {
            if (s.Length <= MAX_PAGE_SIZE)
            {
                rEdit.AppendText(s);
                cmdNext.Visible = false;
                cmdprevious.Visible = false;
            }
            else
            {
                try
                {
                    string tempfile = cglobal.mglobal.GenerateTempFile("");
                    System.IO.File.WriteAllText(tempfile, s, new System.Text.UTF8Encoding(false));
                  
                    pfilename = tempfile;
                    this.ParsePages(this.pfilename);

                    cmdprevious.Visible = true;
                    cmdNext.Visible = true;
                    this.LoadPage(1);
                }
                catch
                {
                    cglobal.mglobal.LogError("Error while attempting to process the results file");
                    rEdit.AppendText(s);
                    cmdNext.Visible = false;
                    cmdprevious.Visible = false;
                }
            }
        }

        internal string log_file_path = "";
        internal void LoadFile(string filename)
        {

            if (System.IO.File.Exists(filename))
            {
                // Stored even for small files, so cmdSave_Click copies this file instead of the
                // control's text.
                pfilename = filename;
                FileInfo f = new FileInfo(filename);

                // The size compared here is the file length in bytes, while a page holds up to
                // MAX_PAGE_SIZE characters.
                if (f.Length <= MAX_PAGE_SIZE)
                {
                    //this is smaller than our max page size
                    cmdNext.Visible = false;
                    cmdprevious.Visible = false;
                    // FileShare.ReadWrite lets the file be read while another writer still holds
                    // it open, as with the log file that pic_log_Click opens.
                    using (FileStream fs = File.Open(filename,
                   FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (StreamReader sr = new StreamReader(fs, pEncoding))
                    {
                        rEdit.AppendText(sr.ReadToEnd());
                        Application.DoEvents();
                    }
                }
                else
                {
                    try
                    {
                        this.ParsePages(filename);

                        cmdprevious.Visible = true;
                        cmdNext.Visible = true;
                        this.LoadPage(1);
                    }
                    catch
                    {
                        cmdprevious.Visible = false;
                        cmdNext.Visible = false;
                        using (FileStream fs = File.Open(filename,
                                FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        using (StreamReader sr = new StreamReader(fs, this.pEncoding))
                        {
                            rEdit.AppendText(sr.ReadToEnd());
                            Application.DoEvents();
                        }
                    }
                }
            }
            else
                cglobal.mglobal.RaiseError("Unable to load results file.");
        }


        /// <summary>
        /// Takes a 1-based page number. It enables or disables the arrow buttons against ipages,
        /// then reads up to MAX_PAGE_SIZE characters from that page's saved start.
        /// </summary>
        private void LoadPage(int v)
        {
            this.current_page = v;
            if (v == 1)
                cmdprevious.Enabled = false;
            else
                cmdprevious.Enabled = true;

            if (v == ipages)
                cmdNext.Enabled = false;
            else
                cmdNext.Enabled = true;

            v = v - 1;

            char[] pageBuffer = new char[MAX_PAGE_SIZE];
            using (FileStream f = File.Open(this.pfilename,
                FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader sr = new StreamReader(f, this.pEncoding))
            {
                // Reading starts from the saved start position of the requested page.
                if (v < page_starts.Count)
                    current_position = page_starts[v];
                // If v has no saved start, the position left by the last read is used.
                sr.SetPosition(current_position);
                int charsread = sr.ReadBlock(pageBuffer, 0, MAX_PAGE_SIZE);
                current_position = sr.GetPosition();
                // A new start is recorded only after reading the last page already known. Since
                // the arrows move one page at a time, page_starts grows in order: reading page 1
                // adds page 2's start.
                if (v + 1 == page_starts.Count)
                    page_starts.Add(current_position);
                rEdit.Text = new StringBuilder().Append(pageBuffer, 0, charsread).ToString();
            }
        }

        /// <summary>
        /// The page count is the byte length divided by MAX_PAGE_SIZE, plus one when that quotient
        /// is not zero. For example, 650000 bytes gives 2, and then 3 pages. This method is only
        /// called for files longer than MAX_PAGE_SIZE.
        /// </summary>
        private void ParsePages(string filename)
        {

            FileInfo f = new FileInfo(filename);
            long filesize = f.Length;

            ipages = (int)(filesize / MAX_PAGE_SIZE);

            if ((int)(filesize / MAX_PAGE_SIZE) != 0)
                ipages++;

        }

        internal StreamWriter logfilehandle = null;
        internal Encoding pEncoding = new UTF8Encoding(false);
        private const int MAX_PAGE_SIZE = 300000;
        private int current_page = 1;
        /// <summary>
        /// Stays -1 until ParsePages sets it, so on a single-page view no page number equals it.
        /// </summary>
        private int ipages = -1;
        private long current_position = 0;
        /// <summary>
        /// Start offsets of the pages read so far, indexed by page number minus one. It begins with
        /// 0 for page 1.
        /// </summary>
        private System.Collections.Generic.List<long> page_starts = new System.Collections.Generic.List<long> { 0 };
        private string pfilename = "";
        internal meEditor gEditor = null;
        internal string pEditorFile = "";
        internal RichEdit80 rEdit;

        private void pic_log_Click(object sender, EventArgs e)
        {
            if (this.logfilehandle != null)
            {
                // The writer is flushed first so the file on disk holds everything logged so far.
                // Its path comes from the underlying FileStream, and the cast throws if the writer
                // wraps another kind of stream.
                logfilehandle.Flush();
                string tempfile = ((FileStream)this.logfilehandle.BaseStream).Name;
                if (System.IO.File.Exists(tempfile))
                {
                    frmResults fr = new frmResults();
                    // Setting this after construction fires ck_wordwrap_CheckedChanged on the new
                    // form, so its control switches to no wrapping.
                    fr.ck_wordwrap.Checked = false;
                    fr.LoadFile(tempfile);
                    fr.Text = "Log File: " + System.IO.Path.GetFileName(tempfile);
                    fr.Show();
                }
                else
                    cglobal.mglobal.RaiseError("Log file not located.");
            }
        }

        private void cmdprevious_Click(object sender, EventArgs e)
        {
            this.LoadPage(this.current_page - 1);
            this.rEdit.SelectionStart = 0;
        }

        private void cmdNext_Click(object sender, EventArgs e)
        {
            this.LoadPage(this.current_page + 1);
            this.rEdit.SelectionStart = 0;
        }

        private void ck_wordwrap_CheckedChanged(object sender, EventArgs e)
        {
            string localVal = rEdit.Text;
            rEdit.WordWrap = ck_wordwrap.Checked;
            rEdit.Text = localVal;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            string filename = cglobal.mglobal.SaveFile(Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                    "Text File (*.txt)|*.txt|All Files (*.*)|*.*", "txt", "Save File");
            if (String.IsNullOrEmpty(filename))
                return;

            // When a backing file exists, the whole file is copied, with every page, not just the
            // page on screen. Results loaded as short strings have no backing file, so the
            // control's text is written instead.
            if (System.IO.File.Exists(this.pfilename))
            {
                try
                {
                    System.IO.File.Copy(this.pfilename, filename, true);
                }
                catch
                {
                    cglobal.mglobal.RaiseError("Error occurred...Unable to save file.");
                }
            } else
            {
                try
                {
                    System.IO.File.WriteAllText(filename, this.rEdit.Text);
                }
                catch
                {
                    cglobal.mglobal.RaiseError("Error occurred...Unable to save file.");
                }
            }
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no selection, this falls back to the whole-text copy and its line ending
            // changes.
            if (rEdit.SelectionLength > 0)
            {
                rEdit.Copy();
            }
            else
            {
                pic_copy_Click(sender, new EventArgs());
            }
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cmd_Print_Click(sender, new EventArgs());
        }

        private void SplitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void LnkFont_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (fontDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            var ctrlFont = this.fontDialog1.Font;
            rEdit.Font = ctrlFont;
        }

        private void rEdit_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            string rec = e.LinkText.Replace("www.GoToRecord", "");
            cglobal.mglobal.RaiseMessage("Jumping to Record: " + rec);

            if(cglobal.mglobal.IsNumeric(rec, "") == true)
            {
                rec = Convert.ToInt32(rec).ToString();
            }

            // One editor is reused across clicks. A new one is opened on pEditorFile only when
            // none exists yet or the last one was closed.
            if (gEditor == null || gEditor.IsDisposed)
            {
                gEditor = new MarcEdit.meEditor(null);
                gEditor.LoadFile(pEditorFile, false, false);
                gEditor.Show();
            }

            gEditor.JumpToRecord(rec);
        }
    }

}
