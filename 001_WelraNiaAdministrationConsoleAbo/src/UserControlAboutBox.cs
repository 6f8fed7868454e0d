/*
 * Fills an about panel from an OEM resource manager and a license string array each time the
 * control becomes visible. Callers set the write-only oemResourceManager and LicenseData
 * properties before showing it, and the VisibleChanged handler reads both to choose the background
 * image, label texts, label visibility and colors. LoadSettings and SaveSettings each open an
 * AdminConfigUtility inside a using block and call Load, and SaveSettings then writes back what
 * Load returned.
 */
using System;
using System.Windows.Forms;

using WelraNia.Administration.Console.Tools;
using WelraNia.Common.UserSettings;

namespace WelraNia.Administration.Console.AboutBox
{
  public partial class UserControlAboutBox : DevExpress.XtraEditors.XtraUserControl
  {
    #region Constructors

    /// <summary>
    /// User constructor for the <see cref="UserControlAboutBox"/> class.
    /// </summary>
    public UserControlAboutBox ()
    {
      InitializeComponent ();
    }

    #endregion

    #region Data Members

    /// <summary>
    /// Null until set; while it is null the VisibleChanged handler changes nothing.
    /// </summary>
    private OEMResourceManager m_OEMResourceManager;
    /// <summary>
    /// Indexed by AdminConsoleLicenseData values cast to int, so the array must be long enough for
    /// every index read below; null hides the license caption labels.
    /// </summary>
    private string [] m_LicenseData;
    #endregion

    #region Properties

    public OEMResourceManager oemResourceManager
    {
      set
      {
        this.m_OEMResourceManager = value;
      }
    }

    public string [] LicenseData
    {
      set
      {
        this.m_LicenseData = value;
      }
    }
    #endregion

    #region Methods

    /// <summary>
    /// The loaded config is not kept; the using block disposes the utility afterwards.
    /// </summary>
    public void LoadSettings ()
    {
      using (AdminConfigUtility anAdminConfigUtility = new AdminConfigUtility ())
      {
        anAdminConfigUtility.Load ();
      }
    }

    /// <summary>
    /// Saves the config exactly as just loaded; nothing in this method changes it in between.
    /// </summary>
    public void SaveSettings ()
    {
      using (AdminConfigUtility aAdminConfigUtility = new AdminConfigUtility ())
      {
        AdminConfig aAdminConfig = aAdminConfigUtility.Load ();
        aAdminConfigUtility.Save (aAdminConfig);
      }
    }
    #endregion


    #region Event Handlers
    private void UserControlAboutBox_VisibleChanged (object sender, EventArgs e)
    {
      // The handler also fires on hide, but acts only when visible with a resource manager set, so
      // values assigned to the properties take effect on the next show.
      if (this.Visible && this.m_OEMResourceManager != null)
      {
        this.BackgroundImage = this.m_OEMResourceManager.AboutEliteImage;
        this.BackgroundImageLayout = ImageLayout.Stretch;
        this.labelCopyright.Text = m_OEMResourceManager.Copyright;
        this.memoEditFullCopyright.Text = m_OEMResourceManager.FullCopyright;

        // Reset on every show so a registration from an earlier show does not linger; only the
        // registration-kit branch below shows it again.
        this.labelRegistration.Visible = false;
        this.labelRegistrationValue.Text = String.Empty;

        if (this.m_LicenseData != null)
        {
          labelLicenseState.Visible = true;
          labelProductVersion.Visible = true;
          labelScanner.Visible = true;
          labelStateValue.Text = this.m_LicenseData [(int)AdminConsoleLicenseData.LicenseState];
          labelVersionValue.Text = this.m_LicenseData [(int)AdminConsoleLicenseData.LicenseVersion];
          labelScannerValue.Text = this.m_LicenseData [(int)AdminConsoleLicenseData.ScannerNumber];

          // Case-sensitive match: "Yes" hides the level caption and blanks its value. A null
          // element here would throw.
          bool bShowLicenseLevel = this.m_LicenseData [(int)AdminConsoleLicenseData.ShowLevel].Equals ("yes");
          labelLicenseLevel.Visible = bShowLicenseLevel;
          labelLevelValue.Text = bShowLicenseLevel ? this.m_LicenseData [(int)AdminConsoleLicenseData.LicenseLevel] : String.Empty;
          // A non-empty registration kit overrides the level text and image: type "P" gives
          // "Professional" with the professional image, any other type gives "Basic" with the
          // basic image, while the level caption's visibility still follows ShowLevel.
          if (!String.IsNullOrEmpty (this.m_LicenseData [(int)AdminConsoleLicenseData.RegistrationKit]))
          {
            BackgroundImage = this.m_LicenseData [(int)AdminConsoleLicenseData.LicenseType].Equals ("P") ? this.m_OEMResourceManager.AboutProfessionalImage : this.m_OEMResourceManager.AboutBasicImage;
            this.labelCopyright.Visible = true;
            this.memoEditFullCopyright.Visible = false;
            this.labelRegistration.Visible = true;
            this.labelRegistrationValue.Text = this.m_LicenseData [(int)AdminConsoleLicenseData.RegistrationNumber];
            this.labelLevelValue.Text = this.m_LicenseData [(int)AdminConsoleLicenseData.LicenseType].Equals ("P") ? "Professional" : "Basic";
          }
        }
        else
        {
          labelLicenseLevel.Visible = false;
          labelLicenseState.Visible = false;
          labelProductVersion.Visible = false;
          labelScanner.Visible = false;
          labelLevelValue.Text = String.Empty;
          labelStateValue.Text = String.Empty;
          labelVersionValue.Text = String.Empty;
          labelScannerValue.Text = String.Empty;
        }

        // Colors are applied after either branch, on every show.
        this.labelCopyright.ForeColor = m_OEMResourceManager.AboutForeColor;
        this.memoEditFullCopyright.ForeColor = m_OEMResourceManager.AboutForeColor;
        this.labelLicenseLevel.ForeColor = m_OEMResourceManager.AboutForeColor;
        this.labelLicenseState.ForeColor = m_OEMResourceManager.AboutForeColor;
        this.labelProductVersion.ForeColor = m_OEMResourceManager.AboutForeColor;
        this.labelScanner.ForeColor = m_OEMResourceManager.AboutForeColor;
        this.labelRegistration.ForeColor = m_OEMResourceManager.AboutForeColor;
        this.labelLevelValue.ForeColor = m_OEMResourceManager.AboutForeColor;
        this.labelStateValue.ForeColor = m_OEMResourceManager.AboutForeColor;
        this.labelVersionValue.ForeColor = m_OEMResourceManager.AboutForeColor;
        this.labelScannerValue.ForeColor = m_OEMResourceManager.AboutForeColor;
        this.labelRegistrationValue.ForeColor = m_OEMResourceManager.AboutForeColor;
        this.memoEditFullCopyright.BackColor = m_OEMResourceManager.AboutBackColor;
      }
    }
    #endregion
  }
}
