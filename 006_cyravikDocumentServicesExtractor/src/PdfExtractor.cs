/*
 * Extracts full text, page count and a first-page thumbnail from PDF and image files. GetContent
 * either hands the work to an "AUTOSTORE_PDF" extractor taken from the map given through
 * SetAvailableExtractors, or runs an external tool-caller process to OCR the source into a preview
 * PDF in a working folder. It then reads page text, annotation contents and form field values from
 * that PDF, or from the source when OCR produced nothing usable. Standard output from the tool is
 * routed into a separate log by level. Callers set SourceFileName and call SetLanguage before
 * GetContent. GetDocumentProperties then returns what that run collected.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using log4net;
using Xfinium.Pdf;
using Xfinium.Pdf.Annotations;
using Xfinium.Pdf.Forms;
using Xfinium.Pdf.Rendering;
using Xfinium.Pdf.Content;
using IExtractor.DocumentServices;
using System.Globalization;
using System.Reflection;
using System.Diagnostics;



namespace cyravik.DocumentServices.Extractors
{
    public class PdfExtractor : IExtractor
    {

        /// <summary>
        /// Keyed by extractor name; GetContent only looks up "AUTOSTORE_PDF".
        /// </summary>
        private Dictionary<string, IExtractor> _availableExtractors;
        private string[] _fileExtensions;
        private string _sourceFileName;

        /// <summary>
        /// Reads "OCR.SKIPPAGEROTATION" from the extended properties. A missing map or key gives
        /// false, and Convert.ToBoolean accepts "true"/"false" in any case but throws
        /// FormatException on other text.
        /// </summary>
        private bool SkipPageRotation
        {
            get
            {
                string key = "OCR.SKIPPAGEROTATION";

                if (_extendedProperties != null && _extendedProperties.ContainsKey(key))
                {
                    return Convert.ToBoolean(_extendedProperties[key]);
                }
                else
                {
                    return false; 
                }

            }
        }


        private String _ocrWorkingDir = null;
        /// <summary>
        /// Holds the OCR output path only after a successful OCR run that left a file, or the
        /// delegate extractor's value; GetContent otherwise resets it to null.
        /// </summary>
        private string _supplementalTargetFilename = null;
        private Dictionary<string, string> _extendedProperties = null;
        /// <summary>
        /// Stays null until GetContent runs, and the SourceFileName setter clears it again so stale
        /// properties are not returned for a new file.
        /// </summary>
        private DocumentPropertiesElement _documentPropertiesElement = null;

    
        /// <summary>
        /// On Linux this is "mono" and _monoExeArg carries the exe name as the first argument; on
        /// other platforms it is the exe's full path and _monoExeArg is empty.
        /// </summary>
        private string _docServicesToolCaller = null;

       private string _monoExeArg = null;
        protected ILog _log = LogManager.GetLogger("cyravik.DocumentServices.Extractors.PdfExtractor");
        /// <summary>
        /// Receives the tool caller's stdout and stderr lines rather than this class's own
        /// messages.
        /// </summary>
        protected ILog _ocrLog = LogManager.GetLogger("cyravik.Ocr");

        private PdfFixedDocument _pdfFixedDocument = null;
        private PdfContentExtractor _pdfContentExtractor = null;
        private CultureInfo _language = null;

        /// <summary>
        /// The object and version ids are only used in the delegation debug message.
        /// </summary>
        private int _objectId = 0;
        private int _versionId = 0;
        private int _systemReferenceId = 0;


        public PdfExtractor()
        {
            _fileExtensions = new string[] { "PDF", "TIF", "TIFF" };

            DirectoryInfo di = null;

            // When the calling assembly is one of the two test hosts, the tool caller is expected
            // next to this assembly; otherwise it is looked up one folder up.
            if (Assembly.GetCallingAssembly().GetName().Name.Equals("cyravik.DocumentServices.Ocr.Test", 
                StringComparison.InvariantCultureIgnoreCase) || Assembly.GetCallingAssembly().GetName().Name.Equals("TestExtractor", StringComparison.InvariantCultureIgnoreCase))
            {
                di = new FileInfo(Assembly.GetExecutingAssembly().Location).Directory;
            }
            else
            {
                di = new FileInfo(Assembly.GetExecutingAssembly().Location).Directory.Parent;
            }

            if (IsLinux)
            {
                _docServicesToolCaller = "mono";
                _monoExeArg = "cyravik.DocumentServices.ToolCaller.exe";
            }
            else
            {
    
                _docServicesToolCaller = Path.Combine(di.FullName, "cyravik.DocumentServices.ToolCaller.exe");
                _monoExeArg = string.Empty;
            }

            // The working folder is named after the tool caller folder, so hosts in different
            // folders do not share work files. For a folder named "bin" this gives
            // LocalApplicationData\cyravik\bin_ocr.
            string workingDirPath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "cyravik"),
                         string.Format("{0}_ocr", di.Name));

            // An existing folder is emptied of files on every construction, so files from earlier
            // runs are removed. Files that cannot be deleted are logged and skipped; subfolders
            // are left alone.
            if (!Directory.Exists(workingDirPath))
            {
                Directory.CreateDirectory(workingDirPath);
            }
            else
            { //Cleanup
                DirectoryInfo directory = new DirectoryInfo(workingDirPath);
                foreach (FileInfo f in directory.GetFiles())
                {
                    try
                    {
                        f.Delete();
                    }
                    catch (Exception ex)
                    {
                        _log.ErrorFormat("Could not delete old work file {0}. Details: {1}", f.FullName, ex.Message);
                    }
                }
            }

            _ocrWorkingDir = workingDirPath;
            _log.DebugFormat("PdfExtractor: Using {0} as working directory", _ocrWorkingDir);

        }

        #region IExtractor Members

        public string[] FileExtensions
        {
            get { return _fileExtensions; }
        }

        public bool CanProcessLanguage
        {
            get { return true; }
        }

        public bool CanCreateSupplementalDocument
        {
            get { return true; }
        }

        public string SourceFileName
        {
            get
            {
                return _sourceFileName;
            }
            set
            {
                _sourceFileName = value;
                _documentPropertiesElement = null;
            }
        }


        public string SupplementalTargetFilename
        {
            get
            {
                return _supplementalTargetFilename;
            }
        }


        public string GetContent()
        {

            // With an AUTOSTORE_PDF extractor present, all work is delegated, and its text,
            // supplemental file and properties are copied back so this instance reports the same
            // results.
            if ((_availableExtractors != null) && (_availableExtractors.ContainsKey("AUTOSTORE_PDF")))
            {
                _log.DebugFormat("Using AUTOSTORE_PDF extractor for ID {0} / VersionID {1}", this._objectId, this._versionId);
                //Delegate processing to AUTOSTORE_PDF extractor.
                IExtractor autoStoreExtractor = _availableExtractors["AUTOSTORE_PDF"];
                autoStoreExtractor.SourceFileName = _sourceFileName;
                string fulltext = autoStoreExtractor.GetContent();
                _supplementalTargetFilename = autoStoreExtractor.SupplementalTargetFilename;
                _documentPropertiesElement = autoStoreExtractor.GetDocumentProperties();
                return fulltext;
            }
            // Cleared here so a failed OCR run does not report the previous document's output
            // file.
            _supplementalTargetFilename = null;

            if (!File.Exists(_sourceFileName))
                throw new FileNotFoundException("PdfExtractor Error: Source file not found.");

            _documentPropertiesElement = new DocumentPropertiesElement();


            //GetFileType
            string sourceFileExtension = Path.GetExtension(_sourceFileName).ToUpper().Trim(new char[] { '.' });
            // The extension is upper-cased and stripped of dots, so "scan.tiff" gives "TIFF". JPG
            // and JPEG pass this check even though FileExtensions lists only PDF, TIF and TIFF.
            if ((sourceFileExtension != "PDF") && (sourceFileExtension != "TIF") && (sourceFileExtension != "TIFF") && (sourceFileExtension != "JPG") && (sourceFileExtension != "JPEG"))
            {
                throw new FormatException("PdfExtractor Error: Only operates on PDF, TIF(F) and JP(E)G");
            }

            //Build preview OCR File
            string ocrTargetFile = this.GetUniqueFileName(this._ocrWorkingDir, Guid.NewGuid().ToString() + "_" + DateTime.Now.ToString("yyyyMMddhhmmss"), ".PDF");

            // The OCR target name is a GUID plus a timestamp with a 12-hour "hh" field, made
            // unique by GetUniqueFileName. Text is read from the source unless OCR succeeds, in
            // which case this is switched to the OCR output.
            string OcrAppSourceFile = _sourceFileName;
            StringBuilder sbFulltext = new StringBuilder();
            global::IExtractor.OcrRunnerResult exitCode = global::IExtractor.OcrRunnerResult.Success;
            //Run OCR Process
            Process pOcr = new Process();
            // Handlers are attached before Start, and the async reads begin after Start, so no
            // output line is lost.
            pOcr.EnableRaisingEvents = true;
            pOcr.OutputDataReceived += new DataReceivedEventHandler(pOcr_OutputDataReceived);
            pOcr.ErrorDataReceived += new DataReceivedEventHandler(pOcr_ErrorDataReceived);
            pOcr.StartInfo.FileName = _docServicesToolCaller;
            // For a German culture the arguments end in "/language:deu" followed by an empty
            // string or "/skippagerotation". SetLanguage must have been called, since a null
            // _language throws here.
            pOcr.StartInfo.Arguments = string.Format("{0} /task:ocr /sourcefile:\"{1}\" /outputpreviewfile:\"{2}\" /language:{3} {4}",_monoExeArg, _sourceFileName, ocrTargetFile, _language.ThreeLetterISOLanguageName, SkipPageRotation ? "/skippagerotation" : "");
            pOcr.StartInfo.CreateNoWindow = true;
            pOcr.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            // Shell execution must be off for stdout and stderr redirection to be allowed.
            pOcr.StartInfo.UseShellExecute = false;
            pOcr.StartInfo.RedirectStandardOutput = true;
            pOcr.StartInfo.RedirectStandardError = true;

            pOcr.Start();
            pOcr.BeginOutputReadLine();
            pOcr.BeginErrorReadLine();
            // Waits up to 1,500,000 ms, that is 25 minutes; a still-running process is then killed
            // and the document fails with an ApplicationException.
            pOcr.WaitForExit(1500000);

            if (!pOcr.HasExited)
            {
                pOcr.Kill();
                string errorMsg = "OCR timeout.";
                _log.Error(errorMsg);
                throw new ApplicationException(errorMsg);

            }

            // The raw process exit code is cast to the runner result enum.
            exitCode = (global::IExtractor.OcrRunnerResult)(pOcr.ExitCode);

            switch (exitCode)
            {
                // An OCR error is only logged; the document is still indexed from the original
                // source file.
                case global::IExtractor.OcrRunnerResult.Error:
                    //The OCR process is broken for some reasons. We log the error, but keep indexing the document.
                    _log.Error("OCR terminated with error.");
                    break;

                default:
                    _log.DebugFormat("OCR terminated with exit code: {0}", exitCode);
                    break;
            }

            // Both a Success code and an existing output file are needed before the OCR PDF
            // replaces the source.
            if (exitCode == global::IExtractor.OcrRunnerResult.Success && File.Exists(ocrTargetFile))
            {
                OcrAppSourceFile = ocrTargetFile;
                _supplementalTargetFilename = ocrTargetFile;
            }


            // FileShare.ReadWrite lets the file be opened even if another process still holds it
            // for writing.
            using (FileStream fileStream = new FileStream(OcrAppSourceFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {


                _pdfFixedDocument = new PdfFixedDocument(fileStream);
                _documentPropertiesElement.PageCount = _pdfFixedDocument.Pages.Count;

                for (int i = 0; i < _pdfFixedDocument.Pages.Count; i++)
                {
                    PdfPage page = _pdfFixedDocument.Pages[i];
                    _pdfContentExtractor = new PdfContentExtractor(page);

                    // Each page's extracted text ends with a line break, so page texts never run
                    // together.
                    sbFulltext.AppendLine(_pdfContentExtractor.ExtractText());

                    //AcroForms extraction

                    try
                    {


                        // Annotation and form values are added after the page text. Any failure
                        // here is logged as a warning for that page only, and text already
                        // appended is kept.
                        PdfAnnotationCollection anots = _pdfFixedDocument.Pages[i].Annotations;

                        foreach (PdfAnnotation anot in anots)
                        {

                            if (!string.IsNullOrEmpty(anot.Contents))
                            {
                                sbFulltext.AppendLine(anot.Contents);
                            }
                        }

                        PdfFieldCollection fields = _pdfFixedDocument.Pages[i].Fields;
                        foreach (PdfField field in fields)
                        {
                            if (field is PdfTextBoxField)
                            {
                                string fieldText = (field as PdfTextBoxField).Text;
                                if (!string.IsNullOrEmpty(fieldText))
                                    sbFulltext.AppendLine(fieldText);
                            }

                            // List and combo boxes count only when their Value is a non-empty
                            // string; other value types are skipped.
                            if (field is PdfListBoxField || field is PdfComboBoxField)
                            {
                                if ((field.Value is string) && (!string.IsNullOrEmpty(field.Value as string)))
                                {
                                    sbFulltext.AppendLine(field.Value as string);
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        _log.WarnFormat("Error while reading pdf form fields on page {0}.Details:{1}", i, e);
                    }

                    // Only the first page is rendered, at a resolution of 200, to build the
                    // thumbnail.
                    if (i == 0)
                    {
                        //Render preview

                        PdfPageRenderer pRenderer = new PdfPageRenderer(_pdfFixedDocument.Pages[i]);

                        using (MemoryStream ms = new MemoryStream())
                        {

                            pRenderer.ConvertPageToImage(200.00, ms, PdfPageImageFormat.Bmp);
                            // The stream is rewound, because rendering leaves its position at the
                            // end and Image.FromStream reads from the current position.
                            ms.Position = 0;

                            using (System.Drawing.Bitmap previewImage = new System.Drawing.Bitmap(System.Drawing.Image.FromStream(ms)))
                            {
                                _documentPropertiesElement.Thumbnailpreview = global::IExtractor.DocumentServices.CommonThumbnailHelper.GetThumbnailForPage(previewImage);
                            }

                        }


                    }

                }

                fileStream.Close();
            }

            //Free Memory
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return sbFulltext.ToString();
        }

        /// <summary>
        /// Runs on a background thread for each stdout line. A line split by '|' into exactly four
        /// pieces uses the second piece as the level and the fourth as the message, so
        /// "a|WARN|b|Low contrast" logs "Low contrast" as a warning. Other lines are logged whole
        /// at Info.
        /// </summary>
        void pOcr_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Data))
            {
                string[] pieces = e.Data.Split(new char[] { '|' });
                if (pieces != null && pieces.Length == 4)
                {
                    //Log to log4net
                    string loglevel = pieces[1].Trim();
                    string entry = pieces[3].Trim();
                    switch (loglevel.ToUpper())
                    {
                        case "INFO":
                            _ocrLog.Info(entry);
                            break;
                        case "WARN":
                            _ocrLog.Warn(entry);
                            break;
                        case "DEBUG":
                            _ocrLog.Debug(entry);
                            break;
                        case "ERROR":
                            _ocrLog.Debug(entry);
                            break;
                        default:
                            _ocrLog.Info(entry);
                            break;
                    }
                }
                else
                {
                    _ocrLog.Info(e.Data);
                }

            }
        }

        /// <summary>
        /// Stderr lines go to Debug, except those starting with the invalid-resolution warning
        /// text, which are dropped.
        /// </summary>
        void pOcr_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Data))
            {
                //Ignore some annoying warning
                if (!e.Data.StartsWith("Warning: Invalid resolution 0 dpi"))
                {
                    _ocrLog.Debug(e.Data);
                }
            }
        }


        /// <summary>
        /// Returns null before the first GetContent and after SourceFileName is changed.
        /// </summary>
        public DocumentPropertiesElement GetDocumentProperties()
        {
            return _documentPropertiesElement;
        }

        public int ObjectId
        {
            set { _objectId = value; }
        }

        public int VersionId
        {
            set { _versionId = value; }
        }

        public int SystemReferenceId
        {
            set { _systemReferenceId = value; }
        }

        /// <summary>
        /// Must be called before GetContent, whose OCR arguments read the three-letter language
        /// name.
        /// </summary>
        public void SetLanguage(CultureInfo language)
        {
            _language = language;
        }


        public Dictionary<string, IExtractor> SetAvailableExtractors
        {
            set
            {
                _availableExtractors = value;
            }
            get
            {
               return  this._availableExtractors ;
            }

        }

        public Dictionary<string, string> ExtendedProperties
        {
            set
            {
                _extendedProperties = value;
            }
        }



        #endregion

        /// <summary>
        /// Tries "name.ext" first, then inserts a growing counter before the extension: with base
        /// "abc" and ".PDF", an existing abc.PDF leads to abc(1).PDF, then abc(2).PDF.
        /// </summary>
        private string GetUniqueFileName(string folder, string baseFileName, string fileExtension)
        {
            int idx = 0;
            FileInfo fi = new FileInfo(Path.Combine(folder, string.Format("{0}{1}", baseFileName, fileExtension)));

            while (fi.Exists)
            {
                idx++;
                fi = new FileInfo(Path.Combine(folder, baseFileName + string.Format("({0}){1}", idx, fileExtension)));
            }

            return fi.FullName;
        }

        /// <summary>
        /// True for Unix and MacOSX platform ids and for the raw value 128.
        /// </summary>
        public static bool IsLinux
        {
            get
            {
                int p = (int)Environment.OSVersion.Platform;
                // 128 is the value older Mono runtimes reported for Unix.
                return (p == (int)PlatformID.Unix) || (p == (int)PlatformID.MacOSX) || (p == 128);
            }
        }



    }
}
