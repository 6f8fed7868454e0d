/*
 * A checkable settings group that stacks a smoothness range control above two ImageCheck toggles,
 * "background to white" and "snap to white". When the user edits a child control, its handler
 * raises this group's own plain event and then a VRSControlValueChangedEventArgs tagged with a
 * VRSControlID. In the other direction, HandleControllerChanged copies controller state (enabled
 * flag, value, range, tooltip text) back into the same children. Writing an ImageCheck's Checked
 * raises its CheckedChanged whenever the value differs, so updates coming from a controller are
 * sent back out as value-changed events as well. Layout is rebuilt on every resize, and tooltips
 * appear only over disabled children.
 */
using System;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit.Controllers;

namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
    class BackgroundSmoothingGroup : BaseControlGroup
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lbSeperator;
        /// <summary>
        /// Integer slider, set to 0..100 with value 0 in InitializeComponent. Its bounds are later
        /// replaced from the RangeSetting in HandleControllerChanged.
        /// </summary>
        private RangeControl rangeControlSmoothness;
        private ImageCheck imageCheckBkColorToWhite;
        private ImageCheck imageCheckSnapToWhite;

        [System.ComponentModel.Category("Settings")] public event EventHandler SmoothnessChanged;
        /// <summary>
        /// Called first by rangeControlSmoothness_ValueChanged, before the typed value event. The
        /// null check skips the call when nothing is subscribed.
        /// </summary>
        void OnSmoothnessChanged()
        {
            if (SmoothnessChanged != null)
            {
                SmoothnessChanged(this, EventArgs.Empty);
            }
        }
        [System.ComponentModel.Category("Settings")]
        public event EventHandler BackgroundToWhiteChanged;
        void OnBktoWhiteChanged()
        {
            if (BackgroundToWhiteChanged != null)
            {
                BackgroundToWhiteChanged(this, EventArgs.Empty);
            }
        }
        [System.ComponentModel.Category("Settings")]
        public event EventHandler SnapToWhiteChanged;

        void OnSnapToWhiteChanged()
        {
            if (SnapToWhiteChanged != null)
            {
                SnapToWhiteChanged(this, EventArgs.Empty);
            }
        }

        public BackgroundSmoothingGroup()
        {
            InitializeComponent();
        }

        public override void SetFocus()
        {
            rangeControlSmoothness.SetFocus();
        }

        public override bool IsCheckGroup
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Only a real change is acted on. It first raises the group check event, then reports
        /// VRSControlID.BackgroundSmoothing with the new bool. Assigning the current value does
        /// nothing, so an unchanged toggle arriving through HandleControllerChanged is not echoed
        /// back.
        /// </summary>
        public override bool Checked
        {
            get
            {
                return base.Checked;
            }
            set
            {
                if (base.Checked != value)
                {
                    base.Checked = value;
                    RaiseGroupCheckChangedEvent();
                    VRSControlValueChangedEventArgs e = new VRSControlValueChangedEventArgs(VRSControlID.BackgroundSmoothing, value);
                    RaiseControlValueChangedEvent(e);
                }
            }
        }

   
        /// <summary>
        /// Plain pass-throughs to the range control. No clamping or validation happens at this
        /// level.
        /// </summary>
        public int Smoothness 
        {
            get { return rangeControlSmoothness.Value; }
            set 
            {
                rangeControlSmoothness.Value = value;
            }
        }
        public int SmoothnessMax
        {
            get { return rangeControlSmoothness.Max; }
            set
            {
                rangeControlSmoothness.Max = value;
            }
        }
        public int SmoothnessMin
        {
            get { return rangeControlSmoothness.Min; }
            set
            {
                rangeControlSmoothness.Min = value;
            }
        }
        public bool BackgroundToWhite
        {
            get { return imageCheckBkColorToWhite.Checked; }
            set { imageCheckBkColorToWhite.Checked = value; }
        }

        public bool SnapToWhite
        {
            get { return imageCheckSnapToWhite.Checked; }
            set { imageCheckSnapToWhite.Checked = value; }
        }

        void BackgroundSmoothingGroup_Resize(object sender, EventArgs e)
        {
            LayoutControl();
        }

        /// <summary>
        /// Stacks the children top to bottom and sizes the group to fit them. Example with Width
        /// 200: the range control sits at (0,2) and is 200 wide; the separator starts at left 25,
        /// is 150 wide and sits directly under it; each check box sits 6 px below the item above
        /// it; the group height ends 8 px below the last check box. Setting Height inside the
        /// Resize handler can cause another Resize, but that pass computes the same height.
        /// </summary>
        void LayoutControl()
        {
            rangeControlSmoothness.Left = 0;
            rangeControlSmoothness.Top = 2;
            rangeControlSmoothness.Width = this.Width;

            lbSeperator.Top = rangeControlSmoothness.Bottom;
            lbSeperator.Left = 25;
            lbSeperator.Width = this.Width - 50;
            imageCheckBkColorToWhite.Left = 0;
            imageCheckBkColorToWhite.Top = lbSeperator.Bottom + 6;
            imageCheckBkColorToWhite.Width = this.Width;
            imageCheckSnapToWhite.Left = 0;
            imageCheckSnapToWhite.Width = this.Width;
            imageCheckSnapToWhite.Top = imageCheckBkColorToWhite.Bottom + 6;
            this.Height = imageCheckSnapToWhite.Bottom + 8;
        }

        /// <summary>
        /// The plain SmoothnessChanged event fires first, then the BackgroundSmoothness value event
        /// carrying the slider's current integer.
        /// </summary>
        private void rangeControlSmoothness_ValueChanged(object sender, EventArgs e)
        {
            OnSmoothnessChanged();
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(VRSControlID.BackgroundSmoothness, rangeControlSmoothness.Value);
            RaiseControlValueChangedEvent(args);
        }

        private void imageCheckBkColorToWhite_CheckedChanged(object sender, EventArgs e)
        {
            OnBktoWhiteChanged();
            // Checked maps to kWhite and unchecked maps to kColor. HandleControllerChanged does
            // the reverse, treating any value other than kWhite as unchecked.
            Galtarix.Eclipse.Toolkit.Controllers.SmoothingColor ce = (imageCheckBkColorToWhite.Checked)? SmoothingColor.kWhite : SmoothingColor.kColor;
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(VRSControlID.BackgroundSmoothingColor, ce);
            RaiseControlValueChangedEvent(args);

        }

        private void imageCheckSnapToWhite_CheckedChanged(object sender, EventArgs e)
        {
            OnSnapToWhiteChanged();
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(VRSControlID.SnapToWhite, imageCheckSnapToWhite.Checked);
            RaiseControlValueChangedEvent(args);
        }

        /// <summary>
        /// Dispatches on controlID, and any ID not listed here is ignored. Each branch casts
        /// e.Controller to the setting type that its ID implies (ToggleSetting, RangeSetting or
        /// DiscreteSetting&lt;SmoothingColor&gt;), so a controller of another type for that ID
        /// throws InvalidCastException.
        /// </summary>
        public override void HandleControllerChanged(VRSControlID controlID, ChangedEventArgs e)
        {
            if (VRSControlID.BackgroundSmoothing.Equals(controlID))
            {
                // For the group toggle, CanCheck and DisabledMessage are refreshed together when
                // either the enabled flag or the message flag changes.
                if (e.Changes.EnabledChanged || e.Changes.MessageChanged)
                {
                    CanCheck = e.Controller.Enabled;
                    DisabledMessage = e.Controller.DisabledMessage;                    
                }
                if (e.Changes.ValueChanged)
                {
                    // Goes through the overridden Checked setter, which raises events only when
                    // the value actually differs.
                    Checked = ((ToggleSetting)e.Controller).Value;
                }
                
            }
            else if (VRSControlID.BackgroundSmoothness.Equals(controlID))
            {
                if (e.Changes.EnabledChanged)
                {
                    rangeControlSmoothness.Enabled = e.Controller.Enabled;
                }
                if (e.Changes.ValueChanged)
                {
                    // Value, Min and Max are copied only when the ValueChanged flag is set; a
                    // notification carrying just other flags leaves the range untouched.
                    RangeSetting rs = (RangeSetting)e.Controller;
                    rangeControlSmoothness.Value = rs.Value;
                    rangeControlSmoothness.Min = rs.Range.Min;
                    rangeControlSmoothness.Max = rs.Range.Max;                    
                }
                // Tooltips are refreshed on every notification for this ID, whatever flags
                // changed. Description fills the body and DisabledMessage fills the tail.
                SetTooltipSmoothness(e.Controller.Description, WelraNia.Common.SupertipType.kContent);
                SetTooltipSmoothness(e.Controller.DisabledMessage, WelraNia.Common.SupertipType.kTail);

            }
            else if (VRSControlID.BackgroundSmoothingColor.Equals(controlID))
            {
                if (e.Changes.EnabledChanged)
                {
                    imageCheckBkColorToWhite.Enabled = e.Controller.Enabled;
                }
                if (e.Changes.ValueChanged)
                {                    
                    DiscreteSetting<SmoothingColor> smc = (DiscreteSetting<SmoothingColor>)e.Controller;
                    imageCheckBkColorToWhite.Checked = smc.Value == SmoothingColor.kWhite;
                }
                SetTooltipBackgroundToWhite(e.Controller.Description, WelraNia.Common.SupertipType.kContent);
                SetTooltipBackgroundToWhite(e.Controller.DisabledMessage, WelraNia.Common.SupertipType.kTail);
            }
            else if (VRSControlID.SnapToWhite.Equals(controlID))
            {
                if (e.Changes.EnabledChanged)
                {
                    imageCheckSnapToWhite.Enabled = e.Controller.Enabled;
                }
                if (e.Changes.ValueChanged)
                {
                    imageCheckSnapToWhite.Checked = ((ToggleSetting)e.Controller).Value;
                }
                SetTooltipSnapToWhite(e.Controller.Description, WelraNia.Common.SupertipType.kContent);
                SetTooltipSnapToWhite(e.Controller.DisabledMessage, WelraNia.Common.SupertipType.kTail);
            }
        }
        public void EnableSettingSmoothness(bool enable)
        {
            rangeControlSmoothness.Enabled = enable;
        }

        public void EnableSettingBackgroundToWhite(bool enable)
        {
            imageCheckBkColorToWhite.Enabled = enable;
        }

        public void EnableSettingSnapToWhite(bool enable)
        {
            imageCheckSnapToWhite.Enabled = enable;
        }

        /// <summary>
        /// Any SupertipType other than kContent is routed to the tail; the two sibling setters
        /// below follow the same rule.
        /// </summary>
        public void SetTooltipSmoothness(string tooltip, WelraNia.Common.SupertipType supertipType)
        {
            if (supertipType == WelraNia.Common.SupertipType.kContent)
            { rangeControlSmoothness.SetTooltipContent(tooltip); }
            else
            { rangeControlSmoothness.SetTooltipTail(tooltip);  }
        }
        public void SetTooltipBackgroundToWhite(string tooltip, WelraNia.Common.SupertipType supertipType)
        {
            if (supertipType == WelraNia.Common.SupertipType.kContent)
            { imageCheckBkColorToWhite.SetTooltipContent(tooltip); }
            else
            { imageCheckBkColorToWhite.SetTooltipTail(tooltip); }
        }
        public void SetTooltipSnapToWhite(string tooltip, WelraNia.Common.SupertipType supertipType)
        {
            if (supertipType == WelraNia.Common.SupertipType.kContent)
            { imageCheckSnapToWhite.SetTooltipContent(tooltip); }
            else
            { imageCheckSnapToWhite.SetTooltipTail(tooltip); }
        }
        /// <summary>
        /// Tooltips are shown only over disabled child controls, and a null control never shows
        /// one.
        /// </summary>
        protected override bool IsNeedShowToolTipForCurrentControl(Control control)
        {
            if (control == null)
                return false;
            return !control.Enabled;
        }
        /// <summary>
        /// Returns the matching child's supertip for the three known controls, and null for
        /// anything else, such as the separator label.
        /// </summary>
        protected override DevExpress.Utils.SuperToolTip GetSuperTipForControl(Control control)
        {
            if (control == rangeControlSmoothness)
            {   return rangeControlSmoothness.GetSuperTip();  }
            else if (control == imageCheckSnapToWhite)
            {  return imageCheckSnapToWhite.GetSuperTip();    }
            else if (control == imageCheckBkColorToWhite)
            {  return imageCheckBkColorToWhite.GetSuperTip();  }
            else return null;
        }

        /// <summary>
        /// Detaches the handlers that InitializeComponent attached before disposing the container.
        /// Removing with a new delegate instance works because delegate equality compares target
        /// and method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.Resize -= new EventHandler(BackgroundSmoothingGroup_Resize);
            imageCheckSnapToWhite.CheckedChanged -= new EventHandler(imageCheckSnapToWhite_CheckedChanged);
            imageCheckBkColorToWhite.CheckedChanged -= new EventHandler(imageCheckBkColorToWhite_CheckedChanged);
            rangeControlSmoothness.ValueChanged -= new EventHandler(rangeControlSmoothness_ValueChanged);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackgroundSmoothingGroup));
            this.lbSeperator = new DevExpress.XtraEditors.LabelControl();
            this.rangeControlSmoothness = new RangeControl();
            this.imageCheckBkColorToWhite = new ImageCheck();
            this.imageCheckSnapToWhite = new ImageCheck();
            this.SuspendLayout();
            // 
            // lbSeperator
            // 
            resources.ApplyResources(this.lbSeperator, "lbSeperator");
            this.lbSeperator.LineVisible = true;
            this.lbSeperator.Name = "lbSeperator";
            // 
            // rangeControlSmoothness
            // 
            this.rangeControlSmoothness.AllowFocused = true;
            this.rangeControlSmoothness.DownButtonImage = (System.Drawing.Image)resources.GetObject("rangeControlSmoothness.DownButtonImage");
            resources.ApplyResources(this.rangeControlSmoothness, "rangeControlSmoothness");
            this.rangeControlSmoothness.Max = 100;
            this.rangeControlSmoothness.Min = 0;
            this.rangeControlSmoothness.Name = "rangeControlSmoothness";
            this.rangeControlSmoothness.ShowUpDownButtons = true;
            this.rangeControlSmoothness.UpButtonImage = (System.Drawing.Image)resources.GetObject("rangeControlSmoothness.UpButtonImage");
            this.rangeControlSmoothness.Value = 0;
            this.rangeControlSmoothness.ValueChanged += new EventHandler(this.rangeControlSmoothness_ValueChanged);
            // 
            // imageCheckBkColorToWhite
            // 
            this.imageCheckBkColorToWhite.AllowFocused = true;
            resources.ApplyResources(this.imageCheckBkColorToWhite, "imageCheckBkColorToWhite");
            this.imageCheckBkColorToWhite.Checked = false;
            this.imageCheckBkColorToWhite.CheckImage = (System.Drawing.Image)resources.GetObject("imageCheckBkColorToWhite.CheckImage");
            this.imageCheckBkColorToWhite.Name = "imageCheckBkColorToWhite";
            this.imageCheckBkColorToWhite.CheckedChanged += new EventHandler(this.imageCheckBkColorToWhite_CheckedChanged);
            // 
            // imageCheckSnapToWhite
            // 
            this.imageCheckSnapToWhite.AllowFocused = true;
            resources.ApplyResources(this.imageCheckSnapToWhite, "imageCheckSnapToWhite");
            this.imageCheckSnapToWhite.Checked = false;
            this.imageCheckSnapToWhite.CheckImage = WelraNia.UI.Common.ImageResources.Color.snap_to_white_16x16;
            this.imageCheckSnapToWhite.Name = "imageCheckSnapToWhite";
            this.imageCheckSnapToWhite.CheckedChanged += new EventHandler(this.imageCheckSnapToWhite_CheckedChanged);
            // 
            // BackgroundSmoothingGroup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lbSeperator);
            this.Controls.Add(this.imageCheckBkColorToWhite);
            this.Controls.Add(this.imageCheckSnapToWhite);
            this.Controls.Add(this.rangeControlSmoothness);
            this.GroupImage = WelraNia.UI.Common.ImageResources.Color.smoothing_16x16;
            this.Name = "BackgroundSmoothingGroup";
            this.Resize += new EventHandler(this.BackgroundSmoothingGroup_Resize);
            this.ResumeLayout(false);
        }
    }
}
