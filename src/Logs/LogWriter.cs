/*
 * Appends timestamped text lines to a per-run log file in a logs folder beside the running
 * assembly. It also keeps an in-memory list of status messages and announces each one to
 * subscribers through a static event. The static constructor fixes the file path once, so every
 * write in the process goes to the same file. Each write opens the file for append, writes ASCII
 * bytes and closes it inside one lock. Log formats a whole exception chain and hands it to the
 * string overload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace DIS_SCAN.Logs
{
    public static class LogWriter
    {
        #region "Static Members"

        /// <summary>
        /// Serializes every file write, which also guards the shared fs, bt and sLine fields below.
        /// </summary>
        static readonly object _syncObject = new object();
        private static string vsLogFileName;
        /// <summary>
        /// Scratch state reused by each write overload and only touched while _syncObject is held.
        /// </summary>
        private static FileStream fs;
        private static Byte[] bt;
        private static string sLine;

        /// <summary>
        /// Grows with every UpdateStatusMessage call and is not trimmed anywhere in this class.
        /// </summary>
        public static List<StatusMessage> Messages = new List<StatusMessage>();

        static LogWriter()
        {
            // Runs once, on first use of the class, so the file name reflects that moment rather
            // than the time of each write.
            vsLogFileName = GetLogFileName();
        }

        private static string GetLogFileName()
        {
            // For a first use at 14:05:09 this yields the day folder plus "\140509.log".
            return GetLogPath() + "\\" + DateTime.Now.ToString("HHmmss") + ".log";
        }
        public static string GetLogPath()
        {
            // Resolves the folder holding the executing assembly from its CodeBase URI. It then
            // makes sure a logs folder and a dd-MM-yyyy subfolder exist, creating each level if it
            // is missing.
            string sLogPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            sLogPath = Path.Combine(sLogPath, "logs");
            if (!Directory.Exists(sLogPath))
            {
                Directory.CreateDirectory(sLogPath);
            }
            sLogPath = Path.Combine(sLogPath, DateTime.Now.ToString("dd-MM-yyyy"));
            if (!Directory.Exists(sLogPath))
            {
                Directory.CreateDirectory(sLogPath);
            }
            return sLogPath;
        }

        public static void WriteLog(object sender, Exception ex)
        {
            lock (_syncObject)
            {
                if (vsLogFileName == null)
                {
                    vsLogFileName = GetLogFileName();
                }
                // Append creates the file when it is missing and writes at its end; closing right
                // after the write leaves no handle open between entries.
                fs = File.Open(vsLogFileName, FileMode.Append, FileAccess.Write);
                // Fields are separated by fixed runs of spaces, and the entry ends with CRLF.
                sLine = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + "            " + sender.ToString() + "                    " + ex.Message + "         " + ex.StackTrace + '\r' + '\n';
                // ASCII encoding turns any non-ASCII character into '?'.
                bt = System.Text.Encoding.ASCII.GetBytes(sLine);
                fs.Write(bt, 0, bt.Length);
                fs.Close();
            }
        }

        /// <summary>
        /// Writes the outer exception and then each InnerException as Type, Message and Stack Trace
        /// blocks, all in one log entry. An exception wrapping one inner exception gives two
        /// blocks, outer first.
        /// </summary>
        public static void Log(Exception exception)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.Append("Exception Type" + Environment.NewLine);
            sb.Append(exception.GetType().Name);
            sb.Append(Environment.NewLine + Environment.NewLine);

            sb.Append("Message" + Environment.NewLine);
            sb.Append(exception.Message + Environment.NewLine + Environment.NewLine);

            sb.Append("Stack Trace" + Environment.NewLine);
            sb.Append(exception.StackTrace + Environment.NewLine + Environment.NewLine);

            Exception ex = exception.InnerException;

            while (ex != null)
            {
                sb.Append("Exception Type" + Environment.NewLine);
                sb.Append(ex.GetType().Name);
                sb.Append(Environment.NewLine + Environment.NewLine);

                sb.Append("Message" + Environment.NewLine);
                sb.Append(ex.Message + Environment.NewLine + Environment.NewLine);

                sb.Append("Stack Trace" + Environment.NewLine);
                sb.Append(ex.StackTrace + Environment.NewLine + Environment.NewLine);

                ex = ex.InnerException;
            }

            // The multi-line text goes through the string overload, so only its first line carries
            // the timestamp.
            WriteLog(sb.ToString());

        }

        public static void WriteLog(string ex)
        {
            lock (_syncObject)
            {
                if (vsLogFileName == null)
                {
                    vsLogFileName = GetLogFileName();
                }
                fs = File.Open(vsLogFileName, FileMode.Append, FileAccess.Write);
                // Same append sequence as the sender overload, with three spaces between timestamp
                // and text.
                sLine = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + "   " + ex + '\r' + '\n';
                bt = System.Text.Encoding.ASCII.GetBytes(sLine);
                fs.Write(bt, 0, bt.Length);
                fs.Close();
            }
        }

        public static void WriteLog(Exception ex)
        {
            lock (_syncObject)
            {
                if (vsLogFileName == null)
                {
                    vsLogFileName = GetLogFileName();
                }
                fs = File.Open(vsLogFileName, FileMode.Append, FileAccess.Write);
                // Like the sender overload but without the sender column.
                sLine = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss") + "                    " + ex.Message + "         " + ex.StackTrace + '\r' + '\n';
                bt = System.Text.Encoding.ASCII.GetBytes(sLine);
                fs.Write(bt, 0, bt.Length);
                fs.Close();
            }
        }

        public static void UpdateStatusMessage(string sMessage)
        {
            StatusMessage matusmsg = new StatusMessage(sMessage);
            try
            {
                // The message is stored before the event is raised, so it stays in Messages even
                // if a handler throws; such an exception is logged and not passed to the caller.
                Messages.Add(matusmsg);
                if (StatusChangeEvent != null)
                {
                    StatusChangeEvent(new StatusChangeEventArgs(matusmsg));
                }
            }
            catch (Exception ex)
            {
                WriteLog(ex);
            }
        }
        #endregion

        #region "StatusEvents"
        public delegate void StatusChangeEventHandler(StatusChangeEventArgs e);
        /// <summary>
        /// Raised synchronously on the caller's thread after each status message is stored.
        /// </summary>
        public static event StatusChangeEventHandler StatusChangeEvent;
        #endregion
    }
    #region "Message Class"
    /// <summary>
    /// Holds one status text with the local time it was created; neither value can change after
    /// construction.
    /// </summary>
    public class StatusMessage
    {
        private string _sMessage;
        private DateTime _dMessageDateTime;

        public StatusMessage(string str)
        {
            _sMessage = str;
            _dMessageDateTime = DateTime.Now;
        }

        public string Message
        {
            get { return _sMessage; }
        }

        public DateTime MessageDateTime
        {
            get { return _dMessageDateTime; }
        }

    }
    #endregion

    #region "EventArugmnet"
    /// <summary>
    /// Carries the StatusMessage just added to LogWriter.Messages to StatusChangeEvent handlers.
    /// </summary>
    public class StatusChangeEventArgs : EventArgs
    {
        private StatusMessage _cMsg;
        public StatusChangeEventArgs(StatusMessage msg)
        {
            _cMsg = msg;
        }

        public StatusMessage Message
        {
            get { return _cMsg; }
        }
    }
    #endregion
}
