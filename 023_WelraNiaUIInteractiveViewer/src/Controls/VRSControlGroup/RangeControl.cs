/*
 * Keeps one integer, clamped to [Min, Max], in sync across a slider, a spin box and two step
 * buttons, and places its captions by hand. Every input path writes through the Value setter. That
 * setter clamps, stores the number, pushes it to both editors and raises ValueChanged only when
 * the stored number actually changed. When an editor echoes the update back, the setter sees an
 * equal number and stops there. LayoutControl recomputes positions and the control's own Height on
 * resize, on caption size changes and when the buttons are toggled. Set Max and Min before Value,
 * because Value clamps against whatever bounds are current.
 */
using System;
using System.Windows.Forms;
using WelraNia.Common;

namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
    [System.ComponentModel.DefaultEvent("ValueChanged")]
    public partial class RangeControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Raised only from the Value setter after the stored number changes, so an out-of-range
        /// assignment that clamps to the current value raises nothing.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Sends EventArgs.Empty, so handlers read the new number from the sender's Value property.
        /// </summary>
        private void OnValueChanged()
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }

        #region Property section

        private int _min;

        [System.ComponentModel.Category("Value")]
        [System.ComponentModel.Description("Gets or sets the minimum value.")]
        public int Min
        {
            get
            {
                return _min;
            }
            set
            {
                // Only the editors' bounds move here; the stored value is not re-clamped and is
                // checked against the new bound only on the next Value assignment.
                if (_min != value)
                {
                    _min = value;
                    sliderRange.Minimum = value;
                    spinEditRange.Properties.MinValue = value;
                }
            }
        }

        private int _max;

        [System.ComponentModel.Category("Value")]
        [System.ComponentModel.Description("Gets or sets the maximum value.")]
        public int Max
        {
            get
            {
                return _max;
            }
            set
            {
                if (_max != value)
                {
                    _max = value;
                    sliderRange.Maximum = value;
                    spinEditRange.Properties.MaxValue = value;
                    // Tick spacing depends on Max alone, not on the width of the range. With Max 5
                    // there is a tick every 1 and a page step of 1; with Max 100 there is a tick
                    // every 10 and a page step of 5.
                    if (value < 10)
                    {
                        sliderRange.TickFrequency = 1;
                        sliderRange.LargeChange = 1;
                    }
                    else
                    {
                        sliderRange.TickFrequency = 10;
                        sliderRange.LargeChange = 5;
                    }
                }
            }
        }

        private int _value;

        [System.ComponentModel.Category("Value")]
        [System.ComponentModel.Description("Gets or sets the value.")]
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Clamping example: with Min 0 and Max 100, an input of 150 becomes 100 and -3
                // becomes 0. If Min exceeds Max, the Max check runs second and wins.
                if (value < Min)
                {
                    value = Min;
                }

                if (value > Max)
                {
                    value = Max;
                }

                // This equality check ends the echo loop: editor events re-enter this setter with
                // the same number and fall through without a duplicate event.
                if (_value != value)
                {
                    _value = value;
                    // _value is assigned before the editors are updated, so any re-entrant call
                    // their change events make already compares equal.
                    sliderRange.Value = value;
                    spinEditRange.Value = value;
                    OnValueChanged();
                }
            }
        }

        [System.ComponentModel.Category("Custom Appearance")]
        [System.ComponentModel.Description("Gets or sets the minimum caption.")]
        [System.ComponentModel.Localizable(true)]
        public string MinimumCaption
        {
            get
            {
                return lbSettingMin.Text;
            }
            set
            {
                lbSettingMin.Text = value;
            }
        }

        [System.ComponentModel.Category("Custom Appearance")]
        [System.ComponentModel.Description("Gets or sets the maximum caption.")]
        [System.ComponentModel.Localizable(true)]
        public string MaximumCaption
        {
            get
            {
                return lbSettingMax.Text;
            }
            set
            {
                lbSettingMax.Text = value;
            }
        }

        [System.ComponentModel.Category("Custom Appearance")]
        [System.ComponentModel.Description("Gets or sets the normal caption.")]
        [System.ComponentModel.Localizable(true)]
        public string NormalCaption
        {
            get
            {
                return lbSettingMiddle.Text;
            }
            set
            {
                lbSettingMiddle.Text = value;
            }
        }

        [System.ComponentModel.Category("Custom Appearance")]
        [System.ComponentModel.Description("Gets or sets the name of the setting.")]
        [System.ComponentModel.Localizable(true)]
        public string SettingName
        {
            get
            {
                return lbSettingName.Text;
            }
            set
            {
                lbSettingName.Text = value;
            }
        }

        [System.ComponentModel.Category("Custom Appearance")]
        [System.ComponentModel.Description("Gets or sets down button image.")]
        public System.Drawing.Image DownButtonImage
        {
            get
            {
                return btDown.Image;
            }
            set
            {
                btDown.Image = value;
            }
        }

        [System.ComponentModel.Category("Custom Appearance")]
        [System.ComponentModel.Description("Gets or sets up button image.")]
        public System.Drawing.Image UpButtonImage
        {
            get
            {
                return btUp.Image;
            }
            set
            {
                btUp.Image = value;
            }
        }

        private bool _showUpDownButtons;

        [System.ComponentModel.Category("Custom Appearance")]
        [System.ComponentModel.Description("Gets or sets a value indicating whether show the up & down buttons.")]
        public bool ShowUpDownButtons
        {
            get
            {
                return _showUpDownButtons;
            }
            set
            {
                if (_showUpDownButtons != value)
                {
                    _showUpDownButtons = value;
                    // Toggling the buttons re-runs the layout at once, because the slider width
                    // depends on whether they are shown.
                    LayoutControl();
                }
            }
        }

        private bool _allowFocused;
        public bool AllowFocused
        {
            get
            {
                return _allowFocused;
            }
            set
            {
                // Only the slider and the spin box receive the setting; the step buttons keep
                // their own focus behaviour.
                _allowFocused = value;
                this.sliderRange.AllowFocus = value;
                this.spinEditRange.Properties.AllowFocused = value;
            }
        }
        #endregion
        

        public RangeControl()
        {
            InitializeComponent();

            // initiate with default value
            this.ShowUpDownButtons = true;
            // Max is raised to 100 first. This also switches the slider to ticks every 10 and a
            // page step of 5. Min = 0 and Value = 0 then equal the field defaults, so they change
            // nothing and raise no event.
            this.Max = 100;
            this.Min = 0;
            this.Value = 0;
            // Sets the spin box's AllowFocused to true; the designer had set it to false.
            this.AllowFocused = true;
        }

        #region public method

        public void SetFocus()
        {
            // Focus goes to the down step button when it is shown, otherwise to the slider.
            if (this.ShowUpDownButtons)
            {
                this.btDown.Focus();
            }
            else
            {
                this.sliderRange.Focus();
            }
        }

        public void SetTooltipContent(string tooltip)
        {
            TooltipHelper.SetSupertip(this.spinEditRange, SupertipType.Content, tooltip);
            TooltipHelper.SetSupertip(this.btUp, SupertipType.Content, tooltip);
            TooltipHelper.SetSupertip(this.btDown, SupertipType.Content, tooltip);
            // The slider is not updated through the helper; it is given the spin box's resulting
            // SuperTip so it shows the same content and tail.
            this.sliderRange.SuperTip = this.spinEditRange.SuperTip;
        }

        /// <summary>
        /// Content and tail are set independently, so callers can call this and SetTooltipContent
        /// in either order.
        /// </summary>
        public void SetTooltipTail(string tooltip)
        {
            TooltipHelper.SetSupertip(this.spinEditRange, SupertipType.Tail, tooltip);
            TooltipHelper.SetSupertip(this.btUp, SupertipType.Tail, tooltip);
            TooltipHelper.SetSupertip(this.btDown, SupertipType.Tail, tooltip);
            this.sliderRange.SuperTip = this.spinEditRange.SuperTip;
        }

        /// <summary>
        /// Returns null until SetTooltipContent or SetTooltipTail has run, because the designer
        /// starts the slider's SuperTip as null.
        /// </summary>
        public DevExpress.Utils.SuperToolTip GetSuperTip()
        {
            return this.sliderRange.SuperTip;
        }
        #endregion

        private void RangeControl_Resize(object sender, EventArgs e)
        {
            LayoutControl();
        }

        private void RangeControl_Layout(object sender, LayoutEventArgs e)
        {
            LayoutControl();
        }

        /// <summary>
        /// All positions derive from Width with 8-pixel side margins. For example, at width 347
        /// with 22-pixel buttons, btDown spans 8–30 and btUp starts at 317. The slider then starts
        /// at 31 and is 317−30−2 = 285 wide. Without buttons the slider starts at 8 and is 331
        /// wide.
        /// </summary>
        private void LayoutControl()
        {
            // layout the slider and 2 up / down buttons
            if (this.ShowUpDownButtons)
            {
                this.btUp.Visible = true;
                this.btDown.Visible = true;
                this.btDown.Left = 8;
                this.btUp.Left = this.Width - 8 - this.btUp.Width;
                this.sliderRange.Left = this.btDown.Right + 1;
                this.sliderRange.Width = this.btUp.Left - this.btDown.Right - 2;
            }
            else
            {
                this.btUp.Visible = false;
                this.btDown.Visible = false;
                this.sliderRange.Left = 8;
                this.sliderRange.Width = this.Width - 8 - 8;
            }
            // The min and max captions are centred on points inset from each slider end by half
            // the slider's best-size width.
            System.Drawing.Size sliderMinumSize = this.sliderRange.CalcBestSize();
            this.lbSettingMin.Left = this.sliderRange.Left + (sliderMinumSize.Width / 2) - (this.lbSettingMin.Width / 2);
            this.lbSettingMax.Left = this.sliderRange.Right - (sliderMinumSize.Width / 2) - (this.lbSettingMax.Width / 2);

            // Pull either end caption back inside an 8-pixel margin if centring pushed it past the
            // control's edge.
            if (this.lbSettingMin.Left < 0)
            {
                this.lbSettingMin.Left = 8;
            }

            if (this.lbSettingMax.Right > this.Width)
            {
                this.lbSettingMax.Left = this.Width - 8 - this.lbSettingMax.Width;
            }

            this.lbSettingMiddle.Left = (this.Width - this.lbSettingMiddle.Width) / 2;
            this.lbSettingName.Left = (this.Width - this.lbSettingName.Width) / 2;

            // The spin box is right-aligned 16 pixels from the edge. The name caption is centred
            // but shifted left so its right edge meets the spin box if the two would overlap.
            this.spinEditRange.Left = this.Width - this.spinEditRange.Width - 16;
            if (this.lbSettingName.Right > this.spinEditRange.Left)
            {
                this.lbSettingName.Left = this.spinEditRange.Left - this.lbSettingName.Width;
            }
            // Rows stack with 6-pixel gaps: captions, then the slider with the buttons
            // bottom-aligned to it, then the name row. The spin box is centred vertically on the
            // name caption. The buttons are still positioned when hidden, so the name row always
            // sits below them.
            this.lbSettingMin.Top = 6;
            this.lbSettingMiddle.Top = this.lbSettingMin.Top;
            this.lbSettingMax.Top = this.lbSettingMin.Top;
            this.sliderRange.Top = this.lbSettingMin.Bottom + 6;
            this.btUp.Top = this.sliderRange.Bottom - this.btUp.Height;
            this.btDown.Top = this.btUp.Top;
            this.lbSettingName.Top = this.btDown.Bottom + 6;
            this.spinEditRange.Top = this.lbSettingName.Top + (this.lbSettingName.Height - this.spinEditRange.Height) / 2;

            // Setting Height can raise Resize and re-enter this method. The nested pass computes
            // the same height, so the recursion ends.
            this.Height = Math.Max(this.lbSettingName.Bottom, this.spinEditRange.Bottom) + 6;
            
            this.sliderRange.Refresh();
        }

        private void LabelControlSizeChanged(object sender, EventArgs e)
        {
            LayoutControl();
        }

        private void sliderRange_ValueChanged(object sender, EventArgs e)
        {
            // Routed through Value so the slider input is clamped and raises ValueChanged like
            // every other input.
            Value = this.sliderRange.Value;
        }

        private void spinEditRange_EditValueChanged(object sender, EventArgs e)
        {
            // The decimal is cast to int. The spin box is configured for whole numbers
            // (IsFloatValue false) and limited by MinValue and MaxValue from Min and Max.
            Value = (int)this.spinEditRange.Value;
        }

        private void spinEditRange_Spin(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
        {
            // Reads the editor's current value. Any EditValueChanged that follows re-enters Value
            // with the same number and is absorbed.
            Value = (int)this.spinEditRange.Value;
        }

        private void btDown_Click(object sender, EventArgs e)
        {
            this.Focus();
            // Goes through Value, so at the lower bound the step is clamped away. For example,
            // Value 0 with Min 0 becomes −1, is clamped to 0, and no event is raised.
            Value--;
        }

        private void btUp_Click(object sender, EventArgs e)
        {
            this.Focus();
            // Likewise clamped: at Max the increment leaves the value unchanged and raises
            // nothing.
            Value++;
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches the designer-wired handlers before the child components are disposed. This
            // runs whether or not disposing is true.
            this.btUp.Click -= new EventHandler(this.btUp_Click);
            this.btDown.Click -= new EventHandler(this.btDown_Click);
            this.lbSettingMax.SizeChanged -= new EventHandler(this.LabelControlSizeChanged);
            this.lbSettingMin.SizeChanged -= new EventHandler(this.LabelControlSizeChanged);
            this.lbSettingName.SizeChanged -= new EventHandler(this.LabelControlSizeChanged);
            this.spinEditRange.Spin -= new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinEditRange_Spin);
            this.spinEditRange.EditValueChanged -= new EventHandler(this.spinEditRange_EditValueChanged);
            this.lbSettingMiddle.SizeChanged -= new EventHandler(this.LabelControlSizeChanged);
            this.sliderRange.ValueChanged -= new EventHandler(this.sliderRange_ValueChanged);
            this.Resize -= new EventHandler(this.RangeControl_Resize);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
