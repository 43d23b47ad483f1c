// Stands in for Xfinium.Pdf.Rendering.PdfPageRenderer (a page drawn to an image, as 006 calls it); the page is rendered with
// Docnet.Core (PDFium) and written through System.Drawing.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Docnet.Core;
using Docnet.Core.Converters;
using Docnet.Core.Models;

namespace Xfinium.Pdf.Rendering
{
    public enum PdfPageImageFormat
    {
        Bmp
    }

    public class PdfPageRenderer
    {
        private readonly PdfPage _page;

        public PdfPageRenderer(PdfPage page)
        {
            _page = page;
        }

        /// <summary>Renders the page at the given resolution (dots per inch) on white and writes it to the stream.</summary>
        public void ConvertPageToImage(double resolution, Stream stream, PdfPageImageFormat format)
        {
            using (var docReader = DocLib.Instance.GetDocReader(_page.Owner.Data, new PageDimensions(resolution / 72.0)))
            using (var pageReader = docReader.GetPageReader(_page.Page.Number - 1))
            {
                int width = pageReader.GetPageWidth();
                int height = pageReader.GetPageHeight();
                byte[] bgra = pageReader.GetImage(new NaiveTransparencyRemover(255, 255, 255));
                using (var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
                {
                    BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                    Marshal.Copy(bgra, 0, data.Scan0, bgra.Length);
                    bitmap.UnlockBits(data);
                    bitmap.Save(stream, ImageFormat.Bmp);
                }
            }
        }
    }
}
