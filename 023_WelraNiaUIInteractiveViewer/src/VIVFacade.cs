/*
 * Single entry point through which a host drives the interactive viewer. It creates one facade
 * instance, initializes it with an image manager, shows and hides the main form, and tears
 * everything down. Initialize sets up the tray icon, the auto-resolve dialog factory, a device
 * health notifier started in the background, and a balloon tip server. Terminate stops the
 * notifier and balloon server, hides the tray, closes the form and drops the viewer manager. Show
 * and Hide reach the form from other threads through Invoke. The static m_oSynchLock serializes
 * creation, initialization, termination and the notifier start-up callback, and failures are
 * logged and rethrown as VIVException.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.Skins;

using Galtarix.Eclipse.Toolkit;

using WelraNia.UI.InteractiveViewer.Properties;
using WelraNia.UI.InteractiveViewer.Utils;
using WelraNia.UI.InteractiveViewer.Forms;
using WelraNia.UI.Common.Utilities;

using VRSTray = WelraNia.UI.Tray.VrsTrayManager;
using System.IO;


namespace WelraNia.UI.InteractiveViewer
{
    //Vrs Interactive Viewer
    public class VIVFacade
    {
        /// <summary>
        /// GetInstance creates this once; no code here resets it.
        /// </summary>
        private static VIVFacade m_oInstance = null;

        private VIVManager m_oVIVMan;
        /// <summary>
        /// Parent window from the latest Show call. Initialize falls back to the main form while it
        /// is null, and HideMainForm hands focus back to it.
        /// </summary>
        private IWin32Window m_oOwnerHwnd = null;
        private DeviceHealthNotificator m_oNotificator;
        private BalloonTipServer m_oBalloonTipServer;

        /// <summary>
        /// Kept here and copied onto the viewer manager by the property setter.
        /// </summary>
        private Common.Utilities.Commons.SettingsUpdateDelegate m_oSettingsUpdateMethod = null;
        private VIVApplicationResources m_oOEMResources;
        private WelraNia.UI.Common.Utilities.LogManager m_oLogManager;

        private delegate void HideDelegate();
        private delegate void ShowDelegate(IWin32Window parentWindow);
        private delegate void SettingUpdateDelegate();
        private delegate bool InitializeNotificatorDelegate();

        /// <summary>
        /// Sets up logging at full verbosity to a Logs folder under the machine-wide application
        /// data directory. It then loads the branding resources, turns on skinned forms, and
        /// creates the viewer manager and health notifier.
        /// </summary>
        private VIVFacade()
        {
            m_oLogManager = WelraNia.UI.Common.Utilities.LogManager.GetInstance();
            m_oLogManager.Initialize("VRSUI", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                @"Galtarix\Vrs\VIV" + @"\Logs"),
                LogLevel.All);

            m_oOEMResources = VIVApplicationResources.GetInstance();
            SkinManager.EnableFormSkins();

            m_oVIVMan = new VIVManager();
            m_oNotificator = new DeviceHealthNotificator();
        }

        ~VIVFacade()
        {
            // On finalization the main form is closed if the manager still holds one.
            if (m_oVIVMan != null && m_oVIVMan.MainForm != null)
            {
                m_oVIVMan.MainForm.Close();
            }
        }

        /// <summary>
        /// For a static method, Synchronized locks on the type; m_oSynchLock is taken as well, so
        /// creation is also serialized with Initialize and Terminate.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static VIVFacade GetInstance()
        {
            lock (m_oSynchLock)
            {
                Debugger.Instance.Log("VIVFacade", "VIV GetInstance Entry.");

                try
                {
                    // A failure while constructing is logged. A VIVException passes through
                    // unchanged and anything else is wrapped, so callers see VIVException either
                    // way.
                    if (m_oInstance == null)
                    {
                        m_oInstance = new VIVFacade();
                    }
                }
                catch(VIVException m)
                {
                    Debugger.Instance.Log("VIVFacade", m);
                    throw;
                }
                catch (System.Exception x)
                {
                    Debugger.Instance.Log("VIVFacade", x);
                    throw new VIVException(x);
                }
                finally
                {
                    Debugger.Instance.Log("VIVFacade", "VIV GetInstance Exit.");
                }

                return m_oInstance;
            }
        }

        // read-only property
        public Form MainForm
        {
            get
            {
                return m_oVIVMan.MainForm;
            }
        }

        // Sends a Settings Update message to the VIV tray agent
        public Common.Utilities.Commons.SettingsUpdateDelegate SettingsUpdateMethod
        {
            get
            {
                return m_oSettingsUpdateMethod;
            }

            set
            {
                m_oSettingsUpdateMethod = value;
                m_oVIVMan.SettingsUpdateMethod = value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Initialize(VrsImageManager vrsImgMan)
        {
            lock (m_oSynchLock)
            {
                Debugger.Instance.Log(this, "VIV Initialize Entry.");

                try
                {
                    // Terminate nulls the manager and the notifier, so these checks rebuild them
                    // when Initialize runs again after a shutdown.
                    if (m_oVIVMan == null)
                    {
                        m_oVIVMan = new VIVManager();
                    }

                    if (m_oNotificator == null)
                    {
                        m_oNotificator = new DeviceHealthNotificator();
                    }

                    // The image manager is assigned first because its Initialize call goes through
                    // the manager's property.
                    m_oVIVMan.VRSImageManager = vrsImgMan;
                    m_oVIVMan.VRSImageManager.Initialize();

                    ShowTrayIcon();

                    // The dialog owner is captured now: a window from an earlier Show call if
                    // there was one, otherwise the main form.
                    IWin32Window handle = this.m_oOwnerHwnd != null ? this.m_oOwnerHwnd : m_oVIVMan.MainForm;
                    InitializeVRSAutoResolveDialog(handle);

                    // Returns immediately; the notifier's own Initialize runs on a pool thread,
                    // and the rest of this method does not wait for it.
                    InitializeNotificator();

                    m_oVIVMan.MainForm.ApplyApplicationSettings();

                    m_oBalloonTipServer = BalloonTipServer.Start();
                }
                catch (VIVException x)
                {
                    Debugger.Instance.Log(this, x);
                    throw;
                }
                catch (System.Exception x)
                {
                    Debugger.Instance.Log(this, x);
                    throw new VIVException(x);
                }
                finally
                {
                    Debugger.Instance.Log(this, "VIV Initialize Exit.");
                }
            }
        }

        public bool HasImage()
        {
            // After Terminate the manager is null, so this reports false instead of dereferencing
            // it.
            if (m_oVIVMan == null || m_oVIVMan.MainForm == null)
            {
                return false;
            }

            return m_oVIVMan.MainForm.HasImage();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Terminate()
        {
            lock (m_oSynchLock)
            {
                Debugger.Instance.Log(this, "VIV Terminate Entry.");

                try
                {
                    // The notifier is stopped and nulled under the lock, so a late
                    // InitializeNotificatorCallback finds null and does not start it.
                    if (m_oNotificator != null)
                    {
                        m_oNotificator.Stop();
                        m_oNotificator.Terminate();

                        m_oNotificator = null;
                    }

                    if (m_oBalloonTipServer != null)
                    {
                        // iMsCounter counts loop passes, not milliseconds. The logged time
                        // multiplies it by the 10 ms sleep, so 25 passes are reported as 250 ms,
                        // without the time spent in DoEvents.
                        int iMsCounter = 0;
                        int iBusyCheckInterval = 10;
                        using (m_oBalloonTipServer)
                        {
                            m_oBalloonTipServer.Stop();
                            while (m_oBalloonTipServer.IsServerBusy)
                            {
                                // Pumping messages keeps the calling thread handling window
                                // messages while it waits for the server to go idle.
                                Application.DoEvents();
                                System.Threading.Thread.Sleep(iBusyCheckInterval);
                                iMsCounter += 1;
                            }
                        }
                        m_oBalloonTipServer = null;

                        Debugger.Instance.Log(this, string.Format("BalloonTipServer terminated after {0} miliseconds", iMsCounter * iBusyCheckInterval));
                    }

                    VRSTray.Instance.HideVrsTray();

                    Debugger.Instance.Log(this, "Terminating m_oVIVMan.MainForm...");
                    // Terminating is set before Close so the form's close handling can see that
                    // this is a shutdown.
                    if (m_oVIVMan.MainForm != null)
                    {
                        m_oVIVMan.MainForm.Terminating = true;
                        m_oVIVMan.MainForm.Close();
                    }

                    Debugger.Instance.Log(this, "Assigning m_oVIVMan to NULL.");
                    // From here on, Show, Hide and MainForm dereference a null manager, so
                    // Initialize must run again before they are used.
                    m_oVIVMan = null;
                }
                catch (VIVException x)
                {
                    Debugger.Instance.Log(this, x);
                    throw;
                }
                catch (System.Exception x)
                {
                    Debugger.Instance.Log(this, x);
                    throw new VIVException(x);
                }
                finally
                {
                    Debugger.Instance.Log(this, "VIV Terminate Exit.");
                    // Disposing the debugger closes it. Any failure is swallowed so it cannot
                    // replace an exception already leaving the try block.
                    try
                    {
                        // Shutdown the debugger.
                        using (Debugger _debugger = Debugger.Instance)
                        {
                            _debugger.Log(this, "Closing debugger.");
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Show(IWin32Window parentWindow)
        {
            Debugger.Instance.Log(this, "VIV Show Entry.");

            try
            {
                // Does nothing when the manager has no main form.
                if (m_oVIVMan.MainForm != null)
                {
                    // Remembered so HideMainForm can hand focus back. The auto-resolve dialog gets
                    // the same parent, or the main form when none is given.
                    m_oOwnerHwnd = parentWindow;

                    IWin32Window ownerHwnd = parentWindow != null ? parentWindow : m_oVIVMan.MainForm;
                    AutoResolveDialog.SetParentForm(ownerHwnd);

                    // A call from a non-UI thread is marshaled to the form's thread, and Invoke
                    // waits for it to finish.
                    if (m_oVIVMan.MainForm.InvokeRequired)
                    {
                        m_oVIVMan.MainForm.Invoke(new ShowDelegate(ShowMainForm), new object[] { parentWindow });
                    }
                    else
                    {
                        m_oVIVMan.MainForm.ShowForm(parentWindow);
                    }
                }
            }
            catch (VIVException x)
            {
                Debugger.Instance.Log(this, x);
                throw;
            }
            catch (System.Exception x)
            {
                Debugger.Instance.Log(this, x);
                throw new VIVException(x);
            }
            finally
            {
                Debugger.Instance.Log(this, "VIV Show Exit.");
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Hide()
        {
            Debugger.Instance.Log(this, "VIV Hide Entry.");

            try
            {
                // Skipped when the form is already invisible, so repeated Hide calls do nothing.
                if (m_oVIVMan.MainForm != null && m_oVIVMan.MainForm.Visible)
                {
                    if (m_oVIVMan.MainForm.InvokeRequired)
                    {
                        m_oVIVMan.MainForm.Invoke(new HideDelegate(HideMainForm));
                    }
                    else
                    {
                        HideMainForm();
                    }
                }
            }
            catch (VIVException x)
            {
                Debugger.Instance.Log(this, x);
                throw;
            }
            catch (System.Exception x)
            {
                Debugger.Instance.Log(this, x);
                throw new VIVException(x);
            }
            finally
            {
                Debugger.Instance.Log(this, "VIV Hide Exit.");
            }
        }

        private void ShowMainForm(IWin32Window parentWindow)
        {
            m_oVIVMan.MainForm.ShowForm(parentWindow);
        }

        private void HideMainForm()
        {
            // Visible goes false before OnBeforeHide, then Hide runs; afterwards focus returns to
            // the owner given to Show, if any.
            m_oVIVMan.MainForm.Visible = false;
            m_oVIVMan.MainForm.OnBeforeHide();
            m_oVIVMan.MainForm.Hide();

            if (m_oOwnerHwnd != null)
            {
                var handleOnShow = m_oOwnerHwnd.Handle;
                Commons.SetForegroundWindow(m_oOwnerHwnd.Handle.ToInt32());
            }
        }
        private void ShowTrayIcon()
        {
            // Starts at 0, so if reading the foreground window fails, the restore below still
            // runs, with 0.
            int intForegroundWnd = 0;
            try
            {
                // The main form is brought to the front while the tray icon is shown, then the
                // window that had focus before is restored; a failure in either step is only
                // logged.
                intForegroundWnd = (int)Commons.GetForegroundWindow();
                Commons.SetForegroundWindow((int)m_oVIVMan.MainForm.Handle);
            }
            catch (System.Exception x)
            {
                Debugger.Instance.Log(this, x);
            }

            VRSTray oTrayMon = VRSTray.GetInstance();
            oTrayMon.ShowVrsTray();

            try
            {
                Commons.SetForegroundWindow(intForegroundWnd);
            }
            catch (System.Exception x)
            {
                Debugger.Instance.Log(this, x);
            }
        }

        private void InitializeVRSAutoResolveDialog(IWin32Window oOwnerHwnd)
        {
            // Registers a factory on the toolkit. Each dialog it creates gets the owner captured
            // at Initialize time; a later Show changes the parent through SetParentForm instead.
            ToolkitManager.CreateVrsAutoResolveDialog = (manager) =>
            {
                return new AutoResolveDialog(manager, oOwnerHwnd);
            };
        }

        private void InitializeNotificator()
        {
            Debugger.Instance.Log(this, "Start Notificator Initialization.");

            // BeginInvoke runs the notifier's Initialize on a thread-pool thread and calls
            // InitializeNotificatorCallback when it finishes; the returned result is not waited
            // on.
            InitializeNotificatorDelegate del = m_oNotificator.Initialize;
            System.AsyncCallback callback = new System.AsyncCallback(InitializeNotificatorCallback);
            var result = del.BeginInvoke(callback, null);
        }

        private void InitializeNotificatorCallback(IAsyncResult iresult)
        {
            System.Runtime.Remoting.Messaging.AsyncResult result = (System.Runtime.Remoting.Messaging.AsyncResult)iresult;
            // The original delegate is recovered from the async result so EndInvoke can be called
            // on it. EndInvoke also rethrows any exception from Initialize into the catch below.
            InitializeNotificatorDelegate del = (InitializeNotificatorDelegate)result.AsyncDelegate;

            try
            {
                bool ret = del.EndInvoke(result);
                if (ret == true)
                {
                    // Taken because Terminate may have run in the meantime; it nulls
                    // m_oNotificator under the same lock, so the null check decides whether to
                    // start.
                    lock (m_oSynchLock)
                    {
                        if (m_oNotificator != null)
                        {
                            // Alerts from the notifier are routed to the tray icon before the
                            // notifier starts.
                            m_oNotificator.ShowNotification = new DeviceHealthNotificator.ShowNotificationDelegate(VRSTray.Instance.ShowAlert);
                            m_oNotificator.Start();
                        }
                    }
                }
            }
            catch (System.Exception x)
            {
                Debugger.Instance.Log(this, x);
            }

            Debugger.Instance.Log(this, "End Notificator Initialization.");
        }


        #region Static Fields / Synchronization
        /// <summary>
        /// Static so it also guards the static GetInstance; a static field initializer gives it a
        /// value before any method that locks on it runs.
        /// </summary>
        static readonly object m_oSynchLock = new object();
        #endregion
    }
}
