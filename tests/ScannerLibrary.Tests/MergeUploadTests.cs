/*
 * Runs ScannerService against the Norlelor server replacement, hosted afresh for each test on a
 * free loopback port with its storage under the test folder. The tests cover merging pages into a
 * PDF, chunked uploads that the server reassembles, refusal of upload paths outside either folder,
 * and fetching stored files back as pages. Dispose tears the server down before the test folder
 * goes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using NorlelorServer;
using PdfSharp.Pdf.IO;
using Xunit;

namespace ScannerLibrary.Tests
{
    public class MergeUploadTests : TestFolder
    {
        private readonly ScannerService service;
        private readonly string storage;
        private readonly string address;
        private readonly ServiceHost server;

        public MergeUploadTests()
        {
            service = new ScannerService();
            // Listening on port 0 lets the system pick a free port. The listener is stopped so the
            // server can bind that port, which another process could take in between.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            storage = Path.Combine(Root, "norlelor");
            server = NorlelorScannerServer.Start(port, storage);
            address = "http://127.0.0.1:" + port;
        }

        public override void Dispose()
        {
            // Abort shuts the host down at once instead of waiting for open calls to finish.
            server.Abort();
            base.Dispose();
        }

        [Fact]
        public void MergeFileWritesAPdfOfThePages()
        {
            WritePages(new Size(40, 30), new Size(50, 20), new Size(16, 60));

            // The message carries the PDF's size in bytes. The merged pages stay, so the page
            // count is still 3. A range of 4 to 5 with only three pages answers an Error.
            MessageResult result = service.MergeFile(1, 1, 3, "1");

            string pdf = Setting.ImageDirectory + "1.pdf";
            Assert.Equal(MessageType.Success, result.Type);
            Assert.Equal(new FileInfo(pdf).Length.ToString(), result.Message);
            Assert.Equal(3, PdfReader.Open(pdf, PdfDocumentOpenMode.Import).PageCount);
            Assert.Equal(3, service.GetFileCount("1"));
            Assert.Equal(MessageType.Error, service.MergeFile(1, 4, 5, "1").Type);
        }

        [Fact]
        public void UploadSendsChunksThatTheServerReassembles()
        {
            WritePages(new Size(400, 300), new Size(50, 20));
            int length = int.Parse(service.MergeFile(1, 1, 2, "1").Message);

            // The third argument is the chunk index. For a length of 2500 bytes the loop sends
            // chunks 0, 1 and 2, and the server appends each in order. The later check that length
            // exceeds 1000 ensures at least two chunks.
            for (int pageNumber = 0; pageNumber * 1000 < length; pageNumber++)
                Assert.Equal(MessageType.Success, service.Upload(1, address, pageNumber, 1000, "1.pdf", "1", "u1").Type);
            // A 100000-byte chunk sends the small page 2 whole in one call.
            Assert.Equal(MessageType.Success, service.Upload(3, address, 0, 100000, "2.jpg", "2", "u1").Type);

            Assert.True(length > 1000);
            Assert.Equal(File.ReadAllBytes(Setting.ImageDirectory + "1.pdf"), File.ReadAllBytes(Path.Combine(storage, "u1", "1.pdf")));
            Assert.Equal(File.ReadAllBytes(Page("2")), File.ReadAllBytes(Path.Combine(storage, "u1", "2.jpg")));
        }

        [Fact]
        public void UploadOfAMissingPageOrToAnUnknownFolderAnswersAnError()
        {
            WritePages(new Size(10, 10));
            WriteImage(Path.Combine(Setting.MainDirectory, "x" + FileManagement.Extension), 10, 10, Color.Red);

            // These cover a page that does not exist, an upload folder that climbs out of the
            // server's storage, and a page name that climbs out of the image folder.
            MessageResult missing = service.Upload(3, address, 0, 1000, "9.jpg", "9", "u1");
            MessageResult outside = service.Upload(3, address, 0, 1000, "1.jpg", "1", "../elsewhere");
            MessageResult outsideName = service.Upload(3, address, 0, 1000, "x.jpg", "../x", "u1");

            Assert.Equal("There is not any file with name 9" + FileManagement.Extension, missing.Message);
            Assert.Equal(MessageType.Error, outside.Type);
            Assert.False(File.Exists(Path.Combine(Root, "elsewhere", "1.jpg")));
            Assert.Equal(MessageType.Error, outsideName.Type);
            Assert.False(File.Exists(Path.Combine(storage, "u1", "x.jpg")));
        }

        [Fact]
        public void CreateImageFetchesStoredPagesAsPageOne()
        {
            WritePages(new Size(10, 10), new Size(50, 20));
            service.Upload(3, address, 0, 100000, "2.jpg", "2", "u1");
            // With the local page deleted, page 1 can only match through what CreateImage fetched
            // from the server.
            File.Delete(Page("2"));

            Assert.Equal("true", service.CreateImage("[\"u1/2.jpg\"]", address));

            Assert.Equal(File.ReadAllBytes(Path.Combine(storage, "u1", "2.jpg")), File.ReadAllBytes(Page("1")));
        }

        [Fact]
        public void CreateImageOfAnUnknownNameAnswersTheServersMessage()
        {
            // The server refuses the name, so its message comes back and no page is written.
            string answer = service.CreateImage("[\"u1/nope.jpg\"]", address);

            Assert.Contains("u1/nope.jpg", answer);
            Assert.Equal(0, service.GetFileCount("1"));
        }
    }
}
