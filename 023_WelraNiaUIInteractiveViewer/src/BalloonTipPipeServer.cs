/*
 * Serves one inbound named-pipe message per call to Listen and shows it in the tray. Listen
 * creates an asynchronous server stream and starts waiting for a client. When a client connects,
 * the callback reads one chunk, decodes it as UTF-8 into NotificationData, and either updates the
 * tray tooltip or shows a new alert. It then closes the pipe, so Listen must be called again to
 * accept the next message. Stop clears the running flag and closes any pending stream.
 */
using System;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using WelraNia.UI.InteractiveViewer.Utils;
using WelraNia.UI.Tray;
using WelraNia.Common.UI;

namespace WelraNia.UI.InteractiveViewer
{
    /// <summary>
    /// The Obsolete attribute has its error argument set to true, so any code that uses this class
    /// fails to compile.
    /// </summary>
    [Obsolete("This class is obsoleted.", true)]
    internal class BalloonTipPipeServer
    {
        #region Threading

        /// <summary>
        /// Guards m_bRunning and the creation of m_oPipeServer; Listen, Stop and IsListening read
        /// the flag under it.
        /// </summary>
        private readonly object m_oObjectLock = new object();

        #endregion
        #region Private Members

        /// <summary>
        /// Used as the pipe's in and out buffer sizes and as the size of the single read in the
        /// callback, so a message is limited to what one read of this many bytes returns.
        /// </summary>
        internal const int m_ciBufferSize = 10240; //1024 * 10. //largest buffer size in KB.
        public string m_strPipeName;
        /// <summary>
        /// True from a successful BeginWaitForConnection until the connection callback finishes or
        /// Stop runs.
        /// </summary>
        private bool m_bRunning;
        /// <summary>
        /// The stream of the current listen cycle; the callback works on the stream it receives as
        /// async state, and Stop uses this field.
        /// </summary>
        private NamedPipeServerStream m_oPipeServer;

        #endregion

        #region Constructor
        /// <summary>
        /// Creates BalloonTipPipeServer instance.
        /// </summary>
        /// <param name="strPipeName">Name of the pipe.</param>
        public BalloonTipPipeServer(string strPipeName)
        {
            m_strPipeName = strPipeName;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Wait for connections.
        /// </summary>
        public void Listen()
        {
            Debugger.Instance.Log(this, "-> Listen()");
            bool bIsRunning = false;
            lock (m_oObjectLock) { bIsRunning = m_bRunning; }
            // Returns early so a second call does not create another server stream while one is
            // still waiting.
            if (bIsRunning)
            {
                Debugger.Instance.Log(this, "BalloonTipPipeServer is already running.");
                Debugger.Instance.Log(this, "<- Listen()");
                return;
            }
            try
            {
                lock (m_oObjectLock)
                {
                    Debugger.Instance.Log(this, "Asynch Pipe Server is being created.");
                    // Inbound only, byte mode, and asynchronous so BeginWaitForConnection can be
                    // used; up to Environment.ProcessorCount instances of this pipe name may exist
                    // at once.
                    m_oPipeServer = new NamedPipeServerStream(m_strPipeName, PipeDirection.In, Environment.ProcessorCount,
                        PipeTransmissionMode.Byte, PipeOptions.Asynchronous, m_ciBufferSize, m_ciBufferSize);
                    Debugger.Instance.Log(this, "Asynch Pipe Server is listening for a connection.");
                    // The stream is passed as the async state so the callback ends the wait on the
                    // very stream it was started on.
                    m_oPipeServer.BeginWaitForConnection(new AsyncCallback(WaitForConnectionCallBack), m_oPipeServer);
                    Debugger.Instance.Log(this, "Listening...");
                    // Set only after the wait has begun, so an exception in creation or
                    // BeginWaitForConnection leaves the server reported as not listening.
                    m_bRunning = true;
                }
            }
            catch (Exception ex)
            {
                string strMsg = string.Format("Listen: An error occurred: {0}\r\n{1}", ex.Message, ex.StackTrace);
                Debugger.Instance.Log(this, strMsg);
            }
            Debugger.Instance.Log(this, "<- Listen()");
        }

        /// <summary>
        /// An async method to receive tip request form client and
        /// show it in a windows tray balloon tooltip.
        /// </summary>
        /// <param name="iar"></param>
        private void WaitForConnectionCallBack(IAsyncResult iar)
        {
            Debugger.Instance.Log(this, "-> WaitForConnectionCallBack()");

            // Runs once a client connects or the stream is closed; if ending the wait throws, for
            // example after Stop closed the stream, the outer catch logs it and the outer finally
            // still resets the state.
            try
            {
                // Get the pipe
                NamedPipeServerStream pipeServer = (NamedPipeServerStream)iar.AsyncState;
                // End waiting for the connection
                pipeServer.EndWaitForConnection(iar);
                Debugger.Instance.Log(this, "Client is connected.");

                byte[] byBuf = new byte[m_ciBufferSize];
                // One Read of up to m_ciBufferSize bytes; iSize limits decoding to the bytes
                // actually received, and nothing further is read before the pipe is closed.
                int iSize = pipeServer.Read(byBuf, 0, byBuf.Length);
                string strBuf = System.Text.Encoding.UTF8.GetString(byBuf, 0, iSize);
                Debugger.Instance.Log(this, strBuf + Environment.NewLine);
                // Errors in decoding or in the tray calls are logged here as warnings so that the
                // finally block still disconnects and closes the pipe.
                try
                {
                    //Parse notification data.
                    NotificationData nData = NotificationData.Decode(strBuf);
                    //Update or Show Balloon Tip
                    if (nData.TipType == 0) // Update
                    {
                        // TipType 0 updates the existing tooltip, casting TipIcon to the tray icon
                        // enum; any other TipType shows a new alert, which takes only the title
                        // and text.
                        VrsTrayManager.Instance.UpdateVrsTrayTooltip(nData.TipText, nData.TipTitle,
                                                                     (VrsTrayBalloonTipIconType)nData.TipIcon);
                    }
                    else //Show NEW alert
                    {
                        VrsTrayManager.Instance.ShowAlert(nData.TipTitle, nData.TipText);
                    }
                    // Timeout is only logged; neither tray call uses it.
                    Debugger.Instance.Log(null, string.Format("HandleTipRequestThread: {0}, {1}, {2}, {3}, {4}", nData.TipType,
                        nData.Timeout, nData.TipText, nData.TipTitle, nData.TipIcon));
                }
                catch (Exception ex)
                {
                    string strMsg = string.Format("WaitForConnectionCallBack: Warning - An error occurred while showing an alert: {0} - {1}",
                                                ex.GetType().FullName, ex.Message);
                    Debugger.Instance.Log(this, strMsg);
                }
                finally
                {
                    Debugger.Instance.Log(this, "Kills the original sever and stop listening.");
                    // Closing here ends this listen cycle; no new wait is started.
                    pipeServer.Disconnect();
                    pipeServer.Close();
                    pipeServer = null;

                    Debugger.Instance.Log(this, "BalloonTipPipeServer is stopped.");
                }
            }
            catch (Exception ex)
            {
                string strMsg = string.Format("WaitForConnectionCallBack: Warning - An error occurred: {0} - {1}\r\n{2}",
                                                ex.GetType().FullName, ex.Message, ex.StackTrace);
                Debugger.Instance.Log(this, strMsg);
            }
            finally
            {
                lock (m_oObjectLock)
                {
                    // Cleared on every outcome, so IsListening turns false and a later Listen can
                    // create a fresh stream.
                    m_bRunning = false;
                }
                m_oPipeServer = null;
            }

            Debugger.Instance.Log(this, "<- WaitForConnectionCallBack()");
        }
        /// <summary>
        /// Gets a value indicating whether the server pipe is listening for a client connection or not.
        /// </summary>
        public bool IsListening
        {
            // Reads the flag under the same lock that Listen and Stop use.
            get
            {
                bool bIsRunning = false;
                lock (m_oObjectLock) { bIsRunning = m_bRunning; }
                return bIsRunning;
            }
        }

        /// <summary>
        /// Gracefully shutdown the showpipe server.
        /// </summary>
        public void Stop()
        {
            Debugger.Instance.Log(this, "-> Stop()");
            bool bIsRunning = false;
            lock (m_oObjectLock) { bIsRunning = m_bRunning; }

            if (!bIsRunning)
            {
                Debugger.Instance.Log(this, "The pipe server is already stopped.");
                Debugger.Instance.Log(this, "<- Stop()");
                return;
            }
            // The flag is cleared before closing, so IsListening reports false even if
            // disconnecting throws.
            lock (m_oObjectLock)
            {
                m_bRunning = false;
                if (m_oPipeServer != null)
                {
                    Debugger.Instance.Log(this, "The pipe server is running.");
                    try
                    {
                        // Disconnect is only tried when a client is connected; a stream that is
                        // still waiting goes straight to Close in the finally block.
                        if (m_oPipeServer.IsConnected)
                        {
                            Debugger.Instance.Log(this, "The pipe server is being disconnected.");
                            m_oPipeServer.Disconnect();
                        }
                    }
                    catch (Exception ex)
                    {
                        string strMsg = string.Format("Stop: An error occurred: {0}\r\n{1}", ex.Message, ex.StackTrace);
                        Debugger.Instance.Log(this, strMsg);
                    }
                    finally
                    {
                        // Close runs whether or not Disconnect threw; clearing the field is left
                        // to the callback.
                        m_oPipeServer.Close();
                        Debugger.Instance.Log(this, "Closed the pipe server.");
                    }
                }
            }
            Debugger.Instance.Log(this, "<- Stop()");
        }
        #endregion
    }
}
