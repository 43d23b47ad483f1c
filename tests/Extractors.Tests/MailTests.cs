using System;
using System.Collections.Generic;
using System.IO;
using cyravik.DocumentServices.Extractors;
using cyravik.Tools.MailParser;
using Xunit;

namespace Extractors.Tests
{
    public class MailTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own file, which Dispose
        /// deletes.
        /// </summary>
        private readonly string _eml = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".eml");

        public MailTests()
        {
            // An HTML body carrying a script, plus one base64 text attachment named figures.txt.
            File.WriteAllText(_eml,
                "From: Anna Berg <anna@example.org>\r\n" +
                "To: Tom <tom@example.org>\r\n" +
                "Subject: Quarterly report\r\n" +
                "Date: Mon, 02 Mar 2026 10:00:00 +0000\r\n" +
                "MIME-Version: 1.0\r\n" +
                "Content-Type: multipart/mixed; boundary=\"XX\"\r\n\r\n" +
                "--XX\r\n" +
                "Content-Type: text/html; charset=utf-8\r\n\r\n" +
                "<p>Figures are <b>attached</b>.</p><script>alert(1)</script>\r\n" +
                "--XX\r\n" +
                "Content-Type: text/plain; name=\"figures.txt\"\r\n" +
                "Content-Disposition: attachment; filename=\"figures.txt\"\r\n" +
                "Content-Transfer-Encoding: base64\r\n\r\n" +
                Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("Revenue rose by 12 percent")) + "\r\n" +
                "--XX--\r\n");
        }

        public void Dispose() => File.Delete(_eml);

        [Fact]
        public void MailFileReader_ReadsEmlHeadersSanitizedBodyAndAttachment()
        {
            var reader = new MailFileReader(_eml);
            MailProperties mail = reader.GetEMLProperties(false);

            Assert.Equal("Quarterly report", mail.Subject);
            Assert.Equal("anna@example.org", mail.FromAddress);
            Assert.Contains("attached", mail.Body);
            // The script element is removed whole, its tag name included.
            Assert.DoesNotContain("script", mail.Body);
            Assert.Equal(new List<string> { "figures.txt" }, mail.AttachmentList);

            string saved = Path.GetTempFileName();
            // Index 0 is the first attachment, figures.txt.
            reader.SaveAttachmentFromEML(0, saved);
            Assert.Equal("Revenue rose by 12 percent", File.ReadAllText(saved));
            File.Delete(saved);
        }

        [Fact]
        public void MailExtractor_HandsAttachmentToTheExtractorForItsExtension()
        {
            var extractor = new MailExtractor
            {
                SetAvailableExtractors = new Dictionary<string, cyravik.DocumentServices.IExtractor> { { "TXT", new TextExtractor() } },
                SourceFileName = _eml
            };
            string content = extractor.GetContent();

            Assert.Contains("Figures are", content);
            // An attachment's text is given after its file name. Extractors are looked up by
            // upper-case extension.
            Assert.Contains("figures.txt Revenue rose by 12 percent", content);
            Assert.Equal("Quarterly report", extractor.GetDocumentProperties().Mailsubject);
        }
    }
}
