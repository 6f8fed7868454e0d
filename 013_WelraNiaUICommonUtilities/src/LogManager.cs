/*
 * A process-wide logger that appends timestamped lines to a text file and rotates the file once it
 * grows past a size cap. GetInstance creates the single shared instance on first use. Initialize
 * must then set the folder, the file names and the minimum level, because Log writes to the path
 * it sets. The public Log overloads pick the message text and whether a source and thread prefix
 * is added. The private Log then filters by level, rotates the file and appends the line under a
 * writer lock. When a write fails, it shows a message box and writes to the Windows event log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace WelraNia.UI.Common.Utilities
{
    public class LogManager
    {
        private const string cm_strLogFileName = "log.txt";
        private const string cm_strPrevLogFileName = "logPrev.txt";

        private static volatile LogManager m_logManager = null;
        private static readonly object m_oInstanceLock = new object();
        /// <summary>
        /// Rotation threshold in bytes, 1024 * 1024 = 1,048,576. Rotation happens on the first
        /// write after the length exceeds this, so the file can end up one line larger than the
        /// threshold.
        /// </summary>
        private int m_cnLogFileLen = (1024 * 1024); // 1 Mb

        /// <summary>
        /// Name of the single backup file. Each rotation replaces it, so at most the current file
        /// and one previous file exist.
        /// </summary>
        private string m_strPrevLogFileName = string.Empty;
        private LogLevel m_eLogLevel = LogLevel.Application; // default
        private string m_strLogFilePath;
        private string m_strLogFullFileName;
        /// <summary>
        /// Only writer locks are ever taken, so this works as a mutual-exclusion lock with timeouts
        /// for threads in this process.
        /// </summary>
        private ReaderWriterLock m_oReaderWriterLock = new ReaderWriterLock();

        private string m_strAppName = string.Empty;
        #region Properties

        public string LogFilePath
        {
            get { return m_strLogFilePath; }
            set { m_strLogFilePath = value; }
        }

        public string LogFullFileName
        {
            get { return m_strLogFullFileName; }
            set { m_strLogFullFileName = value; }
        }

        public LogLevel LogLevel
        {
            get { return m_eLogLevel; }
            set { m_eLogLevel = value; }
        }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Replaces any existing shared instance with a new one, which drops its path and level.
        /// GetInstance calls this only when no instance exists yet.
        /// </summary>
        public static LogManager CreateInstance()
        {
            m_logManager = new LogManager();
            return m_logManager;
        }

        public static LogManager GetInstance()
        {
            if (m_logManager == null)
            {
                lock (m_oInstanceLock)
                {
                    if (m_logManager == null)
                    {
                        return CreateInstance();
                    }
                }
            }
            return m_logManager;
        }

        public void Initialize(string strAppName, string strLogFilePath, LogLevel oLogLevel)
        {
            Initialize(cm_strLogFileName, cm_strPrevLogFileName, strAppName, strLogFilePath, oLogLevel);
        }

        /// <summary>
        /// Combines the file name with the folder and creates the folder if it is missing.
        /// LogFullFileName is changed under the writer lock only when it differs, waiting up to
        /// 60000 ms for the lock. If that fails, it tries an event-log entry whose source includes
        /// the exception message. The outer catch swallows everything, so Initialize itself never
        /// throws.
        /// </summary>
        public void Initialize(string strLogFileName, string strPrevLogFileName, string strAppName, string strLogFilePath, LogLevel oLogLevel)
        {
            try
            {
                m_strPrevLogFileName = strPrevLogFileName;
                this.m_strAppName = strAppName;
                string strLogFullFileName = Path.Combine(strLogFilePath, strLogFileName);
                this.LogFilePath = strLogFilePath;
                this.LogLevel = oLogLevel;

                if (!Directory.Exists(strLogFilePath))
                {
                    Directory.CreateDirectory(strLogFilePath);
                }

                if (strLogFullFileName != this.LogFullFileName)
                {
                    try
                    {
                        m_oReaderWriterLock.AcquireWriterLock(60000);
                        try
                        {
                            this.LogFullFileName = strLogFullFileName;
                        }
                        finally
                        {
                            m_oReaderWriterLock.ReleaseWriterLock();
                        }
                    }
                    catch (Exception ex)
                    {
                        EventLog eventLog = new EventLog();
                        eventLog.Source = this.m_strAppName + ": " + ex.Message;
                        switch (oLogLevel)
                        {
                            case LogLevel.Debug:
                            case LogLevel.Error:
                            case LogLevel.Fatal:
                                eventLog.WriteEntry("Writing to event log.", EventLogEntryType.Error);
                                break;
                            case LogLevel.Warning:
                                eventLog.WriteEntry("Writing to event log.", EventLogEntryType.Warning);
                                break;
                            default:
                                eventLog.WriteEntry("Writing to event log.", EventLogEntryType.Information);
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // it's really ok
            }
        }

        /// <summary>
        /// Resets only the minimum level; the file path and names stay as they were.
        /// </summary>
        public void Exit()
        {
            this.LogLevel = LogLevel.Application;
        }

        /// <summary>
        /// A null exception writes nothing. Debug, Info, Method and Warning log the stack trace
        /// only. Error and Fatal log the whole inner-exception chain. Any other level passes an empty
        /// message on.
        /// </summary>
        public void Log(object oSource, Exception exception, LogLevel eLogLevel)
        {
            if (exception == null)
                return;

            string strLogMessage = string.Empty;
            switch (eLogLevel)
            {
                case LogLevel.Debug:
                case LogLevel.Info:
                case LogLevel.Method:
                case LogLevel.Warning:
                    strLogMessage = exception.StackTrace;
                    break;
                case LogLevel.Error:
                case LogLevel.Fatal:
                    strLogMessage = this.GetExceptionMessageChain(exception);
                    break;
            }
            Log(oSource, strLogMessage, eLogLevel);
        }

        /// <summary>
        /// Only Debug gets the source-type and thread-ID prefix; every other level is written
        /// without it.
        /// </summary>
        public void Log(object oSource, string strLogMessage, LogLevel eLogLevel)
        {
            bool bWithThreadInfo = false;
            switch (eLogLevel)
            {
                case LogLevel.Debug:
                    bWithThreadInfo = true;
                    break;
                case LogLevel.Error:
                case LogLevel.Info:
                case LogLevel.Method:
                case LogLevel.Warning:
                    bWithThreadInfo = false;
                    break;
            }
            Log(oSource, strLogMessage, eLogLevel, bWithThreadInfo);
        }
        #endregion Public Methods

        #region Private Methods

        private void Log(object oSource, string strLogMessage, LogLevel eLogLevel, bool bWithThreadInfo)
        {
            // Filtering relies on the numeric order of LogLevel values, so a message is dropped
            // when its level is below the configured minimum.
            if (eLogLevel < this.LogLevel)
                return;

            try
            {
                // The lock waits up to 30000 ms. A timeout throws, which leads to the catch below.
                this.m_oReaderWriterLock.AcquireWriterLock(30000);

                string strPrevLogFullFileName = Path.Combine(this.LogFilePath, this.m_strPrevLogFileName);
                if (File.Exists(this.LogFullFileName))
                {
                    FileInfo fileInfo = new FileInfo(this.LogFullFileName);
                    // Past the cap, the current file replaces the previous backup and a new empty
                    // current file is created. If no current file exists yet, one is created as
                    // well.
                    if (fileInfo.Length > this.m_cnLogFileLen)
                    {
                        if (File.Exists(strPrevLogFullFileName))
                        {
                            File.Delete(strPrevLogFullFileName);
                        }
                        // rename the file to the previous one
                        fileInfo.MoveTo(strPrevLogFullFileName);
                        // and create empty one for the new log
                        using (FileStream fs = File.Create(this.LogFullFileName))
                        {
                            fs.Close();
                        }
                    }
                }
                else
                {
                    using (FileStream fs = File.Create(this.LogFullFileName))
                    {
                        fs.Close();
                    }
                }

                // Each call opens, appends one line and closes the file while still holding the
                // lock, so lines from different threads do not interleave.
                StreamWriter sw = File.AppendText(this.LogFullFileName);
                string strThreadInfo = bWithThreadInfo ? string.Format("[Source: {0}, ThreadID: {1}] ",
                    oSource != null ? oSource.GetType().ToString() : string.Empty, Thread.CurrentThread.ManagedThreadId) :
                    string.Empty;
                // Each line has the form "MM-dd-yyyy HH:mm:ss.fff Level: [prefix]message", using
                // local time.
                string strToLog = string.Format("{0} {1}: {2}{3}",
                    DateTime.Now.ToString("MM-dd-yyyy HH:mm:ss.fff"), eLogLevel,
                    strThreadInfo, strLogMessage);
                sw.WriteLine(strToLog);
                sw.Close();
            }
            catch (Exception ex)
            {
                // Any failure, including a lock timeout, is shown to the user and then written to
                // the event log with an entry type chosen by level.
                MessageBox.Show(ex.Message, "Exception Occurred");
                try
                {
                    EventLog eventLog = new EventLog();
                    eventLog.Source = this.m_strAppName + ": " + ex.Message;
                    switch (eLogLevel)
                    {
                        case LogLevel.Error:
                        case LogLevel.Fatal:
                            eventLog.WriteEntry("Writing to event log.", EventLogEntryType.Error);
                            break;
                        case LogLevel.Warning:
                            eventLog.WriteEntry("Writing to event log.", EventLogEntryType.Warning);
                            break;
                        default:
                            eventLog.WriteEntry("Writing to event log.", EventLogEntryType.Information);
                            break;
                    }
                }
                catch (Exception)
                {
                    // the event log may be unavailable; nothing more can be done here
                }
                MessageBox.Show("Done writing to event log");
            }
            finally
            {
                // The release is guarded because a timed-out acquire does not hold the lock, and
                // releasing a lock that is not held throws.
                if (m_oReaderWriterLock.IsWriterLockHeld)
                    this.m_oReaderWriterLock.ReleaseWriterLock();
            }
        }

        public void Trace(object oSource, string strTraceMessage, bool bTraceCallStack)
        {
            string strSource = (oSource != null) ? oSource.GetType().ToString() : string.Empty;
            if (bTraceCallStack)
            {
                StackTrace stackTrace = new StackTrace(1);
            }
        }

        /// <summary>
        /// Follows the InnerException links and inserts each entry at the front, so the innermost
        /// exception comes first. For example, A wrapping B gives B's block, then a separator line
        /// of equals signs, then A's block.
        /// </summary>
        private string GetExceptionMessageChain(Exception exp)
        {
            List<string> parts = new List<string>();
            while (exp != null)
            {
                parts.Insert(0,
                    string.Format("Source: {0}\r\nMessage: {1}\r\nStack: {2}",
                       exp.Source, exp.Message, exp.StackTrace));

                exp = exp.InnerException;
            }

            return string.Join("\r\n===============\r\n", parts.ToArray());
        }

        #endregion Private Methods
    }
}
