/*
 * Carries a scan's image result strings and message results; both lists start null until assigned.
 */
namespace ScannerLibrary
{
    public class ScanResult
    {
        public System.Collections.Generic.List<string> ImageResults { get; set; }

        public System.Collections.Generic.List<MessageResult> Messages { get; set; }
    }
}
