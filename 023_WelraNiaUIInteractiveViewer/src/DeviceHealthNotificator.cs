/*
 * Reads device-health messages from a local inbound named pipe and passes each non-empty parsed
 * message to both the ShowNotification delegate and the MessageArrived event. Initialize must
 * connect the pipe before Start. Start then issues one asynchronous read, and each completed read
 * issues the next while m_running stays true. Stop only clears that flag, so the pending read
 * stays outstanding and its callback does not issue another; Terminate closes the pipe.
 */
using System;
using System.IO.Pipes;
using System.Runtime.Remoting.Messaging;
using WelraNia.UI.Common.Utilities;
using WelraNia.UI.InteractiveViewer.Properties;
using WelraNia.UI.InteractiveViewer.Utils;

namespace WelraNia.UI.InteractiveViewer
{
    internal class DeviceHealthNotificator
    {
        public delegate void ShowNotificationDelegate(string title, string message);

        private NamedPipeClientStream m_pipeDeviceHealthAgent;
        /// <summary>
        /// Reads are limited to this many bytes; the buffer is replaced before each read.
        /// </summary>
        private byte[] m_ReplyDeviceHealthBytes = new byte[500];
        /// <summary>
        /// Keeps GetMessageAsync from starting a second read while one is pending; cleared in the
        /// callback before the next read is issued.
        /// </summary>
        private bool m_isPipeReading;
        private bool m_running;
        private ShowNotificationDelegate m_showNotification;

        public event EventHandler<MessageArrivedEventArgs> MessageArrived;

        public bool Initialize()
        {
            if (m_pipeDeviceHealthAgent == null)
                m_pipeDeviceHealthAgent = new NamedPipeClientStream(".", "dorvolinDevHealthManagerIn", PipeDirection.In);

            // Connects only if not already connected, so repeated Initialize calls reuse the same
            // stream.
            if (!m_pipeDeviceHealthAgent.IsConnected && !ConnectPipe())
                return false;

            return true;
        }

        public void Terminate()
        {
            if (m_pipeDeviceHealthAgent != null)
                m_pipeDeviceHealthAgent.Close();
        }

        public void Start()
        {
            if (m_pipeDeviceHealthAgent == null || !m_pipeDeviceHealthAgent.IsConnected)
            {
                Debugger.Instance.Log(this, "Pipe is not initialized.");
                return;
            }

            if (m_running)
                return;

            m_running = true;
            GetMessageAsync();
        }

        public void Stop()
        {
            if (!m_running)
                return;

            m_running = false;
        }

        private bool ConnectPipe()
        {
            try
            {
                // Waits up to one second; only a timeout is turned into false, and other
                // connection errors propagate to the caller of Initialize.
                m_pipeDeviceHealthAgent.Connect(1000);
            }
            catch (TimeoutException)
            {
                return false;
            }

            return true;
        }

        private void GetMessageAsync()
        {
            if (m_isPipeReading)
                return;

            m_isPipeReading = true;
            // A fresh zeroed buffer keeps bytes of a longer earlier message out of the tail, since
            // the callback converts the whole buffer rather than just the count read.
            m_ReplyDeviceHealthBytes = new byte[500];
            m_pipeDeviceHealthAgent.BeginRead(m_ReplyDeviceHealthBytes, 0, m_ReplyDeviceHealthBytes.Length,
                GetMessageCallBack, m_isPipeReading);
        }

        private void GetMessageCallBack(IAsyncResult result)
        {
            try
            {
                Commons.SetVrsLanguage();

                if (m_pipeDeviceHealthAgent.EndRead(result) == 0)
                {
                    // The agent has gone: its pipe gives nothing more.
                    m_running = false;
                }
                var ar = result as AsyncResult;
                m_isPipeReading = false;

                // Also false after Stop, so the read that was pending at that time ends the chain
                // here without delivering its data.
                if (m_running)
                {
                    var readData = DeviceHealthUtils.ByteArrayToString(m_ReplyDeviceHealthBytes);
                    readData = DeviceHealthUtils.ParseMessage(readData, true);
                    if (!string.IsNullOrEmpty(readData))
                    {
                        // Both the delegate and the event receive the same resource title and the
                        // same text; either may be unset.
                        if (ShowNotification != null)
                            ShowNotification(Resources.DeviceHealth_Error_Title, readData);

                        RaiseMessageArrived(Resources.DeviceHealth_Error_Title, readData);
                    }
                    GetMessageAsync();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from EndRead or a handler, is logged, and no
                // further read is issued.
                Debugger.Instance.Log(this, ex);
            }
        }

        private void RaiseMessageArrived(string title, string message)
        {
            if (MessageArrived != null)
            {
                MessageArrived(this,
                               new MessageArrivedEventArgs(title, message));
            }
        }

        public ShowNotificationDelegate ShowNotification
        {
            get { return m_showNotification; }
            set { m_showNotification = value; }
        }
    }

    /// <summary>
    /// Carries one notification's title and message to MessageArrived handlers.
    /// </summary>
    public class MessageArrivedEventArgs : EventArgs
    {
        public string Title = string.Empty;
        public string Message = string.Empty;
        public MessageArrivedEventArgs(string title, string message)
        {
            Title = title;
            Message = message;
        }
    }
}
