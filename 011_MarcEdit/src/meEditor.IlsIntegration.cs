/*
 * Menu handlers on the editor form that push its records to the ILS named in the active
 * integration profile, search that ILS, and open the batch-edit and frmOCLCActions dialogs. Almost
 * every handler starts by saving the editor's text to a temp file with SaveFile. Work then goes on
 * that copy, not on the live text. ILS settings come from the "integrations" section of
 * IntegrationConfigPath(), under keys that begin with a profile prefix built from
 * "ils_default_profile". The upload path converts the saved file with a MARC engine, cuts the
 * result into single records, turns each one to XML, and sends it to the ILS API object chosen by
 * the profile's name. Cleanup handlers such as empty-field removal load their output back into the
 * editor through UpdateEditor.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Linq;



using System.Windows.Forms;

namespace MarcEdit
{
	public partial class meEditor : Form, Interfaces.IHost
	{

        /// <summary>
        /// Pushes every record in the editor to the ILS of the active profile, by creating new
        /// records or updating existing ones. It first runs the profile's configured tasks, then
        /// builds the profile key prefix, and on a "koha" profile makes sure a control field is
        /// stored. The switch on the profile's "name" setting then picks the upload method. A name
        /// that matches no case only creates the unused status form and ends.
        /// </summary>
        private void updateCreateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string pre_task = "";
            // The task list is read from the key formed by _ils_default_profile plus "post".
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", this._ils_default_profile + "post", "", ref pre_task);

            if (pre_task.Trim().Length > 0)
            {
                // Entries are tab-separated, and each must hold a task name between single quotes.
                // For example, "x'Fix 245'y" splits into ["x", "Fix 245", "y"], so element 1, "Fix
                // 245", is run. An entry with no quote has no element 1 and throws here.
                foreach (var task in pre_task.Split("\t".ToCharArray()))
                {
                    var task2 = task.Split('\'');
                    this.RunTask(task2[1], true, null, false);
                }
            }


            var defaultProfile = "";
            var IlsName = "";
            var ilsstring = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_default_profile", "default", ref defaultProfile);
            // Builds the key prefix. A profile value of "default" gives "ils_", so the name key is
            // "ils_name". A profile "2" gives "ils_2", so the name key is "ils_2name".
            if (defaultProfile == "default") ilsstring = "ils_";
            else ilsstring = "ils_" + defaultProfile;
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ilsstring + "name", "", ref IlsName);
            if (IlsName.ToLower() == "koha")
            {
                // defaultProfile is reused here to hold the stored control field. An empty value
                // means none has been saved for this profile yet.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ilsstring + "control_field", "", ref defaultProfile);
                if (defaultProfile == "")
                {
                    // Answering Yes saves 999 and d. Answering No asks the user for a
                    // field$subfield pair instead.
                    if (MessageBox.Show("Default Koha bibliographic control number field/subfield set to: 999$d.  Do you want to use these default settings?", "MarcEdit", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        InputBox.ShowInputBox("Enter new field/subfield combination, i.e.: 999$d", "Koha bibliographic control number field/subfield", out defaultProfile, "");
                        if (defaultProfile != "")
                        {
                            if (defaultProfile.IndexOf("$") < 0)
                            {
                                cglobal.mglobal.RaiseError("Input format is incorrect.  You must include a subfield.  Example: 999$d.Rerun this process to set new values or accept the defaults.");
                                return;
                            }

                            // "952$9" splits into "952" and "9", which are saved as field and
                            // subfield. Anything after a second "$" is dropped, so "999$d$x" saves
                            // "999" and "d".
                            var splitArr = defaultProfile.Split("$".ToCharArray());
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ilsstring + "control_field", splitArr[0]);
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ilsstring + "control_field_subfield", splitArr[1]);

                        }
                        else
                        {
                            cglobal.mglobal.RaiseError("This value cannot be left blank.  Rerun this process to set new values or accept the defaults.");
                            return;
                        }

                    }
                    else
                    {
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ilsstring + "control_field", "999");
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ilsstring + "control_field_subfield", "d");
                    }
                }

            }

            string controlField = "";
            string controlFieldSubfield = "";
            // Reads back what was just stored, or 999/d if nothing was. The "koha" branch uses
            // these values for record-id lookup, and the "alma" branch overwrites them.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ilsstring + "control_field", "999", ref controlField);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ilsstring + "control_field_subfield", "d", ref controlFieldSubfield);
            // This status form is shown and closed by the "alma" and "koha" branches. The "local"
            // branch uses its own issueTracker form instead.
            var q = new frmStatus();
            switch (IlsName.ToLower())
            {
                case "local":
                    {
                        string hostName = "";
                        // Only the host name is read for this profile. No credentials are loaded
                        // or checked before upload.
                        cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ilsstring + "hostname", "", ref hostName);

                        local_api.Bib_Actions localbib = new local_api.Bib_Actions();
                        frmStatus issueTracker = new frmStatus();
                        issueTracker.lbCaption.Text = "Prepping for update.";
                        issueTracker.Show();
                        Application.DoEvents();

                        controlField = "901";
                        controlFieldSubfield = "a";


                        // This holds the 001 value of the record being built, and it is passed to
                        // UpdateRecord along with it. The "001" set here is only a starting value.
                        // It is replaced by each record's own 001 line before that record is sent.
                        var controlFieldRegExHeader = "001";



                        string tempFile = cglobal.mglobal.GenerateTempFile("");
                        // The editor's text is saved in its mnemonic form. It is read back line by
                        // line with the editor's encoding (pEncoding), so each record is a run of
                        // "=tag" lines ended by a blank line.
                        this.SaveFile(tempFile, false, false);



                        StreamReader tempFileReader = new StreamReader(tempFile, this.pEncoding, false);
                        string mstr = "";
                        string issue = "";

                        string solrID = "";
                        int reccount = 0;


                        while (tempFileReader.Peek() > -1)
                        {

                            mstr = tempFileReader.ReadLine();


                            // A blank line ends a record. The lines gathered in issue are then
                            // sent with the last solrID and 001 value seen. All three are cleared
                            // so that nothing carries into the next record, and repeated blank
                            // lines send nothing.
                            if (mstr.Trim().Length == 0)
                            {
                                if (issue.Trim().Length > 0)
                                {
                                    localbib.Database_Host = hostName;


                                    localbib.UpdateRecord(issue, solrID, false, controlFieldRegExHeader);
                                    // The caption shows the count before it is incremented, so the
                                    // first record is reported as "#: 0".
                                    string msg = $"Uploading record #: {reccount}";
                                    issueTracker.lbCaption.Text = msg;
                                    reccount++;
                                    Application.DoEvents();
                                    issue = "";
                                    solrID = "";
                                }
                            }
                            else
                            {

                                if (mstr.StartsWith("=901"))
                                {
                                    // Takes the text after the first "$"; Substring(1) drops the
                                    // subfield code. A 901 line with no "$", or with no character
                                    // after it, throws here.
                                    solrID = mstr.Split("$".ToCharArray())[1].Substring(1);
                                }
                                else if (mstr.StartsWith("=001"))
                                {
                                    // Substring(6) skips the "=001" tag and the two characters
                                    // after it, then trims spaces and slashes. For example, "=001
                                    // 123456" yields "123456". Unlike the 901 line, the 001 line
                                    // is still kept in the record text.
                                    controlFieldRegExHeader = mstr.Substring(6).Trim(" /\\".ToCharArray());
                                    issue += mstr + "\n";
                                }
                                else
                                {
                                    issue += mstr + "\n";
                                }
                            }
                        }



                        tempFileReader.Close();

                        try
                        {
                            // Delete failures are swallowed, so a locked temp file does not stop
                            // the success message below.
                            System.IO.File.Delete(tempFile);
                        }
                        catch { }

                        issueTracker.Close();
                        cglobal.mglobal.RaiseMessage("Records have been updated.");
                        break;
                    }
                case "alma":
                    {



                        // For this profile, records are matched on 001 with no subfield, whatever
                        // control field was stored earlier.
                        controlField = "001";
                        controlFieldSubfield = "";



                        // This is passed unchanged as the third argument of every UpdateRecord
                        // call in this branch.
                        var update_fields = false;

                        {
                            var withBlock = new alma_api.Bib_Actions();

                            // Collects each successful create or update response, one per line. It
                            // is copied to the clipboard at the end of the run.
                            var controlFieldsHeader = "";

                            

                            string tempFileregular = cglobal.mglobal.GenerateTempFile("");
                            this.SaveFile(tempFileregular, false, false);
                            string temptempFileregular = cglobal.mglobal.GenerateTempFile("");

                            var mengine = cglobal.mglobal.CreateMARCEngine();

                            int res3 = 0;
                            // Converts the mnemonic copy into temptempFileregular, the file that
                            // is later scanned for record ends. A non-positive return value, or a
                            // non-zero status in res3, stops the run before any login. Both temp
                            // files are deleted in that case.
                            if (mengine.ReadMnemonic(ref tempFileregular, ref temptempFileregular, ref res3) <= 0 || res3 != 0)
                            {
                                System.Windows.Forms.MessageBox.Show("While processing this data to MARCXML, some of the data reported as invalid.  Validate these records and try again.");
                                try
                                {
                                    if (System.IO.File.Exists(tempFileregular))
                                    {
                                        System.IO.File.Delete(tempFileregular);
                                    }

                                    if (System.IO.File.Exists(temptempFileregular))
                                    {
                                        System.IO.File.Delete(temptempFileregular);
                                    }
                                }
                                catch { }
                                return;
                            }

                            string alma_user = "";
                            string alma_pass = "";
                            string alma_host = "";
                            string alma_ignore_ssl = "-1";
                            string alma_use_proxy = "-1";
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ilsstring + "hostname", "", ref alma_host);
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ilsstring + "username", "", ref alma_user);
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ilsstring + "password", "", ref alma_pass);
                            // Both flags are stored as "1" for on. Any other value, including the
                            // "-1" default, leaves them off.
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ilsstring + "ignore_ssl", "-1", ref alma_ignore_ssl);
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ilsstring + "use_proxy", "-1", ref alma_use_proxy);

                            alma_pass = cglobal.mglobal.Decrypt(alma_pass, "ENCRYPTION_KEY_PLACEHOLDER");

                            withBlock.Host = alma_host;
                            if (alma_ignore_ssl == "1")
                            {
                                withBlock.Ignore_SSL_Errors = true;
                            }
                            else
                            {
                                withBlock.Ignore_SSL_Errors = false;
                            }


                            // UseSystemProxy is only ever set to true here. It is never cleared
                            // when the setting is off.
                            if (alma_use_proxy == "1")
                            {
                                withBlock.UseSystemProxy = true;
                            }

                            // The login must succeed before any record is read. On failure the run
                            // ends with the API's Error_Message.
                            if (!withBlock.Authorize(withBlock.Host, alma_pass))
                            {
                                cglobal.mglobal.RaiseError("Unable to authorize via provided username/password info.\nError Message: " + withBlock.Error_Message);
                                q.Close();
                                return;
                            }

                            string tempFile = cglobal.mglobal.GenerateTempFile("");
                            string tempFile2 = cglobal.mglobal.GenerateTempFile("");

                            var input = new FileStream(temptempFileregular, FileMode.Open, FileAccess.Read);
                            // The converted file is read as code page 1252 text. The per-record
                            // files below are written the same way, so characters pass through the
                            // split without being changed.
                            var input2 = new StreamReader(input, Encoding.GetEncoding(1252));

                            var oBuf = new StringBuilder(3500);
                            Char[] buffer = new char[CHUNK_SIZE];
                            string str = "";


                            // Starts at 1 and goes up once per record terminator found. The final
                            // report therefore subtracts one.
                            int _rec_count = 1;
                            int nIndexOf = 0;
                            int nRead = 0;

                            q.lbCaption.Text = "Starting data processing";
                            q.Show();
                            Application.DoEvents();
                            // Reads CHUNK_SIZE characters at a time into oBuf. The inner loop then
                            // takes every complete record now in the buffer, so a record split
                            // across two reads is finished on a later pass.
                            while (input2.Peek() > -1)
                            {
                                nRead = input2.Read(buffer, 0, CHUNK_SIZE);
                                oBuf.Append(buffer, 0, nRead);

                                nIndexOf = oBuf.ToString().IndexOf((char)0x1D);

                                while (nIndexOf > -1)
                                {
                                    // Takes the text up to and including the 0x1D record end.
                                    // Replacing "\r\n" with two spaces keeps the length the same.
                                    // TrimEnd removes nothing, because the last character is 0x1D.
                                    // So str.Length stays nIndexOf + 1, which the Remove below
                                    // relies on.
                                    str = oBuf.ToString().Substring(0, nIndexOf + 1);
                                    str = str.Replace("\r\n", "  ");
                                    str = str.TrimEnd(new[] { '\0', ' ', '\r', '\n' });

                                    // Each record overwrites tempFile, so ReadMARCXML only ever
                                    // sees one record at a time.
                                    var writer = new StreamWriter(tempFile, false, Encoding.GetEncoding(1252));
                                    writer.Write(str);
                                    writer.Close();

                                    q.lbCaption.Text = "Processing Record #: " + _rec_count;
                                    Application.DoEvents();
                                    // res3 is overwritten for every record. A record that fails
                                    // conversion is skipped without a message but still counted.
                                    mengine.ReadMARCXML(ref tempFile, ref tempFile2, true, ref res3);


                                    if (res3 == 0)
                                    {
                                        var fReader = new StreamReader(tempFile2, Encoding.UTF8, false);
                                        var data = fReader.ReadToEnd();
                                        fReader.Close();

                                        string id = "";
                                        // Data containing "ALMA_BIB_NUMBER" goes to
                                        // UpdateHoldingsRecord. Otherwise GetRecordId looks up the
                                        // record by 001: no id found means a create, and an id
                                        // found means an update of that record.
                                        if (data.IndexOf("ALMA_BIB_NUMBER") == -1)
                                        {
                                            id = withBlock.GetRecordId(data, controlField, controlFieldSubfield);
                                            if (id.Trim() == "")
                                            {
                                                // A failed create only shows the error and goes on
                                                // to the next record. Failed updates and failed
                                                // holdings updates return at once, ending the whole
                                                // run.
                                                if (!withBlock.CreateRecord(data))
                                                {
                                                    MessageBox.Show("Failed Upload: \n" + withBlock.Error_Message);
                                                }
                                                else
                                                {

                                                    controlFieldsHeader += withBlock.Alma_Response + "\n";

                                                }
                                            }
                                            else
                                            {
                                                if (!withBlock.UpdateRecord(data, id, update_fields))
                                                {
                                                    MessageBox.Show("False: \n" + withBlock.Error_Message);
                                                    return;
                                                }

                                                controlFieldsHeader += withBlock.Alma_Response + "\n";

                                            }
                                        }
                                        else
                                        {
                                            if (!withBlock.UpdateHoldingsRecord(data))
                                            {
                                                MessageBox.Show("False: \n" + withBlock.Error_Message);
                                                return;
                                            }

                                            controlFieldsHeader += withBlock.Alma_Response + "\n";
                                        }
                                    }
                                    // Drops exactly the processed record from the buffer. For
                                    // example, with "AB\r\nC\x1DDE", nIndexOf is 5 and str is "AB
                                    // C\x1D" (6 characters), so Remove(0, 6) leaves "DE" to look
                                    // at next.
                                    oBuf.Remove(0, str.Length);
                                    nIndexOf = oBuf.ToString().IndexOf((char)0x1D);
                                    _rec_count++;
                                }


                            }

                            input2.Close();
                            input.Close();
                            q.Close();
                            cglobal.mglobal.DeleteFile(temptempFileregular, true);
                            cglobal.mglobal.DeleteFile(tempFile2, true);
                            cglobal.mglobal.DeleteFile(tempFileregular, true);
                            cglobal.mglobal.DeleteFile(tempFile, true);
                            // With three terminators found, _rec_count ends at 4, so "3" is
                            // reported. Records skipped on a conversion error are included.
                            cglobal.mglobal.RaiseMessage("Records Processed: " + (_rec_count - 1));
                            try
                            {
                                // Clipboard errors are swallowed, so a busy clipboard does not
                                // turn a finished upload into a failure.
                                System.Windows.Forms.Clipboard.SetText(controlFieldsHeader);
                            }
                            catch { }
                            break;


                        }

                    }
                case "koha":
                    {

                        // Conversion and splitting work as in the "alma" branch. The differences
                        // are the login settings, an item-data prompt, and record matching on the
                        // stored control field and subfield.
                        string tempFileregular = cglobal.mglobal.GenerateTempFile("");
                        this.SaveFile(tempFileregular, false, false);
                        string temptempFileregular = cglobal.mglobal.GenerateTempFile("");

                        var mengine = cglobal.mglobal.CreateMARCEngine();
                        int res3 = 0;

                        if (mengine.ReadMnemonic(ref tempFileregular, ref temptempFileregular, ref res3) <= 0 || res3 != 0)
                        {
                            System.Windows.Forms.MessageBox.Show("While processing this data to MARCXML, some of the data reported as invalid.  Validate these records and try again.");
                            try
                            {
                                if (System.IO.File.Exists(tempFileregular))
                                {
                                    System.IO.File.Delete(tempFileregular);
                                }

                                if (System.IO.File.Exists(temptempFileregular))
                                {
                                    System.IO.File.Delete(temptempFileregular);
                                }
                            }
                            catch { }
                            return;
                        }


                        string koha_user = "";
                        string koha_pass = "";
                        string koha_host = "";
                        string koha_ignore_http = "-1";
                        // use_oauth defaults to "1", so OAuth is on unless the setting holds some
                        // other value.
                        string koha_auth = "1";
                        cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ilsstring + "hostname", "", ref koha_host);
                        cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ilsstring + "username", "", ref koha_user);
                        cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ilsstring + "password", "", ref koha_pass);
                        cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ilsstring + "ignore_ssl", "-1", ref koha_ignore_http);
                        cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ilsstring + "use_oauth", "1", ref koha_auth);





                        var _update_item_data = false;

                        koha_pass = cglobal.mglobal.Decrypt(koha_pass, "ENCRYPTION_KEY_PLACEHOLDER");

                        string msg = "Should item data be updated if present within the records";
                        // Asked once per run. The answer is passed to every UpdateRecord call
                        // below.
                        if (MessageBox.Show(msg, "Update item data", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            _update_item_data = true;
                        }


                        var koha = new koha_api.Bib_Actions();
                        koha.Host = koha_host;
                        if (koha_ignore_http == "1")
                        {
                            koha.Ignore_SSL_Errors = true;
                        }
                        else
                        {
                            koha.Ignore_SSL_Errors = false;
                        }

                        if (koha_auth == "1")
                        {
                            koha.OAuth = true;
                        }
                        else
                        {
                            koha.OAuth = false;
                        }


                        // Unlike the "alma" branch, this passes the stored user name with the
                        // decrypted password.
                        if (!koha.Authorize(koha_user, koha_pass))
                        {
                            cglobal.mglobal.RaiseError("Unable to authorize via provided username/password info.\nError Message: " + koha.Error_Message);
                            q.Close();
                            return;
                        }


                        string tempFile = cglobal.mglobal.GenerateTempFile("");
                        string tempFile2 = cglobal.mglobal.GenerateTempFile("");

                        var input = new FileStream(temptempFileregular, FileMode.Open, FileAccess.Read);
                        var input2 = new StreamReader(input, Encoding.GetEncoding(1252));

                        var oBuf = new StringBuilder(3500);
                        Char[] buffer = new char[CHUNK_SIZE];
                        string str = "";

                        int _rec_count = 1;
                        int nIndexOf = 0;
                        int nRead = 0;
                        q.lbCaption.Text = "Starting data processing";
                        q.Show();
                        Application.DoEvents();
                        while (input2.Peek() > -1)
                        {
                            nRead = input2.Read(buffer, 0, CHUNK_SIZE);
                            oBuf.Append(buffer, 0, nRead);

                            nIndexOf = oBuf.ToString().IndexOf((char)0x1D);

                            while (nIndexOf > -1)
                            {
                                str = oBuf.ToString().Substring(0, nIndexOf + 1);
                                str = str.Replace("\r\n", "  ");
                                str = str.TrimEnd(new[] { '\0', ' ', '\r', '\n' });

                                var writer = new StreamWriter(tempFile, false, Encoding.GetEncoding(1252));
                                writer.Write(str);
                                writer.Close();

                                q.lbCaption.Text = "Processing Record #: " + _rec_count;
                                Application.DoEvents();
                                mengine.ReadMARCXML(ref tempFile, ref tempFile2, true, ref res3);
                                if (res3 == 0)
                                {
                                    var fReader = new StreamReader(tempFile2, Encoding.UTF8, false);
                                    var data = fReader.ReadToEnd();
                                    fReader.Close();

                                    // Looks up an existing record id through the control
                                    // field/subfield read earlier, by default 999$d. An empty
                                    // result means the record is created; otherwise the record
                                    // with that id is updated.
                                    string id = koha.GetRecordId(data, controlField, controlFieldSubfield);
                                    if (id.Trim() == "")
                                    {
                                        // Koha create and update failures are shown to the user
                                        // and the run continues.
                                        if (!koha.CreateRecord(data))
                                        {
                                            MessageBox.Show("Failed Upload: \n" + koha.Error_Message);
                                        }

                                    }
                                    else
                                    {
                                        if (!koha.UpdateRecord(data, id, _update_item_data))
                                        {
                                            MessageBox.Show("Failed Upload: \n" + koha.Error_Message);
                                        }

                                    }
                                }

                                // Same length rule as the "alma" loop. Only the characters through
                                // the 0x1D terminator leave the buffer.
                                oBuf.Remove(0, str.Length);
                                nIndexOf = oBuf.ToString().IndexOf((char)0x1D);
                                _rec_count++;
                            }
                        }

                        input2.Close();
                        input.Close();
                        q.Close();
                        cglobal.mglobal.DeleteFile(temptempFileregular, true);
                        cglobal.mglobal.DeleteFile(tempFile2, true);
                        cglobal.mglobal.DeleteFile(tempFileregular, true);

                        cglobal.mglobal.DeleteFile(tempFile, true);
                        // This branch collects no responses, so the clipboard is left untouched.
                        cglobal.mglobal.RaiseMessage("Records Processed: " + (_rec_count - 1));
                        break;

                    }
            }





        }


        #region ILS Functions
        /// <summary>
        /// Opens the search window for the active profile, then runs the profile's "pre" tasks if
        /// the editor text has changed. A "local" profile gets a generic search form bound to its
        /// host name. A "koha" or "alma" profile gets the Z39.50 query window loaded with its
        /// stored database id.
        /// </summary>
        private void mnu_ils_search_Click(object sender, System.EventArgs e)
        {
            string settingValue = "";
            string ilsName = "";
            string profileSTR = "";
            // Uses the same prefix rule as the upload handler: "default" gives "ils_", any other
            // profile p gives "ils_" + p.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", "ils_default_profile", "default", ref settingValue);
            if (settingValue == "default")
            {
                profileSTR = "ils_";
            }
            else
            {
                profileSTR = "ils_" + settingValue;
            }


            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", profileSTR + "name", "", ref ilsName);
            switch (ilsName.ToLower())
            {
                case "local":
                    {
                        var q = new frmSearchILSGeneric();
                        q.SearchObject = null;
                        string hostname = "";
                        cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", profileSTR + "hostname", "", ref hostname);
                        q.HostName = hostname;
                        q.TypeOfObject = "local";
                        q.pCaller = this;
                        q.ShowDialog();
                        break;
                    }
                case "koha":
                case "alma":
                    {
                        // settingValue is reused to hold the Z39.50 id. The "-1" default means no
                        // database is set.
                        cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", profileSTR + "z3950_id", "-1", ref settingValue);
                        try
                        {
                            // A non-numeric id makes Convert.ToInt32 throw. The catch below then
                            // shows the same error as an id of -1.
                            if (Convert.ToInt32(settingValue) > -1)
                            {
                                objQ = new frmQueryLite(false);
                                objQ.ils_profile = profileSTR;
                                objQ.LoadILSSystem(Convert.ToInt32(settingValue));
                                objQ.objEdit = this;
                                objQ.rdEditSettings.Visible = false;
                                // For "alma", a "Zone" column is added and column 1 is made 50
                                // pixels narrower to make room. isAlma is set on the query window.
                                if (ilsName.ToLower() == "alma")
                                {
                                    objQ.SlstResults.Columns.Add("Zone");
                                    objQ.SlstResults.Columns[1].Width = objQ.SlstResults.Columns[1].Width - 50;
                                    objQ.isAlma = true;
                                }
                                objQ.ShowDialog();
                            }
                            else
                            {
                                cglobal.mglobal.RaiseError("No Z39.50 Database has been defined for this item yet.  Please set this value in the Preferences");
                            }
                        }
                        catch
                        {
                            cglobal.mglobal.RaiseError("No Z39.50 Database has been defined for this item yet.  Please set this value in the Preferences");
                            return;
                        }
                        break;

                    }
            }


            // Runs only when txt_change is set. It fires after the modal search dialog above has
            // closed. Task entries follow the tab and single-quote format used in the upload
            // handler.
            if (txt_change)
            {
                string pre_task = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", this._ils_default_profile + "pre", "", ref pre_task);

                if (pre_task.Trim().Length > 0)
                {
                    foreach (var task in pre_task.Split("\t".ToCharArray()))
                    {
                        var task2 = task.Split('\'');
                        this.RunTask(task2[1], true, null, false);
                    }
                }
            }

        }

        private void mnu_ILS_Click(object sender, System.EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Opens the actions window non-modally, with its holdings records box set to
        /// "[MarcEditor]" and locked, and tab index 2 selected. frmG links the window back to this
        /// editor.
        /// </summary>
        private void deleteHoldingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string rs_use = "1";
            // The value read into rs_use is not used in this handler. The same holds for the two
            // handlers below.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "use_oclc_hub", "1", ref rs_use);

            var q = new frmOCLCActions();
            q.frmG = this;
            q.txt_Records_Holdings.Text = "[MarcEditor]";

            q.txt_Records_Holdings.Enabled = false;
            q.tabControl1.SelectedIndex = 2;
            q.Show();
        }

        /// <summary>
        /// Same as the holdings handler, but the bib records box is filled and locked, and tab
        /// index 1 is selected.
        /// </summary>
        private void createUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string rs_use = "1";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "use_oclc_hub", "1", ref rs_use);

            var q = new frmOCLCActions();
            q.frmG = this;
            q.txt_Records_Bib.Text = "[MarcEditor]";

            q.txt_Records_Bib.Enabled = false;
            q.tabControl1.SelectedIndex = 1;
            q.Show();
        }

        private void toolStripMenuItem31_Click(object sender, EventArgs e)
        {
            var q = new frmOCLCSearchWorldCat();
            q.FrmG = this;
            q.Show();
        }

        /// <summary>
        /// Like the create/update handler, with ckLocalBibData_Bib also checked before the window
        /// is shown.
        /// </summary>
        private void mnuOCLCLocalBibData_Click(object sender, EventArgs e)
        {
            string rs_use = "1";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "use_oclc_hub", "1", ref rs_use);

            var q = new frmOCLCActions();
            q.frmG = this;
            q.txt_Records_Bib.Text = "[MarcEditor]";
            q.ckLocalBibData_Bib.Checked = true;
            q.txt_Records_Bib.Enabled = false;
            q.tabControl1.SelectedIndex = 1;
            q.Show();
        }

        /// <summary>
        /// Removes empty fields and subfields from a saved copy of the editor text. The result is
        /// loaded back only when at least one record was processed and an output file came back.
        /// Otherwise whatever temp files exist are deleted. The completion message is shown in
        /// every case.
        /// </summary>
        private void mnuToolsRemoveEmpty_Click(object sender, System.EventArgs e)
        {

            string tempFile = "";
            tempFile = cglobal.mglobal.GenerateTempFile("");
            SaveFile(tempFile, false, false);

            var obj = cglobal.mglobal.CreateMEditObject();
            obj.FileEncoding = pEncoding;


            string file = "";
            int records_period = 0;
            // Returns the output path and sets records_period through the ref argument. An empty
            // path means there is no output file to load or delete.
            file = obj.RemoveEmptyField_Subfield(ref tempFile, ref records_period);

            // The non-short-circuit & evaluates both sides. Loading needs records_period > 0 and a
            // non-empty path, for example 12 and "out.mrk".
            if (records_period > 0 & file.Length > 0)
            {
                cglobal.mglobal.UpdateEditor(this, tempFile, file, 1, true);
            }
            else if (file.Length > 0)
            {
                System.IO.File.Delete(file);
                System.IO.File.Delete(tempFile);
            }
            else
            {
                System.IO.File.Delete(tempFile);
            }


            cglobal.mglobal.RaiseMessage("File has been processed and any empty fields/subfields have been removed.");


        }

        private void mnuHelpAbout_Click(object sender, System.EventArgs e) { }

        /// <summary>
        /// Opens the batch-edit window as an owned, non-modal form. The field-edit panel is
        /// selected only after Show, and focus then goes to its field box.
        /// </summary>
        private void mnuToolsEditField_Click(object sender, System.EventArgs e)
        {
            var q = new frmBatchEdit(this);
            q.Owner = this;
            q.Show();
            q.SetPanelVisible(q.PFieldEdit);
            q.cmdFieldEdit_Field.Focus();

        }

        /// <summary>
        /// Normalizes a saved copy of the editor text with NormalizeMicrolif. The editor is
        /// refreshed only when a non-empty output path comes back.
        /// </summary>
        private void normalizeMicrolifRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var obj = cglobal.mglobal.CreateMEditObject();

            string tempPath = "";
            string file = "";
            obj.FileEncoding = pEncoding;
            tempPath = cglobal.mglobal.GenerateTempFile("");
            SaveFile(tempPath, false, false);
            // tempPath is passed by ref and is handed to UpdateEditor along with the output file.
            file = obj.NormalizeMicrolif(ref tempPath);


            if (file.Length > 0)
            {
                cglobal.mglobal.UpdateEditor(this, tempPath, file, 1, true);
            }
        }
    }
}
