using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace ScannerLibrary
{
    public class ImageManagement
    {
        /// <summary>
        /// Builds the location of an image and makes sure it lies inside the image directory.
        /// </summary>
        /// <param name="imageName">Name of the image.</param>
        /// <returns></returns>
        internal static string GetImageLocation(string imageName)
        {
            string directory = Setting.ImageDirectory ?? String.Empty;
            // This is plain concatenation, so the directory setting must end with a separator to
            // act as a folder.
            string location = directory + imageName + FileManagement.Extension;

            string baseFolder = directory.Length == 0 ? Directory.GetCurrentDirectory() : Path.GetFullPath(directory);
            // Without a trailing separator, the last segment of the directory is only a file-name
            // prefix, so its parent is the folder to check. "C:\img\pre" gives base "C:\img".
            if (directory.Length > 0 && !directory.EndsWith(Path.DirectorySeparatorChar.ToString()) && !directory.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                baseFolder = Path.GetDirectoryName(baseFolder) ?? baseFolder;
            // The trailing separator stops StartsWith from accepting a sibling folder. With base
            // "C:\images", a path in "C:\images2" would otherwise pass.
            if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFolder += Path.DirectorySeparatorChar;

            // GetFullPath resolves ".." segments, so a name such as "..\x" that lands outside the
            // base folder is rejected. Case is ignored, as on Windows file systems.
            if (!Path.GetFullPath(location).StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("The image name points outside the image directory.", "imageName");

            return location;
        }
        /// <summary>
        /// Changes the type of the image.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="changeType">Type of the change: 1 = 90 Degree left, 2 = 90 Degree right, 3 = 180 Degree, 4 = Horizontal Flip, 
        /// 5 = Vertical Flip</param>
        /// <returns></returns>
        public bool ChangeImage(String filename, int changeType)
        {
            try
            {
                String location = GetImageLocation(filename);

                // Loading from a copy in memory leaves no handle on the file, so it can be deleted
                // and saved again below. GDI+ needs the stream open while the image is in use, so
                // the stream is closed only after the image is disposed.
                MemoryStream ms = new MemoryStream(File.ReadAllBytes(location));
                Image img = Image.FromStream(ms);
                
                // A change type outside the listed values leaves the picture as it is, yet it is
                // still deleted and saved again.
                switch (changeType)
                {
                    // rotate or flip the picture
                    case (int)Enums.ChangeType.RotateLeft90: img.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        break;
                    case (int)Enums.ChangeType.RotateRight90: img.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        break;
                    case (int)Enums.ChangeType.Rotate180: img.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        break;
                    case (int)Enums.ChangeType.MirrorRight: img.RotateFlip(RotateFlipType.RotateNoneFlipX);
                        break;
                    // A 180 degree turn followed by a horizontal flip equals a vertical flip, so
                    // the picture is mirrored top to bottom.
                    case (int)Enums.ChangeType.MirrorBottom: img.RotateFlip(RotateFlipType.Rotate180FlipX);
                        break;
                }

                new FileManagement().DeleteFile(Setting.Main, filename);
                new FileManagement().SaveImage(filename, img);
                
                img.Dispose();
                ms.Close();
                ms.Dispose();
                return true;
            }
            catch (Exception error) 
            {
                throw error;
            }
        }

        /// <summary>
        /// Crops the image.
        /// </summary>
        /// <param name="imageName">Name of the image.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <returns></returns>
        public bool CropImage(String imageName, int x, int y, int width, int height)
        {
            try
            {
                string fileUrl = GetImageLocation(imageName);

                // Image.FromFile keeps the file locked until disposed. Copying into a new Bitmap
                // and disposing the original frees the file, so Save can overwrite it.
                Image Picture = Image.FromFile(fileUrl);
                Bitmap bmp = new Bitmap(Picture);
                Picture.Dispose();
                // The rectangle must lie entirely within the picture or Clone throws. The crop
                // keeps the source pixel format.
                Bitmap New_Pic = bmp.Clone(new Rectangle(x, y, width, height), bmp.PixelFormat);
                New_Pic.Save(fileUrl);
                New_Pic.Dispose();
                bmp.Dispose();
                return true;

            }
            catch (Exception error) 
            {
                throw error;
            }
        }
        
        /// <summary>
        /// Resizes the image.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="percent">The percent.</param>
        /// <param name="saveImage">if set to <c>true</c> [save image].</param>
        /// <returns></returns>
        public string ResizeImage(String filename, int width, int height, int percent, bool saveImage)
        {
            try
            {
                String location = GetImageLocation(filename);
                // if the percent is greater than zero, then return the resized image with 
                // the current in a percent base.
                if(percent > 0)
                {
                    using (Bitmap bmp = new Bitmap(location))
                    {
                        int currentHeight = bmp.Height;
                        int currentWidth = bmp.Width;

                        width = currentWidth * percent / 100;
                        height = currentHeight * percent / 100;
                    }
                }

                MemoryStream ms = new MemoryStream(File.ReadAllBytes(location));
                Image image = Image.FromStream(ms);                
                
                // Width and height must be positive or the Bitmap constructor throws. A small
                // percent on a narrow image can round a side down to zero.
                Image resizedimg = new Bitmap(width, height);

                using (Graphics gfx = Graphics.FromImage(resizedimg))
                {
                    gfx.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    gfx.DrawImage(image, 0, 0, width, height);
                }
                image.Dispose();
                ms.Close();
                ms.Dispose();

                //Convert image to base 64 byte array string
                MemoryStream stream = new MemoryStream();
                // With saveImage the file is replaced by the resized picture. The Base64 PNG is
                // returned either way.
                if(saveImage)
                {
                    new FileManagement().DeleteFile(Setting.Main, filename);
                    new FileManagement().SaveImage(filename, resizedimg);
                }
                resizedimg.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                resizedimg.Dispose();


                byte[] imageBytes = stream.ToArray();
                stream.Dispose();
                stream.Close();

                return Convert.ToBase64String(imageBytes);
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        /// <summary>
        /// Swaps an image with the image of another page.
        /// </summary>
        /// <param name="imageNumber">The image number.</param>
        /// <param name="destination">The destination.</param>
        /// <returns></returns>
        public bool MoveImage(int imageNumber, int destination)
        {
            string currentLocation = Setting.ImageDirectory + imageNumber + FileManagement.Extension;
            string destinationLocation = Setting.ImageDirectory + destination + FileManagement.Extension;

            var currentLocationInfo = new FileInfo(currentLocation);
            var destinationLocationInfo = new FileInfo(destinationLocation);

            // Both numbered files must exist. Otherwise nothing is moved and false is returned.
            if (currentLocationInfo.Exists && destinationLocationInfo.Exists)
            {
                // Create a temp destination.
                string imageNumberFile = Setting.ImageDirectory + imageNumber + FileManagement.Extension;
                // The swap goes through a temporary file: first to temp, second to first, temp to
                // second. File.Move throws if a file already has the temporary name. A failure
                // after the first step leaves a picture under that name.
                string tempLocationPng = Setting.ImageDirectory + Setting.TempFileName + FileManagement.Extension;

                var imageNumberInfo = new FileInfo(imageNumberFile);
                if (imageNumberInfo.Exists)
                {
                    File.Move(imageNumberFile, tempLocationPng);
                }

                // move number 2 into number 1
                string destinationFile = Setting.ImageDirectory + destination + FileManagement.Extension;
                string imageNumberFileLocation = Setting.ImageDirectory + imageNumber + FileManagement.Extension;

                var destinationInfo = new FileInfo(destinationFile);
                // When both numbers are equal, the picture goes to temp, this step finds no file,
                // and the last step moves it back.
                if (destinationInfo.Exists)
                {
                    File.Move(destinationFile, imageNumberFileLocation);
                }

                // move temploaction to current destination
                string tempDocumentLocation = Setting.ImageDirectory + Setting.TempFileName + FileManagement.Extension;
                string destinationDocumentLocation = Setting.ImageDirectory + destination + FileManagement.Extension;

                var tempDocumentInfo = new FileInfo(tempDocumentLocation);
                if (tempDocumentInfo.Exists)
                {
                    File.Move(tempDocumentLocation, destinationDocumentLocation);
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates the negative of the image.
        /// </summary>
        /// <param name="imageNumber">The image number.</param>
        /// <returns></returns>
        public MessageResult NegativeImage(string imageNumber)
        {
            try
            {
                return Manipulate(imageNumber, "Negative", 0);
            }
            catch (Exception error)
            {
                new Log().SetMessage(error.Message, MessageType.Error);
                throw error;
            }
        }

        /// <summary>
        /// Colors to black white.
        /// </summary>
        /// <param name="imageName">Name of the image.</param>
        /// <returns></returns>
        public MessageResult ColoredToBlackWhite(String imageName)
        {
            try
            {
                return Manipulate(imageName, "BlackWhite", 0);
            }
            catch (Exception error)
            {
                new Log().SetMessage(error.Message, MessageType.Error);
                throw error;
            }
        }

        /// <summary>
        /// Sets the contrast level of the specified image.
        /// </summary>
        /// <param name="contrast">The contrast.</param>
        /// <param name="imageName">Name of the image.</param>
        /// <returns></returns>
        public MessageResult Contrast(float contrast, string imageName)
        {
            try
            {
                return Manipulate(imageName, "Contrast", contrast);
            }
            catch (Exception error)
            {
                new Log().SetMessage(error.Message, MessageType.Error);
                throw error;
            }
        }

        /// <summary>
        /// Sets the image brightness.
        /// </summary>
        /// <param name="brightness">The brightness.</param>
        /// <param name="imageName">Name of the image.</param>
        /// <returns></returns>
        public MessageResult Brightness(float brightness, string imageName)
        {
            try
            {
                return Manipulate(imageName, "Brightness", brightness);
            }
            catch (Exception error)
            {
                new Log().SetMessage(error.Message, MessageType.Error);
                throw error;
            }
        }

        /// <summary>
        /// Manipulates an image. This method is able to handle four different modes of manipulation: Negative, black/white, contrast and brightness.
        /// </summary>
        /// <param name="imageName">Name of the image.</param>
        /// <param name="mode">The mode with the one the image shall be processed (Negative, BlackWhite, Contrast, Brightness).</param>
        /// <param name="value">The contrast or brightness value.</param>
        /// <returns></returns>
        private MessageResult Manipulate(string imageName, string mode, float value)
        {
            try
            {
                String fileUrl = GetImageLocation(imageName);
                // Get the image. 
                MemoryStream ms = new MemoryStream(File.ReadAllBytes(fileUrl));

                Bitmap image = Image.FromStream(ms) as Bitmap;

                // Create a new bitmap. That's the result bitmap.
                Bitmap newImage = new Bitmap(image.Width, image.Height);

                // Change the Brightness with this type of contrast (If the mode is not brightness, this setting has no meaning)
                float brightness = mode == "Brightness" ? value : 1.0f;

                // Change the contrast with this type of contrast (If the mode is not contrast, this setting has no meaning)
                float contrast = mode == "Contrast" ? value : 1.0f;

                // A color matrix. 

                float gamma = 1f;
                // Brightness 1 means no change. The value minus 1 is added to every colour channel
                // on a 0 to 1 scale, so 1.2 adds 0.2, about 51 of 255.
                float adjustedBrightness = brightness - 1f;

                // Rows are the source channels R, G, B and A, then a constant row; columns are the
                // output channels. Contrast scales R, G and B with no midpoint, so 1.5 turns 0.4
                // into 0.6.
                float[][] ptsArray = {   new float[] {contrast, 0, 0, 0, 0},
                                new float[] {0, contrast, 0, 0, 0},
                                new float[] {0, 0, contrast, 0, 0},
                                new float[] {0, 0, 0, 1, 0},
                                new float[] {adjustedBrightness, adjustedBrightness, adjustedBrightness, 0, 1}};

                // create the Color-Matrix for black/white.
                if (mode == "BlackWhite")
                    ptsArray = new float[][] { new float[] {0.299f, 0.299f, 0.299f, 0, 0},
                                     new float[] {0.587f, 0.587f, 0.587f, 0, 0},
                                     new float[] {0.114f, 0.114f, 0.114f, 0, 0},
                                     new float[] {0, 0, 0, 1, 0},
                                     new float[] {0, 0, 0, 0, 1}};

                // A scale of -1 plus an offset of 1 gives 1 minus the channel, so 0.2 becomes 0.8.
                // Alpha is kept.
                if (mode == "Negative")
                {
                    ptsArray = new float[][] { new float[] {-1, 0, 0, 0, 0},
                                     new float[] {0, -1, 0, 0, 0},
                                     new float[] {0, 0, -1, 0, 0},
                                     new float[] {0, 0, 0, 1, 0},
                                     new float[] {1, 1, 1, 0, 1}};

                }
                
                ImageAttributes imageAttributes = new ImageAttributes();

                imageAttributes.ClearColorMatrix();
                // Modes are matched exactly. Negative and BlackWhite ignore the value, and any
                // other mode string gives the identity matrix and an unchanged picture.
                imageAttributes.SetColorMatrix(new ColorMatrix(ptsArray), ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                imageAttributes.SetGamma(gamma, ColorAdjustType.Bitmap);

                Graphics gfp = Graphics.FromImage(newImage);
                gfp.DrawImage(image, new Rectangle(0, 0, newImage.Width, newImage.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
                gfp.Dispose();

                new FileManagement().SaveImage(imageName, newImage);
                imageAttributes.Dispose();

                newImage.Dispose();
                image.Dispose();
                ms.Close();
                ms.Dispose();

                return new Log().SetMessage("", MessageType.Success);
            }
            catch (Exception error)
            {
                new Log().SetMessage(error.Message, MessageType.Error);
                throw error;
            }
        }
    }
}
