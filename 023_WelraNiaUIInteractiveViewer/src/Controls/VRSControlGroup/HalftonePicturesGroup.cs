/*
 * Shows a checkable group with one density slider for halftone pictures and passes changes both
 * ways between the UI and the controller settings. User changes go out through
 * RaiseControlValueChangedEvent. Toggling Checked sends HalftonePictures with a bool, and moving
 * the slider sends HalftonePicturesDensity with the int after raising DensityChanged. Controller
 * notifications come in through HandleControllerChanged, which writes the same properties, so a
 * check change from the controller is also reported back out. The group's height is refitted to
 * the slider on every resize.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Galtarix.Eclipse.Toolkit.Controllers;
using System.Drawing;

namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
    internal class HalftonePicturesGroup : BaseControlGroup
    {
        private System.ComponentModel.IContainer components;
        private RangeControl rangeControlDensity;

        public event System.EventHandler DensityChanged;

        private void OnDensityChanged()
        {
            if (this.DensityChanged != null)
            {
                DensityChanged(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Bounds are set Max, then Min, then Value, the same order the designer uses.
        /// </summary>
        public HalftonePicturesGroup()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            DensityMax = 100;
            DensityMin = 0;
            Density = 0;
        }
   
        public override void SetFocus()
        {
            rangeControlDensity.SetFocus();
        }
        /// <summary>
        /// Returning true makes the group show a check box.
        /// </summary>
        public override bool IsCheckGroup { get { return true; } }
        public override bool Checked 
        {
            get { return base.Checked; } 
            set
            {
                // Assigning the current value raises nothing. A real change raises the group check
                // event first and then the value event carrying the new bool.
                if (this.Checked != value)
                {
                    base.Checked = value;
                    RaiseGroupCheckChangedEvent();

                    VRSControlValueChangedEventArgs args = 
                        new VRSControlValueChangedEventArgs(VRSControlID.HalftonePictures, value);

                    RaiseControlValueChangedEvent(args);
                }
            }
        }

        #region Private Controls Properties Set/Get

        public int DensityMin
        {
            get { return rangeControlDensity.Min; }
            set { rangeControlDensity.Min = value; }
        }

        public int DensityMax
        {
            get { return rangeControlDensity.Max; }
            set { rangeControlDensity.Max = value; }
        }

        public int Density
        {
            get { return rangeControlDensity.Value; }
            set { rangeControlDensity.Value = value; }
        }
        #endregion

        /// <summary>
        /// DensityChanged fires before the generic value event, and both report the value the
        /// slider holds at that moment.
        /// </summary>
        private void rangeControlDensity_ValueChanged(object sender, System.EventArgs e)
        {
            OnDensityChanged();
            VRSControlValueChangedEventArgs args = 
                new VRSControlValueChangedEventArgs(VRSControlID.HalftonePicturesDensity, rangeControlDensity.Value);
            RaiseControlValueChangedEvent(args);
        }

        #region Handle Controller changed
        /// <summary>
        /// Notifications for any other control ID are ignored.
        /// </summary>
        public override void HandleControllerChanged(VRSControlID controlID, Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs e)
        {
            if (VRSControlID.HalftonePictures.Equals(controlID))
            {
                // The check box's enabled state and disabled message are updated together when
                // either changes. When the value changes, the controller must be a ToggleSetting
                // or the cast throws.
                if (e.Changes.EnabledChanged || e.Changes.MessageChanged)
                {
                    this.CanCheck = e.Controller.Enabled;
                    this.DisabledMessage = e.Controller.DisabledMessage;
                }

                if (e.Changes.ValueChanged)
                {
                    this.Checked = ((ToggleSetting)e.Controller).Value;
                }
            }
            else if (VRSControlID.HalftonePicturesDensity.Equals(controlID))
            {
                if (e.Changes.EnabledChanged)
                {
                    this.rangeControlDensity.Enabled = e.Controller.Enabled;
                }

                if (e.Changes.ValueChanged)
                {
                    // The controller must be a RangeSetting here. The value is written before the
                    // new Min and Max, so it is assigned while the old bounds are still in place.
                    RangeSetting range = (RangeSetting)e.Controller;

                    this.rangeControlDensity.Value = ((Setting<int>)range).Value;
                    this.rangeControlDensity.Min = range.Range.Min;
                    this.rangeControlDensity.Max = range.Range.Max;
                }

                // handle tooltip
                SetTooltipDensity(e.Controller.Description, WelraNia.Common.SupertipType.Content);
                // The tail carries the disabled message. The content and tail parts are both
                // rewritten on every density notification, whichever change flags are set.
                SetTooltipDensity(e.Controller.DisabledMessage, WelraNia.Common.SupertipType.Tail);
            }
        }
        public void EnableSettingDensity(bool enable)
        {
            rangeControlDensity.Enabled = enable;
        }
        /// <summary>
        /// Any type other than Content goes to the tail.
        /// </summary>
        public void SetTooltipDensity(string tooltip, WelraNia.Common.SupertipType supertipType)
        {
            if (supertipType == WelraNia.Common.SupertipType.Content)
                this.rangeControlDensity.SetTooltipContent(tooltip);
            else
                this.rangeControlDensity.SetTooltipTail(tooltip);
        }
        #endregion

        private void HalftonePicturesGroup_Resize(object sender, System.EventArgs e)
        {
            LayoutControls();
        }

        /// <summary>
        /// Example: a slider 24 high placed at Top 2 ends at Bottom 26, so the group becomes 28
        /// high, with 2 pixels above and below. Setting Height can raise Resize again, but the
        /// second pass computes the same height.
        /// </summary>
        private void LayoutControls()
        {
            rangeControlDensity.Left = 0;
            rangeControlDensity.Top = 2;
            rangeControlDensity.Width = this.Width;

            this.Height = rangeControlDensity.Bottom + 2;
        }

        /// <summary>
        /// A tooltip is shown only for a disabled control; null gives false.
        /// </summary>
        protected override bool IsNeedShowToolTipForCurrentControl(System.Windows.Forms.Control control)
        {
            return control != null && !control.Enabled;
        }

        /// <summary>
        /// Only the slider has a supertip; any other control gets null.
        /// </summary>
        protected override DevExpress.Utils.SuperToolTip GetSuperTipForControl(Control control)
        {
            if (control == this.rangeControlDensity)
                return this.rangeControlDensity.GetSuperTip();

            return null;
        }

        #region Component Designer generated code

        /// <summary>
        /// Both handlers are detached before the components and the base are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.Resize -= new System.EventHandler(HalftonePicturesGroup_Resize);
            this.rangeControlDensity.ValueChanged -= new System.EventHandler(this.rangeControlDensity_ValueChanged);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HalftonePicturesGroup));
            this.rangeControlDensity = new RangeControl();
            this.SuspendLayout();
            // 
            // rangeControlDensity
            // 
            this.rangeControlDensity.AllowFocused = true;
            this.rangeControlDensity.DownButtonImage = ((System.Drawing.Image)(resources.GetObject("rangeControlDensity.DownButtonImage")));
            resources.ApplyResources(this.rangeControlDensity, "rangeControlDensity");
            this.rangeControlDensity.Max = 100;
            this.rangeControlDensity.Min = 0;
            this.rangeControlDensity.Name = "rangeControlDensity";
            this.rangeControlDensity.ShowUpDownButtons = false;
            this.rangeControlDensity.UpButtonImage = ((System.Drawing.Image)(resources.GetObject("rangeControlDensity.UpButtonImage")));
            this.rangeControlDensity.Value = 0;
            this.rangeControlDensity.ValueChanged += new System.EventHandler(this.rangeControlDensity_ValueChanged);
            // 
            // HalftonePicturesGroup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rangeControlDensity);
            this.GroupImage = Common.ImageResources.BW.halftone_16x16;
            this.Name = "HalftonePicturesGroup";
            this.Resize += new System.EventHandler(this.HalftonePicturesGroup_Resize);
            this.ResumeLayout(false);
            
        }
        #endregion

        #endregion

    }
}
