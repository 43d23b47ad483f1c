using System.IO;
using cyravik.DocumentServices.Extractors;
using Xunit;

namespace Extractors.Tests
{
    public class XmlExtractorTests
    {
        [Fact]
        public void GetContent_ReturnsTextNodesAndAttributeValues()
        {
            string path = Path.Combine(Path.GetTempPath(), "xml-extractor-test.xml");
            File.WriteAllText(path, "<order id=\"A17\"><item sku=\"X9\">Blue pen</item><note><![CDATA[call first]]></note></order>");
            var extractor = new XmlExtractor { SourceFileName = path };
            // The expected string fixes the order: the root's id comes first, then the item's text
            // before its sku, then the CDATA content as plain text, all joined by single spaces.
            Assert.Equal("A17 Blue pen X9 call first", extractor.GetContent());
            File.Delete(path);
        }
    }
}
