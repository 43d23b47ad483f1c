using System.IO;
using System.Text;
using cyravik.DocumentServices.Extractors;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Extractors.Tests
{
    public class OpenOfficeExtractorTests
    {
        [Fact]
        public void GetContent_ReturnsParagraphTextOfAnOdt()
        {
            string path = Path.Combine(Path.GetTempPath(), "openoffice-extractor-test.odt");
            using (var zip = new ZipOutputStream(File.Create(path)))
            {
                zip.PutNextEntry(new ZipEntry("content.xml"));
                byte[] xml = Encoding.UTF8.GetBytes(
                    "<office:document-content xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" " +
                    "xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\"><office:body><office:text>" +
                    "<text:h>Title</text:h><text:p>First paragraph</text:p><text:p>Second <text:span>one</text:span></text:p>" +
                    "</office:text></office:body></office:document-content>");
                zip.Write(xml, 0, xml.Length);
            }
            var extractor = new OpenOfficeExtractor { SourceFileName = path };
            // Only text:p paragraphs come back, each led by a space. The text:h heading is left
            // out, and span text stays inside its paragraph.
            Assert.Equal(" First paragraph Second one", extractor.GetContent());
            File.Delete(path);
        }
    }
}
