using System;
using System.IO;

namespace MelbeRo.Utils
{
    /// <summary>
    /// Plain text log: each call appends one line to the file. An empty path writes nothing.
    /// </summary>
    public class Log
    {
        string _LogFilePath;

        public Log(string logFilePath)
        {
            _LogFilePath = logFilePath;
        }

        public void EscribirEnLog(string line)
        {
            if (string.IsNullOrEmpty(_LogFilePath))
                return;
            File.AppendAllText(_LogFilePath, line + Environment.NewLine);
        }
    }
}
