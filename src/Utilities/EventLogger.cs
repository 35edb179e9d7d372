using System;
using System.IO;
using System.Windows.Forms;

namespace TormeLio.Utilities
{
    /// <summary>
    /// A utility tool to write event logs to a text file.
    /// </summary>
    class EventLogger
    {
        private string logPathName;
        private StreamWriter streamWriter;

        public EventLogger()
        {
            logPathName = Path.GetDirectoryName(Application.ExecutablePath) + "\\EventLog.txt";
        }

        /// <summary>
        /// Logs event
        /// </summary>
        /// <param name="logString">string of the event description</param>
        public void LogEvent(string logString)
        {
            // The file is opened and closed on every call, so no handle stays open between events
            // and ArchiveEventLog can move the file.
            streamWriter = File.AppendText(logPathName);
            // The timestamp uses local time in a 24-hour, sortable format, for example "2024-01-05
            // 14:03:09".
            string timeStr = string.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime.Now);
            streamWriter.WriteLine(timeStr + " " + logString);
            streamWriter.Close();
        }

        /// <summary>
        /// Logs event based on the name of the method calling this function
        /// </summary>
        /// <param name="methodName">Method name</param>
        /// <param name="logString">string of the event description</param>
        public void LogEvent(string methodName, string logString)
        {
            LogEvent(string.Format("[{0}]: {1}", methodName, logString));
        }

        /// <summary>
        /// When the event log file is too large, backs up and archives the log file.
        /// </summary>
        public void ArchiveEventLog()
        {
            if (File.Exists(logPathName))
            {
                FileInfo fileInfo = new FileInfo(logPathName);
                // Archive log when the log size > 10MB (10,000,000 bytes)
                if (fileInfo.Length > 10000000)
                {
                    // Archives go to a subfolder beside the executable, which is created on first
                    // use.
                    string archivePath = Path.GetDirectoryName(Application.ExecutablePath) + "\\EventLogArchive";
                    if (!Directory.Exists(archivePath))
                    {
                        Directory.CreateDirectory(archivePath);
                    }
                    string dateStr = Units.GetDateStr(DateTime.Now, Units.dateFormat, false);
                    // The archive name holds the date and the time, so a second archive on the
                    // same date gets a name of its own.
                    string archiveFileName = archivePath + "\\EventLog_" + dateStr + string.Format("_{0:HHmmss}", DateTime.Now) + ".txt";
                    try
                    {
                        File.Move(logPathName, archiveFileName);
                    }
                    catch (System.Exception ex)
                    {
                        // On failure the message is appended to the log that was too large, so it
                        // keeps growing until a move succeeds.
                        LogEvent("Backup EventLog failed. " + ex.Message);
                    }
                }
            }
        }
    }
}
