/*
 * Supplies the library's version, module name and error message texts as shared string constants.
 */
namespace ScannerLibrary
{
    public class Constants
    {
        public const string ScannerVersion = "1.0.0";
        public const string ModuleName = "ScannerLibMe";
        public const string InitializeError = "The TWAIN scanner could not be initialized.";
        public const string Scanning = "Scanning failed: ";
    }
}
