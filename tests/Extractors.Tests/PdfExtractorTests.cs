using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using cyravik.DocumentServices.Extractors;
using Xunit;

namespace Extractors.Tests
{
    public class PdfExtractorTests
    {
        public PdfExtractorTests()
        {
            // Off Windows the extractor starts "mono cyravik.DocumentServices.ToolCaller.exe" from the current folder,
            // where the host keeps the tool; here that is the test's output folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        [Fact]
        public void GetContent_ReturnsPageTextAnnotationAndFieldValue_PageCountAndThumbnail()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            // Seven objects: catalog with an AcroForm, pages, page, font, a 44-byte content
            // stream, a text-field widget and a text annotation.
            WritePdf(path,
                "<< /Type /Catalog /Pages 2 0 R /AcroForm << /Fields [6 0 R] >> >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 300 200] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R /Annots [6 0 R 7 0 R] >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Length 44 >>\nstream\nBT /F1 18 Tf 20 150 Td (Hello printed) Tj ET\nendstream",
                "<< /Type /Annot /Subtype /Widget /FT /Tx /T (customer) /V (Field value) /Rect [20 80 200 100] /P 3 0 R >>",
                "<< /Type /Annot /Subtype /Text /Rect [250 150 270 170] /Contents (Annotation note) >>");
            var extractor = new PdfExtractor { SourceFileName = path };
            extractor.SetLanguage(CultureInfo.GetCultureInfo("en-US"));

            string content = extractor.GetContent();

            Assert.Contains("Hello printed", content);
            Assert.Contains("Annotation note", content);
            Assert.Contains("Field value", content);
            Assert.Equal(1, extractor.GetDocumentProperties().PageCount);
            using (var thumbnail = Image.FromStream(new MemoryStream(extractor.GetDocumentProperties().Thumbnailpreview)))
            {
                Assert.Equal(ImageFormat.Png, thumbnail.RawFormat);
                // A 300x200 page scaled to width 280 gives 280 / 1.5 = 186.7, rounded to 187.
                Assert.Equal(new Size(280, 187), thumbnail.Size);
            }
            File.Delete(path);
        }

        [Fact]
        public void GetContent_OnImageOnlyPdf_ReturnsTheWordsOfTheOcrRun()
        {
            // A 1200x300 grey image of rendered words, placed at 300 dpi on a page with no text.
            var hex = new StringBuilder();
            using (var bitmap = new Bitmap(1200, 300))
            {
                using (var g = Graphics.FromImage(bitmap))
                using (var font = new Font("DejaVu Sans", 40, GraphicsUnit.Pixel))
                {
                    g.Clear(Color.White);
                    g.DrawString("Quick brown fox", font, Brushes.Black, 60, 110);
                }
                for (int y = 0; y < bitmap.Height; y++)
                    for (int x = 0; x < bitmap.Width; x++)
                        hex.Append(bitmap.GetPixel(x, y).G.ToString("X2"));
            }
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            // Length is hex.Length + 1 to count the ">" that ends ASCIIHexDecode data. A 288 x 72
            // pt page is 4 x 1 in, so 1200 x 300 px fills it at 300 dpi.
            WritePdf(path,
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 288 72] /Resources << /XObject << /Im1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /XObject /Subtype /Image /Width 1200 /Height 300 /ColorSpace /DeviceGray /BitsPerComponent 8 /Filter /ASCIIHexDecode /Length " +
                    (hex.Length + 1) + " >>\nstream\n" + hex + ">\nendstream",
                "<< /Length 30 >>\nstream\nq 288 0 0 72 0 0 cm /Im1 Do Q\nendstream");
            var extractor = new PdfExtractor { SourceFileName = path };
            extractor.SetLanguage(CultureInfo.GetCultureInfo("en-US"));

            string content = extractor.GetContent();

            Assert.Contains("brown fox", content);
            // The OCR run leaves a supplemental file behind, and the test deletes it.
            Assert.True(File.Exists(extractor.SupplementalTargetFilename));
            Assert.Equal(1, extractor.GetDocumentProperties().PageCount);
            File.Delete(extractor.SupplementalTargetFilename);
            File.Delete(path);
        }

        /// <summary>Writes a PDF of the given objects (numbered from 1, the first being the catalog) with its cross-reference table.</summary>
        private static void WritePdf(string path, params string[] objects)
        {
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                // Offsets are counted in chars, which equal bytes because the file is written as
                // ASCII.
                offsets.Add(pdf.Length);
                pdf.AppendFormat("{0} 0 obj\n{1}\nendobj\n", i + 1, objects[i]);
            }
            int xref = pdf.Length;
            // Entry 0 heads the free list. Each entry is exactly 20 bytes, which is why a space
            // sits before each "\n".
            pdf.AppendFormat("xref\n0 {0}\n0000000000 65535 f \n", objects.Length + 1);
            foreach (int offset in offsets)
                pdf.AppendFormat("{0:D10} 00000 n \n", offset);
            // Size is the object count plus the free entry 0. Root points to object 1, the
            // catalog.
            pdf.AppendFormat("trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", objects.Length + 1, xref);
            File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
        }
    }
}
