using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;

namespace LabelingApp.Helper
{
    public class ImageHelpper
    {
        /// <summary>
        /// Reads an image into a byte array with no row padding. stride returns the packed row
        /// length, width and height the image's size. If the file is missing or any step fails,
        /// it returns a zero one-byte-per-pixel buffer sized from the width and height passed in.
        /// </summary>
        public static byte[] ImageToBuffer(string pathImage, ref int width, ref int height, ref int stride)
        {
            if (!File.Exists(pathImage))
            {
                MessageBox.Show($"Load Image.\nCan Not load image", "Update Image", MessageBoxButton.OK, MessageBoxImage.Information);
                stride = width;
                return new byte[width * height];
            }
            try
            {
                using FileStream fs = new FileStream(pathImage, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                using Bitmap bmpBuffer = new Bitmap(fs);
                Rectangle rect = new Rectangle(0, 0, bmpBuffer.Width, bmpBuffer.Height);
                // Formats without 1, 3 or 4 whole bytes per pixel (1-, 4-, 16-, 48-, 64-bit) are
                // read as 24-bit colour.
                int bitsPerPixel = Image.GetPixelFormatSize(bmpBuffer.PixelFormat);
                PixelFormat lockFormat = bitsPerPixel == 8 || bitsPerPixel == 24 || bitsPerPixel == 32 ? bmpBuffer.PixelFormat : PixelFormat.Format24bppRgb;
                BitmapData bmpData = bmpBuffer.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly, lockFormat);
                // Bytes per pixel of the locked format; for example 24 bits give 3.
                int channels = Image.GetPixelFormatSize(lockFormat) / 8;
                IntPtr ptr = bmpData.Scan0;
                width = bmpBuffer.Width;
                stride = width * channels;
                height = bmpBuffer.Height;
                byte[] buffer = new byte[stride * height];
                //--> padding size 
                if (bmpData.Stride - (bmpData.Width * channels) != 0)
                {
                    byte[] temp;
                    int bmpStride = bmpData.Stride;
                    int bmpWidth = bmpData.Width;
                    temp = new byte[bmpData.Stride * bmpData.Height];
                    Marshal.Copy(ptr, temp, 0, temp.Length);
                    Parallel.For(0, height, i =>
                    {
                        Array.Copy(temp, (i * bmpStride), buffer, (i * bmpWidth * channels), (bmpWidth * channels));
                    });
                }
                else
                {
                    Marshal.Copy(ptr, buffer, 0, buffer.Length);
                }
                // The bits are unlocked before the bitmap is disposed. The stream is disposed last,
                // also after a failure, because the Bitmap reads from it while it is alive.
                bmpBuffer.UnlockBits(bmpData);
                return buffer;

            }
            catch (Exception)
            {
                stride = width;
                return new byte[width * height];

            }
        }
    }
}
