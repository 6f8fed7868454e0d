/*
 * Collects the console's license picture from KAdminServices, Utilities and a running Condor COM
 * object into one mutable object and reduces it to a single TheLicenseState value.
 * UpdateLicenseState is the entry point: it reloads identification, OEM, registration and product
 * level data, and when asked it walks a fixed priority of checks, with CheckGracePeriod handling
 * the grace window and any user warnings. GetCondorLicenseLevel reads the level and OEM flag from
 * the Condor settings and is reached from UpdateLicenseState and from GetAboutBoxData, which
 * formats an eight-slot string array for the about box. SetInitialState records a baseline state
 * that CheckGracePeriod compares against, and Clone copies most of one instance's data into
 * another.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using CONDORCENTRALLib;

using Galtarix.GaltarixLicensing.KLC;
using WelraNia.Administration.Console.Tools;
using WelraNia.Administration.Console.Licensing.Properties;

namespace WelraNia.Administration.Console.Licensing
{
    #region Class LicenseState

    public class LicenseState
    {
        #region Private data

        /// <summary>
        /// UpdateLicenseState replaces this object on every call, so a reference taken earlier
        /// through LicenseData keeps the old values, while the pass-through properties below always
        /// act on the current instance.
        /// </summary>
        private License     m_License = new License();
        private string      m_VrsVersion = String.Empty;
        private string      m_Scanner = String.Empty;
        private string      m_MachineID = String.Empty;
        private string      m_OEMName = String.Empty;
        private string      m_RegistrationName = String.Empty;
        private string      m_RegistrationCode = String.Empty;
        private bool        m_Registered = false;
        private bool        m_CorporateRegistration = false;
        private string      m_LicenseCode = String.Empty;
        private string      m_DeactivationCode = String.Empty;
        /// <summary>
        /// Starts as Unknown; only UpdateLicenseState, through KAdminServices.GetProductLevel, and
        /// Clone assign it.
        /// </summary>
        private LicenseLevel    m_ProductLevel = LicenseLevel.Unknown;
        private TheLicenseState m_LicenseState = TheLicenseState.Undefined;
        /// <summary>
        /// Has no initializer, so it holds the enum's zero value until SetInitialState,
        /// CheckGracePeriod or Clone assigns it.
        /// </summary>
        private TheLicenseState m_InitialState;
        private string      m_ActivateFile = String.Empty;
        private string      m_DeactivateFile = String.Empty;
        /// <summary>
        /// Set only when UpdateLicenseState runs with updateState true; CheckGracePeriod reads it
        /// to tell an expired grace period apart from having had none.
        /// </summary>
        private bool        m_InGracePeriod = false;
        /// <summary>
        /// Filled only by CheckGracePeriod and keeps its last value when the state is not
        /// recomputed.
        /// </summary>
        private int         m_GraceDaysLeft = 0;
        private int         m_RegistrationGraceDaysLeft = 0;
        private bool        m_ValidOldLicense = false;
        private bool        m_HadDongle = false;
        private bool        m_Read4xLicense = false;
        private int         m_OldGraceDays = 0;
        private string      m_OldLicenseLevel = String.Empty;
        private string      m_OldScannerName = String.Empty;
        private string      m_ServerSerialNumber = String.Empty;
        private string      m_ServerProductCode = String.Empty;
        private string      m_ServerMachineID = String.Empty;
        private string      m_LicenseServerAddress = String.Empty;
        private string      m_AdminMachineAddress = String.Empty;
        /// <summary>
        /// Set by UpdateLicenseState and overwritten again by GetCondorLicenseLevel whenever that
        /// method reaches a Condor settings object.
        /// </summary>
        private bool        m_LicenseIsOEM = false;

        #endregion

        #region Properties

        public License LicenseData
        {
            get
            {
                return m_License; 
            }
            set
            {
                m_License = value; 
            }
        }

        /// <summary>
        /// These six properties forward to whichever License object m_License currently holds, so
        /// they need LicenseData to be non-null.
        /// </summary>
        public string  UserName
        {
            get
            {
                return m_License.UserName;
            }
            set
            {
                m_License.UserName = value;
            }
        }

        public string  Company
        {
            get
            {
                return m_License.Company;
            }
            set
            {
                m_License.Company = value;
            }
        }

        public string  Email
        {
            get
            {
                return m_License.Email;
            }
            set
            {
                m_License.Email = value;
            }
        }

        public string  PartNumber
        {
            get
            {
                return m_License.PartNumber;
            }
            set
            {
                m_License.PartNumber = value;
            }
        }

        public string  SerialNumber
        {
            get
            {
                return m_License.SerialNumber;
            }
            set
            {
                m_License.SerialNumber = value;
            }
        }

        public string  ProductCode
        {
            get
            {
                return m_License.ProductCode;
            }
            set
            {
                m_License.ProductCode = value;
            }
        }

        /// <summary>
        /// Read-only; only UpdateLicenseState and Clone assign the backing field.
        /// </summary>
        public string  VrsVersion
        {
            get
            {
                return m_VrsVersion;
            }
        }

        public string Scanner
        {
            get
            {
                return m_Scanner;
            }
        }

        public string MachineID
        {
            get
            {
                return m_MachineID;
            }
            set
            {
                m_MachineID = value;
            }
        }

        public string OEMName
        {
            get
            {
                return m_OEMName;
            }
            set
            {
                m_OEMName = value;
            }
        }

        public string LicenseCode
        {
            get
            {
                return m_LicenseCode;
            }
            set
            {
                m_LicenseCode = value;
            }
        }

        public LicenseLevel ProductLevel
        {
            get
            {
                return m_ProductLevel;
            }
        }

        public TheLicenseState TheLicenseState
        {
            get
            {
                return m_LicenseState;
            }
        }

        public TheLicenseState InitialState
        {
            get
            {
                return m_InitialState;
            }
        }

        public string DeactivationCode
        {
            get
            {
                return m_DeactivationCode;
            }
            set
            {
                m_DeactivationCode = value;
            }
        }

        public string RegistrationName
        {
            get
            {
                return m_RegistrationName;
            }
            set
            {
                m_RegistrationName = value;
            }
        }

        public string RegistrationCode
        {
            get
            {
                return m_RegistrationCode;
            }
            set
            {
                m_RegistrationCode = value;
            }
        }

        public bool Registered
        {
            get
            {
                return m_Registered;
            }
        }

        public bool CorporateRegistration
        {
            get
            {
                return m_CorporateRegistration;
            }
        }

        public string ActivateFile
        {
            get
            {
                return m_ActivateFile;
            }
            set
            {
                m_ActivateFile = value;
            }
        }

        public string DeactivateFile
        {
            get
            {
                return m_DeactivateFile;
            }
            set
            {
                m_DeactivateFile = value;
            }
        }

        public int GraceDaysLeft
        {
            get
            {
                return m_GraceDaysLeft;
            }
        }

        public int RegistrationGraceDaysLeft
        {
            get
            {
                return m_RegistrationGraceDaysLeft;
            }
        }

        /// <summary>
        /// Counts both the running grace period and the just-finished one, so LicenseInUse also
        /// treats a grace period that has only just expired as in use.
        /// </summary>
        public bool LicenseInGrace
        {
            get
            {
                return (m_LicenseState == TheLicenseState.LicenseGracePeriod || m_LicenseState == TheLicenseState.LicenseGracePeriodFinished);
            }
        }

        public bool LicenseActive
        {
            get
            {
                return m_LicenseState == TheLicenseState.ActiveLicenseExists;
            }
        }

        public bool LicenseInUse
        {
            get
            {
                return (this.LicenseInGrace == true || this.LicenseActive == true);
            }
        }

        public bool OEMInstalled
        {
            get
            {
                // String.Equals is an ordinal, case-sensitive comparison, so a name that differs
                // from the resource only in letter case still counts as an OEM install.
                return (!m_OEMName.Equals(Resources.WelraNia));
            }
        }

        public bool LicenseIsOEM
        {
            get
            {
                return m_LicenseIsOEM;
            }
            set
            {
                m_LicenseIsOEM = value;
            }
        }

        public int OldGraceDays
        {
            get
            {
                return m_OldGraceDays;
            }
            set
            {
                m_OldGraceDays = value;
            }
        }

        public bool ValidOldLicense
        {
            get
            {
                return m_ValidOldLicense;
            }
            set
            {
                m_ValidOldLicense = value;
            }
        }

        public bool Read4xLicense
        {
            get
            {
                return m_Read4xLicense;
            }
            set
            {
                m_Read4xLicense = value;
            }
        }

        public string OldLicenseLevel
        {
            get
            {
                return m_OldLicenseLevel;
            }
            set
            {
                m_OldLicenseLevel = value;
            }
        }

        public string OldScannerName
        {
            get
            {
                return m_OldScannerName;
            }
            set
            {
                m_OldScannerName = value;
            }
        }

        public bool HadDongle
        {
            get
            {
                return m_HadDongle;
            }
            set
            {
                m_HadDongle = value;
            }
        }

        /// <summary>
        /// These five properties can only be set; nothing in this class reads the fields behind
        /// them.
        /// </summary>
        public string LicenseServerAddress
        {
            set
            {
                m_LicenseServerAddress = value;
            }
        }

        public string AdminMachineAddress 
        {
            set
            {
                m_AdminMachineAddress = value;
            }
        }

        public string ServerSerialNumber
        {
            set
            {
                m_ServerSerialNumber = value;
            }
        }

        public string ServerProductCode
        {
            set
            {
                m_ServerProductCode = value;
            }
        }

        public string ServerMachineID
        {
            set
            {
                m_ServerMachineID = value;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// All values come from the field initializers until UpdateLicenseState or Clone fills
        /// them.
        /// </summary>
        public LicenseState()
        {
        }

        #endregion

        #region Methods and functions

        public void SetInitialState()
        {
            // Call this after UpdateLicenseState to record the baseline; CheckGracePeriod shows
            // the activation reminder when the computed state differs from this baseline.
            m_InitialState = m_LicenseState;
        }

        /// <summary>
        /// Updates the state of the license
        /// </summary>
        /// <param name="updateState">if true, updates general state, else, reads new license data</param>
        /// <param name="showDialogs">if true, message dialogs may be shown</param>
        /// <param name="owner">the parent form</param>
        public void UpdateLicenseState(bool updateState, bool showDialogs, IWin32Window owner)
        {
            bool   serialCorrect;
            string userName;
            string company;
            string eMail;
            string partNumber;
            string serialNumber;
            string productCode;

            // get OEM
            string oem = KAdminServices.GetOEMName();

            // get user and product identification
            KAdminServices.GetUserIdent(out userName, out company, out eMail, out serialCorrect);
            KAdminServices.GetProductIdent(out partNumber, out serialNumber, out productCode);
            // The license data, codes, version, scanner, OEM and registration fields are reloaded
            // on every call; updateState only decides whether m_LicenseState is recomputed
            // afterwards.
            m_License = new License(userName, company, eMail, partNumber, serialNumber, productCode);

            m_LicenseCode =  KAdminServices.GetLicenseCode();
            m_VrsVersion = Utilities.GetVersionInfo(oem);
            m_Scanner = Utilities.GetScannerID();
            m_MachineID = KAdminServices.GetMachineID();
            // A null or empty OEM name falls back to Resources.WelraNia. This must run before the
            // next line, because OEMInstalled reads m_OEMName.
            m_OEMName = String.IsNullOrEmpty(oem) ? Resources.WelraNia : oem;
            // Example: oem is empty, so m_OEMName becomes the WelraNia resource, OEMInstalled is
            // false and m_LicenseIsOEM is false. The GetCondorLicenseLevel call that follows may
            // then overwrite this flag from the Condor setting.
            m_LicenseIsOEM = OEMInstalled && !String.IsNullOrEmpty(oem);

            // read the Condor license level and OEM flag
            GetCondorLicenseLevel(null);

            // Registration is only queried for OEM installs; with the default name m_Registered is
            // forced to false.
            m_Registered = OEMInstalled ? KAdminServices.GetRegistered() : false;
            // The registration name, code and corporate flag are written straight into the fields
            // through out parameters, and the return value is the number of registration grace
            // days left.
            m_RegistrationGraceDaysLeft = KAdminServices.GetRegistrationState(out m_RegistrationName, out m_RegistrationCode, out m_CorporateRegistration);

            m_ProductLevel = KAdminServices.GetProductLevel();

            // When updateState is false the method ends here, and m_LicenseState, m_InGracePeriod
            // and m_GraceDaysLeft keep their previous values.
            if (updateState == true)
            {
                // get grace period data
                m_InGracePeriod = KAdminServices.InGracePeriod();

                // The checks run in priority order and the first match wins: valid license, grace
                // period, OEM license, knowledge center level, unknown product level, then
                // NeedsActivation. A valid license that is also inside a grace period reports
                // ActiveLicenseExists, and CheckGracePeriod does not run.
                if (KAdminServices.ValidLicenseExists() == true)
                {
                    m_LicenseState = TheLicenseState.ActiveLicenseExists;
                    return;
                }

                if (m_InGracePeriod == true)
                {
                    m_LicenseState = CheckGracePeriod(showDialogs, owner);
                    return;
                }

                // The value tested here is the one left by the GetCondorLicenseLevel call above
                // whenever that call reached a Condor object.
                if (m_LicenseIsOEM == true)
                {
                    m_LicenseState = TheLicenseState.OEMLicense;
                    return;
                }

                // Queries the Condor object a second time; only whether the level is known matters
                // here, but the call also refreshes LicenseIsOEM.
                if (Utilities.IsKCInstalled == true && GetCondorLicenseLevel(null) != LicenseLevel.Unknown)
                {
                    m_LicenseState = TheLicenseState.KnowledgeCenterLicenseExists;
                    return;
                }

                // With no valid license, grace period, OEM license or knowledge center level, an
                // unknown product level means expired, and a known level means the product still
                // needs activation.
                if (m_ProductLevel == LicenseLevel.Unknown)
                {
                    m_LicenseState = TheLicenseState.LicenseExpired;
                    return;
                }

                m_LicenseState = TheLicenseState.NeedsActivation;
            }
        }

        /// <summary>
        /// Returns eight strings: [0] level text, [1] state or type text, [2] version, [3] scanner,
        /// [4] "yes" when grace information applies, [5] OEM name, [6] registration name or the
        /// unregistered text, [7] "P" or "B". Slots 5 to 7 stay empty unless an OEM case fills
        /// them.
        /// </summary>
        public String[] GetAboutBoxData(InstallationType installType, ICondorAll condorSettings)
        {
            bool             showGrace = false;
            LicenseLevel     condorLevel;
            string[]         retInfo;
            string           licenseLevel;
            string           type;

            // Recomputes the state with dialogs off and no owner, so CheckGracePeriod neither
            // shows reminders nor writes to the event log from here.
            UpdateLicenseState(true, false, null);

            retInfo = new string[] { String.Empty, String.Empty, VrsVersion, Scanner, String.Empty, String.Empty, String.Empty, String.Empty };

            // Defaults from the freshly computed state; the branches below may replace them.
            licenseLevel = LicenseUtils.GetEnumString(m_ProductLevel);
            type = LicenseUtils.GetEnumString(m_LicenseState);

            if (condorSettings == null)
            {
                // Don't have the Condor settings to use, so get our own
                condorSettings = GetCondorCentralInterface();
            }

            // Branch choice: the first branch handles licenses in use and workstation installs
            // with neither the knowledge center nor an OEM license; the second handles knowledge
            // center installs without an OEM license; the third handles OEM installs with an OEM
            // license; the last reports the installation type.
            if (LicenseInUse || ((installType == InstallationType.Workstation) && 
                Utilities.IsKCInstalled == false && LicenseIsOEM == false))
            {
                if (LicenseInUse == true)
                {
                    showGrace = true;
                }
                else
                {
                    // Example: the Condor setting maps to Plus, so type becomes the
                    // ActiveLicenseExists text. With no Condor object the level is Unknown, type
                    // becomes the NeedsActivation text and showGrace is set.
                    condorLevel = condorSettings != null ? GetCondorLicenseLevel(condorSettings) : LicenseLevel.Unknown;
                    licenseLevel = LicenseUtils.GetEnumString(condorLevel);
                    type = condorLevel > LicenseLevel.Unknown ? LicenseUtils.GetEnumString(TheLicenseState.ActiveLicenseExists) : LicenseUtils.GetEnumString(TheLicenseState.NeedsActivation);

                    // The type comparison is on formatted text; it matches when condorLevel is not
                    // above Unknown, so in practice this fills the OEM slots for OEM installs that
                    // have no known Condor level.
                    if (OEMInstalled == true && condorLevel == LicenseLevel.Unknown && type == LicenseUtils.GetEnumString(TheLicenseState.NeedsActivation))
                    {
                        retInfo[5] = m_OEMName;
                        retInfo[6] = (m_Registered == true ? m_RegistrationName :  Resources.AboutBox_Unregistered);
                        // The choice rests on the enum's underlying order: any level ordered above
                        // Standard gives "P", and all others give "B".
                        retInfo[7] = (m_ProductLevel > LicenseLevel.Standard) ? "P" : "B";
                    }

                    showGrace = (condorLevel == LicenseLevel.Unknown);
                }
            }
            else if (Utilities.IsKCInstalled == true && LicenseIsOEM == false)
            {
                // Without Condor settings the level comes from
                // LicenseUtils.GetSecurityManagerLicense instead of the product level.
                condorLevel = condorSettings != null ? GetCondorLicenseLevel(condorSettings) : LicenseUtils.GetSecurityManagerLicense();
                licenseLevel = LicenseUtils.GetEnumString(condorLevel);
            }
            else if (OEMInstalled == true && LicenseIsOEM == true)
            {
                // The level text is replaced only when Condor reports a known level, otherwise the
                // product level text stays. This call can also change LicenseIsOEM.
                if (condorSettings != null)
                {
                    LicenseLevel level = GetCondorLicenseLevel(condorSettings);
                    if (level != LicenseLevel.Unknown)
                    {
                        condorLevel = level;
                        licenseLevel = LicenseUtils.GetEnumString(condorLevel);
                    }
                }

                retInfo[5] = m_OEMName;
                retInfo[6] = (m_Registered == true ? m_RegistrationName : Resources.AboutBox_Unregistered);
                retInfo[7] = (m_ProductLevel > LicenseLevel.Standard) ? "P" : "B";
                showGrace = true;
            }
            else
            {
                condorLevel = condorSettings != null ? GetCondorLicenseLevel(condorSettings) : LicenseUtils.GetSecurityManagerLicense();
                licenseLevel = LicenseUtils.GetEnumString(condorLevel);
                // Here slot [1] shows the installation type's text instead of the license state,
                // unless one of the state cases below formats it.
                type = LicenseUtils.GetEnumString(installType);
            }

            retInfo[4] = showGrace == true ? "yes" : String.Empty;
            retInfo[0] = licenseLevel;

            // type is used as a composite format string. In the grace period its {0} receives the
            // days left (12 days gives "12"); for an OEM license it receives the OEM name.
            if (m_LicenseState == TheLicenseState.LicenseGracePeriod)
            {
                retInfo[1] = String.Format(type, m_GraceDaysLeft.ToString());
            }
            else if (m_LicenseState == TheLicenseState.OEMLicense)
            {
                retInfo[1] = String.Format(type, m_OEMName);
                // In elite demo mode the demo resource text is appended to the level text in slot
                // [0].
                if (Utilities.VRSEliteDemoMode == true)
                {
                    retInfo[0] = String.Format("{0} {1}", licenseLevel, Resources.WelraNia_Elite_Demo);
                }
            }
            else
            {
                retInfo[1] = type;
            }

            return retInfo;
        }

        /// <summary>
        /// Copies values into this instance's existing License object instead of sharing the
        /// source's. The activate and deactivate files, grace flags, registration grace days, OEM
        /// flag, old-license fields and server fields are not copied.
        /// </summary>
        public void Clone(LicenseState stateToClone)
        {
            // Writing into m_License also changes any License object handed out earlier through
            // LicenseData.
            m_License.UserName = stateToClone.UserName;
            m_License.Email = stateToClone.Email;
            m_License.Company = stateToClone.Company;
            m_License.PartNumber = stateToClone.PartNumber;
            m_License.SerialNumber = stateToClone.SerialNumber;
            m_License.ProductCode = stateToClone.ProductCode;
            m_VrsVersion = stateToClone.VrsVersion;
            m_Scanner = stateToClone.Scanner;
            m_MachineID = stateToClone.MachineID;
            m_OEMName = stateToClone.OEMName;
            m_RegistrationName = stateToClone.RegistrationName;
            m_RegistrationCode = stateToClone.RegistrationCode;
            m_Registered = stateToClone.Registered;
            m_CorporateRegistration = stateToClone.CorporateRegistration;
            m_LicenseCode = stateToClone.LicenseCode;
            m_DeactivationCode = stateToClone.DeactivationCode;
            m_ProductLevel = stateToClone.ProductLevel;
            m_LicenseState = stateToClone.TheLicenseState;
            m_InitialState = stateToClone.InitialState;
            // The source's GraceDaysLeft is stored as OldGraceDays, not as GraceDaysLeft.
            m_OldGraceDays = stateToClone.GraceDaysLeft;
            // Always reset rather than copied from the source.
            m_Read4xLicense = false;
        }

        /// <summary>
        /// Returns LicenseGracePeriod while days remain; LicenseGracePeriodFinished after expiry
        /// until the user has been notified; NeedsActivation once notified; and LicenseExpired when
        /// no days remain and no grace period is active.
        /// </summary>
        private TheLicenseState CheckGracePeriod(bool show, IWin32Window owner)
        {
            TheLicenseState retState = TheLicenseState.LicenseExpired;

            m_GraceDaysLeft = KAdminServices.GetGraceDaysLeft();
            if (m_GraceDaysLeft > 0)
            {
                retState = TheLicenseState.LicenseGracePeriod;

                // if we read new license data, we need to warn user again if previously he was warned
                if (show == true && (retState.Equals(m_InitialState) == false || KAdminServices.ActivateReminderNeeded() == true))
                {
                    // Shown only when dialogs are allowed and either the state differs from the
                    // SetInitialState baseline or the services report that a reminder is due.
                    // Updating m_InitialState afterwards stops a repeat in this session unless the
                    // services still ask for one.
                    Utilities.ShowInformation(owner, String.Format(Resources.Info_ActivateReminder, m_GraceDaysLeft.ToString()), 
                                                     String.Format(Resources.Caption_ActivateReminder, m_OEMName));
                    m_InitialState = retState;

                    KAdminServices.SetActivateReminder(true, 1);

                    // write to event log
                    Utilities.WriteToEventLog("Galtarix VRS Licensing", String.Format(Resources.Info_ActivateReminder, m_GraceDaysLeft.ToString()), System.Diagnostics.EventLogEntryType.Information);
                }
            }
            else if (m_InGracePeriod == true)
            {
                // License grace period expired.
                if (KAdminServices.GetNotifiedGraceExpired() == false)
                {
                    // Example: 0 days left, in the grace period, not yet notified. The result is
                    // Finished. With show false the notified flag is not set, so the next call
                    // with dialogs returns Finished again and shows the warning.
                    retState = TheLicenseState.LicenseGracePeriodFinished;
                    if(show == true)
                    {
                        Utilities.ShowWarning(owner, Resources.Info_GracePeriodExpired, String.Format(Resources.Caption_Activate, m_OEMName));

                        // Once this flag is set, later calls take the else branch and return
                        // NeedsActivation.
                        KAdminServices.SetNotifiedGraceExpired(true);
                        KAdminServices.SetActivateReminder(false, 0);

                        // write to event log
                        Utilities.WriteToEventLog("Galtarix VRS Licensing", Resources.Info_GracePeriodExpired, System.Diagnostics.EventLogEntryType.Warning);
                    }
                }
                else
                {
                    // the user has already been notified that the grace period expired
                    retState = TheLicenseState.NeedsActivation;
                }
            }

            return retState;
        }

        /// <summary>
        /// Determines the license level of the Condor product
        /// </summary>
        /// <param name="condorSettings">existing Condor configuration settings object</param>
        /// <returns>the Condor license level, or Unknown if it can't be determined</returns>
        private LicenseLevel GetCondorLicenseLevel(ICondorAll condorSettings)
        {
            if (condorSettings == null)
            {
                // Don't have the Condor settings to use, so get our own
                condorSettings = GetCondorCentralInterface();
            }

            if (condorSettings == null)
            {
                return LicenseLevel.Unknown;
            }

            // The code maps 2 to Standard, 4 to Plus, 8 to RecoStar and 16 to Cardi; any other
            // value, such as 6, gives Unknown.
            int retVal = (int)condorSettings.GetSetting(eCondor_SettingID.eCN_VRS_LICENSE_LEVEL, 0, 0);
            // Side effect on every successful lookup: the OEM flag becomes true only when the
            // setting equals exactly 1.
            LicenseIsOEM = ((int)condorSettings.GetSetting(eCondor_SettingID.eCN_VRS_OEM_INSTALLED, 0, 0) == 1);

            switch (retVal)
            {
                case 2:
                    return LicenseLevel.Standard;

                case 4:
                    return LicenseLevel.Plus;

                case 8:
                    return LicenseLevel.RecoStar;

                case 16:
                    return LicenseLevel.Cardi;

                default:
                    break;
            }

            return LicenseLevel.Unknown;
        }

        /// <summary>
        /// Attempts to determine the Condor settings interface
        /// </summary>
        /// <returns>Condor settings or null on error</returns>
        private ICondorAll GetCondorCentralInterface()
        {
            ICondorAll retVal = null;

            try
            {
                // GetActiveObject looks up an already running COM object by ProgID and does not
                // start one. The cast is inside the try, so a missing object or a failed cast both
                // yield null.
                retVal = (ICondorAll)Marshal.GetActiveObject("CentralUI.CentralUI.1");
            }
            catch
            {
                retVal = null;
            }

            return retVal;
        }
        #endregion
    }

    #endregion
}
