using System;
using System.Collections;
using System.IO;
using System.Text;

namespace mengine60
{
    // MARCXML both ways and the XSLT / XQuery paths.
    public partial class mengine60
    {
        private const string MARCXML_NS = "http://www.loc.gov/MARC21/slim";

        /// <summary>
        /// Each call gets a fresh MarcXml carrying the current engine and normalization settings.
        /// </summary>
        private MarcXml NewMarcXml()
        {
            return new MarcXml(Set_XSLT_Engine) { UTFNormalization = UTFNormalization };
        }

        /// <summary>A file that does not start with a record length is taken as mnemonic text
        /// and made into a temp binary file first.</summary>
        private string AsBinaryMarc(string sSource, ref int iStatus, out bool isTemp)
        {
            isTemp = false;
            char[] head = new char[5];
            int n;
            using (var r = new StreamReader(sSource, RawEncoding))
                n = r.Read(head, 0, 5);
            // An ISO 2709 file starts with a five-digit record length. Anything else, including a
            // file under five chars, is treated as mnemonic text.
            if (n == 5 && IsNumeric(new string(head)))
                return sSource;
            string tmp = TempFile();
            // The caller deletes this temp file when isTemp is set.
            ReadMnemonic(ref sSource, ref tmp, ref iStatus);
            isTemp = true;
            return tmp;
        }

        private static void DeleteTemp(string f)
        {
            // Cleanup failures are swallowed so they never replace the result of the conversion.
            try { if (File.Exists(f)) File.Delete(f); } catch { }
        }

        //******************************************************************
        //*   MARC -> MARCXML
        //******************************************************************

        /// <summary>Binary MARC (or mnemonic) file to a MARCXML collection; returns the records written.</summary>
        public int ReadMARCXML(ref string sSource, ref string sDest, bool bUseNamespace, ref int iStatus)
        {
            if (!File.Exists(sSource)) { iStatus = ERR_FILE_NOT_FOUND; return 0; }
            bool isTemp;
            string src = AsBinaryMarc(sSource, ref iStatus, out isTemp);
            gstem = bUseNamespace ? "marc:" : "";
            MarcXml mx = NewMarcXml();
            int count = 0;
            string text = File.ReadAllText(src, RawEncoding);
            using (var w = new StreamWriter(sDest, false, RawEncoding))
            {
                w.Write("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n");
                w.Write(bUseNamespace ? "<marc:collection xmlns:marc=\"" + MARCXML_NS + "\">\n"
                                      : "<collection xmlns=\"" + MARCXML_NS + "\">\n");
                // Split drops the RT, so each record gets it back before conversion.
                foreach (string rec in text.Split(RT))
                {
                    if (b_CancelEvent) break;
                    string r = rec.Trim('\r', '\n', ' ', '\0');
                    if (r.Length == 0) continue;
                    int lChars = 0;
                    string xml = SingleRecordXml(mx, r + RT, ref lChars);
                    // A record that gives no XML is skipped and not counted.
                    if (xml.Length == 0) continue;
                    w.Write(xml);
                    count++;
                    RaiseUpdateStatus();
                }
                w.Write(bUseNamespace ? "</marc:collection>\n" : "</collection>\n");
            }
            if (isTemp) DeleteTemp(src);
            return count;
        }

        private string SingleRecordXml(MarcXml mx, string sRecord, ref int lChars)
        {
            string xml = "";
            mx.sXMLFile(sRecord, ref xml, UserDefined_Encoding);
            lChars = xml.Length;
            return xml;
        }

        /// <summary>One binary record to its MARCXML record element, in the MARC 21 slim namespace.</summary>
        public string SingleMARC2MARCXMLStream(string sRecord, ref int lChars)
        {
            gstem = "";
            string xml = SingleRecordXml(NewMarcXml(), sRecord, ref lChars);
            // This assumes the element starts the string. A standalone record declares the
            // namespace itself, since no collection element does it.
            return xml.Length == 0 ? xml : xml.Insert("<record".Length, " xmlns=\"" + MARCXML_NS + "\"");
        }

        /// <summary>MARC to MARCXML, then through an XSLT when one is given.</summary>
        public int ReadMARCtoXML(ref string sSource, ref string sDest, ref string sXSLT, bool bRemote, ref int iStatus)
        {
            // With no XSLT, plain MARCXML with the marc: prefix goes straight to sDest.
            if (string.IsNullOrEmpty(sXSLT))
                return ReadMARCXML(ref sSource, ref sDest, true, ref iStatus);
            string tmp = TempFile();
            int count = ReadMARCXML(ref sSource, ref tmp, true, ref iStatus);
            // The transform runs only if the MARCXML step left no error; count is the records
            // converted either way.
            if (iStatus == 0)
                iStatus = Transform(tmp, sDest, sXSLT, bRemote, null);
            DeleteTemp(tmp);
            return count;
        }

        public int ReadMARCtoXML(ref string sSource, ref string sDest, ref string sXSLT, ref int iStatus)
        {
            return ReadMARCtoXML(ref sSource, ref sDest, ref sXSLT, false, ref iStatus);
        }

        //******************************************************************
        //*   MARCXML -> MARC
        //******************************************************************

        /// <summary>MARCXML to mnemonic text in a file: read directly, or through the given
        /// MARCXML-to-mnemonic XSLT.</summary>
        private int MARCXMLToMnemonicFile(string sSource, string sMnemonic, string sXSLT, bool bRemote)
        {
            // An XSLT path that is empty or not found on disk falls back to the built-in reader,
            // even when bRemote is set.
            if (string.IsNullOrEmpty(sXSLT) || !File.Exists(sXSLT))
            {
                MarcXml mx = NewMarcXml();
                int n = mx.ReadMARCXML(sSource, sMnemonic);
                XSLTError = mx.sXSLTError;
                TruncatedXMLRecords = mx.TruncatedXMLRecord;
                GenericXMLLeaderGenerated = mx.GenericLeaderGenerated;
                // A negative count from the reader becomes ERR_FORMAT; the flags above are copied
                // either way.
                return n < 0 ? ERR_FORMAT : 0;
            }
            return Transform(sSource, sMnemonic, sXSLT, bRemote, null);
        }

        /// <summary>MARCXML file to binary MARC; iFlag 3 makes MARC-8 records.</summary>
        public int ReadMARCXMLtoMARC(ref string sSource, ref string sDest, ref string sXSLT, ref int iStatus, int iFlag = 1)
        {
            return ReadMARCXMLtoMARC(ref sSource, ref sDest, ref sXSLT, false, ref iStatus, iFlag);
        }

        public int ReadMARCXMLtoMARC(ref string sSource, ref string sDest, ref int iStatus)
        {
            string x = null;
            return ReadMARCXMLtoMARC(ref sSource, ref sDest, ref x, false, ref iStatus, 1);
        }

        public int ReadMARCXMLtoMARC(ref string sSource, ref string sDest, ref string sXSLT, bool bRemote, ref int iStatus, int iFlag)
        {
            if (!File.Exists(sSource)) { iStatus = ERR_FILE_NOT_FOUND; return 0; }
            string tmp = TempFile();
            int r = MARCXMLToMnemonicFile(sSource, tmp, sXSLT, bRemote);
            int count = 0;
            if (r != 0)
                iStatus = r;
            else
                count = ReadMnemonic(ref tmp, ref sDest, ref iStatus, iFlag == 3 ? 3 : 1);
            DeleteTemp(tmp);
            return count;
        }

        /// <summary>MARCXML text to mnemonic text, one char per byte of the UTF-8 file.</summary>
        private string MARCXMLStreamToRawMnemonic(string sXML, string sXSLT, bool bRemote, ref int iStatus)
        {
            string src = TempFile(), tmp = TempFile();
            // The file is written without a byte order mark.
            File.WriteAllText(src, sXML, new UTF8Encoding(false));
            int r = MARCXMLToMnemonicFile(src, tmp, sXSLT, bRemote);
            string result = "";
            if (r != 0)
                iStatus = r;
            else
                result = File.ReadAllText(tmp, RawEncoding);
            // Both temp files are deleted whatever the outcome.
            DeleteTemp(src);
            DeleteTemp(tmp);
            return result;
        }

        /// <summary>MARCXML text to mnemonic text for the editor.</summary>
        public string ReadMARCXMLStreamtoMnemonic(string sXML, string sXSLT, bool bRemote, ref int iStatus, int iFlag)
        {
            return ToUnicode(MARCXMLStreamToRawMnemonic(sXML, sXSLT, bRemote, ref iStatus));
        }

        /// <summary>MARCXML text to binary MARC record(s); iFlag 3 makes MARC-8 records.</summary>
        public string ReadMARCXMLStreamtoMARC(string sXML, string sXSLT, bool bRemote, ref int iStatus, int iFlag)
        {
            string mnemonic = MARCXMLStreamToRawMnemonic(sXML, sXSLT, bRemote, ref iStatus);
            int count = 0;
            // Empty mnemonic text, from a failure or from no records, gives "" without calling
            // MakeRecords.
            return mnemonic.Length == 0 ? "" : MakeRecords(mnemonic, iFlag == 3 ? 3 : 1, ref iStatus, ref count);
        }

        //******************************************************************
        //*   XML -> MARC, XML -> XML
        //******************************************************************

        /// <summary>Any XML to MARC: sXSLT turns it into MARCXML, sMXSLT (optional) MARCXML into
        /// mnemonic text.</summary>
        public int ReadXMLtoMARC(ref string sSource, ref string sDest, ref string sXSLT, ref string sMXSLT, bool bRemote,
                                 ref int iStatus, int iFlag = 1, Hashtable htOptions = null)
        {
            if (!File.Exists(sSource)) { iStatus = ERR_FILE_NOT_FOUND; return 0; }
            // With no first XSLT, the source is taken as MARCXML and only sMXSLT applies.
            if (string.IsNullOrEmpty(sXSLT))
                return ReadMARCXMLtoMARC(ref sSource, ref sDest, ref sMXSLT, bRemote, ref iStatus, iFlag);
            string tmp = TempFile();
            // htOptions reach only this first transform.
            int r = Transform(sSource, tmp, sXSLT, bRemote, htOptions);
            int count = 0;
            if (r != 0)
                iStatus = r;
            else
                count = ReadMARCXMLtoMARC(ref tmp, ref sDest, ref sMXSLT, bRemote, ref iStatus, iFlag);
            DeleteTemp(tmp);
            return count;
        }

        public int ReadXMLtoMARC(ref string sSource, ref string sDest, ref string sXSLT, ref string sMXSLT, ref int iStatus)
        {
            return ReadXMLtoMARC(ref sSource, ref sDest, ref sXSLT, ref sMXSLT, false, ref iStatus);
        }

        /// <summary>Runs an XSLT (or an XQuery, by its extension) over an XML file; returns 0 or
        /// the error number, also left in iStatus.</summary>
        public int ReadXMLtoXML(ref string sSource, ref string sDest, ref string sXSLT, bool bRemote, ref int iStatus,
                                Hashtable htOptions = null, string sBaseUri = null)
        {
            // A remote source is not checked on disk.
            if (!bRemote && !File.Exists(sSource)) { iStatus = ERR_FILE_NOT_FOUND; return iStatus; }
            string ext = Path.GetExtension(sXSLT ?? "").ToLower();
            // The extension, in any case, picks XQuery over XSLT.
            if (ext == ".xq" || ext == ".xqy" || ext == ".xquery")
            {
                string module = sBaseUri;
                int err = 0;
                // sBaseUri is passed as the module. The XQuery's own error number is not returned;
                // any failure gives ERR_XSLT.
                iStatus = ProcessXQuery(ref sSource, ref sDest, ref module, ref sXSLT, 0, htOptions, ref err) ? 0 : ERR_XSLT;
                return iStatus;
            }
            iStatus = Transform(sSource, sDest, sXSLT, bRemote, htOptions);
            return iStatus;
        }

        public int ReadXMLtoXML(ref string sSource, ref string sDest, ref string sXSLT, ref int iStatus, Hashtable htOptions = null)
        {
            return ReadXMLtoXML(ref sSource, ref sDest, ref sXSLT, false, ref iStatus, htOptions);
        }

        private int Transform(string sSource, string sDest, string sXSLT, bool bRemote, Hashtable htOptions)
        {
            // With bRemote the XSLT path is not checked on disk.
            if (string.IsNullOrEmpty(sXSLT) || (!bRemote && !File.Exists(sXSLT)))
            {
                MARCEngine_LastError = XSLTError = "XSLT file not defined: " + sXSLT;
                return ERR_XSLT_UNDEFINED;
            }
            MarcXml mx = NewMarcXml();
            int r;
            try
            {
                r = mx.TransformXSLT(sSource, sDest, sXSLT, bRemote, htOptions);
            }
            catch (Exception e)
            {
                mx.sXSLTError = e.Message;
                r = ERR_XSLT;
            }
            XSLTError = mx.sXSLTError;
            // LastError is set only on failure, so after a success it keeps any earlier message.
            if (r != 0) MARCEngine_LastError = XSLTError;
            return r;
        }

        /// <summary>Runs an XQuery with Saxon; serialization 1 rdfxml, 2 json, 3 ntriples.</summary>
        public bool ProcessXQuery(ref string sSource, ref string sDest, ref string sModule, ref string sXQuery,
                                  int serialization, Hashtable arguments, ref int iError)
        {
            MarcXml mx = NewMarcXml();
            // Any value other than 2 or 3, including the 0 passed by ReadXMLtoXML, gives rdfxml.
            string output = serialization == 2 ? "json" : serialization == 3 ? "ntriples" : "rdfxml";
            bool ok = mx.XQueryTransform(sSource, sDest, sXQuery, sModule, output, arguments);
            XQueryError = mx.sXQueryError;
            if (!ok)
            {
                iError = ERR_XSLT;
                // This keeps a message when the processor gave none.
                if (XQueryError.Length == 0) XQueryError = "XQuery processing failed: " + sXQuery;
            }
            return ok;
        }
    }
}
