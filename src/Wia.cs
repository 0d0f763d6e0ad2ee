/*
 * Scans with WIA devices and hands each page back as Base64 text. GetDevices lists only the
 * devices of scanner type. GetScan takes one image through WIA's acquisition dialog. FastScan sets
 * up the chosen device and its first item, then transfers pages: one from the flatbed, or, from
 * the feeder, pages until the paper runs out. Each page is saved through FileManagement under a
 * new file name and then read back as Base64. All instances share the static scan state, and
 * GetScannerState reports it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using WIA;

namespace ScannerLibrary
{
    public class Wia : IScanner
    {
        /// <summary>
        /// COM error code that a WIA transfer raises when the feeder holds no paper. FastScan uses
        /// it to end a feeder run.
        /// </summary>
        private const int WIA_ERROR_PAPER_EMPTY = unchecked((int)0x80210003);
        /// <summary>
        /// Static, so every Wia instance and thread shares it: GetScannerState on any instance
        /// reports the last state set by any scan.
        /// </summary>
        public static ScannerState _scannerState;

        /// <summary>
        /// The device id fills both DeviceId and UniqueDeviceId, and the name and manufacturer come
        /// from the device's properties.
        /// </summary>
        public List<ScannerModel> GetDevices()
        {
            var res = new List<ScannerModel>();

            foreach (DeviceInfo info in new DeviceManager().DeviceInfos)
            {
                if (info.Type != WiaDeviceType.ScannerDeviceType)
                    continue;

                var model = new ScannerModel();
                model.DeviceId = info.DeviceID;
                model.DisplayName = Convert.ToString(info.Properties[ScannerInputEnums.Name].Value);
                model.Manufacturer = Convert.ToString(info.Properties[ScannerInputEnums.Manufacturer].Value);
                model.UniqueDeviceId = info.DeviceID;
                model.ScannerType = ScannerType.Wia;
                res.Add(model);
            }
            return res;
        }

        /// <summary>
        /// On success the state goes Scanning, then Compelete, and the saved image is returned as
        /// Base64. On any exception the state becomes Error and the exception's message is returned
        /// in place of the image text.
        /// </summary>
        public string GetScan(string deviceId)
        {
            try
            {
                _scannerState = ScannerState.Scanning;
                ICommonDialog dialog = new CommonDialog();
                ImageFile image = dialog.ShowAcquireImage(WiaDeviceType.ScannerDeviceType);

                string fileName = new FileManagement().GetNextFileName();
                new FileManagement().SaveImage(fileName, image);
                _scannerState = ScannerState.Compelete;

                return new FileManagement().ConvertThisImageToStringBase64(fileName, FileManagement.Extension);
            }
            catch (Exception ex)
            {
                _scannerState = ScannerState.Error;
                return ex.Message;
            }
        }

        /// <summary>
        /// An unknown deviceId makes First throw. The outer catch turns that into one Error message
        /// with no images.
        /// </summary>
        public ScanResult FastScan(string deviceId, int color, int resolution, int scanWidthPixels, int scanHeightPixels, int paperSize, int AdfOrFlat, bool Duplex)
        {
            var scannedFiles = new ScanResult() { ImageResults = new List<string>(), Messages = new List<MessageResult>() };
            try
            {
                _scannerState = ScannerState.Scanning;
                Device device = new DeviceManager().DeviceInfos.Cast<DeviceInfo>().First(d => d.DeviceID == deviceId).Connect();

                // Duplex forces the feeder. Any AdfOrFlat value other than FlatBed also selects
                // it.
                bool useFeeder = Duplex || AdfOrFlat != (int)WIA_ScanningSource.FlatBed;
                int source = useFeeder ? (int)WIA_ScanningSource.ADF : (int)WIA_ScanningSource.FlatBed;
                // The duplex flag is combined with the feeder source, not used alone.
                if (Duplex)
                    source |= (int)WIA_ScanningSource.Duplex;
                device.Properties[WIA_PROPERTIY.WIA_DPS_DOCUMENT_HANDLING_SELECT].Value = source;
                device.Properties[WIA_PROPERTIY.WIA_DPS_PAGE_SIZE].Value = paperSize;

                // WIA numbers items from 1, so this is the device's first item.
                Item item = device.Items[1];
                item.Properties[WIA_PROPERTIY.WIA_HORIZONTAL_SCAN_RESOLUTION_DPI].Value = resolution;
                item.Properties[WIA_PROPERTIY.WIA_VERTICAL_SCAN_RESOLUTION_DPI].Value = resolution;
                item.Properties[WIA_PROPERTIY.WIA_SCAN_COLOR].Value = color;
                // The scan area starts at the top-left corner. It gets an explicit size only when
                // both dimensions are positive; otherwise the device keeps its own extent.
                item.Properties[WIA_PROPERTIY.WIA_HORIZONTAL_SCAN_START_PIXEL].Value = 0;
                item.Properties[WIA_PROPERTIY.WIA_VERTICAL_SCAN_START_PIXEL].Value = 0;
                if (scanWidthPixels > 0 && scanHeightPixels > 0)
                {
                    item.Properties[WIA_PROPERTIY.WIA_HORIZONTAL_SCAN_SIZE_PIXELS].Value = scanWidthPixels;
                    item.Properties[WIA_PROPERTIY.WIA_VERTICAL_SCAN_SIZE_PIXELS].Value = scanHeightPixels;
                }

                ICommonDialog dialog = new CommonDialog();
                // The flatbed runs this body once. The feeder repeats it until a transfer reports
                // paper-empty.
                do
                {
                    ImageFile image;
                    try
                    {
                        image = (ImageFile)dialog.ShowTransfer(item);
                    }
                    catch (COMException ex) when (ex.ErrorCode == WIA_ERROR_PAPER_EMPTY && scannedFiles.ImageResults.Count > 0)
                    {
                        break;
                    }

                    // Each page is saved and added before the next transfer. If a later transfer
                    // fails, the pages taken so far stay in ImageResults and on disk.
                    string fileName = new FileManagement().GetNextFileName();
                    new FileManagement().SaveImage(fileName, image);
                    scannedFiles.ImageResults.Add(new FileManagement().ConvertThisImageToStringBase64(fileName, FileManagement.Extension));
                }
                while (useFeeder);

                _scannerState = ScannerState.Compelete;
            }
            catch (Exception ex)
            {
                // The result still carries the images already collected, alongside this error.
                scannedFiles.Messages.Add(new Log().SetMessage(ex.Message, MessageType.Error));
                _scannerState = ScannerState.Error;
            }
            return scannedFiles;
        }

        /// <summary>
        /// The enum name is lower-cased. For example, ScannerState.Compelete gives "compelete".
        /// </summary>
        public string GetScannerState()
        {
            return _scannerState.ToString().ToLower();
        }
    }
}
