/*
 * Holds four color detection settings (a sensitivity slider, an ignore-background toggle, a
 * small-object toggle and a small-object sensitivity slider) inside a checkable group, and exposes
 * them as properties that read and write the child controls directly. A user change on a child
 * raises a specific event on this group and then a VRSControlValueChangedEventArgs tagged with a
 * VRSControlID. Controller updates travel the other way through HandleControllerChanged, which
 * uses the same IDs to choose the child to update. LayoutControls stacks the children vertically
 * on every Resize and sets the group height to fit them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit.Controllers;
using DevExpress.Utils;
using WelraNia.UI.Common;


namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
    internal partial class ColorDetectionGroup : BaseControlGroup
    {
        #region Events

        /// <summary>
        /// Raised after the detection sensitivity slider reports a change, before the
        /// VRSControlID.ColorDetectContentSensitivity notification goes out.
        /// </summary>
        public event EventHandler ColorDetectionSensitivityChanged;

        /// <summary>
        /// Invokes only when at least one handler is attached; the sender is this group and the
        /// arguments are always EventArgs.Empty, so handlers read the new value from
        /// ColorDetectSensitivity.
        /// </summary>
        private void OnColorDetectionSensitivityChanged()
        {
            if (ColorDetectionSensitivityChanged != null)
            {
                ColorDetectionSensitivityChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler IgnoreBackgroundColorChanged;

        private void OnIgnoreBackgroundColorChanged()
        {
            if (IgnoreBackgroundColorChanged != null)
            {
                IgnoreBackgroundColorChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler DetectSmallColorObjectChanged;

        private void OnDetectSmallColorObjectChanged()
        {
            if (DetectSmallColorObjectChanged != null)
            {
                DetectSmallColorObjectChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler SmallObjectSensitivityChanged;

        private void OnSmallObjectSensitivityChanged()
        {
            if (SmallObjectSensitivityChanged != null)
            {
                SmallObjectSensitivityChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// InitializeComponent must run first, because every assignment below goes through a
        /// property that forwards to a child control created there.
        /// </summary>
        public ColorDetectionGroup()
        {
            InitializeComponent();

            this.ColorDetectSensitivityMax = 100;
            this.ColorDetectSensitivityMin = 0;
            this.ColorDetectSensitivity = 0;
            this.IgnoreBackgroundColor = false;
            this.DetectSmallColorObject = false;
            this.SmallObjectSensitivityMax = 100;
            this.SmallObjectSensitivityMin = 0;
            this.SmallObjectSensitivity = 0;

            // Called directly instead of through imageCheckDetectSmallColorObj_CheckedChanged, so
            // DetectSmallColorObjectChanged is raised once but no VRSControlValueChangedEventArgs
            // is sent.
            OnDetectSmallColorObjectChanged();
        }

        /// <summary>
        /// Focus always goes to the detection sensitivity slider, the topmost child in
        /// LayoutControls.
        /// </summary>
        public override void SetFocus()
        {
            this.rangeControlColorDetectionSensitivity.SetFocus();
        }

        /// <summary>
        /// Marks the group as having its own check state, which the Checked override below keeps
        /// and reports.
        /// </summary>
        public override bool IsCheckGroup
        {
            get { return true; }
        }

        /// <summary>
        /// The equality guard keeps events from firing again when the same value is assigned, for
        /// example when HandleControllerChanged writes back a value the controller already holds.
        /// </summary>
        public override bool Checked
        {
            get { return base.Checked; }
            set
            {
                if (base.Checked != value)
                {
                    base.Checked = value;
                    // The group check event is raised before the ColorDetect value event, which
                    // carries the new bool.
                    RaiseGroupCheckChangedEvent();
                    VRSControlValueChangedEventArgs eventArgs = new VRSControlValueChangedEventArgs(VRSControlID.ColorDetect, value);
                    RaiseControlValueChangedEvent(eventArgs);
                }
            }
        }

        #region Public properties

        /// <summary>
        /// Like the other properties in this region, this only forwards to the child control; any
        /// clamping or validation is left to RangeControl.
        /// </summary>
        public int ColorDetectSensitivityMin
        {
            get { return rangeControlColorDetectionSensitivity.Min; }
            set { rangeControlColorDetectionSensitivity.Min = value; }
        }

        public int ColorDetectSensitivityMax
        {
            get { return rangeControlColorDetectionSensitivity.Max; }
            set { rangeControlColorDetectionSensitivity.Max = value; }
        }

        public int ColorDetectSensitivity
        {
            get { return rangeControlColorDetectionSensitivity.Value; }
            set { rangeControlColorDetectionSensitivity.Value = value; }
        }

        public bool IgnoreBackgroundColor
        {
            get { return imageCheckIgnoreBackgroundColor.Checked; }
            set { imageCheckIgnoreBackgroundColor.Checked = value; }
        }

        public bool DetectSmallColorObject
        {
            get { return imageCheckDetectSmallColorObj.Checked; }
            set { imageCheckDetectSmallColorObj.Checked = value; }
        }

        public int SmallObjectSensitivityMin
        {
            get { return rangeControlSmallObjSensitivity.Min; }
            set { rangeControlSmallObjSensitivity.Min = value; }
        }

        public int SmallObjectSensitivityMax
        {
            get { return rangeControlSmallObjSensitivity.Max; }
            set { rangeControlSmallObjSensitivity.Max = value; }
        }

        public int SmallObjectSensitivity
        {
            get { return rangeControlSmallObjSensitivity.Value; }
            set { rangeControlSmallObjSensitivity.Value = value; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Children are placed top to bottom, each one's Top taken from the Bottom of the one
        /// above, so this order must be kept. With Width 200 the sliders and checks span 200, the
        /// separator sits at Left 25 with Width 150, and the small-object slider starts at Left 8
        /// with Width 192.
        /// </summary>
        private void LayoutControls()
        {
            rangeControlColorDetectionSensitivity.Left = 0;
            rangeControlColorDetectionSensitivity.Width = this.Width;
            rangeControlColorDetectionSensitivity.Top = 2;
            

            imageCheckIgnoreBackgroundColor.Top = rangeControlColorDetectionSensitivity.Bottom;
            imageCheckIgnoreBackgroundColor.Left = 0;
            imageCheckIgnoreBackgroundColor.Width = this.Width;


            // The separator is inset 25 pixels on each side and has a 6 pixel gap above and below.
            lbSeperator.Left = 25;
            lbSeperator.Width = this.Width - 50;
            lbSeperator.Top = imageCheckIgnoreBackgroundColor.Bottom + 6;

            imageCheckDetectSmallColorObj.Left = 0;
            imageCheckDetectSmallColorObj.Top = lbSeperator.Bottom + 6;
            imageCheckDetectSmallColorObj.Width = this.Width;

            // The small-object slider is indented 8 pixels below its check box, and its width is
            // reduced by the same amount so its right edge still lines up with the group's.
            rangeControlSmallObjSensitivity.Top = imageCheckDetectSmallColorObj.Bottom + 2;
            rangeControlSmallObjSensitivity.Left = 8;
            rangeControlSmallObjSensitivity.Width = this.Width - rangeControlSmallObjSensitivity.Left;

            // Changing Height raises Resize, which runs this method again; as long as the child
            // heights stay the same, the second pass computes the same height and nothing further
            // happens.
            this.Height = rangeControlSmallObjSensitivity.Bottom + 2;
        }

        #endregion

        private void ColorDetectionGroup_Resize(object sender, EventArgs e)
        {
            LayoutControls();
        }

        /// <summary>
        /// The specific event fires first, then the generic notification carrying the slider's
        /// current Value.
        /// </summary>
        private void rangeControlColorDetectionSensitivity_ValueChanged(object sender, EventArgs e)
        {
            OnColorDetectionSensitivityChanged();

            VRSControlValueChangedEventArgs eventArgs = new VRSControlValueChangedEventArgs(VRSControlID.ColorDetectContentSensitivity, rangeControlColorDetectionSensitivity.Value);
            RaiseControlValueChangedEvent(eventArgs);
        }

        /// <summary>
        /// Same order as the detection slider handler, but tagged
        /// VRSControlID.ColorDetectObjectSensitivity.
        /// </summary>
        private void rangeControlSmallObjSensitivity_ValueChanged(object sender, EventArgs e)
        {
            OnSmallObjectSensitivityChanged();
    
            VRSControlValueChangedEventArgs eventArgs = new VRSControlValueChangedEventArgs(VRSControlID.ColorDetectObjectSensitivity, rangeControlSmallObjSensitivity.Value);
            RaiseControlValueChangedEvent(eventArgs);
        }

        /// <summary>
        /// Passes the check box's current Checked state with VRSControlID.ColorDetectIgnoreBGColor.
        /// </summary>
        private void imageCheckIgnoreBackgroundColor_CheckedChanged(object sender, EventArgs e)
        {
            OnIgnoreBackgroundColorChanged();

            VRSControlValueChangedEventArgs eventArgs = new VRSControlValueChangedEventArgs(VRSControlID.ColorDetectIgnoreBGColor, imageCheckIgnoreBackgroundColor.Checked);
            RaiseControlValueChangedEvent(eventArgs);
        }

        /// <summary>
        /// Passes the small-object check state with VRSControlID.ColorDetectObject.
        /// </summary>
        private void imageCheckDetectSmallColorObj_CheckedChanged(object sender, EventArgs e)
        {
            OnDetectSmallColorObjectChanged();

            VRSControlValueChangedEventArgs eventArgs = new VRSControlValueChangedEventArgs(VRSControlID.ColorDetectObject, imageCheckDetectSmallColorObj.Checked);
            RaiseControlValueChangedEvent(eventArgs);
        }

        #region Implement IControllerSink interface
        /// <summary>
        /// Dispatches on controlID; IDs that match none of the five branches are ignored. Each
        /// branch applies only the parts that e.Changes marks as changed.
        /// </summary>
        public override void HandleControllerChanged(VRSControlID controlID, Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs e)
        {
            if (VRSControlID.ColorDetect.Equals(controlID))
            {
                // Enabled and message changes are handled together, so CanCheck and
                // DisabledMessage are both refreshed from the controller when either one changes.
                if (e.Changes.EnabledChanged || e.Changes.MessageChanged)
                {
                    this.CanCheck = e.Controller.Enabled;
                    this.DisabledMessage = e.Controller.DisabledMessage;
                }

                if (e.Changes.ValueChanged)
                {
                    // The cast throws if the controller for ColorDetect is not a ToggleSetting.
                    // The assignment goes through the Checked override, so events fire only when
                    // the value actually differs.
                    this.Checked = ((ToggleSetting)e.Controller).Value;
                }
            }
            else if (VRSControlID.ColorDetectContentSensitivity.Equals(controlID))
            {
                if (e.Changes.EnabledChanged)
                {
                    rangeControlColorDetectionSensitivity.Enabled = e.Controller.Enabled;
                }

                if (e.Changes.ValueChanged)
                {
                    // The cast throws if the controller is not a RangeSetting. Value is assigned
                    // before Min and Max, so the slider receives the value while it still has its
                    // earlier range.
                    RangeSetting cs = (RangeSetting)e.Controller;
                    this.rangeControlColorDetectionSensitivity.Value = cs.Value;
                    this.rangeControlColorDetectionSensitivity.Min = cs.Range.Min;
                    this.rangeControlColorDetectionSensitivity.Max = cs.Range.Max;
                }

                //Tooltip
                SetTooltipColorDetectSensitivity(e.Controller.Description, WelraNia.Common.SupertipType.Content);
                // Tooltips are refreshed on every notification for this ID, whatever the change
                // flags say: Description goes to the content part and DisabledMessage to the tail.
                SetTooltipColorDetectSensitivity(e.Controller.DisabledMessage, WelraNia.Common.SupertipType.Tail);
            }
            else if (VRSControlID.ColorDetectObjectSensitivity.Equals(controlID))
            {
                if (e.Changes.EnabledChanged)
                {
                    rangeControlSmallObjSensitivity.Enabled = e.Controller.Enabled;
                }

                if (e.Changes.ValueChanged)
                {
                    // Same sequence as the detection slider branch: value first, then range
                    // bounds.
                    RangeSetting cs = (RangeSetting)e.Controller;
                    this.rangeControlSmallObjSensitivity.Value = cs.Value;
                    this.rangeControlSmallObjSensitivity.Min = cs.Range.Min;
                    this.rangeControlSmallObjSensitivity.Max = cs.Range.Max;
                }

                //Tooltip
                SetTooltipSmallObjectSensitivity(e.Controller.Description, WelraNia.Common.SupertipType.Content);
                SetTooltipSmallObjectSensitivity(e.Controller.DisabledMessage, WelraNia.Common.SupertipType.Tail);
            }
            else if (VRSControlID.ColorDetectIgnoreBGColor.Equals(controlID))
            {
                if (e.Changes.EnabledChanged)
                {
                    imageCheckIgnoreBackgroundColor.Enabled = e.Controller.Enabled;
                }
                if (e.Changes.ValueChanged)
                {
                    // The cast requires a ToggleSetting.
                    imageCheckIgnoreBackgroundColor.Checked = ((ToggleSetting)e.Controller).Value;
                }

                //Tooltip
                SetTooltipIgnoreBackgroundColor(e.Controller.Description, WelraNia.Common.SupertipType.Content);
                SetTooltipIgnoreBackgroundColor(e.Controller.DisabledMessage, WelraNia.Common.SupertipType.Tail);
            }
            else if (VRSControlID.ColorDetectObject.Equals(controlID))
            {
                if (e.Changes.EnabledChanged)
                {
                    imageCheckDetectSmallColorObj.Enabled = e.Controller.Enabled;
                }
                if (e.Changes.ValueChanged)
                {
                    imageCheckDetectSmallColorObj.Checked = ((ToggleSetting)e.Controller).Value;
                }

                //Tooltip
                SetTooltipDetectSmallColorObject(e.Controller.Description, WelraNia.Common.SupertipType.Content);
                SetTooltipDetectSmallColorObject(e.Controller.DisabledMessage, WelraNia.Common.SupertipType.Tail);
            }
        }
        #endregion
        #region Change setting enabled

        /// <summary>
        /// Sets enabled state without involving a controller, so the next EnabledChanged
        /// notification for the matching ID overwrites it.
        /// </summary>
        public void EnableSettingColorDetectSensitivity(bool enable)
        {
             rangeControlColorDetectionSensitivity.Enabled = enable;
        }

        public void EnableSettingIgnoreBackgroundColor(bool enable)
        {
            imageCheckIgnoreBackgroundColor.Enabled = enable;
        }

        public void EnableSettingDetectSmallColorObject(bool enable)
        {
            imageCheckDetectSmallColorObj.Enabled = enable; 
        }

        public void EnableSettingSmallObjectSensitivity(bool enable)
        {
             rangeControlSmallObjSensitivity.Enabled = enable;      
        }

        #endregion

        #region Tooltip's method

        /// <summary>
        /// Any SupertipType other than Content is written to the tail, so only Content selects the
        /// body text.
        /// </summary>
        public void SetTooltipColorDetectSensitivity(string tooltip, WelraNia.Common.SupertipType supertipType)
        {
            if (supertipType == WelraNia.Common.SupertipType.Content)
            {
                rangeControlColorDetectionSensitivity.SetTooltipContent(tooltip);
            }
            else
            {
                rangeControlColorDetectionSensitivity.SetTooltipTail(tooltip);
            }
        }

        public void SetTooltipIgnoreBackgroundColor(string tooltip, WelraNia.Common.SupertipType supertipType)
        {
            if (supertipType == WelraNia.Common.SupertipType.Content)
            {
                imageCheckIgnoreBackgroundColor.SetTooltipContent(tooltip);
            }
            else
            {
                imageCheckIgnoreBackgroundColor.SetTooltipTail(tooltip);
            }
        }

        public void SetTooltipDetectSmallColorObject(string tooltip, WelraNia.Common.SupertipType supertipType)
        {
            if (supertipType == WelraNia.Common.SupertipType.Content)
            {
                imageCheckDetectSmallColorObj.SetTooltipContent(tooltip);
            }
            else
            {
                imageCheckDetectSmallColorObj.SetTooltipTail(tooltip);
            }
        }

        public void SetTooltipSmallObjectSensitivity(string tooltip, WelraNia.Common.SupertipType supertipType)
        {
            if (supertipType == WelraNia.Common.SupertipType.Content)
            {
                rangeControlSmallObjSensitivity.SetTooltipContent(tooltip);
            }
            else
            {
                rangeControlSmallObjSensitivity.SetTooltipTail(tooltip);
            }
        }

        #endregion

        /// <summary>
        /// A tooltip is requested only for a disabled, non-null control; enabled controls and null
        /// both return false.
        /// </summary>
        protected override bool IsNeedShowToolTipForCurrentControl(Control control)
        {
            if (control == null)
            {
                return false;
            }
            if (!control.Enabled)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Maps each of the four settings controls to its own supertip; any other control,
        /// including the separator, gets null.
        /// </summary>
        protected override SuperToolTip GetSuperTipForControl(Control control)
        {
            if (control == this.rangeControlColorDetectionSensitivity)
            {
                return this.rangeControlColorDetectionSensitivity.GetSuperTip();
            }
            else if (control == this.rangeControlSmallObjSensitivity)
            {
                return this.rangeControlSmallObjSensitivity.GetSuperTip();
            }
            else if (control == this.imageCheckDetectSmallColorObj)
            {
                return this.imageCheckDetectSmallColorObj.GetSuperTip();
            }
            else if (control == this.imageCheckIgnoreBackgroundColor)
            {
                return this.imageCheckIgnoreBackgroundColor.GetSuperTip();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Handlers are detached on every call, including when disposing is false, because this
        /// happens outside the disposing check. Removing with new delegate instances works because
        /// delegates compare equal when their target and method match.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.Resize -= new System.EventHandler(this.ColorDetectionGroup_Resize);
            this.rangeControlSmallObjSensitivity.ValueChanged -= new System.EventHandler(this.rangeControlSmallObjSensitivity_ValueChanged);
            this.imageCheckDetectSmallColorObj.CheckedChanged -= new System.EventHandler(this.imageCheckDetectSmallColorObj_CheckedChanged);
            this.imageCheckIgnoreBackgroundColor.CheckedChanged -= new System.EventHandler(this.imageCheckIgnoreBackgroundColor_CheckedChanged);
            this.rangeControlColorDetectionSensitivity.ValueChanged -= new System.EventHandler(this.rangeControlColorDetectionSensitivity_ValueChanged);
            // components is only disposed on the disposing path and when the designer created it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
