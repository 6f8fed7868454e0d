/*
 * Lets the user pick a scanner while a SelectScannerManager holds the actual state: the scanner
 * list, the current choice, the status text and the dialog result. The constructor binds each
 * control to one of the manager's controllers, together with a callback. User actions such as
 * clicks, list selection, double-click, form load and closing are forwarded to the manager. The
 * manager's changes come back through the callbacks, which refresh the control, copy its enabled
 * state and copy the manager's DialogResult onto the form. When the form is shown modally, that
 * copied result is what closes it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using WelraNia.Common;
using WelraNia.UI.Common.Utilities;
using WelraNia.FSC.Shared;

namespace WelraNia.UI.ScanManagerFS.Dialog
{
    /// <summary>
    /// Select scanner dialog
    /// </summary>
    public partial class SelectScannerDialog : XtraForm
    {
        /// <summary>
        /// Shared with every handler; the form keeps no selection or result of its own.
        /// </summary>
        private SelectScannerManager m_Manager;

        private void SelectScannerDialog_HelpRequested(object sender,
            HelpEventArgs hlpevent)
        {
            try
            {
                // Opens the scanner-selection help topic for F1 anywhere on the form.
                FscHelpManager.GetInstance().ShowHelp(FscHelpTopic.ScanManagerSelectScanner, null);
            }
            catch (Exception ex)
            {
                // Failures are logged and shown to the user rather than rethrown, so a broken help
                // system does not take the dialog down.
                LogManager.GetInstance().Log(this, ex, LogLevel.Error);
                MsgBox.ShowError(this, UtilityHelper.BuildMessageBasedOnRule(ex.Message));
            }

        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="manager">Select scanner manager</param>
        public SelectScannerDialog(SelectScannerManager manager)
        {
            InitializeComponent();

            //
            // Initialize select scanner manager
            //
            m_Manager = manager;
            // The manager gets its back-reference to the form before any control is bound.
            m_Manager.Form = this;

            //
            // Add controls into manager
            //
            m_Manager.OkButton.AddControl(btOK, CommonChanged_Action);
            // Each controller calls its callback whenever its state changes; the three buttons
            // share one callback because they only need enabled state and the result.
            m_Manager.CancelButton.AddControl(btCancel, CommonChanged_Action);
            m_Manager.RetryButton.AddControl(btRetry, CommonChanged_Action);
            m_Manager.StatusLabel.AddControl(lbStatus, StatusLabelChanged_Action);
            // All bindings are made before the manager is initialized.
            m_Manager.ScannerSelection.AddControl(lstBox_Scanners, ScannerSelectionChanged_Action);

            //
            // Initialize the manager
            //
            m_Manager.Initialize();
        }

        #region Control change actions
        /// <summary>
        /// Common change action
        /// </summary>
        private void CommonChanged_Action(object sender, ChangedEventArgs e)
        {
            (e.Control as Control).Enabled = e.Controller.Enabled;
            // Every callback ends here, so any controller change can set the result; a value other
            // than None closes a modal form.
            this.DialogResult = m_Manager.DialogResult;
        }

        /// <summary>
        /// Status label change action
        /// </summary>
        private void StatusLabelChanged_Action(object sender, ChangedEventArgs e)
        {
            // The text comes from the manager, not from the event arguments.
            lbStatus.Text = m_Manager.StatusLabel.Value;
            this.CommonChanged_Action(sender, e);
        }

        /// <summary>
        /// ScannerSelection change action
        /// </summary>
        private void ScannerSelectionChanged_Action(object sender, ChangedEventArgs e)
        {
            // Rebuilds the list from CapableValues in the same order, so list index i always means
            // CapableValues[i]; both selection handlers rely on this.
            if (e.Changes.CapableChanged)
            {
                lstBox_Scanners.Items.Clear();

                // For example, name "S1" whose ToString() is two lines "A" and "B" is shown as "S1
                // (A B)".
                string displayFormat = "{0} ({1})";
                foreach (ScannerInfo scanner in m_Manager.ScannerSelection.CapableValues)
                {
                    lstBox_Scanners.Items.Add(string.Format(displayFormat, scanner.ScannerName,
                        scanner.ToString().Replace(Environment.NewLine, " ").Trim()));
                }

                // Leaves nothing selected after a rebuild; the ValueChanged step below restores
                // the manager's choice if it has one.
                lstBox_Scanners.SelectedIndex = -1;
            }

            if (e.Changes.ValueChanged)
            {
                // Matching is by ScannerName, not by reference, and the first match wins; a null
                // value leaves the list selection as it is.
                ScannerInfo value = m_Manager.ScannerSelection.Value;
                if (value != null)
                {
                    // The loop is bounded by ItemCount, which equals CapableValues.Count only
                    // while the rebuild above has kept both lists in step.
                    for (int i = 0; i < lstBox_Scanners.ItemCount; i++)
                    {
                        if (m_Manager.ScannerSelection.CapableValues[i].ScannerName == value.ScannerName)
                        {
                            lstBox_Scanners.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }

            CommonChanged_Action(sender, e);
        }
        #endregion

        #region Button clicked handler
        /// <summary>
        /// Cancel button clicked
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            m_Manager.CancelButton.Push();
        }

        /// <summary>
        /// OK button clicked
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            // The outcome returns through CommonChanged_Action, not from this call.
            m_Manager.OkButton.Push();
        }

        /// <summary>
        /// Form loaded
        /// </summary>
        private void SelectScannerDialog_Load(object sender, System.EventArgs e)
        {
            // Deferred to Load so the manager starts its work only once the form exists on screen.
            m_Manager.Load();
        }

        /// <summary>
        /// Active scanner changed
        /// </summary>
        private void lstBox_Scanners_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int selectedIndex = lstBox_Scanners.SelectedIndex;
            // Index -1 clears the manager's choice to null.
            m_Manager.ScannerSelection.Value = (selectedIndex != -1) ?
                m_Manager.ScannerSelection.CapableValues[selectedIndex] : null;
        }

        /// <summary>
        /// Scanner list double clicked
        /// </summary>
        private void lstBox_Scanners_DoubleClick(object sender, System.EventArgs e)
        {
            Point pt = lstBox_Scanners.PointToClient(Control.MousePosition);
            // A double-click on the empty area below the items yields an index outside the range
            // and is ignored.
            int item = lstBox_Scanners.IndexFromPoint(pt);
            if (item >= 0 && item < m_Manager.ScannerSelection.CapableValues.Count)
            {
                // Goes through btOK_Click, so a double-click confirms exactly as the OK button
                // does.
                btOK.PerformClick();
            }
        }

        /// <summary>
        /// Form closing
        /// </summary>
        private void SelectScannerDialog_FormClosing(object sender,
            System.Windows.Forms.FormClosingEventArgs e)
        {
            if (m_Manager.DialogResult == DialogResult.None)
            {
                // Covers closing by the title bar or similar while the manager still has no
                // result, so the manager always records an outcome.
                m_Manager.CancelButton.Push();
            }
        }

        /// <summary>
        /// Wait scanner retry button clicked
        /// </summary>
        private void btRetry_Click(object sender, System.EventArgs e)
        {
            // Asks the manager to search for scanners again; the list and status update through
            // their callbacks.
            m_Manager.RetryButton.Push();
        }

        /// <summary>
        /// Scanner list mouse hover
        /// </summary>
        private void lstBox_Scanners_MouseHover(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Scanner list mouse move
        /// </summary>
        private void lstBox_Scanners_MouseMove(object sender, MouseEventArgs e)
        {
        }


        #endregion
    }

}
