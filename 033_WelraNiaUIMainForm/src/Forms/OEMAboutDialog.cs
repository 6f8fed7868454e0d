using System;
using System.Drawing;
using System.Resources;
using System.Security.Authentication;
using System.Security.AccessControl;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.Utils;
using WelraNia.VSC.Shared;
using WelraNia.Common;

namespace WelraNia.UI.MainForm.Forms
{
    public partial class OEMAboutDialog : DevExpress.XtraEditors.XtraForm
    {
        private WelraNia.VSC.Shared.ScanConsoleResources m_oScanConsoleResources;

        public OEMAboutDialog()
        {
            InitializeComponent();
            this.m_oScanConsoleResources = WelraNia.VSC.Shared.ScanConsoleResources.GetInstance();
            this.BackgroundImage = this.m_oScanConsoleResources.AboutImage;
            this.Copyright.Text = this.m_oScanConsoleResources.Copyright;
            // Alpha 0 makes this text colour fully transparent.
            this.Copyright.ForeColor = Color.FromArgb(0x00, 0xFF, 0xFF, 0xFF);
        }

        private void OEMAboutDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The exception is caught here, so a help failure shows a message instead of escaping
            // the event handler.
            try
            {
                HelpManager.GetInstance().ShowHelp(ScanConsoleHelpTopic.MainForm, null);
            }
            catch (Exception exp)
            {
              MsgBox.ShowError(this, UtilityHelper.BuildMessageBasedOnRule(exp.Message));
            }
        }
    }
}
