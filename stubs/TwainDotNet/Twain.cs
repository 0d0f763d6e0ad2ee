// Stand-in for the TwainDotNet library and the TWAIN driver behind it (not the real library).
// It offers one source, whose sheets are the image files in the folder named by the environment
// variable SCANNER_PAGES, in name order: a feeder scan transfers them all, a flatbed scan the first.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using TwainDotNet.WinFroms;

namespace TwainDotNet
{
    public class Twain
    {
        private const string StandInSourceName = "TWAIN-1";
        private string selectedSource = StandInSourceName;

        public Twain(WinFormsWindowMessageHook messageHook)
        {
        }

        public event EventHandler<TransferImageEventArgs> TransferImage;

        public event EventHandler ScanningComplete;

        public IEnumerable<string> SourceNames
        {
            get { return new[] { StandInSourceName }; }
        }

        public void SelectSource(string sourceName)
        {
            if (sourceName != StandInSourceName)
                throw new TwainException("Error selecting the source: " + sourceName);
            selectedSource = sourceName;
        }

        public void StartScanning(ScanSettings settings)
        {
            string folder = Environment.GetEnvironmentVariable("SCANNER_PAGES");
            List<string> sheets = string.IsNullOrEmpty(folder) || !Directory.Exists(folder)
                ? new List<string>()
                : Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).ToList();
            if (sheets.Count == 0)
                throw new TwainException("No paper in the feeder of " + selectedSource);
            if (!settings.UseDocumentFeeder)
                sheets = sheets.Take(1).ToList();

            foreach (string sheet in sheets)
                TransferImage?.Invoke(this, new TransferImageEventArgs(new Bitmap(new MemoryStream(File.ReadAllBytes(sheet)))));
            ScanningComplete?.Invoke(this, EventArgs.Empty);
        }
    }

    public class TransferImageEventArgs : EventArgs
    {
        public TransferImageEventArgs(Bitmap image)
        {
            Image = image;
        }

        public Bitmap Image { get; private set; }
    }

    public class TwainException : Exception
    {
        public TwainException(string message) : base(message)
        {
        }
    }
}

namespace TwainDotNet.WinFroms
{
    public class WinFormsWindowMessageHook
    {
        public WinFormsWindowMessageHook(System.Windows.Forms.Form window)
        {
        }
    }
}
