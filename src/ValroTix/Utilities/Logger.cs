/*
 * One shared instance, made when the class is first used, serves every caller. Each entry holds
 * the local time in the sortable "s" format, then the level name, then the message. Log without a
 * level writes INFO, and LogAndPromptError writes ERROR before blocking on a message box with the
 * same text.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ValroTix.Utilities
{
    public enum LogLevel
    {
        INFO,
        ERROR
    }

    /// <summary>
    /// Appends each entry as one line to a log file in the temp folder.
    /// </summary>
    public class Logger
    {
        private static readonly Logger instance = new Logger();
        private readonly object fileLock = new object();

        private Logger()
        {
            LogFile = Path.Combine(Path.GetTempPath(), "SchemaManager.log");
        }

        public static Logger GetInstance
        {
            get { return instance; }
        }

        public string LogFile { get; private set; }

        public void Log(string message)
        {
            Log(message, LogLevel.INFO);
        }

        public void Log(string message, LogLevel level)
        {
            // Lets only one thread of this process append at a time, so lines from concurrent
            // callers don't interleave.
            lock (fileLock)
            {
                File.AppendAllText(LogFile, string.Concat(DateTime.Now.ToString("s"), " ", level, " ", message, Environment.NewLine));
            }
        }

        public void LogAndPromptError(string message)
        {
            Log(message, LogLevel.ERROR);
            MessageBox.Show(message);
        }
    }
}
