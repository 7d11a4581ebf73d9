using System;
using System.IO;
using X.CommLib.Threader;

namespace X.CommLib.Logs
{
    /// <summary>
    /// 日志文件
    /// </summary>
    public static class LogHelper
    {
        private static readonly object SyncRoot = new object();
        private static readonly string LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt");

        /// <summary>
        /// 将日志追加到程序目录下的 log.txt
        /// </summary>
        public static void WriteLog(object sender, LoggingEventArgs e)
        {
            var line = string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}", DateTime.Now, sender?.GetType().Name, e.Message);
            if (e.Error != null)
            {
                line += Environment.NewLine + e.Error;
            }
            lock (SyncRoot)
            {
                File.AppendAllText(LogFile, line + Environment.NewLine);
            }
        }
    }
}
