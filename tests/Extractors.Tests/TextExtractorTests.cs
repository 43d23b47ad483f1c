using System.IO;
using cyravik.DocumentServices.Extractors;
using Xunit;

namespace Extractors.Tests
{
    public class TextExtractorTests
    {
        [Fact]
        public void GetContent_ReturnsTheFileText()
        {
            string path = Path.Combine(Path.GetTempPath(), "text-extractor-test.txt");
            File.WriteAllText(path, "first line\r\nsecond line");
            var extractor = new TextExtractor { SourceFileName = path };
            // The CRLF must come back unchanged: the content is compared exactly, so line endings
            // are not normalised.
            Assert.Equal("first line\r\nsecond line", extractor.GetContent());
            File.Delete(path);
        }
    }
}
