using System;
using System.Linq;

using Galtarix.Eclipse.Toolkit.Storage;
using System.Windows.Forms;
using WelraNia.Administration.Console.Tools;

namespace WelraNia.UI.Common.Utilities
{
    /// <summary>
    /// Stores the start application options.
    /// </summary>
    public class AppStartupOptions
    {
        #region Member Variables

        #region Interactive Viewer Command Line Options

        /// <summary>
        /// Toggle to determine whether tool was started from the command line with the activate key
        /// signifying the activation of a scanner that has been previously installed.
        /// </summary>
        private bool m_Activate;

        /// <summary>
        /// Toggle to determine whether tool was started from the command line with the deactivate key
        /// signifying the deactivation of a scanner that had been previously installed.
        /// </summary>
        private bool m_Deactivate;

        /// <summary>
        /// Toggle to determine whether tool was started from the command line with the scanner key
        /// signifying the installation of a scanner.
        /// </summary>
        private bool m_Scanner;

        /// <summary>
        /// Stores the default scanner from the command line.  If passed, the scanner
        /// object will start with the specified scanner selected.
        /// </summary>
        private string m_DefaultScanner = string.Empty;

        /// <summary>
        /// Toggle to determine whether tool was started from the command line with the ProfileManager
        /// COM object being passed by reference.
        /// </summary>
        private bool m_ProfileManager;

        /// <summary>
        /// Toggle to determine whether tool was started from the command line with the VRSTrapSrv
        /// COM object being passed by reference.
        /// </summary>
        private bool m_VRSExceptions;

        /// <summary>
        /// Toggle to determine whether tool was started from the command line with the admin switch.
        /// </summary>
        private bool m_VRSAdminUtility;
        #endregion  Interactive Viewer Command Line Options

        #region Admin Console Command Line Options

        /// <summary>
        /// Toggle to determine whether tool was started from the command line with the ToggleDemo command.
        /// </summary>
        private bool m_ToggleDemoMode;

        /// <summary>
        /// Toggle to determine whether tool was started from the command line with the Register command.
        /// </summary>
        private bool m_Register;

        /// <summary>
        /// Stores the value of the name from the command line.
        /// </summary>
        private string m_RegName = string.Empty;

        /// <summary>
        /// Stores the value of the registration code from the command line.
        /// </summary>
        private string m_RegCode = string.Empty;
        #endregion

        /// <summary>
        /// Stores the ICondorAll object reference.
        /// </summary>
        private Galtarix.CondorCentral.ICondorAll m_CondorSettings;

        /// <summary>
        /// Stores the TrapSet object reference.
        /// </summary>
        private Galtarix.TrapSettings.TrapSet m_TrapSettings;

        /// <summary>
        /// Stores the window that the View Manager should appear above.
        /// This is the parent window that "owns" the View Manager.
        /// This should normally be set the "TopLevel" window.
        /// </summary>
        private IWin32Window m_ParentWindow;

        /// <summary>
        /// Stores an event to handle updating the settings once the View Manager has completed.
        /// </summary>
        private Commons.SettingsUpdateDelegate m_SettingsUpdateMethod;

        /// <summary>
        /// Stores how the application was started.
        /// </summary>
        private StartupSource m_StartupSource = StartupSource.StartMenu;

        /// <summary>
        /// Stores the current selected theme.
        /// </summary>
        private string m_CurrentTheme = String.Empty;

        #endregion  Member Variables

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AppStartupOptions class.
        /// This constructor is used when AdminConsole is run through the command line.
        /// It sets the start-up source and the current theme and processes the command-line parameters.
        /// </summary>        
        /// <param name="parameters">Represent commandline parameter string.</param>        
        /// <param name="currentTheme">Represent the theme selected by the user.</param>        
        public AppStartupOptions(string[] parameters, string currentTheme = "Office 2010 Blue")
        {
            m_StartupSource = StartupSource.StartMenu;
            m_CurrentTheme = currentTheme;

            // First Parameter is always the executable name, hence it can be ignored
            if (parameters.Length > 1)
            {
                string[] parameterValues = parameters[1].Split(new[] { '/', '-' });
                string parameter = (parameterValues.Length == 1) ? parameterValues[0] : parameterValues[1];

                if (parameter.Equals(AdminConsoleUtils.c_clpActivate, StringComparison.InvariantCultureIgnoreCase))
                {
                    m_Activate = true;
                    m_StartupSource = StartupSource.Installer;
                }
                else if (parameter.Equals(AdminConsoleUtils.c_clpDeactivate, StringComparison.InvariantCultureIgnoreCase))
                {
                    m_Deactivate = true;
                    m_StartupSource = StartupSource.Installer;
                }
                else if (parameter.Equals(AdminConsoleUtils.c_clpScanner, StringComparison.InvariantCultureIgnoreCase))
                {
                    m_Scanner = true;
                    m_StartupSource = StartupSource.Installer;
                    m_DefaultScanner = parameters.Length > 2 ? parameters[2] : string.Empty;
                }
                else if (parameter.Equals(AdminConsoleUtils.c_clpCapture10, StringComparison.InvariantCultureIgnoreCase))
                {
                    m_Scanner = true;
                    m_StartupSource = StartupSource.Capture;
                    m_DefaultScanner = parameters.Length > 2 ? parameters[2] : string.Empty;
                }
                else if (parameter.Equals(AdminConsoleUtils.c_clpAddScanner, StringComparison.InvariantCultureIgnoreCase))
                {
                    m_Scanner = true;
                    m_StartupSource = StartupSource.KCScanAdmin;
                }
                else if (parameter.Equals(AdminConsoleUtils.c_clpAdmin, StringComparison.InvariantCultureIgnoreCase))
                {
                    m_VRSAdminUtility = true;
                    m_StartupSource = StartupSource.VRSInfo;
                }
                else if (parameter.Equals(AdminConsoleUtils.c_clpToggleDemo, StringComparison.InvariantCultureIgnoreCase))
                {
                    m_ToggleDemoMode = true;
                }
                else if (parameter.Equals(AdminConsoleUtils.c_clpRegister, StringComparison.InvariantCultureIgnoreCase))
                {
                    m_Register = true;

                    if (parameters.Length == 2)
                    {
                        m_StartupSource = StartupSource.VRS;
                    }
                    else
                    {
                        m_StartupSource = StartupSource.Installer;

                        m_RegName = parameters.Length > 2 ? parameters[2] : string.Empty;
                        m_RegCode = parameters.Length > 3 ? parameters[3] : string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the AppStartupOptions class.
        /// This constructor is used when AdminConsole is run from the Profiler for WelraNia.
        /// Sets the start-up source and the current theme and set the method to update the settings.
        /// </summary>        
        /// <param name="condorSettings">Applied setting objects</param>        
        /// <param name="parentWindow">Window handle.</param>        
        /// <param name="currentTheme">Represent the theme selected by the user.</param>        
        /// <param name="settingsUpdateMethod">Updates settings method.</param>        
        public AppStartupOptions(Galtarix.CondorCentral.ICondorAll condorSettings, IWin32Window parentWindow, string currentTheme, Commons.SettingsUpdateDelegate settingsUpdateMethod)
        {
            m_StartupSource = StartupSource.InteractiveViewer;
            m_ProfileManager = condorSettings != null;
            m_CondorSettings = condorSettings;
            m_ParentWindow = parentWindow;
            m_CurrentTheme = currentTheme;
            m_SettingsUpdateMethod = settingsUpdateMethod;
        }


        /// <summary>
        /// Initializes a new instance of the AppStartupOptions class.
        /// This constructor is used when AdminConsole is run as a stand-alone application.
        /// Sets the start-up source and the current theme.
        /// </summary>        
        /// <param name="trapSettings">Represent appled setting for trap objects</param>        
        /// <param name="parentWindow">Window handle.</param>        
        /// <param name="currentTheme">Represent the theme selected by the user.</param>        
        public AppStartupOptions(Galtarix.TrapSettings.TrapSet trapSettings, IWin32Window parentWindow, string currentTheme)
        {
            m_StartupSource = StartupSource.InteractiveViewer;
            m_VRSExceptions = trapSettings != null;
            m_TrapSettings = trapSettings;
            m_ParentWindow = parentWindow;
            m_CurrentTheme = currentTheme;
        }

        /// <summary>
        /// Initializes a new instance of the AppStartupOptions class.
        /// Sets the start-up source and the current theme and process the test console params.
        /// </summary>        
        /// <param name="condorSettings">Applied setting objects</param>        
        /// <param name="trapSettings">Represent appled setting for trap objects</param>        
        /// <param name="parentWindow">Window handle.</param>        
        /// <param name="currentTheme">Represent the theme selected by the user.</param>        
        public AppStartupOptions(Galtarix.CondorCentral.ICondorAll condorSettings, Galtarix.TrapSettings.TrapSet trapSettings, IWin32Window parentWindow, string currentTheme)
        {
            m_StartupSource = StartupSource.TestConsole;
            m_CondorSettings = condorSettings;
            m_TrapSettings = trapSettings;
            m_ParentWindow = parentWindow;
            m_CurrentTheme = currentTheme;
            m_ProfileManager = condorSettings != null;
            m_VRSExceptions = trapSettings != null;
        }

        #endregion  Constructors

        #region Properties

        /// <summary>
        /// Gets the start-up option of the start-up code.
        /// </summary>
        public StartupSource Source
        {
            get
            {
                return m_StartupSource;
            }
            set
            {
                m_StartupSource = value;
            }
        }

        /// <summary>
        /// Gets the command-line argument for the Activate parameter.
        /// </summary>
        public bool Activate
        {
            get
            {
                return m_Activate;
            }
        }

        /// <summary>
        /// Gets the command-line argument for the Deactivate parameter.
        /// </summary>
        public bool Deactivate
        {
            get
            {
                return m_Deactivate;
            }
        }

        /// <summary>
        /// Gets the command-line argument for the Scanner parameter.
        /// </summary>
        public bool Scanner
        {
            get
            {
                return m_Scanner;
            }
        }

        /// <summary>
        /// Gets the command-line argument for the DefaultScanner parameter.
        /// </summary>
        public string DefaultScanner
        {
            get
            {
                return m_DefaultScanner;
            }
        }

        /// <summary>
        /// Gets the instance of the Profile Manager object.
        /// </summary>
        public bool ProfileManager
        {
            get
            {
                return m_ProfileManager;
            }
        }

        /// <summary>
        /// Gets the instance of the VRSExceptions object.
        /// </summary>
        public bool VRSExceptions
        {
            get
            {
                return m_VRSExceptions;
            }
        }

        /// <summary>
        /// Gets the instance of the CondorSettings object.
        /// </summary>
        public Galtarix.CondorCentral.ICondorAll CondorSettings
        {
            get
            {
                return m_CondorSettings;
            }
        }

        /// <summary>
        /// Gets the instance of TrapSettings object.
        /// </summary>
        public Galtarix.TrapSettings.TrapSet TrapSettings
        {
            get
            {
                return m_TrapSettings;
            }
        }

        /// <summary>
        /// Gets or sets the instance of the Parent Window object.
        /// This is the parent window that "owns" the View Manager.
        /// This should normally be set the "TopLevel" window.
        /// </summary>
        public IWin32Window ParentWindow
        {
            get
            {
                return m_ParentWindow;
            }

            set
            {
                m_ParentWindow = value;
            }
        }

        /// <summary>
        /// Gets the selected Theme.
        /// </summary>
        public string CurrentTheme
        {
            get
            {
                return m_CurrentTheme;
            }
        }

        /// <summary>
        /// Gets instance of the SettingsUpdateMethod object.
        /// </summary>
        public Commons.SettingsUpdateDelegate SettingsUpdateMethod
        {
            get
            {
                return m_SettingsUpdateMethod;
            }
        }

        /// <summary>
        /// Gets the command-line argument for the VRSAdminUtility parameter.
        /// </summary>
        public bool VRSAdminUtility
        {
            get
            {
                return m_VRSAdminUtility;
            }
        }

        /// <summary>
        /// Gets the command-line argument for the ToggledDemoMode parameter.
        /// </summary>
        public bool ToggleDemoMode
        {
            get
            {
                return m_ToggleDemoMode;
            }
        }

        /// <summary>
        /// Gets the command-line argument for the Register parameter.
        /// </summary>
        public bool Register
        {
            get
            {
                return m_Register;
            }
        }

        /// <summary>
        /// Gets the command-line argument for the RegName parameter.
        /// </summary>
        public string RegName
        {
            get
            {
                return m_RegName;
            }
        }

        /// <summary>
        /// Gets the command-line argument for the RegCode parameter.
        /// </summary>
        public string RegCode
        {
            get
            {
                return m_RegCode;
            }
        }

        #endregion  Properties
    }
}
