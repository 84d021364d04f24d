// Stand-in for OpenCvSharp.Extensions (not served by NuGet): only the Mat-to-Bitmap conversion
// that the movie screens call, for 8-bit frames of 3 (BGR) or 4 (BGRA) channels.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace OpenCvSharp.Extensions
{
    public static class BitmapConverter
    {
        public static Bitmap ToBitmap(this Mat src)
        {
            if (src.Depth() != MatType.CV_8U || (src.Channels() != 3 && src.Channels() != 4))
            {
                throw new ArgumentException("Only 8-bit frames of 3 or 4 channels are converted.", nameof(src));
            }
            var bitmap = new Bitmap(src.Width, src.Height, src.Channels() == 3 ? PixelFormat.Format24bppRgb : PixelFormat.Format32bppArgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, src.Width, src.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
            try
            {
                // Both hold rows as B, G, R(, A); only the row strides differ.
                int rowBytes = src.Width * src.Channels();
                var row = new byte[rowBytes];
                for (int y = 0; y < src.Height; y++)
                {
                    Marshal.Copy(src.Ptr(y), row, 0, rowBytes);
                    Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, rowBytes);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }
    }
}
