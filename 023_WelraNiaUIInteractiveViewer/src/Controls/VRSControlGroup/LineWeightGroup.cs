/*
 * Shows a line weight slider, with thin and thick images on its step buttons, and links it to the
 * LineWeight controller setting. Slider changes raise LineWeightChanged and then a control value
 * event carrying the new int. Controller notifications for LineWeight set the slider's enabled
 * state, value, range and tooltip. The group's height follows the slider on every resize.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Galtarix.Eclipse.Toolkit.Controllers;
using System.Drawing;

namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
    internal class LineWeightGroup : BaseControlGroup
    {
        private System.ComponentModel.IContainer components;
        private RangeControl rangeControlLineWeight;
        
        public event System.EventHandler LineWeightChanged;

        private void OnLineWeightChanged()
        {
            if (this.LineWeightChanged != null)
            {
                LineWeightChanged(this, System.EventArgs.Empty);
            }
        }


        /// <summary>
        /// Bounds are applied Max, then Min, then Value, matching the designer's order.
        /// </summary>
        public LineWeightGroup()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            //Set controls properties
            LineWeightMax = 100;
            LineWeightMin = 0;
            LineWeight = 0;
        }

        public override void SetFocus()
        {
            this.rangeControlLineWeight.SetFocus();
        }

        #region Private Controls Properties Set/Get

        public int LineWeightMin
        {
            get { return rangeControlLineWeight.Min; }
            set { rangeControlLineWeight.Min = value; }
        }

        public int LineWeightMax
        {
            get { return rangeControlLineWeight.Max; }
            set { rangeControlLineWeight.Max = value; }
        }

        public int LineWeight
        {
            get { return rangeControlLineWeight.Value; }
            set { rangeControlLineWeight.Value = value; }
        }
        #endregion

        /// <summary>
        /// LineWeightChanged fires before the generic value event; both see the slider's current
        /// value.
        /// </summary>
        private void rangeControlLineWeight_ValueChanged(object sender, System.EventArgs e)
        {
            OnLineWeightChanged();
            VRSControlValueChangedEventArgs args = 
                new VRSControlValueChangedEventArgs(VRSControlID.LineWeight, rangeControlLineWeight.Value);
            RaiseControlValueChangedEvent(args);
        }

        #region Handle Controller changed
        /// <summary>
        /// Only LineWeight notifications are handled; other IDs are ignored.
        /// </summary>
        public override void HandleControllerChanged(VRSControlID controlID, Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs e)
        {
            if (VRSControlID.LineWeight.Equals(controlID))
            {
                if (e.Changes.EnabledChanged)
                {
                    this.rangeControlLineWeight.Enabled = e.Controller.Enabled;
                }

                if (e.Changes.ValueChanged)
                {
                    // The controller must be a RangeSetting. The value is assigned before the new
                    // Min and Max, so it meets the old bounds first.
                    RangeSetting range = (RangeSetting)e.Controller;

                    this.rangeControlLineWeight.Value = ((Setting<int>)range).Value;
                    this.rangeControlLineWeight.Min = range.Range.Min;
                    this.rangeControlLineWeight.Max = range.Range.Max;
                }

                // handle tooltip
                SetTooltipLineWeight(e.Controller.Description, WelraNia.Common.SupertipType.Content);
                // Both tooltip parts are rewritten on every LineWeight notification, whichever
                // change flags are set; the tail carries the disabled message.
                SetTooltipLineWeight(e.Controller.DisabledMessage, WelraNia.Common.SupertipType.Tail);
            }
        }
        #endregion

        private void LineWeightGroup_Resize(object sender, System.EventArgs e)
        {
            LayoutControls();
        }

        /// <summary>
        /// Example: a slider 24 high at Top 2 ends at 26, so the group becomes 28 high, leaving 2
        /// pixels above and below. A Resize raised by this assignment computes the same height
        /// again.
        /// </summary>
        private void LayoutControls()
        {
            this.rangeControlLineWeight.Left = 0;
            this.rangeControlLineWeight.Top = 2;
            this.rangeControlLineWeight.Width = this.Width;

            this.Height = this.rangeControlLineWeight.Bottom + 2;
        }

        public void EnableSettingLineWeight(bool enable)
        {
            rangeControlLineWeight.Enabled = enable;
        }
        /// <summary>
        /// Any type other than Content sets the tail.
        /// </summary>
        public void SetTooltipLineWeight(string tooltip, WelraNia.Common.SupertipType supertipType)
        {
            if (supertipType == WelraNia.Common.SupertipType.Content)
                this.rangeControlLineWeight.SetTooltipContent(tooltip);
            else
                this.rangeControlLineWeight.SetTooltipTail(tooltip);
        }
        /// <summary>
        /// Tooltips appear only over a disabled control; null yields false.
        /// </summary>
        protected override bool IsNeedShowToolTipForCurrentControl(System.Windows.Forms.Control control)
        {
            return control != null && !control.Enabled;
        }

        /// <summary>
        /// Only the slider supplies a supertip; other controls get null.
        /// </summary>
        protected override DevExpress.Utils.SuperToolTip GetSuperTipForControl(Control control)
        {
            if (control == this.rangeControlLineWeight)
                return this.rangeControlLineWeight.GetSuperTip();

            return null;
        }

        #region Component Designer generated code

        /// <summary>
        /// The Resize handler is detached before the components and the base are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.Resize -= new System.EventHandler(LineWeightGroup_Resize);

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LineWeightGroup));
            this.rangeControlLineWeight = new WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.RangeControl();
            this.SuspendLayout();
            // 
            // rangeControlLineWeight
            // 
            this.rangeControlLineWeight.AllowFocused = true;
            this.rangeControlLineWeight.DownButtonImage = global::WelraNia.UI.Common.ImageResources.BW.thin_16x16;
            resources.ApplyResources(this.rangeControlLineWeight, "rangeControlLineWeight");
            this.rangeControlLineWeight.Max = 100;
            this.rangeControlLineWeight.Min = 0;
            this.rangeControlLineWeight.Name = "rangeControlLineWeight";
            this.rangeControlLineWeight.ShowUpDownButtons = true;
            this.rangeControlLineWeight.UpButtonImage = global::WelraNia.UI.Common.ImageResources.BW.thick_16x16;
            this.rangeControlLineWeight.Value = 0;
            this.rangeControlLineWeight.ValueChanged += new System.EventHandler(this.rangeControlLineWeight_ValueChanged);
            // 
            // LineWeightGroup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rangeControlLineWeight);
            this.GroupImage = global::WelraNia.UI.Common.ImageResources.BW.line_filters_16x16;
            this.Name = "LineWeightGroup";
            this.Resize += new System.EventHandler(this.LineWeightGroup_Resize);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
