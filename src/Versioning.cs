/*
 * Exposes the library version string taken from Constants.ScannerVersion.
 */
namespace ScannerLibrary
{
    public class Versioning
    {
        public static string GetVersion()
        {
            return Constants.ScannerVersion;
        }
    }
}
