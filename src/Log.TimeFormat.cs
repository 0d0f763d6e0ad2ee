namespace ScannerLibrary
{
    public partial class Log
    {
        /// <summary>
        /// Format of a message's time: hour, minute and second.
        /// </summary>
        private const string TimeFormat = "{0:00}:{1:00}:{2:00}";
    }
}
