using System;
using System.IO;
using System.Collections.Generic;
using cyravik.Tools.MailParser;

namespace cyravik.DocumentServices.Extractors
{
    /// <summary>
    /// Helper that resolves an extractor by attachment file type and runs it on a saved attachment
    /// file; the parent supplies the language passed to language-aware extractors.
    /// </summary>
    class clsAttachmentHelper
    {
        private Dictionary<string, IExtractor> _extractorList = null;
        private MailExtractor _parent = null;

        /// <summary>
        /// Creates a new Instance of clsAttachmentHelper used for Extracting content from Attachment files
        /// </summary>
        /// <param name="parentExtractor">Parent Extractor Class</param>
        /// <param name="extractorList">List of available Extractor Classes</param>
        internal clsAttachmentHelper(MailExtractor parentExtractor, Dictionary<string, IExtractor> extractorList)
        {
            _extractorList = extractorList;
            _parent = parentExtractor;
        }

        /// <summary>
        /// Generates a temporary Filename 
        /// </summary>
        /// <param name="folder">Folder Path</param>
        /// <param name="fileExtension">file stypr</param>
        /// <returns>Path to temporary File</returns>
        internal string GetUniqueFileName(string folder, string fileExtension)
        {
            // The timestamp uses "hh" (12-hour clock), so names taken at 2 AM and 2 PM on the same
            // day match; the existence check in the overload keeps such names apart.
            return GetUniqueFileName(folder, DateTime.Now.ToString("yyyyMMddhhmmss"), fileExtension);
        }

        /// <summary>
        /// Generates a temporary Filename 
        /// </summary>
        /// <param name="folder">Folder Path</param>
        /// <param name="baseFileName">BaseName for Temp File</param>
        /// <param name="fileExtension">filetyp</param>
        /// <returns>Path to temporary File</returns>
        internal string GetUniqueFileName(string folder, string baseFileName, string fileExtension)
        {
            int tryCounter = 0;
            var fileInfo = new FileInfo(Path.Combine(folder, baseFileName + fileExtension));

            // Appends "(1)", "(2)" and so on until a free name is found, e.g. "20240101020304.PDF"
            // becomes "20240101020304(1).PDF". Nothing reserves the name, so a file created
            // between this check and the write can still collide.
            while (fileInfo.Exists)
            {
                tryCounter++;
                fileInfo = new FileInfo(Path.Combine(folder, baseFileName + string.Format("({0}){1}", tryCounter, fileExtension)));
            }
            return fileInfo.FullName;
        }

        /// <summary>
        /// Extracts Content from an Attachment file
        /// </summary>
        /// <param name="systemReferenceId">Source Repo ID</param>
        /// <param name="objectId">SourceObjectId, has no meaning if outside data is being indexed</param>
        /// <param name="versionId">SourceVersionId, has no meaning if outside data is being indexed</param>
        /// <param name="uniqueTempName">Path to attachment file</param>
        /// <param name="upperExtension">Uppercase file type</param>
        /// <returns>Content form attachment file</returns>
        internal string GetContentFromAttFile(int systemReferenceId, int objectId, int versionId, string uniqueTempName, string upperExtension)
        {
            string retContent = string.Empty;
            // Extractor keys carry no dot, so ".PDF" is trimmed to "PDF" before lookup. An unknown
            // type or a null extractor list returns an empty string.
            string fileExtension = upperExtension.Trim(new char[] { '.' });
            if (_extractorList != null && _extractorList.ContainsKey(fileExtension))
            {
                IExtractor extractor = _extractorList[fileExtension];
                // Extractor instances are shared and reused, so per-call state is reset before
                // each run.
                extractor.ExtendedProperties = null;

                extractor.SourceFileName = uniqueTempName;
                extractor.SystemReferenceId = systemReferenceId;
                extractor.ObjectId = objectId;
                extractor.VersionId = versionId;
                if (extractor.CanProcessLanguage)
                    extractor.SetLanguage(_parent.Language);
                try
                {
                    retContent = extractor.GetContent();
                }
                finally
                {
                    // Supplemental files are cleaned up even when GetContent throws; the exception
                    // itself still propagates to the caller.
                    if (extractor.CanCreateSupplementalDocument
                        && !string.IsNullOrEmpty(extractor.SupplementalTargetFilename)
                        && File.Exists(extractor.SupplementalTargetFilename))
                    {
                        File.Delete(extractor.SupplementalTargetFilename);
                    }
                }
            }
            return retContent;
        }
    }
}
