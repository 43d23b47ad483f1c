using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace check_url
{
    /// <summary>
    /// Checks the URLs ($u) of the records of a MARC or mnemonic file and writes an XML report:
    /// one record element for each record holding URLs, with its display title and each URL's
    /// HTTP status.
    /// </summary>
    public class HTTPClass
    {
        /// <summary>
        /// Only XML_STYLESHEET with a non-empty XSLT_PATH adds the xml-stylesheet instruction.
        /// Otherwise both types write the same report.
        /// </summary>
        public enum REPORT_TYPE
        {
            XML_STYLESHEET,
            XML_VALIDATION_REPORT
        }

        public event ProcessedRecord UpdateStatus;

        public string XSLT_PATH = "";
        /// <summary>
        /// Tag whose subfield text becomes the record's title. Only its first occurrence in a
        /// record is used.
        /// </summary>
        public string MARC_Title = "245";
        public bool IsMARC = false;
        public REPORT_TYPE reportType = REPORT_TYPE.XML_STYLESHEET;

        /// <summary>
        /// Checks the URLs of the fields named in fields ("all": every field) and writes the report
        /// to dest. iReturned counts the URLs checked. False when the source can't be read.
        /// </summary>
        public bool Validate_URLs(string source, string dest, string[] fields, ref int iReturned)
        {
            string mnemonic = source;
            try
            {
                if (IsMARC)
                {
                    // MARC input is first turned into a mnemonic file in a temp file, which the
                    // finally block deletes.
                    mnemonic = Path.GetTempFileName();
                    int status = 0;
                    new mengine60.mengine60().ReadMarc(ref source, ref mnemonic, ref status);
                }

                // UTF8Encoding(false) writes the report without a byte order mark.
                XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
                using (XmlWriter writer = XmlWriter.Create(dest, settings))
                {
                    writer.WriteStartDocument();
                    if (reportType == REPORT_TYPE.XML_STYLESHEET && XSLT_PATH.Length > 0)
                        writer.WriteProcessingInstruction("xml-stylesheet", "type=\"text/xsl\" href=\"" + XSLT_PATH + "\"");
                    writer.WriteStartElement("url_report");

                    int record = 0;
                    // Records are numbered from 1 in file order. Records without URLs still count,
                    // so "number" is the record's position in the source.
                    foreach (List<string> rec in ReadRecords(mnemonic))
                    {
                        record++;
                        string title = "";
                        List<string> urls = new List<string>();
                        foreach (string line in rec)
                        {
                            // A line needs at least "=TTT" plus one character before its tag can
                            // be read.
                            if (line.Length < 5) continue;
                            string tag = line.Substring(1, 3);
                            if (tag == MARC_Title && title.Length == 0)
                                title = SubfieldText(line);
                            // "all" matches every tag, including the title tag. A tag is checked
                            // against fields exactly, without trimming.
                            if (Array.IndexOf(fields, "all") > -1 || Array.IndexOf(fields, tag) > -1)
                                urls.AddRange(Subfields(line, 'u'));
                        }
                        if (urls.Count > 0)
                        {
                            writer.WriteStartElement("record");
                            writer.WriteAttributeString("number", record.ToString());
                            writer.WriteElementString("title", title);
                            foreach (string url in urls)
                            {
                                string message;
                                int code = CheckUrl(url, out message);
                                writer.WriteStartElement("url");
                                writer.WriteAttributeString("status", code.ToString());
                                writer.WriteAttributeString("message", message);
                                writer.WriteString(url);
                                writer.WriteEndElement();
                                // iReturned is added to, never reset, so whatever value the caller
                                // passes in is carried over.
                                iReturned++;
                            }
                            writer.WriteEndElement();
                        }
                        // Raised for every record, even one without URLs, so a progress count
                        // follows records read rather than records reported.
                        UpdateStatus?.Invoke(this, EventArgs.Empty);
                    }
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure while reading or writing returns false, and dest may be left partly
                // written.
                return false;
            }
            finally
            {
                // Only the temp file made for MARC input is deleted. A mnemonic source is never
                // touched.
                if (IsMARC && mnemonic != source && File.Exists(mnemonic))
                    File.Delete(mnemonic);
            }
        }

        /// <summary>
        /// The HTTP status of a URL (redirects are reported, not followed); 0 when no answer came.
        /// </summary>
        private int CheckUrl(string url, out string message)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // HEAD fetches no body. Because redirects are not followed, a 3xx status is
                // reported with its Location appended to the message, as in "Found -> " followed
                // by the target.
                request.Method = "HEAD";
                request.AllowAutoRedirect = false;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    message = response.StatusDescription;
                    if (response.Headers["Location"] != null)
                        message += " -> " + response.Headers["Location"];
                    return (int)response.StatusCode;
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                // 4xx and 5xx answers arrive as a WebException carrying the response. Its status
                // is returned, and the response is closed.
                HttpWebResponse response = (HttpWebResponse)ex.Response;
                message = response.StatusDescription;
                int code = (int)response.StatusCode;
                response.Close();
                return code;
            }
            catch (Exception ex)
            {
                // When no HTTP answer came at all (name lookup, connection, timeout, malformed
                // URL), the code is 0 and the message is the exception's text.
                message = ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// A record is the "=" lines between blank lines, and other non-blank lines are dropped.
        /// Runs of blank lines give no empty records. The last record is yielded even without a
        /// trailing blank line.
        /// </summary>
        private static IEnumerable<List<string>> ReadRecords(string mnemonicFile)
        {
            List<string> rec = new List<string>();
            foreach (string line in File.ReadLines(mnemonicFile, Encoding.UTF8))
            {
                if (line.Trim().Length == 0)
                {
                    if (rec.Count > 0) yield return rec;
                    rec = new List<string>();
                }
                else if (line.StartsWith("="))
                {
                    rec.Add(line);
                }
            }
            if (rec.Count > 0) yield return rec;
        }

        /// <summary>
        /// Substring(6) skips "=TTT  ", and the indicators before the first '$' are skipped too.
        /// For "=856  40$uA$zB", code 'u' gives ["A"]. A subfield with no text after its code is
        /// skipped. "{dollar}" becomes a literal '$'.
        /// </summary>
        private static List<string> Subfields(string line, char code)
        {
            List<string> values = new List<string>();
            string[] parts = line.Substring(6).Split('$');
            for (int i = 1; i < parts.Length; i++)
            {
                if (parts[i].Length > 1 && parts[i][0] == code)
                    values.Add(parts[i].Substring(1).Replace("{dollar}", "$"));
            }
            return values;
        }

        /// <summary>
        /// All subfields are joined by single spaces, and their codes are dropped. For "=245  10$aX
        /// :$bY" the result is "X : Y".
        /// </summary>
        private static string SubfieldText(string line)
        {
            StringBuilder text = new StringBuilder();
            string[] parts = line.Substring(6).Split('$');
            for (int i = 1; i < parts.Length; i++)
            {
                if (parts[i].Length > 1)
                    text.Append(parts[i].Substring(1).Replace("{dollar}", "$")).Append(' ');
            }
            return text.ToString().Trim();
        }
    }
}
