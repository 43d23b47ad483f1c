/*
 * Extracts plain text from an OpenDocument package, which is a zip archive. GetContent walks the
 * archive entry by entry, copies each entry named content.xml to a temporary file, loads it as XML
 * and joins the inner text of every text:p element with spaces. SourceFileName must be set before
 * GetContent is called. Language, supplemental-document, property and identifier members accept
 * values but ignore them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using IExtractor;

namespace cyravik.DocumentServices.Extractors
{
    public class OpenOfficeExtractor : cyravik.DocumentServices.IExtractor
    {
        #region private variables
        /// <summary>
        /// Extensions are stored without a leading dot and are fixed by the constructor.
        /// </summary>
        string[] _fileExtensions;
        private string _sourceFileName;
        #endregion

        #region constructor
        public OpenOfficeExtractor()
        {
            _fileExtensions = new string[] { "odt", "odp", "odb", "ods", "odg", "odf" };
        }
        #endregion

        #region public properties
        public string[] FileExtensions {
            get { return _fileExtensions; }
        }

        public bool CanProcessLanguage {
            get { return false; }
        }

        public bool CanCreateSupplementalDocument {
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

        public string SourceFileName {
            get {
                return _sourceFileName;
            }

            set {
                _sourceFileName = value;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// A missing or null path throws FileNotFoundException before the archive is opened. If no
        /// content.xml entry exists, the result is an empty string.
        /// </summary>
        public string GetContent()
        {
            if (!System.IO.File.Exists(_sourceFileName))
                throw new System.IO.FileNotFoundException("OpenOffice Extractor Error: Source file not found.");

            ZipInputStream zipInputStream = new ZipInputStream(System.IO.File.OpenRead(_sourceFileName));
            ZipEntry zipEntry;
            string strText = string.Empty;

            // The name must be exactly content.xml at the archive root, ignoring case, so an entry
            // such as a/content.xml is skipped.
            while ((zipEntry = zipInputStream.GetNextEntry()) != null)
            {
                // alle elemente testen ob die datei gefunden wurde
                if (zipEntry.Name.ToLower() == "content.xml")
                {
                    string _tmpFile = System.IO.Path.GetTempFileName();

                    try
                    {
                        using (System.IO.FileStream streamWriter = new System.IO.FileStream(_tmpFile, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
                        {
                            System.Console.WriteLine(zipEntry.Size.ToString());
                   
                            int size;
                            int buffSize = 16384;
                            byte[] data = new byte[buffSize];
                            // The loop ends when Read returns 0 at the end of the current entry.
                            // The final zero-length write does nothing.
                            do {
                                size = zipInputStream.Read(data, 0, data.Length);
                                streamWriter.Write(data, 0, size);
                            }
                            while (size > 0);
                            streamWriter.Close();

                        }

                        System.Xml.XmlDocument xd = new XmlDocument();
                        // With no resolver, external DTDs and entities are not fetched while
                        // loading.
                        xd.XmlResolver = null;
                        xd.Load(_tmpFile);

                        //everything between element start and end
                        XmlNodeList nodesInDoc = xd.GetElementsByTagName("text:p");

                        // The match uses the qualified name, so it depends on the text prefix.
                        // InnerText includes nested spans. For paragraphs "A" and "B", strText
                        // becomes " A B", with a leading space.
                        for (int i = 0; i < nodesInDoc.Count; i++)
                        {
                            strText = strText + " " + nodesInDoc.Item(i).InnerText;
                        }
                    }
                    finally {
                        // Runs even when loading the XML throws, so the temporary copy is always
                        // removed.
                        if (System.IO.File.Exists(_tmpFile))
                            System.IO.File.Delete(_tmpFile);
                    }
                    
                }

            }
            // end of file loop
            zipInputStream.Close();
            return strText;
        }

        public void SetLanguage(CultureInfo language)
        {
            
        }
         #endregion

        #region public not implemented methods
        public Dictionary<string, cyravik.DocumentServices.IExtractor> SetAvailableExtractors
        {
            set
            {
                
            }
        }

        public Dictionary<string, string> ExtendedProperties
        {
            set
            {
              
            }
        }

        /// <summary>
        /// Always returns null, so callers must handle a missing properties element.
        /// </summary>
        public DocumentPropertiesElement GetDocumentProperties()
        {
            return null;
        }

        public int ObjectId { set { } }

        public int VersionId { set { } }

        public int SystemReferenceId { set { } }
        #endregion
    }
}
