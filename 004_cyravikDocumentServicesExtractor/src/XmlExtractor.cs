/*
 * Extracts plain text from an XML file. SourceFileName must be set before GetContent, which loads
 * that file and returns its text. The other members report no language, supplemental-document or
 * property support and ignore any values assigned to them.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;


namespace cyravik.DocumentServices.Extractors {
	public class XmlExtractor : IExtractor {
		string[] _fileExtensions = { "XML" };
		string _sourceFileName = null;

		public string[] FileExtensions {
			get {
				return _fileExtensions;
			}
		}

		public bool CanProcessLanguage {
			get {
				return false;
			}
		}

		public bool CanCreateSupplementalDocument {
			get {
				return false;
			}
		}

		public string SupplementalTargetFilename {
			get {
				return null;
			}
		}

		public bool RunOcrInProcess {
			set {
				// nothing to do
			}
		}

		public string SourceFileName {
			get {
				return _sourceFileName;
			}
			set {
				_sourceFileName = value;
			}
		}

		public string GetContent() {
			XDocument xdoc = XDocument.Load(_sourceFileName);

			// Enumerate all the text in the file.
			var text = from value in xdoc
					   .Descendants()
					   .SelectMany(e =>
						   (new[] {
									string.Concat(e.Nodes().OfType<XText>().Select(t => t.Value)),
								})
						   .Concat(e.Attributes().Select(a => a.Value)))
					   where !string.IsNullOrWhiteSpace(value)
					   select value;

			// string joined by " "
			string result = string.Join(" ", text);

			return result;
		}

		public void SetLanguage(CultureInfo language) {
			// language does not matter
		}

		public Dictionary<string, IExtractor> SetAvailableExtractors {
			set { }
		}

		public Dictionary<string, string> ExtendedProperties {
			set { }
		}

		public DocumentPropertiesElement GetDocumentProperties() {
			return null; // we don't know any document properties
		}

		public int ObjectId { set { } }

		public int VersionId { set { } }

		public int SystemReferenceId { set { } }
	}
}
