/*
 * Scales a page bitmap down to a thumbnail whose longer side is 280 pixels, keeping its aspect
 * ratio, and returns the thumbnail encoded as PNG bytes.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace IExtractor.DocumentServices
{
    public static class CommonThumbnailHelper
    {
        public static Byte[] GetThumbnailForPage(Bitmap pageBitmap)
        {
            int thumbnailWidth = 0;
            int thumbnailHeight = 0;
            if (pageBitmap.Height > pageBitmap.Width)
            {
                thumbnailHeight = 280;
                // Aspect ratio is kept: a 1000 by 2000 page gives 1000 / 2000 * 280 = 140 pixels
                // wide, and Convert.ToInt32 rounds to the nearest integer.
                thumbnailWidth = Convert.ToInt32((double)pageBitmap.Width / pageBitmap.Height * thumbnailHeight);
            }
            else
            {
                // Square pages take this branch and become 280 by 280; a 0 by 0 bitmap makes the
                // ratio NaN, and Convert.ToInt32 throws.
                thumbnailWidth = 280;
                thumbnailHeight = Convert.ToInt32((double)pageBitmap.Height / pageBitmap.Width * thumbnailWidth);
            }
            System.Drawing.Image uploadedThumbnail = pageBitmap.GetThumbnailImage(thumbnailWidth, thumbnailHeight, null, IntPtr.Zero);

            MemoryStream ms = new MemoryStream();
            try
            {
                uploadedThumbnail.Save(ms, ImageFormat.Png);
                // ToArray copies the encoded bytes, so closing the stream and disposing the
                // thumbnail afterwards leaves the result intact; pageBitmap is not disposed here
                // and stays with the caller.
                Byte[] data = ms.ToArray();
                return data;
            }
            finally
            {
                ms.Close();
                uploadedThumbnail.Dispose();
            }
        }
    }
}
