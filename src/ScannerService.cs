/*
 * Exposes scanning, image editing, file handling and upload operations as a service whose class is
 * also a Windows Forms form. Each public operation creates a helper such as Wia, Twain2,
 * FileManagement, ImageManagement or Setting, hands the work to it, and turns any exception into
 * an event log entry plus an error-shaped return value. A static device list, filled by
 * GetDevices, is shared by every instance, and GetScan and FastScan search it by device id.
 * Devices must therefore be listed before scanning; the constructor does this when the list is
 * empty. Pages are kept as numbered files under Setting.ImageDirectory, several operations refresh
 * the stored unsaved-file count after changing them, and UploadImage and CreateImage call a remote
 * SOAP endpoint built from a caller-supplied base address.
 */
namespace ScannerLibrary
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Linq;
    using System.ServiceModel;
    using System.Web;
    using ScannerLibrary.NorlelorWebserver;
    using TwainDotNet;
    using TwainDotNet.WinFroms;
    using System.Windows.Forms;
    using ScannerLibrary;
    using System.ServiceModel.Activation;
    using System.IO;
    using System.Net.Security;

    /// <summary>
    /// Allowed lets the service run whether or not the host turns on ASP.NET compatibility mode.
    /// The class also derives from Form, so each instance is a Windows Forms form as well as the
    /// implementation of IScannerService.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class ScannerService : Form, IScannerService
    {
        private bool IsScanning = false;

        private int saveImageCounter;

        /// <summary>
        /// Declares the GDI+ flat API function that saves a native GDI+ image handle to a file,
        /// using the encoder identified by the given CLSID and an optional encoder parameter block.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdiplus.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true)]
        internal static extern int GdipSaveImageToFile(IntPtr image, string filename, [System.Runtime.InteropServices.In] ref Guid clsidEncoder, IntPtr encoderParams);

        /// <summary>
        /// Holds every image encoder installed in GDI+, read once in the constructor.
        /// </summary>
        private ImageCodecInfo[] bmpEncode;
       
        /// <summary>
        /// Static, so one list is shared by every instance and every call. GetDevices replaces it
        /// as a whole, and GetScan and FastScan look up devices in it by UniqueDeviceId.
        /// </summary>
        private static List<ScannerModel> ScannerList = new List<ScannerModel>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ScannerService"/> class.
        /// </summary>
        public ScannerService()
        {
            this.saveImageCounter = 0;
            // Reads the list of installed GDI+ encoders once per instance.
            bmpEncode = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
            try
            {
                // GetDevices catches its own errors and then leaves the shared list unassigned, so
                // a failed enumeration keeps the list empty and the next instance tries again.
                // Once the list is filled, later instances reuse it without listing devices again.
                if (ScannerList.Count == 0)
                {
                    this.GetDevices("");
                }
            }
            catch (Exception ex)
            {
                // Only errors that escape GetDevices reach this point; they are logged and the
                // instance is still created.
                this.Log(ex, EventLogEntryType.Error, "00038", "ScannerService");
            }
        }

        /// <summary>
        /// Scan with typed scanner
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public string GetScan(string deviceId)
        {
            string fileName = string.Empty;

            try
            {
                IScanner scan = null;

                // The id must match exactly the UniqueDeviceId stored by the last GetDevices call.
                // An unknown id skips scanning, and the empty fileName is returned.
                ScannerModel scanner = ScannerList.FirstOrDefault(o => o.UniqueDeviceId == deviceId);

                if (scanner != null)
                {
                    if (scanner.ScannerType == ScannerType.Wia)
                        scan = new Wia();

                    if (scanner.ScannerType == ScannerType.Twain)
                        scan = new Twain2(true);

                    // When the device type is neither Wia nor Twain, scan stays null and the
                    // method returns null rather than an empty string. The scanner object is
                    // disposed right after the scan when it implements IDisposable.
                    fileName = scan != null ? scan.GetScan(deviceId) : null;
                    (scan as IDisposable)?.Dispose();

                    // If is wia scanner -> Save setting
                    if (scanner.ScannerType == ScannerType.Wia)
                    {
                        // Only WIA scans refresh the stored unsaved-file count here. For TWAIN,
                        // GetScannerState refreshes it when it reports acquired.
                        SaveSettingForUnSavedFile("");
                    }
                }

                return fileName;
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00001", "GetScan");
                // The error text shares the return string with the normal file name, so callers
                // must check for the 'Error : ' prefix to tell the two apart.
                return "Error : " + ex.Message;
            }
        }

        /// <summary>
        /// Get all scanner from Twain and Wia
        /// </summary>
        /// <param name="random"></param>
        /// <returns></returns>
        public List<ScannerModel> GetDevices(string random)
        {
            List<ScannerModel> scannerModels = new List<ScannerModel>();
            try
            {
                using (var twain = new Twain2(true))
                {
                    // _scannerState is static on Twain2, so a TWAIN error state skips the TWAIN
                    // devices but still lets WIA devices be listed.
                    if (Twain2._scannerState != ScannerState.Error)
                    {
                        List<ScannerModel> txList = twain.GetDevices();
                        foreach (var tx in txList)
                        {
                            scannerModels.Add(tx);
                        }
                    }
                }

                // WIA devices are appended after the TWAIN ones, so TWAIN devices always come
                // first in the list.
                foreach (var wiaScan in new Wia().GetDevices())
                {
                    scannerModels.Add(wiaScan);
                }

                // The shared list is replaced only after both sources have been read without
                // error. An exception in either one leaves the previous list in place.
                ScannerList = scannerModels;

                return scannerModels;
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00002", "GetDevices");
                // Failure is signalled by null, not by an empty list, so callers must check for
                // null before iterating.
                return null;
            }
        }

        /// <summary>
        /// get scanner setting
        /// </summary>
        /// <param name="random"></param>
        /// <returns></returns>
        public ScannerSetting Initialize(string random)
        {
            try
            {
                // Reads the stored scanner settings through Setting.GetScannerSetting.
                return new Setting().GetScannerSetting;
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00005", "Initialize");
                // On failure the caller still gets a ScannerSetting object, with default values
                // and the exception message in Messages, rather than null.
                var scannerSetting = new ScannerSetting();
                scannerSetting.Messages = new List<string>() { ex.Message };
                return scannerSetting;
            }
        }

        /// <summary>
        /// delete all saved fils in setting folder
        /// if delete is successful, update setting file
        /// </summary>
        /// <param name="random"></param>
        /// <returns></returns>
        public bool DeleteAll(string random)
        {
            bool result = false;
            try
            {
                // The result is true only when both the deletion and the count update succeed. The
                // count is read after deleting, so the stored value reflects the files that
                // remain.
                result = new FileManagement().DeleteAll();
                // update setting file
                if (!new Setting().SaveSettingForUnSavedFile(new FileManagement().GetFileCountWithoutPdfAndTiff()))
                    result = false;
                return result;

            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00006", "DeleteAll");
                // On an exception the result reached so far is returned, which is true if the
                // deletion succeeded before the setting update threw.
                return result;
            }
        }

        /// <summary>
        /// delete typed file
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool DeleteFile(string fileName)
        {
            bool result = false;

            try
            {
                // Deletes from the Setting.Main folder, stores the new count, and then renumbers
                // the remaining files so the names stay in sequence. The renumbering does not
                // affect the returned value.
                result = new FileManagement().DeleteFile(Setting.Main, fileName);
                //update setting file
                if (!new Setting().SaveSettingForUnSavedFile(new FileManagement().GetFileCountWithoutPdfAndTiff()))
                    result = false;

                // sort all file and add correct sequal name
                new FileManagement().SortFileAndRename();
                return result;
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00007", "DeleteFile");
                return result;
            }
        }

        /// <summary>
        /// Get typed image and convert to base64
        /// </summary>
        /// <param name="folderName"></param>
        /// <param name="imageName"></param>
        /// <returns></returns>
        public string GetThisImageName(string folderName, string imageName)
        {
            try
            {
                // Appends FileManagement.Extension to imageName and returns the file's base64
                // text. On failure it logs and returns null.
                return new FileManagement().ConvertThisImageToStringBase64(imageName, FileManagement.Extension);
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00008", "GetThisImageName");
                return null;
            }
        }

        /// <summary>
        /// get all image and convert to base64
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllImage(string random)
        {
            List<string> result = new List<string>();
            try
            {
                // Images are named by sequence number, so the stored count also gives the highest
                // file name.
                int fileCount = new FileManagement().GetFileCountWithoutPdfAndTiff();
                // With a count of 3 this converts the files 1, 2 and 3 with the extension. A count
                // of 0 yields an empty list.
                for (int i = 1; i <= fileCount; i++)
                {
                    result.Add(new FileManagement().ConvertThisImageToStringBase64(i.ToString(), FileManagement.Extension));
                }

                return result;
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00009", "GetAllImage");
                // The error text is appended after any images already converted, so on failure the
                // list can mix base64 entries with a message.
                result.Add(ex.Message);
                return result;
            }
        }
        

        /// <summary>
        /// get part of images
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="random"></param>
        /// <returns></returns>
        public List<string> GetPartOfImages(int from, int to, string random)
        {
            List<string> images = new List<string>();

            try
            {
                // from is inclusive and to is exclusive: from 2 and to 5 returns images 2, 3 and
                // 4. When from is not below to, the list is empty.
                for (int i = from; i < to; i++)
                    images.Add(new FileManagement().ConvertThisImageToStringBase64(i.ToString(), FileManagement.Extension));

                return images;

            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00010", "GetPartOfImages");
                // Unlike GetAllImage, any images already converted are dropped and null is
                // returned.
                return null;
            }
        }
        /// <summary>
        /// Move image from source to destination
        /// </summary>
        /// <param name="imageNumber"></param>
        /// <param name="destination"></param>
        public void MoveImage(int imageNumber, int destination)
        {
            try
            {
                // Failures are only logged, and the method returns nothing, so the caller gets no
                // sign that the move failed.
                new ImageManagement().MoveImage(imageNumber, destination);
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00011", "MoveImage");
            }
        }

        /// <summary>
        /// negative image
        /// </summary>
        /// <param name="imageNumber"></param>
        /// <returns></returns>
        public MessageResult NegativeImage(string imageNumber)
        {
            try
            {
                return new ImageManagement().NegativeImage(imageNumber);
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00012", "NegativeImage");
                // Error results set only Message; Type is not assigned here. The same holds for
                // the other image-editing wrappers below.
                return new MessageResult() { Message = ex.Message };
            }
        }

        /// <summary>
        /// Sends one slice of an output file to the remote service, so a large file can be sent in
        /// pieces over several calls.
        /// </summary>
        public MessageResult Upload(int outputType, string address, int pageNumber, int pageSize, string fileName, string indexName, string UDP)
        {
            MessageResult messageResult = new MessageResult();

            try
            {
                // A missing file returns an error result before anything is read or sent to the
                // server.
                if (!System.IO.File.Exists(ImageManagement.GetImageLocation(indexName)))
                {
                    messageResult.Type = MessageType.Error;
                    messageResult.Message = "There is not any file with name " + indexName + FileManagement.Extension;
                    return messageResult;
                }
                // Each case reads the whole file and keeps pageSize bytes starting at pageSize *
                // pageNumber. With pageSize 1000 and pageNumber 2 it sends bytes 2000 to 2999; the
                // last slice may be shorter, and a page past the end sends an empty array. An
                // outputType that matches no case uploads nothing but still reports success.
                switch (outputType)
                {
                    case (int)Enums.OutputType.Pdf:
                        UploadImage(System.IO.File.ReadAllBytes(Setting.ImageDirectory + indexName + ".pdf").Skip(pageSize * pageNumber).Take(pageSize).ToArray(),
                       address, fileName, UDP);
                        break;
                    case (int)Enums.OutputType.Tiff:
                        UploadImage(System.IO.File.ReadAllBytes(Setting.ImageDirectory + indexName + ".png").Skip(pageSize * pageNumber).Take(pageSize).ToArray(),
                       address, fileName, UDP);
                        break;
                    case (int)Enums.OutputType.Png:
                        UploadImage(System.IO.File.ReadAllBytes(Setting.ImageDirectory + indexName + ".jpg").Skip(pageSize * pageNumber).Take(pageSize).ToArray(),
                       address, fileName, UDP);
                        break;
                }

                messageResult.Message = "";
                messageResult.Type = MessageType.Success;
                return messageResult;
            }
            catch (Exception ex)
            {
                // UploadImage rethrows server-side failures, so they arrive here and become an
                // error result carrying the exception message.
                this.Log(ex, EventLogEntryType.Error, "00013", "UploadFileFile");
                messageResult.Message = ex.Message;
                messageResult.Type = MessageType.Error;
                return messageResult;
            }
        }

        /// <summary>
        /// merge file to pdf or tiff type
        /// </summary>
        /// <param name="outputType"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public MessageResult MergeFile(int outputType, int from, int to, string fileName)
        {
            MessageResult messageResult = new MessageResult();
            try
            {
                // This is the base path without an extension; each case below appends the
                // extension of the file it produced or expects.
                string thePath = Setting.ImageDirectory + fileName;
                switch (outputType)
                {
                    case (int)Enums.OutputType.Pdf:
                        // Only the PDF branch checks the merge result. False means no images
                        // existed in the range, and the method returns before reading any file
                        // size.
                        if (!new FileManagement().SaveFinalToPdf(from, to, fileName))
                        {
                            messageResult.Type = MessageType.Error;
                            messageResult.Message = "There is not any file from " + from + " to " + to;
                            return messageResult;
                        }
                        thePath += ".pdf";
                        break;
                    case (int)Enums.OutputType.Tiff:
                        // The return value of the TIFF merge is not checked; a failed merge shows
                        // up only if the expected file is then missing.
                        new FileManagement().SaveFinalToTiff(from, to, fileName);
                        thePath += ".png";
                        break;
                    case (int)Enums.OutputType.Png:
                        // No merge is done for this type; the size of a file that already exists
                        // is reported.
                        thePath += ".jpg";
                        break;
                }
                // On success Message holds the output size in bytes as text, for example "48213",
                // which a caller can compare with Upload's pageSize to work out the slices. If the
                // file is missing, FileInfo.Length throws and the catch returns an error. This
                // includes an outputType that matches no case, which leaves the path without an
                // extension.
                messageResult.Message = new FileInfo(thePath).Length.ToString();
                messageResult.Type = MessageType.Success;
                return messageResult;
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00014", "MergeFile");

                messageResult.Message = ex.Message;
                messageResult.Type = MessageType.Error;
                return messageResult;
            }
        }

        /// <summary>
        /// Convert colored image to black white extract black and white image
        /// </summary>
        /// <param name="imageName"></param>
        /// <returns></returns>
        public MessageResult ColoredToBlackWhite(string imageName)
        {
            try
            {
                // ImageManagement.ColoredToBlackWhite does the work and builds the result.
                return new ImageManagement().ColoredToBlackWhite(imageName);
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00015", "ColoredToBlackWhiteAsync");
                return new MessageResult() { Message = ex.Message };
            }
        }

        /// <summary>
        /// get brightness for typed image
        /// </summary>
        /// <param name="imageName"></param>
        /// <param name="brightness"></param>
        /// <returns></returns>
        public MessageResult Brightness(string imageName, float brightness)
        {
            try
            {
                // ImageManagement.Brightness takes the value before the image name, the reverse of
                // this method's parameter order.
                return new ImageManagement().Brightness(brightness, imageName);
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00016", "Brightness");
                return new MessageResult() { Message = ex.Message };
            }
        }

        /// <summary>
        /// change contrast
        /// </summary>
        /// <param name="imageName"></param>
        /// <param name="contrast"></param>
        /// <returns></returns>
        public MessageResult Contrast(string imageName, float contrast)
        {
            try
            {
                // As with Brightness, ImageManagement.Contrast takes the contrast value first and
                // the image name second.
                return new ImageManagement().Contrast(contrast, imageName);
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00017", "Contrast");
                return new MessageResult() { Message = ex.Message };
            }
        }
        
        /// <summary>
        /// Get count of all image
        /// </summary>
        /// <param name="random"></param>
        /// <returns></returns>
        public int GetFileCount(string random)
        {
            try
            {
                // This is the same count that GetAllImage uses as its upper bound and that the
                // unsaved-file setting stores.
                return new FileManagement().GetFileCountWithoutPdfAndTiff();
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00019", "GetFileCount");
                // 0 is returned on failure, so a failure looks the same as an empty folder.
                return 0;
            }
        }

        /// <summary>
        /// change image 1 for rotate left
        /// 2 for rotate right
        /// 3 for Flip Vertical
        /// 4 for Flip horizental
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="changeType"></param>
        /// <returns></returns>
        public bool ChangeImage(string fileName, int changeType)
        {
            try
            {
                // changeType is passed through unchanged, and ImageManagement.ChangeImage
                // interprets it. Any exception becomes false.
                return new ImageManagement().ChangeImage(fileName, changeType);
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00023", "ChangeImage");
                return false;
            }
        }

        /// <summary>
        /// crop image
        /// </summary>
        /// <param name="imageName"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public bool CropImage(string imageName, int x, int y, int width, int height)
        {
            try
            {
                // Coordinates and size are passed to ImageManagement.CropImage unchanged. Any
                // exception becomes false.
                return new ImageManagement().CropImage(imageName, x, y, width, height);
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00024", "CropImage");
                return false;
            }
        }

        public ScanResult FastScan(string deviceId, int color, int resolution, int scanWidthPixels, int scanHeightPixels, int paperSize, int AdfOrFlat, bool Duplex)
        {
            var result = new ScanResult();
            
            try
            {
                IScanner scan = null;

                // The lookup works as in GetScan: the id must match an entry from the last
                // GetDevices call, or a default ScanResult is returned without scanning.
                ScannerModel scanner = ScannerList.FirstOrDefault(o => o.UniqueDeviceId == deviceId);

                if (scanner != null)
                {
                    if (scanner.ScannerType == ScannerType.Wia)
                        scan = new Wia();

                    if (scanner.ScannerType == ScannerType.Twain)
                        scan = new Twain2(true);

                    // Every scan option is passed through unchanged to the chosen scanner's
                    // FastScan.
                    result = scan.FastScan(deviceId, color, resolution, scanWidthPixels, scanHeightPixels, paperSize, AdfOrFlat, Duplex);

                    // If is wia scanner -> Save setting
                    if (scanner.ScannerType == ScannerType.Wia)
                    {
                        // As in GetScan, only WIA scans refresh the unsaved-file count at this
                        // point.
                        SaveSettingForUnSavedFile("");
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00025", "FastScanerError");
                // The error is reported through Messages on a fresh ScanResult, so callers should
                // check Messages and not only the scan fields.
                result.Messages = new List<MessageResult>() { new MessageResult { Message = ex.Message } };
                return result;
            }
        }

        /// <summary>
        /// saveing setting client user
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="color"></param>
        /// <param name="resolution"></param>
        /// <param name="paperSize"></param>
        /// <param name="scannerType"></param>
        /// <param name="outputType"></param>
        /// <param name="showUI"></param>
        /// <returns></returns>
        public List<string> SaveSetting(string deviceId, int color, int resolution, int paperSize, int scannerType,int outputType,
                bool showUI)
        {
            try
            {
                // paperSize is stored as PageSize. On success the list returned by
                // Setting.SaveSetting is passed on; on failure the list holds only the exception
                // message.
                ScannerSetting scannerSetting = new ScannerSetting()
                {
                    ScannerId = deviceId,
                    Color = color,
                    Resolution = resolution,
                    PageSize = paperSize,
                    ScannerType = scannerType,
                    OutPutType=outputType,
                    ShowUI= showUI
                };

                return new Setting().SaveSetting(scannerSetting);
            }
            catch (Exception e)
            {
                this.Log(e, EventLogEntryType.Error, "00026", "UpdateScannerSetting");
                return new List<string>() { e.Message };
            }
        }

        /// <summary>
        /// get state of scanner
        /// </summary>
        /// <param name="random"></param>
        /// <returns></returns>
        public string GetScannerState(string random)
        {
            try
            {
                // The Twain2 object is created with false, unlike the scanning paths, and is
                // disposed when the block ends.
                using (var twain = new Twain2(false))
                {
                    // The comparison ignores case, so "Acquired" also triggers the recount. The
                    // state is then read a second time for the return value, so the returned text
                    // can differ if the state changes in between.
                    if (twain.GetScannerState().ToLower() == "acquired")
                    {
                        SaveSettingForUnSavedFile("");
                    }

                    return twain.GetScannerState();
                }

            }
            catch (Exception e)
            {
                this.Log(e, EventLogEntryType.Error, "00027", "GetScannerState");
                // Errors come back as plain text in the same string as a normal state, so callers
                // cannot tell them apart by type.
                return e.Message;
            }
        }
        /// <summary>
        /// save ui state after upload by client
        /// </summary>
        /// <param name="random"></param>
        /// <returns></returns>
        public bool SaveSettingForUnSavedFile(string random)
        {
            try
            {
                // Stores the current count from GetFileCountWithoutPdfAndTiff. Scans, deletions
                // and the acquired state all route through here to keep the setting in step with
                // the files on disk.
                if (new Setting().SaveSettingForUnSavedFile(new FileManagement().GetFileCountWithoutPdfAndTiff()))
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                this.Log(e, EventLogEntryType.Error, "00029", "SaveSettingForUnSavedFile");
                return false;
            }
        }

        /// <summary>
        /// Gives the form a fixed client size and a name. SuspendLayout and ResumeLayout(false)
        /// batch these changes without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "ScannerService";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// saving state of is scanner first seen for enable or disable scanner controls
        /// </summary>
        /// <param name="isFirstSeenNewScanner"></param>
        /// <returns></returns>
        public bool SaveSettingForIsFirstSeenNewScanner(int isFirstSeenNewScanner)
        {
            try
            {
                // The integer flag is passed to Setting unchanged. Both a false save and an
                // exception yield false.
                if (new Setting().SaveSettingForIsFirstSeenNewScanner(isFirstSeenNewScanner))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00034", "SaveSettingForIsFirstSeenNewScanner");
                return false;
            }
        }


        /// <summary>
        /// Resize image
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="percent"></param>
        public string ResizeImage(string filename, int width, int height, int percent, bool saveImage)
        {
            try
            {
                // The string produced by ImageManagement is returned as it is. On failure the
                // exception message takes its place, so success and failure share one string type.
                return new ImageManagement().ResizeImage(filename, width, height, percent, saveImage);
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00037", "ResizeImage");
                return ex.Message;
            }
        }


        public string GetVersion(string random)
        {
            try
            {
                // Returns the text from Versioning.GetVersion, or null after logging if it throws.
                return Versioning.GetVersion();
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00034", "GetVersion");
                return null;
            }
        }

        public bool SaveSettingAfterUpload(int unsaveFile, string random)
        {
            try
            {
                // Unlike SaveSettingForUnSavedFile, the count comes from the caller instead of
                // being recounted from disk.
                if (new Setting().SaveSettingForUnSavedFile(unsaveFile))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00035", "SaveSettingAfterUpload");
                return false;
            }
        }
        /// <summary>
        /// set user id
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="random"></param>
        /// <returns></returns>
        public bool SetUserId(string userId, string random)
        {
            try
            {
                // Setting.UserId is static, so the value is shared by every instance and every
                // later call until it is set again.
                Setting.UserId = userId;
                return true;
            }
            catch (Exception ex)
            {
                this.Log(ex, EventLogEntryType.Error, "00036", "SetUserId");
                return false;
            }
        }
        /// <summary>
        /// write expetion to event viewer
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="type"></param>
        /// <param name="errorCode"></param>
        /// <param name="functionName"></param>
        public void Log(Exception ex, EventLogEntryType type, string errorCode, string functionName)
        {
            // Writes "ErrorCode: <code> ,Exception: <function>-<exception text>" under the source
            // named by Constants.ModuleName. Every catch block in this class reports through here.
            EventLog.WriteEntry(Constants.ModuleName, "ErrorCode: " + errorCode + " ,Exception: " + functionName + "-" + ex.ToString(), type);
        }


        public void UploadImage(byte[] data, string address, string fileName, string UDP)
        {
            ScannerSoapClient proxy = null;
            try
            {
                // Message and reader quotas are raised to Int32.MaxValue so large image payloads
                // are not rejected by the default binding limits.
                BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
                basicHttpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                basicHttpBinding.MaxBufferPoolSize = Int32.MaxValue;
                basicHttpBinding.MaxBufferSize = Int32.MaxValue;
                basicHttpBinding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
                basicHttpBinding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
                basicHttpBinding.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
                basicHttpBinding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;
                basicHttpBinding.ReaderQuotas.MaxDepth = Int32.MaxValue;
                basicHttpBinding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;
                // The close, open and receive timeouts use TimeSpan.MaxValue. SendTimeout is
                // int.MaxValue milliseconds, about 24.8 days.
                basicHttpBinding.CloseTimeout = TimeSpan.MaxValue;
                basicHttpBinding.OpenTimeout = TimeSpan.MaxValue;
                basicHttpBinding.ReceiveTimeout = TimeSpan.MaxValue;
                basicHttpBinding.SendTimeout = TimeSpan.FromMilliseconds(int.MaxValue);
                basicHttpBinding.AllowCookies = true;
                // Streamed transfer sends the message body without buffering the whole message
                // first.
                basicHttpBinding.TransferMode = TransferMode.Streamed;
                // The check looks for "https" anywhere in the address, not only in the scheme, and
                // then switches to transport-level security. Otherwise plain HTTP is used.
                if (address.Contains("https"))
                {
                    basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                }
                // The fixed service path is appended to the caller's base address, so address must
                // be given without that path.
                proxy = new ScannerSoapClient(basicHttpBinding, new EndpointAddress(address + "/Webservice/Scanner.asmx"));
                // FenverioClientServiceProvider3 is called first with UDP, and its return value
                // becomes the third argument of FenverioClientServiceProvider2, along with the
                // data and the file name. Both calls use the same proxy.
                var result = proxy.FenverioClientServiceProvider2(data, fileName, proxy.FenverioClientServiceProvider3(UDP));
                proxy.Close();
                // A false Result is logged here with code 00061 and then thrown. The catch below
                // logs it a second time and rethrows it to the caller.
                if (!result.Result)
                {
                    this.Log(new Exception(result.Message), EventLogEntryType.Error, "00061", "ImageScanner.Scanner.UploadFinalImagesAndSignToServer");
                    throw new Exception(result.Message);
                }
            }
            catch (Exception ex)
            {
                // Abort releases the channel after any failure. The exception is rethrown so that
                // Upload can turn it into an error result.
                proxy?.Abort();
                this.Log(ex, EventLogEntryType.Error, "0000", "ImageScanner.Scanner.UploadFinalImagesAndSignToServer");
                throw ex;
            }
        }

        public string   CreateImage(string serializeData, string address)
        {
            ScannerSoapClient proxy = null;
            try
            {
                // Uses the same quota settings as UploadImage, but the timeouts and transfer mode
                // keep their default values.
                BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
                basicHttpBinding.MaxReceivedMessageSize = Int32.MaxValue;
                basicHttpBinding.MaxBufferPoolSize = Int32.MaxValue;
                basicHttpBinding.MaxBufferSize = Int32.MaxValue;
                basicHttpBinding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
                basicHttpBinding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
                basicHttpBinding.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
                basicHttpBinding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;
                basicHttpBinding.ReaderQuotas.MaxDepth = Int32.MaxValue;
                basicHttpBinding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;
              
                if (address.Contains("https"))
                {
                    basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                }

                proxy = new ScannerSoapClient(basicHttpBinding, new EndpointAddress(address + "/Webservice/Scanner.asmx"));
                // The serialized data is sent in a single call. The response carries a success
                // flag, a message and a list of image byte arrays.
                var result = proxy.FenverioClientServiceProvider(serializeData);
                proxy.Close();

                
                // When the server reports failure, its message is returned as the method result
                // instead of being thrown.
                if (!result.Result)
                {
                    this.Log(new Exception(result.Message), EventLogEntryType.Error, "00062", "ImageScanner.Scanner.CreateImage");
                    return result.Message;
                }


                // Images are written as 1, 2, 3 and so on with FileManagement.Extension, replacing
                // any existing files of those names. With two images, files 1 and 2 are written,
                // and any higher-numbered files already present stay.
                int counter = 1;
                foreach (var image in result.Images)
                {
                    string thePath = Setting.ImageDirectory + counter + FileManagement.Extension;
                    System.IO.File.WriteAllBytes(thePath, image);
                    counter++;
                }

                // Success is the literal text "true", so callers compare strings rather than
                // booleans.
                return "true";
            }
            catch (Exception ex)
            {
                proxy?.Abort();
                this.Log(ex, EventLogEntryType.Error, "00062", "ImageScanner.Scanner.CreateImage");
                // Transport and file-writing errors also come back as message text, after Abort
                // has released the channel.
                return ex.Message;
            }
        }

        /// <summary>
        /// Plain data holder with a success flag, a message and a list of image byte arrays.
        /// </summary>
        public class ICSPResult
        {
            public bool Result { get; set;}

            public string Message { get; set; }

            public List<Byte[]> Images { get; set; } 
        }

        /// <summary>
        /// Like ICSPResult, but it carries a path string instead of images.
        /// </summary>
        public class ICSPResultForUpload
        {
            public bool Result { get; set; }

            public string Message { get; set; }

            public string path { get; set; }
        }
    }
}
