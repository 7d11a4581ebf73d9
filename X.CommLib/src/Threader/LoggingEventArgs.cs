using System;

namespace X.CommLib.Threader
{
    /// <summary>
    /// 日志事件
    /// </summary>
    public delegate void LoggingEventHandler(object sender, LoggingEventArgs e);

    /// <summary>
    /// 日志事件参数
    /// </summary>
    public class LoggingEventArgs : EventArgs
    {
        public LoggingEventArgs(string message, Exception exception)
        {
            Message = message;
            Error = exception;
        }

        /// <summary>
        /// 日志内容
        /// </summary>
        public string Message { get; }

        /// <summary>
        /// 相关异常，没有时为 null
        /// </summary>
        public Exception Error { get; }
    }
}
