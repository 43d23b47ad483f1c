/*
 * Loads a file into the rtxt_Edit editor, turning binary MARC, MARCXML, MODS and BIBFRAME RDF into
 * mnemonic text through temporary files and a mengine60 engine, and writes MARCXML or MODS back
 * out by running that chain in reverse. LoadFile records the XML kind in g_enumXML, and
 * SaveXMLFile later reads that field to choose its pipeline. For paged editing,
 * Consolidate_TempFiles rebuilds the whole file by copying the edited pages named in Page_Table
 * and reading the untouched line ranges listed in File_Positions from the source. LoadFile
 * suspends layout and window updates before it converts anything, so its early returns after that
 * point call RestoreAfterFailedLoad to undo them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using MarcEdit.Essentials;
using mengine60;
using static MarcEdit.mglobal;

namespace MarcEdit;

public partial class meEditor : Form, Interfaces.IHost
{
    #region Interfaces.IHost implementation

    /// <summary>
    /// Chooses a conversion path by file extension, fills rtxt_Edit with the resulting text and
    /// then resets menus, the lock state and the layout. showstatus puts the load time on the
    /// status bar, setFileName updates the recent list, Loaded_File and the window title, and
    /// btext_changed becomes the final value of txt_change. Conversions write to temporary files,
    /// and sfilename is then pointed at the temporary file that was loaded, so the title and status
    /// text name that file.
    /// </summary>
    public void LoadFile(string sfilename, bool showstatus, bool setFileName, bool btext_changed)
    {
        // The timing message on the status bar is only shown on Windows; on other platforms it is
        // switched off whatever the caller asked for.
        if (!cglobal.IsWindows)
            showstatus = false;

        // Cleared at the very start, so even a call that returns early below leaves records_keys
        // empty.
        records_keys = null;

        string msg = "";

        // A normal load goes ahead only when IsChanged(this) returns true; a silent load skips
        // that check.
        if (loadSilent == false && IsChanged(this) == false)
            return;


        // A blank path returns quietly, while a non-blank path that does not exist gets a
        // localized message with {file_path} filled in. Either way nothing on the form has been
        // touched yet.
        if (File.Exists(sfilename) == false)
        {
            if (sfilename.Trim().Length == 0) return;
            msg = cglobal.cxmlini.LoadDictionary(
                        cglobal.objDoc,
                        "messages",
                        "general/file_not_found_error",
                        sfilename + " cannot be found.");
            msg = msg.Replace("{file_path}", sfilename);
            cglobal.mglobal.RaiseMessage(msg);

            return;
        }

        // The large-file prompt below runs only when the evaluate4preview setting is "1", which is
        // also its default.
        string pos4preview = "1";

        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),
                     "settings",
                     "evaluate4preview",
                     "1",
                     ref pos4preview);

        if (pos4preview == "1")
        {
            // The size limit depends on the paging mode: 100,000,000 bytes when legacy paging is
            // enabled and 500,000,000 otherwise. For example, a 300,000,000-byte file triggers the
            // prompt only under legacy paging.
            int bytes = 100000000;

            string page_legacy = "";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),
                "settings",
                "enable_legacy_paging",
                "0",
                ref page_legacy);

            if (page_legacy == "0")
            {
                bytes = 500000000;
            }
            
            System.IO.FileInfo f = new System.IO.FileInfo(sfilename);

            // The prompt is skipped when preview mode is already on, during silent loads, or once
            // bdecision is set. Because bdecision is set after either answer, the user is asked at
            // most once while that flag stays true.
            if (f.Length >= bytes && IsPreview == false && bdecision == false && loadSilent == false)
            {
                if (MessageBox.Show("Loading large files in paging mode can take time.  Would you like to edit this file in preview mode?",
                                             "Loading large files",
                                             MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    IsPreview = true;
                }
                else
                {
                    // Declining preview turns word wrap off on both the menu item and the editor
                    // control, so the two stay in step.
                    mnuEditWrap.Checked = false;
                    rtxt_Edit.WordWrap = false;
                }

                bdecision = true;
            }
        }

        // Rebuilds the recent list with the new file first, followed by the older entries from
        // gRecentF, dropping blanks and any copy of this same path, all joined by ";". For
        // example, opening b.mrk with the recent entries a.mrk and b.mrk saves "b.mrk;a.mrk".
        // previewed_mrc_file_name is cleared here, and only the .mrc path sets it again.
        if (setFileName == true)
        {
            string sTemp = "";
            sTemp = sfilename;
            previewed_mrc_file_name = "";
            foreach (DictionaryEntry de in gRecentF)
            {
                msg = de.Value.ToString();
                if (msg.Length == 0) continue;
                if (msg == sfilename) continue;

                sTemp = sTemp + ";" + msg;
            }
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recentlist", sTemp);

        }
        // The editor is emptied and made writable before any conversion runs, so a failed
        // conversion leaves it blank rather than showing the previous file.
        rtxt_Edit.Text = "";
        rtxt_Edit.ReadOnly = false;
        // The wait cursor, SuspendLayout and BeginUpdate set here are undone either by the tail of
        // this method or by RestoreAfterFailedLoad on an early return.
        this.Cursor = Cursors.WaitCursor;
        Region icr = new Region(ClientRectangle);
        SuspendLayout();

        if (cglobal.IsWindows)
            BeginUpdate();
        // The extension checks are case-sensitive, so a name such as DATA.MRK falls through to the
        // final branch and is loaded as plain text with edit_stream set to txt.
        if (sfilename.EndsWith(".mrk") || sfilename.EndsWith(".mrk8"))
        {

            System.DateTime start = new System.DateTime();
            System.DateTime finish = new System.DateTime();
            System.TimeSpan duration = new System.TimeSpan();
            start = System.DateTime.Now;
            // Mnemonic files need no conversion and are streamed straight into the editor. The
            // timing around the call feeds only the status message.
            ReadRichTextStream(rtxt_Edit, sfilename);

            finish = System.DateTime.Now;
            duration = finish.Subtract(start);
            if (showstatus == true)
            {
                msg = cglobal.cxmlini.LoadDictionary(
                            cglobal.objDoc,
                            "messages",
                            "meEditor/status_bar_open",
                            sfilename + " loaded in " + duration.TotalSeconds.ToString("0.000000") + " seconds.");
                msg = msg.Replace("{file_path}", sfilename).Replace("{nnn}", duration.TotalSeconds.ToString("0.000000"));
                sbar1_label.Text = msg;
            }
            edit_stream = file_types.mrk;

        }
        else if (sfilename.EndsWith(".mrc"))
        {
            // Binary MARC is converted into a temporary .mrk file, and that file is what gets
            // loaded and edited. The original path is kept in previewed_mrc_file_name, while
            // sfilename, and therefore Loaded_File, becomes the temporary file.
            int result = 0;
            int rCode = 0;
            string temp_new_file = "";
            temp_new_file = cglobal.mglobal.GenerateTempFile(".mrk");
            mengine60.mengine60 marcEngine = cglobal.mglobal.CreateMARCEngine();
            System.DateTime start = new System.DateTime();
            System.DateTime finish = new System.DateTime();
            System.TimeSpan duration = new System.TimeSpan();
            start = System.DateTime.Now;
            if (File.Exists(sfilename))
            {
                previewed_mrc_file_name = sfilename;

                string usejulian = "";
                // When the diacritics setting is "0", ReadMarc is called with an extra argument of
                // 2; any other value uses the shorter overload.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"settings","diacritics", "1", ref usejulian);

                if (usejulian == "0")
                { 
                    result = marcEngine.ReadMarc(ref sfilename, ref temp_new_file, ref rCode, 2);
                }
                else
                    result = marcEngine.ReadMarc(ref sfilename, ref temp_new_file, ref rCode);

                // A result of zero or less means conversion failed. The cursor and layout are
                // restored before returning, because the reset code at the end is never reached.
                if (result <= 0)
                {
                    msg = cglobal.cxmlini.LoadDictionary(
                                cglobal.objDoc,
                                "messages",
                                "general/valid_marc_error",
                                "Undefined error.  Please make certain that this file is valid MARC.");
                    cglobal.mglobal.RaiseError(msg);
                    RestoreAfterFailedLoad();
                    return;
                }

                ReadRichTextStream(rtxt_Edit, temp_new_file);
                finish = System.DateTime.Now;
                duration = finish.Subtract(start);
                // Reassigned after the read, so the status message and the title show the
                // temporary mnemonic file rather than the .mrc path.
                sfilename = temp_new_file;
                if (showstatus == true)
                {
                    msg = cglobal.cxmlini.LoadDictionary(
                                cglobal.objDoc,
                                "messages",
                                "meEditor/status_bar_open",
                                sfilename + " loaded in " + duration.TotalSeconds.ToString("0.000000") + " seconds.");
                    msg = msg.Replace("{file_path}", sfilename).Replace("{nnn}", duration.TotalSeconds.ToString("0.000000"));
                    sbar1_label.Text = msg;
                }
                edit_stream = file_types.mrk;
                // Forced on so that the closing block records the temporary file as Loaded_File
                // even when the caller passed false.
                setFileName = true;
            }

        }
        else if (sfilename.EndsWith(".xml") || sfilename.EndsWith(".mrcx"))
        {

            mengine60.mengine60 marcEngine = cglobal.mglobal.CreateMARCEngine();
            string temp_new_file = "";
            string temp_new_file2 = "";
            string temp_mod_file = "";
            string xsltFile = "";

            // This stylesheet path from the marcxml setting is used only for MARCXML-to-MARC
            // conversions in this branch, and it may be replaced with null just below.
            cglobal.cxmlini.GetSettings(
            cglobal.mglobal.XMLPath(),
            "xslt",
            "marcxml",
            "",
            ref xsltFile);

            int rCode = 0;
            System.DateTime start = new System.DateTime();
            System.DateTime finish = new System.DateTime();
            System.TimeSpan duration = new System.TimeSpan();
            start = System.DateTime.Now;
            // Stored in a field rather than a local, because SaveXMLFile uses g_enumXML later to
            // decide how to write the file back.
            g_enumXML = GetXMLTypes(sfilename);

            string use_sax = "";
            cglobal.cxmlini.GetSettings(
              cglobal.mglobal.XMLPath(),
              "settings",
              "marcxml_sax",
              "1",
              ref use_sax);

            // When marcxml_sax is "1", which is the default, the engine receives null in place of
            // the configured stylesheet path.
            if (use_sax == "1")
                xsltFile = null;

            if (g_enumXML == XMLTYPES.marc21xml)
            {
                // MARCXML takes two steps: XML to binary MARC in temp_new_file, then binary MARC
                // to mnemonic text in temp_new_file2. rCode is reset between the steps so that the
                // second check sees only the second call's result.
                temp_new_file = cglobal.mglobal.GenerateTempFile("");
                marcEngine.ReadMARCXMLtoMARC(ref sfilename, ref temp_new_file, ref xsltFile, ref rCode);
                if (rCode != 0)
                {
                    msg = cglobal.cxmlini.LoadDictionary(
                                cglobal.objDoc,
                                "messages",
                                "frmTools/txt_Results_Error",
                                "Error Number: " + rCode.ToString());
                    msg = msg.Replace("{error_number}", rCode.ToString());
                    cglobal.mglobal.RaiseMessage(msg);
                    RestoreAfterFailedLoad();
                    return;
                }

                temp_new_file2 = cglobal.mglobal.GenerateTempFile("");
                rCode = 0;
                marcEngine.ReadMarc(ref temp_new_file, ref temp_new_file2, ref rCode);

                if (rCode != 0)
                {
                    msg = cglobal.cxmlini.LoadDictionary(
                            cglobal.objDoc,
                            "messages",
                            "frmTools/txt_Results_Error",
                            "Error Number: " + rCode.ToString());
                    msg = msg.Replace("{error_number}", rCode.ToString());
                    cglobal.mglobal.RaiseMessage(msg);
                    RestoreAfterFailedLoad();
                    return;
                }

                // After a MARCXML load, g_enumXML is set to none here; the MODS branch leaves it
                // at mods3. temp_mod_file is never assigned in this branch, so it is
                // temp_new_file2 that gets loaded.
                g_enumXML = mglobal.XMLTYPES.none;
                if (temp_mod_file.Length != 0)
                {
                    sfilename = temp_mod_file;
                    ReadRichTextStream(rtxt_Edit, temp_mod_file);
                }
                else
                {
                    sfilename = temp_new_file2;
                    ReadRichTextStream(rtxt_Edit, temp_new_file2);
                }
                finish = System.DateTime.Now;
                duration = finish.Subtract(start);
                if (showstatus == true)
                {
                    msg = cglobal.cxmlini.LoadDictionary(
                                cglobal.objDoc,
                                "messages",
                                "meEditor/status_bar_open",
                                sfilename + " loaded in " + duration.TotalSeconds.ToString("0.000000") + " seconds.");
                    msg = msg.Replace("{file_path}", sfilename).Replace("{nnn}", duration.TotalSeconds.ToString("0.000000"));
                    sbar1_label.Text = msg;
                }

                // Only the intermediate binary file is deleted. temp_new_file2 is kept because it
                // is now the file shown in the editor and named by sfilename.
                if (File.Exists(temp_new_file))
                    File.Delete(temp_new_file);
                if (File.Exists(temp_mod_file))
                    File.Delete(temp_mod_file);
                gboolIsXML = true;
            }
            else if (g_enumXML == XMLTYPES.mods3)
            {
                // MODS takes three steps: MODS to MARCXML using the translations/mods/tomarc
                // stylesheet, MARCXML to binary MARC, and binary MARC to mnemonic text in
                // temp_mod_file. Each step stops the load with a localized error number if rCode
                // is non-zero. This branch does not write a timing message to the status bar.
                string temp_xsltFile = "";

                cglobal.cxmlini.GetSettings(
                    cglobal.mglobal.XMLPath(),
                    "xslt",
                    "translations/mods/tomarc",
                    "",
                    ref temp_xsltFile);

                //Step 1. Convert the file via mods.xsl
                temp_new_file = cglobal.mglobal.GenerateTempFile("");
                temp_new_file2 = cglobal.mglobal.GenerateTempFile("");
                marcEngine.ReadXMLtoXML(ref sfilename, ref temp_new_file, ref temp_xsltFile, ref rCode);
                if (rCode != 0)
                {
                    msg = cglobal.cxmlini.LoadDictionary(
                            cglobal.objDoc,
                            "messages",
                            "frmTools/txt_Results_Error",
                            "Error Number: " + rCode.ToString());
                    msg = msg.Replace("{error_number}", rCode.ToString());
                    cglobal.mglobal.RaiseMessage(msg);
                    RestoreAfterFailedLoad();
                    return;
                }

                marcEngine.ReadMARCXMLtoMARC(ref temp_new_file, ref temp_new_file2, ref xsltFile, ref rCode);
                if (rCode != 0)
                {
                    msg = cglobal.cxmlini.LoadDictionary(
                            cglobal.objDoc,
                            "messages",
                            "frmTools/txt_Results_Error",
                            "Error Number: " + rCode.ToString());
                    msg = msg.Replace("{error_number}", rCode.ToString());
                    cglobal.mglobal.RaiseMessage(msg);
                    RestoreAfterFailedLoad();
                    return;
                }

                temp_mod_file = cglobal.mglobal.GenerateTempFile("");
                rCode = 0;
                marcEngine.ReadMarc(ref temp_new_file2, ref temp_mod_file, ref rCode);
                if (rCode != 0)
                {
                    msg = cglobal.cxmlini.LoadDictionary(
                            cglobal.objDoc,
                            "messages",
                            "frmTools/txt_Results_Error",
                            "Error Number: " + rCode.ToString());
                    msg = msg.Replace("{error_number}", rCode.ToString());
                    cglobal.mglobal.RaiseMessage(msg);
                    RestoreAfterFailedLoad();
                    return;
                }

                // The two intermediate files are removed, and temp_mod_file stays on disk as the
                // loaded document.
                sfilename = temp_mod_file;
                ReadRichTextStream(rtxt_Edit, temp_mod_file);
                if (File.Exists(temp_new_file))
                    File.Delete(temp_new_file);
                if (File.Exists(temp_new_file2))
                    File.Delete(temp_new_file2);
                gboolIsXML = true;
            }
            else
            {
                // For any other XML kind no conversion has run, both temporary names are still
                // empty, and the raw file is loaded as it is. The File.Exists checks below are
                // false for empty names, so no file is deleted. gboolIsXML is still set to true.
                g_enumXML = mglobal.XMLTYPES.none;
                if (temp_mod_file.Length != 0)
                    ReadRichTextStream(rtxt_Edit, temp_mod_file);
                else if (temp_new_file2.Length != 0)
                    ReadRichTextStream(rtxt_Edit, temp_new_file2);
                else ReadRichTextStream(rtxt_Edit, sfilename);
                finish = System.DateTime.Now;
                duration = finish.Subtract(start);
                if (showstatus == true)
                {
                    msg = cglobal.cxmlini.LoadDictionary(
                                cglobal.objDoc,
                                "messages",
                                "meEditor/status_bar_open",
                                sfilename + " loaded in " + duration.TotalSeconds.ToString("0.000000") + " seconds.");
                    msg = msg.Replace("{file_path}", sfilename).Replace("{nnn}", duration.TotalSeconds.ToString("0.000000"));
                    sbar1_label.Text = msg;
                }

                if (File.Exists(temp_new_file))
                    File.Delete(temp_new_file);
                if (File.Exists(temp_new_file2))
                    File.Delete(temp_new_file2);
                if (File.Exists(temp_mod_file))
                    File.Delete(temp_mod_file);
                gboolIsXML = true;
            }
        }
        else if (sfilename.EndsWith(".rdf"))
        {
            //This conversion will open the file as MARC21 for editing
            mengine60.mengine60 marcEngine = cglobal.mglobal.CreateMARCEngine();
            // The RDF is turned into MARC records in temp_bf_file, and ReadMarc then converts
            // those records into mnemonic text in temp_new_file, which is loaded.
            string temp_new_file = cglobal.mglobal.GenerateTempFile("");
            string temp_new_file2 = cglobal.mglobal.GenerateTempFile("");
            string temp_bf_file = cglobal.mglobal.GenerateTempFile("");

            int rCode = 0;
            System.Windows.Forms.Application.DoEvents();

            try
            {
                // The intermediate MARC file is written with the Windows-1252 code page, and
                // ProcessBibFrameRecord writes each record into this stream.
                StreamWriter SW = new StreamWriter(temp_bf_file, false, Encoding.GetEncoding(1252));

                XmlTextReader xmlTable;
                // BIBFRAME keeps Work and Instance as separate elements linked by the base of
                // their rdf:about values. Whichever of a pair appears first is held in these maps
                // until its partner appears; pairs that never complete are never converted.
                Dictionary<string, string> keyWork = new Dictionary<string, string>();
                Dictionary<string, string> keyInstance = new Dictionary<string, string>();
                string recordID = "";
                



                // Namespace declarations wrapped around each Work and Instance pair, so that every
                // combined fragment parses as a document of its own.
                string bibframeHeader = "<rdf:RDF xmlns:bf=\"http://id.loc.gov/ontologies/bibframe/\" xmlns:bflc=\"http://id.loc.gov/ontologies/bflc/\" xmlns:madsrdf=\"http://www.loc.gov/mads/rdf/v1#\" xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\" xmlns:rdfs=\"http://www.w3.org/2000/01/rdf-schema#\">";

                try
                {
                    xmlTable = new XmlTextReader(sfilename);
                    // With a null resolver, the reader does not fetch external DTDs or entities
                    // named in the document.
                    xmlTable.XmlResolver = null;
                }
                catch (Exception e)
                {
                    cglobal.mglobal.RaiseError(e.ToString());
                    RestoreAfterFailedLoad();
                    return;
                }
                bool skipRead = false;
                // After ReadOuterXml the reader already sits on the next node, so skipRead lets
                // that node be examined without another Read that would skip it.
                while (skipRead || xmlTable.Read())
                {
                    skipRead = false;
                    if (xmlTable.NodeType == XmlNodeType.Element)
                    {
                        if (xmlTable.LocalName == "Work")
                        {
                            // The #Work and #Instance suffixes are removed so that both halves
                            // share one key; for example, abc#Work and abc#Instance both become
                            // abc. An element without rdf:about gives null here, and the Replace
                            // then throws into the outer catch.
                            recordID = xmlTable.GetAttribute("rdf:about");
                            recordID = recordID.Replace("#Work", "");
                            // ReadOuterXml moves the reader past the element, so the next pass
                            // starts at the node after it without another Read, and nested
                            // elements are not visited twice.
                            string work = xmlTable.ReadOuterXml();
                            skipRead = true;
                            // The Instance arrived first, so the pair is complete: it is combined
                            // in Work-then-Instance order, converted, and removed from the buffer.
                            // A second unpaired Work with the same key makes Add throw, which ends
                            // in the generic error below.
                            if (keyInstance.ContainsKey(recordID))
                            {
                                string holdme = bibframeHeader + "\n" + work + "\n" + keyInstance[recordID] + "</rdf:RDF>";
                                cglobal.mglobal.ProcessBibFrameRecord(holdme, SW, false, out rCode);
                                keyInstance.Remove(recordID);
                            }
                            else
                                keyWork.Add(recordID, work);
                        }
                        if (xmlTable.LocalName == "Instance")
                        {
                            recordID = xmlTable.GetAttribute("rdf:about");
                            recordID = recordID.Replace("#Instance", "");
                            string instance = xmlTable.ReadOuterXml();
                            skipRead = true;
                            // This mirrors the Work case. The buffered Work still goes first in
                            // the combined document, whichever element arrived first.
                            if (keyWork.ContainsKey(recordID))
                            {
                                string holdme = bibframeHeader + "\n" + keyWork[recordID] + "\n" + instance + "</rdf:RDF>";
                                cglobal.mglobal.ProcessBibFrameRecord(holdme, SW, false, out rCode);
                                keyWork.Remove(recordID);
                            }
                            else
                                keyInstance.Add(recordID, instance);
                        }
                    }
                }
                // The writer is closed before ReadMarc opens temp_bf_file, so all converted
                // records have been flushed to disk.
                SW.Close();
                marcEngine.ReadMarc(ref temp_bf_file, ref temp_new_file, ref rCode);
                if (rCode != 0)
                {
                    msg = cglobal.cxmlini.LoadDictionary(
                            cglobal.objDoc,
                            "messages",
                            "frmTools/txt_Results_Error",
                            "Error Number: " + rCode.ToString());
                    msg = msg.Replace("{error_number}", rCode.ToString());
                    cglobal.mglobal.RaiseMessage(msg);
                    RestoreAfterFailedLoad();
                    return;
                }
                ReadRichTextStream(rtxt_Edit, temp_new_file);
                sfilename = temp_new_file;
            }
            catch
            {
                cglobal.mglobal.RaiseError("Unable to process file to marc");
                RestoreAfterFailedLoad();
                return;
            }
        }
        else
        {
            System.DateTime start = new System.DateTime();
            System.DateTime finish = new System.DateTime();
            System.TimeSpan duration = new System.TimeSpan();
            start = System.DateTime.Now;
            // Any other extension is read directly as text and marked txt, so it is not treated as
            // mnemonic.
            ReadRichTextStream(rtxt_Edit, sfilename);

            finish = System.DateTime.Now;
            duration = finish.Subtract(start);
            if (showstatus == true)
            {
                msg = cglobal.cxmlini.LoadDictionary(
                        cglobal.objDoc,
                        "messages",
                        "meEditor/status_bar_open",
                        sfilename + " loaded in " + duration.TotalSeconds.ToString("0.000000") + " seconds.");
                msg = msg.Replace("{file_path}", sfilename).Replace("{nnn}", duration.TotalSeconds.ToString("0.000000"));
                sbar1_label.Text = msg;
            }
            edit_stream = file_types.txt;

        }

        // The title is the localized editor name plus the file name only. After a conversion that
        // file name is the temporary file's name.
        if (setFileName == true)
        {

            this.Loaded_File = sfilename;
            LoadRecentList();
            this.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "meEditor", "title", "MarcEditor", true);
            this.Text += ": " + Path.GetFileName(Path.GetFileName(sfilename));
        }
        // Assigned here and again after the layout work below, so that the caller's value is what
        // remains once that work has run.
        txt_change = btext_changed;
        SetMenus(true);

        // The editor is locked only in preview mode without LoadOverride. The lock button's image
        // and tooltip are switched to match, so the control always shows the state that ReadOnly
        // holds.
        if (IsPreview == false || LoadOverride == true)
        {
            rtxt_Edit.ReadOnly = false;
            cglobal.mglobal.LoadEmbeddedImage(cmdlock, "MarcEdit.Security-broken.png");
            msg = "";
            System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip();
            msg = cglobal.cxmlini.LoadDictionary(
                        cglobal.objDoc,
                        "meEditor",
                        "unlocked",
                        "Preview Pane is unlocked.");
            tip.SetToolTip(cmdlock, msg);
        }
        else
        {
            rtxt_Edit.ReadOnly = true;
            cglobal.mglobal.LoadEmbeddedImage(cmdlock, "MarcEdit.Secure.png");
            msg = "";
            System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip();
            msg = cglobal.cxmlini.LoadDictionary(
                        cglobal.objDoc,
                        "meEditor",
                        "locked",
                        "Preview Pane is locked.");

            tip.SetToolTip(cmdlock, msg);
        }
        this.Cursor = Cursors.Default;
        rtxt_Edit.SelectionStart = 0;

        if (cglobal.IsWindows)
        {
            // groupBox1 is shown when File_Positions has entries and hidden otherwise, and the
            // editor's height gives up or takes back exactly the box's height. The Visible checks
            // keep repeated loads from shrinking or growing the editor twice.
            if (File_Positions.Count > 0)
            {
                if (!groupBox1.Visible)
                {
                    groupBox1.Visible = true;
                    rtxt_Edit.Height = rtxt_Edit.Height - groupBox1.Height;
                }
            }
            else
            {
                if (groupBox1.Visible)
                {
                    groupBox1.Visible = false;
                    rtxt_Edit.Height = rtxt_Edit.Height + groupBox1.Height;
                }
            }
            // Closes the BeginUpdate from the start of the load; both calls run only on Windows.
            EndUpdate();
        }

        // In a locked preview with the panel visible, the preview controls are repainted to match
        // the new content.
        if (IsPreview == true && LoadOverride == false && pPreview.Visible == true)
        {
            pPreview.Invalidate();
            cmdlock.Invalidate();
            lb_bytes.Invalidate();
            lnkLoadAll.Invalidate();

        }

        ResumeLayout(true);
        Invalidate(true);
        txt_change = btext_changed;


        // Setting TopMost on and then off brings the form to the front without leaving it pinned
        // above other windows. A full garbage collection runs in between, after the large text
        // load.
        TopMost = true;
        GC.Collect();
        TopMost = false;
        SetMenus();

        // Line numbers are redrawn for the new text when that option is on.
        if (bShowLines == true)
            ShowLineNumbers(true);

        System.Windows.Forms.Application.DoEvents();
    }

    /// <summary>
    /// Reverses the load pipeline using g_enumXML: the editor text goes to temp_1, ReadMnemonic
    /// turns it into binary MARC in temp_2, and ReadMARCtoXML writes MARCXML. For MODS, that
    /// MARCXML goes to temp_3 and is transformed with the translations/mods/toxml stylesheet into
    /// sfilename. On any non-zero rCode the method returns before the temporary files are deleted
    /// and before txt_change is cleared, so the document still counts as changed. The marcxml_sax
    /// setting is not read on save; the marcxml stylesheet path is passed as configured.
    /// </summary>
    public void SaveXMLFile(string sfilename, bool showstatus, bool setFileName)
    {
        string msg = "";
        string temp_1 = cglobal.mglobal.GenerateTempFile("");
        string temp_2 = cglobal.mglobal.GenerateTempFile("");
        string temp_3 = cglobal.mglobal.GenerateTempFile("");
        string xsltFile = "";

        int rCode = 0;

        mengine60.mengine60 marcEngine = cglobal.mglobal.CreateMARCEngine();
        System.DateTime start = new System.DateTime();
        System.DateTime finish = new System.DateTime();
        System.TimeSpan duration = new System.TimeSpan();
        // Only the marc21xml and mods3 kinds write output; for any other value of g_enumXML both
        // branches are skipped and nothing is written to sfilename.
        if (g_enumXML == XMLTYPES.marc21xml)
        {
            start = System.DateTime.Now;
            WriteRichTextStream(rtxt_Edit, temp_1);
            marcEngine.ReadMnemonic(ref temp_1, ref temp_2, ref rCode);
            if (rCode != 0)
            {
                msg = cglobal.cxmlini.LoadDictionary(
                        cglobal.objDoc,
                        "messages",
                        "frmTools/txt_Results_Error",
                        "Error Number: " + rCode.ToString());
                msg = msg.Replace("{error_number}", rCode.ToString());
                cglobal.mglobal.RaiseMessage(msg);
                return;
            }
            rCode = 0;
            cglobal.cxmlini.GetSettings(
                        cglobal.mglobal.XMLPath(),
                        "xslt",
                        "marcxml",
                        "",
                        ref xsltFile);
            marcEngine.ReadMARCtoXML(ref temp_2, ref sfilename, ref xsltFile, ref rCode);
            if (rCode != 0)
            {
                msg = cglobal.cxmlini.LoadDictionary(
                        cglobal.objDoc,
                        "messages",
                        "frmTools/txt_Results_Error",
                        "Error Number: " + rCode.ToString());
                msg = msg.Replace("{error_number}", rCode.ToString());
                cglobal.mglobal.RaiseMessage(msg);
                return;
            }
        }
        else if (g_enumXML == XMLTYPES.mods3)
        {
            start = System.DateTime.Now;
            WriteRichTextStream(rtxt_Edit, temp_1);
            marcEngine.ReadMnemonic(ref temp_1, ref temp_2, ref rCode);
            if (rCode != 0)
            {
                msg = cglobal.cxmlini.LoadDictionary(
                        cglobal.objDoc,
                        "messages",
                        "frmTools/txt_Results_Error",
                        "Error Number: " + rCode.ToString());
                msg = msg.Replace("{error_number}", rCode.ToString());
                cglobal.mglobal.RaiseMessage(msg);
                return;
            }

            rCode = 0;
            cglobal.cxmlini.GetSettings(
                        cglobal.mglobal.XMLPath(),
                        "xslt",
                        "marcxml",
                        "",
                        ref xsltFile);
            marcEngine.ReadMARCtoXML(ref temp_2, ref temp_3, ref xsltFile, ref rCode);
            if (rCode != 0)
            {
                msg = cglobal.cxmlini.LoadDictionary(
                        cglobal.objDoc,
                        "messages",
                        "frmTools/txt_Results_Error",
                        "Error Number: " + rCode.ToString());
                msg = msg.Replace("{error_number}", rCode.ToString());
                cglobal.mglobal.RaiseMessage(msg);
                return;
            }

            string modsFile = "";
            cglobal.cxmlini.GetSettings(
                cglobal.mglobal.XMLPath(),
                "xslt",
                "translations/mods/toxml",
                "",
                ref modsFile);
            marcEngine.ReadXMLtoXML(ref temp_3, ref sfilename, ref modsFile, ref rCode);
            if (rCode != 0)
            {
                msg = cglobal.cxmlini.LoadDictionary(
                        cglobal.objDoc,
                        "messages",
                        "frmTools/txt_Results_Error",
                        "Error Number: " + rCode.ToString());
                msg = msg.Replace("{error_number}", rCode.ToString());
                cglobal.mglobal.RaiseMessage(msg);
                return;
            }
        }

        if (File.Exists(temp_1))
            File.Delete(temp_1);

        if (File.Exists(temp_2))
            File.Delete(temp_2);

        if (File.Exists(temp_3))
            File.Delete(temp_3);

        finish = System.DateTime.Now;
        duration = finish.Subtract(start);
        if (showstatus == true)
        {
            msg = cglobal.cxmlini.LoadDictionary(
                            cglobal.objDoc,
                            "messages",
                            "meEditor/status_bar_save",
                            sfilename + " saved in " + duration.TotalSeconds.ToString("0.000000") + " seconds.");
            msg = msg.Replace("{file_path}", sfilename).Replace("{nnn}", duration.TotalSeconds.ToString("0.000000"));
            sbar1_label.Text = msg;

        }

        // Both change flags are cleared only after the full pipeline has succeeded.
        txt_change = false;
        bool_manual_edit = false;
        return;

    }

    /// <summary>
    /// Rebuilds the complete file at sfilename from the paging state. Edited pages come from the
    /// temporary files listed in Page_Table under their page index, and untouched pages are read as
    /// line ranges from ssource using File_Positions. With an empty ssource, the current editor
    /// contents are saved to a temporary file first and used as the source. When the
    /// enable_legacy_paging setting is "1", the work is handed to the legacy routine instead.
    /// </summary>
    private void Consolidate_TempFiles(string ssource, string sfilename, int recs_per_page, bool AutoSave = false)
    {
        string enable_legacy_paging = "";
        if (ssource == "")
        {
            string temp_file = cglobal.mglobal.GenerateTempFile("");
            SavePageFile(temp_file);
            ssource = temp_file;
        }


        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),
                    "settings",
                    "enable_legacy_paging",
                    "0",
                    ref enable_legacy_paging);

        if (enable_legacy_paging == "1")
        {
            Consolidate_TempFiles_Legacy(ssource, sfilename, recs_per_page);
            return;
        }

        // The newline encoded in Windows-1252 is used to make sure every written block ends on its
        // own line before the next one starts.
        byte[] separator = Encoding.GetEncoding(1252).GetBytes(Environment.NewLine);

        if (Page_Table.Count > 0)
        {

            string tmp = cglobal.mglobal.GenerateTempFile("");


            System.IO.FileStream fs_r = null;

            try
            {
                // The source is opened for reading only and with no sharing. If that fails, for
                // example because another handle holds the file, a copy is opened instead; if the
                // copy also fails, the original exception is thrown again.
                fs_r = new System.IO.FileStream(ssource,
                                          System.IO.FileMode.Open,
                                          System.IO.FileAccess.Read,
                                          System.IO.FileShare.None,
                                          4096,
                                          System.IO.FileOptions.RandomAccess);

            }
            catch (Exception e)
            {
                try
                {
                    string temp_ssource = cglobal.mglobal.GenerateTempFile("");
                    File.Copy(ssource, temp_ssource, true);
                    fs_r = new System.IO.FileStream(temp_ssource,
                                              System.IO.FileMode.Open,
                                              System.IO.FileAccess.Read,
                                              System.IO.FileShare.None,
                                              4096,
                                              System.IO.FileOptions.RandomAccess);
                }
                catch
                {
                    throw e;
                }
            }


            System.IO.FileStream fs_w = new System.IO.FileStream(tmp, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
            StreamReader sr = new StreamReader(fs_r, pEncoding, false);

            byte[] b;
            int bytes_read = 0;
            int start_line = 0;
            // start_line and end_line describe the run of untouched pages that has not been
            // written yet; -1 for end_line means no run is open. cline is the last line number
            // already read from sr, which lets GetLines carry on forward without rewinding.
            int end_line = -1;
            bool write = false;
            int max_line = File_Positions.Count - 1;
            int cline = -1;


            for (int i = 0; i < File_Positions.Count; i++)
            {
                Page_Positions pp = (Page_Positions)File_Positions[i];
                // A new run starts at the current page's start position only when no run is open;
                // otherwise the earlier start is kept, so neighbouring untouched pages merge into
                // one read.
                if (end_line == -1)
                {
                    start_line = (int)pp.start_position;
                }

                // A missing key in Page_Table yields null. When the next page is untouched and
                // this is not the last page, the run is extended, and it is written only once it
                // spans 50,000,000 or more lines. For example, with pages 0 to 3 and only page 3
                // edited, pages 0 to 2 become a single GetLines call covering page 0's start to
                // page 2's end.
                if (Page_Table[(i + 1).ToString()] == null && i != max_line)
                {
                    end_line = (int)pp.end_position;
                    if (end_line - start_line >= 50000000)
                    {
                        write = true;
                    }
                }
                else if (i == max_line)
                {
                    end_line = (int)pp.end_position;
                    write = true;
                }
                else
                {
                    end_line = (int)pp.end_position;
                    write = true;
                }

                // An edited page replaces whatever run was being built for it. Its temporary file
                // is copied in as raw bytes, and the file is deleted unless this is an autosave,
                // which keeps the page files for a later consolidation.
                if ((string)Page_Table[i.ToString()] != null)
                {
                    start_line = -1;
                    end_line = -1;

                    StreamReader tFile = new StreamReader((string)Page_Table[i.ToString()], pEncoding, false);
                    b = new byte[tFile.BaseStream.Length];
                    bytes_read = tFile.BaseStream.Read(b, 0, (int)tFile.BaseStream.Length);
                    tFile.Close();
                    try
                    {
                        if (AutoSave == false)
                            File.Delete((string)Page_Table[i.ToString()]);
                    }
                    catch { }

                    var output = MarcEdit.Essentials.StringNormalizations.WrapNormalization(b, pEncoding, bytes_read);
                    fs_w.Write(output, 0, output.Length);

                    try
                    {
                        if (output.Length > separator.Length + 1)
                        {
                            if (Encoding.GetEncoding(1252).GetString(output, output.Length - (separator.Length + 1), separator.Length + 1) != Environment.NewLine)
                            {
                                fs_w.Write(separator, 0, separator.Length);
                            }
                        }
                    }
                    catch { }
                    
                    fs_w.Flush();
                }
                else if (write)
                {

                    // sr only moves forward, so runs must be requested in increasing line order.
                    // GetLines returns the last line it read, and that becomes the starting point
                    // for the next call.
                    var t_b = GetLines(sr, start_line, end_line, cline);
                    cline = t_b.Item2;
                    b = pEncoding.GetBytes(t_b.Item1);

                    var output = MarcEdit.Essentials.StringNormalizations.WrapNormalization(b, pEncoding, b.Length);
                    Application.DoEvents();
                    fs_w.Write(output, 0, output.Length);
                    try
                    {
                        // When the written block does not already end with the newline sequence,
                        // one is added. Blocks no longer than the separator plus one byte get no
                        // check and no separator.
                        if (output.Length > separator.Length + 1)
                        {
                            if (Encoding.GetEncoding(1252).GetString(output, output.Length - separator.Length, separator.Length) != Environment.NewLine)
                            {
                                fs_w.Write(separator, 0, separator.Length);
                            }
                        }
                    }
                    catch { }

                    fs_w.Flush();

                    start_line = -1;
                    end_line = -1;
                }

                write = false;
            }

            fs_w.Flush();
            fs_w.Close();
            sr.Close();
            fs_r.Close();

            // The rebuilt file is built up in tmp and only then put in place of sfilename. If the
            // delete and move fail, the content is copied over the target instead and tmp is
            // removed on a best-effort basis.
            if (File.Exists(sfilename))
            {
                try
                {
                    File.Delete(sfilename);
                    File.Move(tmp, sfilename);
                }
                catch
                {
                    File.Copy(tmp, sfilename, true);
                    try
                    {
                        File.Delete(tmp);
                    }
                    catch { }
                }
            }
            else
            {
                try
                {
                    File.Move(tmp, sfilename);
                }
                catch
                {
                    File.Copy(tmp, sfilename, true);
                    try
                    {
                        File.Delete(tmp);
                    }
                    catch { }
                }
            }

            // An autosave leaves Page_Table in place, because the edited page files it names were
            // not deleted above.
            if (AutoSave == false)
                Page_Table.Clear();
        }
        else
        {
            // With no edited pages, the source is normalized straight into sfilename. When source
            // and target are the same path, nothing is written.
            if (ssource != sfilename)
            {
                MarcEdit.Essentials.StringNormalizations.NormalizeFile(ssource, sfilename, pEncoding);
            }
        }
    }

    private Tuple<string, int> GetLines(StreamReader SR, int start_line, int end_line, int current_line)
    {

        int line = current_line;
        StringBuilder S = new StringBuilder();
        string text = "";
        do
        {
            text = SR.ReadLine();
            line++;
            if (line >= start_line && line <= end_line)
            {
                S.Append(text + Environment.NewLine);
            }
        } while (line < end_line);

        return Tuple.Create<string, int>(S.ToString(), line);
    }

    /// <summary>
    /// Undoes the wait cursor, the BeginUpdate (Windows only) and the SuspendLayout that LoadFile
    /// set before converting. The editor, which was emptied earlier, is left empty.
    /// </summary>
    private void RestoreAfterFailedLoad()
    {
        this.Cursor = Cursors.Default;
        if (cglobal.IsWindows)
            EndUpdate();
        ResumeLayout(true);
    }

    /// <summary>
    /// The editor text is written to the page file with false as the third argument, and the stream
    /// is marked as mnemonic afterwards.
    /// </summary>
    private void SavePageFile(string sfilename)
    {
        WriteRichTextStream(rtxt_Edit, sfilename, false);
        edit_stream = file_types.mrk;
    }

    /// <summary>
    /// Saves with no status message and no change to the file name, passing true as the last
    /// argument.
    /// </summary>
    public void AutoSaveFile(string sfilename)
    {
        SaveFile(sfilename, false, false, false, true);
    }

    /// <summary>
    /// Shows the save time on the status bar but leaves the recorded file name unchanged.
    /// </summary>
    public void SaveFile(string sfilename)
    {
        SaveFile(sfilename, true, false);
    }

    /// <summary>
    /// Passes false for both trailing arguments of the five-argument overload, as AutoSaveFile does
    /// not.
    /// </summary>
    public void SaveFile(string sfilename, bool showstatus, bool setFileName)
    {
        SaveFile(sfilename, showstatus, setFileName, false, false);
    }
    #endregion
}
