using System;
using System.Text;
using System.Windows.Forms;

namespace Obremex.CommonLib.App
{
    /// <summary>
    /// Appends timestamped lines to log\yyyyMMdd.log beside the executable. A line that cannot be
    /// written is dropped: logging never throws.
    /// </summary>
    public static class Log
    {
        private static readonly object _lock = new object();

        public static void OutputInfo(string message)
        {
            Write("INFO", message);
        }

        public static void OutputDebug(string message)
        {
            Write("DEBUG", message);
        }

        public static void OutputError(string message)
        {
            Write("ERROR", message);
        }

        public static void OutputException(Exception ex)
        {
            Write("EXCEPTION", ex == null ? "" : ex.ToString());
        }

        private static void Write(string level, string message)
        {
            DateTime now = DateTime.Now;
            string folder = Application.StartupPath + "\\log";
            string file = string.Format("{0}\\{1}.log", folder, now.ToString("yyyyMMdd"));
            string line = string.Format("{0} [{1}] {2}\r\n", now.ToString("yyyy-MM-dd HH:mm:ss.fff"), level, message);
            lock (_lock)
            {
                try
                {
                    System.IO.Directory.CreateDirectory(folder);
                    System.IO.File.AppendAllText(file, line, new UTF8Encoding(false));
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
