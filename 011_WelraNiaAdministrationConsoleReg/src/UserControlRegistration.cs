/*
 * Drives the registration page: it takes user, product and machine details from the host through
 * write-only properties, shows them once the control becomes visible, and registers either online
 * through the activation server or offline through a typed code checked against the license
 * manager. UserControlRegistration_VisibleChanged is the single refresh routine: it re-reads the
 * OEM state and EULA flag from KAdminServices and rebuilds which controls are visible, editable
 * and enabled, and every handler that changes state calls it again afterwards. The flags
 * m_Registered, m_RegisterLater and m_RegisterAttempted decide, through AllowClose, whether the
 * host may close the page. The host hears about results through the two delegate fields.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using WelraNia.Administration.Console.Licensing;
using WelraNia.Administration.Console.Registration.Properties;
using WelraNia.Administration.Console.Tools;
using WelraNia.Common.UserSettings;
using Galtarix.GaltarixLicensing.KLC;
using Galtarix.GaltarixLicensing.KLC.com.galtarix.activate;

namespace WelraNia.Administration.Console.Registration
{
  public partial class UserControlRegistration : XtraUserControl
  {
    #region delegates & events
    /// <summary>
    /// Signature of the callback raised after a successful registration; CompleteRegistration
    /// passes false for both arguments.
    /// </summary>
    public delegate void UpdateLicenseState(bool checkOemState, bool existingLicense);
    /// <summary>
    /// Optional subscriber; CompleteRegistration checks it for null before calling it.
    /// </summary>
    public UpdateLicenseState updateLicenseState;

    public delegate void CloseDialog();
    /// <summary>
    /// Optional callback that closes the hosting dialog; it is raised only from
    /// simpleButtonRegisterLater_Click, and only when the page runs inside VRS.
    /// </summary>
    public CloseDialog closeDialog;
    #endregion
    
    #region Constructor
    public UserControlRegistration()
    {
        InitializeComponent();
    }
    #endregion

    #region private members
    /// <summary>
    /// These values are copied into the text boxes on every visible refresh, so the host must set
    /// them before the control is shown. ValidateUserInfo writes the trimmed user entries back into
    /// them.
    /// </summary>
    private string m_UserName        = String.Empty;
    private string m_Company         = String.Empty;
    private string m_Email           = String.Empty;
    private string m_OEMName         = String.Empty;
    private string m_VrsVersion      = String.Empty;
    private string m_Scanner         = String.Empty;
    private string m_MachineID       = String.Empty;
    private string m_RegistrationCode   = String.Empty;
    private string m_RegistrationName   = String.Empty;
    private string m_RegistrationString = String.Empty;
    private int    m_GraceDaysLeft      = 0;

    /// <summary>
    /// Registered or corporate state makes the registration code read-only, and corporate state
    /// also locks the identity fields and hides the register buttons.
    /// </summary>
    private bool m_Registered = false;
    private bool m_CorpReg    = false;
    private bool m_EULAAccepted = false;
    private bool m_CalledFromVRS = false;

    /// <summary>
    /// Each of these is set after a failed or skipped registration, and each one alone makes
    /// AllowClose true.
    /// </summary>
    private bool m_RegisterAttempted = false;
    private bool m_RegisterLater = false;

    /// <summary>
    /// Holds VRS until the first visible refresh reads the real state; any other state turns the
    /// Register Later button into an information button.
    /// </summary>
    private OEMState m_OEMState = OEMState.VRS;
    #endregion

    #region public interface
    public string UserName
    {
      set { m_UserName = value; }
    }
    public string Company
    {
      set { m_Company = value; }
    }
    public string Email
    {
      set { m_Email = value; }
    }
    public string VrsVersion
    {
      set { m_VrsVersion = value; }
    }
    public string OEMName
    {
      set { m_OEMName = value; }
    }
    public string Scanner
    {
      set { m_Scanner = value; }
    }
    public string MachineID
    {
        // Keeps only the first eight characters, so the value must have at least eight; a shorter
        // string makes Substring throw. The trimmed ID becomes part of the offline code input in
        // textRegistrationCode_KeyPress.
        set { m_MachineID = value.Substring(0, 8); }
    }
    public string RegistrationCode
    {
      set { m_RegistrationCode = value; }
    }
    public string RegistrationName
    {
      set { m_RegistrationName = value; }
    }
    public int GraceDaysLeft
    {
      set { m_GraceDaysLeft = value; }
    }
    public bool Registered
    {
      set { m_Registered = value; }
    }
    public bool CorporateRegistration
    {
      set { m_CorpReg = value; }
    }
    public bool EULAAccepted
    {
      get { return m_EULAAccepted; }
    }
    public bool CalledFromVRS
    {
      set { m_CalledFromVRS = value; }
    }
    public LicenseMgr LicenseManager
    {
      set { m_LicenseManager = value; }
    }
    #endregion

    private LicenseMgr m_LicenseManager = null;
    /// <summary>
    /// Validate and store a corporate registration code
    /// </summary>
    public int RegisterCorporateCode(string regName, string regCode, LicenseMgr licenseMgr)
    {
        // Returns 0 when the code matches and is stored, -1 when either argument is null or empty,
        // -2 when no expected code could be computed (no license manager, or an empty result), and
        // -3 when the codes differ.
        int result = 0;
        if (String.IsNullOrEmpty(regName) || String.IsNullOrEmpty(regCode))
        {
            result = -1;
        }
        else
        {
            // Uses the licenseMgr argument rather than m_LicenseManager, and compares both sides
            // upper-cased, so the letter case of the typed code does not matter here.
            string code = GetRegistrationCode(regName, licenseMgr);
            if (string.Equals(regCode.ToUpper(), code.ToUpper()))
            {
                KAdminServices.SetRegistration(regName, regCode, true);
            }
            else
            {
                if (String.IsNullOrEmpty(code))
                {
                    result = -2;
                }
                else
                {
                    result = -3;
                }
            }
        }
        return result;
    }

    ///<summary>
    ///On closing the form, we have to make sure that either the OEM registered online or they chose not to register.
    ///</summary>
    public bool AllowRegistrationClose()
    {
        bool ret = false;
        // If the EULA is not accepted, closing depends on the user's answer to the question, whose
        // default button is No.
        if (m_EULAAccepted == false)
        {
            ret = Utilities.AskQuestion(this,
                Resources.Question_EULANotAccepted, Resources.Caption_EULA, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }
        else if (AllowClose == true)
        {
            ret = true;
        }
        else
        {
            // Runs the Register Later flow with a null sender, so closeDialog is never raised from
            // inside this check; the host decides from the returned AllowClose value.
            simpleButtonRegisterLater_Click(null, new EventArgs());
            ret = AllowClose;
        }
        return ret;
    }

    private bool AllowClose
    {
        get { return m_Registered || m_RegisterLater || m_RegisterAttempted; }
    }

    private bool ValidateUserInfo()
    {
        bool RegistrationGood = false;
        // Copies the trimmed entries into the member fields before validating, so even a failed
        // check leaves the fields holding the new input.
        m_UserName = textName.Text.Trim();
        m_Company = textCompany.Text.Trim();
        m_Email = textEmail.Text.Trim();
        m_RegistrationCode = textRegistrationCode.Text.Trim();

        // Completeness is checked before the email format, so only one error is shown per attempt.
        if (String.IsNullOrEmpty(m_UserName) ||
                String.IsNullOrEmpty(m_Company) ||
                String.IsNullOrEmpty(m_Email))
        {
            Utilities.ShowError(this, Resources.Error_UserIdentificationIncomplete, Resources.Caption_Register);
        }
        else if (!LicenseUtils.ValidEmailAddress(m_Email))
        {
            Utilities.ShowError(this, Resources.Error_EmailAddressInvalid, Resources.Caption_Register);
        }
        else
        {
            RegistrationGood = true;
        }
        return RegistrationGood;
    }

    /// <summary>Encode a string</summary>
    /// <param name="regText">text to encode</param>
    /// <param name="licenseMgr">license manager</param>
    /// <returns>The registration code</returns>
    private string GetRegistrationCode(string regText, LicenseMgr licenseMgr)
    {
        // Without a license manager the expected code is an empty string, which callers treat as
        // no code available.
        if (licenseMgr != null)
        {
            return licenseMgr.GetRegistrationCode(regText);
        }
        return string.Empty;
    }

    private void CompleteRegistration()
    {
        // Builds the stored name as company, then user; for example, company "CompanyX" and user
        // "UserY" give "CompanyX - UserY".
        m_RegistrationName = string.Format("{0} - {1}", m_Company, m_UserName);
        KAdminServices.SetUserIdent(m_UserName, m_Company, m_Email, true);
        KAdminServices.SetRegistration(m_RegistrationName, m_RegistrationCode, m_CorpReg);
        // The flag is set before the message box and callback, so a refresh triggered from either
        // already sees the page as registered.
        m_Registered = true;

        string info = string.Format(Resources.Info_RegistrationSuccessful, m_RegistrationCode);
        Utilities.ShowInformation(this, info, Resources.Caption_RegistrationSuccessful);
        if (updateLicenseState != null)
        {
            updateLicenseState(false, false);
        }

        Utilities.WriteToEventLog("Galtarix VRS Registration", info, EventLogEntryType.Information);
    }

    private void ShowHideRegistrationUI(bool show)
    {
        groupUserIdentification.Visible = show;
        groupProductIdent.Visible = show;
        simpleButtonRegisterOnline.Visible = show;
        simpleButtonRegisterPhone.Visible = show;
        simpleButtonRegisterLater.Visible = show;
        labelRegistrationCode.Visible = show;
        textRegistrationCode.Visible = show;
        labelRegisteredTo.Visible = show;
        labelRegisteredToValue.Visible = show;
        // The grace-period label is hidden in both cases, independent of show.
        labelGracePeriod.Visible = false;
    }

    #region event handlers
    private void simpleButtonRegisterOnline_Click(object sender, EventArgs e)
    {
        if (ValidateUserInfo())
        {
            VRSActivationServerInterface vrsact = new VRSActivationServerInterface();
            string urlresponse = string.Empty;
            // Clears the old code so that only the server's out value is used.
            m_RegistrationCode = string.Empty;

            LicError lerr = vrsact.RegisterVrsOem(m_UserName,
                                                m_Company,
                                                m_Email,
                                                m_OEMName,
                                                m_VrsVersion,
                                                m_Scanner,
                                                m_MachineID,
                                                textLocale.Text,
                                                out m_RegistrationString,
                                                out m_RegistrationCode,
                                                out urlresponse);
            if (lerr == LicError.NoError)
            {
                CompleteRegistration();
                // Refreshes the page directly, because Visible does not change and the event would
                // not fire on its own.
                UserControlRegistration_VisibleChanged(sender, e);
                return;
            }

            string caption = string.Empty;
            string message = string.Empty;
            // A connection failure formats its message with the URL response alone; other errors
            // include the error name and, when the server sent text, a line break and that text.
            if (lerr == LicError.NotWithinCommLimits)
            {
                caption = Resources.Caption_RegisterConnectionFailed;
                message = string.Format(Resources.Error_RegServerNoConnection, urlresponse);
            }
            else
            {
                caption = Resources.Caption_RegisterFailed;
                message = string.IsNullOrEmpty(urlresponse) ?
                  string.Format(Resources.Error_RegServer, LicenseUtils.GetEnumString(lerr), string.Empty, string.Empty) :
                  string.Format(Resources.Error_RegServer, LicenseUtils.GetEnumString(lerr), Environment.NewLine, urlresponse);
            }
            Utilities.ShowError(this, message, caption);
            Utilities.WriteToEventLog("Galtarix VRS Registration", message, EventLogEntryType.Error);

            if (lerr == LicError.NotWithinCommLimits)
            {
                Utilities.ShowWarning(this, Resources.Message_RegisterNoInternetConnection, Resources.Caption_RegisterNoInternetConnection);
                Utilities.WriteToEventLog("Galtarix VRS Registration", Resources.Message_RegisterNoInternetConnection, EventLogEntryType.Warning);
            }

            // Any failure records a skipped registration and sets m_RegisterAttempted, which makes
            // AllowClose true so the dialog can be closed after one failed try.
            KAdminServices.SkipRegistration();
            m_RegisterAttempted = true;
        }
    }

    private void simpleButtonRegisterPhone_Click(object sender, EventArgs e)
    {
        Utilities.ShowInformation(this, Resources.Info_TSPhoneNumberText, Resources.Caption_Register);
    }

    private void simpleButtonRegisterLater_Click(object sender, EventArgs e)
    {
      // In any state other than VRS the button is labelled as a why-register button, so clicking
      // it only shows the benefits text, formatted here with an empty prefix and a newline.
      if (m_OEMState != OEMState.VRS)
      {
        Utilities.ShowInformation(this, string.Format(Resources.Info_RegistrationBenefits, string.Empty, Environment.NewLine), Resources.Caption_Register);
      }
      else if (AllowClose && m_CalledFromVRS)
      {
        if (closeDialog != null)
        {
          closeDialog();
        }
      }
      else
      {
        bool wantsToSkipReg = false;
        bool confirmSkip = false;

        // Skipping requires two Yes answers, each with No as the default button; only the second
        // answer records the skip.
        wantsToSkipReg = Utilities.AskQuestion(this,
          string.Format(Resources.Info_RegistrationBenefits,
          Resources.Info_SkipRegistration + Environment.NewLine + Environment.NewLine,
          Environment.NewLine + Resources.Question_SkipRegistration), Resources.Caption_Register, MessageBoxDefaultButton.Button2) == DialogResult.Yes;

        if (wantsToSkipReg)
        {
          confirmSkip = Utilities.AskQuestion(this, Resources.Question_SkipRegistration_Final, Resources.Caption_Register, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
          if (confirmSkip)
          {
            KAdminServices.SkipRegistration();
            m_RegisterLater = true;
          }
        }

        // Close this window if we were called from VRSAdmin
        if (m_CalledFromVRS)
        {
          // A null sender, as passed from AllowRegistrationClose, never closes the dialog here.
          if (confirmSkip && sender != null && closeDialog != null)
          {
            closeDialog();
          }
        }

        UserControlRegistration_VisibleChanged(sender, e);
      }
    }

    private void textRegistrationCode_KeyPress(object sender, KeyPressEventArgs e)
    {
      // perform validation when return key is pressed
      if (e.KeyChar == '\r')
      {
        // The expected code is derived from the lower-cased OEM name followed by the
        // eight-character machine ID; for example, OEM "ABC" and machine ID "1234ABCD" give the
        // input "abc1234ABCD". The box upper-cases typed characters and accepts at most eight, and
        // the comparison is ordinal and case-sensitive against the trimmed text.
        string regcode = GetRegistrationCode(m_OEMName.ToLower(CultureInfo.InvariantCulture) + m_MachineID, m_LicenseManager);
        if (regcode.Equals(textRegistrationCode.Text.Trim()))
        {
          m_RegistrationCode = regcode;
          CompleteRegistration();
          UserControlRegistration_VisibleChanged(sender, e);
        }
        else
        {
          // wait a few seconds before reporting the failure, so that trying out
          // many code combinations takes a long time
          Cursor currentCursor = Cursor.Current;
          Cursor.Current = Cursors.WaitCursor;
          // Blocks the UI thread for three seconds, with the wait cursor shown and then restored.
          Thread.Sleep(3000);
          Cursor.Current = currentCursor;
          Utilities.ShowError(this, Resources.Error_RegistrationFailed, Resources.Caption_RegisterFailed);
          Utilities.WriteToEventLog("Galtarix VRS Registration", Resources.Error_RegistrationFailed, EventLogEntryType.Error);
          // A wrong code counts as an attempt, so the page may then close just as after a failed
          // online try.
          KAdminServices.SkipRegistration();

          m_RegisterAttempted = true;
        }
      }
    }

    private void UserControlRegistration_VisibleChanged(object sender, EventArgs e)
    {
      // Becoming hidden does nothing; direct calls from handlers rely on the control already being
      // visible.
      if (this.Visible == true)
      {
        // let's get the current state of the OEM...
        m_OEMState = KAdminServices.GetOEMState();
        // ...and the 'is EULA accepted' flag, just to be sure
        m_EULAAccepted = KAdminServices.IsEULAAccepted();

        if (m_EULAAccepted)
        {
          groupSoftwareLicenseAgreement.Visible = false;

          ShowHideRegistrationUI(true);

          // Fill in the remaining member variables
          textName.Text = m_UserName;
          textCompany.Text = m_Company;
          textEmail.Text = m_Email;

          textVrsVersion.Text = m_VrsVersion;
          textScanner.Text = m_Scanner;
          textMachineID.Text = m_MachineID;
          // Shows the current culture as its LCID and English name; for example, "1033; English
          // (United States)". This same text is sent to the server by the online registration.
          textLocale.Text = string.Format("{0}; {1}", CultureInfo.CurrentCulture.LCID, CultureInfo.CurrentCulture.EnglishName);

          // Everything is first made editable and enabled, and the checks below then narrow it
          // down according to state.
          textName.Properties.ReadOnly = false;
          textCompany.Properties.ReadOnly = false;
          textEmail.Properties.ReadOnly = false;

          textRegistrationCode.ShowToolTips = true;

          simpleButtonRegisterLater.Enabled = true;
          simpleButtonRegisterOnline.Enabled = true;
          simpleButtonRegisterPhone.Enabled = true;

          labelRegisteredTo.Visible = false;
          labelRegisteredToValue.Visible = false;

          if (m_OEMState != OEMState.VRS)
          {
            simpleButtonRegisterLater.Text = Resources.ButtonText_WhyRegister;
            Utilities.SetSuperTip(simpleButtonRegisterLater, Resources.ButtonTooltip_WhyRegister);
          }

          // A corporate registration is treated as registered even when m_Registered is false.
          if (m_Registered || m_CorpReg)
          {
            textRegistrationCode.Text = m_RegistrationCode;
            labelRegisteredToValue.Text = m_RegistrationName;
            textRegistrationCode.Properties.ReadOnly = true;
            textRegistrationCode.ShowToolTips = false;
            simpleButtonRegisterLater.Enabled = false;

            if (m_CorpReg)
            {
              textName.Properties.ReadOnly = true;
              textCompany.Properties.ReadOnly = true;
              textEmail.Properties.ReadOnly = true;
              simpleButtonRegisterLater.Visible = false;
              simpleButtonRegisterOnline.Visible = false;
              simpleButtonRegisterPhone.Visible = false;
              labelRegisteredTo.Visible = true;
              labelRegisteredToValue.Visible = true;
            }
          }
        }
        else
        {
          groupSoftwareLicenseAgreement.Visible = true;
          // Docks the agreement group to the top so it stands alone while the registration
          // controls are hidden.
          groupSoftwareLicenseAgreement.Dock = DockStyle.Top;
          ShowHideRegistrationUI(false);
        }
      }
    }

    private void simpleButtonViewEULA_Click(object sender, EventArgs e)
    {
      EULAForm eula = new EULAForm();
      // Opens the agreement window without blocking, owned by the top-level window that holds this
      // control.
      eula.Show(this.TopLevelControl);
    }

    private void checkEditAcceptEULA_CheckedChanged(object sender, EventArgs e)
    {
      // Records acceptance on every change of the box without reading its Checked value, then
      // re-runs the refresh, which reads the stored EULA flag again.
      KAdminServices.EULAAccepted();
      Utilities.ShowInformation(this, Resources.Info_EULAAccepted, Resources.Caption_EULA);
      Utilities.WriteToEventLog("Galtarix VRS Registration", Resources.Info_EULAAccepted, EventLogEntryType.Information);

      UserControlRegistration_VisibleChanged(sender, e);
    }
    #endregion

    #region Settings
    /// <summary>
    /// Load settings when we are opening this window
    /// </summary>
    public void LoadSettings()
    {
      AdminConfig config = AdminConfig.Load();
    }

    /// <summary>
    /// Save settings when we are ready to close this window
    /// </summary>
    public void SaveSettings()
    {
      // Reads the stored admin configuration and writes it back unchanged through Save.
      AdminConfig config = AdminConfig.Load();
      config.Save();
    }
    #endregion
  }
}
