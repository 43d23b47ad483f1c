/*
 * Converts MARC records between a binary record layout, MARCXML and a line-based mnemonic text
 * form, and runs XSLT and XQuery transforms over files. sXMLFile splits a binary record into
 * leader, directory and data area and passes each field to ProcessRawMARC, which builds
 * controlfield or datafield elements using ConvertUTF8 (MARC-8 or custom decoding, guarded by
 * RecognizeUTF8) and ReplaceEntities. ReadMARCXML goes the other way: it streams MARCXML with an
 * XmlTextReader and writes "=TAG  ..." lines built by the Process* helpers. TransformXSLT and
 * XQueryTransform run in process and fall back to external Saxon executables. Results and problems
 * also go to shared state that callers read afterwards: sXSLTError, bool_AlreadyUTF8,
 * TruncatedXMLRecord and GenericLeaderGenerated.
 */
using net.liberty_development.SaxonHE11s9apiExtensions;
using net.sf.saxon.s9api;
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Xsl;

namespace mengine60 {
    /// <summary>
    /// One instance carries the error text, flags and normalization setting used across calls, so
    /// these values persist between conversions on the same object.
    /// </summary>
    class MarcXml {
        /// <summary>
        /// Set to true by ConvertUTF8 whenever it actually converts a string; nothing in this class
        /// sets it back to false.
        /// </summary>
        public bool bool_AlreadyUTF8;

        /// <summary>
        /// Unicode normalization form handed to the MARC-8 decoder and applied to custom-encoding
        /// output in ConvertUTF8.
        /// </summary>
        private NormalizationForm pUTFNormalization = NormalizationForm.FormD;
        public NormalizationForm UTFNormalization {
            get { return pUTFNormalization; }
            set { pUTFNormalization = value; }
        }

        /// <summary>
        /// Chooses the engine in TransformXSLT; only SAXON takes the Saxon branch, and every other
        /// value uses XslCompiledTransform.
        /// </summary>
        internal XSLT_ENGINE ty_Processor = XSLT_ENGINE.MSXML;
        /// <summary>
        /// Holds the last error text from TransformXSLT, TransformXSLTStream and ReadMARCXML; it is
        /// not cleared before a call, and TransformXSLT's generic catch appends to it rather than
        /// replacing it.
        /// </summary>
        internal string sXSLTError = "";
        /// <summary>
        /// Matches every C0 control character from U+0000 to U+001F, including tab, CR and LF;
        /// ReplaceEntities turns each one into a space.
        /// </summary>
        internal Regex controlCharReg = new Regex("[\x00-\x1f]", RegexOptions.Compiled);
        /// <summary>
        /// Captures "&amp;#x", the characters up to ";", and the ";" itself; CatchEntities parses
        /// the middle group as hex, so a match containing non-hex letters fails to parse and is
        /// left as is.
        /// </summary>
        internal Regex hexEntityReg =
            new Regex("(?<start>\\&#x)(?<chars>[a-zA-Z0-9]*)(?<end>;)",
                RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// Computed once per instance and passed to stylesheets as pdate; month and day are not
        /// zero-padded, so the string is 6 to 8 digits long.
        /// </summary>
        internal string staticDate = DateTime.Now.Year.ToString() +
            DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString();
        /// <summary>
        /// Set by ReadMARCXML when a record passes its 70000-character cap; it is never reset here,
        /// so it reports whether any record since construction was cut.
        /// </summary>
        private bool pTruncatedXMLRecord;
        internal bool TruncatedXMLRecord {
            get { return pTruncatedXMLRecord; }
            set { pTruncatedXMLRecord = value; }
        }

        /// <summary>
        /// Set by ReadMARCXML when a record had no usable leader and GENERIC_LEADER was written in
        /// its place; like the truncation flag, it is never reset.
        /// </summary>
        private bool pGenericLeaderGenerated;
        internal bool GenericLeaderGenerated {
            get { return pGenericLeaderGenerated; }
            set { pGenericLeaderGenerated = value; }
        }
        internal string sXQueryError = "";

        // 24 char place holder
        private const string GENERIC_LEADER = "=LDR  00000nam a2200000Ia 4500";


        //******************************************************************
        //*   function MarcXml 
        //******************************************************************
        public MarcXml() {
            // Registering the code-pages provider makes Encoding.GetEncoding(1252) available on
            // .NET Core and later; ConvertUTF8, RecognizeUTF8 and CatchEntities would throw
            // without it.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            ty_Processor = XSLT_ENGINE.MSXML;
        }
        /// <summary>
        /// Same as the default constructor, but lets the caller pick the XSLT engine.
        /// </summary>
        public MarcXml(XSLT_ENGINE ty) {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            ty_Processor = ty;
        }

        //******************************************************************
        //***   Fix Relative Paths
        //******************************************************************
        internal string FixLocalUri(Uri u) {
            string[] arr = u.AbsoluteUri.Split("/".ToCharArray());
            for (int i = 0; i < arr.Length; i++) {
                if (Regex.IsMatch(arr[i], "%20[0-9]")) {
                    arr[i] = ".";
                }
            }
            return string.Join("/", arr);
        }

        /// <summary>
        /// Runs an XQuery in process through Saxon's command-line entry point; if anything throws,
        /// it launches saxon/Query.exe next to the assembly instead. Returns true once either path
        /// finishes, and false only when the fallback itself throws.
        /// </summary>
        public bool XQueryTransform(string sSource, string sDest, string sXQuery,
          string sbaseUri, string sOutput, Hashtable hashvars) {
            try {
                System.Collections.Generic.List<string> queryArgs = new System.Collections.Generic.List<string> {
          "-s:" + sSource,
          "-q:" + sXQuery,
          "-o:" + sDest};
                // Each entry becomes a "name=value" argument; the foreach casts keys to string, so
                // a non-string key throws and sends control to the fallback.
                if (hashvars != null && hashvars.Count > 0) {
                    foreach (string strKey in hashvars.Keys) {
                        queryArgs.Add(strKey + "=" + hashvars[strKey].ToString());
                    }
                }
                // Puts the xmlresolver assemblies on the IKVM boot class path so Saxon's Java code
                // can load them; if either assembly is missing, Assembly.Load throws and the
                // external-process fallback runs.
                ikvm.runtime.Startup.addBootClassPathAssembly(System.Reflection.Assembly.Load("org.xmlresolver.xmlresolver"));
                ikvm.runtime.Startup.addBootClassPathAssembly(System.Reflection.Assembly.Load("org.xmlresolver.xmlresolver_data"));
                net.sf.saxon.Query.main(queryArgs.ToArray());
                return true;
            } catch {
                try {
                    string sArgs = "";
                    if (hashvars != null && hashvars.Count > 0) {
                        foreach (string strKey in hashvars.Keys) {
                            // In the fallback each parameter is quoted as name="value" with a
                            // trailing space, so values containing spaces survive as one argument.
                            sArgs += strKey + "=\"" + hashvars[strKey].ToString() + "\" ";
                        }
                    }
                    string sApp = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    // Builds <assembly folder>/saxon/Query.exe, adding a separator only when the
                    // folder path lacks one.
                    if (!sApp.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        sApp += Path.DirectorySeparatorChar + "saxon" + Path.DirectorySeparatorChar + "Query.exe";
                    else
                        sApp += "saxon" + Path.DirectorySeparatorChar + "Query.exe";
                    // Placeholders match the object array below: {0} query, {1} source, {2}
                    // parameter string, {3} destination.
                    string sTransform = "-s:\"{1}\" -q:\"{0}\" -o:\"{3}\" {2}";
                    string sParams = string.Format(sTransform, new object[] { sXQuery, sSource, sArgs, sDest });

                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = sApp;
                    startInfo.Arguments = sParams;
                    startInfo.UseShellExecute = true;
                    startInfo.CreateNoWindow = true;

                    try {
                        // Blocks until the external query exits; its exit code is not inspected,
                        // and a start failure or null process lands in the catch and returns
                        // false.
                        Process p = Process.Start(startInfo);
                        p.WaitForExit();
                        return true;
                    } catch {
                        return false;
                    }
                } catch {
                    return false;
                }
            }
        }

        private void SetUp() {
#pragma warning disable SYSLIB0014
            System.Net.ServicePointManager.Expect100Continue = true;
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
#pragma warning restore SYSLIB0014
        }

        /// <summary>
        /// Each call builds a new handler and client, follows redirects and skips certificate
        /// revocation checks; GetStringAsync throws for non-success status codes, and
        /// ConfigureAwait(false) keeps the continuation off the caller's synchronization context.
        /// </summary>
        internal async Task<string> ReadURI(string sURL, string str_useragent = "MarcEdit 7.2") {
            #pragma warning disable CA1416 //Validate platform compatibility => this is target specific for .Net 10, which we use as the primary platform
            SetUp();
            var mClientHandler = new HttpClientHandler() { AllowAutoRedirect = true,
                CheckCertificateRevocationList = false };
            HttpClient mClient = new HttpClient(mClientHandler);
            // TryParseAdd leaves the User-Agent header unset, without throwing, when the supplied
            // string does not parse.
            mClient.DefaultRequestHeaders.UserAgent.TryParseAdd(str_useragent);
            return await mClient.GetStringAsync(sURL).ConfigureAwait(false);
            #pragma warning restore CA1416
        }

        //******************************************************************
        //*   Function XMLfile
        //******************************************************************
        public int sXMLFile(string str_MARC,
                            ref string ret_string, System.Text.Encoding custom_encoding = null) {
            // Parses one binary record: a 24-character leader, a directory of 12-character entries
            // (3-digit tag, 4-digit length, 5-digit start) and a data area, and writes a MARCXML
            // record element into ret_string. It returns 0 in every case, so a caller can tell
            // failure only from ret_string being left unchanged.
            int Length = 0,
                Field_Start = 0,
                Dir_Pos = 0;
            string Field_Tag = "".PadRight(3),
                   Directory = "".PadRight(2),
                   Header = "".PadRight(24),
                   Field_Data = "",
                   Data = "",
                   tmpInd = "";
            int indicator = 2;

            StringBuilder ret_String = new StringBuilder(10000);
            StringBuilder Source_String = new StringBuilder(3500);
            StringBuilder tmp_String = new StringBuilder(100000);
            try {
                // Empty input returns before ret_string is touched.
                if (str_MARC.Length == 0) {
                    return 0;
                }
                Source_String.Append(str_MARC);
                Header = Source_String.ToString().Substring(0, 24);
                // Leader position 9 is forced to 'a' whatever the input holds; ProcessLeader does
                // the same in the reverse direction.
                Header = Header.Substring(0, 9) + "a" + Header.Substring(10);

                // After this, Source_String holds only the directory, the mengine60.FT character
                // that ends it, and the data area.
                Source_String.Remove(0, 24);

                // Leader position 10 gives the number of indicator characters per data field; a
                // non-digit there falls back to 2.
                if (!IsNumeric(Header.Substring(10, 1))) {
                    indicator = 2;
                } else {
                    indicator = Convert.ToInt32(Header.Substring(10, 1));
                }

                // The first mengine60.FT marks the end of the directory; Data keeps everything
                // after it, and Source_String is trimmed down to the bare directory.
                Length = Source_String.ToString().IndexOf(mengine60.FT);
                Data = Source_String.ToString().Substring(Length + 1);
                Source_String.Remove(Length, Source_String.Length - Length);
                Dir_Pos = 0;
                Field_Tag = Source_String.ToString(0, 3);
                Dir_Pos += 3;

                // Example entry "245002100034": tag 245, length 21, start 34, so the field is the
                // 20 characters of Data starting at offset 34.
                Length = Convert.ToInt32(Source_String.ToString(Dir_Pos, 4));
                Dir_Pos += 4;

                Field_Start = Convert.ToInt32(Source_String.ToString(Dir_Pos, 5));
                Dir_Pos += 5;

                // Length - 1 drops the field's last character, its terminator, which the stored
                // length includes.
                Field_Data = Data.ToString().Substring(Field_Start, Length - 1);

                // For numeric tags of 10 and up, blanks in the indicator area become backslashes
                // so ProcessRawMARC can tell blank indicators apart; tags below 10 are control
                // fields and stay untouched.
                if (IsNumeric(Field_Tag)) {
                    if (Convert.ToInt32(Field_Tag) >= 10) {
                        Field_Data = Field_Data.Substring(0, indicator).Replace(" ", "\\") +
                                Field_Data.Substring(indicator, Field_Data.Length - indicator);
                    }
                } else {
                    // A non-numeric tag is treated as having indicators only when its indicator
                    // area holds no mengine60.SF; otherwise the data is passed on unchanged.
                    tmpInd = Field_Data.Substring(0, indicator);
                    if (tmpInd.IndexOf(mengine60.SF) < 0) {
                        tmpInd = tmpInd.Replace(" ", "\\");
                        Field_Data = tmpInd + Field_Data.Substring(indicator,
                                        Field_Data.Length - indicator);
                    }
                }

                // The first entry is handled outside the loop because its output must follow the
                // record and leader opening tags.
                Field_Data = ProcessRawMARC("=" + Field_Tag + "  " + Field_Data, indicator, custom_encoding);
                // The leader goes through the same decoding and escaping as field data.
                tmp_String.Append("<" + mengine60.gstem + "record><" + mengine60.gstem + "leader>" + ReplaceEntities(ConvertUTF8(Header,
                                     custom_encoding)) + "</" + mengine60.gstem + "leader>\n" + Field_Data + "\n");

                // Each pass consumes one 12-character entry; a malformed or partial trailing entry
                // throws, and the catch below returns 0 with ret_string unchanged.
                while (Dir_Pos < Source_String.Length) {
                    Field_Tag = Source_String.ToString(Dir_Pos, 3);
                    Dir_Pos += 3;

                    Length = Convert.ToInt32(Source_String.ToString(Dir_Pos, 4));
                    Dir_Pos += 4;

                    Field_Start = Convert.ToInt32(Source_String.ToString(Dir_Pos, 5));
                    Dir_Pos += 5;

                    Field_Data = Data.ToString().Substring(Field_Start, Length - 1);

                    if (IsNumeric(Field_Tag)) {
                        if (Convert.ToInt32(Field_Tag) >= 10) {
                            Field_Data = Field_Data.Substring(0, indicator).Replace(" ", "\\") +
                                Field_Data.Substring(indicator, Field_Data.Length - indicator);
                        }
                    } else {
                        tmpInd = Field_Data.Substring(0, indicator);
                        if (tmpInd.IndexOf(mengine60.SF) < 0) {
                            tmpInd = tmpInd.Replace(" ", "\\");
                            Field_Data = tmpInd + Field_Data.Substring(indicator,
                                Field_Data.Length - indicator);
                        }
                    }

                    Field_Data = ProcessRawMARC("=" + Field_Tag + "  " +
                            Field_Data, indicator, custom_encoding);

                    tmp_String.Append(Field_Data);

                }
                // Any literal "{bsol}" token in the built XML becomes a backslash only after all
                // fields are assembled.
                tmp_String.Replace("{bsol}", "\\");
                ret_string = tmp_String.ToString() + "</" + mengine60.gstem + "record>\n";
                return 0;
            } catch (Exception) {
                // Every parsing or conversion failure is swallowed here and reported the same way
                // as success.
                return 0;
            }
        }

        //**********************************************************************
        //* Function processRawMarcFile
        //**********************************************************************
        public string ProcessRawMARC(string tmp_Data, int int_ind,
                                 System.Text.Encoding custom_encoding = null) {
            // Expects "=" + 3-char tag + two spaces + data, so data starts at index 6 and
            // indicators sit at 6 and 7. Here i holds the numeric tag, or the sentinel 9 (control
            // field) or 20 (data field) for non-numeric tags; i >= 10 selects the datafield path.
            int i = 0, j = 0;
            System.Text.StringBuilder tmp_String = new System.Text.StringBuilder(tmp_Data.Length * 3);
            string k = "";
            string lastInd = "";
            if (IsNumeric(tmp_Data.Substring(1, 3))) {
                i = Convert.ToInt32(tmp_Data.Substring(1, 3));
                // Numeric tags below 10 become controlfields whose content is everything from
                // index 6.
                if (i < 10)
                    tmp_String.Append("<" + mengine60.gstem + "controlfield tag=\"" + ReplaceEntities(tmp_Data.Substring(1, 3)) +
                        "\">" +
                        ReplaceEntities(ConvertUTF8(tmp_Data.Substring(6), custom_encoding)));
                else
                    tmp_String.Append("<" + mengine60.gstem + "datafield tag=\"" + ReplaceEntities(tmp_Data.Substring(1, 3)) + "\"");
            } else if (tmp_Data.Substring(6, 2).IndexOf(mengine60.SF) == 0) {
                // A non-numeric tag whose data starts with mengine60.SF is written as a
                // controlfield, and the sentinel 9 routes it to the controlfield close below.
                tmp_String.Append("<" + mengine60.gstem + "controlfield tag=\"" + ReplaceEntities(tmp_Data.Substring(1, 3)) +
                    "\">" +
                    ReplaceEntities(ConvertUTF8(tmp_Data.Substring(6), custom_encoding)));
                i = 9;
            } else {
                // Any other non-numeric tag gets datafield handling through the sentinel 20.
                tmp_String.Append("<" + mengine60.gstem + "datafield tag=\"" + ReplaceEntities(tmp_Data.Substring(1, 3)) + "\"");
                i = 20;
            }

            //Split the array
            string[] tmp_Array = tmp_Data.Split(new char[] { mengine60.SF });

            if (i >= 10) {
                // Reads int_ind indicator characters from index 6 onward; for "=245  10$aTitle"
                // that gives ind1="1" and ind2="0".
                for (int n = 1; n < int_ind + 1; n++) {
                    lastInd = tmp_Data.Substring(5 + n, 1);
                    // A backslash marks a blank indicator and is written as a space attribute
                    // value.
                    if (lastInd != "\\") {
                        tmp_String.Append(" ind" + n.ToString() + "=\"" + ReplaceEntities(lastInd) + "\"");
                    } else {
                        tmp_String.Append(" ind" + n.ToString() + "=\" \"");
                    }
                }
                tmp_String.Append(">");

                //Process each marc subfield
                j = 1;
                // Element 0 of the split holds the tag and indicators and is skipped; each later
                // piece is a one-character code followed by its value, and empty pieces from
                // adjacent separators are dropped.
                while (j < tmp_Array.Length) {
                    if (tmp_Array[j].Length > 0) {
                        k = ReplaceEntities(tmp_Array[j].Substring(0, 1));
                        tmp_String.Append("<" + mengine60.gstem + "subfield code=\"" + k + "\">" +
                            ReplaceEntities(ConvertUTF8(tmp_Array[j].Substring(1), custom_encoding)) + "</" + mengine60.gstem + "subfield>");
                    }
                    j++;
                }
                tmp_String.Append("</" + mengine60.gstem + "datafield>");
            } else {
                // Controlfield content was already appended when the tag was opened, so only the
                // closing tag is needed here.
                tmp_String.Append("</" + mengine60.gstem + "controlfield>");
            }

            return tmp_String.ToString();
        }
        //***************************************************************************
        //*   Convert String from MARC 8 to UTF-8
        //***************************************************************************
        private string ConvertUTF8(string s,
                            System.Text.Encoding custom_encoding = null) {

            // Strings that already look like UTF-8 come back unchanged; because converted output
            // is stored one UTF-8 byte per char, a second call on the same text takes this exit
            // instead of decoding it again.
            if (RecognizeUTF8(s.ToString().ToCharArray()) == 1)
                return s;

            // The decoder object is created before it is known whether conversion is needed.
            marc82utf8.MARCDictionary m8Tool = new marc82utf8.MARCDictionary();
            m8Tool.UTFNormalize = UTFNormalization;

            bool bconv = false;

            //Strip garbage characters
            s = s.Replace(((char)0x1A).ToString(), "");

            //only process if we need to
            for (int i = 0; i < s.Length; i++) {
                // Conversion runs only if some character is ESC (27) or above 128; a string of
                // plain ASCII comes back as is, apart from the removal of 0x1A characters.
                if ((Convert.ToInt32(s[i]) == 27)) {
                    bconv = true;
                    break;
                }
                if ((Convert.ToInt32(s[i]) > 128)) {
                    bconv = true;
                    break;
                }
            }

            if (bconv) {
                if (m8Tool == null)
                    m8Tool = new marc82utf8.MARCDictionary();

                m8Tool.UTFNormalize = UTFNormalization;
                // With custom_encoding, the characters are turned back into 1252 bytes, decoded
                // with that encoding and then normalized; without it, the MARC-8 decoder does the
                // work.
                s = custom_encoding != null ? custom_encoding.GetString(Encoding.GetEncoding(1252).GetBytes(s)).Normalize(UTFNormalization) : m8Tool.MARC8UTF8(s);

                // The Unicode result is re-encoded as UTF-8 and those bytes are read back as 1252
                // characters, one per byte; for example, "é" (U+00E9) becomes the two characters
                // "Ã©".
                byte[] arr = Encoding.UTF8.GetBytes(s);
                s = Encoding.GetEncoding(1252).GetString(arr);
                bool_AlreadyUTF8 = true;
            }
            return s;
        }

        /// <summary>
        /// Escapes text for both element content and double-quoted attributes; apostrophes are left
        /// as they are.
        /// </summary>
        public string ReplaceEntities(string s) {
            System.Text.StringBuilder str_pattern = new System.Text.StringBuilder(s.Length);
            str_pattern.Append(s);
            // The ampersand must be replaced first, otherwise the "&" in the entities added below
            // would be escaped a second time.
            str_pattern = str_pattern.Replace("&", "&amp;");
            str_pattern = str_pattern.Replace(">", "&gt;");
            str_pattern = str_pattern.Replace("<", "&lt;");
            str_pattern = str_pattern.Replace("\"", "&quot;");

            // Control characters are turned into spaces after escaping because XML 1.0 cannot
            // carry most of them even as entities.
            if (controlCharReg.IsMatch(str_pattern.ToString()))
                return controlCharReg.Replace(str_pattern.ToString(), " ");
            else
                return str_pattern.ToString();
        }

        /// <summary>
        /// Transforms XML from a TextReader into sDest and returns sDest, or "" on failure with the
        /// exception text in sXSLTError.
        /// </summary>
        public string TransformXSLTStream(TextReader rSource, string sDest, string sXSLT,
                                                                bool bRemote) {
            XmlTextReader txtSource = new XmlTextReader(rSource);
            // A null resolver stops the source reader from fetching external DTDs or entities.
            txtSource.XmlResolver = null;
            txtSource.EntityHandling = EntityHandling.ExpandEntities;
            XmlUrlResolver cur = new XmlUrlResolver();
            // For local input, DTDs in the source are ignored rather than processed.
            if (!bRemote) {
                XmlReaderSettings sb = new XmlReaderSettings();
                sb.DtdProcessing = DtdProcessing.Ignore;
                sb.ValidationType = ValidationType.None;
                XmlReader rdr = XmlReader.Create(txtSource, sb);
                txtSource.DtdProcessing = DtdProcessing.Ignore;
            }
            System.Text.UTF8Encoding encoding = new UTF8Encoding(false);
            // The destination is created or truncated before the stylesheet loads, so a failed
            // transform still leaves an empty or partial file; the encoding writes no BOM.
            StreamWriter targetFile = new StreamWriter(sDest, false, encoding);
            try {
                XslCompiledTransform tf = new XslCompiledTransform();
                // Enables the document() function and embedded script blocks in the stylesheet.
                XsltSettings ts = new XsltSettings(true, true);

                // Loading with XmlUrlResolver lets xsl:import and xsl:include be resolved.
                tf.Load(sXSLT, ts, cur);
                tf.Transform(txtSource, null, targetFile);

                txtSource.Close();
                targetFile.Close();

                return sDest;
            } catch (Exception e) {
                sXSLTError = e.ToString();
                txtSource.Close();
                targetFile.Close();
                txtSource.Close();
                return "";
            }
        }

        /// <summary>
        /// Streams a MARCXML file and writes each record as mnemonic lines, a leader line then one
        /// line per field, returning the number of records written or -1 on a read error. Elements
        /// are matched by LocalName only, so any namespace prefix is accepted.
        /// </summary>
        public int ReadMARCXML(string sSource, string sDest) {

            UTF8Encoding encoding = new UTF8Encoding(false);
            StreamWriter targetFile = new StreamWriter(sDest, false, encoding);
            XmlTextReader rdr;

            string sTemp = "";
            string str_tmp = "";
            int int_RecCount = 0;
            Boolean blnNoWrite = false;
            string strPlaceHolder = "";
            // Placeholder put into the 008 line and swapped back when the record is written; it
            // keeps that one character position aside until the truncation state of the whole
            // record is known.
            string hexCode = "{ME008P38}";

            string leader = "";

            try {
                rdr = new XmlTextReader(sSource);
            } catch (Exception e) {
                sXSLTError = e.ToString();
                return -1;
            }
            try {
                // Only record elements start processing; other elements, such as a wrapping
                // collection, are just read past.
                while (rdr.Read()) {
                    if (rdr.NodeType == XmlNodeType.Element) {
                        switch (rdr.LocalName) {
                            case "record":

                                // Reads the children of a record until the first end-element node
                                // Read lands on; whitespace and other nodes have an empty or
                                // unmatched LocalName and fall through the switch.
                                while (rdr.Read()) {
                                    if (rdr.NodeType == XmlNodeType.EndElement) {
                                        break;
                                    }
                                    switch (rdr.LocalName) {
                                        case "leader":
                                            // Inside the switch, continue moves on to the next
                                            // node of the record loop rather than leaving the
                                            // record.
                                            if (rdr.IsEmptyElement)
                                                continue;
                                            sTemp = ProcessLeader(rdr);
                                            leader = sTemp;
                                            break;
                                        case "controlfield":
                                            if (rdr.IsEmptyElement)
                                                continue;
                                            sTemp = ProcessControlNumber(rdr);
                                            // Index 44 of "=008  " + data is data position 38 (44
                                            // - 6); the original character there is saved in
                                            // strPlaceHolder.
                                            if (sTemp.StartsWith("=008") && sTemp.Length > 45) {
                                                strPlaceHolder = sTemp.Substring(44, 1);
                                                sTemp = sTemp.Substring(0, 44) + hexCode + sTemp.Substring(45);
                                            }
                                            str_tmp += sTemp;
                                            break;
                                        case "datafield":
                                            // Once a record has hit its size cap, its remaining
                                            // datafields are skipped.
                                            if (blnNoWrite || rdr.IsEmptyElement)
                                                continue;
                                            sTemp = ProcessDataField(rdr);
                                            // Collects subfields until the datafield's end tag;
                                            // ProcessDataSubfield consumes each subfield's text.
                                            while (rdr.Read()) {
                                                if (rdr.NodeType == XmlNodeType.EndElement) {
                                                    break;
                                                }
                                                if (rdr.LocalName == "subfield")
                                                    sTemp += ProcessDataSubfield(rdr);
                                            }

                                            try {
                                                // Fields over 8500 characters are split into several
                                                // lines that share the same tag and indicators. Each
                                                // cut goes just past the last ". " before 8500 if
                                                // that lies at 6000 or beyond, otherwise just past
                                                // the last space.
                                                if (sTemp.Length > 8500) {
                                                    string strTMPTemp = "";
                                                    // Example: a 9000-character field with its last ". "
                                                    // at 7000 is cut at 7002; the remaining 1998
                                                    // characters become one continuation line.
                                                    int int_Counter = sTemp.LastIndexOf(". ", 8500);
                                                    if ((int_Counter < 0) || (int_Counter < 6000)) {
                                                        int_Counter = sTemp.LastIndexOf(" ", 8500);
                                                        int_Counter += 2;
                                                    } else { int_Counter += 2; }
                                                    strTMPTemp = sTemp.Substring(0, int_Counter);
                                                    sTemp = sTemp.Substring(int_Counter);

                                                    while (sTemp.Length > 0) {
                                                        if (sTemp.Length > 8500) {
                                                            int_Counter = sTemp.LastIndexOf(". ", 8500);
                                                            if (int_Counter < 0 || int_Counter < 6000) {
                                                                int_Counter = sTemp.LastIndexOf(" ", 8500);
                                                                int_Counter += 2;
                                                            }
                                                            else {
                                                                int_Counter += 2;
                                                            }
                                                            // Adjust for $
                                                            int last_Pos = strTMPTemp.LastIndexOf("$");
                                                            // A continuation line starts with the first 8
                                                            // characters of the first chunk ("=TAG  " plus two
                                                            // indicators, as built by ProcessDataField) and the
                                                            // last "$" code seen so far, so the text stays
                                                            // inside the same subfield.
                                                            strTMPTemp = strTMPTemp + "\n" +
                                                                                strTMPTemp.Substring(0, 8) +
                                                                                strTMPTemp.Substring(last_Pos, 2) +
                                                                                sTemp.Substring(0, int_Counter).TrimStart(' ');
                                                            sTemp = sTemp.Substring(int_Counter);
                                                        } else {
                                                            strTMPTemp = strTMPTemp + "\n" +
                                                                                strTMPTemp.Substring(0, 8) +
                                                                                strTMPTemp.Substring(strTMPTemp.LastIndexOf("$"), 2) +
                                                                                sTemp.TrimStart(' ');
                                                            sTemp = "";
                                                        }
                                                    }
                                                    // From here on, sTemp holds all the split lines
                                                    // joined by "\n".
                                                    sTemp = strTMPTemp;
                                                }
                                            } catch { }

                                            // Caps each record at 70000 characters of field text;
                                            // the first field that would exceed the cap is dropped
                                            // along with all later datafields, and the record is
                                            // marked truncated.
                                            if ((str_tmp.Length + sTemp.Length) < 70000) {
                                                str_tmp = str_tmp + sTemp + "\n";
                                            } else {
                                                blnNoWrite = true;
                                                TruncatedXMLRecord = true;
                                            }
                                            break;
                                    }
                                }
                                /* write out */
                                if (str_tmp.Trim().Length != 0) {
                                    int_RecCount += 1;
                                    if (blnNoWrite) {
                                        // For a truncated record, the 008 placeholder becomes "s";
                                        // otherwise the original character comes back.
                                        str_tmp = str_tmp.Replace(hexCode, "s");
                                    } else {
                                        str_tmp = str_tmp.Replace(hexCode, strPlaceHolder);
                                    }
                                    // A record with a missing or blank leader gets GENERIC_LEADER,
                                    // and GenericLeaderGenerated is set.
                                    if (leader.Trim().Length == 0)
                                    { 
                                        leader = GENERIC_LEADER;
                                        GenericLeaderGenerated = true;
                                    }
                                    str_tmp = leader + Environment.NewLine + str_tmp;
                                    // str_tmp already ends with "\n", so WriteLine leaves a blank
                                    // line between records.
                                    targetFile.WriteLine(str_tmp);
                                    blnNoWrite = false;
                                    strPlaceHolder = "";
                                }
                                // Per-record state is reset whether or not the record was written.
                                leader = "";
                                str_tmp = "";
                                break;
                        }
                    }

                }
            } catch (XmlException e) {
                // An XML parse error reports the count of records written so far and the
                // exception's position, then returns -1; output already written stays in sDest.
                sXSLTError = "Record Number: " + int_RecCount.ToString() +
                             "\nLineNumber: " + e.LineNumber.ToString() +
                             "\nLine Position: " + e.LinePosition.ToString() + "\n\n";
                targetFile.Close();
                rdr.Close();
                return -1;
            } catch (Exception) {
                // Any other failure reports the reader's current position instead.
                sXSLTError = "Record Number: " + int_RecCount.ToString() +
                                "\nLineNumber: " + rdr.LineNumber.ToString() +
                                "\nLine Position: " + rdr.LinePosition.ToString() + "\n\n";
                targetFile.Close();
                rdr.Close();
                return -1;
            }
            targetFile.Close();
            rdr.Close();

            return int_RecCount;

        }

        //******************************************************************
        //*   Processes Subfield Nodes
        //******************************************************************
        private string ProcessDataSubfield(XmlTextReader rd) {
            // Returns "$" + code + value; any "$" inside the value has already become "{dollar}"
            // and cannot be read as a new subfield.
            string sValue = "";
            string sCode = "";
            sCode = rd.GetAttribute("code");
            // ReadString consumes the subfield's text, so the datafield loop that called this
            // moves on to the next subfield.
            sValue = rd.ReadString();
            sValue = NormalizeForMARC(sValue);
            return "$" + sCode + sValue;
        }

        //******************************************************************
        //*   Processes Datafield Nodes 
        //******************************************************************
        private string ProcessDataField(XmlTextReader rd) {
            string ind1 = "";
            string ind2 = "";
            string tag = "";
            // A missing ind1 or ind2 attribute comes back null from GetAttribute, and the Trim
            // below then throws.
            tag = rd.GetAttribute("tag");
            ind1 = rd.GetAttribute("ind1");
            ind2 = rd.GetAttribute("ind2");

            // An empty or all-blank indicator becomes a single backslash, and remaining spaces
            // become backslashes too; "=245  10" is always 8 characters when each indicator is one
            // character.
            if (ind1.Trim().Length == 0)
                ind1 = "\\";

            if (ind2.Trim().Length == 0)
                ind2 = "\\";

            ind1 = ind1.Replace(" ", "\\");
            ind2 = ind2.Replace(" ", "\\");
            return "=" + tag + "  " + ind1 + ind2;
        }

        //******************************************************************
        //*   Processes Control_Number Nodes 
        //******************************************************************
        private string ProcessControlNumber(XmlTextReader rd) {
            // Returns "=TAG  value\n", or "" when the content is blank, so empty controlfields
            // drop out of the record.
            string tag = "";
            string data = "";
            string strReturn = "";
            tag = rd.GetAttribute("tag");
            data = rd.ReadString();
            if (data.Trim().Length != 0) {
                strReturn = "=" + tag + "  " + NormalizeForMARC(data) + "\n";
            }
            return strReturn;
        }

        /// <summary>
        /// Makes XML text fit the one-line mnemonic form: "$" becomes "{dollar}", CR, LF, tab and
        /// the Unicode line and paragraph separators become spaces, and curly single and double
        /// quotes become straight ones.
        /// </summary>
        private string NormalizeForMARC(string tmp) {
            // MarcXML's dollar sign is just a dollar sign
            // MarcNative's dollar sign is a subfield code.
            tmp = tmp.Replace("$", "{dollar}").Replace("\n", " ").Replace("\r", " ").Replace("\t", " ").Replace((char)0x2028, ' ').Replace((char)0x2029, ' ').Replace((char)0x2018, '\'').Replace((char)0x2019, '\'').Replace((char)0x201C, '\"').Replace((char)0x201D, '\"');
            return tmp;
        }
        //******************************************************************
        //*   Processes leader Nodes
        //******************************************************************
        private string ProcessLeader(XmlTextReader rd) {
            // Returns "=LDR  " plus the leader with position 9 forced to 'a', or "" for a blank
            // leader; a non-blank leader shorter than 10 characters throws from Substring.
            string tmp = "";
            string ret = "";
            tmp = rd.ReadString();
            if (tmp.Trim().Length != 0) {
                ret = "=LDR  " + tmp.Substring(0, 9) + "a" + tmp.Substring(10);
            } else {
                ret = "";
            }
            return ret;
        }


        //******************************************************************
        //***   Function TransformXSLT
        //******************************************************************
        internal int TransformXSLT(string sSource, string sDest, string sXSLT) {
            // Local transform with no custom parameters, so the default destfile, pdate and
            // sourcefile parameters are passed.
            return TransformXSLT(sSource, sDest, sXSLT, false, null);
        }

        //******************************************************************
        //***   Function TransformXSLT
        //******************************************************************
        internal int TransformXSLT(string sSource, string sDest,
                                                    string sXSLT, bool bRemote,
                                                    Hashtable custom_vars = null) {
            // The source and destination are opened before the try, so failing to open either
            // throws to the caller instead of returning ERR_XSLT.
            XmlReaderSettings readerSett = null;

            readerSett = new XmlReaderSettings();
            XmlUrlResolver res = new XmlUrlResolver();
            res.Credentials = CredentialCache.DefaultCredentials;
            readerSett.CloseInput = true;
            // DTDs are parsed for remote sources and ignored for local ones; with a null
            // XmlResolver nothing external is fetched in either case, and entity expansion is
            // capped at 10,000,000 characters.
            readerSett.DtdProcessing = DtdProcessing.Parse;
            readerSett.MaxCharactersFromEntities = 10000000;
            readerSett.XmlResolver = null;
            if (!bRemote) {
                readerSett.DtdProcessing = DtdProcessing.Ignore;
            }
            // Remote sources are fetched through CreateRemoteReader with the default credentials
            // attached to the resolver.
            XmlReader txtSource = bRemote ? CreateRemoteReader(sSource, readerSett, res)
                                          : XmlReader.Create(sSource, readerSett);
            UTF8Encoding encoding = new UTF8Encoding(false);
            StreamWriter targetFile = new StreamWriter(sDest, false, encoding);
            try {
                switch (ty_Processor) {
                    case XSLT_ENGINE.MSXML:
                    default:
                        // TrustedXslt enables document() and embedded script; the stylesheet's
                        // imports resolve through a fresh XmlUrlResolver.
                        XslCompiledTransform tf = new XslCompiledTransform();
                        if (bRemote) {
                            XmlReader subStyle = CreateRemoteReader(sXSLT, readerSett, res);
                            tf.Load(subStyle, XsltSettings.TrustedXslt, new XmlUrlResolver());
                        } else {
                            tf.Load(sXSLT, XsltSettings.TrustedXslt, new XmlUrlResolver());
                        }

                        XsltArgumentList args = new XsltArgumentList();
                        // Custom parameters replace the defaults entirely: when custom_vars is
                        // given, destfile, pdate and sourcefile are not added.
                        if (custom_vars == null) {
                            args.AddParam("destfile", "", sDest);
                            args.AddParam("pdate", "", staticDate);
                            args.AddParam("sourcefile", "", sSource);
                        } else {
                            foreach (string key in custom_vars.Keys) {
                                args.AddParam(key, "", custom_vars[key].ToString());
                            }
                        }
                        // On success both the writer and the source reader are closed here; the
                        // method returns 0 after the switch.
                        tf.Transform(txtSource, args, targetFile);

                        targetFile.Close();
                        txtSource.Close();
                        break;
                    case XSLT_ENGINE.SAXON:
                        // The StreamWriter is closed first because Saxon opens sDest itself
                        // through the serializer.
                        targetFile.Close();

                        try {
                            ikvm.runtime.Startup.addBootClassPathAssembly(System.Reflection.Assembly.Load("org.xmlresolver.xmlresolver"));
                            ikvm.runtime.Startup.addBootClassPathAssembly(System.Reflection.Assembly.Load("org.xmlresolver.xmlresolver_data"));
                            // Processor(false) runs Saxon without licensed features; load30 gives
                            // an XSLT 3.0 transformer reading the source file directly.
                            Processor processor = new Processor(false);
                            var transformer = processor.newXsltCompiler().Compile(new FileInfo(sXSLT)).load30();
                            Serializer serializer = processor.NewSerializer(new FileInfo(sDest));
                            transformer.Transform(new FileInfo(sSource), serializer);
                            serializer.close();
                        } catch (Exception XL2E) {
                            sXSLTError = XL2E.Message;
                            try {
                                targetFile.Close();
                                txtSource.Close();
                                string path = mengine60.pSetParentProcessPath;
                                if (string.IsNullOrEmpty(path) || !File.Exists(path)) {
                                  string sApp = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                                  if (!sApp.EndsWith(Path.DirectorySeparatorChar.ToString()))
                                      path = sApp + Path.DirectorySeparatorChar + "saxon" + Path.DirectorySeparatorChar + "Transform.exe";
                                  else
                                      path = sApp + "saxon" + Path.DirectorySeparatorChar + "Transform.exe";
                                }

                                ProcessStartInfo startInfo = new ProcessStartInfo();
                                startInfo.FileName = path;
                                // Each argument is quoted whole, including its switch, so paths
                                // with spaces pass as single arguments.
                                startInfo.Arguments = "\"-s:" + sSource + "\" \"-xsl:" + sXSLT + "\" \"-o:" + sDest + "\"";
                                startInfo.UseShellExecute = false;
                                startInfo.CreateNoWindow = true;

                                startInfo.RedirectStandardError = true;
                                startInfo.RedirectStandardOutput = true;

                                Process myprocess = new Process();
                                myprocess.StartInfo = startInfo;

                                try {
                                    myprocess.Start();
                                    // Standard error is read asynchronously while standard output
                                    // is read synchronously, so neither pipe can fill and block
                                    // the child.
                                    var tmpError = myprocess.StandardError.ReadToEndAsync();

                                    string tmpOutput = "";
                                    tmpOutput = myprocess.StandardOutput.ReadToEnd();
                                    myprocess.WaitForExit();
                                    tmpOutput += tmpError.Result.Trim();
                                    if (!myprocess.HasExited) {
                                        myprocess.CloseMainWindow();
                                        myprocess.Kill();
                                    }
                                    myprocess.Close();

                                    // Any text on either stream counts as failure; it is stored in
                                    // sXSLTError and ERR_XSLT is returned.
                                    if (tmpOutput.Trim().Length > 0) {
                                        sXSLTError = tmpOutput;
                                        return mengine60.ERR_XSLT;
                                    } else
                                        return 0;
                                } catch {
                                    // If starting or reading the process throws, the process is
                                    // killed and released before ERR_XSLT is returned.
                                    if (myprocess != null) {
                                        myprocess.Kill();
                                        myprocess.Close();
                                    }

                                    return mengine60.ERR_XSLT;
                                }
                            } catch {
                                return mengine60.ERR_XSLT;
                            }
                        }

                        break;
                }
            } catch (XsltCompileException e) {
                // XsltCompileException derives from XsltException, so its catch must come first;
                // both record the line and position before the full exception text.
                sXSLTError = "LineNumber: " + e.LineNumber.ToString() + "\nLine Position: " + e.LinePosition.ToString() + "\n\n";
                sXSLTError += e.ToString();
                targetFile.Close();
                txtSource.Close();
                return mengine60.ERR_XSLT;
            } catch (XsltException e) {
                sXSLTError = "LineNumber: " + e.LineNumber.ToString() + "\nLine Position: " + e.LinePosition.ToString() + "\n\n";
                sXSLTError += e.ToString();
                targetFile.Close();
                txtSource.Close();
                return mengine60.ERR_XSLT;
            } catch (Exception e) {
                sXSLTError += e.ToString();
                targetFile.Close();
                txtSource.Close();
                return mengine60.ERR_XSLT;
            }
            // Reached after a successful MSXML or in-process Saxon transform.
            return 0;

        }

        /// <summary>
        /// Resolves sUri with no base URI, opens it as a stream through the resolver, and passes
        /// the absolute URI as base so relative references inside the document resolve against it.
        /// </summary>
        private static XmlReader CreateRemoteReader(string sUri, XmlReaderSettings settings, XmlResolver fetcher) {
            Uri u = fetcher.ResolveUri(null, sUri);
            Stream s = (Stream)fetcher.GetEntity(u, null, typeof(Stream));
            return XmlReader.Create(s, settings, u.AbsoluteUri);
        }

        /// <summary>
        /// Uses reflection on UriParser internals for the http and https schemes; each step returns
        /// or skips when the private member it needs is not found on the running framework.
        /// </summary>
        private void LeaveDotsAndSlashesEscaped() {
            var getSyntaxMethod = typeof(UriParser).GetMethod("GetSyntax",
                                            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

            if (getSyntaxMethod == null) {
                // Cant find the requested method so dont try to do anything
                return;
            }

            var uriParser = typeof(UriParser).GetMethod("GetSyntax",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            // The flag bit is cleared only when both GetSyntax and the m_Flags field were found.
            var flagsField = typeof(UriParser).GetField("m_Flags",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            if (uriParser != null && flagsField != null) {
                foreach (string scheme in new[] { "http", "https" }) {
                    var parser = (UriParser)uriParser.Invoke(null, new object[] { scheme });
                    if (parser != null) {
                        int flagValue = (int)flagsField.GetValue(parser);

                        // Clear the CanonicalizeAsFilePath attribute
                        if ((flagValue & 0x1000000) != 0)
                            flagsField.SetValue(parser, flagValue & ~0x1000000);
                    }
                }
            }

            // Get the method to invoke
            var getSyntax = getSyntaxMethod.Invoke(null, new object[] { "http" });
            // Calls SetUpdatableFlags(0) on the http parser; the method returns quietly when it
            // does not exist.
            var setUpdatableFlagsMethod = getSyntax.GetType().GetMethod("SetUpdatableFlags",
                                        System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (setUpdatableFlagsMethod == null) {
                return;
            }

            setUpdatableFlagsMethod.Invoke(getSyntax, new object[] { 0 });
        }

        //******************************************************************
        //*   Recognize UTF-8 Function
        //******************************************************************
        public int RecognizeUTF8(char[] p, System.Text.Encoding encoding = null) {
            // Characters are mapped to bytes through code page 1252 by default, which matches
            // strings where each char holds one byte, such as ConvertUTF8 output.
            if (encoding == null)
                encoding = Encoding.GetEncoding(1252);

            byte[] pars = encoding.GetBytes(p, 0, p.Length);
            return RecognizeUTF8(pars);
        }

        //******************************************************************
        //*   Recognize UTF-8 
        //******************************************************************
        public int RecognizeUTF8(byte[] p) {
            // Returns 1 for likely UTF-8, 0 when nothing decides (for example, plain ASCII), 3 for
            // a byte that cannot start a sequence, and 4 for a bad continuation byte; only 1 stops
            // ConvertUTF8 from converting.
            int iReturn = 0;

            try {
                // Use a library to determine if file is likely UTF-8 --this library
                // deals with BOMs and can do a more reliable job
                Ude.CharsetDetector cdet = new Ude.CharsetDetector();
                // The Ude charset detector is asked first; a "utf-8" answer settles the result,
                // and any exception from it is ignored.
                MemoryStream ms = new MemoryStream(p);
                cdet.Feed(ms);
                cdet.DataEnd();

                if (cdet.Charset != null) {
                    if (cdet.Charset.ToLower() == "utf-8") {
                        iReturn = 1;
                    }
                } else {
                    iReturn = 0;
                }
            } catch { }

            if (iReturn == 0)
            {
              int iPtr = 0, iBytes = 0;

              //Fallback to our own test if the file isn't likely UTF-8
              //Performed at the byte level. This assumes that the incoming
              // data is in a compatible extended-ASCII
              try {
                  iPtr = 0;
                  // The fallback scan accepts the result only if every multi-byte sequence is well
                  // formed; one valid sequence sets 1, but a later bad byte still returns 3 or 4.
                  while (iPtr < p.Length)
                  {
                      if (p[iPtr] <= 0x7F)
                          iPtr += 1;
                      else {
                          // The lead byte's high bits give the sequence length: C3 matches
                          // 110xxxxx, so two bytes; "C3 A9" passes because A9 & 0xC0 is 0x80.
                          if ((p[iPtr] & 0xE0) == 0xC0)
                              iBytes = 2;
                          else if ((p[iPtr] & 0xF0) == 0xE0)
                              iBytes = 3;
                          else if ((p[iPtr] & 0xF8) == 0xF0)
                              iBytes = 4;
                          else if ((p[iPtr] & 0xFC) == 0xF8)
                              iBytes = 5;
                          else if ((p[iPtr] & 0xFE) == 0xFC)
                              iBytes = 6;
                          else
                              return 3;

                          //' count rest of bytes in character
                          while (iBytes-- > 1) {
                              ++iPtr;
                              // Example: a lone E9 (three-byte lead) followed by 0x78 gives 0x78 &
                              // 0xC0 = 0x40, so 4 is returned.
                              if (iPtr > p.Length || (p[iPtr] & 0xC0) != 0x80)
                                  return 4;
                          }
                          iReturn = 1;

                          ++iPtr;
                      }
                  }
              } catch { }
            }
            return iReturn;
        }

        /// <summary>
        /// Empty strings are not numeric; char.IsNumber also accepts non-ASCII numeric characters,
        /// not just 0 to 9.
        /// </summary>
        private bool IsNumeric(String s) {
            if (s.Length == 0)
                return false;

            for (int i = 0; i < s.Length; i++) {
                if (!char.IsNumber(s[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces each "&amp;#xHH;" entity with its character; entities that fail to parse stay
        /// as they are, and text with no matches is returned unchanged whatever lFlag is.
        /// </summary>
        internal string CatchEntities(string str, int lFlag) {
            MatchCollection matches = hexEntityReg.Matches(str, 0);

            if (matches.Count > 0) {
                foreach (Match m in matches) {
                    try {
                        // Replace swaps every copy of the entity text at once, so later matches
                        // with the same text find nothing left to replace; for example, "&#x41;"
                        // becomes "A".
                        str = str.Replace(m.Value, ((char)Convert.ToInt32(m.Groups["chars"].Value, 16)).ToString());
                    } catch { }
                }

                // With lFlag 1, the result is returned as its UTF-8 bytes read back as 1252
                // characters, the same one-byte-per-char form that ConvertUTF8 produces.
                if (lFlag == 1) {
                    //Remap
                    byte[] arr =
                        Encoding.UTF8.GetBytes(str);

                    Encoding.Convert(Encoding.UTF8, Encoding.GetEncoding(1252), arr);
                    return Encoding.GetEncoding(1252).GetString(arr);
                } else
                    return str;
            } else {
                return str;
            }
        }

    }
}
