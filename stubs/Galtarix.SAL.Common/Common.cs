/*
 * Stand-in for the SAL common library (Galtarix.SAL.Common), written from the licence server's
 * calls: a background worker that calls DoWork on its own thread every period until it is stopped
 * (exceptions go to HandleException), and the event logger, which writes its entries to the
 * standard error stream (there is no Windows event log here).
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace Galtarix.SAL.Common
{
    public abstract class SABackgroundWorker
    {
        private readonly TimeSpan m_oDelayTime;
        private readonly ThreadPriority m_ePriority;
        private readonly ManualResetEvent m_oStop = new ManualResetEvent(false);
        private Thread m_oThread;

        protected SABackgroundWorker(TimeSpan oDelayTime, ThreadPriority ePriority)
        {
            m_oDelayTime = oDelayTime;
            m_ePriority = ePriority;
        }

        /// <summary>Starts the thread; DoWork runs once every delay time.</summary>
        public void OnStart()
        {
            m_oStop.Reset();
            m_oThread = new Thread(Run) { IsBackground = true, Priority = m_ePriority, Name = GetBackgroundThreadName() };
            m_oThread.Start();
        }

        /// <summary>Stops the thread and waits for it to end.</summary>
        public void OnStop()
        {
            m_oStop.Set();
            if (m_oThread != null && m_oThread != Thread.CurrentThread)
                m_oThread.Join();
            m_oThread = null;
        }

        private void Run()
        {
            while (!m_oStop.WaitOne(m_oDelayTime))
            {
                try
                {
                    // DoWork returns true when the worker has nothing more to do.
                    if (DoWork())
                        return;
                }
                catch (Exception oException)
                {
                    HandleException(oException);
                }
            }
        }

        protected abstract bool DoWork();

        protected abstract void HandleException(Exception oException);

        protected abstract string GetBackgroundThreadName();
    }

    public static class SAEventLogger
    {
        public static void WriteToEventLog(string strMessage, EventLogEntryType eType)
        {
            Console.Error.WriteLine("{0:s} {1}: {2}", DateTime.Now, eType, strMessage);
        }

        public static void WriteErrorToEventLog(string strMessage)
        {
            WriteToEventLog(strMessage, EventLogEntryType.Error);
        }
    }
}
