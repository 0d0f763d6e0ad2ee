/*
 * Stores scanned pages as integer-named files in Setting.ImageDirectory and combines them into one
 * PDF or multi-page TIFF. GetNextFileName picks the next number from a file count.
 * SortFileAndRename closes gaps after deletions. SaveFinalToPdf and SaveFinalToTiff turn a
 * numbered range into one file. DeleteAll empties the directory and retries through the static
 * Wait counter, which every instance shares.
 */
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf.IO;

namespace ScannerLibrary
{
    public class FileManagement
    {
        /// <summary>
        /// Counts DeleteAll attempts in the current retry run, and is shared by all instances. It
        /// is reset to 0 when a run succeeds or gives up.
        /// </summary>
        public static int Wait { get; set; }
        public static string Extension
        {
            get { return Setting.Extension; }
        }

        /// <summary>
        /// Writes to ImageDirectory + name + Extension through the WIA image's own SaveFile, so the
        /// bytes keep the format the WIA image holds.
        /// </summary>
        public bool SaveImage(string CurrentFileName, WIA.ImageFile image)
        {
            try
            {
                string PageName = Setting.ImageDirectory + CurrentFileName + Extension;

                image.SaveFile(PageName);
                return true;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Copies the image into a new Bitmap for the Bitmap overload, which disposes only that
        /// copy, so the caller's image stays usable.
        /// </summary>
        public bool SaveImage(string CurrentFileName, System.Drawing.Image image)
        {
            try
            {
                return SaveImage(CurrentFileName, new Bitmap(image));

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Encodes PNG bytes whatever Extension says, then disposes the bitmap passed in, so
        /// callers must not use it afterwards.
        /// </summary>
        public bool SaveImage(string CurrentFileName, System.Drawing.Bitmap image)
        {
            try
            {
                string PageName = Setting.ImageDirectory + CurrentFileName + Extension;

                image.Save(PageName, ImageFormat.Png);
                image.Dispose();
                return true;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Expands the inclusive range into page names; for example, 2 to 4 gives "2","3","4". If
        /// from is greater than to, the list is empty, no PDF is written and the result is false.
        /// </summary>
        public bool SaveFinalToPdf(int from, int to, string fileName)
        {
            List<string> files = new List<string>();
            for (int i = from; i <= to; i++)
            {
                files.Add(i.ToString());
            }
            return saveAsFinalPdf(files, fileName);
        }

        private bool saveAsFinalPdf(List<string> files, string FinalName)
        {
            // Removes FinalName.png first; saveAsFinalTiff writes its output under that name.
            if (File.Exists(Setting.ImageDirectory + FinalName + ".png"))
                File.Delete(Setting.ImageDirectory + FinalName + ".png");

            PdfSharp.Pdf.PdfDocument outputDocument = new PdfSharp.Pdf.PdfDocument();
            // Counts the pages actually added. Each page is appended before drawing, so the new
            // page sits at index x in outputDocument.Pages.
            int x = 0;
            foreach (string file in files)
            {
                // Names containing .pdf or .png are skipped, and missing files are passed over, so
                // gaps in the range only shorten the document.
                if (file != null && !file.Contains(".pdf") && !file.Contains(".png"))
                {


                    PdfPage page = new PdfPage();

                    string myFullPath = Setting.ImageDirectory + file + Extension;

                    if (File.Exists(myFullPath))

                    {
                        var myImage = PdfSharp.Drawing.XImage.FromFile(myFullPath);

                        page.Width = myImage.Width;
                        page.Height = myImage.Height;
                        outputDocument.Pages.Add(page);
                        XGraphics gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(outputDocument.Pages[x]);

                        gfx.DrawImage(myImage, 0, 0, myImage.Width, myImage.Height);
                        myImage.Dispose();
                        gfx.Dispose();
                        page.Close();
                        x++;
                    }

                }
            }
            // Saves FinalName.pdf only if at least one page was drawn; otherwise no file is
            // written and false is returned.
            if (x >= 1)
            {
                outputDocument.Save(Setting.ImageDirectory + FinalName + ".pdf");
                outputDocument.Close();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Uses the same range expansion as SaveFinalToPdf; any failure reaches the caller as an
        /// exception from saveAsFinalTiff.
        /// </summary>
        public bool SaveFinalToTiff(int from, int to, string fileName)
        {
            List<string> files = new List<string>();
            for (int i = from; i <= to; i++)
            {
                files.Add(i.ToString());
            }
            saveAsFinalTiff(files, fileName);
            return true;
        }

        private bool saveAsFinalTiff(List<string> files, string FinalName)
        {
            try
            {
                if (File.Exists(Setting.ImageDirectory + FinalName + ".png"))
                {
                    File.Delete(Setting.ImageDirectory + FinalName + ".png");
                }

                var encoder = System.Drawing.Imaging.Encoder.SaveFlag;

                ImageCodecInfo codecInfo = ImageCodecInfo.GetImageEncoders().First(co => co.MimeType == "image/tiff");

                EncoderParameters codecParameter = new EncoderParameters(1);
                // GDI+ multi-frame saving needs this order: Save with MultiFrame, then SaveAdd
                // with FrameDimensionPage for each extra page, then SaveAdd with Flush.
                codecParameter.Param[0] = new EncoderParameter(encoder, (long)(EncoderValue.MultiFrame));
                Bitmap bmpfirstPageImage = null;

                // Finds the index of the first name whose file exists; that file becomes the first
                // frame.
                int first = files.FindIndex(f => File.Exists(Setting.ImageDirectory + f + Extension));
                using (MemoryStream ms = new MemoryStream())
                {
                    string myFullPath = Setting.ImageDirectory + files.ElementAtOrDefault(first) + Extension;

                    using (MemoryStream ms1 = new MemoryStream(File.ReadAllBytes(myFullPath)))
                    {
                        var pageImage = System.Drawing.Image.FromStream(ms1);
                        pageImage.Save(ms, ImageFormat.Tiff);
                        pageImage.Dispose();

                        // The first page is reloaded from a separate stream over a copy of ms's
                        // bytes. GDI+ reads an image's source stream for its lifetime, and ms is
                        // disposed when the using block ends.
                        bmpfirstPageImage = (Bitmap)System.Drawing.Image.FromStream(new MemoryStream(ms.ToArray()));

                    }
                    // The multi-page TIFF data is written to FinalName with a .png suffix, which
                    // was deleted above.
                    bmpfirstPageImage.Save(Setting.ImageDirectory + FinalName + ".png", codecInfo, codecParameter);
                }

                codecParameter.Param[0] = new EncoderParameter(encoder, (long)(EncoderValue.FrameDimensionPage));


                // Names before index first have no file, so the loop starts at first + 1. Each
                // later page is re-encoded as TIFF in memory and then appended as a frame.
                for (int i = first + 1; i < files.Count; i++)
                {
                    string file = files[i];
                    if (file != null && !file.Contains(".pdf") && !file.Contains(".png"))
                    {


                        string myFullPath = Setting.ImageDirectory + file + Extension;

                        if (File.Exists(myFullPath))
                        {
                            using (MemoryStream ms = new MemoryStream())
                            {
                                using (MemoryStream ms1 = new MemoryStream(File.ReadAllBytes(myFullPath)))
                                {
                                    var pageImage = System.Drawing.Image.FromStream(ms1);
                                    pageImage.Save(ms, ImageFormat.Tiff);
                                    pageImage.Dispose();
                                }

                                var bmpOtherPageImage = (Bitmap)System.Drawing.Image.FromStream(ms);
                                bmpfirstPageImage.SaveAdd(bmpOtherPageImage, codecParameter);
                                bmpOtherPageImage.Dispose();
                            }
                        }
                    }
                }

                codecParameter.Param[0] = new EncoderParameter(encoder, (long)EncoderValue.Flush);
                // Flush finalizes the multi-frame file before the first-page bitmap, which holds
                // it open, is disposed.
                bmpfirstPageImage.SaveAdd(codecParameter);
                bmpfirstPageImage.Dispose();
                codecParameter.Dispose();
                return true;
            }
            catch (Exception x)
            {

                throw x;
            }

        }

        /// <summary>
        /// Lists name fragments that mark output files rather than pages. They are matched with
        /// Contains anywhere in a name, not only at its end.
        /// </summary>
        public static List<string> ExcludedExtensions = new List<string>() { ".png", ".pdf" };

        /// <summary>
        /// Takes images from memory instead of the directory and saves to fileName exactly as
        /// given, not under ImageDirectory.
        /// </summary>
        public bool SaveAsPdf(List<System.Drawing.Image> images, string fileName)
        {
            PdfDocument outputDocument = new PdfDocument();
            
            for (int i = 0; i < images.Count; i++)
            {
                PdfPage page = new PdfPage();
                var imageStream = new MemoryStream();
                // Each image is encoded to PNG in memory so XImage can load it. Page i can be
                // indexed directly because exactly one page is added per image.
                images[i].Save(imageStream, ImageFormat.Png);
                var myImage = PdfSharp.Drawing.XImage.FromStream(imageStream);

                page.Width = myImage.Width;
                page.Height = myImage.Height;
                outputDocument.Pages.Add(page);
                XGraphics gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(outputDocument.Pages[i]);

                gfx.DrawImage(myImage, 0, 0, myImage.Width, myImage.Height);
                myImage.Dispose();
                gfx.Dispose();
                imageStream.Dispose();
                page.Close();
            }
         
            outputDocument.Save(fileName);
            outputDocument.Close();


            return true;
        }

        /// <summary>
        /// Decodes the file from memory and re-encodes it as PNG, so the Base64 text is PNG
        /// whatever format was stored.
        /// </summary>
        public string ConvertThisImageToStringBase64(string imageName, string extension)
        {
            try
            {
                string addressAndFileName = Setting.ImageDirectory + imageName + extension;

                MemoryStream ms = new MemoryStream(File.ReadAllBytes(addressAndFileName));

                System.Drawing.Image image = System.Drawing.Image.FromStream(ms);
                string base64 = new ImageHelper().ImageToBase64(image, System.Drawing.Imaging.ImageFormat.Png);
                image.Dispose();
                ms.Close();
                ms.Dispose();
                return base64;


            }
            catch (Exception r)
            {

                throw r;
            }

        }

        /// <summary>
        /// Renumbers pages to 1..n in ascending order; for example, 2, 5, 9 become 1, 2, 3. With
        /// distinct positive numbers, each sorted number is at least its position, so no target
        /// name belongs to a file not yet moved. int.Parse throws if a matching name holds
        /// non-numeric text.
        /// </summary>
        public bool SortFileAndRename()
        {
            DirectoryInfo DirInfo = new DirectoryInfo(Setting.ImageDirectory);
            List<string> files = DirInfo.GetFiles().Where(d => d.Name.IndexOf(FileManagement.Extension) > -1).Select(d => d.Name).ToList();
            List<int> FilesInt = new List<int>();
            foreach (string file in files)
            {
                FilesInt.Add(int.Parse(file.Replace(Extension, "")));
            }

            FilesInt.Sort();
            int j = 1;
            foreach (int file in FilesInt)
            {
                if (File.Exists(Setting.ImageDirectory + file + Extension))
                {
                    File.Move(Setting.ImageDirectory + file + Extension, Setting.ImageDirectory + j.ToString() + Extension);
                }
                j++;
            }
            return false;
        }

        /// <summary>
        /// Raises Wait before each attempt. The first call runs with 1, and each failure sleeps one
        /// second and calls DeleteAll again. The attempt with 11 gives up and returns false, so
        /// there are 11 attempts at most.
        /// </summary>
        public bool DeleteAll()
        {
            Wait = Wait + 1;
            return _deleteAll(Wait);
        }
        private bool _deleteAll(int Wait)
        {
            bool result = true;
            try
            {
                DirectoryInfo DirInfo = new DirectoryInfo(Setting.ImageDirectory);
                List<FileInfo> files = DirInfo.GetFiles().ToList();
                foreach (var file in files)
                {
                    File.Delete(file.FullName);
                }
                // A false return from SaveSettingForUnSavedFile(0) makes the result false, but
                // Wait is still reset.
                if (!new Setting().SaveSettingForUnSavedFile(0))
                    result = false;
                FileManagement.Wait = 0;
            }
            catch (Exception)
            {
                if (Wait <= 10)
                {
                    System.Threading.Thread.Sleep(1000);
                    result = DeleteAll();
                }
                else
                {
                    FileManagement.Wait = 0;
                    result = false;
                }
            }
            return result;
        }


        /// <summary>
        /// storage is compared with Setting.Main and Setting.History. Any other value leaves the
        /// directory empty, so the path becomes fileName + Extension relative to the working
        /// directory. Any exception gives false.
        /// </summary>
        public bool DeleteFile(string storage, string fileName)
        {
            try
            {
                string addressAndFileName = string.Empty;
                if (storage == Setting.Main)
                {
                    addressAndFileName = Setting.ImageDirectory;

                }
                else if (storage == Setting.History)
                {
                    addressAndFileName = Setting.ImageHistoryDirectory;

                }

                addressAndFileName = addressAndFileName + fileName + Extension;
                File.Delete(addressAndFileName);
                return true;

            }
            catch (Exception)
            {
                return false;
            }


        }

        /// <summary>
        /// Returns the page count plus one as text; for example, 3 files give "4" and an empty
        /// directory gives "1".
        /// </summary>
        public string GetNextFileName()
        {
            string FinalNumber = "";
            int files = GetFileCountWithoutPdfAndTiff();
            if (files > 0)
            {
                FinalNumber = (files + 1).ToString();
            }
            else
            {
                FinalNumber = "1";
            }
            return FinalNumber;
        }


        public int GetFileCountWithoutPdfAndTiff()
        {
            DirectoryInfo DirInfo = new DirectoryInfo(Setting.ImageDirectory);
            // Counts every file whose name contains neither .png nor .pdf, whatever its type.
            var files = DirInfo.GetFiles().Where(b => ExcludedExtensions.All(a => !b.Name.Contains(a)));

            return files.Count();
        }
    }
}
