/*
 * Reads a whole text file into one string for the IExtractor contract and claims the TXT, CSV, SQL
 * and VBS extensions. SourceFileName must be set before GetContent is called. The language, OCR,
 * supplemental-document, property and id members do nothing: their setters discard values and
 * their getters return false or null.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace cyravik.DocumentServices.Extractors
{
    public class TextExtractor : IExtractor
    {
        private string[] _fileExtensions;
        private string _sourceFileName;

        public TextExtractor()
        {
            // Extensions are stored upper case and without a leading dot.
            _fileExtensions = new string[] { "TXT", "CSV", "SQL", "VBS" };
        }

        #region IExtractor Members

        public string[] FileExtensions
        {
            get
            {
                return _fileExtensions;
            }
        }

        public bool CanProcessLanguage
        {
            get { return false; }
        }

        public bool CanCreateSupplementalDocument
        {
            get { return false; }
        }

        public string SupplementalTargetFilename
        {
            get { return null; }
        }

        public bool RunOcrInProcess
        {
            set { }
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
            }
        }

        public string GetContent()
        {
            string content = string.Empty;

            // File.Exists returns false for a null or empty path, so an unset SourceFileName also
            // ends in FileNotFoundException.
            if (!File.Exists(_sourceFileName))
                throw new FileNotFoundException("Text Extractor Error: Source file not found.");

            // A byte order mark, if present, selects the encoding; otherwise the text is decoded
            // with Encoding.Default.
            using (StreamReader theReader = new StreamReader(_sourceFileName, Encoding.Default))
            {
                content = theReader.ReadToEnd();
                theReader.Close();
            }

            // The whole file is held in memory, and an empty file yields an empty string.
            return content;
        }

        public void SetLanguage(CultureInfo language)
        {
        }

        public Dictionary<string, IExtractor> SetAvailableExtractors
        {
            set { }

        }

        public Dictionary<string, string> ExtendedProperties
        {
            set { }
        }

        /// <summary>
        /// No properties are extracted, so callers receive null.
        /// </summary>
        public DocumentPropertiesElement GetDocumentProperties()
        {
            return null;
        }

        public int ObjectId
        {
            set { }
        }

        public int VersionId
        {
            set { }
        }

        public int SystemReferenceId
        {
            set { }
        }

        #endregion
    }
}
