/*
 * Wraps the TwainDotNet library in a Windows Forms form so that callers can list TWAIN sources and
 * scan from them. The constructor creates the Twain object on this form's message hook and wires
 * two handlers. The image-transfer handler saves each page through FileManagement. The completion
 * handler marks the scan finished and re-enables the form. FastScan builds ScanSettings from
 * integer codes, starts the scan and returns without waiting. GetScan shows the driver's own UI,
 * pumps messages until the static state leaves Scanning, then returns base64 file content. Every
 * instance shares that static state.
 */
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Management;
using System.ServiceModel;
using System.Security.Permissions;
using System.Web.UI;
using System.Windows.Forms;
using TwainDotNet;
using TwainDotNet.WinFroms;
using PageType = TwainDotNet.TwainNative.PageType;

namespace ScannerLibrary
{
    public class Twain2 : Form, IScanner
    {
        /// <summary>
        /// Stays null when the constructor returns early or its setup throws, yet every public
        /// method except GetScannerState dereferences it.
        /// </summary>
        private Twain mTwain = null;
        /// <summary>
        /// Replaced with a fresh instance on each FastScan or GetScan call.
        /// </summary>
        private ScanSettings scanSettings = null;
        /// <summary>
        /// Static, so all instances share one state. The event handlers and error paths write it,
        /// GetScan polls it and GetScannerState reports it.
        /// </summary>
        public static ScannerState _scannerState;


        /// <summary>
        /// Callers of the constructor must hold full trust for the demand to pass.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public Twain2(bool initTwain = true)
        {
            // With initTwain false the form gets no Twain object and the shared state is left as
            // it was.
            if (!initTwain)
            {
                return;
            }
            try
            {
                _scannerState = ScannerState.Scanning;
                this.TopMost = true;
                this.TopLevel = true;


                // The hook routes TWAIN driver messages through this form's window, so they are
                // handled only while this form's message loop runs.
                var windowsMessageHook = new WinFormsWindowMessageHook(this);
                mTwain = new Twain(windowsMessageHook);
                // Fires once per transferred page and saves it under a newly generated file name.
                // It then sets the state back to Scanning so pollers keep waiting for further
                // pages.
                mTwain.TransferImage += (sender, e) =>
                {
                    var fileName = new FileManagement().GetNextFileName();
                    new FileManagement().SaveImage(fileName, e.Image);
                    _scannerState = ScannerState.Scanning;
                };
                mTwain.ScanningComplete += (sender, e) =>
                {
                    // Only this handler sets Compelete, which ends the GetScan wait. It also
                    // re-enables the form that FastScan or GetScan disabled.
                    _scannerState = ScannerState.Compelete;
                    this.Enabled = true;
                };
            }
            catch (Exception)
            {
                // A setup failure is only logged and recorded in the shared state, so
                // GetScannerState then reports it as "error".
                EventLog.WriteEntry(Constants.ModuleName, Constants.InitializeError, EventLogEntryType.Error);
                _scannerState = ScannerState.Error;
            }
        }

        /// <summary>
        /// The color, paperSize and AdfOrFlat arguments are integer codes compared against casts of
        /// ColorSetting, PaperSize and ScannerPlateType. Pages arrive later through the
        /// TransferImage handler, and the returned ScanResult only carries Messages when an error
        /// occurs.
        /// </summary>
        public ScanResult FastScan(string deviceId, int color, int resolution, int scanWidthPixels, int scanHeightPixels, int paperSize, int AdfOrFlat, bool Duplex)
        {
            // The form stays disabled until ScanningComplete fires or an error path below
            // re-enables it.
            this.Enabled = false;
            var scannedFiles = new ScanResult();
            try
            {
                mTwain.SelectSource(deviceId);

                scanSettings = new ScanSettings();
                scanSettings.ShowTwainUI = false;
                scanSettings.ShowProgressIndicatorUI = true;
                // Duplex forces the feeder on. Otherwise the feeder is used only when AdfOrFlat is
                // the ADF code. For example, Duplex false with AdfOrFlat equal to Long first gives
                // UseDocumentFeeder false, which the Long branch then overrides to true along with
                // UseAutoFeeder.
                if (Duplex)
                {
                    scanSettings.UseDocumentFeeder = true;
                }
                else
                {
                    scanSettings.UseDocumentFeeder = AdfOrFlat == (int)ScannerPlateType.ADF;
                }
                if (AdfOrFlat == (int)ScannerPlateType.Long)
                {
                    scanSettings.UseDocumentFeeder = true;
                    scanSettings.UseAutoFeeder = true;
                }
                scanSettings.AbortWhenNoPaperDetectable = true;
                scanSettings.UseDuplex = Duplex;

                // Black-and-white picks the Fax preset and every other code picks
                // ColourPhotocopier. Either way, the next line overwrites Dpi with the caller's
                // resolution.
                scanSettings.Resolution = (color == ((int)ColorSetting.Blackwhite)) ? ResolutionSettings.Fax : ResolutionSettings.ColourPhotocopier;
                scanSettings.Resolution.Dpi = resolution;

                // A color code matching none of the three branches keeps whatever colour setting
                // the chosen preset carries.
                if (color == ((int)ColorSetting.Blackwhite))
                {
                    scanSettings.Resolution.ColourSetting = ColourSetting.BlackAndWhite;
                }
                else if (color == ((int)ColorSetting.Gray))
                {
                    scanSettings.Resolution.ColourSetting = ColourSetting.GreyScale;
                }
                else if (color == ((int)ColorSetting.Color))
                {
                    scanSettings.Resolution.ColourSetting = ColourSetting.Colour;
                }
                // Page must exist before SetPaperSize, which writes Page.Size.
                scanSettings.Page = new PageSettings();
                SetPaperSize(scanSettings, paperSize);
            }
            catch (Exception ex)
            {
                // Errors while building the settings return at once with the message, with no scan
                // started and the state set to Error.
                scannedFiles.Messages = new List<MessageResult>() { new Log().SetMessage(ex.Message, MessageType.Error) };
                this.Enabled = true;
                _scannerState = ScannerState.Error;
                EventLog.WriteEntry(Constants.ModuleName, Constants.Scanning + ex.Message, EventLogEntryType.Error);
                return scannedFiles;
            }



            try
            {
                // Only TwainException is caught here, so any other exception from StartScanning
                // reaches the caller with the form still disabled.
                mTwain.StartScanning(scanSettings);
            }
            catch (TwainDotNet.TwainException ex)
            {
                // This path writes two event log entries: a plain one, then one with the exception
                // message appended.
                EventLog.WriteEntry(Constants.ModuleName, Constants.Scanning, EventLogEntryType.Error);
                scannedFiles.Messages = new List<MessageResult>() { new Log().SetMessage(ex.Message, MessageType.Error) };
                this.Enabled = true;
                _scannerState = ScannerState.Error;
                EventLog.WriteEntry(Constants.ModuleName, Constants.Scanning + ex.Message, EventLogEntryType.Error);
            }



            return scannedFiles;
        }

        /// <summary>
        /// Maps the PaperSize code to a PageType through an if chain. An unmatched code leaves
        /// Page.Size at the PageSettings default. Most B codes map to the IsoB members, while B3,
        /// B4 and B6 map to the plain Bn members and JisB5 maps to B5Letter.
        /// </summary>
        private void SetPaperSize(ScanSettings scanSettings, int paperSize)
        {
            if (paperSize == ((int)PaperSize.A0))
            {
                scanSettings.Page.Size = PageType.A0;
            }
            else if (paperSize == ((int)PaperSize.A1))
            {
                scanSettings.Page.Size = PageType.A1;
            }
            else if (paperSize == ((int)PaperSize.A2))
            {
                scanSettings.Page.Size = PageType.A2;
            }
            else if (paperSize == ((int)PaperSize.A3))
            {
                scanSettings.Page.Size = PageType.A3;
            }
            else if (paperSize == ((int)PaperSize.A4))
            {
                scanSettings.Page.Size = PageType.A4;
            }
            else if (paperSize == ((int)PaperSize.A5))
            {
                scanSettings.Page.Size = PageType.A5;
            }
            else if (paperSize == ((int)PaperSize.A6))
            {
                scanSettings.Page.Size = PageType.A6;
            }
            else if (paperSize == ((int)PaperSize.A7))
            {
                scanSettings.Page.Size = PageType.A7;
            }
            else if (paperSize == ((int)PaperSize.A8))
            {
                scanSettings.Page.Size = PageType.A8;
            }
            else if (paperSize == ((int)PaperSize.A9))
            {
                scanSettings.Page.Size = PageType.A9;
            }
            else if (paperSize == ((int)PaperSize.A10))
            {
                scanSettings.Page.Size = PageType.A10;
            }
            else if (paperSize == ((int)PaperSize.B0))
            {
                scanSettings.Page.Size = PageType.IsoB0;
            }
            else if (paperSize == ((int)PaperSize.B1))
            {
                scanSettings.Page.Size = PageType.IsoB1;
            }
            else if (paperSize == ((int)PaperSize.B2))
            {
                scanSettings.Page.Size = PageType.IsoB2;
            }
            else if (paperSize == ((int)PaperSize.B3))
            {
                scanSettings.Page.Size = PageType.B3;
            }
            else if (paperSize == ((int)PaperSize.B4))
            {
                scanSettings.Page.Size = PageType.B4;
            }
            else if (paperSize == ((int)PaperSize.B5))
            {
                scanSettings.Page.Size = PageType.IsoB5;
            }
            else if (paperSize == ((int)PaperSize.B6))
            {
                scanSettings.Page.Size = PageType.B6;
            }
            else if (paperSize == ((int)PaperSize.B7))
            {
                scanSettings.Page.Size = PageType.IsoB7;
            }
            else if (paperSize == ((int)PaperSize.B8))
            {
                scanSettings.Page.Size = PageType.IsoB8;
            }
            else if (paperSize == ((int)PaperSize.B9))
            {
                scanSettings.Page.Size = PageType.IsoB9;
            }
            else if (paperSize == ((int)PaperSize.B10))
            {
                scanSettings.Page.Size = PageType.IsoB10;
            }
            else if (paperSize == ((int)PaperSize.JisB0))
            {
                scanSettings.Page.Size = PageType.JisB0;
            }
            else if (paperSize == ((int)PaperSize.JisB1))
            {
                scanSettings.Page.Size = PageType.JisB1;
            }
            else if (paperSize == ((int)PaperSize.JisB2))
            {
                scanSettings.Page.Size = PageType.JisB2;
            }
            else if (paperSize == ((int)PaperSize.JisB3))
            {
                scanSettings.Page.Size = PageType.JisB3;
            }
            else if (paperSize == ((int)PaperSize.JisB4))
            {
                scanSettings.Page.Size = PageType.JisB4;
            }
            else if (paperSize == ((int)PaperSize.JisB5))
            {
                scanSettings.Page.Size = PageType.B5Letter;
            }
            else if (paperSize == ((int)PaperSize.JisB6))
            {
                scanSettings.Page.Size = PageType.JisB6;
            }
            else if (paperSize == ((int)PaperSize.JisB7))
            {
                scanSettings.Page.Size = PageType.JisB7;
            }
            else if (paperSize == ((int)PaperSize.JisB8))
            {
                scanSettings.Page.Size = PageType.JisB8;
            }
            else if (paperSize == ((int)PaperSize.JisB9))
            {
                scanSettings.Page.Size = PageType.JisB9;
            }
            else if (paperSize == ((int)PaperSize.JisB10))
            {
                scanSettings.Page.Size = PageType.JisB10;
            }
        }

        /// <summary>
        /// Builds one ScannerModel per TWAIN source name, using the name as the device id, the
        /// display name and the unique id. Two sources with the same name therefore produce
        /// identical entries. The DeviceId is what FastScan and GetScan pass to SelectSource.
        /// </summary>
        public List<ScannerModel> GetDevices()
        {
            var res = new List<ScannerModel>();

            foreach (var name in mTwain.SourceNames.ToList())
            {
                var model = new ScannerModel();
                model.DeviceId = name;
                model.DisplayName = name;
                model.UniqueDeviceId = name;
                model.ScannerType = ScannerType.Twain;
                res.Add(model);
            }
            return res;
        }

        /// <summary>
        /// Blocks until the scan ends and returns the file content as base64. On a TwainException
        /// the exception text is returned through the same string result instead.
        /// </summary>
        public string GetScan(string deviceId)
        {
            this.Enabled = false;
            mTwain.SelectSource(deviceId);
            scanSettings = new ScanSettings();
            scanSettings.ShowTwainUI = true;
            // The name is fetched before scanning starts, while the TransferImage handler requests
            // its own name for each page it saves.
            string fileName = new FileManagement().GetNextFileName();
            try
            {
                mTwain.StartScanning(scanSettings);
            }
            catch (TwainDotNet.TwainException ex)
            {
                this.Enabled = true;
                return ex.Message;
            }
            // Exits as soon as the shared state leaves Scanning, whether it became Compelete or
            // Error. DoEvents lets the TWAIN hook and the event handlers run on this thread
            // between 10 ms sleeps.
            while (_scannerState == ScannerState.Scanning)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }

            return new FileManagement().ConvertThisImageToStringBase64(fileName, FileManagement.Extension);
        }

        /// <summary>
        /// Returns the lowercased enum name, for example "scanning", "compelete" or "error".
        /// </summary>
        public string GetScannerState()
        {
            return _scannerState.ToString().ToLower();
        }


    }
}
