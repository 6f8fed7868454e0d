/*
 * Shows the about box for the interactive viewer. The constructor that takes OEM resources asks
 * LicenseState for an array of about-box strings and fills the license, version, scanner and
 * registration labels from it. It also picks the background image and paints every label with the
 * OEM foreground colour. Help opens the general viewer topic, and the notices button opens a modal
 * legal notices form that shares the same OEM resource manager.
 */
using WelraNia.UI.Common.Utilities;
using WelraNia.Common;
using DevExpress.Utils;
using WelraNia.UI.Common.OEMBase;
using System;
using System.Drawing;
using System.Windows.Forms;
using WelraNia.Administration.Console;
using WelraNia.Administration.Console.Licensing;
using WelraNia.UI.InteractiveViewer.Utils;
using WelraNia.UI.InteractiveViewer.Properties;
using WelraNia.UI.Tray;
using DevExpress.XtraEditors;

namespace WelraNia.UI.InteractiveViewer.Forms
{
    internal partial class AboutDialog : XtraForm
    {
        private OEMResourceManager m_oOEMResourceManager = null;
        /// <summary>
        /// Builds the controls only; no license data, OEM text or colours are applied.
        /// </summary>
        public AboutDialog()
        {
            InitializeComponent(); 
        }

        public AboutDialog(OEMResourceManager oOEMResources)
        {
            this.InitializeComponent();
            TooltipHelper.SetSuperTip(this.simpleButtonLicenseNotices, Resources.Legal_Notices_ToolTip);
            this.m_oOEMResourceManager = oOEMResources;
            WelraNia.Administration.Console.Licensing.LicenseState licenseState = new WelraNia.Administration.Console.Licensing.LicenseState();
            InstallationType installationType = Commons.GetInstallationType();
            // The array is read by position: 0 license level, 1 license state, 2 product version,
            // 3 scanner model, 5 selects the registered layout, 6 registration text, 7 level code.
            string[] aboutBoxData = licenseState.GetAboutBoxData(
                installationType,
                Galtarix.Eclipse.Toolkit.ToolkitManager.CondorSettings);
            // A non-empty entry 5 selects the OEM about image; otherwise the built-in About
            // resource is used.
            if (!string.IsNullOrEmpty(aboutBoxData[5]))
            {
                this.BackgroundImage = m_oOEMResourceManager.AboutImage;
            }
            else
            {
                this.BackgroundImage = Resources.About;
            }
            
            this.Copyright.Text = m_oOEMResourceManager.Copyright;
            this.LicenseLevel.Text = aboutBoxData[0];
            this.LicenseState.Text = aboutBoxData[1];

            this.ProductVersion.Text = aboutBoxData[2];
            this.ScannerModel.Text = aboutBoxData[3];
            if (!string.IsNullOrEmpty(aboutBoxData[5]))
            {
                this.Copyright.Visible = true;
                this.RegistrationLabel.Visible = true;
                this.Registration.Visible = true;
                this.Registration.Text = aboutBoxData[6];
                // Replaces the level set from entry 0: a code of exactly "P" shows Professional,
                // and anything else shows Basic.
                this.LicenseLevel.Text = aboutBoxData[7].Equals("P")?"Professional":"Basic";
            }
            else
            {
                this.Copyright.Visible = true;
                this.RegistrationLabel.Visible = true;
                this.Registration.Visible = false;
                this.Registration.Text = string.Empty;
            }
            // The colour step runs after the texts are set, so every caption and value ends up in
            // the OEM foreground colour.
            Color defaultForeColor = m_oOEMResourceManager.AboutForeColor;
            Color defaultBackColor = m_oOEMResourceManager.AboutBackColor;
            this.LicenseStateLabel.ForeColor = defaultForeColor;
            this.LicenseState.ForeColor = defaultForeColor;
            this.LicenseLevelLabel.ForeColor = defaultForeColor;
            this.LicenseLevel.ForeColor = defaultForeColor;
            this.ProductVersionLabel.ForeColor = defaultForeColor;
            this.ProductVersion.ForeColor = defaultForeColor;
            this.ScannerModelLabel.ForeColor = defaultForeColor;
            this.ScannerModel.ForeColor = defaultForeColor;
            this.Copyright.ForeColor = defaultForeColor;
            this.RegistrationLabel.ForeColor = defaultForeColor;
            this.Registration.ForeColor = defaultForeColor;
        }

        // Event handler for help on the dialog just shows
        // the general interactive viewer help - we have no other help
        // to offer from this dialog.
        private void AboutDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            try
            {
                VIVHelpManager.GetInstance().ShowHelp(VivHelpTopic.Vrs, null);
            }
            catch (Exception e)
            {
                // A failure is logged and shown to the user instead of leaving the help event.
                Debugger.Instance.Log(this, e);
                MsgBox.ShowException(e);
            }
        }

        private void simpleButtonLicenseNotices_Click(object sender, EventArgs e)
        {
            // The using block disposes the notices form once its modal ShowDialog returns.
            using (LegalNoticesForm frm = new LegalNoticesForm(m_oOEMResourceManager))
            {
                frm.ShowDialog(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Removes the Help and Click handlers wired in InitializeComponent before the
            // components are disposed.
            this.HelpRequested -= new HelpEventHandler(this.AboutDialog_HelpRequested);
            this.simpleButtonLicenseNotices.Click -= new EventHandler(this.simpleButtonLicenseNotices_Click);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
