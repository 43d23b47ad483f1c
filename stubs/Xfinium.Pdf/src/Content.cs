// Stands in for Xfinium.Pdf.Content.PdfContentExtractor (page text, as 006 reads it); the text is read with PdfPig in content order.
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace Xfinium.Pdf.Content
{
    public class PdfContentExtractor
    {
        private readonly PdfPage _page;

        public PdfContentExtractor(PdfPage page)
        {
            _page = page;
        }

        public string ExtractText()
        {
            return ContentOrderTextExtractor.GetText(_page.Page);
        }
    }
}
