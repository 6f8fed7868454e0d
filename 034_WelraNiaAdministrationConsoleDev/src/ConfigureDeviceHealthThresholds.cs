/*
 * Shows a modal dialog that holds one health indicator's critical and warning limits as the two
 * thumbs of a single range slider. The lower thumb is the critical limit and the upper thumb is
 * the warning limit. The constructor seeds both thumbs, and the ValueChanged handler keeps the two
 * value labels in step as the user drags. After OK closes the dialog, the caller reads the Warning
 * and Critical strings.
 */
using System;
using System.Windows.Forms;
using WelraNia.Administration.Console.DeviceHealth.Properties;

namespace WelraNia.Administration.Console.DeviceHealth
{
    /// <summary>
    /// Dialog used to set the Critical and Warning thresholds for a parameter.
    /// </summary>
    public partial class ConfigureDeviceHealthThresholds : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Gets the Warning Threshold.
        /// </summary>
        /// <value>The threshold.</value>
        public String Warning
        {
            // Warning is the upper end of the slider's range. For a range of (20, 60), it returns
            // "60".
            get { return rangeTrackBarControlThresholds.Value.Maximum.ToString(); }
        }

        /// <summary>
        /// Gets the Critical Threshold.
        /// </summary>
        /// <value>The threshold.</value>
        public String Critical
        {
            // Critical is the lower end of the same range. For a range of (20, 60), it returns
            // "20".
            get { return rangeTrackBarControlThresholds.Value.Minimum.ToString(); }
        }

        /// <summary>
        /// Initialized the form.
        /// </summary>
        /// <param name="dhCondition">The condition type (Exception or Image) to display.</param>
        /// <param name="dhCritical">The initial Critical threshold.</param>
        /// <param name="dhWarning">The initial Warning threshold.</param>
        public ConfigureDeviceHealthThresholds(String dhCondition, Int32 dhCritical, Int32 dhWarning)
        {
            // This must run first because it creates every control used below. It also applies the
            // form's resources, so the label text set next would be overwritten if it came
            // earlier.
            InitializeComponent();

            // Set the value here so that resources can be loaded dynamically
            labelThresholds.Text = String.Format(Resources.SetWarningCriticalValues, dhCondition);

            // Track bar initialization
            rangeTrackBarControlThresholds.Value = new DevExpress.XtraEditors.Repository.TrackBarRange(dhCritical, dhWarning);
            // The labels are filled here directly, so they show the starting values without
            // relying on the value assignment above to raise ValueChanged.
            labelWarningValue.Text = Warning;
            labelCriticalValue.Text = Critical;         
        }

        /// <summary>
        /// Event handler for update of Warning/Critical threshold values.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void rangeTrackBarControlThresholds_ValueChanged(object sender, EventArgs e)
        {
            // Either thumb may have moved, so both labels are refreshed from the current range.
            labelWarningValue.Text = Warning;
            labelCriticalValue.Text = Critical;
        }

        /// <summary>
        /// Event handler for the completion of Warning/Critical threshold selection.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            // Set the result so that the calling dialog can retrieve the appropriate information
            this.DialogResult = DialogResult.OK;
        }
    }
}
