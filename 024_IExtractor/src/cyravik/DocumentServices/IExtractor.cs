/*
 * Contract for a document extractor. It lists the file extensions it handles and takes a source
 * file, ids, extended properties and a map of other extractors through setters. It returns text
 * through GetContent and metadata as a DocumentPropertiesElement.
 */
using System.Globalization;
using System.Collections.Generic;

namespace cyravik.DocumentServices
{
    public interface IExtractor
    {
        string[] FileExtensions { get; }
        bool CanProcessLanguage { get; }
        bool CanCreateSupplementalDocument { get; }
        Dictionary<string, IExtractor> SetAvailableExtractors { set; }
        Dictionary<string, string> ExtendedProperties { set; }
        string SourceFileName { get; set; }
        string SupplementalTargetFilename { get; }
        string GetContent();
        void SetLanguage(CultureInfo language);
        DocumentPropertiesElement GetDocumentProperties();
        int ObjectId { set; }
        int VersionId { set; }
        int SystemReferenceId { set; }
    }
}
