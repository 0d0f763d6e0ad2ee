/*
 * Holds scanner options as plain settable properties with no defaults or checks, and Messages
 * stays null until assigned.
 */
namespace ScannerLibrary
{
    public class ScannerSetting
    {
        /// <summary>
        /// This is an int rather than a bool, so any integer value is kept as given.
        /// </summary>
        public int IsFirstSeenNewScanner { get; set; }

        public string ScannerId { get; set; }

        public int Resolution { get; set; }

        public int PageSize { get; set; }

        public int Color { get; set; }

        public int ScannerType { get; set; }

        public int Port { get; set; }

        public int UnSavedFile { get; set; }

        public int OutPutType { get; set; }

        public bool ShowUI { get; set; }

        public System.Collections.Generic.List<string> Messages { get; set; }
    }
}
