using System;
using System.Drawing;
using System.Windows.Forms;
using WelraNia.Common.UI;

namespace WelraNia.UI.Tray
{
    /// <summary>
    /// The VRS icon in the system tray: its tooltip and its balloon alerts. The first GetInstance()
    /// must be called on the UI thread; the other members may be called from any thread (the pipe
    /// servers call them from theirs) and run on the thread that created the tray.
    /// </summary>
    public class VrsTrayManager
    {
        private const int BalloonTipTimeout = 5000;

        private static readonly object sm_oLock = new object();
        private static VrsTrayManager sm_oInstance;

        private readonly NotifyIcon m_oNotifyIcon;
        private readonly Control m_oUIThread;

        private VrsTrayManager()
        {
            m_oUIThread = new Control();
            m_oUIThread.CreateControl();
            m_oNotifyIcon = new NotifyIcon();
            m_oNotifyIcon.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            m_oNotifyIcon.Text = Application.ProductName;
        }

        public static VrsTrayManager GetInstance()
        {
            lock (sm_oLock)
            {
                if (sm_oInstance == null)
                {
                    sm_oInstance = new VrsTrayManager();
                }
                return sm_oInstance;
            }
        }

        public static VrsTrayManager Instance
        {
            get { return GetInstance(); }
        }

        public void ShowVrsTray()
        {
            OnUIThread(() => m_oNotifyIcon.Visible = true);
        }

        public void HideVrsTray()
        {
            OnUIThread(() => m_oNotifyIcon.Visible = false);
        }

        /// <summary>Shows a balloon tip with the icon last given to UpdateVrsTrayTooltip.</summary>
        public void ShowAlert(string title, string text)
        {
            OnUIThread(() => m_oNotifyIcon.ShowBalloonTip(BalloonTipTimeout, title, text, m_oNotifyIcon.BalloonTipIcon));
        }

        /// <summary>Sets the tooltip text, and the title and icon of the balloon tips.</summary>
        public void UpdateVrsTrayTooltip(string text, string title, VrsTrayBalloonTipIconType icon)
        {
            OnUIThread(() =>
            {
                m_oNotifyIcon.Text = text;
                m_oNotifyIcon.BalloonTipTitle = title;
                m_oNotifyIcon.BalloonTipIcon = (ToolTipIcon)icon;
            });
        }

        private void OnUIThread(Action action)
        {
            if (m_oUIThread.InvokeRequired)
            {
                m_oUIThread.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
