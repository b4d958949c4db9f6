/*
 * Appends one timestamped line per message to iRemoteTool.log in the program's folder, and one
 * lock serializes writers within this process.
 */
using System;
using System.IO;

namespace ns_mylog
{
    /// <summary>
    /// 程序日志：每条消息带上日期时间，合为一行追加到程序旁的日志文件。
    /// </summary>
    public static class myLog
    {
        public static readonly string LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "iRemoteTool.log");

        private static readonly object _lock = new object();

        public static void Write(string message)
        {
            lock (_lock)
            {
                // Only Environment.NewLine becomes a space, and other line breaks pass through
                // unchanged.
                File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + message.Replace(Environment.NewLine, " ") + Environment.NewLine);
            }
        }
    }
}
