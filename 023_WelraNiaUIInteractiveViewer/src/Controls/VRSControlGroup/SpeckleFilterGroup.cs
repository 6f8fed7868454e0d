/*
 * Shows a speckle size slider and links it to the DespeckleSize controller setting. Moving the
 * slider raises SpeckleSizeChanged and then a control value event carrying the new int. Controller
 * notifications for DespeckleSize update the slider's enabled state, value, range and tooltip. The
 * group's height is refitted to the slider on every resize.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Galtarix.Eclipse.Toolkit.Controllers;
using System.Drawing;

namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
    internal class SpeckleFilterGroup : BaseControlGroup
    {
        private System.ComponentModel.IContainer components;
        private RangeControl rangeControlSpeckleSize;
        
        public event System.EventHandler SpeckleSizeChanged;

        private void OnSpeckleSizeChanged()
        {
            if (this.SpeckleSizeChanged != null)
            {
                SpeckleSizeChanged(this, System.EventArgs.Empty);
            }
        }


        /// <summary>
        /// Max is set before Min and Value, the same order as in InitializeComponent.
        /// </summary>
        public SpeckleFilterGroup()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            //Set controls properties
            SpeckleSizeMax = 100;
            SpeckleSizeMin = 0;
            SpeckleSize = 0;
        }

        public override void SetFocus()
        {
            this.rangeControlSpeckleSize.SetFocus();
        }

        #region Private Controls Properties Set/Get

        public int SpeckleSizeMin
        {
            get { return rangeControlSpeckleSize.Min; }
            set { rangeControlSpeckleSize.Min = value; }
        }

        public int SpeckleSizeMax
        {
            get { return rangeControlSpeckleSize.Max; }
            set { rangeControlSpeckleSize.Max = value; }
        }

        public int SpeckleSize
        {
            get { return rangeControlSpeckleSize.Value; }
            set { rangeControlSpeckleSize.Value = value; }
        }
        #endregion

        /// <summary>
        /// SpeckleSizeChanged fires first; the value event then reports the slider's value under
        /// the DespeckleSize ID.
        /// </summary>
        private void rangeControlSpeckleSize_ValueChanged(object sender, System.EventArgs e)
        {
            OnSpeckleSizeChanged();
            VRSControlValueChangedEventArgs args = 
                new VRSControlValueChangedEventArgs(VRSControlID.DespeckleSize, rangeControlSpeckleSize.Value);
            RaiseControlValueChangedEvent(args);
        }

        #region Handle Controller changed
        /// <summary>
        /// Any other control ID is ignored.
        /// </summary>
        public override void HandleControllerChanged(VRSControlID controlID, Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs e)
        {
            if (VRSControlID.DespeckleSize.Equals(controlID))
            {
                if (e.Changes.EnabledChanged)
                {
                    this.rangeControlSpeckleSize.Enabled = e.Controller.Enabled;
                }

                if (e.Changes.ValueChanged)
                {
                    // The controller must be a RangeSetting. The value is written before the new
                    // Min and Max, so it is applied while the previous bounds still hold.
                    RangeSetting range = (RangeSetting)e.Controller;

                    this.rangeControlSpeckleSize.Value = ((Setting<int>)range).Value;
                    this.rangeControlSpeckleSize.Min = range.Range.Min;
                    this.rangeControlSpeckleSize.Max = range.Range.Max;
                }

                // handle tooltip
                SetTooltipSpeckleSize(e.Controller.Description, WelraNia.Common.SupertipType.Content);
                // Both tooltip parts are refreshed on every DespeckleSize notification, whichever
                // flags changed; the tail holds the disabled message.
                SetTooltipSpeckleSize(e.Controller.DisabledMessage, WelraNia.Common.SupertipType.Tail);
            }
        }
        #endregion

        private void SpeckleFilterGroup_Resize(object sender, System.EventArgs e)
        {
            LayoutControls();
        }

        /// <summary>
        /// Example: with a slider 24 high, Top 2 gives Bottom 26 and a group height of 28, leaving
        /// a 2-pixel gap above and below. Any Resize this raises computes the same height, so
        /// layout settles.
        /// </summary>
        private void LayoutControls()
        {
            this.rangeControlSpeckleSize.Left = 0;
            this.rangeControlSpeckleSize.Top = 2;
            this.rangeControlSpeckleSize.Width = this.Width;

            this.Height = this.rangeControlSpeckleSize.Bottom + 2;
        }

        public void EnableSettingSpeckleSize(bool enable)
        {
            rangeControlSpeckleSize.Enabled = enable;
        }
        /// <summary>
        /// Any type other than Content is written to the tail.
        /// </summary>
        public void SetTooltipSpeckleSize(string tooltip, WelraNia.Common.SupertipType supertipType)
        {
            if (supertipType == WelraNia.Common.SupertipType.Content)
                this.rangeControlSpeckleSize.SetTooltipContent(tooltip);
            else
                this.rangeControlSpeckleSize.SetTooltipTail(tooltip);
        }

        /// <summary>
        /// Returns true only for a disabled control; null returns false.
        /// </summary>
        protected override bool IsNeedShowToolTipForCurrentControl(System.Windows.Forms.Control control)
        {
            if (control == null)
                return false;

            return !control.Enabled;
        }

        /// <summary>
        /// Only the slider has a supertip; other controls get null.
        /// </summary>
        protected override DevExpress.Utils.SuperToolTip GetSuperTipForControl(Control control)
        {
            if (control == this.rangeControlSpeckleSize)
                return this.rangeControlSpeckleSize.GetSuperTip();

            return null;
        }
        #region Component Designer generated code

        /// <summary>
        /// Both handlers are detached before the components and the base are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.Resize -= new System.EventHandler(SpeckleFilterGroup_Resize);
            this.rangeControlSpeckleSize.ValueChanged -= new System.EventHandler(this.rangeControlSpeckleSize_ValueChanged);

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeckleFilterGroup));
            this.rangeControlSpeckleSize = new RangeControl();
            this.SuspendLayout();
            // 
            // rangeControlSpeckleSize
            // 
            this.rangeControlSpeckleSize.AllowFocused = true;
            this.rangeControlSpeckleSize.DownButtonImage = Common.ImageResources.BlankPage.blank_sensitivity1_16x16;
            resources.ApplyResources(this.rangeControlSpeckleSize, "rangeControlSpeckleSize");
            this.rangeControlSpeckleSize.Max = 100;
            this.rangeControlSpeckleSize.Min = 0;
            this.rangeControlSpeckleSize.Name = "rangeControlSpeckleSize";
            this.rangeControlSpeckleSize.ShowUpDownButtons = true;
            this.rangeControlSpeckleSize.UpButtonImage = Common.ImageResources.BlankPage.blank_sensitivity4_16x16;
            this.rangeControlSpeckleSize.Value = 0;
            this.rangeControlSpeckleSize.ValueChanged += new System.EventHandler(this.rangeControlSpeckleSize_ValueChanged);
            // 
            // SpeckleFilterGroup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rangeControlSpeckleSize);
            this.GroupImage = Common.ImageResources.BlankPage.blank_sensitivity3_16x16;
            this.Name = "SpeckleFilterGroup";
            this.Resize += new System.EventHandler(this.SpeckleFilterGroup_Resize);
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
    }
}
