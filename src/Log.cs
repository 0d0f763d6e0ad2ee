using System;

namespace ScannerLibrary
{
    public partial class Log
    {
        public MessageResult SetMessage(string message, MessageType type)
        {
            MessageResult o = new MessageResult
            {
              Message = message,
              Type = type,
              DateTime = string.Format(TimeFormat, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second)
            };
            return o;
        }
    }
}
