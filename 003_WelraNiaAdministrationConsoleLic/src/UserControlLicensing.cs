// UserControlLicensing.cs
using System;
using System.Text;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DevExpress.XtraEditors;
using Galtarix.GaltarixLicensing.KLC;	
using Galtarix.GaltarixLicensing.KLC.com.galtarix.activate;
using WelraNia.Administration.Console.Licensing.Properties;
using WelraNia.Administration.Console.Tools;
using WelraNia.Common.UserSettings;

using CONDORCENTRALLib;

namespace WelraNia.Administration.Console.Licensing
{
  /// <summary>
  /// Licensing panel that reads user and license fields from its text boxes and checks them. It
  /// runs online or manual activation and deactivation through KAdminServices and the activation
  /// server interface, and reports each outcome in a message box and the event log. m_LicenseState
  /// mirrors the current license and is refreshed by UpdateLicenseState after each change.
  /// m_OldLicenseState holds migrated data used to prefill fields and to judge upgrade part
  /// numbers. When the host assigns setPanelAccess, it is called after the activate, deactivate and
  /// manual button actions.
  /// </summary>
  public class UserControlLicensing : DevExpress.XtraEditors.XtraUserControl
  {
    /// <summary>
    /// Lower and upper bounds of the printable ASCII range, used by decrypt for its wrap-around
    /// character shift.
    /// </summary>
    private const int MIN_ASCII = 32;
    private const int MAX_ASCII = 126;
    /// <summary>
    /// Live license state read by nearly every method, so UpdateLicenseState has to run after
    /// KAdminServices changes before LicenseActive, LicenseInUse and the other flags reflect them.
    /// </summary>
    private LicenseState m_LicenseState = new LicenseState();
    /// <summary>
    /// Filled by ReadOldLicenseInfo, either from the migration file or as a clone of the current
    /// state. Its Read4xLicense flag stops the file from being read again until something clears
    /// it.
    /// </summary>
    private LicenseState m_OldLicenseState = new LicenseState();
    private Galtarix.GaltarixLicensing.KLC.LicenseMgr m_LicenseMgr = Galtarix.GaltarixLicensing.KLC.LicenseMgr.getInstance();
    /// <summary>
    /// Created only by the parameterless constructor; the two about-box constructors leave it
    /// unset.
    /// </summary>
    private VRSActivationServerInterface m_ActivationServer;
    private InstallationType m_InstallType;
    /// <summary>
    /// Set when activation succeeded but the server did not confirm the email, so the success
    /// message is shown later by AllowLicenseDialogClose. ShowActivationSuccess and both
    /// deactivation paths clear it.
    /// </summary>
    private bool m_ShowSuccessOnExit;

  public UserControlLicensing()
    {
      InitializeComponent();

      m_ActivationServer = new VRSActivationServerInterface();     
      // The public machine id from the license manager is handed to KAdminServices before any
      // license state is read.
      KAdminServices.SetMachineID(m_LicenseMgr.GetPublicMachineId());
      Utilities.KCInstalled();
      m_LicenseState.UpdateLicenseState(true, false, this);
      m_LicenseState.SetInitialState();
      
    }

    /// <summary>
    /// Builds no controls and no server interface; it only registers the machine id and returns the
    /// about-box strings, passing null settings.
    /// </summary>
    public UserControlLicensing(out string[] aboutBoxData)
    {
      KAdminServices.SetMachineID(m_LicenseMgr.GetPublicMachineId());
      Utilities.KCInstalled();
      aboutBoxData = m_LicenseState.GetAboutBoxData(Utilities.GetInstallationType(), null);
    }

    /// <summary>
    /// Same as the constructor above, except that the given settings object is passed to
    /// GetAboutBoxData instead of null.
    /// </summary>
    public UserControlLicensing(out string[] aboutBoxData, ICondorAll condorSettings)
    {
      KAdminServices.SetMachineID(m_LicenseMgr.GetPublicMachineId());
      Utilities.KCInstalled();
      aboutBoxData = m_LicenseState.GetAboutBoxData(Utilities.GetInstallationType(), condorSettings);
    }

    public LicenseState CurrentLicenseState
    {
      get
      {
        return m_LicenseState;
      }
    }

    public LicenseMgr LicenseManager
    {
      get
      {
        return m_LicenseMgr;
      }
    }

    public InstallationType InstallType
    {
      get
      {
        return m_InstallType;
      }
      set
      {
        m_InstallType = value;
      }
    }

    public bool ShowSuccessOnExit
    {
      get
      {
        return m_ShowSuccessOnExit;
      }
    }

    public bool OEMOnlyInstall
    {
      get
      {
        // True when an OEM install is present but no license is in use; CheckForValidUpgrade then
        // requires a recognised OEM name.
        return m_LicenseState.OEMInstalled && !m_LicenseState.LicenseInUse;
      }
    }

    public bool OEMUpgrade
    {
      get
      {
        // True for an OEM install whose license is active or in its grace period. It switches
        // ShowActivationSuccess to upgrade wording and triggers RegisterDeviceHealth, and it makes
        // ToggleDemoMode refuse to change anything.
        return m_LicenseState.OEMInstalled && (m_LicenseState.LicenseActive || KAdminServices.InGracePeriod());
      }
    }

    /// <summary>
    /// Asks the server to reset email validation for the current serial and email. On failure the
    /// server's own text is preferred over the error enum name.
    /// </summary>
    public void ResetValidEmail()
    {
      string serverMessage = string.Empty;
      LicError licError = m_ActivationServer.ResetIsValidEmail(m_LicenseState.SerialNumber, m_LicenseState.Email, out serverMessage);
      if (licError == LicError.ERROR_NONE)
      {
        Utilities.ShowInformation(this, "Email verification reset", "ResetValidEmail");
      }
      else
      {
        if (!string.IsNullOrEmpty(serverMessage))
        {
          Utilities.ShowError(this, "Email verification not reset: " + serverMessage, "ResetValidEmail");
        }
        else
        {
          Utilities.ShowError(this, "Email verification not reset: " + licError.ToString(), "ResetValidEmail");
        }
      }
    }

    /// <summary>
    /// Non-interactive deactivation that returns 0 on success or -1 on failure. With a valid
    /// license it refreshes state, derives the deactivation code, writes the deactivate file and
    /// notifies the server. If there is no valid license it only clears a stored OEM name and
    /// returns 0.
    /// </summary>
    public int DeactivateNow()
    {
      int iErrorCode = 0;
      if (KAdminServices.ValidLicenseExists())
      {
        try
        {
          m_LicenseState.UpdateLicenseState(false, false, this);
          m_LicenseState.DeactivationCode = KAdminServices.GetDeactivationCode(m_LicenseState.LicenseCode);
          // The deactivate file is written before the server is contacted, so it exists whatever
          // the server answers.
          GenerateDeactivateFile(true);

          string serverMessage = string.Empty;
          LicError licError = m_ActivationServer.DectivateLicense(m_LicenseState.SerialNumber, m_LicenseState.DeactivationCode, m_LicenseState.OEMName, out serverMessage);
          if (licError != LicError.ERROR_NONE)
            iErrorCode = -1;

          // Local deactivation runs even when the server call failed; only the return code records
          // that failure.
          KAdminServices.DeactivateLicense();
          m_LicenseState.UpdateLicenseState(true, false, this);
        }
        catch (Exception)
        {
          iErrorCode = -1;
        }
      }
      else
      {
        string oemName = KAdminServices.GetOEMName();
        if (!string.IsNullOrEmpty(oemName))
          KAdminServices.SetOEMName(string.Empty);
      }
      return iErrorCode;
    }

    /// <summary>
    /// Interactive deactivation. For an active license the server is told first. On success, or on
    /// a lost connection that the user confirms, the license is deactivated locally and its code
    /// cleared; other server errors leave it in place. A license that is in use but not active is
    /// deactivated locally with no server call.
    /// </summary>
    public void DoLicenseDeactivation()
    {
      string sMessage, sCaption;
      if (m_LicenseState.LicenseActive)
      {
        string serverMessage = string.Empty;
        // The deactivation code is derived from LicenseCode before that field is emptied below.
        m_LicenseState.DeactivationCode = KAdminServices.GetDeactivationCode(m_LicenseState.LicenseCode);
        LicError licError = m_ActivationServer.DectivateLicense(m_LicenseState.SerialNumber, m_LicenseState.DeactivationCode, m_LicenseState.OEMName, out serverMessage);
        if (licError == LicError.ERROR_NONE)
        {
          KAdminServices.DeactivateLicense();
          m_LicenseState.LicenseCode = string.Empty;
          m_ShowSuccessOnExit = false;

          sMessage = (m_LicenseState.OEMInstalled ? string.Format(Properties.Resources.Info_UpgradeDeactivated, Properties.Resources.WelraNia_Elite) : string.Format(Properties.Resources.Info_LicenseDeactivated, LicenseUtils.GetEnumString(m_LicenseState.ProductLevel)));
          sCaption = (m_LicenseState.OEMInstalled ? string.Format(Properties.Resources.Caption_Deactivation, Properties.Resources.WelraNia_Elite) : 
                                                    string.Format(Properties.Resources.Caption_Deactivation, m_LicenseState.OEMName));

          Utilities.ShowInformation(this, sMessage, sCaption);
          Utilities.WriteToEventLog("Galtarix VRS Licensing", sMessage, EventLogEntryType.Information);
        }
        else
        {
          string sCaption2 = string.Empty;
          string sMessage2 = string.Empty;

          if (licError == LicError.ERROR_NO_SERVER_CONNECTION)
          {
            sCaption2 = string.Format(Properties.Resources.Caption_DeactivateConnectionFailed, m_LicenseState.OEMName);
            sMessage2 = string.Format(Properties.Resources.Error_LicenseServerNoConnection, serverMessage);
          }
          else
          {
            sCaption2 = string.Format(Properties.Resources.Caption_DeactivateFailed, m_LicenseState.OEMName);
            // The resource takes three arguments: the enum text, a separator and the server text.
            // Empty strings are passed when the server gave no text, so no blank line is added.
            sMessage2 = (string.IsNullOrEmpty(serverMessage) ? string.Format(Properties.Resources.Error_LicenseServer, LicenseUtils.GetEnumString(licError), string.Empty, string.Empty) : 
                                                               string.Format(Properties.Resources.Error_LicenseServer, LicenseUtils.GetEnumString(licError), Environment.NewLine, serverMessage));
          }

          Utilities.ShowError(this, sMessage2, sCaption2);
          Utilities.WriteToEventLog("Galtarix VRS Licensing", sMessage2, EventLogEntryType.Error);

          // Without a connection, a deactivate file is written and its path is shown; local
          // deactivation happens only if the user presses OK.
          if (licError == LicError.ERROR_NO_SERVER_CONNECTION)
          {
            GenerateDeactivateFile(false);
            string serverError = string.Format(Properties.Resources.Message_DeactivateNoInternetConnection, m_LicenseState.DeactivateFile);
            DialogResult msgRslt = Utilities.ShowWarningWithCancel(this, serverError, string.Format(Properties.Resources.Caption_DeactivateNoInternetConnection, m_LicenseState.OEMName));
            if (msgRslt == DialogResult.OK)
            {
              KAdminServices.DeactivateLicense();
              m_LicenseState.LicenseCode = string.Empty;
              m_ShowSuccessOnExit = false;

              sMessage = (m_LicenseState.OEMInstalled ? string.Format(Properties.Resources.Info_UpgradeDeactivatedLocally, Properties.Resources.WelraNia_Elite) : 
                                                        string.Format(Properties.Resources.Info_LicenseDeactivatedLocally, LicenseUtils.GetEnumString(m_LicenseState.ProductLevel)));
              sCaption = (m_LicenseState.OEMInstalled ? string.Format(Properties.Resources.Caption_Deactivation, Properties.Resources.WelraNia_Elite) : 
                                                         string.Format(Properties.Resources.Caption_Deactivation, m_LicenseState.OEMName));

              Utilities.ShowInformation(this, sMessage, sCaption);
              Utilities.WriteToEventLog("Galtarix VRS Licensing", sMessage, EventLogEntryType.Information);
            }
          }
        }
      }
      else
      {
        // This grace-period branch also turns off the activation reminder.
        KAdminServices.DeactivateLicense();
        KAdminServices.SetActivateReminder(false, 0);

        sMessage = (m_LicenseState.OEMInstalled ? string.Format(Properties.Resources.Info_DeactivateUpgradeGracePeriod, Properties.Resources.WelraNia_Elite) : 
                                                  string.Format(Properties.Resources.Info_DeactivateGracePeriod, LicenseUtils.GetEnumString(m_LicenseState.ProductLevel)));
        sCaption = (m_LicenseState.OEMInstalled ? string.Format(Properties.Resources.Caption_Deactivate, Properties.Resources.WelraNia_Elite) : string.Format(Properties.Resources.Caption_Deactivate, m_LicenseState.OEMName));

        Utilities.ShowInformation(this, sMessage, sCaption);
        Utilities.WriteToEventLog("Galtarix VRS Licensing", sMessage, EventLogEntryType.Information);
      }
    }

    /// <summary>
    /// Clears the pending-success flag, then shows and logs the success text. Wording depends on
    /// OEMUpgrade; when it is true, Device Health is registered afterwards.
    /// </summary>
    public void ShowActivationSuccess(IWin32Window owner)
    {
      m_ShowSuccessOnExit = false;
      string sMessage = (OEMUpgrade ? string.Format(Properties.Resources.Info_OEMUpgradeSuccessful, Properties.Resources.WelraNia_Elite, LicenseUtils.GetEnumString(m_LicenseState.ProductLevel), m_LicenseState.LicenseCode) :
                                      string.Format(Properties.Resources.Info_ActivationSuccessful, m_LicenseState.OEMName, LicenseUtils.GetEnumString(m_LicenseState.ProductLevel), m_LicenseState.LicenseCode));
      string sCaption = (OEMUpgrade ? string.Format(Properties.Resources.Caption_UpgradeSuccessful, Properties.Resources.WelraNia) :
                                      string.Format(Properties.Resources.Caption_ActivationSuccessful, m_LicenseState.OEMName));

      Utilities.ShowInformation(owner, sMessage, sCaption);
      Utilities.WriteToEventLog("Galtarix VRS Licensing", sMessage, EventLogEntryType.Information);

      if (OEMUpgrade)
        RegisterDeviceHealth();
    }

    /// <summary>
    /// Decides whether the host may close the dialog. If all eight input boxes are empty, it
    /// closes. If the license is active, it shows any pending success message and closes. Otherwise
    /// it asks the user, and closes only when the answer is No.
    /// </summary>
    public bool AllowLicenseDialogClose()
    {
      bool bReturn;

      if (string.IsNullOrEmpty(textName.Text) && string.IsNullOrEmpty(textCompany.Text) && string.IsNullOrEmpty(textEmail.Text) && string.IsNullOrEmpty(textPartNumber1.Text) &&
          string.IsNullOrEmpty(textPartNumber2.Text) && string.IsNullOrEmpty(textPartNumber3.Text) && string.IsNullOrEmpty(textSerialNumber.Text) && string.IsNullOrEmpty(textProductCode.Text))
      {
        bReturn = true;
      }
      else if (m_LicenseState.LicenseActive)
      {
        if (m_ShowSuccessOnExit)
          ShowActivationSuccess(this);

        bReturn = true;
      }
      else
      {
        DialogResult messageResult = Utilities.AskQuestion(this, Properties.Resources.Question_LicenseNotActivated, Properties.Resources.ApplicationName, MessageBoxDefaultButton.Button1);
        bReturn = (messageResult == DialogResult.No);
      }
      return bReturn;
    }

    public bool TryLicenseActivate(object sender, EventArgs e)
    {
      // Runs the same handler as the Activate button and reports whether the license ended up
      // active.
      simpleButtonActivate_Click(sender, e);      
      return m_LicenseState.LicenseActive;
    }

    /// <summary>
    /// The default path, Activate.txt in a subfolder of the common application data folder, is
    /// chosen only when none is stored; later calls reuse the stored path.
    /// </summary>
    public void GenerateActivateFile()
    {
      if (string.IsNullOrEmpty(m_LicenseState.ActivateFile))
      {
        string commonAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
        string tempString = Path.Combine(commonAppData, "Galtarix\\VRS");
        var tempFile = Path.Combine(tempString, string.Format("{0}.txt", "Activate"));
        m_LicenseState.ActivateFile = tempFile;
      }
      KAdminServices.GenerateActivateFile(m_LicenseState.ActivateFile);
    }

    /// <summary>
    /// Always returns 0. When OEMUpgrade is false it asks for confirmation and then flips
    /// Utilities.VRSEliteDemoMode. Its message boxes are shown without an owner window.
    /// </summary>
    public int ToggleDemoMode()
    {
      string sMessage = string.Empty;
      if (OEMUpgrade)
      {
        sMessage = string.Format(Properties.Resources.Info_OEMAlreadyUpgraded, Properties.Resources.WelraNia_Elite, LicenseUtils.GetEnumString(m_LicenseState.ProductLevel));
        Utilities.ShowInformation(sMessage, Properties.Resources.Caption_VrsEliteDemoMode);
        Utilities.WriteToEventLog("Galtarix VRS Licensing", sMessage, EventLogEntryType.Information);
      }
      else
      {
        bool bElitePresent = Utilities.VRSEliteDemoMode;
        string sQuestion = (bElitePresent) ? Properties.Resources.Question_ToggleDemoMode_Off : Properties.Resources.Question_ToggleDemoMode_On;
        DialogResult messageResult = Utilities.AskQuestion(sQuestion, Properties.Resources.Caption_VrsEliteDemoMode, MessageBoxDefaultButton.Button1);
        if (messageResult == DialogResult.Yes)
        {
          Utilities.VRSEliteDemoMode = !bElitePresent;
          sMessage = (Utilities.VRSEliteDemoMode) ? Properties.Resources.Info_DemoModeOn : Properties.Resources.Info_DemoModeOff;
          Utilities.ShowInformation(sMessage, Properties.Resources.Caption_VrsEliteDemoMode);
          Utilities.WriteToEventLog("Galtarix VRS Licensing", sMessage, EventLogEntryType.Information);
        }
      }
      return 0;
    }

    /// <summary>
    /// checkUserInfo is false on the manual path, so name, company and email are not required
    /// there.
    /// </summary>
    private bool AllFieldsEntered(License newLicense, bool checkUserInfo)
    {
      if (checkUserInfo && (string.IsNullOrEmpty(newLicense.UserName) || string.IsNullOrEmpty(newLicense.Company) || string.IsNullOrEmpty(newLicense.Email)))
      {
        Utilities.ShowError(this, Properties.Resources.Error_UserIdentificationIncomplete, string.Format(Properties.Resources.Caption_Activate, m_LicenseState.OEMName));
        return false;
      }

      // GetEnteredData joins the parts with two hyphens, so with MaxLength 2, 4 and 4 the length
      // is 12 only when every box is full. For example, "AB" + "CDEF" + "GHIJ" gives
      // "AB-CDEF-GHIJ", while all-empty boxes give "--", length 2.
      if (newLicense.PartNumber.Length != 12 || string.IsNullOrEmpty(newLicense.ProductCode) || string.IsNullOrEmpty(newLicense.SerialNumber))
      {
        Utilities.ShowError(this, Properties.Resources.Error_LicenseInformationIncomplete, string.Format(Properties.Resources.Caption_Activate, m_LicenseState.OEMName));
        return false;
      }

      return true;
    }

    /// <summary>
    /// Builds a License from the trimmed box contents; the three part-number boxes become one
    /// hyphen-joined string.
    /// </summary>
    private License GetEnteredData()
    {
      string name = textName.Text.Trim();
      string company = textCompany.Text.Trim();
      string email = textEmail.Text.Trim();
      string partNumber = textPartNumber1.Text.Trim() + "-" + textPartNumber2.Text.Trim() + "-" + textPartNumber3.Text.Trim();
      string serialNumber = textSerialNumber.Text.Trim();
      string productCode = textProductCode.Text.Trim();
      var license = new License(name, company, email, partNumber, serialNumber, productCode);
      return license;
    }

    private bool ValidProductCode(License license)
    {
      bool bReturn = true;
      // Index 6 is the last character of the middle group; in "AB-CDEF-GHIJ" it is 'F'. Callers
      // check the length of 12 first, so the index is always present.
      if (!license.PartNumber.Substring(6, 1).Equals("5"))
      {
        Utilities.ShowError(this, string.Format(Properties.Resources.Error_PartNumberNot50, Properties.Resources.WelraNia_Elite), string.Format(Properties.Resources.Caption_Activate, m_LicenseState.OEMName));
        bReturn = false;
      }
      else if (!license.ProductCode.Equals(KAdminServices.GetProductCode(license.PartNumber, license.SerialNumber)))
      {
        Utilities.ShowError(this, Properties.Resources.Error_ProductCodeInvalid, string.Format(Properties.Resources.Caption_Activate, m_LicenseState.OEMName));
        bReturn = false;
      }
      return bReturn;
    }

    /// <summary>
    /// Sends every identifying field to the server. On success the returned code is stored, and if
    /// KAdminServices rejects it the license is deactivated and the method stops. Otherwise the
    /// license is marked registered and the email is checked.
    /// </summary>
    private void DoLicenseActivation()
    {
      string serverMessage = string.Empty;
      string licenseCode = string.Empty;

      LicError licError = m_ActivationServer.ActivateLicense(m_LicenseState.UserName, m_LicenseState.Email, m_LicenseState.Company, m_LicenseState.PartNumber, m_LicenseState.SerialNumber, 
                                                             m_LicenseState.ProductCode, m_LicenseState.MachineID, m_LicenseState.VrsVersion, m_LicenseState.Scanner, m_LicenseState.OEMName, 
                                                             out licenseCode, out serverMessage);
      string sMessage;

      if (licError == LicError.ERROR_NONE)
      {
        if (!KAdminServices.SetLicenseCode(licenseCode))
        {
          KAdminServices.DeactivateLicense();
          Utilities.ShowError(this, Properties.Resources.Info_LicenseCodeInvalid, string.Format(Properties.Resources.Caption_LicenseCodeInvalid, m_LicenseState.OEMName));
          Utilities.WriteToEventLog("Galtarix VRS Licensing", Properties.Resources.Info_LicenseCodeInvalid, EventLogEntryType.Error);
          return;
        }

        KAdminServices.SetRegistered(true);
        m_LicenseState.UpdateLicenseState(true, true, this);

        sMessage = string.Empty;
        serverMessage = string.Empty;
        LicError licError2 = m_ActivationServer.ValidateEmail(m_LicenseState.SerialNumber, m_LicenseState.Email, m_LicenseState.ProductCode, out sMessage, out serverMessage);
        if (licError2 == LicError.ERROR_NONE)
        {
          // Only a "yes" answer, in any case, counts as validated. Any other answer defers the
          // success message to dialog close through m_ShowSuccessOnExit, and a failed check call
          // shows success at once.
          if (sMessage.Equals("yes", StringComparison.OrdinalIgnoreCase))
          {
            ShowActivationSuccess(this);
          }
          else
          {
            Utilities.ShowWarning(this, Properties.Resources.Warning_EmailNotValidated, Properties.Resources.ApplicationName);
            Utilities.WriteToEventLog("Galtarix VRS Licensing", Properties.Resources.Warning_EmailNotValidated, EventLogEntryType.Warning);
            m_ShowSuccessOnExit = true;
          }
        }
        else
        {
          ShowActivationSuccess(this);
        }
        return;
      }
      
      string sCaption2 = string.Empty;
      string sMessage2 = string.Empty;
      // License-in-use gets its own fixed message; other errors use the enum-plus-server-text
      // format.
      if (licError == LicError.ERROR_NO_SERVER_CONNECTION)
      {
        sCaption2 = string.Format(Properties.Resources.Caption_ActivateConnectionFailed, m_LicenseState.OEMName);
        sMessage2 = string.Format(Properties.Resources.Error_LicenseServerNoConnection, serverMessage);
      }
      else if (licError == LicError.ERROR_LICENSE_IN_USE)
      {
        sCaption2 = string.Format(Properties.Resources.Caption_ActivateFailed, m_LicenseState.OEMName);
        sMessage2 = Properties.Resources.Error_LicenseInUse;
      }
      else
      {
        sCaption2 = string.Format(Properties.Resources.Caption_ActivateFailed, m_LicenseState.OEMName);
        sMessage2 = (string.IsNullOrEmpty(serverMessage) ? string.Format(Properties.Resources.Error_LicenseServer, LicenseUtils.GetEnumString(licError), string.Empty, string.Empty) : 
                                                           string.Format(Properties.Resources.Error_LicenseServer, LicenseUtils.GetEnumString(licError), Environment.NewLine, serverMessage));
      }

      Utilities.ShowError(this, sMessage2, sCaption2);
      Utilities.WriteToEventLog("Galtarix VRS Licensing", sMessage2, EventLogEntryType.Error);

      if (licError == LicError.ERROR_NO_SERVER_CONNECTION)
      {
        // Without a connection an activate file is written and its path shown, so activation can
        // be done another way.
        GenerateActivateFile();
        string serverError = string.Format(Properties.Resources.Message_ActivateNoInternetConnection, m_LicenseState.ActivateFile);

        Utilities.ShowWarning(this, serverError, string.Format(Properties.Resources.Caption_ActivateNoInternetConnection, m_LicenseState.OEMName));
        Utilities.WriteToEventLog("Galtarix VRS Licensing", serverError, EventLogEntryType.Warning);
      }
    }

    /// <summary>
    /// Returns whether activation may go ahead. With no license in use it returns true. It also
    /// returns true with no question when a success message is pending for the same serial.
    /// Otherwise the user must confirm replacing the license; No returns false.
    /// </summary>
    private bool DoActivate(License newLicense)
    {
      bool bReturn = false;
      if (m_LicenseState.LicenseInUse)
      {
        if (m_ShowSuccessOnExit && newLicense.SerialNumber.Equals(m_LicenseState.SerialNumber))
        {
          bReturn = true;
        }
        else
        {
          string sQuestion = (m_LicenseState.LicenseActive ? string.Format(Properties.Resources.Question_LicenseAlreadyActivated, LicenseUtils.GetEnumString(m_LicenseState.ProductLevel)) : 
                                                             string.Format(Properties.Resources.Question_LicenseInGracePeriod, LicenseUtils.GetEnumString(m_LicenseState.ProductLevel)));

          DialogResult messageResult = Utilities.AskQuestion(sQuestion, string.Format(Properties.Resources.Caption_Activate, m_LicenseState.OEMName), MessageBoxDefaultButton.Button1);                                                       
          if (messageResult == DialogResult.Yes)
          {
            // Re-entering the current serial proceeds with no further checks; a different serial
            // must pass the field and product-code checks first.
            if (!newLicense.SerialNumber.Equals(m_LicenseState.SerialNumber))
            {
              if (AllFieldsEntered(newLicense, true) && ValidProductCode(newLicense))
              {
                // For part numbers not starting with "UP", the level comparison picks the warning
                // wording. On OK the current license is deactivated before the new one is
                // activated; "UP" part numbers skip this step.
                if (newLicense.PartNumber.Substring(0, 2) != "UP")
                {
                  string sLevelWarning;
                  // Levels are compared as the integer values of their enums.
                  if ((int)KAdminServices.GetPartNumLevel(newLicense.PartNumber) > (int)m_LicenseState.ProductLevel)
                  {
                    sLevelWarning = Properties.Resources.Warning_LicenseHigherLevel;
                  }
                  else if ((int)KAdminServices.GetPartNumLevel(newLicense.PartNumber) < (int)m_LicenseState.ProductLevel)
                  {
                    sLevelWarning = Properties.Resources.Warning_LicenseLowerLevel;
                  }
                  else
                  {
                    sLevelWarning = Properties.Resources.Warning_LicenseSameLevel;
                  }
                  string sMessage = string.Format(Properties.Resources.Warning_LicenseAlreadyActivated, sLevelWarning);
                  messageResult = Utilities.ShowWarningWithCancel(this, sMessage, string.Format(Properties.Resources.Caption_Activate, m_LicenseState.OEMName));
                  if (messageResult == DialogResult.OK)
                  {
                    Utilities.WriteToEventLog("Galtarix VRS Licensing", sMessage, EventLogEntryType.Information);
                    DoLicenseDeactivation();
                    bReturn = true;
                  }
                }
                else
                {
                  bReturn = true;
                }
              }
            }
            else
            {
              bReturn = true;
            }
          }
        }
      }
      else
      {
        bReturn = true;
      }
      return bReturn;
    }

    private void UserControlLicensing_VisibleChanged(object sender, EventArgs e)
    {
      // Runs only when the panel is shown. It refreshes state, reads migration data, fills a blank
      // name, company or email from that data, and copies the state into the boxes.
      if (Visible)
      {
        m_LicenseState.UpdateLicenseState(false, false, this);
        ReadOldLicenseInfo();

        if (string.IsNullOrEmpty(m_LicenseState.UserName) && !string.IsNullOrEmpty(m_OldLicenseState.UserName))
          m_LicenseState.UserName = m_OldLicenseState.UserName;
        if (string.IsNullOrEmpty(m_LicenseState.Company) && !string.IsNullOrEmpty(m_OldLicenseState.Company))
          m_LicenseState.Company = m_OldLicenseState.Company;
        if (string.IsNullOrEmpty(m_LicenseState.Email) && !string.IsNullOrEmpty(m_OldLicenseState.Email))
          m_LicenseState.Email = m_OldLicenseState.Email;

        textName.Text = m_LicenseState.UserName;
        textCompany.Text = m_LicenseState.Company;
        textEmail.Text = m_LicenseState.Email;
        textVrsVersion.Text = m_LicenseState.VrsVersion;
        textScanner.Text = m_LicenseState.Scanner;
        textMachineID.Text = m_LicenseState.MachineID;
        // The stored part number is split at its hyphens only when it is 12 characters long. For
        // "AB-CDEF-GHIJ", indexOf is 2 and num is 7, giving Substring(0,2), Substring(3,4) and
        // Substring(8,4).
        if (m_LicenseState.PartNumber.Length == 12)
        {
          int indexOf = m_LicenseState.PartNumber.IndexOf("-");
          int num = m_LicenseState.PartNumber.IndexOf("-", indexOf + 1);
          textPartNumber1.Text = m_LicenseState.PartNumber.Substring(0, indexOf);
          textPartNumber2.Text = m_LicenseState.PartNumber.Substring(indexOf + 1, num - indexOf - 1);
          textPartNumber3.Text = m_LicenseState.PartNumber.Substring(num + 1, m_LicenseState.PartNumber.Length - num - 1);
        }
        else
        {
          textPartNumber1.Text = string.Empty;
          textPartNumber2.Text = string.Empty;
          textPartNumber3.Text = string.Empty;
        }
        textSerialNumber.Text = m_LicenseState.SerialNumber;
        textProductCode.Text = m_LicenseState.ProductCode;

        // State is refreshed again after the boxes are filled.
        m_LicenseState.UpdateLicenseState(true, true, this);
      }
    }

    /// <summary>
    /// DoActivate runs first and may deactivate the current license before the fields are checked.
    /// Then come email format, product code and upgrade eligibility. Identities are stored, state
    /// refreshed, the server contacted, state refreshed again, and the host told through
    /// setPanelAccess.
    /// </summary>
    private void simpleButtonActivate_Click(object sender, EventArgs e)
    {
      License license = GetEnteredData();
      if (DoActivate(license) && AllFieldsEntered(license, true))
      {
        if (!LicenseUtils.ValidEmailAddress(license.Email))
        {
          Utilities.ShowError(this, Properties.Resources.Error_EmailAddressInvalid, string.Format(Properties.Resources.Caption_Activate, m_LicenseState.OEMName));
          return;
        }

        if (ValidProductCode(license))
        {
          // The upgrade check happens before any identity is written, so a rejected upgrade leaves
          // stored data unchanged.
          if (IsVersionUpgrade(license) && !CheckForValidUpgrade(license))
            return;

          KAdminServices.SetUserIdent(license.UserName, license.Company, license.Email, true);
          KAdminServices.SetProductIdent(license.PartNumber, license.SerialNumber, license.ProductCode);

          if (IsVersionUpgrade(license))
          {
            KAdminServices.SetUpgradeLevel(LicenseUtils.GetPartNumberLevel(license.PartNumber));
            m_OldLicenseState.Read4xLicense = false; //Reset to allow further migration info to override this initial attempt
          }

          m_LicenseState.UpdateLicenseState(false, false, this);

          DoLicenseActivation();
          m_LicenseState.UpdateLicenseState(true, true, this);

          if (setPanelAccess != null)
            setPanelAccess();
        }
      }
    }

    /// <summary>
    /// Deactivates only when a license is in use; either way the state is refreshed and the host
    /// told.
    /// </summary>
    private void simpleButtonDeactivate_Click(object sender, EventArgs e)
    {
      if (m_LicenseState.LicenseInUse)
      {
        DoLicenseDeactivation();
      }
      else
      {
        Utilities.ShowInformation(this, Properties.Resources.Info_DeactivateNotActivated, string.Format(Properties.Resources.Caption_Deactivate, m_LicenseState.OEMName));
      }
      m_LicenseState.UpdateLicenseState(true, true, this);
      if (setPanelAccess != null)
        setPanelAccess();
    }

    /// <summary>
    /// Manual activation through the ManualActivation dialog. It checks the fields except user
    /// info, then the product code and upgrade eligibility. It snapshots the current state, writes
    /// the new identities and opens the dialog.
    /// </summary>
    private void simpleButtonManual_Click(object sender, EventArgs e)
    {
      License license = GetEnteredData();
      if (AllFieldsEntered(license, false))
      {
        if (!ValidProductCode(license))
        {
          Utilities.ShowError(this, Properties.Resources.Error_ProductCodeInvalid, string.Format(Properties.Resources.Caption_Activate, m_LicenseState.OEMName));
          return;
        }

        if (IsVersionUpgrade(license) && !CheckForValidUpgrade(license))
          return;

        // The snapshot must be taken before SetUserIdent and SetProductIdent overwrite the stored
        // values, because a cancel restores from it.
        LicenseState tempState = new LicenseState();
        tempState.Clone(m_LicenseState);

        KAdminServices.SetUserIdent(license.UserName, license.Company, license.Email, true);
        KAdminServices.SetProductIdent(license.PartNumber, license.SerialNumber, license.ProductCode);

        if (IsVersionUpgrade(license))
        {
          KAdminServices.SetUpgradeLevel(LicenseUtils.GetPartNumberLevel(license.PartNumber));
          m_OldLicenseState.Read4xLicense = false; //Reset to allow further migration info to override this initial attempt
        }

        m_LicenseState.UpdateLicenseState(false, false, this);

        ManualActivation form = new ManualActivation(this);
        DialogResult messageResult = form.ShowDialog(this);
        // A cancel restores the previous identities, and the previous license code if that license
        // was active. A cancel with no license previously in use keeps the new identities.
        if (messageResult == DialogResult.Cancel && tempState.LicenseInUse)
        {
          KAdminServices.SetUserIdent(tempState.UserName, tempState.Company, tempState.Email, true);
          KAdminServices.SetProductIdent(tempState.PartNumber, tempState.SerialNumber, tempState.ProductCode);

          if (tempState.LicenseActive)
          {
            KAdminServices.SetLicenseCode(tempState.LicenseCode);
            KAdminServices.SetRegistered(true);
          }

          m_LicenseState.UpdateLicenseState(true, false, this);
        }
        else
        {
          m_LicenseState.UpdateLicenseState(true, true, this);
          if (m_LicenseState.LicenseActive)
          {
            ShowActivationSuccess(this);
          }
        }

        if (setPanelAccess != null)
          setPanelAccess();
      }
    }

    private void simpleButtonJoin_Click(object sender, EventArgs e)
    {
      // Opens the JoinServer dialog modally; the result is not used here.
      JoinServer joinServerForm = new JoinServer(this);
      joinServerForm.ShowDialog(this);
    }

    private void textPartNumber1_EditValueChanged(object sender, EventArgs e)
    {
      int cursorPos = textPartNumber1.SelectionStart;
      // When the caret reaches the box's MaxLength (2 here, 4 in the next two boxes), focus moves
      // to the next box so the part number can be typed straight through.
      if (cursorPos >= textPartNumber1.Properties.MaxLength)
        textPartNumber2.Focus();
    }

    private void textPartNumber2_EditValueChanged(object sender, EventArgs e)
    {
      int cursorPos = textPartNumber2.SelectionStart;
      if (cursorPos >= textPartNumber2.Properties.MaxLength)
        textPartNumber3.Focus();
    }

    private void textPartNumber3_EditValueChanged(object sender, EventArgs e)
    {
      int cursorPos = textPartNumber3.SelectionStart;
      if (cursorPos >= textPartNumber3.Properties.MaxLength)
        textSerialNumber.Focus();
    }

    #region decrypt stuff

    /// <summary>
    /// Turns one migration-file line into plain text. A line starting with "**" with at least 3
    /// characters uses a middle character as the shift amount. Any other line yields the text after
    /// its first '=', or the whole line if there is none.
    /// </summary>
    private string decrypt(string encryptedstring)
    {
      string tempString = string.Empty;

      if (encryptedstring.Length >= 3 && encryptedstring.Substring(0, 2) == "**")
      {
        int stringLength = encryptedstring.Length;
        // Picks the middle position after the two-character prefix. For length 9, (9-3)/2+2 = 5,
        // so positions 2-4 and 6-8 form the output and position 5 is the shift character.
        int indexCharAscii = (stringLength - 3) / 2 + 2;
        char char0 = encryptedstring[indexCharAscii];
        char char0A = char0;

        for (int i = 2; i < indexCharAscii; i++)
        {
          char char1 = encryptedstring[i];
          // Only characters below MIN_ASCII plus the shift character's code are moved, by
          // MAX_ASCII minus that code minus MIN_ASCII; all others are copied unchanged.
          if (encryptedstring[i] < (MIN_ASCII + char0A))
          {
            char1 = (char)(encryptedstring[i] + MAX_ASCII - char0A - MIN_ASCII);
          }
          tempString += char1;
        }

        for (int i = indexCharAscii + 1; i < stringLength; i++)
        {
          char char1 = encryptedstring[i];
          if (encryptedstring[i] < (MIN_ASCII + char0A))
          {
            char1 = (char)(encryptedstring[i] + MAX_ASCII - char0A - MIN_ASCII);
          }
          tempString += char1;
        }
      } 
      else
      {
        int indexOf = encryptedstring.IndexOf("=");

        if (indexOf < 0)
          tempString = encryptedstring;
        else
          tempString = encryptedstring.Substring(indexOf + 1);
      }

      return tempString;
    }
    #endregion

    //' See WinAPI GetPrivateProfileString for Sections, Keys, ...
    [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
    private static extern int GetPrivateProfileString(
    string section, string key, string def, System.Text.StringBuilder retVal,
    int size, string filePath);

    /// <summary>
    /// Reads one value through the Win32 profile API into a 255-character buffer; a missing key
    /// yields the empty default.
    /// </summary>
    public static string GetIniString(string file, string Section, string Key)
    {
      System.Text.StringBuilder sw = new System.Text.StringBuilder(255);
      GetPrivateProfileString(Section, Key, "", sw, 255, file);
      return sw.ToString();
    }

    /// <summary>
    /// Uses the same path rule as GenerateActivateFile, with Deactivate.txt as the file name.
    /// </summary>
    private void GenerateDeactivateFile(bool bUninstall)
    {
      if (string.IsNullOrEmpty(m_LicenseState.DeactivateFile))
      {
        string commonAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
        string tempString = Path.Combine(commonAppData, "Galtarix\\VRS");
        var tempFile = Path.Combine(tempString, string.Format("{0}.txt", "Deactivate"));
        m_LicenseState.DeactivateFile = tempFile;
      }
      KAdminServices.GenerateDeactivateFile(m_LicenseState.DeactivateFile);
    }

    /// <summary>
    /// Runs the install utility with the register flag and no window. It waits in 10-second slices
    /// and asks after each unfinished slice whether to keep waiting; No kills the process. Negative
    /// exit codes are logged with a matching resource message, and unknown ones include the number.
    /// Any exception is logged, and the saved cursor is restored on every path.
    /// </summary>
    private void RegisterDeviceHealth()
    {
      // Process to run the installation utility to register Device Health
      ProcessStartInfo processInfo = new ProcessStartInfo("VRSInstallUtil.exe", "-RegisterDevHealth");
      processInfo.CreateNoWindow = true;
      processInfo.UseShellExecute = false;

      Cursor savedCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;

      try
      {
        Process process = Process.Start(processInfo);
        if (process == null)
        {
          Cursor.Current = savedCursor;
          Utilities.WriteToEventLog("Galtarix VRS Device Health", Properties.Resources.Error_RegProcessNotStarted, EventLogEntryType.Error);
        }
        else
        {
          bool needToKill = false;
          do
          {
            Cursor.Current = Cursors.WaitCursor;
            if (process.WaitForExit(10000))
            {
              Cursor.Current = savedCursor;

              int exitCode = process.ExitCode;
              if (exitCode < 0)
              {
                string sError = string.Empty;
                switch (exitCode)
                {
                  case -4:
                    sError = Properties.Resources.Error_SNMPNotInstalledReg;
                    break;
                  case -5:
                    sError = Properties.Resources.Error_SNMPServiceNotStopped;
                    break;
                  case -6:
                    sError = Properties.Resources.Error_SNMPServiceNoRestart;
                    break;
                  case -7:
                    sError = Properties.Resources.Error_DevHealthKeyReg;
                    break;
                  default:
                    sError = string.Format(Properties.Resources.Error_RegDevHealthUnknown, exitCode.ToString());
                    break;
                }
                Utilities.WriteToEventLog("Galtarix VRS Device Health", sError, EventLogEntryType.Error);
              }
              process.Close();
              break;
            }
            Cursor.Current = savedCursor;
            needToKill = (Utilities.AskQuestion(this, Properties.Resources.Question_RegProcessNotFinished, Properties.Resources.Caption_RegisterDeviceHealth, MessageBoxDefaultButton.Button1) == DialogResult.No);
          } while (!needToKill);

          if (needToKill)
          {
            try { process.Kill(); }
            catch (Exception) { }
            finally { process.Close(); }
          }
        }
      }
      catch (Exception ex)
      {
        Cursor.Current = savedCursor;
        string sMsg = string.Format(Properties.Resources.Exception_InstallUtilRegister, ex.Message);
        Utilities.WriteToEventLog("Galtarix VRS Device Health", sMsg, EventLogEntryType.Error);
      }
    }

    /// <summary>
    /// Same wait-and-ask loop as RegisterDeviceHealth, with the unregister flag; only exit codes -7
    /// and -4 have their own messages.
    /// </summary>
    private void UnregisterDeviceHealth()
    {
      // Process to run the installation utility to unregister Device Health
      ProcessStartInfo processInfo = new ProcessStartInfo("VRSInstallUtil.exe", "-UnregisterDevHealth");
      processInfo.CreateNoWindow = true;
      processInfo.UseShellExecute = false;

      Cursor savedCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;

      try
      {
        Process process = Process.Start(processInfo);
        if (process == null)
        {
          Cursor.Current = savedCursor;
          Utilities.WriteToEventLog("Galtarix VRS Device Health", Properties.Resources.Error_UnregProcessNotStarted, System.Diagnostics.EventLogEntryType.Error);
        }
        else
        {
          bool needToKill = false;
          do
          {
            Cursor.Current = Cursors.WaitCursor;
            if (process.WaitForExit(10000))
            {
              Cursor.Current = savedCursor;

              int exitCode = process.ExitCode;
              if (exitCode < 0)
              {
                string sError = string.Empty;
                switch (exitCode)
                {
                  case -7:
                    sError = Properties.Resources.Error_DevHealthKeyUnreg;
                    break;
                  case -4:
                    sError = Properties.Resources.Error_SNMPNotInstalledUnreg;
                    break;
                  default:
                    sError = string.Format(Properties.Resources.Error_UnregDevHealthUnknown, exitCode.ToString());
                    break;
                }
                Utilities.WriteToEventLog("Galtarix VRS Device Health", sError, EventLogEntryType.Error);
              }
              break;
            }
            Cursor.Current = savedCursor;
            needToKill = (Utilities.AskQuestion(this, Properties.Resources.Question_UnregProcessNotFinished, Properties.Resources.Caption_UnregisterDeviceHealth, MessageBoxDefaultButton.Button1) == DialogResult.No);
          } while (!needToKill);

          if (needToKill)
          {
            try { process.Kill(); }
            catch (Exception) { }
            finally { process.Close(); }
          }
        }
      }
      catch (Exception ex)
      {
        Cursor.Current = savedCursor;
        string sMsg = string.Format(Properties.Resources.Exception_InstallUtilUnregister, ex.Message);
        Utilities.WriteToEventLog("Galtarix VRS Device Health", sMsg, EventLogEntryType.Error);
      }
    }

    /// <summary>
    /// True when the part number starts with "UP" or "UO" and its character at index 6 is '5'.
    /// </summary>
    private bool IsVersionUpgrade(License upgradeLicense)
    {
      if (upgradeLicense.PartNumber.Length >= 2)
      {
        if (upgradeLicense.PartNumber.Substring(0, 2).Equals("UP") ||
            upgradeLicense.PartNumber.Substring(0, 2).Equals("UO"))
        {
          return upgradeLicense.PartNumber.Substring(6, 1).Equals("5");
        }
      }
      return false;
    }

    /// <summary>
    /// Judges an upgrade against migrated data when Read4xLicense is set. A recognised OEM name
    /// passes. So does a short old part number with a dongle. A short one with an old scanner name
    /// is judged as "VP-P000-0000". Without migrated data, an OEM-only install needs a recognised
    /// OEM, and anything else must pass the level rule.
    /// </summary>
    private bool CheckForValidUpgrade(License upgradeLicense)
    {
      ReadOldLicenseInfo();
      if (m_OldLicenseState.Read4xLicense)
      {
        if (!string.IsNullOrEmpty(m_OldLicenseState.OEMName) && ValidOEM(m_OldLicenseState.OEMName.ToLower()))
        {
          return true;
        }
        else if (m_OldLicenseState.PartNumber.Length < 4 && m_OldLicenseState.HadDongle)
        {
          return true;
        }
        else if (m_OldLicenseState.PartNumber.Length < 4 && !string.IsNullOrEmpty(m_OldLicenseState.OldScannerName))
        {
          // "VP-P000-0000".Substring(3,1) is "P", so this passes only when the upgrade's fourth
          // character is also 'P'.
          if (!ValidLevelUpgrade("VP-P000-0000", upgradeLicense.PartNumber))
          {
            Utilities.ShowError(this, Properties.Resources.Error_UpgradeInvalid_LicenseLevelMismatch, Properties.Resources.Caption_UpgradeFailed);
            Utilities.WriteToEventLog("Galtarix VRS Licensing", Properties.Resources.Error_UpgradeInvalid_LicenseLevelMismatch, EventLogEntryType.Error);
            return false;
          }
          return true;
        }
        else if (m_OldLicenseState.PartNumber.Length < 4 || (!ValidLevelUpgrade(m_OldLicenseState.PartNumber, upgradeLicense.PartNumber)))
        {
          if (!upgradeLicense.PartNumber.Substring(0, 2).Equals("UP"))
          {
            Utilities.ShowError(this, Properties.Resources.Error_UpgradeInvalid_LicenseLevelMismatch, Properties.Resources.Caption_UpgradeFailed);
            Utilities.WriteToEventLog("Galtarix VRS Licensing", Properties.Resources.Error_UpgradeInvalid_LicenseLevelMismatch, EventLogEntryType.Error);
            return false;
          }
        }

        // Old license details are validated only when the old part number is longer than 4
        // characters.
        if (m_OldLicenseState.PartNumber.Length > 4 && !KAdminServices.ValidateOldLicense(m_OldLicenseState.PartNumber, m_OldLicenseState.SerialNumber, m_OldLicenseState.ProductCode,
                                                                                          m_OldLicenseState.MachineID, m_OldLicenseState.LicenseCode))
        {
          Utilities.ShowError(this, Properties.Resources.Error_UpgradeInvalid_OldLicenseNotValid, Properties.Resources.Caption_UpgradeFailed);
          Utilities.WriteToEventLog("Galtarix VRS Licensing", Properties.Resources.Error_UpgradeInvalid_OldLicenseNotValid, EventLogEntryType.Error);
          return false;
        }
      }
      else if (OEMOnlyInstall)
      {
        if (!ValidOEM(m_OldLicenseState.OEMName.ToLower()))
        {
          Utilities.ShowError(this, Properties.Resources.Error_UpgradeInvalid_OEMMismatch, Properties.Resources.Caption_UpgradeFailed);
          Utilities.WriteToEventLog("Galtarix VRS Licensing", Properties.Resources.Error_UpgradeInvalid_OEMMismatch, EventLogEntryType.Error);
          return false;
        }
      }
      else if (!ValidLevelUpgrade(m_OldLicenseState.PartNumber, upgradeLicense.PartNumber))
      {
        Utilities.ShowError(this, Properties.Resources.Error_UpgradeInvalid_LicenseLevelMismatch, Properties.Resources.Caption_UpgradeFailed);
        Utilities.WriteToEventLog("Galtarix VRS Licensing", Properties.Resources.Error_UpgradeInvalid_LicenseLevelMismatch, EventLogEntryType.Error);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Reads migration data only when the license is not active, the file exists, and it was not
    /// read before. Otherwise, if the license is active or the file is missing, the current state
    /// is cloned.
    /// </summary>
    private void ReadOldLicenseInfo()
    {
      string commonAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
      string tempString = Path.Combine(commonAppData, "Galtarix\\VRS5\\MigrationInfo");
      tempString = Path.Combine(tempString, "licinfo.txt");       
      if (!m_LicenseState.LicenseActive && File.Exists(tempString))
      {
        if (m_OldLicenseState.Read4xLicense == false)
        {
          using (StreamReader sr = File.OpenText(tempString))
          {
            if (sr != null)
            {
              string tempLine = sr.ReadLine();
              // An optional header line is skipped. The fourteen fields follow in a fixed line
              // order, each passed through decrypt.
              if (tempLine == "[OldInfo]")
                tempLine = sr.ReadLine();
              string graceDays = decrypt(tempLine);
              int iGraceDays;
              // A grace-day value that does not parse becomes 0.
              Int32.TryParse(graceDays, out iGraceDays);
              m_OldLicenseState.OldGraceDays = iGraceDays;
              m_OldLicenseState.MachineID = decrypt(sr.ReadLine());
              m_OldLicenseState.UserName = decrypt(sr.ReadLine());
              m_OldLicenseState.Company = decrypt(sr.ReadLine());
              m_OldLicenseState.Email = decrypt(sr.ReadLine());
              m_OldLicenseState.PartNumber = decrypt(sr.ReadLine());
              m_OldLicenseState.SerialNumber = decrypt(sr.ReadLine());
              m_OldLicenseState.ProductCode = decrypt(sr.ReadLine());
              m_OldLicenseState.ValidOldLicense = decrypt(sr.ReadLine()) == "true";
              m_OldLicenseState.OldLicenseLevel = decrypt(sr.ReadLine());
              m_OldLicenseState.LicenseCode = decrypt(sr.ReadLine());
              m_OldLicenseState.OEMName = decrypt(sr.ReadLine());
              m_OldLicenseState.OldScannerName = decrypt(sr.ReadLine());
              m_OldLicenseState.HadDongle = decrypt(sr.ReadLine()) == "true";
              m_OldLicenseState.Read4xLicense = true;
              sr.Close();
            }
          }
        }
      }
      else
      {
        m_OldLicenseState.Clone(m_LicenseState);
      }
    }

    /// <summary>
    /// Callers pass a lowercased name. It is compared exactly against each line of a file in the
    /// install bin folder, and then against a built-in list; file lines are not lowercased or
    /// trimmed.
    /// </summary>
    private bool ValidOEM(string lcOEMName)
    {
      string oemFile = Path.Combine(Utilities.InstallationDirectory, Path.Combine("bin", "vrs5uo.tmp"));
      if (File.Exists(oemFile))
      {
        string[] loOEM = File.ReadAllLines(oemFile);
        foreach (string lcOEM in loOEM)
        {
          if (lcOEMName.Equals(lcOEM))
            return true;
        }
      }

      if (lcOEMName.Equals("canon") ||
          lcOEMName.Equals("canoncga") ||
          lcOEMName.Equals("hppro") ||
          lcOEMName.Equals("onetouch") ||
          lcOEMName.Equals("visioneer") ||
          lcOEMName.Equals("walgreens") ||
          lcOEMName.Equals("vrs4des") ||
          lcOEMName.Equals("bbh") ||
          lcOEMName.Equals("avision") ||
          lcOEMName.Equals("fedex") ||
          lcOEMName.Equals("pfupro") ||
          lcOEMName.Equals("pfucga") ||
          lcOEMName.Equals("kodak") ||
          lcOEMName.Equals("pfu") ||
          lcOEMName.Equals("hp"))
        return true;
      return false;
    }

    /// <summary>
    /// Old part numbers with prefix "VS" or "EH" allow any upgrade. Otherwise the fourth characters
    /// are compared: D allows D, W or P; W allows W or P; P allows only P. Any other old level, or
    /// an empty value, gives false. For example, an old "AB-W123-4567" with "UP-P125-0000" is
    /// valid.
    /// </summary>
    private bool ValidLevelUpgrade(string oldPartNumber, string upgradePartNumber)
    {
      bool bValid = false;
      if (!string.IsNullOrEmpty(oldPartNumber))
      {
        if (oldPartNumber.Substring(0, 2).Equals("VS") ||
            oldPartNumber.Substring(0, 2).Equals("EH"))
        {
          bValid = true;
        }
        else if (!string.IsNullOrEmpty(upgradePartNumber))
        {
          string oldLevel = oldPartNumber.Substring(3, 1);
          string upgradeLevel = upgradePartNumber.Substring(3, 1);

          if (oldLevel == "D")
          {
            bValid = (upgradeLevel == "D" || upgradeLevel == "W" || upgradeLevel == "P");
          }
          else if (oldLevel == "W")
          {
            bValid = (upgradeLevel == "W" || upgradeLevel == "P");
          }
          else if (oldLevel == "P")
          {
            bValid = (upgradeLevel == "P");
          }
        }
      }
      return bValid;
    }

    public void LoadSettings()
    {
      // Loads AdminConfig and discards the result.
      AdminConfig.Load();
    }

    public void SaveSettings()
    {
      // Loads the configuration and saves it back unchanged.
      AdminConfig tempConfig = AdminConfig.Load();

      tempConfig.Save();
    }

    /// <summary>
    /// Callback set by the host; each caller checks it for null first.
    /// </summary>
    public SetPanelAccess setPanelAccess;

    /// <summary>
    /// Disposes the designer's component container along with the control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Designer layout. The part-number boxes are uppercase with MaxLength 2, 4 and 4, and the
    /// machine, version and scanner boxes are read-only. The server button's Click is wired to
    /// simpleButtonJoin_Click.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlLicensing));
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
      this.groupUserIdentification = new DevExpress.XtraEditors.GroupControl();
      this.textEmail = new DevExpress.XtraEditors.TextEdit();
      this.toolTipLicensing = new DevExpress.Utils.ToolTipController(this.components);
      this.textName = new DevExpress.XtraEditors.TextEdit();
      this.textCompany = new DevExpress.XtraEditors.TextEdit();
      this.labelEmail = new DevExpress.XtraEditors.LabelControl();
      this.labelCompany = new DevExpress.XtraEditors.LabelControl();
      this.labelName = new DevExpress.XtraEditors.LabelControl();
      this.groupLicenseInformation = new DevExpress.XtraEditors.GroupControl();
      this.labelControlPartNumberHyphen2 = new DevExpress.XtraEditors.LabelControl();
      this.labelControlPartNumberHyphen1 = new DevExpress.XtraEditors.LabelControl();
      this.textPartNumber3 = new DevExpress.XtraEditors.TextEdit();
      this.textPartNumber2 = new DevExpress.XtraEditors.TextEdit();
      this.textPartNumber1 = new DevExpress.XtraEditors.TextEdit();
      this.labelPartNumber = new DevExpress.XtraEditors.LabelControl();
      this.textProductCode = new DevExpress.XtraEditors.TextEdit();
      this.textSerialNumber = new DevExpress.XtraEditors.TextEdit();
      this.labelProductCode = new DevExpress.XtraEditors.LabelControl();
      this.labelSerialNumber = new DevExpress.XtraEditors.LabelControl();
      this.simpleButtonDeactivate = new DevExpress.XtraEditors.SimpleButton();
      this.simpleButtonManual = new DevExpress.XtraEditors.SimpleButton();
      this.simpleButtonActivate = new DevExpress.XtraEditors.SimpleButton();
      this.groupProductIdent = new DevExpress.XtraEditors.GroupControl();
      this.textMachineID = new DevExpress.XtraEditors.TextEdit();
      this.textVrsVersion = new DevExpress.XtraEditors.TextEdit();
      this.textScanner = new DevExpress.XtraEditors.TextEdit();
      this.labelMachineID = new DevExpress.XtraEditors.LabelControl();
      this.labelScanner = new DevExpress.XtraEditors.LabelControl();
      this.labelVrsVersion = new DevExpress.XtraEditors.LabelControl();
      this.simpleButtonServer = new DevExpress.XtraEditors.SimpleButton();
      ((System.ComponentModel.ISupportInitialize)(this.groupUserIdentification)).BeginInit();
      this.groupUserIdentification.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEmail.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textCompany.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupLicenseInformation)).BeginInit();
      this.groupLicenseInformation.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textPartNumber3.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textPartNumber2.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textPartNumber1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textProductCode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textSerialNumber.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupProductIdent)).BeginInit();
      this.groupProductIdent.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textMachineID.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textVrsVersion.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textScanner.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // groupUserIdentification
      // 
      this.groupUserIdentification.Controls.Add(this.textEmail);
      this.groupUserIdentification.Controls.Add(this.textName);
      this.groupUserIdentification.Controls.Add(this.textCompany);
      this.groupUserIdentification.Controls.Add(this.labelEmail);
      this.groupUserIdentification.Controls.Add(this.labelCompany);
      this.groupUserIdentification.Controls.Add(this.labelName);
      resources.ApplyResources(this.groupUserIdentification, "groupUserIdentification");
      this.groupUserIdentification.Name = "groupUserIdentification";
      // 
      // textEmail
      // 
      resources.ApplyResources(this.textEmail, "textEmail");
      this.textEmail.Name = "textEmail";
      this.textEmail.Properties.MaxLength = 200;
      resources.ApplyResources(toolTipItem1, "toolTipItem1");
      superToolTip1.Items.Add(toolTipItem1);
      this.textEmail.SuperTip = superToolTip1;
      this.textEmail.ToolTipController = this.toolTipLicensing;
      // 
      // toolTipLicensing
      // 
      this.toolTipLicensing.Rounded = true;
      this.toolTipLicensing.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
      // 
      // textName
      // 
      resources.ApplyResources(this.textName, "textName");
      this.textName.Name = "textName";
      this.textName.Properties.MaxLength = 100;
      resources.ApplyResources(toolTipItem2, "toolTipItem2");
      superToolTip2.Items.Add(toolTipItem2);
      this.textName.SuperTip = superToolTip2;
      this.textName.ToolTipController = this.toolTipLicensing;
      // 
      // textCompany
      // 
      resources.ApplyResources(this.textCompany, "textCompany");
      this.textCompany.Name = "textCompany";
      this.textCompany.Properties.MaxLength = 100;
      resources.ApplyResources(toolTipItem3, "toolTipItem3");
      superToolTip3.Items.Add(toolTipItem3);
      this.textCompany.SuperTip = superToolTip3;
      this.textCompany.ToolTipController = this.toolTipLicensing;
      // 
      // labelEmail
      // 
      resources.ApplyResources(this.labelEmail, "labelEmail");
      this.labelEmail.Name = "labelEmail";
      // 
      // labelCompany
      // 
      resources.ApplyResources(this.labelCompany, "labelCompany");
      this.labelCompany.Name = "labelCompany";
      // 
      // labelName
      // 
      resources.ApplyResources(this.labelName, "labelName");
      this.labelName.Name = "labelName";
      // 
      // groupLicenseInformation
      // 
      this.groupLicenseInformation.Controls.Add(this.labelControlPartNumberHyphen2);
      this.groupLicenseInformation.Controls.Add(this.labelControlPartNumberHyphen1);
      this.groupLicenseInformation.Controls.Add(this.textPartNumber3);
      this.groupLicenseInformation.Controls.Add(this.textPartNumber2);
      this.groupLicenseInformation.Controls.Add(this.textPartNumber1);
      this.groupLicenseInformation.Controls.Add(this.labelPartNumber);
      this.groupLicenseInformation.Controls.Add(this.textProductCode);
      this.groupLicenseInformation.Controls.Add(this.textSerialNumber);
      this.groupLicenseInformation.Controls.Add(this.labelProductCode);
      this.groupLicenseInformation.Controls.Add(this.labelSerialNumber);
      resources.ApplyResources(this.groupLicenseInformation, "groupLicenseInformation");
      this.groupLicenseInformation.Name = "groupLicenseInformation";
      // 
      // labelControlPartNumberHyphen2
      // 
      resources.ApplyResources(this.labelControlPartNumberHyphen2, "labelControlPartNumberHyphen2");
      this.labelControlPartNumberHyphen2.Name = "labelControlPartNumberHyphen2";
      // 
      // labelControlPartNumberHyphen1
      // 
      resources.ApplyResources(this.labelControlPartNumberHyphen1, "labelControlPartNumberHyphen1");
      this.labelControlPartNumberHyphen1.Name = "labelControlPartNumberHyphen1";
      // 
      // textPartNumber3
      // 
      resources.ApplyResources(this.textPartNumber3, "textPartNumber3");
      this.textPartNumber3.Name = "textPartNumber3";
      this.textPartNumber3.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.textPartNumber3.Properties.MaxLength = 4;
      resources.ApplyResources(toolTipItem4, "toolTipItem4");
      superToolTip4.Items.Add(toolTipItem4);
      this.textPartNumber3.SuperTip = superToolTip4;
      this.textPartNumber3.ToolTipController = this.toolTipLicensing;
      this.textPartNumber3.EditValueChanged += new System.EventHandler(this.textPartNumber3_EditValueChanged);
      // 
      // textPartNumber2
      // 
      resources.ApplyResources(this.textPartNumber2, "textPartNumber2");
      this.textPartNumber2.Name = "textPartNumber2";
      this.textPartNumber2.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.textPartNumber2.Properties.MaxLength = 4;
      resources.ApplyResources(toolTipItem5, "toolTipItem5");
      superToolTip5.Items.Add(toolTipItem5);
      this.textPartNumber2.SuperTip = superToolTip5;
      this.textPartNumber2.ToolTipController = this.toolTipLicensing;
      this.textPartNumber2.EditValueChanged += new System.EventHandler(this.textPartNumber2_EditValueChanged);
      // 
      // textPartNumber1
      // 
      resources.ApplyResources(this.textPartNumber1, "textPartNumber1");
      this.textPartNumber1.Name = "textPartNumber1";
      this.textPartNumber1.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.textPartNumber1.Properties.MaxLength = 2;
      resources.ApplyResources(toolTipItem6, "toolTipItem6");
      superToolTip6.Items.Add(toolTipItem6);
      this.textPartNumber1.SuperTip = superToolTip6;
      this.textPartNumber1.ToolTipController = this.toolTipLicensing;
      this.textPartNumber1.EditValueChanged += new System.EventHandler(this.textPartNumber1_EditValueChanged);
      // 
      // labelPartNumber
      // 
      resources.ApplyResources(this.labelPartNumber, "labelPartNumber");
      this.labelPartNumber.Name = "labelPartNumber";
      // 
      // textProductCode
      // 
      resources.ApplyResources(this.textProductCode, "textProductCode");
      this.textProductCode.Name = "textProductCode";
      this.textProductCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.textProductCode.Properties.MaxLength = 9;
      resources.ApplyResources(toolTipItem7, "toolTipItem7");
      superToolTip7.Items.Add(toolTipItem7);
      this.textProductCode.SuperTip = superToolTip7;
      this.textProductCode.ToolTipController = this.toolTipLicensing;
      // 
      // textSerialNumber
      // 
      resources.ApplyResources(this.textSerialNumber, "textSerialNumber");
      this.textSerialNumber.Name = "textSerialNumber";
      this.textSerialNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.textSerialNumber.Properties.MaxLength = 50;
      resources.ApplyResources(toolTipItem8, "toolTipItem8");
      superToolTip8.Items.Add(toolTipItem8);
      this.textSerialNumber.SuperTip = superToolTip8;
      this.textSerialNumber.ToolTipController = this.toolTipLicensing;
      // 
      // labelProductCode
      // 
      resources.ApplyResources(this.labelProductCode, "labelProductCode");
      this.labelProductCode.Name = "labelProductCode";
      // 
      // labelSerialNumber
      // 
      resources.ApplyResources(this.labelSerialNumber, "labelSerialNumber");
      this.labelSerialNumber.Name = "labelSerialNumber";
      // 
      // simpleButtonDeactivate
      // 
      this.simpleButtonDeactivate.Appearance.Options.UseTextOptions = true;
      this.simpleButtonDeactivate.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      resources.ApplyResources(this.simpleButtonDeactivate, "simpleButtonDeactivate");
      this.simpleButtonDeactivate.Name = "simpleButtonDeactivate";
      resources.ApplyResources(toolTipItem9, "toolTipItem9");
      superToolTip9.Items.Add(toolTipItem9);
      this.simpleButtonDeactivate.SuperTip = superToolTip9;
      this.simpleButtonDeactivate.ToolTipController = this.toolTipLicensing;
      this.simpleButtonDeactivate.Click += new System.EventHandler(this.simpleButtonDeactivate_Click);
      // 
      // simpleButtonManual
      // 
      this.simpleButtonManual.Appearance.Options.UseTextOptions = true;
      this.simpleButtonManual.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      resources.ApplyResources(this.simpleButtonManual, "simpleButtonManual");
      this.simpleButtonManual.Name = "simpleButtonManual";
      resources.ApplyResources(toolTipItem10, "toolTipItem10");
      superToolTip10.Items.Add(toolTipItem10);
      this.simpleButtonManual.SuperTip = superToolTip10;
      this.simpleButtonManual.ToolTipController = this.toolTipLicensing;
      this.simpleButtonManual.Click += new System.EventHandler(this.simpleButtonManual_Click);
      // 
      // simpleButtonActivate
      // 
      this.simpleButtonActivate.Appearance.Options.UseTextOptions = true;
      this.simpleButtonActivate.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      resources.ApplyResources(this.simpleButtonActivate, "simpleButtonActivate");
      this.simpleButtonActivate.Name = "simpleButtonActivate";
      resources.ApplyResources(toolTipItem11, "toolTipItem11");
      superToolTip11.Items.Add(toolTipItem11);
      this.simpleButtonActivate.SuperTip = superToolTip11;
      this.simpleButtonActivate.ToolTipController = this.toolTipLicensing;
      this.simpleButtonActivate.Click += new System.EventHandler(this.simpleButtonActivate_Click);
      // 
      // groupProductIdent
      // 
      this.groupProductIdent.Controls.Add(this.textMachineID);
      this.groupProductIdent.Controls.Add(this.textVrsVersion);
      this.groupProductIdent.Controls.Add(this.textScanner);
      this.groupProductIdent.Controls.Add(this.labelMachineID);
      this.groupProductIdent.Controls.Add(this.labelScanner);
      this.groupProductIdent.Controls.Add(this.labelVrsVersion);
      resources.ApplyResources(this.groupProductIdent, "groupProductIdent");
      this.groupProductIdent.Name = "groupProductIdent";
      // 
      // textMachineID
      // 
      resources.ApplyResources(this.textMachineID, "textMachineID");
      this.textMachineID.Name = "textMachineID";
      this.textMachineID.Properties.MaxLength = 100;
      this.textMachineID.Properties.ReadOnly = true;
      resources.ApplyResources(toolTipItem12, "toolTipItem12");
      superToolTip12.Items.Add(toolTipItem12);
      this.textMachineID.SuperTip = superToolTip12;
      this.textMachineID.ToolTipController = this.toolTipLicensing;
      // 
      // textVrsVersion
      // 
      resources.ApplyResources(this.textVrsVersion, "textVrsVersion");
      this.textVrsVersion.Name = "textVrsVersion";
      this.textVrsVersion.Properties.MaxLength = 100;
      this.textVrsVersion.Properties.ReadOnly = true;
      resources.ApplyResources(toolTipItem13, "toolTipItem13");
      superToolTip13.Items.Add(toolTipItem13);
      this.textVrsVersion.SuperTip = superToolTip13;
      this.textVrsVersion.ToolTipController = this.toolTipLicensing;
      // 
      // textScanner
      // 
      resources.ApplyResources(this.textScanner, "textScanner");
      this.textScanner.Name = "textScanner";
      this.textScanner.Properties.MaxLength = 100;
      this.textScanner.Properties.ReadOnly = true;
      resources.ApplyResources(toolTipItem14, "toolTipItem14");
      superToolTip14.Items.Add(toolTipItem14);
      this.textScanner.SuperTip = superToolTip14;
      this.textScanner.ToolTipController = this.toolTipLicensing;
      // 
      // labelMachineID
      // 
      resources.ApplyResources(this.labelMachineID, "labelMachineID");
      this.labelMachineID.Name = "labelMachineID";
      // 
      // labelScanner
      // 
      resources.ApplyResources(this.labelScanner, "labelScanner");
      this.labelScanner.Name = "labelScanner";
      // 
      // labelVrsVersion
      // 
      resources.ApplyResources(this.labelVrsVersion, "labelVrsVersion");
      this.labelVrsVersion.Name = "labelVrsVersion";
      // 
      // simpleButtonServer
      // 
      resources.ApplyResources(this.simpleButtonServer, "simpleButtonServer");
      this.simpleButtonServer.Name = "simpleButtonServer";
      resources.ApplyResources(toolTipItem15, "toolTipItem15");
      superToolTip15.Items.Add(toolTipItem15);
      this.simpleButtonServer.SuperTip = superToolTip15;
      this.simpleButtonServer.ToolTipController = this.toolTipLicensing;
      this.simpleButtonServer.Click += new System.EventHandler(this.simpleButtonJoin_Click);
      // 
      // UserControlLicensing
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupProductIdent);
      this.Controls.Add(this.simpleButtonDeactivate);
      this.Controls.Add(this.groupLicenseInformation);
      this.Controls.Add(this.groupUserIdentification);
      this.Controls.Add(this.simpleButtonActivate);
      this.Controls.Add(this.simpleButtonManual);
      this.Controls.Add(this.simpleButtonServer);
      this.Name = "UserControlLicensing";
      this.VisibleChanged += new System.EventHandler(this.UserControlLicensing_VisibleChanged);
      ((System.ComponentModel.ISupportInitialize)(this.groupUserIdentification)).EndInit();
      this.groupUserIdentification.ResumeLayout(false);
      this.groupUserIdentification.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEmail.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textCompany.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupLicenseInformation)).EndInit();
      this.groupLicenseInformation.ResumeLayout(false);
      this.groupLicenseInformation.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textPartNumber3.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textPartNumber2.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textPartNumber1.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textProductCode.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textSerialNumber.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupProductIdent)).EndInit();
      this.groupProductIdent.ResumeLayout(false);
      this.groupProductIdent.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textMachineID.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textVrsVersion.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textScanner.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.GroupControl groupUserIdentification;
    private DevExpress.XtraEditors.LabelControl labelEmail;
    private DevExpress.XtraEditors.LabelControl labelCompany;
    private DevExpress.XtraEditors.LabelControl labelName;
    private DevExpress.XtraEditors.TextEdit textCompany;
    private DevExpress.XtraEditors.TextEdit textEmail;
    private DevExpress.XtraEditors.TextEdit textName;
    private DevExpress.XtraEditors.GroupControl groupLicenseInformation;
    private DevExpress.XtraEditors.TextEdit textProductCode;
    private DevExpress.XtraEditors.TextEdit textSerialNumber;
    private DevExpress.XtraEditors.LabelControl labelProductCode;
    private DevExpress.XtraEditors.LabelControl labelSerialNumber;
    private DevExpress.XtraEditors.SimpleButton simpleButtonManual;
    private DevExpress.XtraEditors.SimpleButton simpleButtonActivate;
    private DevExpress.XtraEditors.GroupControl groupProductIdent;
    private DevExpress.XtraEditors.TextEdit textMachineID;
    private DevExpress.XtraEditors.TextEdit textVrsVersion;
    private DevExpress.XtraEditors.TextEdit textScanner;
    private DevExpress.XtraEditors.LabelControl labelMachineID;
    private DevExpress.XtraEditors.LabelControl labelScanner;
    private DevExpress.XtraEditors.LabelControl labelVrsVersion;
    private DevExpress.XtraEditors.SimpleButton simpleButtonDeactivate;
    private DevExpress.XtraEditors.TextEdit textPartNumber1;
    private DevExpress.XtraEditors.LabelControl labelPartNumber;
    private DevExpress.XtraEditors.SimpleButton simpleButtonServer;
    private DevExpress.Utils.ToolTipController toolTipLicensing;
    private DevExpress.XtraEditors.TextEdit textPartNumber3;
    private DevExpress.XtraEditors.TextEdit textPartNumber2;
    private DevExpress.XtraEditors.LabelControl labelControlPartNumberHyphen2;
    private DevExpress.XtraEditors.LabelControl labelControlPartNumberHyphen1;
  }

}
