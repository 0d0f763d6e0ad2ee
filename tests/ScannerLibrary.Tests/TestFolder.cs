/*
 * Gives each test its own temporary tree, pointing the static Setting paths and UserId at it and
 * setting SCANNER_PAGES to the sheet folder. Dispose clears that variable and deletes the tree.
 * Helpers write solid-colour PNGs as sheets or as saved pages, and they read images back from
 * files or base64. Because the Setting statics and the environment variable are process-wide, the
 * assembly attribute turns off parallel test runs.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ScannerLibrary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ScannerLibrary.Tests
{
    /// <summary>
    /// Points Setting at a new temporary folder, with an empty image folder and an empty sheet folder
    /// for the stand-in scanners, and removes it afterwards.
    /// </summary>
    public abstract class TestFolder : IDisposable
    {
        protected readonly string Root;
        protected readonly string Sheets;

        protected TestFolder()
        {
            // A GUID in "N" format, which is 32 hex digits with no dashes, keeps each instance's
            // folder apart.
            Root = Path.Combine(Path.GetTempPath(), "scannerlib-" + Guid.NewGuid().ToString("N"));
            Sheets = Path.Combine(Root, "sheets");
            Directory.CreateDirectory(Sheets);
            Setting.MainDirectory = Path.Combine(Root, "main");
            Setting.SettingPath = Path.Combine(Root, "Setting.xml");
            Setting.UserId = null;
            // The image folder is created up front so that WritePages can save into it directly.
            Directory.CreateDirectory(Setting.ImageDirectory);
            Environment.SetEnvironmentVariable("SCANNER_PAGES", Sheets);
            System.Windows.Forms.WindowsFormsSynchronizationContext.AutoInstall = false; // as Program.Main does
        }

        public virtual void Dispose()
        {
            Environment.SetEnvironmentVariable("SCANNER_PAGES", null);
            // A recursive delete removes everything the test wrote, including the settings file.
            Directory.Delete(Root, true);
        }

        protected static string Page(string name)
        {
            // Nothing adds a separator here, so name "1" gives ImageDirectory + "1" + Extension.
            return Setting.ImageDirectory + name + FileManagement.Extension;
        }

        /// <summary>A PNG of the given size, filled with one colour, with a black top left pixel.</summary>
        protected static void WriteImage(string path, int width, int height, Color fill)
        {
            using (var bitmap = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(fill);
                bitmap.SetPixel(0, 0, Color.Black);
                bitmap.Save(path, ImageFormat.Png);
            }
        }

        protected void WriteSheets(params Size[] sizes)
        {
            // Sheets are numbered from zero: sheet0.png, sheet1.png and so on.
            for (int i = 0; i < sizes.Length; i++)
                WriteImage(Path.Combine(Sheets, "sheet" + i + ".png"), sizes[i].Width, sizes[i].Height, Color.Red);
        }

        protected static void WritePages(params Size[] sizes)
        {
            // Pages are numbered from one, so two sizes give pages "1" and "2".
            for (int i = 0; i < sizes.Length; i++)
                WriteImage(Page((i + 1).ToString()), sizes[i].Width, sizes[i].Height, Color.FromArgb(200, 100, 50));
        }

        protected static Bitmap ReadImage(string path)
        {
            // Loading from copied bytes keeps GDI+ from locking the file, so Dispose can still
            // delete the folder.
            return new Bitmap(new MemoryStream(File.ReadAllBytes(path)));
        }

        protected static Size SizeOf(string base64)
        {
            // Decodes the base64 text to an image only to measure its size.
            using (var image = Image.FromStream(new MemoryStream(Convert.FromBase64String(base64))))
                return image.Size;
        }
    }
}
