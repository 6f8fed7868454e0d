/*
 * A form that the toolkit's auto-resolve manager drives during a scan. The manager's message value
 * fills the read-only memo and its condition value becomes the title. The Ignore and Cancel
 * buttons push the manager's matching controls, and any close that ends in a Cancel result also
 * pushes cancel.
 */
using System;
using System.Windows.Forms;

using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;

namespace WelraNia.UI.ScanManagerFS.Dialog
{
    public partial class AutoResolveDialog : DevExpress.XtraEditors.XtraForm
    {
        private AutoResolveDialogManager m_AutoResolveDialogManager;
        private bool m_CancelPushed;

        public AutoResolveDialog(AutoResolveDialogManager mgr)
        {
            InitializeComponent();
            PositionMe();

            // Computed from mgr before it is stored: Ignore is shown only when the current item
            // allows it and AutoResolveIgnored is not set.
            buttonIgnore.Visible = mgr.CurrentAutoResolveItem.ShowIgnoreButton && !mgr.AutoResolveIgnored;

            m_AutoResolveDialogManager = mgr;
            // The form and its controls are bound to the manager before Initialize, so any value
            // it publishes there already has a control to update.
            m_AutoResolveDialogManager.Form = this;
            HookupDialogManagerControllers();

            m_AutoResolveDialogManager.Initialize();
        }

        private void HookupDialogManagerControllers()
        {
            m_AutoResolveDialogManager.IgnoreButton.AddControl(buttonIgnore, ToolkitIgnoreButtonPushed);
            m_AutoResolveDialogManager.CancelButton.AddControl(buttonCancel, ToolkitCancelButtonPushed);
            m_AutoResolveDialogManager.MessageLabel.AddControl(textMessage, ToolkitMessageLabelCallback);
            // The title is passed as its current string; later condition changes reach it through
            // ToolkitConditionLabelCallback, which writes Text.
            m_AutoResolveDialogManager.ConditionLabel.AddControl(this.Text, ToolkitConditionLabelCallback);
        }
        
        /// <summary>
        /// Position the form in the center of the active window or 
        /// the screen.
        /// </summary>
        private void PositionMe()
        {
            if (this.Parent != null)
                this.CenterToParent();
            else
                this.CenterToScreen();
        }

        private void ToolkitMessageLabelCallback(object sender, ChangedEventArgs e)
        {
            textMessage.Text = m_AutoResolveDialogManager.MessageLabel.Value;
        }

        private void ToolkitConditionLabelCallback(object sender, ChangedEventArgs e)
        {
            this.Text = m_AutoResolveDialogManager.ConditionLabel.Value;
        }

        private void ToolkitIgnoreButtonPushed(object sender, ChangedEventArgs e)
        {
        }

        private void ToolkitCancelButtonPushed(object sender, ChangedEventArgs e)
        {
        }

        private void buttonIgnore_Click(object sender, EventArgs e)
        {
            // Hidden at once, so the user cannot push Ignore a second time.
            buttonIgnore.Visible = false;
            m_AutoResolveDialogManager.IgnoreButton.Push();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            m_CancelPushed = true;
            m_AutoResolveDialogManager.CancelButton.Push();
        }

        private void AutoResolveDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The designer makes buttonCancel both AcceptButton and CancelButton, so Enter and
            // Escape close the form with a Cancel result; the click handler passes that on to the
            // toolkit, and this handler passes on any other close with a Cancel result.
            if (this.DialogResult == System.Windows.Forms.DialogResult.Cancel && !m_CancelPushed)
            {
                m_AutoResolveDialogManager.CancelButton.Push();
            }
            m_CancelPushed = false;
        }
    }
}
