global using XSLT_ENGINE = mengine60.mengine60.XSLT_ENGINE;
using System;
using System.Text;

namespace mengine60
{
    /// <summary>
    /// The MARC engine: breaks ISO 2709 records into mnemonic text and makes them back, converts
    /// to and from MARCXML and JSON, converts character sets and works on whole files.
    /// </summary>
    public partial class mengine60 : IDisposable
    {
        /// <summary>
        /// One engine under every spelling its callers use: the .NET processor (XslCompiledTransform)
        /// or Saxon.
        /// </summary>
        public enum XSLT_ENGINE
        {
            MSXML = 0,
            MSXMLENGINE = MSXML,
            ENGINE_WINDOWS = MSXML,
            ENGINE_MSXML = MSXML,
            MSXML_XSLT = MSXML,
            XSLT_SHARP = MSXML,
            SAXON = 1,
            SAXONENGINE = SAXON,
            Saxon = SAXON,
            ENGINE_SAXON = SAXON,
            SAXON_XSLT = SAXON,
            XSLT_LIB = SAXON,
        }

        /// <summary>What BatchProcess does to each file of a folder.</summary>
        public enum BATCH_FUNCTIONS
        {
            MARC_TO_MN,
            BREAK = MARC_TO_MN,
            MN_TO_MARC,
            MAKE = MN_TO_MARC,
            MARC_TO_MARCXML,
            MARCXML = MARC_TO_MARCXML,
            MARCXML_TO_MARC,
        }

        // Error numbers the callers translate (frmTools.TranslateError).
        internal const int ERR_FILE_NOT_FOUND = -4;
        internal const int ERR_XSLT = -6;
        internal const int ERR_RECORD_TOO_LARGE = -7;
        internal const int ERR_DIRECTORY = -8;
        internal const int ERR_XSLT_UNDEFINED = -10;
        internal const int ERR_FORMAT = -11;
        internal const int ERR_NO_END_OF_RECORD = -5000;

        /// <summary>Namespace prefix written before MARCXML element names ("" or "marc:").</summary>
        internal static string gstem = "";
        /// <summary>Path of the Saxon Transform program MarcXml falls back to.</summary>
        internal static string pSetParentProcessPath = "";

        internal static readonly Encoding RawEncoding;

        static mengine60()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            Encoding.RegisterProvider(new ISO5426Provider());
            RawEncoding = Encoding.GetEncoding(1252);
        }

        public event ProcessedRecord UpdateStatus;

        private XSLT_ENGINE pXsltEngine = XSLT_ENGINE.MSXML;
        public XSLT_ENGINE Set_XSLT_Engine
        {
            get { return pXsltEngine; }
            set { pXsltEngine = value; }
        }

        public NormalizationForm UTFNormalization { get; set; } = NormalizationForm.FormD;
        public Encoding UserDefined_Encoding { get; set; }
        public bool IsMARC21 { get; set; } = true;
        public string local_TempPath { get; set; } = "";
        public bool ReplaceSmartCharacters { get; set; }
        public bool CorrectIncorrectMnemonics { get; set; }
        public bool TruncateMARCRecords { get; set; }
        public bool READMARC_UNSAFE { get; set; }
        public bool b_CancelEvent { get; set; }
        public bool IsCOM { get; set; }
        public bool PanicDump { get; set; }
        public string COMOutput { get; internal set; } = "";

        public string XSLTError { get; internal set; } = "";
        public string XQueryError { get; internal set; } = "";
        public string MARCEngine_LastError { get; internal set; } = "";
        public string MARCEngine_Corrected_Record_List { get; internal set; } = "";
        public bool UsedErrorHandler { get; internal set; }
        public bool TruncatedXMLRecords { get; internal set; }
        public bool GenericXMLLeaderGenerated { get; internal set; }

        internal void RaiseUpdateStatus()
        {
            if (UpdateStatus != null)
                UpdateStatus(this, EventArgs.Empty);
        }

        internal string TempFile()
        {
            if (!string.IsNullOrEmpty(local_TempPath) && System.IO.Directory.Exists(local_TempPath))
                return System.IO.Path.Combine(local_TempPath, Guid.NewGuid().ToString("N") + ".tmp");
            return System.IO.Path.GetTempFileName();
        }

        public void Dispose()
        {
            UpdateStatus = null;
        }
    }
}
