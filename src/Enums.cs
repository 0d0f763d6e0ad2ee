/*
 * Nests option enums for output format, storage, rotate and mirror changes, and attachment kind;
 * Png and Jpeg implicitly take 3 and 4.
 */
namespace ScannerLibrary
{
    public class Enums
    {
        public enum OutputType
        {
            Pdf = 1, Tiff = 2, Png, Jpeg
        }

        public enum Storage
        {
            Main = 1, History = 2
        }

        public enum ChangeType
        {
            RotateLeft90 = 1, RotateRight90, Rotate180, MirrorRight, MirrorBottom
        }

        public enum  AttachFileType
        {
            Document=1,Attach
        }
    }
}
