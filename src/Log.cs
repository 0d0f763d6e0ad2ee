/*
 * Wraps a message and its type in a result stamped with the current local time, keeping only hour,
 * minute and second.
 */
using System;

namespace ScannerLibrary
{
    public partial class Log
    {
        public MessageResult SetMessage(string message, MessageType type)
        {
            System.DateTime now = System.DateTime.Now;
            return new MessageResult
            {
              Message = message,
              Type = type,
              DateTime = string.Format(TimeFormat, now.Hour, now.Minute, now.Second)
            };
        }
    }
}
