/*
 * Panel with a content-sensitivity range control and an ignore-holes check, separated by a line. A
 * user edit raises this class's own change event and then a base-class value-changed event tagged
 * with the matching VRSControlID. HandleControllerChanged goes the other way: it pushes a
 * controller's enabled state, value and tooltip text into the matching control. LayoutControls
 * stacks the three controls on every resize and sets the panel's height from the result. Supertips
 * are offered only while the hovered control is disabled.
 */
using System;
using System.Windows.Forms;

using WelraNia.UI.InteractiveViewer.Controls;
using WelraNia.UI.Common;
using WelraNia.Common;
using Galtarix.Eclipse.Toolkit.Controllers;


namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
    internal class BlankPageSettingsGroup : BaseControlGroup
    {
        #region ControlEvent

        public event EventHandler IgnoreHolesChanged;
        /// <summary>
        /// Raises IgnoreHolesChanged with this panel as sender; nothing happens when no handler is
        /// attached.
        /// </summary>
        private void OnIgnoreHolesChanged()
        {
            if (IgnoreHolesChanged != null)
            {
                IgnoreHolesChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler ContentSensitivityChanged;
        /// <summary>
        /// Raises ContentSensitivityChanged; the null check skips the call when nothing is
        /// subscribed.
        /// </summary>
        private void OnContentSensitivityChanged()
        {
            if (ContentSensitivityChanged != null)
            {
                ContentSensitivityChanged(this, EventArgs.Empty);
            }
        }

        #endregion


        /// <summary>
        /// Focus goes to the sensitivity range control, the first control in the stack.
        /// </summary>
        public override void SetFocus()
        {
            this.rangeControlContentSensitivity.SetFocus();
        }



        #region Control property

        public bool IgnoreHoles
        {
            get
            {
                return this.imageCheckIgnoreHoles.Checked;
            }
            set
            {
                this.imageCheckIgnoreHoles.Checked = value;
            }
        }

        /// <summary>
        /// Min and Max pass straight through to the range control, so any clamping of Value is left
        /// to that control.
        /// </summary>
        public int ContentSensitivityMin
        {
            get
            {
                return this.rangeControlContentSensitivity.Min;
            }
            set
            {
                this.rangeControlContentSensitivity.Min = value;
            }
        }

        public int ContentSensitivityMax
        {
            get
            {
                return this.rangeControlContentSensitivity.Max;
            }
            set
            {
                this.rangeControlContentSensitivity.Max = value;
            }
        }

        public int ContentSensitivity
        {
            get
            {
                return this.rangeControlContentSensitivity.Value;
            }
            set
            {
                this.rangeControlContentSensitivity.Value = value;
            }
        }

        #endregion


        /// <summary>
        /// InitializeComponent must run first, because it creates the controls these property
        /// setters write to and wires their change handlers.
        /// </summary>
        public BlankPageSettingsGroup()
        {
            InitializeComponent();

            this.IgnoreHoles = false;
            this.ContentSensitivityMin = 0;
            this.ContentSensitivityMax = 100;
            this.ContentSensitivity = 0;
        }


        private void BlankPageSettingsGroup_Resize(object sender, EventArgs e)
        {
            LayoutControls();
        }


        #region Layout

        /// <summary>
        /// Positions depend only on Width. With Width 200: the range control spans 0–200 at top 2,
        /// the separator spans 25–175 under it, and the check starts 6 pixels below the separator.
        /// Height is then the check's bottom plus 8. Setting Height can raise Resize again, but
        /// that second pass computes the same height.
        /// </summary>
        private void LayoutControls()
        {
            this.rangeControlContentSensitivity.Left = 0;
            this.rangeControlContentSensitivity.Top = 2;
            this.rangeControlContentSensitivity.Width = this.Width;

            this.lbSeperator.Left = 25;
            this.lbSeperator.Width = this.Width - 50;
            this.lbSeperator.Top = this.rangeControlContentSensitivity.Bottom;

            this.imageCheckIgnoreHoles.Left = 0;
            this.imageCheckIgnoreHoles.Width = this.Width;
            this.imageCheckIgnoreHoles.Top = this.lbSeperator.Bottom + 6;

            this.Height = this.imageCheckIgnoreHoles.Bottom + 8;
        }
        #endregion

        /// <summary>
        /// Enables or disables only the check, without touching the Enabled value held by any
        /// controller.
        /// </summary>
        public void EnableSettingIgnoreHoles(bool enable)
        {
            this.imageCheckIgnoreHoles.Enabled = enable;
        }

        public void EnableSettingContentSensitivity(bool enable)
        {
            this.rangeControlContentSensitivity.Enabled = enable;
        }

        /// <summary>
        /// Content is the main tooltip text; any other SupertipType value is written as the tail.
        /// </summary>
        public void SetTooltipIgnoreHoles(string tooltip, SupertipType supertipType)
        {
            if (supertipType == SupertipType.Content)
            {
                this.imageCheckIgnoreHoles.SetTooltipContent(tooltip);
            }
            else
            {
                this.imageCheckIgnoreHoles.SetTooltipTail(tooltip);
            }
        }

        public void SetTooltipContentSensitivity(string tooltip, SupertipType supertipType)
        {
            if (supertipType == SupertipType.Content)
            {
                this.rangeControlContentSensitivity.SetTooltipContent(tooltip);
            }
            else
            {
                this.rangeControlContentSensitivity.SetTooltipTail(tooltip);
            }
        }

        /// <summary>
        /// The local event fires first. Then the generic event carries the control's current Value
        /// under the BlankPageContentSensitivity ID.
        /// </summary>
        private void rangeControlContentSensitivity_ValueChanged(object sender, EventArgs e)
        {
            OnContentSensitivityChanged();

            VRSControlValueChangedEventArgs eventArgs = new VRSControlValueChangedEventArgs(
                VRSControlID.BlankPageContentSensitivity,
                this.rangeControlContentSensitivity.Value);
            RaiseControlValueChangedEvent(eventArgs);
        }


        /// <summary>
        /// Mirrors the sensitivity handler: the local event first, then the generic event with the
        /// Checked state under the BlankPageIgnoreHoles ID.
        /// </summary>
        private void imageCheckIgnoreHoles_CheckedChanged(object sender, EventArgs e)
        {
            OnIgnoreHolesChanged();

            VRSControlValueChangedEventArgs eventArgs = new VRSControlValueChangedEventArgs(
                VRSControlID.BlankPageIgnoreHoles,
                this.imageCheckIgnoreHoles.Checked);
            RaiseControlValueChangedEvent(eventArgs);
        }

        /// <summary>
        /// Routes a controller change by control ID; any other ID is ignored. Enabled and value are
        /// copied only when their change flags are set, but both tooltip parts are refreshed on
        /// every call. The Description goes to the content part and the DisabledMessage to the
        /// tail.
        /// </summary>
        public override void HandleControllerChanged(VRSControlID controlID, ChangedEventArgs e)
        {
            if (VRSControlID.BlankPageContentSensitivity.Equals(controlID))
            {
                if (e.Changes.EnabledChanged)
                {
                    this.rangeControlContentSensitivity.Enabled = e.Controller.Enabled;
                }

                if (e.Changes.ValueChanged)
                {
                    // The double cast throws InvalidCastException unless this ID's controller
                    // really is a RangeSetting. Value is assigned before Min and Max.
                    RangeSetting rangeSetting = (RangeSetting)(Object)e.Controller;
                    this.rangeControlContentSensitivity.Value = rangeSetting.Value;
                    this.rangeControlContentSensitivity.Min = rangeSetting.Range.Min;
                    this.rangeControlContentSensitivity.Max = rangeSetting.Range.Max;
                }

                this.SetTooltipContentSensitivity(e.Controller.Description, SupertipType.Content);
                this.SetTooltipContentSensitivity(e.Controller.DisabledMessage, SupertipType.Tail);
            }
            else
                if (VRSControlID.BlankPageIgnoreHoles.Equals(controlID))
                {
                    if (e.Changes.EnabledChanged)
                    {
                        this.imageCheckIgnoreHoles.Enabled = e.Controller.Enabled;
                    }

                    if (e.Changes.ValueChanged)
                    {
                        // The same cast rule applies here: the controller for BlankPageIgnoreHoles
                        // must be a ToggleSetting.
                        this.imageCheckIgnoreHoles.Checked = ((ToggleSetting)(Object)e.Controller).Value;
                    }

                    this.SetTooltipIgnoreHoles(e.Controller.Description, SupertipType.Content);
                    this.SetTooltipIgnoreHoles(e.Controller.DisabledMessage, SupertipType.Tail);
                }
        }

        /// <summary>
        /// Tooltips appear only for a non-null control that is disabled, which is when the tail's
        /// disabled message matters.
        /// </summary>
        protected override bool IsNeedShowToolTipForCurrentControl(Control control)
        {
            return (control != null) && (!(control.Enabled));
        }

        /// <summary>
        /// Matches by reference against the two settings controls. Any other control, such as the
        /// separator, gets null.
        /// </summary>
        protected override DevExpress.Utils.SuperToolTip GetSuperTipForControl(Control control)
        {
            if (object.ReferenceEquals(control, this.rangeControlContentSensitivity))
            {
                return this.rangeControlContentSensitivity.GetSuperTip();
            }
            else
                if (object.ReferenceEquals(control, this.imageCheckIgnoreHoles))
                {
                    return this.imageCheckIgnoreHoles.GetSuperTip();
                }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            // The handlers are detached before the components are disposed, so no change or resize
            // event reaches this panel while it is being torn down.
            this.Resize -= BlankPageSettingsGroup_Resize;
            this.imageCheckIgnoreHoles.CheckedChanged -= imageCheckIgnoreHoles_CheckedChanged;
            this.rangeControlContentSensitivity.ValueChanged -= rangeControlContentSensitivity_ValueChanged;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer fields, created in InitializeComponent and positioned in LayoutControls.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lbSeperator;
        private RangeControl rangeControlContentSensitivity;
        private ImageCheck imageCheckIgnoreHoles;

        /// <summary>
        /// The designer also gives each control its 0–100 range, its images and resources, and
        /// subscribes the ValueChanged, CheckedChanged and Resize handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlankPageSettingsGroup));
            this.lbSeperator = new DevExpress.XtraEditors.LabelControl();
            this.rangeControlContentSensitivity = new WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.RangeControl();
            this.imageCheckIgnoreHoles = new WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.ImageCheck();
            this.SuspendLayout();
            // 
            // lbSeperator
            // 
            resources.ApplyResources(this.lbSeperator, "lbSeperator");
            this.lbSeperator.LineVisible = true;
            this.lbSeperator.Name = "lbSeperator";
            // 
            // rangeControlContentSensitivity
            // 
            this.rangeControlContentSensitivity.AllowFocused = true;
            this.rangeControlContentSensitivity.DownButtonImage = WelraNia.UI.Common.ImageResources.BlankPage.blank_sensitivity4_16x16;
            resources.ApplyResources(this.rangeControlContentSensitivity, "rangeControlContentSensitivity");
            this.rangeControlContentSensitivity.Max = 100;
            this.rangeControlContentSensitivity.Min = 0;
            this.rangeControlContentSensitivity.Name = "rangeControlContentSensitivity";
            this.rangeControlContentSensitivity.ShowUpDownButtons = true;
            this.rangeControlContentSensitivity.UpButtonImage = WelraNia.UI.Common.ImageResources.BlankPage.blank_sensitivity1_16x16;
            this.rangeControlContentSensitivity.Value = 0;
            this.rangeControlContentSensitivity.ValueChanged += new System.EventHandler(this.rangeControlContentSensitivity_ValueChanged);
            // 
            // imageCheckIgnoreHoles
            // 
            this.imageCheckIgnoreHoles.AllowFocused = true;
            resources.ApplyResources(this.imageCheckIgnoreHoles, "imageCheckIgnoreHoles");
            this.imageCheckIgnoreHoles.Checked = false;
            this.imageCheckIgnoreHoles.CheckImage = WelraNia.UI.Common.ImageResources.BlankPage.hole_punches_16x16;
            this.imageCheckIgnoreHoles.Name = "imageCheckIgnoreHoles";
            this.imageCheckIgnoreHoles.CheckedChanged += new System.EventHandler(this.imageCheckIgnoreHoles_CheckedChanged);
            // 
            // BlankPageSettingsGroup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.imageCheckIgnoreHoles);
            this.Controls.Add(this.rangeControlContentSensitivity);
            this.Controls.Add(this.lbSeperator);
            this.GroupImage = WelraNia.UI.Common.ImageResources.BlankPage.blank_page_settings_16x16;
            this.Name = "BlankPageSettingsGroup";
            this.Resize += new System.EventHandler(this.BlankPageSettingsGroup_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
