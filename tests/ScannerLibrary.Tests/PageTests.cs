/*
 * Checks ScannerService's page operations on pages written into the image folder: counting,
 * fetching, deleting with renumbering, swapping, rotating, cropping, resizing and colour filters.
 * It also covers refusal of names outside the folder and the answers for a missing page. Each page
 * is identified by its size.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;

namespace ScannerLibrary.Tests
{
    public class PageTests : TestFolder
    {
        /// <summary>
        /// Three different sizes let a page be recognised after renumbering or swapping.
        /// </summary>
        private static readonly Size A = new Size(40, 30), B = new Size(50, 20), C = new Size(16, 60);
        private readonly ScannerService service;

        public PageTests()
        {
            service = new ScannerService();
        }

        private static Size PageSize(string name)
        {
            // The bitmap is disposed before the method returns, so the next step works on an
            // unopened file.
            using (Bitmap page = ReadImage(Page(name)))
                return page.Size;
        }

        [Fact]
        public void PagesAreCountedAndFetchedWithoutMergedFiles()
        {
            WritePages(A, B, C);
            // A merged PDF in the image folder must not count as a page.
            File.WriteAllText(Setting.ImageDirectory + "1.pdf", "merged");

            Assert.Equal(3, service.GetFileCount("1"));
            Assert.Equal(B, SizeOf(service.GetThisImageName("", "2")));
            Assert.Equal(new[] { A, B, C }, service.GetAllImage("1").Select(SizeOf).ToArray());
            // The range 1 to 3 yields A and B: pages 1 and 2, so the end is not included.
            Assert.Equal(new[] { A, B }, service.GetPartOfImages(1, 3, "1").Select(SizeOf).ToArray());
        }

        [Fact]
        public void DeleteFileRenumbersTheFollowingPages()
        {
            WritePages(A, B, C);

            // After page 2 is deleted, C moves down to page 2, as the assertions below check.
            Assert.True(service.DeleteFile("2"));

            Assert.Equal(2, service.GetFileCount("1"));
            Assert.Equal(new[] { A, C }, new[] { PageSize("1"), PageSize("2") });
        }

        [Fact]
        public void DeleteAllRemovesEveryPage()
        {
            WritePages(A, B);

            Assert.True(service.DeleteAll("1"));

            Assert.Equal(0, service.GetFileCount("1"));
            service.SetUserId("nobody", "1");
            Assert.False(service.DeleteAll("1"));
        }

        [Fact]
        public void MoveImageSwapsTwoPages()
        {
            WritePages(A, B, C);

            service.MoveImage(1, 3);

            Assert.Equal(new[] { C, B, A }, new[] { PageSize("1"), PageSize("2"), PageSize("3") });
        }

        /// <summary>
        /// The rows fit a black mark at (0,0) of the 40 by 30 page. Type 1 is a quarter turn to
        /// (0,39) and type 2 the other quarter turn to (29,0); both make the page 30 by 40. Type 3
        /// is a half turn to (39,29). Type 4 is a left-right mirror to (39,0), and type 5 a
        /// top-bottom mirror to (0,29).
        /// </summary>
        [Theory]
        [InlineData(1, 30, 40, 0, 39)]
        [InlineData(2, 30, 40, 29, 0)]
        [InlineData(3, 40, 30, 39, 29)]
        [InlineData(4, 40, 30, 39, 0)]
        [InlineData(5, 40, 30, 0, 29)]
        public void ChangeImageRotatesAndFlips(int changeType, int width, int height, int blackX, int blackY)
        {
            WritePages(A);

            Assert.True(service.ChangeImage("1", changeType));

            using (Bitmap page = ReadImage(Page("1")))
            {
                Assert.Equal(new Size(width, height), page.Size);
                Assert.Equal(Color.Black.ToArgb(), page.GetPixel(blackX, blackY).ToArgb());
            }
        }

        [Fact]
        public void CropImageKeepsTheRectangle()
        {
            WritePages(A);

            // The 10 by 20 rectangle at (5,5) lies inside the 40 by 30 page, so the result has
            // exactly that size.
            Assert.True(service.CropImage("1", 5, 5, 10, 20));

            Assert.Equal(new Size(10, 20), PageSize("1"));
        }

        [Fact]
        public void ResizeImagePreviewsOrSaves()
        {
            WritePages(A);

            // An explicit size with false returns a preview and leaves the file as A. The
            // percentage form with true gives 50% of 40 by 30, that is 20 by 15, and saves it.
            Assert.Equal(new Size(8, 12), SizeOf(service.ResizeImage("1", 8, 12, 0, false)));
            Assert.Equal(A, PageSize("1"));

            Assert.Equal(new Size(20, 15), SizeOf(service.ResizeImage("1", 0, 0, 50, true)));
            Assert.Equal(new Size(20, 15), PageSize("1"));
        }

        /// <summary>
        /// The values fit a centre pixel of (200,100,50). Negative gives 255 minus each channel.
        /// Grey uses weights 0.299, 0.587 and 0.114, giving 124. Brightness 1.5 adds about 127 and
        /// caps at 255. Contrast 0.5 halves each channel. The checks allow 2 either way.
        /// </summary>
        [Theory]
        [InlineData("Negative", 55, 155, 205)]
        [InlineData("BlackWhite", 124, 124, 124)]
        [InlineData("Brightness", 255, 227, 177)]
        [InlineData("Contrast", 100, 50, 25)]
        public void ColourFiltersChangeThePage(string filter, int red, int green, int blue)
        {
            WritePages(A);

            MessageResult result =
                filter == "Negative" ? service.NegativeImage("1") :
                filter == "BlackWhite" ? service.ColoredToBlackWhite("1") :
                filter == "Brightness" ? service.Brightness("1", 1.5f) :
                service.Contrast("1", 0.5f);

            Assert.Equal(MessageType.Success, result.Type);
            using (Bitmap page = ReadImage(Page("1")))
            {
                Color pixel = page.GetPixel(20, 15);
                Assert.InRange(pixel.R, red - 2, red + 2);
                Assert.InRange(pixel.G, green - 2, green + 2);
                Assert.InRange(pixel.B, blue - 2, blue + 2);
            }
        }

        [Fact]
        public void NameOutsideTheImageFolderIsRefused()
        {
            // "../x" from the image folder reaches this file. Every operation must refuse it and
            // leave its bytes unchanged.
            string outside = Path.Combine(Setting.MainDirectory, "x" + FileManagement.Extension);
            WriteImage(outside, 40, 30, Color.Red);
            byte[] before = File.ReadAllBytes(outside);

            Assert.False(service.ChangeImage("../x", 1));
            Assert.False(service.CropImage("../x", 0, 0, 10, 10));
            Assert.Contains("outside", service.ResizeImage("../x", 10, 10, 0, true));
            Assert.Contains("outside", service.NegativeImage("../x").Message);

            Assert.Equal(before, File.ReadAllBytes(outside));
        }

        [Fact]
        public void MissingPageGivesTheCodesAnswer()
        {
            WritePages(A);

            // A missing page gives null, false, false and a message naming the file. Swapping with
            // page 9 leaves page 1 as it was.
            Assert.Null(service.GetThisImageName("", "9"));
            Assert.False(service.ChangeImage("9", 1));
            Assert.False(service.CropImage("9", 0, 0, 1, 1));
            Assert.Contains("9" + FileManagement.Extension, service.Contrast("9", 0.5f).Message);
            service.MoveImage(1, 9);
            Assert.Equal(A, PageSize("1"));
        }
    }
}
