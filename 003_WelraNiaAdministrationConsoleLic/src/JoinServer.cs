using System;
using System.Windows.Forms;

using Galtarix.GaltarixLicensing.KLC;
using WelraNia.Administration.Console.Licensing.Properties;
using WelraNia.Administration.Console.Tools;

namespace WelraNia.Administration.Console.Licensing
{
    /// <summary>
    /// Dialog to allow user to specify the name of the License Server to which we should connect.
    /// </summary>
    public partial class JoinServer : DevExpress.XtraEditors.XtraForm
    {
        #region Class Variables

        private UserControlLicensing m_Parent;

        #endregion

        /// <summary>
        /// Construct the dialog along with the parent dialog.
        /// </summary>
        /// <param name="parent"><see cref="UserControlLicensing"/> parent user control.</param>
        public JoinServer(UserControlLicensing parent)
        {
            InitializeComponent();

            // Only a service install reads the current server details; other install types open
            // with blank fields and leave the license state untouched.
            if (parent.InstallType == InstallationType.Service)
            {
                // Get default License Server info
                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                try
                {
                    // The ping comes first so the properties read below reflect the server as it
                    // answers now.
                    parent.LicenseManager.PingSalLicenseServer();

                    textSerialNumber.Text = parent.LicenseManager.SALicServerSerialNumber;
                    textProductCode.Text = parent.LicenseManager.SALicServerProductCode;
                    textMachineID.Text = parent.LicenseManager.SALicServerMachineID;
                    textServerName.Text = parent.LicenseManager.SALicServerName;

                    Cursor.Current = oldCursor;
                }
                catch (Exception e)
                {
                    Cursor.Current = oldCursor;
                    Utilities.ShowError(String.Format(Resources.JoinServer_LicenseServerError, e.Message), Resources.ApplicationName);

                    // On failure the fields are cleared, so the state below records empty strings
                    // rather than stale values.
                    textSerialNumber.Text = String.Empty;
                    textProductCode.Text = String.Empty;
                    textMachineID.Text = String.Empty;
                    textServerName.Text = String.Empty;
                }

                // Always store these off.
                parent.CurrentLicenseState.ServerSerialNumber = textSerialNumber.Text;
                parent.CurrentLicenseState.ServerProductCode = textProductCode.Text;
                parent.CurrentLicenseState.ServerMachineID = textMachineID.Text;
                parent.CurrentLicenseState.LicenseServerAddress = textServerName.Text;
                // The admin machine address is set to the same value as the license server
                // address.
                parent.CurrentLicenseState.AdminMachineAddress = textServerName.Text;
            }

            // Stored last, but the click handler is the only reader, so it cannot run before this
            // is set.
            m_Parent = parent;
        }

        /// <summary>
        /// User pressed the join button to join the enter server name use that value
        /// checking first for blanks.
        /// </summary>
        /// <param name="sender"><see cref="object"/> UI element that send this event.</param>
        /// <param name="e"><see cref="EventArgs"/> The event arguments.</param>
        private void simpleButtonJoin_Click(object sender, EventArgs e)
        {
            bool okayToProceed = true;

            // A name of only spaces passes this check; it is trimmed below and an empty name
            // reaches the configure call.
            if (String.IsNullOrEmpty(textServerName.Text))
            {
                Utilities.ShowWarning(Resources.JoinServer_BlankName, Resources.ApplicationName);
                okayToProceed = false;
            }
            else
            {
                Cursor oldCursor = Cursor.Current;

                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    string licenseServerString = textServerName.Text.Trim();
                    // The server is configured before the ping, so a failed ping leaves the new
                    // name in place even though the state and settings below are skipped.
                    string[] oldservernames = m_Parent.LicenseManager.ConfigureSalLicenseServer(licenseServerString, null);

                    // Actually ping to make sure it is valid.
                    m_Parent.LicenseManager.PingSalLicenseServer();

                    Cursor.Current = oldCursor;
                    // The old names are joined with commas; none returned gives an empty list in
                    // the log.
                    LogManager.GetInstance().Log("Successfully pinged Galtarix license server. Old server name(s): " + String.Join(",", oldservernames));

                    // Store values.
                    m_Parent.CurrentLicenseState.LicenseServerAddress = licenseServerString;
                    m_Parent.CurrentLicenseState.AdminMachineAddress = licenseServerString;

                    // And finally update this.
                    Utilities.SetConfigParamString(Utilities.VirtualRescanCategory, "SharedElementServer", licenseServerString);
                    // The setting and the in-memory install type are both changed so the next
                    // dialog opening takes the service path.
                    Utilities.SetConfigParamString(Utilities.VirtualRescanCategory, "InstallType", InstallationType.Service.ToString());
                    m_Parent.InstallType = InstallationType.Service;

                    // Deactivate any license that is currently active.
                    if (m_Parent.CurrentLicenseState.LicenseActive == true)
                    {
                        // Deactivation runs only after the new server is recorded; if it throws,
                        // the catch shows the error and keeps the dialog open with the server
                        // already switched.
                        m_Parent.DoLicenseDeactivation();
                    }
                }
                catch (Exception ex)
                {
                    Cursor.Current = oldCursor;

                    Utilities.ShowError(String.Format(Resources.JoinServer_LicenseServerError, ex.Message), Resources.ApplicationName);
                    okayToProceed = false;
                }
            }

            if (okayToProceed == true)
            {
                // Setting DialogResult closes the modal dialog; on any failure it stays open for
                // another try.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
