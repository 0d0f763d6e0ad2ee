using System;

namespace ScannerLibrary
{
    /// <summary>
    /// 返回结果消息类
    /// </summary>
    public class MessageResult
    {
        /// <summary>
        /// 消息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 消息时间
        /// </summary>
        public string DateTime { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public MessageType Type { get; set; }
    }
}
