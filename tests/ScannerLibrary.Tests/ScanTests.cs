/*
 * Scans through ScannerService with the TWAIN and WIA devices that WriteSheets feeds with image
 * files. The tests check device listing, feeder and flatbed page counts, page order, the scan
 * state text, the errors from an empty feeder and the result for an unknown device.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Xunit;

namespace ScannerLibrary.Tests
{
    public class ScanTests : TestFolder
    {
        /// <summary>
        /// Distinct sizes show which sheet became which page.
        /// </summary>
        private static readonly Size[] SheetSizes = { new Size(40, 30), new Size(50, 20), new Size(16, 60) };

        [Fact]
        public void GetDevicesListsOneTwainAndOneWiaScanner()
        {
            List<ScannerModel> devices = new ScannerService().GetDevices("1");

            Assert.Equal(new[] { ScannerType.Twain, ScannerType.Wia }, devices.Select(d => d.ScannerType).ToArray());
        }

        /// <summary>
        /// AdfOrFlat 1 takes the feeder and all three sheets. 2 without duplex uses the flatbed and
        /// takes one. Duplex with 2 still forces the feeder and takes three.
        /// </summary>
        [Theory]
        [InlineData(1, false, 3)]
        [InlineData(2, false, 1)]
        [InlineData(2, true, 3)]
        public void WiaFastScanTakesTheFeederOrTheFlatbed(int adfOrFlat, bool duplex, int pages)
        {
            WriteSheets(SheetSizes);

            // No messages means the paper-empty after the last sheet ended the run normally.
            ScanResult result = new ScannerService().FastScan("WIA-1", 1, 300, 0, 0, 0, adfOrFlat, duplex);

            Assert.Empty(result.Messages);
            Assert.Equal(SheetSizes.Take(pages), result.ImageResults.Select(SizeOf));
            Assert.Equal(pages, new ScannerService().GetFileCount("1"));
        }

        [Theory]
        [InlineData(1, 3)]
        [InlineData(2, 1)]
        public void TwainFastScanSavesThePagesInOrder(int adfOrFlat, int pages)
        {
            WriteSheets(SheetSizes);
            var service = new ScannerService();

            service.FastScan("TWAIN-1", 4, 200, 0, 0, (int)PaperSize.A4, adfOrFlat, false);

            Assert.Equal(SheetSizes.Take(pages), service.GetAllImage("1").Select(SizeOf));
            Assert.Equal("compelete", service.GetScannerState("1"));
        }

        [Theory]
        [InlineData("TWAIN-1")]
        [InlineData("WIA-1")]
        public void GetScanSavesTheSheetAsTheNextPage(string deviceId)
        {
            WriteSheets(SheetSizes);
            // With page 1 already present, the scanned sheet is expected as page 2.
            WritePages(new Size(5, 5));
            var service = new ScannerService();

            string scanned = service.GetScan(deviceId);

            Assert.Equal(SheetSizes[0], SizeOf(scanned));
            Assert.Equal(SheetSizes[0], SizeOf(service.GetThisImageName("", "2")));
        }

        [Fact]
        public void EmptyFeederAnswersAnErrorAndSavesNoPage()
        {
            var service = new ScannerService();

            // No sheets are written, so both scans fail on their first transfer.
            ScanResult wia = service.FastScan("WIA-1", 1, 300, 0, 0, 0, 1, false);
            ScanResult twain = service.FastScan("TWAIN-1", 1, 300, 0, 0, 0, 1, false);

            Assert.Equal(MessageType.Error, wia.Messages.Single().Type);
            Assert.Equal(MessageType.Error, twain.Messages.Single().Type);
            Assert.Equal("error", service.GetScannerState("1"));
            Assert.Equal(0, service.GetFileCount("1"));
        }

        [Fact]
        public void UnknownDeviceAnswersAnEmptyResult()
        {
            WriteSheets(SheetSizes);

            // Through ScannerService an unknown id answers with null lists. Twain2 called directly
            // answers with one Error message.
            ScanResult result = new ScannerService().FastScan("nope", 1, 300, 0, 0, 0, 1, false);
            ScanResult twain = new Twain2(true).FastScan("nope", 1, 300, 0, 0, 0, 1, false);

            Assert.Null(result.ImageResults);
            Assert.Null(result.Messages);
            Assert.Equal(MessageType.Error, twain.Messages.Single().Type);
            Assert.Equal(0, new ScannerService().GetFileCount("1"));
        }
    }
}
