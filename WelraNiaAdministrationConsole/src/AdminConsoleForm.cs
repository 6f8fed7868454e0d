using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WelraNia.Administration.Console.AboutBox;
using WelraNia.Administration.Console.DeviceHealth;
using WelraNia.Administration.Console.Exceptions;
using WelraNia.Administration.Console.Licensing;
using WelraNia.Administration.Console.Preferences;
using WelraNia.Administration.Console.ProfileManager;
using WelraNia.Administration.Console.Registration;
using WelraNia.Administration.Console.ScannerConfiguration;
using WelraNia.Administration.Console.Tools;
using WelraNia.Administration.Console.VRSRepository;
using WelraNia.UI.Common.Utilities;

namespace WelraNia.Administration.Console
{
    /// <summary>
    /// The console window: the list of panels, the panel chosen, and OK and Cancel. Each panel is
    /// made when it is first chosen (the Profiles panel also by Update Now), with the properties and
    /// delegates it expects, and loads its settings then; OK saves the settings of every panel made.
    /// </summary>
    public class AdminConsoleForm : XtraForm
    {
        /// <summary>One entry of the panel list.</summary>
        public class Panel
        {
            public string Title;
            public Func<Control> Create;
            public Action<Control> Load;
            public Action<Control> Save;
            public Control Control;
        }

        private readonly AppStartupOptions m_Options;
        private readonly List<Panel> m_Panels = new List<Panel>();
        private readonly ListBoxControl m_List = new ListBoxControl { Dock = DockStyle.Left, Width = 170 };
        private readonly PanelControl m_Host = new PanelControl { Dock = DockStyle.Fill, Padding = new Padding(8) };
        private readonly SimpleButton m_OK = new SimpleButton { Text = "OK", Width = 85 };
        private readonly SimpleButton m_Cancel = new SimpleButton { Text = "Cancel", Width = 85, DialogResult = DialogResult.Cancel };
        private UserControlLicensing m_Licensing;
        private string[] m_AboutData;
        private Panel m_Current;

        public AdminConsoleForm(AppStartupOptions options)
        {
            m_Options = options;
            Text = Commons.c_VRS_VAC;
            ClientSize = new Size(760, 470);
            StartPosition = FormStartPosition.CenterParent;
            LookAndFeel.SetSkinStyle(options.CurrentTheme);

            // The panels, in the list's order; a panel of the console is one line here.
            Add("About", () => new UserControlAboutBox { oemResourceManager = new OEMResourceManager(), LicenseData = m_AboutData }, p => p.LoadSettings(), p => p.SaveSettings());
            Add("Licensing", () => Licensing, p => p.LoadSettings(), p => p.SaveSettings());
            Add("Preferences", CreatePreferences, p => p.LoadSettings(), p => p.SaveSettings());
            Add("Registration", CreateRegistration, p => p.LoadSettings(), p => p.SaveSettings());
            Add("Profiles", () => new UserControlProfileManager(), LoadProfileManager, p => p.SaveSettings());
            Add("Exceptions", () => new UserControlVrsExceptions { TrapSettings = options.TrapSettings, OEMInstallation = Licensing.CurrentLicenseState.OEMInstalled, InitExceptionData = true }, p => p.LoadSettings(), p => p.SaveSettings());
            Add("Scanner Configuration", CreateScannerConfiguration, p => p.LoadScannerInformation(), p => p.SaveSettings());
            Add("Device Health", CreateDeviceHealth, p => { p.LoadSettings(); if (p.Initialize()) p.RefreshData(); }, p => p.SaveSettings());

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36, Padding = new Padding(4) };
            buttons.Controls.Add(m_Cancel);
            buttons.Controls.Add(m_OK);
            Controls.Add(m_Host);
            Controls.Add(m_List);
            Controls.Add(buttons);
            CancelButton = m_Cancel;
            m_OK.Click += OK_Click;
            m_List.SelectedIndexChanged += (s, e) => ShowPanel(m_List.SelectedIndex);

            UpdateAboutData();
            if (options.Activate)
            {
                ShowOnly("Licensing");
            }
            else if (options.Register)
            {
                ShowOnly("Registration");
            }
            else if (options.Scanner)
            {
                ShowOnly("Scanner Configuration");
            }
            foreach (Panel panel in m_Panels)
            {
                m_List.Items.Add(panel.Title);
            }
            // The viewer opens the console on the panel of what it hands in: its exceptions, else its profiles.
            string start = options.Source != StartupSource.InteractiveViewer ? null : options.VRSExceptions ? "Exceptions" : "Profiles";
            m_List.SelectedIndex = Math.Max(0, m_Panels.FindIndex(p => p.Title == start));
        }

        /// <summary>The result of the console: 0, or in activate mode 0 once the licence is active and 1 if not.</summary>
        public int Result
        {
            get { return m_Options.Activate && !Licensing.CurrentLicenseState.LicenseActive ? 1 : 0; }
        }

        public IList<Panel> Panels
        {
            get { return m_Panels; }
        }

        /// <summary>The licensing panel, made once: the other panels read the licence state from it.</summary>
        public UserControlLicensing Licensing
        {
            get
            {
                if (m_Licensing == null)
                {
                    m_Licensing = new UserControlLicensing { InstallType = Utilities.GetInstallationType() };
                    m_Licensing.setPanelAccess = SetPanelAccess;
                }
                return m_Licensing;
            }
        }

        public void Add<T>(string title, Func<T> create, Action<T> load, Action<T> save) where T : Control
        {
            m_Panels.Add(new Panel { Title = title, Create = () => create(), Load = c => load((T)c), Save = c => save((T)c) });
        }

        /// <summary>Shows the panel at the index, made and loaded on first use.</summary>
        public void ShowPanel(int index)
        {
            Panel panel = index >= 0 && index < m_Panels.Count ? m_Panels[index] : null;
            if (panel == null || panel == m_Current)
            {
                return;
            }
            if (m_Current != null)
            {
                m_Current.Control.Visible = false;
            }
            m_Current = panel;
            Made(panel).Visible = true;
        }

        /// <summary>The panel's control, made and loaded if it isn't yet.</summary>
        private Control Made(Panel panel)
        {
            if (panel.Control == null)
            {
                panel.Control = panel.Create();
                panel.Control.Dock = DockStyle.Fill;
                panel.Control.Visible = false;
                panel.Load(panel.Control);
                m_Host.Controls.Add(panel.Control);
            }
            return panel.Control;
        }

        /// <summary>
        /// After the licence state or the demo mode changed: the licence data of the About and
        /// Preferences panels, and which panels are open.
        /// </summary>
        public void SetPanelAccess()
        {
            Licensing.CurrentLicenseState.UpdateLicenseState(true, false, this);
            UpdateAboutData();
            foreach (Panel panel in m_Panels)
            {
                var about = panel.Control as UserControlAboutBox;
                if (about != null)
                {
                    about.LicenseData = m_AboutData;
                }
                var preferences = panel.Control as UserControlVrsPreferences;
                if (preferences != null)
                {
                    SetLicenseData(preferences);
                }
            }
        }

        private void UpdateAboutData()
        {
            new UserControlLicensing(out m_AboutData, m_Options.CondorSettings).Dispose();
        }

        private void ShowOnly(string title)
        {
            m_Panels.RemoveAll(p => p.Title != title);
        }

        private UserControlVrsPreferences CreatePreferences()
        {
            var preferences = new UserControlVrsPreferences { InstallType = Utilities.GetInstallationType(), KCInstalled = Utilities.IsKCInstalled, VRSRunning = Utilities.IsVrsActive() };
            SetLicenseData(preferences);
            preferences.updateNow = UpdateNow;
            preferences.setPanelAccess = SetPanelAccess;
            return preferences;
        }

        private void SetLicenseData(UserControlVrsPreferences preferences)
        {
            LicenseState state = Licensing.CurrentLicenseState;
            preferences.LicenseState = state.TheLicenseState;
            preferences.ProductLevel = state.ProductLevel;
            preferences.OEMInstallation = state.OEMInstalled;
        }

        private UserControlRegistration CreateRegistration()
        {
            LicenseState state = Licensing.CurrentLicenseState;
            var registration = new UserControlRegistration
            {
                UserName = state.UserName, Company = state.Company, Email = state.Email, VrsVersion = state.VrsVersion, OEMName = state.OEMName,
                Scanner = state.Scanner, MachineID = state.MachineID, RegistrationCode = state.RegistrationCode, RegistrationName = state.RegistrationName,
                GraceDaysLeft = state.RegistrationGraceDaysLeft, Registered = state.Registered, CorporateRegistration = state.CorporateRegistration,
                CalledFromVRS = m_Options.Register, LicenseManager = Licensing.LicenseManager
            };
            registration.updateLicenseState = (updateState, showDialogs) => state.UpdateLicenseState(updateState, showDialogs, this);
            registration.closeDialog = Close;
            return registration;
        }

        /// <summary>The profile manager reads the profiles, over the caller's settings object or its own when there is none.</summary>
        private void LoadProfileManager(UserControlProfileManager profiles)
        {
            profiles.Initialize(m_Options.CondorSettings, m_Options.SettingsUpdateMethod, Utilities.GetInstallationType(), false, Licensing.CurrentLicenseState.OEMInstalled);
            profiles.LoadSettings();
        }

        /// <summary>
        /// The scanner configuration panel in the mode the console was started in (limited to the
        /// OEM's scanners when an OEM is installed); `scanner name` and `kc10 name` configure that
        /// scanner first.
        /// </summary>
        private UserControlScannerConfiguration CreateScannerConfiguration()
        {
            LicenseState state = Licensing.CurrentLicenseState;
            var scanners = new UserControlScannerConfiguration { StartupSource = m_Options.Source, Scanner = m_Options.Scanner, CurrentOEMName = state.OEMInstalled ? state.OEMName : string.Empty };
            scanners.closeDialog = Close;
            if (m_Options.Scanner && !string.IsNullOrEmpty(m_Options.DefaultScanner))
            {
                scanners.ConfigureScanner(m_Options.DefaultScanner);
            }
            return scanners;
        }

        /// <summary>The device health panel, which closes its pipe to the agent with the console.</summary>
        private UserControlDeviceHealth CreateDeviceHealth()
        {
            var deviceHealth = new UserControlDeviceHealth();
            deviceHealth.Disposed += (s, e) => deviceHealth.Terminate();
            return deviceHealth;
        }

        /// <summary>
        /// Downloads the shared elements of the scanner from the repository, the training data and
        /// then the profiles through the Profiles panel, which shows the result and reads its list again.
        /// </summary>
        private void UpdateNow()
        {
            Panel panel = m_Panels.Find(p => p.Title == "Profiles");
            var profiles = (UserControlProfileManager)Made(panel);
            string message;
            VRSRepositoryServiceProxy.GetInstance().DownloadTrainingData(profiles.CurrentDefaultScanner, out message);
            profiles.DownloadProfiles();
            panel.Load(profiles);
        }

        private void OK_Click(object sender, EventArgs e)
        {
            if (m_Options.Activate && !Licensing.TryLicenseActivate(sender, e))
            {
                return;
            }
            foreach (Panel panel in m_Panels)
            {
                if (panel.Control != null)
                {
                    panel.Save(panel.Control);
                }
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>The licensing and registration panels, once shown, may keep the console open.</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            foreach (Panel panel in m_Panels)
            {
                if (panel.Control == m_Licensing && m_Licensing != null && !m_Licensing.AllowLicenseDialogClose()
                    || panel.Control is UserControlRegistration && !((UserControlRegistration)panel.Control).AllowRegistrationClose())
                {
                    e.Cancel = true;
                    break;
                }
            }
            base.OnFormClosing(e);
        }
    }
}
