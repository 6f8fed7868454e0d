/*
 * Hosts a process-wide listener that turns messages written to a fixed named pipe into tray
 * notifications. Start creates the single instance, and its constructor starts a BackgroundWorker
 * that waits one second and then loops. Each pass opens a one-instance inbound pipe, waits for a
 * client with the cancellation token, reads one chunk, hands it to ShowTrayTooltip, and disposes
 * the pipe before the next pass. Stop and Dispose cancel the shared token, which ends the pending
 * wait and the loop. Dispose also releases the worker and the token source and clears the
 * singleton.
 */
using System;
using System.ComponentModel;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using WelraNia.UI.InteractiveViewer.Utils;
using WelraNia.UI.Tray;
using WelraNia.Common.UI;

namespace WelraNia.UI.InteractiveViewer
{
    public class BalloonTipServer : IDisposable
    {
        #region Threading
        /// <summary>
        /// Guards creation and clearing of the singleton, and also the read in IsServerBusy.
        /// </summary>
        private static object sm_oLock = new object();
        private static BalloonTipServer sm_oInstance = null;
        #endregion

        #region Private Members
        /// <summary>
        /// Clients must connect to this exact name; each pass of the loop recreates the server end
        /// under it.
        /// </summary>
        public const string PIPE_NAME = "dorvolinTrayMessagePipe";
        private BackgroundWorker m_oBackgroundWorker;
        private CancellationTokenSource m_oCtS;
        private bool m_bDisposed;
        /// <summary>
        /// Set true when the loop starts and false in RunWorkerCompleted; volatile because it is
        /// written on the worker's thread and read from others.
        /// </summary>
        private volatile bool m_bServerBusy;

        #endregion
        #region private Fields

        /// <summary>
        /// Size of the one read per connection; only what that single read of up to 10240 bytes
        /// returns is decoded.
        /// </summary>
        private const int m_ciBufferSize = 10240; //1024 * 10. //largest buffer size in KB.

        #endregion
        #region Public

        /// <summary>
        /// Returns the existing instance if there is one, so repeated calls never start a second
        /// worker. After Stop the same instance is returned with its loop ended; only Dispose
        /// clears it. Returns null if construction throws.
        /// </summary>
        public static BalloonTipServer Start()
        {
            try
            {
                lock (sm_oLock)
                {
                    if (sm_oInstance == null)
                    {
                        sm_oInstance = new BalloonTipServer();
                    }
                }
                return sm_oInstance;
            }
            catch (Exception ex)
            {
                Debugger.Instance.Log(null, "Could not start BalloonTipServer: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Copied from m_oCtS in the constructor; the loop polls this copy and passes it to the
        /// wait calls, so cancelling m_oCtS stops the loop.
        /// </summary>
        private CancellationToken m_canceltoken = CancellationToken.None;


        #endregion
        #region Constructor
        private BalloonTipServer()
        {
            // The token source must exist before RunWorkerAsync, since the worker reads
            // m_canceltoken as soon as it runs.
            m_oCtS = new CancellationTokenSource();
            m_canceltoken = m_oCtS.Token;
            m_oBackgroundWorker = new BackgroundWorker();
            m_oBackgroundWorker.WorkerSupportsCancellation = true;
            m_oBackgroundWorker.WorkerReportsProgress = true;
            m_oBackgroundWorker.DoWork += BackgroundWorker_DoWork;
            m_oBackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            // The argument is the delay in milliseconds that DoWork sleeps before hosting begins.
            m_oBackgroundWorker.RunWorkerAsync(1000);
        }
        #endregion

        #region Private Methods

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var bw = sender as BackgroundWorker;
            int arg = (int)e.Argument;
            System.Threading.Thread.Sleep(arg);
            // Blocks until cancellation; the result is the loop's failure count described at
            // HostsBalloonTipForRequests.
            e.Result = HostsBalloonTipForRequests(bw, 50);
            // The loop returns only after cancellation has been requested, so this marks the run
            // as cancelled and RunWorkerCompleted takes its Cancelled branch.
            e.Cancel = m_canceltoken.IsCancellationRequested;
        }

        /// <summary>
        /// retval goes down by one for each pass whose failure reaches the outer catch, such as
        /// failing to create the pipe. Three such passes give -3, and a run with none returns 0.
        /// Errors inside a connection are logged by the inner handlers and are not counted.
        /// </summary>
        private int HostsBalloonTipForRequests(BackgroundWorker bw, int sleepPeriod)
        {
            int retval = 0;
            Debugger.Instance.Log(this, "-> HostsBalloonTipForRequests().");
            m_bServerBusy = true;
            // Checked once per pass; a cancel during a wait is also seen through the token given
            // to WaitForConnectionAsync and Wait.
            while (!m_canceltoken.IsCancellationRequested)
            {
                try
                {
                    // Allows one server instance of the name, inbound and in byte mode; the using
                    // block disposes it after each message so the next pass can create it again.
                    using (NamedPipeServerStream pipacceptor = new NamedPipeServerStream(PIPE_NAME, PipeDirection.In,
                            1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
                    {
                        try
                        {
                            using (Task pipeconnect = pipacceptor.WaitForConnectionAsync(m_canceltoken))
                            {
                                try
                                {
                                    // Wait throws OperationCanceledException when the token is
                                    // cancelled, and rethrows a connect failure wrapped in an
                                    // AggregateException; both reach the catch below.
                                    pipeconnect.Wait(m_canceltoken);
                                    // Re-checked because the connection may complete just as
                                    // cancellation is requested; in that case nothing is read.
                                    if (!m_canceltoken.IsCancellationRequested)
                                    {
                                        byte[] byBuf = new byte[m_ciBufferSize];
                                        int iSize = pipacceptor.Read(byBuf, 0, byBuf.Length);
                                        ShowTrayTooltip(byBuf, iSize);
                                    }
                                }
                                catch (Exception ex)
                                {

                                    // Cancellation is the normal way the loop ends, so it is
                                    // logged as a stop request rather than as a warning.
                                    if (ex is OperationCanceledException)
                                    {
                                        Debugger.Instance.Log(this, "HostsBalloonTipForRequests: Stop request has been triggerred. The operation was canceled.");
                                    }
                                    else
                                    {
                                        string strMsg = string.Format("HostsBalloonTipForRequests: Warning - An error occurred while showing an alert: {0} - {1}",
                                                ex.Message, Environment.NewLine + ex.StackTrace);
                                        Debugger.Instance.Log(this, strMsg);
                                    }
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // Task.Dispose throws InvalidOperationException for a task that has
                            // not finished, which can happen when Wait returns early by
                            // cancellation; that case is left unlogged.
                            if (!(ex is InvalidOperationException))
                            {
                                Debugger.Instance.Log(this, "HostsBalloonTipForRequests: Exception: " + ex.GetType().ToString() + " " + ex.Message + Environment.NewLine
                                + ex.StackTrace);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Debugger.Instance.Log(this, "HostsBalloonTipForRequests: Exception: " + ex.GetType().ToString() + " " + ex.Message + Environment.NewLine
                                + ex.StackTrace);
                    retval--;
                }
                // Pause between passes, so a failing pass is not retried immediately.
                System.Threading.Thread.Sleep(sleepPeriod);
            }
            Debugger.Instance.Log(this, "<- HostsBalloonTipForRequests().");
            return retval;
        }

        /// <summary>
        /// Decodes only the first nBytesCount bytes as UTF-8 and splits them into NotificationData.
        /// TipType 0 updates the tray tooltip with the text, title and TipIcon cast to the icon
        /// enum, while any other TipType shows a new alert with the title and text. Exceptions are
        /// logged and swallowed so the hosting loop keeps running.
        /// </summary>
        private void ShowTrayTooltip(byte[] byBuf, int nBytesCount)
        {
            Debugger.Instance.Log(this, "-> ShowTrayTooltip().");
            try
            {
                string strBuffer = Encoding.UTF8.GetString(byBuf, 0, nBytesCount);
                Debugger.Instance.Log(this, strBuffer + Environment.NewLine);

                //Parse notification data.
                NotificationData nData = NotificationData.Decode(strBuffer);
                //Update or Show Balloon Tip
                if (nData.TipType == 0) // Update
                {
                    VrsTrayManager.Instance.UpdateVrsTrayTooltip(nData.TipText, nData.TipTitle,
                                                                    (VrsTrayBalloonTipIconType)nData.TipIcon);
                }
                else //Show NEW alert
                {
                    VrsTrayManager.Instance.ShowAlert(nData.TipTitle, nData.TipText);
                }
                Debugger.Instance.Log(this, string.Format("ShowTrayTooltip: {0}, {1}, {2}, {3}, {4}", nData.TipType,
                    nData.Timeout, nData.TipText, nData.TipTitle, nData.TipIcon));
            }
            catch (Exception ex)
            {
                string strMsg = string.Format("ShowTrayTooltip: Warning - An error occurred while showing an alert: {0} - {1}",
                        ex.Message, Environment.NewLine + ex.StackTrace);
                Debugger.Instance.Log(this, strMsg);
            }
            Debugger.Instance.Log(this, "<- ShowTrayTooltip().");
        }


        /// <summary>
        /// Cancelled is tested first because reading e.Result of a cancelled or failed run throws;
        /// on a normal finish Result is the loop's failure count.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Debugger.Instance.Log(this, "-> BackgroundWorker_RunWorkerCompleted()");
            if (e.Cancelled)
            {
                Debugger.Instance.Log(this, "Operation was canceled.");
            }
            else if (e.Error != null)
            {
                string strMsg = string.Format("BackgroundWorker_RunWorkerCompleted: An error occurred: {0}\r\n{1}", e.Error.Message, e.Error.StackTrace);
                Debugger.Instance.Log(this, strMsg);
            }
            else
            {
                string strMsg = string.Format("Result = {0}", e.Result);
                Debugger.Instance.Log(this, strMsg);
            }
            // Cleared on every completion path, so IsServerBusy turns false once the worker has
            // finished.
            m_bServerBusy = false;
            Debugger.Instance.Log(this, "<- BackgroundWorker_RunWorkerCompleted()");
        }



        #endregion
        #region Public Methods

        /// <summary>
        /// Only requests cancellation, at most once; the worker, the token source and the singleton
        /// stay in place until Dispose.
        /// </summary>
        public void Stop()
        {
            Debugger.Instance.Log(this, "-> Stop()");
            // Cancel Background Thread accordingly
            if (m_oCtS != null && !m_oCtS.IsCancellationRequested)
            {
                m_oCtS.Cancel();
            }
            Debugger.Instance.Log(this, "<- Stop()");
        }



        #endregion
        #region Public Properties

        public bool IsServerBusy
        {
            get
            {
                bool bServerBusy = false;
                // Takes the static lock, which is shared with Start and Dispose.
                lock (sm_oLock) { bServerBusy = m_bServerBusy; }
                return bServerBusy;
            }
        }

        #endregion

        #region Dispose Pattern

        /// <summary>
        /// Performs application-defined tasks associated with freeing, 
        /// releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose method, do the deterministic cleanup.
        /// </summary>
        /// <param name="bDisposing">Determine whether the method called by user(true) or runtime(false)</param>
        protected void Dispose(bool bDisposing)
        {
            Debugger.Instance.Log(this, "-> Dispose(bool)");
            // Repeated calls return here, so the token source and worker are released only once.
            if (m_bDisposed)
                return;

            if (m_oCtS != null)
            {
                // Cancelling before disposal ends the pending wait and lets the loop exit; the
                // using block then disposes the token source.
                using (m_oCtS)
                {
                    if (!m_oCtS.IsCancellationRequested)
                        m_oCtS.Cancel();
                    Debugger.Instance.Log(this, "m_oCtS object is being disposed.");
                }
                m_oCtS = null;
            }
            if (m_oBackgroundWorker != null)
            {
                // Dispose of event subscriptions to prevent overhang of object references
                m_oBackgroundWorker.DoWork -= BackgroundWorker_DoWork;
                m_oBackgroundWorker.RunWorkerCompleted -= BackgroundWorker_RunWorkerCompleted;

                // The using block only disposes the worker; it does not wait for DoWork to finish.
                using (m_oBackgroundWorker)
                {
                    Debugger.Instance.Log(this, "m_oBackgroundWorker object is being disposed.");
                }
                m_oBackgroundWorker = null;
            }
            // Clears the singleton only if it still points to this object, so a later Start
            // creates a fresh server.
            lock (sm_oLock) { if (sm_oInstance == this) sm_oInstance = null; }

            m_bDisposed = true;
            Debugger.Instance.Log(this, "<- Dispose(bool)");
        }

        #endregion

    }
}
