using System;
using System.IO;

namespace ExamSystem.Helper
{
    /// <summary>
    /// 日志：程序目录 Log\yyyy-MM-dd.log
    /// </summary>
    public class SaveLog
    {
        private static readonly object LockObj = new object();

        /// <summary>
        /// 追加一行带时间的日志，出错时忽略
        /// </summary>
        public static void WriteLog(string msg)
        {
            try
            {
                lock (LockObj)
                {
                    string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + msg + Environment.NewLine);
                }
            }
            catch
            {
            }
        }
    }
}
