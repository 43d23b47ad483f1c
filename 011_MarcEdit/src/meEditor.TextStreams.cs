/*
 * Loads MARC text files into the editor and saves them back, and also harvests URLs into the
 * editor and opens online MARC tag help. Loading picks an encoding from the file extension. A
 * small file, or any file when preview is off or LoadOverride is set, is loaded whole or one page
 * at a time; a large file in preview mode shows only its first block. Saving uses the pEncoding
 * and IsPreview state the reader left behind. In normal mode it writes the control's lines. In
 * preview mode it rebuilds the output from gModFile or Loaded_File, because the control holds only
 * part of the data. When a control is right-to-left, the reader inserts direction marks around
 * indicators and subfield codes, and the writer strips them again.
 */
using MarcEdit.Properties;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MarcEdit
{
    public partial class meEditor : System.Windows.Forms.Form, Interfaces.IHost
    {
        /// <summary>
        /// Process URL
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            // Reads a single URL, or a file that lists one URL per line, from an input box and
            // appends each harvested result to rtxt_Edit. Results that look like MARCXML are first
            // converted to mnemonic text.
            string sinput = "";

            string message = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/url_message",
                "Enter URL to website or batch file.");
            string title = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/url_title",
                "Process URL(s)");

            string xslt_path = "";
            // The stylesheet path comes from the xslt/marcxml setting. A blank value or a path to
            // a missing file falls back to MARC21slim2Mnemonic.xsl under the application's xslt
            // folder.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xslt_path);

            if (xslt_path.Trim() == "" || !System.IO.File.Exists(xslt_path))
            {
                xslt_path = cglobal.mglobal.AppPath() + @"xslt\MARC21slim2Mnemonic.xsl";
            }

            if (MarcEdit.InputBox.ShowInputBox(message,
                title,
                out sinput) == DialogResult.OK)
            {
                int iError;

                // Any input that is not an existing local file is treated as one URL. It is
                // harvested with the editor's current encoding and the shared proxy, and the
                // method returns after a single append.
                if (!System.IO.File.Exists(sinput))
                {
                    meedit60.meedit60 editHost = cglobal.mglobal.CreateMEditObject();
                    editHost.FileEncoding = this.pEncoding;
                    editHost.PublicProxy = cglobal.PublicProxy;
                    sinput = editHost.HarvestfURL(sinput);
                    // Only harvested text that contains the MARC21 slim namespace is run through
                    // the stylesheet; anything else is appended exactly as it was returned.
                    if (this.IsMARCXML(sinput))
                    {
                        iError = 0;
                        sinput = cglobal.mglobal.CreateMARCEngine().ReadMARCXMLStreamtoMnemonic(sinput, xslt_path, false, ref iError , 1);
                    }
                    rtxt_Edit.AppendText(sinput);
                    return;
                }

                // The input names an existing file, so each of its lines is taken as a separate
                // URL, processed in file order.
                System.IO.StreamReader streams = new System.IO.StreamReader(sinput);
                string linestr_url = "";

                frmStatus statusbox = new frmStatus();
                statusbox.lbCaption.Text = "Starting harvest";
                statusbox.Show();
                Application.DoEvents();

                while (streams.Peek() > -1)
                {
                    linestr_url = streams.ReadLine();
                    // Blank or whitespace-only lines are skipped, so they neither trigger a
                    // harvest nor update the status caption.
                    if (linestr_url.Trim().Length > 0)
                    {
                        // A new edit host is created for every URL, each set up with the same
                        // encoding and proxy as in the single-URL case.
                        meedit60.meedit60 editHost = cglobal.mglobal.CreateMEditObject();
                        editHost.FileEncoding = this.pEncoding;
                        editHost.PublicProxy = cglobal.PublicProxy;
                        sinput = editHost.HarvestfURL(linestr_url);
                        if (this.IsMARCXML(sinput))
                        {
                            int iEr = 0;
                            sinput = cglobal.mglobal.CreateMARCEngine().ReadMARCXMLStreamtoMnemonic(sinput, xslt_path, false, ref iEr, 1);
                        }
                        rtxt_Edit.AppendText(sinput);
                        statusbox.lbCaption.Text = "Processed URL: " + linestr_url;
                        // DoEvents lets the status caption repaint between harvests, because the
                        // whole loop runs on the UI thread.
                        Application.DoEvents();
                    }
                }
                statusbox.Close();
                streams.Close();
            }
        }

        /// <summary>
        /// Returns true when the MARC21 slim namespace string occurs anywhere in s, with a
        /// case-sensitive match. For example, a record element that declares that namespace passes.
        /// A null s throws.
        /// </summary>
        private bool IsMARCXML(string s)
        {
            if (s.IndexOf("http://www.loc.gov/MARC21/slim") > -1)
                return true;

            return false;
        }



        /// <summary>
        /// Closes the given writer. Closing it also flushes any buffered text to the underlying
        /// file.
        /// </summary>
        public void CloseFile(System.IO.StreamWriter writer)
        {
            writer.Close();
        }

        /// <summary>
        /// Path of the working copy that WriteRichTextStream reads from when saving in preview
        /// mode. An empty string means there is no working copy.
        /// </summary>
        public string ModFile
        {
            get { return this.gModFile; }
            set { this.gModFile = value; }
        }

        /// <summary>
        /// Opens help for the MARC tag at the start of the selection. It fills {field} with the
        /// three-character tag and {fieldgroup} with the tag's first digit plus "xx". With no
        /// selection it opens url_fallback without touching the placeholders.
        /// </summary>
        private void GetOnlineHelp(string url, string url_fallback = "")
        {
            string field = this.rtxt_Edit.SelectedText;

            if (this.rtxt_Edit.SelectedText.Length == 0)
            {
                mglobal.OpenURL(url_fallback);
                return;
            }

            // Only the first four characters are kept, which is enough for a leading "=" plus a
            // three-character tag such as "=245".
            if (this.rtxt_Edit.SelectedText.Length > 4)
                field = this.rtxt_Edit.SelectedText.Substring(0, 4);

            field = field.Replace("=", "").Trim();
            // Precondition: after the "=" is removed and the text is trimmed, at least three
            // characters must remain, otherwise Substring throws. Example: "=245" becomes "245",
            // and {fieldgroup} becomes "2xx".
            field = field.Substring(0, 3);

            url = url.Replace("{field}", field);

            url = url.Replace("{fieldgroup}", field.Substring(0, 1) + "xx");

            mglobal.OpenURL(url);
        }
        /// <summary>
        /// Maps the selected tag to a Library of Congress bibliographic page name and anchor, then
        /// hands the URL to GetOnlineHelp. With no selection, the bibliographic index page is
        /// opened instead.
        /// </summary>
        private void mnuEditInfoLC_Click(object sender, System.EventArgs e)
        {
            string url = "http://www.loc.gov/marc/bibliographic/{label}.html#mrcb{field}";

            if (this.rtxt_Edit.SelectedText.Length == 0)
            {
                string value = @"http://www.loc.gov/marc/bibliographic/";
                GetOnlineHelp(url, value);
                return;
            }


            // Reading the range from Text at SelectionStart gives the same characters as
            // SelectedText. The tag parsing below needs at least three characters after the "=" is
            // removed, just as in GetOnlineHelp.
            string field = this.rtxt_Edit.Text.Substring(this.rtxt_Edit.SelectionStart, this.rtxt_Edit.SelectionLength);

            string urlend = "";

            field = field.Replace("=", "").Trim();
            field = field.Substring(0, 3);


            //Figure out the right url to use...
            try
            {
                // A tag that is not numeric, such as "LDR", makes Convert throw, and the catch
                // below picks the home page.
                int i = Convert.ToInt32(field);
                // Each range picks one page name. Example: "245" gives 245, which falls in
                // 200–249, so the page is ecbdtils and the anchor is mrcb245. Values no branch
                // matches, such as 0 or 900 and above, fall through to ecbdhome.
                if (i > 0 && i < 10)
                    urlend = "ecbdcntr";
                else if (i >= 10 && i < 50)
                    urlend = "ecbdnumb";
                else if (i >= 50 && i < 100)
                    urlend = "ecbdclas";
                else if (i >= 100 && i < 199)
                    urlend = "ecbdmain";
                else if (i >= 200 && i < 250)
                    urlend = "ecbdtils";
                else if (i >= 250 && i < 300)
                    urlend = "ecbdimpr";
                else if (i >= 300 && i < 399)
                    urlend = "ecbdphys";
                else if (i >= 400 && i < 499)
                    urlend = "ecbdsers";
                else if (i >= 500 && i < 539)
                    urlend = "ecbdnot1";
                else if (i >= 540 && i < 599)
                    urlend = "ecbdnot2";
                else if (i >= 600 && i < 699)
                    urlend = "ecbdsubj";
                else if (i >= 700 && i < 760)
                    urlend = "ecbdadde";
                else if (i >= 760 && i < 799)
                    urlend = "ecbdlink";
                else if (i >= 800 && i < 840)
                    urlend = "ecbdsrae";
                else if (i >= 840 && i < 900)
                    urlend = "ecbdhold";
                else
                    urlend = "ecbdhome";

            }
            catch
            {
                // Non-numeric tags land here, so the leader and any other text that is not a
                // number open the home page.
                urlend = "ecbdhome";
            }

            // Only {label} is filled here; GetOnlineHelp then fills {field} from the same
            // selection.
            url = url.Replace("{label}", urlend);

            // The empty fallback is never used on this call, because the selection is known to be
            // non-empty at this point.
            GetOnlineHelp(url, "");

        }


        /// <summary>
        /// Opens the catalog calculator as a modeless window, so the editor stays usable while it
        /// is open.
        /// </summary>
        private void mnuToolsCalculator_Click(object sender, EventArgs e)
        {
            MarcEdit.frmCatalogCalculator objfrm = new MarcEdit.frmCatalogCalculator();
            objfrm.Show();
        }

        //Menu Method
        private void cEditMenuUndo_Click(object sender, EventArgs e)
        {
        }

        //Write or Append Rich Textbox
        private void WriteRichTextStream(RichTextBox objRich, string sfilename)
        {

            // The two-argument save always passes ClearMod as true, so a successful normal-mode
            // save also removes the working copy in gModFile.
            this.WriteRichTextStream(objRich, sfilename, true);
        }



        /// <summary>
        /// Saves to sfilename. It first sets pEncoding from the extension. It then writes either
        /// the control's text (normal mode or LoadOverride) or the full underlying file (preview
        /// mode), because in preview mode the control holds only part of the file. When ClearMod is
        /// true, the working copy is also discarded or moved into place.
        /// </summary>
        private void WriteRichTextStream(RichTextBox objRich, string sfilename, bool ClearMod)
        {
            //string set up
            string lowercase_filename = sfilename.ToLower();


            int CodePageID = 1252;

            //Since we're saving data...files need to become unicode 8...so we're going to do that 
            //We're going to do checks...it'll take time, but it is what it is right now...

            if (lowercase_filename.EndsWith(".mrk") || lowercase_filename.EndsWith(".mrk8") || lowercase_filename.EndsWith(".tmp") || lowercase_filename.EndsWith(".xml") || lowercase_filename.EndsWith(".mrcx"))
            {
                //SOME CLEAN FILES DON'T HAVE THIS SET...FORCING UNICODE 8

                if (pEncoding == null || pEncoding.CodePage == 65001)
                {
                    // For mnemonic, temp and XML extensions, a missing encoding or a UTF-8 one
                    // becomes UTF-8 without a byte order mark. Any other encoding already chosen
                    // for the file is kept.
                    pEncoding = new UTF8Encoding(false);
                    CodePageID = 65001;
                }
                else if (pEncoding == null)
                {
                    pEncoding = new UTF8Encoding(false);
                    CodePageID = 65001;
                }
                else
                    CodePageID = pEncoding.CodePage;
            }
            else if (lowercase_filename.EndsWith(".bmrk"))
            {
                // Binary mnemonic and plain-text files are always saved as Windows-1252, replacing
                // whatever encoding was loaded.
                CodePageID = 1252;
                pEncoding = System.Text.Encoding.GetEncoding(CodePageID);
            }
            else if (lowercase_filename.EndsWith(".txt"))
            {
                CodePageID = 1252;
                pEncoding = System.Text.Encoding.GetEncoding(CodePageID);
            }
            else //unknown...do unicode 8
            {
                // Any other extension is saved as UTF-8 without a byte order mark.
                CodePageID = 65001;
                pEncoding = new System.Text.UTF8Encoding(false);
            }

            // The control holds the whole document only when preview is off or LoadOverride is
            // set. Only then is its text the right thing to write out.
            if (!IsPreview || this.LoadOverride)
            {
                //R2L Added
                if (objRich.RightToLeft == RightToLeft.No)
                {
                    try
                    {
                        StringBuilder sb = new StringBuilder(objRich.TextLength);
                        System.Windows.Forms.Application.DoEvents();
                        // The writer is created with append set to false, so any existing file at
                        // sfilename is overwritten from the start.
                        System.IO.StreamWriter streams = new System.IO.StreamWriter(sfilename, false, pEncoding);

                        //We're going to test making this more efficient
                        string[] lines = new string[objRich.Lines.Length];
                        objRich.Lines.CopyTo(lines, 0);
                        // A text that ends in a line break gives an empty last entry, which is no
                        // line of its own; writing it would add a blank line on each save.
                        if (lines.Length > 0 && lines[lines.Length - 1] == "")
                            Array.Resize(ref lines, lines.Length - 1);
                        int i = 1;
                        foreach (string s in lines)
                        {
                            // When the document has right-to-left content, or the line contains a
                            // right-to-left override, left-to-right and right-to-left marks
                            // (U+200E, U+200F) are removed before the line is written.
                            if (this.pbHasRight2Left || s.IndexOf((char)0x202E) > -1)
                            {
                                string ln = s.Replace(((char)0x200E).ToString(), "").Replace(((char)0x200F).ToString(), "");
                                sb.AppendLine(ln);
                                i++;
                            }
                            else
                            {
                                sb.AppendLine(s);
                                i++;
                            }

                            // Output is flushed in batches. i starts at 1 and is incremented once
                            // per line, so it reaches 1000 after the 999th line. At that point the
                            // batch is normalized, written, and the count restarts at 1.
                            if (i % 1000 == 0)
                            {
                                streams.Write(MarcEdit.Essentials.StringNormalizations.WrapNormalization(sb.ToString(), pEncoding));
                                sb.Clear();
                                i = 1;
                            }

                        }

                        //added this in earlier
                        if (sb.Length > 0)
                        {
                            // Whatever remains after the last full batch is written here. This
                            // keeps the final lines when the total is not a multiple of 999.
                            streams.Write(MarcEdit.Essentials.StringNormalizations.WrapNormalization(sb.ToString(), pEncoding));
                            sb.Clear();
                            i = 1;
                        }
                        streams.Close();
                    }
                    catch (Exception )
                    {
                        //fall back method...
                        System.IO.StreamWriter stream = new StreamWriter(sfilename, false, pEncoding);
                        // If anything in the batched path throws, the whole control text is
                        // normalized and written in one piece to a fresh writer, which truncates
                        // the file again.
                        stream.Write(MarcEdit.Essentials.StringNormalizations.WrapNormalization(objRich.Text, pEncoding));
                        stream.Close();
                    }
                }
                else
                {
                    //RTL Writing
                    System.IO.StreamWriter streams = new StreamWriter(sfilename, false, pEncoding);
                    // Right-to-left controls save line by line and strip the override (U+202E) and
                    // pop (U+202C) marks that the reader inserted.
                    string ln = "";
                    foreach (string line in objRich.Lines)
                    {
                        if (line.IndexOf((char)0x202E) > -1)
                        {
                            ln = line.Replace("  \u202E", "  ").Replace(" \u202E", "").Replace("\u202C ", "").Replace(((char)0x202E).ToString(), "").Replace(((char)0x202C).ToString(), "");
                            streams.WriteLine(MarcEdit.Essentials.StringNormalizations.WrapNormalization(ln, pEncoding));
                        }
                        else
                            streams.WriteLine(MarcEdit.Essentials.StringNormalizations.WrapNormalization(line, pEncoding));

                    }
                    streams.Close();
                }

                // After a normal-mode save, the working copy is deleted. Any error during the
                // delete is swallowed, so a failure leaves gModFile as it was.
                if (ClearMod)
                {
                    if (this.gModFile != "")
                    {
                        try
                        {
                            // If File Exists, delete the file.
                            if (System.IO.File.Exists(this.gModFile))
                            {
                                // Delete the file.	
                                System.IO.File.Delete(this.gModFile);
                                // gModFile is cleared only when the file existed and the delete
                                // succeeded.
                                this.gModFile = "";
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            else
            {
                // In preview mode the control shows only part of the file, so the save draws on
                // the complete working copy or source file rather than the control.
                string val = "";
                string file = "";

                if (txt_change)
                {
                    //if this is true, the file has changed, so we're going to need to save it again;

                    if (this.gModFile != "")
                    {
                        // Edits in preview mode are taken to be in the working copy, so it becomes
                        // the source for the save.
                        file = this.gModFile;
                    }
                    else
                    {
                        // With no working copy, the loaded file is first copied to a new temp
                        // file, and that copy is read instead.
                        file = cglobal.mglobal.GenerateTempFile("");
                        if (System.IO.File.Exists(Loaded_File))
                        {
                            System.IO.File.Copy(Loaded_File, file, true);
                        }
                    }

                    // The source is read and the target is written with the same encoding,
                    // pEncoding, so no transcoding takes place here.
                    StreamWriter streams = new System.IO.StreamWriter(sfilename, false, pEncoding);
                    StreamReader reader = new StreamReader(file, pEncoding);
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "usePreviewSize", (1024000).ToString(), ref val);
                    if (!cglobal.mglobal.IsNumeric(val))
                        val = (1024000).ToString();

                    // Lines are collected and written in batches of 5000. Each batch passes
                    // through WrapNormalization, and a final partial batch is written after the
                    // loop.
                    int offset = 5000;
                    int strLen = 0;
                    StringBuilder s = new StringBuilder(15000);

                    while (reader.Peek() > -1)
                    {
                        s.AppendLine(reader.ReadLine());
                        strLen++;
                        if (strLen >= offset)
                        {
                            streams.Write(MarcEdit.Essentials.StringNormalizations.WrapNormalization(s.ToString(), pEncoding));
                            strLen = 0;
                            s.Clear();
                        }
                    }

                    if (s.Length > 0)
                        streams.Write(MarcEdit.Essentials.StringNormalizations.WrapNormalization(s.ToString(), pEncoding));

                    reader.Close();

                    streams.Close();

                }
                else
                {
                    //The file required little to no changes...just copy the mod file or sourcefile over
                    if (this.gModFile != "" && System.IO.File.Exists(this.gModFile))
                    {
                        // An unchanged preview save moves the working copy into place, first
                        // deleting any existing target because File.Move fails when the
                        // destination exists. When ClearMod is false, nothing is written in this
                        // branch.
                        if (ClearMod)
                        {
                            if (System.IO.File.Exists(sfilename))
                                System.IO.File.Delete(sfilename);

                            System.IO.File.Move(this.gModFile, sfilename);
                        }
                    }
                    else
                    {
                        // With no working copy, the loaded file is normalized into the target. If
                        // the target is the loaded file itself, no file operation is done.
                        if (this.Loaded_File != sfilename)
                        {
                            MarcEdit.Essentials.StringNormalizations.NormalizeFile(this.Loaded_File, sfilename, pEncoding);
                        }
                    }

                }
            }
        }


        //Read File Methods

        private void ReadTextStream(TextBox objRich, string sfilename)
        {
            // Loads sfilename into a plain TextBox, either whole or as a size-limited preview, and
            // resets the right-to-left and preview flags first.
            pbHasRight2Left = false;
            IsPreview = false;

            objRich.Text = "";


            long lSize = 0;

            // The file is opened read-only with read sharing, so other readers can keep it open.
            // Its length is used in the size test and in the status text.
            System.IO.FileStream fStream = new System.IO.FileStream(sfilename, System.IO.FileMode.Open, FileAccess.Read, FileShare.Read);
            lSize = fStream.Length;

            string val = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "usePreview", "no", ref val);
            val = val.ToLower();
            // Only "yes" turns preview on, with any case allowed. Any other value is treated as
            // "no".
            switch (val)
            {
                case "yes":
                    IsPreview = true;
                    break;
                case "no":
                    IsPreview = false;
                    break;
                default:
                    IsPreview = false;
                    val = "no";
                    break;
            }

            string val1 = "";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "usePreviewSize", (1024000).ToString(), ref val1);
            // A non-numeric usePreviewSize falls back to 1024000. The value is then compared as an
            // int, in characters against a length measured in bytes.
            if (!cglobal.mglobal.IsNumeric(val1))
                val1 = (1024000).ToString();


            // A full load happens when preview is off, when LoadOverride is set, or when the file
            // is no larger than the preview size. Example: a 900000-byte file with the default
            // 1024000 loads whole.
            if (val == "no" || this.LoadOverride == true || fStream.Length <= Convert.ToInt32(val1))
            {
                // The preview panel is hidden and its height given back to the text box. Checking
                // Visible first prevents the box from being shifted twice.
                if (this.pPreview.Visible)
                {
                    objRich.Top -= pPreview.Height;
                    objRich.Height += pPreview.Height;
                    this.pPreview.Visible = false;
                }

                IsPreview = false;

                // The full load always decodes as UTF-8, whatever the extension.
                StreamReader streamReader = new StreamReader(fStream, System.Text.Encoding.UTF8);

                objRich.Text = streamReader.ReadToEnd();

                streamReader.Close();
                fStream.Close();
            }
            else
            {
                //go with the preview
                if (!this.pPreview.Visible)
                {
                    objRich.Top += pPreview.Height;
                    objRich.Height -= pPreview.Height;
                    this.pPreview.Visible = true;
                }

                Application.DoEvents();
                StringBuilder stringBuilder = new StringBuilder();
                // The preview reads at most one character fewer than the preview size. With the
                // default 1024000, at most 1023999 characters are loaded into the text box.
                char[] newbuffer = new Char[Convert.ToInt32(val1)];
                StreamReader sr = new StreamReader(fStream, System.Text.Encoding.UTF8);
                int lenSize = sr.ReadBlock(newbuffer, 0, newbuffer.Length - 1);

                objRich.Text = stringBuilder.Append(newbuffer).ToString();

                IsPreview = true;

                sr.Close();
                fStream.Close();

                //Update the status
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "meEditor", "lb_types", "{loaded_bytes} of {file_bytes} bytes have been loaded.", ref val);

                // Fills the status template. Example: a 5000000-byte file previewed with the
                // default size gives "1023999 of 5000000 bytes have been loaded.", where
                // loaded_bytes counts characters read.
                val = val.Replace("{loaded_bytes}", lenSize.ToString()).Replace("{file_bytes}", lSize.ToString());
                lb_bytes.Text = val;
            }
        }




        /// <summary>
        /// Loads sfilename into the rich editor. It picks pEncoding from the extension, removes a
        /// leading byte order mark, and then loads the file in one of two ways. In the full path, a
        /// mnemonic file loads whole or as the current page, and any other file loads in raw
        /// chunks. In the preview path, only the first block is shown. The path chosen also sets
        /// IsPreview, which WriteRichTextStream depends on later.
        /// </summary>
        private void ReadRichTextStream(RichTextBox objRich, string sfilename)
        {
            string val = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "enable_legacy_paging", "0", ref val);
            val = "0";
            if (val == "1")
            {
                this.ReadRichTextStream_Legacy(objRich, sfilename);
                return;
            }

            this.pbHasRight2Left = false;
            //New RichText Reader Method:
            string lowercase_filename = sfilename.ToLower();
            objRich.Text = "";

            int CodePageID = 1252;

            if (lowercase_filename.EndsWith(".mrk") || lowercase_filename.EndsWith(".mrk8") || lowercase_filename.EndsWith(".tmp") || lowercase_filename.EndsWith(".xml") || lowercase_filename.EndsWith(".mrcx"))
            {
                // The extension rules match WriteRichTextStream, using the CP_UTF8 constant.
                // Mnemonic, temp and XML files keep a non-UTF-8 encoding already in use, and
                // otherwise get UTF-8 without a byte order mark.
                if (pEncoding == null || pEncoding.CodePage == CP_UTF8)
                {
                    CodePageID = CP_UTF8;
                    pEncoding = new UTF8Encoding(false);
                }
                else
                    CodePageID = pEncoding.CodePage;
            }
            else if (lowercase_filename.EndsWith(".bmrk"))
            {
                // Binary mnemonic files always load as Windows-1252.
                CodePageID = 1252;
                pEncoding = System.Text.Encoding.GetEncoding(CodePageID);
            }
            else if (lowercase_filename.EndsWith(".txt"))
            {
                CodePageID = 1252;
                pEncoding = System.Text.Encoding.GetEncoding(CodePageID);
            }
            else //unknown...do unicode 8
            {
                // Files with unrecognized extensions load as UTF-8 without a byte order mark.
                CodePageID = CP_UTF8;
                pEncoding = new System.Text.UTF8Encoding(false);
            }

            long lSize = 0;

            //strip the byte order mark if the file starts with one
            System.IO.FileStream bomStream = new System.IO.FileStream(sfilename, System.IO.FileMode.Open, FileAccess.Read);
            // Only the first byte is read. When it is 0xEF, the file is handed to FilterBom before
            // the real read, so the text that is loaded does not start with the mark.
            bomStream.Seek(0, SeekOrigin.Begin);
            byte[] firstByte = new byte[1];
            bomStream.Read(firstByte, 0, 1);
            bomStream.Close();
            if (firstByte[0] == 0xEF)
            {
                cglobal.mglobal.FilterBom(sfilename);
            }

            // The file is reopened after FilterBom, so the size used for the preview decision is
            // that of the file as it now stands.
            System.IO.FileStream fStream = new System.IO.FileStream(sfilename, System.IO.FileMode.Open, FileAccess.Read, FileShare.Read);
            lSize = fStream.Length;
            fStream.Close();

            string val_preview = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "usePreview", "no", ref val_preview);
            val_preview = val_preview.ToLower();
            // A preview that is already active stays on even when the setting says "no", so
            // reloading a previewed file keeps showing the preview.
            if (IsPreview)
                val_preview = "yes";

            switch (val_preview)
            {
                case "yes":
                    IsPreview = true;
                    break;
                case "no":
                    IsPreview = false;
                    break;
                default:
                    IsPreview = false;
                    val_preview = "no";
                    break;
            }

            string preview_size = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "usePreviewSize", (1024000).ToString(), ref preview_size);

            string records_per_page = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "100", ref records_per_page);
            // The records-per-page setting, 100 by default, is shown in txtCPP and used below to
            // work out the page count.
            txtCPP.Text = records_per_page;

            if (!cglobal.mglobal.IsNumeric(preview_size))
                preview_size = (1024000).ToString();

            // Same full-or-preview test as ReadTextStream, but here the preview size is compared
            // with the byte length measured after the byte order mark was handled.
            if (!IsPreview || this.LoadOverride || lSize <= Convert.ToInt32(preview_size))
            {
                // The panel is collapsed and the editor grows into its space. Invalidate and
                // DoEvents repaint the change before the possibly long load starts.
                if (this.pPreview.Visible)
                {
                    objRich.Top -= pPreview.Height;
                    objRich.Height += pPreview.Height;
                    this.pPreview.Visible = false;
                    this.pPreview.Invalidate();
                    Application.DoEvents();
                }

                IsPreview = false;

                try
                {
                    int buffer_size = 1048576;
                    // Mnemonic files go through paging. Other files are streamed in raw
                    // 1048576-byte chunks further below.
                    if (cglobal.mglobal.IsMnemonicFile(sfilename))
                    {
                        // The record count and page count are computed only while MaxPage is not
                        // yet positive. Otherwise the stored TotalRecords is reused, which avoids
                        // rescanning the file when moving between pages.
                        if (MaxPage <= 0)
                        {
                            string legacy_paging = "0";
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "enable_legacy_paging", "0", ref legacy_paging);
                            TotalRecords = RecordCount(sfilename, true, Convert.ToInt32(records_per_page), System.Text.Encoding.GetEncoding(CodePageID));
                            SetMaxPage(Convert.ToInt32(records_per_page), TotalRecords);
                        }
                        else
                        {
                            SetMaxPage(Convert.ToInt32(records_per_page), TotalRecords);
                        }

                        if (objRich.RightToLeft == RightToLeft.No)
                        {
                            StreamReader reader = new StreamReader(sfilename, pEncoding);
                            // A single page means the whole file is loaded. UTF-8 text is passed
                            // through Right2Left first, and File_Positions is reset to an empty
                            // list.
                            if (MaxPage <= 1)
                            {
                                if (pEncoding.CodePage == CP_UTF8)
                                {
                                    string text = reader.ReadToEnd();
                                    text = Right2Left(text);
                                    objRich.AppendText(text);
                                }
                                else
                                {
                                    objRich.Text = reader.ReadToEnd();
                                }
                                File_Positions = new System.Collections.ArrayList();
                            }
                            else
                            {
                                // File_Positions must hold a Page_Positions entry at index
                                // CurrentPage. Otherwise the lookup or the cast throws, and the
                                // catch below loads the whole file instead.
                                Page_Positions position = (Page_Positions)File_Positions[Convert.ToInt32(CurrentPage)];
                                string[] lines = System.IO.File.ReadLines(sfilename, pEncoding)
                                    .Skip((int)position.start_position)
                                    .Take((int)position.end_position - (int)position.start_position)
                                    .ToArray();
                                // Lines are joined with newlines, so the page text has no trailing
                                // line break.
                                string text = string.Join(Environment.NewLine, lines);
                                objRich.SuspendLayout();
                                if (pEncoding.CodePage == CP_UTF8)
                                {
                                    text = Right2Left(text);
                                    objRich.AppendText(text);
                                }
                                else
                                {
                                    objRich.AppendText(text);
                                }
                                objRich.ResumeLayout(true);
                            }
                            reader.Close();
                        }
                        else
                        {
                            StreamReader reader = new StreamReader(sfilename, pEncoding, false);
                            StringBuilder sb = new StringBuilder(10000);
                            string line = "";
                            while (reader.Peek() > -1)
                            {
                                line = reader.ReadLine();
                                if (line.IndexOf('$') > -1)
                                {
                                    line = line.Insert(6, ((char)0x202E).ToString());
                                    line = line.Insert(9, ((char)0x202C).ToString());
                                    Regex subfield_regex = new Regex(@"(\$[a-z0-9]){1}");
                                    line = subfield_regex.Replace(line, " \u202E$1\u202C ");
                                }
                                // The leader tag is shown as "=000" in right-to-left mode. Nothing
                                // in the writer turns it back into "=LDR".
                                line = line.Replace("=LDR", "=000");
                                sb.Append(line + Environment.NewLine);
                                // Text is appended to the control in blocks of at least 10000
                                // characters, which keeps the number of AppendText calls down.
                                if (sb.Length >= 10000)
                                {
                                    objRich.AppendText(sb.ToString());
                                    sb.Remove(0, sb.Length);
                                }
                            }
                            if (sb.Length > 0)
                                objRich.AppendText(sb.ToString());
                            reader.Close();
                        }
                    }
                    else
                    {
                        // Files other than mnemonic ones are read as raw byte chunks. Each chunk
                        // is decoded on its own with the code page chosen above and appended to
                        // the editor.
                        int chunk_count = 0;
                        File_Positions = new System.Collections.ArrayList();
                        fStream = new System.IO.FileStream(sfilename, System.IO.FileMode.Open, FileAccess.Read, FileShare.Read);
                        while (fStream.Position != fStream.Length)
                        {
                            byte[] buffer = new byte[buffer_size];
                            string chunk = "";
                            int bytes_read = fStream.Read(buffer, 0, buffer_size);
                            if (bytes_read > 0)
                            {
                                chunk = System.Text.Encoding.GetEncoding(CodePageID).GetString(buffer, 0, bytes_read);
                                objRich.AppendText(chunk);
                                // Setting SelectionStart to 1 after each append keeps the caret
                                // near the top of the document rather than at the end of the text
                                // just added.
                                objRich.SelectionStart = 1;
                                LoadStatus.Invoke(this, new StatusEventArgs("Loading file..." + ConvertBytesToMegabytes(fStream.Position).ToString("0.00") + " megabytes have been loaded."));
                                // chunk_count goes from 0 up to 4 over the first four chunks, so
                                // DoEvents runs on every fifth chunk, after which the count
                                // resets.
                                if (chunk_count >= 4)
                                {
                                    Application.DoEvents();
                                    chunk_count = 0;
                                }
                                else
                                {
                                    chunk_count++;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    //fall back method...
                    StreamReader fallback = new StreamReader(sfilename, pEncoding);
                    // Any failure in the loading paths above ends here, and the whole file is read
                    // with pEncoding. Assigning Text replaces anything that was appended before
                    // the failure.
                    objRich.Text = fallback.ReadToEnd();
                    fallback.Close();
                }
                fStream.Close();
            }
            else
            {
                //go with the preview
                if (!this.pPreview.Visible)
                {
                    objRich.Top += pPreview.Height;
                    objRich.Height -= pPreview.Height;
                    this.pPreview.Visible = true;
                }

                // On Windows, page positions are dropped and groupBox1 is hidden, with rtxt_Edit
                // growing by its height, because a preview is not paged.
                if (cglobal.IsWindows)
                {
                    if (File_Positions.Count > 0)
                        File_Positions.Clear();

                    if (this.groupBox1.Visible)
                    {
                        this.groupBox1.Visible = false;
                        this.rtxt_Edit.Height = this.rtxt_Edit.Height + this.groupBox1.Height;
                    }
                }

                int lenSize = 0;
                if (objRich.RightToLeft == RightToLeft.No)
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    // Like ReadTextStream, the preview fills at most preview_size minus one
                    // characters, and IsPreview is set to true so that saving works from the full
                    // file.
                    char[] newbuffer = new Char[Convert.ToInt32(preview_size)];
                    StreamReader sr = new StreamReader(sfilename, pEncoding);
                    lenSize = sr.ReadBlock(newbuffer, 0, newbuffer.Length - 1);
                    objRich.Text = stringBuilder.Append(newbuffer).ToString();
                    IsPreview = true;
                    sr.Close();
                    fStream.Close();
                }
                else
                {
                    // The right-to-left preview reads every line and applies the same marking as
                    // the paged path, except that the first mark goes in at index 5.
                    StreamReader sr = new StreamReader(sfilename, pEncoding);
                    StringBuilder stringBuilder = new StringBuilder();
                    string line = "";
                    while (sr.Peek() > -1)
                    {
                        line = sr.ReadLine();
                        if (line.IndexOf('$') > -1)
                        {
                            line = line.Insert(5, ((char)0x202E).ToString());
                            line = line.Insert(9, ((char)0x202C).ToString());
                            Regex subfield_regex = new Regex(@"(\$[a-z0-9]){1}");
                            line = subfield_regex.Replace(line, " \u202E$1\u202C ");
                        }
                        stringBuilder.Append(line + Environment.NewLine);
                        // A batch is appended when it reaches preview_size characters or at end of
                        // file. Each append overwrites lSize with that batch's length.
                        if (stringBuilder.Length >= Convert.ToInt32(preview_size) || sr.Peek() == -1)
                        {
                            objRich.AppendText(stringBuilder.ToString());
                            lSize = stringBuilder.Length;
                            stringBuilder.Clear();
                        }
                    }
                    sr.Close();
                }

                //Update the status
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "meEditor", "lb_types", "{loaded_bytes} of {file_bytes} bytes have been loaded.", ref val_preview);
                // The same status template as ReadTextStream, reporting characters read against
                // lSize.
                val_preview = val_preview.Replace("{loaded_bytes}", lenSize.ToString()).Replace("{file_bytes}", lSize.ToString());
                lb_bytes.Text = val_preview;
            }

            // The undo history is cleared, so neither the load nor an edit of the file before
            // can be undone.
            objRich.ClearUndo();
            if (cglobal.IsWindows)
            {
                // Formatting is cleared.
                RichTextExtensions.ClearAllFormatting(objRich, objRich.Font);
                // On Windows, all formatting is reset to the control's font and the menus are
                // refreshed to match the newly loaded state.
                SetMenus();
            }
        }

        /// <summary>
        /// Sets the status bar label from any thread. A task started on a pool thread calls Invoke
        /// on SBar1, which runs the update on the UI thread. The method returns without waiting for
        /// the label to change.
        /// </summary>
        private void SafeUpdateBarStatus(string s)
        {

            Task t = new Task(() =>
            {
                this.SBar1.Invoke((MethodInvoker)delegate
                {
                    sbar1_label.Text = s;
                });
            });

            t.Start();
        }

        private void MyLockWindowUpdate(IntPtr zero)
        {

            // The native LockWindowUpdate call runs only when cglobal.IsWindows is true. Passing
            // IntPtr.Zero releases a window lock that is currently held.
            if (cglobal.IsWindows)
            {
                LockWindowUpdate(zero);
            }
        }
    }
}
