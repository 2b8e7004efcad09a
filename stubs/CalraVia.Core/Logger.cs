// Stand-in for the maker's CalraVia.Core.Logging.Logger, which can't be had here.
using System;
using System.IO;

namespace CalraVia.Core.Logging
{
    /// <summary>Appends time-stamped lines to a log file.</summary>
    public class Logger
    {
        string _fileName;
        object _lock = new object();

        public Logger(string fileName)
        {
            _fileName = fileName;
            string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);
        }

        public void Log(string message)
        {
            lock (_lock)
            {
                File.AppendAllText(_fileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine);
            }
        }

        public void Log(string format, params object[] args)
        {
            Log(string.Format(format, args));
        }

        public void LogException(string where, Exception ex)
        {
            Log(where + " " + ex.ToString());
        }
    }
}
