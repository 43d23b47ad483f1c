// Does the document server's part for the extractors: picks the extractor for a file by its extension,
// runs it and prints the text and the document properties.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using cyravik.DocumentServices;
using cyravik.DocumentServices.Extractors;

namespace ExtractorHost
{
    using IExtractor = cyravik.DocumentServices.IExtractor;

    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: ExtractorHost.exe <file>");
                return 2;
            }
            string file = Path.GetFullPath(args[0]);
            // The PDF extractor starts the OCR tool from the current folder off Windows; the tool lies beside this program.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            var extractors = new Dictionary<string, IExtractor>();
            foreach (IExtractor extractor in new IExtractor[] { new XmlExtractor(), new PdfExtractor(), new MailExtractor(), new TextExtractor(), new OpenOfficeExtractor() })
                foreach (string extension in extractor.FileExtensions)
                    extractors[extension.ToUpperInvariant()] = extractor;

            string key = Path.GetExtension(file).TrimStart('.').ToUpperInvariant();
            if (!extractors.TryGetValue(key, out IExtractor chosen))
            {
                Console.Error.WriteLine("No extractor for ." + key);
                return 1;
            }
            chosen.SetAvailableExtractors = extractors;
            chosen.SetLanguage(CultureInfo.CurrentCulture.Name == "" ? CultureInfo.GetCultureInfo("en-US") : CultureInfo.CurrentCulture);
            chosen.SourceFileName = file;

            Console.WriteLine("Extractor: " + chosen.GetType().Name);
            Console.WriteLine("Text: " + chosen.GetContent());
            DocumentPropertiesElement properties = chosen.GetDocumentProperties();
            if (properties != null)
                foreach (var property in typeof(DocumentPropertiesElement).GetProperties())
                {
                    object value = property.GetValue(properties);
                    Console.WriteLine("{0}: {1}", property.Name, value is byte[] bytes ? bytes.Length + " bytes" : value);
                }
            if (chosen.CanCreateSupplementalDocument && File.Exists(chosen.SupplementalTargetFilename))
                File.Delete(chosen.SupplementalTargetFilename);
            return 0;
        }
    }
}
