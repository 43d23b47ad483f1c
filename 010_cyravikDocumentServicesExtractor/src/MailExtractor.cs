using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Globalization;

using cyravik.Tools.MailParser;

namespace cyravik.DocumentServices.Extractors
{
    /// <summary>
    /// MailExtractor
    /// This class is used for Extracting content out of files.
    /// Implements IExtractor
    /// </summary>
    public class MailExtractor : IExtractor
    {
        private String[] _fileExtensions;  
        private Dictionary<string, IExtractor> _availableExtractors;

        //mail relevant vars
        private enum MailType { EML, MSG };
        private MailType mailtype;

        /// <summary>
        /// MailExtractor
        /// Creates a new Instance of MailExtractor.
        /// It sets FileExtension EML and MSG
        /// </summary>
        public MailExtractor()
        {
            _fileExtensions = new string[2];
            _fileExtensions[0] = "EML"; //Sourcetype
            _fileExtensions[1] = "MSG"; //Sourcetype
        }

        /// <summary>
        /// Language for Filter
        /// </summary>
        internal System.Globalization.CultureInfo Language { get; private set; }

        /// <summary>
        /// Extracts Content out of source file (e.g. EML, MSG)
        /// </summary>
        /// <returns>Content which was extracted</returns>
        public string GetContent()
        {
            // identify which type of mail is sent
            FileInfo mailfile = new FileInfo(_sourceFileName);
            // Any extension other than one ending in MSG is read as EML.
            if (mailfile.Extension.ToUpper().EndsWith("MSG"))
                mailtype = MailType.MSG;
            else
                mailtype = MailType.EML;

            MailFileReader mailreader = new MailFileReader(_sourceFileName);
            clsAttachmentHelper cAttHelper = new clsAttachmentHelper(this, _availableExtractors);


            MailProperties mailprop = null;
            if (mailtype == MailType.EML)
                mailprop = mailreader.GetEMLProperties(false);
            else
                mailprop = mailreader.GetMSGProperties(false);


            StringBuilder sb = new StringBuilder();
            if (mailprop != null)
            {
                // Strips anything between angle brackets, including tags spanning lines, and
                // replaces it with a space so words on either side stay apart. Only the &nbsp;
                // entity is decoded; other entities remain in the text.
                string cleanedHtmlText = Regex.Replace(mailprop.Body, @"<(.|\n)*?>", " ");
                cleanedHtmlText = cleanedHtmlText.Replace("&nbsp;", " ");
                sb.Append(cleanedHtmlText);
                sb.Append(" ");
                sb.Append(mailprop.Subject);
                sb.Append(" ");
                sb.Append(mailprop.Cc);
                sb.Append(" ");
                sb.Append(mailprop.To);
                sb.Append(" ");
                sb.Append(mailprop.From);
                sb.Append(" ");
                // Only the date part of the send time goes into the text; the full value is kept
                // in the document properties.
                sb.Append(mailprop.Date.ToShortDateString());
                sb.Append(" ");

                if (mailprop.AttachmentList != null && mailprop.AttachmentList.Count > 0)
                {
                    // The loop index is passed to the save call, so the attachment list order must
                    // match the reader's attachment indexing.
                    for (int i = 0; i < mailprop.AttachmentList.Count; i++)
                    {
                        string attfile = mailprop.AttachmentList[i];

                        string uniqueTempName = null;
                        try
                        {
                            FileInfo attFileInfo = new FileInfo(attfile);
                            string upperExtension = attFileInfo.Extension.ToUpper();
                            // Each attachment gets a fresh temp name carrying its own extension,
                            // so the attachment extractor is chosen by that extension.
                            uniqueTempName = cAttHelper.GetUniqueFileName(Path.GetTempPath(), upperExtension);
                            if (mailtype == MailType.EML)
                            {
                                mailreader.SaveAttachmentFromEML(i, uniqueTempName);
                            }
                            else
                            {
                                mailreader.SaveAttachmentFromMSG(i, uniqueTempName);
                            }

                            // The attachment name is added before its content so attachments can
                            // also be found by file name.
                            if (File.Exists(uniqueTempName))
                                sb.Append(attfile + " " + cAttHelper.GetContentFromAttFile(_systemReferenceId, ObjectId, VersionId, uniqueTempName, upperExtension));
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            if (!string.IsNullOrEmpty(uniqueTempName))
                            {
                                // Deletion is retried up to 10 times with 4 seconds between failed
                                // attempts, since an extractor may still hold the file. After that
                                // the temp file is left in place.
                                int maxtries = 10;
                                int curtry = 0;
                                while (curtry < maxtries)
                                {
                                    try
                                    {
                                        if (File.Exists(uniqueTempName))
                                            File.Delete(uniqueTempName);

                                        if (!File.Exists(uniqueTempName))
                                            break;
                                    }
                                    catch
                                    {
                                        Thread.Sleep(4000);
                                    }
                                    curtry++;
                                }
                            }
                        }
                    }
                }
                // Properties are built only when the mail could be read; otherwise
                // GetDocumentProperties returns null, because setting SourceFileName clears it.
                _documentPropertiesElement = new DocumentPropertiesElement
                {
                    Mailbcc = mailprop.Bcc,
                    Mailcc = mailprop.Cc,
                    Mailfrom = mailprop.From,
                    Mailmessageid = "",
                    Mailsenddate = mailprop.Date,
                    Mailsubject = mailprop.Subject,
                    Mailto = mailprop.To
                };
            }

            return sb.ToString();
        }

        /// <summary>
        /// Gets the reference to Available Extension
        /// </summary>
        /// <value>File Types for extension. Ex: RTF, TXT</value>
        public string[] FileExtensions
        {
            get { return _fileExtensions; }
        }

        /// <summary>
        /// Is the extractor Language aware
        /// </summary>
        public bool CanProcessLanguage
        {
            get { return true; }
        }

        /// <summary>
        /// Is the extractor able to create a supplemental file for the document
        /// </summary>
        public bool CanCreateSupplementalDocument
        {
            get { return false; }
        }

        /// <summary>
        /// Filename for supplemental document (e.g. html version of mail)
        /// </summary>
        public string SupplementalTargetFilename
        {
            get { return null; }
        }

        /// <summary>
        /// Source file for content extraction. 
        /// The file is given as attribute because any file can have more than one extraction file
        /// </summary>
        private string _sourceFileName = string.Empty;
        public string SourceFileName
        {
            get
            {
                return _sourceFileName;
            }
            set
            {
                _sourceFileName = value;
                // Clears properties from the previous file so they are never reported for the new
                // source.
                _documentPropertiesElement = null;
            }
        }

        /// <summary>
        /// setting Language for extractor
        /// </summary>
        /// <param name="language">Culture Info</param>
        public void SetLanguage(CultureInfo language)
        {
            Language = language;
        }

        /// <summary>
        /// sets available extractor list for mailextractor (used for attachment extraction)
        /// </summary>
        public Dictionary<string, IExtractor> SetAvailableExtractors
        {
            get
            {
                return _availableExtractors;
            }
            set
            {
                _availableExtractors = value;
            }
        }

        /// <summary>
        /// Get DocumentProperties (Properties such as esDocDocType or esDocDocDate)
        /// </summary>
        /// <returns>List of DocumentProperties which where get from Filter</returns>
        private DocumentPropertiesElement _documentPropertiesElement = null;
        public DocumentPropertiesElement GetDocumentProperties()
        {
            return _documentPropertiesElement;
        }

        /// <summary>
        /// Gets or sets the object ID value.
        /// </summary>
        /// <value>The object ID.</value>
        public int ObjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the version ID value.
        /// </summary>
        /// <value>The version ID.</value>
        public int VersionId
        {
            get;
            set;
        }

        private int _systemReferenceId = 0;
        /// <summary>
        /// Set Source Repo ID
        /// </summary>
        public int SystemReferenceId
        {
            set { _systemReferenceId = value; }
        }

        /// <summary>
        /// Accepted only so the extractor can be configured like the others; the value is
        /// discarded.
        /// </summary>
        public bool RunOcrInProcess
        {
            set { /*not relevant*/ }
        }

        public Dictionary<string, string> ExtendedProperties
        {
            set { /*not relevant */}
        }
    }
}
