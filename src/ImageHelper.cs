/*
 * Encodes an image in a chosen format and returns its bytes as Base64 text.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ScannerLibrary
{
    public class ImageHelper
    {
        public string ImageToBase64(Image image,
          System.Drawing.Imaging.ImageFormat format)
        {
            // A null image yields an empty string instead of an exception. Otherwise the image is
            // saved into a memory stream in the given format, and those bytes are converted.
            if (image == null)
            {
                return string.Empty;
            }
            else
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // Convert Image to byte[]
                    image.Save(ms, format);
                    byte[] imageBytes = ms.ToArray();
                    ms.Close();
                    ms.Dispose();
                    // Convert byte[] to Base64 String
                    return Convert.ToBase64String(imageBytes);
                }
            }
        }

    }

}
