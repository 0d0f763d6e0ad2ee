/*
 * Declares a property bag with no logic, holding a description, a flag, a From/To range, output
 * bytes, a path and an error message.
 */
namespace ScannerLibrary
{
    public class AttachFileModel
    {
        public string Description { get; set; }
        public bool IsAttachType { get; set; }
        public int From { get; set; }
        public int To { get; set; }
        public byte[] OutPutByte { get; set; }
        public string Path { get; set; }
        public string ErrorMessage { get; set; }

    }
}
