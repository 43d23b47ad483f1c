/*
 * Harvests records from an OAI-PMH endpoint, either one record by identifier or a ListRecords run
 * that follows resumption tokens page by page. Each page's raw XML is written to a temp file,
 * crosswalked with a stylesheet, converted from MARCXML to MARC and appended to an accumulating
 * temp file. A final ReadMarc pass re-encodes that file, and its path is returned. In raw mode
 * each page's XML is instead copied into the crosswalk folder. Counters, the last token and the
 * last error live in instance fields that callers read afterwards, and progress and failures go
 * out through the two events. Null responses, timeouts and web errors on a page are retried up to
 * three times before the harvest gives up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    class clsOAIHarvest
    {
        private ArrayList gQueries = new ArrayList();
        private bool pIsAlive = false;
        private string pError = "";
        private int screen_modifier = 0;
        /// <summary>
        /// Mirrors TotalRecords after each page is counted.
        /// </summary>
        private int pRecs = 0;
        /// <summary>
        /// Cleared at the start of each harvest and checked after every resumption request; when
        /// true, the loop deletes temp files, reports the cancellation and returns null.
        /// </summary>
        private bool pCancel = false;
        private int pint_total_records = 0;
        private int pint_total_tokens = 0;
        string plocalpath = "";
        string last_error = "";
        string plast_token = "";
        private static bool benabled = true;

        /// <summary>
        /// Carries retry notices such as "resending request(2)"; it is raised without a null check,
        /// so a handler must be attached before harvesting.
        /// </summary>
        public delegate void PrivateErrorHandler(string msg);
        public event PrivateErrorHandler OnPrivateMessage;
        /// <summary>
        /// Carries user-facing failures: no records, an OAI error, a processing failure or a
        /// cancellation. It is also raised without a null check.
        /// </summary>
        public delegate void MessageHandler(string msg);
        public event MessageHandler OnMessage;

        public string LastError
        {
            get { return last_error; }
            set { last_error = value; }
        }

        /// <summary>
        /// HarvestResource does not reset this, so totals accumulate across harvests on the same
        /// instance; each page adds its record count, and a single GetRecord adds one.
        /// </summary>
        public int TotalRecords
        {
            get { return pint_total_records; }
            set { pint_total_records = value; }
        }

        /// <summary>
        /// Incremented once per resumption token followed. It is also the numeric suffix of
        /// raw-mode output files, so the first page's file uses the value before any increment.
        /// </summary>
        public int TotalTokens
        {
            get { return pint_total_tokens; }
            set { pint_total_tokens = value; }
        }

        /// <summary>
        /// Holds the unescaped form of the most recent non-empty resumption token seen during the
        /// loop.
        /// </summary>
        public string LastToken
        {
            get { return plast_token; }
            set { plast_token = value; }
        }

        /// <summary>
        /// Reads its options from args and writes defaults back into it, so the caller's table is
        /// changed. Returns null after an OAI error, an empty response, a conversion failure, a
        /// timeout that exhausts retries or a cancellation. Returns "" when baseURL is absent, in
        /// raw mode, or if the final conversion throws. Otherwise it returns the path of the
        /// converted MARC file.
        /// </summary>
        public string HarvestResource(Hashtable args)
        {


            const string DEFAULT_USER_AGENT = "MarcEdit 7 (OAI Harvester)";

            // i and z receive engine return codes, where a negative value means failure; f is the
            // engine's error flag and must stay 0 for a step to count as successful.
            int i = 0;
            int z = 0;
            int f = 0;

            string schema = "";

            StreamWriter sw = null;

            pRecs = 0;
            pCancel = false;

            // Temp file slots: 0 holds the raw page XML, 1 the crosswalked XML and 2 the MARC for
            // one page. Slot 3 accumulates MARC for all pages, and slot 4 is created only at the
            // end for the final output.
            string[] tFile = new string[5];

            UTF8Encoding encodeVal = null;


            // Missing string options become empty, so the casts and comparisons below see ""
            // rather than null.
            if (args["set"] == null)
                args["set"] = "";
            if (args["from"] == null)
                args["from"] = "";
            if (args["until"] == null)
                args["until"] = "";
            if (args["engine"] == null)
                args["engine"] = "";
            if (args["proxy"] == null)
                args["proxy"] = "";

            bool IsProxy = false;
            // Only the exact string "1" turns the proxy on.
            if ((string)args["proxy"] == "1")
                IsProxy = true;

            // Without baseURL nothing is harvested and the method returns "" at the bottom.
            if (args["baseURL"] != null)
            {

                schema = "";
                tFile[0] = cglobal.mglobal.GenerateTempFile("");
                tFile[1] = cglobal.mglobal.GenerateTempFile("");
                tFile[2] = cglobal.mglobal.GenerateTempFile("");
                tFile[3] = cglobal.mglobal.GenerateTempFile("");
                // UTF-8 without a byte order mark, used for every raw XML page written to
                // tFile[0].
                encodeVal = new UTF8Encoding(false);



                // Friendly prefix names map to OAI metadataPrefix values, e.g. "dublin core"
                // becomes oai_dc; any other value is sent to the server as given.
                if (args["prefix"] == null)
                    args["prefix"] = "dublin core";

                switch ((String)args["prefix"])
                {
                    case "dublin core":
                        schema = "oai_dc";
                        break;
                    case "oai marc":
                        schema = "oai_marc";
                        break;
                    case "mods":
                        schema = "mods";
                        break;
                    case "marc21xml":
                        schema = "marc21";
                        break;
                    default:
                        schema = (String)args["prefix"];
                        break;
                }

                f = 0;

                cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/items_processed", "0 items were processed");

                // Setting up my MARC Engine
                mengine60.mengine60 cEngine = cglobal.mglobal.CreateMARCEngine();

                // "1" selects MSXML and "2" Saxon; any other value leaves the engine's default
                // XSLT processor in place.
                switch ((String)args["engine"])
                {
                    case "1":
                        cEngine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.MSXMLENGINE;
                        break;

                    case "2":
                        cEngine.Set_XSLT_Engine = mengine60.mengine60.XSLT_ENGINE.SAXONENGINE;
                        break;
                }


                //Looking for records in this harvest
                sw = new StreamWriter(tFile[0], false, encodeVal);


                oai2.ListMetadataFormats lmdformat = new oai2.ListMetadataFormats();

                oai2.OAI ost = new oai2.OAI((String)args["baseURL"], IsProxy);
                oai2.ListRecord lrecs = null;
                oai2.Record rec = new oai2.Record();


                // A missing, empty or non-numeric timeout falls back to 150; the value is in
                // seconds.
                if (args["timeout"] != null)
                {
                    if (!cglobal.mglobal.IsNumeric((string)args["timeout"], ""))
                        args["timeout"] = "150";
                    else if (((string)args["timeout"]).Length == 0)
                        args["timeout"] = "150";
                }
                else
                    args.Add("timeout", "150");

                if (args["useragent"] != null)
                {
                    if (((string)args["useragent"]).Length == 0)
                        args["useragent"] = DEFAULT_USER_AGENT;
                }
                else
                    args.Add("useragent", DEFAULT_USER_AGENT);

                // Seconds become milliseconds by appending three zeros as text, so "150" becomes
                // 150000.
                ost.Timeout = Convert.ToInt32((string)args["timeout"] + "000");
                ost.UserAgent = (string)args["useragent"];



                // getRecord takes precedence over resumptionToken, which takes precedence over a
                // fresh ListRecords with set, from and until. A single-record request leaves lrecs
                // null, so the token loop below is skipped.
                if (args["getRecord"] != null)
                {
                    //one record harvest

                    lrecs = null;
                    rec = ost.GetRecord((String)args["getRecord"], schema);
                }
                else if (args["resumptionToken"] != null)
                {
                    // Starting from a caller-supplied token resumes a harvest mid-stream without
                    // resending the original set or date range.
                    oai2.ResumptionToken t = new oai2.ResumptionToken();
                    t.resumptionToken = (string)args["resumptionToken"];

                    lrecs = ost.ListRecords(t);
                }
                else
                    lrecs = ost.ListRecords(schema , (string)args["set"], (string)args["from"],(string)args["until"]);


  

                //Checking for responses 
                if (ost.RawXML == null)
                {
                    // A null response and a whitespace-only response both end the harvest before
                    // any conversion happens.
                    OnMessage("No records were returned from " + (string)args["baseURL"]);
                    return null;
                }
                else if (ost.RawXML.Trim().Length == 0)
                {
                    OnMessage("No records were returned from " + (String)args["baseURL"]);
                    return null;
                }

                //Writing the harvest to disk.           
                if (ost.error.errorName != null)
                {
                    // An error element in the OAI response stops the harvest and reports the
                    // server's error name and description.
                    OnMessage("Error generated by the OAI request.\nError Name: " + ost.error.errorName + "\nError Description (if available): " + ost.error.errorDescription);
                    return null;
                }

                // The first response is counted here; later pages add their counts inside the
                // token loop.
                if (lrecs != null)
                    TotalRecords = TotalRecords + lrecs.count();
                else if (rec != null)
                    TotalRecords = TotalRecords + 1;

                pRecs = TotalRecords;
                // The first page's raw XML goes into tFile[0], and the writer is closed before the
                // engine reads that file.
                sw.WriteLine(ost.RawXML);

                sw.Close();

                // harvest set and metadata format data to files as well.

                string sCrosswalk = (string)args["crosswalk"];

                string mnemonic_file = "";
                // When the configured mnemonic stylesheet is missing, the XSLT folder and then the
                // user data xslt folder are tried. The first copy found is saved as the setting
                // and read back.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref mnemonic_file);

                if (!File.Exists(mnemonic_file))
                {
                    if (File.Exists(cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl"))
                    {
                        // The variable is set up and this file exists.  Reset the variable:
                        cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl");
                    }
                    else
                    {
                        if (File.Exists(cglobal.mglobal.UserDataPath() + "xslt" + Path.DirectorySeparatorChar + "MARC21slim2Mnemonic.xsl"))
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", cglobal.mglobal.UserDataPath() + "xslt" + Path.DirectorySeparatorChar + "MARC21slim2Mnemonic.xsl");
                    }
                }



                // and now make the variable match the file.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref mnemonic_file);


                string bParser = "";
                // The marcxml_sax setting defaults to "1". When it is "1", or no stylesheet file
                // exists, null is passed to the MARCXML conversion in place of a stylesheet path.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marcxml_sax", "1", ref bParser);

                if (bParser == "1" || !File.Exists(mnemonic_file)) mnemonic_file = null;


                // Transform our harvested records .
                if (args["israw"] == null)
                {
                    // Crosswalks tFile[0] into tFile[1]. A negative return or a non-zero f stops
                    // the whole harvest with a message.
                    i = cEngine.ReadXMLtoXML(ref tFile[0], ref tFile[1], ref sCrosswalk, ref f);

                    if (i < 0 || f != 0)
                    {
                        OnMessage("An Error has occurred while attempting to process the following file: " + tFile[0] + ".  Process will stop.");
                        return null;
                    }
                    else
                    {
                        // Convert the recs from raw MARCXML to MARC for MarcEditor to load.
                        z = cEngine.ReadMARCXMLtoMARC(ref tFile[1], ref tFile[2], ref mnemonic_file, ref f);
                        // Each page's MARC lands in tFile[2] and is appended to tFile[3], which
                        // collects the whole harvest.
                        if (z >= 0 && f == 0)
                            AppendFile(tFile[2], tFile[3]);
                        else
                        { OnMessage("An Error has occurred while attempting to process the following file: " + tFile[1] + ".  Process will stop."); return null; }
                    }
                }
                else
                {
                    try
                    {
                        // In raw mode the crosswalk argument names an output folder, and a
                        // trailing separator is added if it is missing. The page is copied there
                        // under the host name with dots turned into underscores, plus the token
                        // count, so host a.b with no tokens gives a_b0.xml. File.Copy does not
                        // overwrite, so an existing file of that name ends up in the catch.
                        sCrosswalk = (string)args["crosswalk"];
                        if (!sCrosswalk.EndsWith(Path.DirectorySeparatorChar.ToString()))
                            sCrosswalk = sCrosswalk + Path.DirectorySeparatorChar;

                        File.Copy(tFile[0], sCrosswalk + (new Uri((string)args["baseURL"])).Host.Replace(".", "_") + TotalTokens.ToString() + ".xml");
                    }
                    catch (Exception e)
                    {
                        OnMessage("OAI Processing Error -- this error will likely impact the ability to save.\nError information: " + e.ToString());
                    }

                }



                // Lets the Windows Forms message loop run between the first page and the token
                // loop.
                Application.DoEvents();

                // Counts consecutive failed attempts for the current page; it is reset to 0
                // whenever a page object arrives.
                int icount = 0;
                // Set by the inner loop to end the outer token loop.
                bool bStopHarvest = false;
                //Building the resumption token loop.
                if (lrecs != null)
                    while (lrecs.token.resumptionToken != null)
                    {
                        //SAFETY CHECK -- If the resumption token has whitespace, real punctuation (indicating a bad xml 
                        //                response or other element, stop processing)
                        if (lrecs.token.resumptionToken.ToString().Trim().Length == 0) break;

                        // Counts each token followed. The token is unescaped before being stored
                        // in LastToken.
                        TotalTokens = TotalTokens + 1;
                        if (lrecs.token.resumptionToken != null)
                            if (lrecs.token.resumptionToken.Length > 0)
                                LastToken = cglobal.mglobal.UnEscapeString(lrecs.token.resumptionToken);


                        // Keeps the previous page, so a failed attempt can resend the same token.
                        oai2.ListRecord lTemp = lrecs; // Incase of error.


                        // Runs one pass per attempt: continue retries the same token, and the
                        // break at the bottom moves on once a page is handled.
                        while (true)
                        {
                            try
                            {
                                //Writing out my file
                                sw = new StreamWriter(tFile[0], false, encodeVal);

                                //Doing my harvest again...
                                ost = new oai2.OAI((string)args["baseURL"], IsProxy);
                                ost.Timeout = Convert.ToInt32((string)args["timeout"] + "000");
                                ost.UserAgent = (string)args["useragent"];

                                // lrecs.token is the previous page's token, or lTemp's token after
                                // a retry restored it.
                                lrecs = ost.ListRecords(lrecs.token);

                                //Checking for cancellation
                                if (!pCancel)
                                {

                                    if (lrecs != null)
                                    {
                                        icount = 0;
                                        TotalRecords = TotalRecords + lrecs.count();
                                        pRecs = TotalRecords;

                                        // A page with records is written and converted exactly
                                        // like the first page, then appended to tFile[3].
                                        if (lrecs.count() > 0) // Records 
                                        {
                                            //writing the raw response for future use...
                                            if (ost.RawXML != null)
                                            {
                                                if (ost.RawXML.Length > 0)
                                                {
                                                    sw.WriteLine(ost.RawXML);
                                                    sw.Close();

                                                    if (args["israw"] == null)
                                                    {
                                                        z = cEngine.ReadXMLtoXML(ref tFile[0], ref tFile[1], ref sCrosswalk, ref f);

                                                        if (z < 0 || f != 0)
                                                        {
                                                            OnMessage("An Error has occurred while attempting to process the following file: " + tFile[0] + ".  Process will stop.");
                                                            return null;
                                                        }
                                                        else
                                                        {
                                                            z = cEngine.ReadMARCXMLtoMARC(ref tFile[1], ref tFile[2], ref mnemonic_file, ref f);
                                                            if (z >= 0 && f == 0)
                                                                AppendFile(tFile[2], tFile[3]);
                                                            else
                                                            { OnMessage("An Error has occurred while attempting to process the following file: " + tFile[1] + ".  Process will stop."); return null; }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        try
                                                        {
                                                            sCrosswalk = (string)args["crosswalk"];
                                                            if (!sCrosswalk.EndsWith(Path.DirectorySeparatorChar.ToString()))
                                                                sCrosswalk = sCrosswalk + Path.DirectorySeparatorChar;

                                                            // Copies the page into the raw output folder; any
                                                            // failure here is ignored and the harvest goes on.
                                                            File.Copy(tFile[0], sCrosswalk + (new Uri((string)args["baseURL"])).Host.Replace(".", "_") + TotalTokens.ToString() + ".xml");
                                                        }
                                                        catch { }
                                                    }

                                                    // A blank token on the new page ends this attempt,
                                                    // and the outer loop's blank-token check then ends
                                                    // the harvest.
                                                    if (lrecs.token.resumptionToken != null)
                                                        if (lrecs.token.resumptionToken.ToString().Trim().Length == 0)
                                                            break;
                                                }
                                                else { sw.Close(); bStopHarvest = true; break; }
                                            }
                                            else { sw.Close(); bStopHarvest = true; break; }

                                        }
                                        else
                                        {
                                            // An empty page stops the harvest whether or not a
                                            // token came back, and the reason is recorded in
                                            // LastError.
                                            if (lrecs.token.resumptionToken != null)
                                                LastError = "ResumptionTokens still present, though no record data is present.  Stopping the harvest to prevent an infinite harvesting loop.";
                                            else
                                                LastError = "Harvesting has been interrupted.  No data was returned by the server.  Stopping the harvest to prevent an infinite harvesting loop.";
                                            sw.Close();
                                            bStopHarvest = true;
                                            break;
                                        }

                                    }
                                    else
                                    {
                                        // A null page is retried with the previous token after a
                                        // 3-second pause. On the fourth consecutive failure the
                                        // harvest stops, keeping the pages gathered so far and
                                        // recording any OAI error name.
                                        sw.Close();
                                        icount = icount + 1;
                                        if (lTemp.token != null && icount < 4)
                                        {
                                            if (icount == 1)
                                            {
                                                pError = "OAI Error: resending request(1)";
                                                OnPrivateMessage(pError);
                                                System.Threading.Thread.Sleep(3000);

                                            }
                                            else if (icount == 2)
                                            {
                                                pError = "OAI Error: resending request(2)";
                                                OnPrivateMessage(pError);
                                                System.Threading.Thread.Sleep(3000);

                                            }
                                            else if (icount == 3)
                                            {
                                                pError = "OAI Error: resending request(3)";
                                                OnPrivateMessage(pError);
                                                System.Threading.Thread.Sleep(3000);

                                            }

                                            // Restoring lrecs from lTemp keeps a non-null object
                                            // whose token the next attempt resends.
                                            lrecs = lTemp;
                                            continue;
                                        }
                                        else
                                        {
                                            if (ost.error.errorName != null)
                                                LastError = "Generated OAI Error: " + ost.error.errorName + "\n";  //Accept error and end loop.
                                        }

                                        bStopHarvest = true;
                                        break; // End the harvest
                                    }
                                }




                                // Setting cancellation flag
                                if (pCancel)
                                {

                                    //Deleting the temp files
                                    for (int I = 0; I < tFile.Length - 1; I++)
                                    {
                                        // The loop bound Length - 1 visits slots 0 to 3; slot 4 is
                                        // only created after the token loop.
                                        try
                                        {
                                            if (File.Exists(tFile[I]))
                                                File.Delete(tFile[I]);
                                        }
                                        catch
                                        { }
                                    }

                                    //Broadcast message about cancel.
                                    OnMessage("Harvest Cancelled");
                                    return null;
                                }




                            }
                            catch (System.TimeoutException e)
                            {
                                // A timeout is retried like a null page. After the fourth
                                // consecutive failure, the method returns null instead of
                                // converting pages already collected.
                                sw.Close();
                                icount = icount + 1;
                                if (lTemp.token != null && icount < 4)
                                {
                                    if (icount == 1)
                                    {
                                        pError = "Connection Error: resending request(1)";
                                        OnPrivateMessage(pError);
                                        System.Threading.Thread.Sleep(3000);

                                    }
                                    else if (icount == 2)
                                    {
                                        pError = "Connection Error: resending request(2)";
                                        OnPrivateMessage(pError);
                                        System.Threading.Thread.Sleep(3000);

                                    }
                                    else if (icount == 3)
                                    {
                                        pError = "Connection Error: resending request(3)";
                                        OnPrivateMessage(pError);
                                        System.Threading.Thread.Sleep(3000);

                                    }

                                    lrecs = lTemp;
                                    continue;
                                }
                                else
                                {
                                    pIsAlive = false;
                                    if (ost.error.errorName != null)
                                        LastError = "Generated OAI Error (1): " + ost.error.errorName + "\nFull Error Report:\n" + e.ToString();  //Accept error and end loop.
                                }

                                return null;
                            }
                            catch (WebException e)
                            {
                                // The pause defaults to 3 seconds. An HTTP 503 with a numeric
                                // Retry-After header replaces it, e.g. Retry-After 120 gives
                                // 120000 ms.
                                int sleepTime = 3000;   // default backoff
                                sw.Close();
                                if (e.Status == WebExceptionStatus.ProtocolError)
                                {
                                    var response = e.Response as HttpWebResponse;
                                    if (response != null && response.StatusCode == HttpStatusCode.ServiceUnavailable)
                                    {
                                        var retry = response.Headers["Retry-After"];
                                        if (retry != null && cglobal.mglobal.IsNumeric(retry, ""))
                                            sleepTime = Convert.ToInt32(retry) * 1000;
                                    }
                                }

                                // Web errors share the same three-retry budget. When it runs out,
                                // the method returns null.
                                icount = icount + 1;
                                if (lTemp.token != null && icount < 4)
                                {
                                    if (icount == 1)
                                    {
                                        pError = "Connection Error: resending request(1)";
                                        OnPrivateMessage(pError);
                                        System.Threading.Thread.Sleep(sleepTime);

                                    }
                                    else if (icount == 2)
                                    {
                                        pError = "Connection Error: resending request(2)";
                                        OnPrivateMessage(pError);
                                        System.Threading.Thread.Sleep(sleepTime);

                                    }
                                    else if (icount == 3)
                                    {
                                        pError = "Connection Error: resending request(3)";
                                        OnPrivateMessage(pError);
                                        System.Threading.Thread.Sleep(sleepTime);

                                    }

                                    lrecs = lTemp;
                                    continue;
                                }
                                else
                                {
                                    if (ost.error.errorName != null)
                                        LastError = "Generated OAI Error (1): " + ost.error.errorName + "\n" + e.ToString();  //Accept error and end loop.
                                }

                                return null;
                            }
                            catch (Exception e)
                            {
                                // Any other exception is not retried: it is appended to LastError
                                // and the harvest stops, but the method still converts the records
                                // gathered so far.
                                sw.Close();
                                icount = icount + 1;
                                if (ost.error.errorName != null)
                                    LastError = "Generated OAI Error (2): " + ost.error.errorName;

                                LastError = LastError + "Inner Error: " + e.ToString();

                                bStopHarvest = true;
                                break; // End the harvest

                            }

                            // A page that was handled without a retry leaves the inner loop, and
                            // the outer loop then follows the new token.
                            break;

                        }

                        if (bStopHarvest) break;
                    }

                //keep the raw xml.  Transform after.

                try
                {
                    // The final pass runs only when not in raw mode and works on tFile[3], which
                    // holds every page's MARC.
                    if (args["israw"] == null)
                    {
                        // CharacterConversion with mode 1 writes tFile[3] into tFile[4], and
                        // ReadMarc writes the result back over tFile[3], which is the path
                        // returned.
                        if (args["doTranslate"] != null)
                        {
                            // Convert the record to ANSEL/Alephseq.
                            tFile[4] = cglobal.mglobal.GenerateTempFile("");
                            cEngine.CharacterConversion(tFile[3], tFile[4], 1);

                            z = cEngine.ReadMarc(ref tFile[4], ref tFile[3], ref f);
                        }
                        else
                        {
                            // Convert the records to your desired character encoding format
                            tFile[4] = cglobal.mglobal.GenerateTempFile("");
                            // ReadMarc writes tFile[3] into a new tFile[4]. The copy back is best
                            // effort, and tFile[3] is then pointed at tFile[4], so the returned
                            // path is the ReadMarc output either way.
                            z = cEngine.ReadMarc(ref tFile[3], ref tFile[4], ref f);

                            try
                            {
                                File.Copy(tFile[4], tFile[3], true);
                            }
                            catch { }

                            tFile[3] = tFile[4];
                        }
                    }

                    if (args["israw"] == null)
                        return tFile[3];
                    else
                        return "";
                }
                catch
                {
                    return "";
                }
            }
            else
                return "";

        }

        //append file method for oai file transformations
        public void AppendFile(string sSource, string sDest)
        {
            // Reads the whole source into memory with code page 1252 and appends it to the
            // destination with the same code page. The append-mode writer creates the destination
            // if it is absent.
            System.Text.Encoding encVal = System.Text.Encoding.GetEncoding(1252);

            StreamReader sr = new StreamReader(sSource, encVal);
            StreamWriter sw = new StreamWriter(sDest, true, encVal);

            sw.Write(sr.ReadToEnd());

            sw.Flush();
            sr.Close();
            sw.Close();
        }

        /// <summary>
        /// Copies the source bytes over the destination; note that the arguments take the
        /// destination first.
        /// </summary>
        internal void CopyStream(string destination, string source)
        {

            // Create truncates an existing destination, so no trailing bytes from a longer earlier
            // file remain.
            using (var output = File.Create(destination))
            using (var input = File.OpenRead(source))
            {
                input.CopyTo(output);
            }
        }
    }
}
