/*
 * Presents an auto-contrast toggle (the group's own check state) with two range controls for
 * contrast and noise sensitivity and an intelligent cleanup checkbox. User edits go from each
 * child's change handler out through a local event and RaiseControlValueChangedEvent tagged with a
 * VRSControlID. Controller changes come in through HandleControllerChanged, which writes to the
 * same children. The intelligent cleanup value lives both in a field and in the checkbox, and the
 * property setter and the checkbox handler keep the two in step. Every resize recomputes the
 * layout, stacking the children vertically and fitting the group's height to them.
 */
using System;
using Galtarix.Eclipse.Toolkit.Controllers;
using WelraNia.UI.Common;
using WelraNia.Common;

namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
	/// <summary>
	/// Summary description for AutoContrastGroup.
	/// </summary>
	internal partial class AutoContrastGroup : BaseControlGroup
	{
		private System.ComponentModel.IContainer components;
		#region VRS Private Members
		/// <summary>
		/// Backing value for IntelligentCleanup. It starts false, so the constructor's assignment
		/// of true goes through the full change path.
		/// </summary>
		private bool _intelligentCleanup;
		#endregion //VRS Private Members
		#region VRS Event
		public event EventHandler ContrastSensitivityChanged;

		private void OnContrastSensitivityChanged()
		{
			// The null check keeps a raise with no subscribers from throwing a
			// NullReferenceException; the other two raisers follow the same pattern.
			if (ContrastSensitivityChanged != null)
			{
				ContrastSensitivityChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler NoiseSensitivityChanged;

		private void OnNoiseSensitivityChanged()
		{
			if(NoiseSensitivityChanged != null)
			{
				NoiseSensitivityChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler IntelligentCleanupChanged;

		private void OnIntelligentCleanUpChanged()
		{
			if (IntelligentCleanupChanged != null)
			{
				IntelligentCleanupChanged(this, EventArgs.Empty);
			}
		}
		#endregion //VRS Event
	

		#region VRS Implementation

		/// <summary> 
		/// Constructor
		/// </summary>		 
		public AutoContrastGroup() : base()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			// Initialize value to default
			this.ContrastSensitivityMax = 4;
			// Bounds are assigned before the value, so the default of 2 falls inside 0..4.
			this.ContrastSensitivityMin = 0;
			this.ContrastSensitivity    = 2;

			this.NoiseSensitivityMax = 100;
			this.NoiseSensitivityMin = 0;
			// Noise starts at its minimum, the same value the designer gives it.
			this.NoiseSensitivity    = 0;

			// Because the field starts false, this call checks the checkbox and raises
			// IntelligentCleanupChanged while the group is still being constructed.
			this.IntelligentCleanup = true;
		}

		/// <summary>
		/// Sets focus to the contrast sensitivity control.
		/// </summary>
		public override void SetFocus()
		{
			// Focus always goes to the contrast control, never to the noise control or the
			// checkbox.
			rangeControlContrastSensitivity.SetFocus();
		}
	
		#endregion // VRS Implementation

		#region VRS Public Members

		/// <summary>
		/// Returning true makes the group expose a check state, and that state serves as the
		/// auto-contrast on/off value.
		/// </summary>
		public override bool IsCheckGroup
		{
			get
			{
				return true;
			}
		}

		public override bool Checked
		{
			get
			{
				return base.Checked;
			}
			set
			{
				// The guard skips all events when the value is unchanged, so a controller echoing
				// back the value just set raises nothing again.
				if (base.Checked != value)
				{
					base.Checked = value;				
					this.RaiseGroupCheckChangedEvent();

					// The group event fires first, then the generic value event carrying
					// AutoContrast and the new bool.
					VRSControlValueChangedEventArgs e = new VRSControlValueChangedEventArgs(VRSControlID.AutoContrast, value);
					this.RaiseControlValueChangedEvent(e);
				}
			}
		}

		/// <summary>
		/// The contrast properties read and write the range control directly, and no copy is kept
		/// in this class.
		/// </summary>
		public int ContrastSensitivityMax
		{
			get
			{
				return this.rangeControlContrastSensitivity.Max;
			}
			set
			{
				this.rangeControlContrastSensitivity.Max = value;
			}
		}

		public int ContrastSensitivityMin
		{
			get
			{
				return this.rangeControlContrastSensitivity.Min;
			}
			set
			{
				this.rangeControlContrastSensitivity.Min = value;
			}
		}
		public int ContrastSensitivity
		{
			get
			{
				return this.rangeControlContrastSensitivity.Value;
			}
			set
			{
				this.rangeControlContrastSensitivity.Value = value;
			}
		}

		/// <summary>
		/// The noise properties forward to their range control in the same way.
		/// </summary>
		public int NoiseSensitivityMax
		{
			get
			{
				return this.rangeControlNoiseSensitivity.Max;
			}
			set
			{
				this.rangeControlNoiseSensitivity.Max = value;
			}
		}

		public int NoiseSensitivityMin
		{
			get
			{
				return this.rangeControlNoiseSensitivity.Min;
			}
			set
			{
				this.rangeControlNoiseSensitivity.Min = value;
			}

		}
		public int NoiseSensitivity
		{
			get
			{
				return this.rangeControlNoiseSensitivity.Value;
			}
			set
			{
				this.rangeControlNoiseSensitivity.Value = value;
			}
		}
		
		public bool IntelligentCleanup
		{
			get
			{
				return this._intelligentCleanup;
			}
			set
			{
				if (this._intelligentCleanup != value)
				{
					this._intelligentCleanup = value;
					// If this changes the checkbox, its CheckedChanged handler runs and assigns
					// this property again. The field already holds the new value, so that nested
					// call stops at the guard, but the handler still raises a ControlValueChanged
					// for IntelligentCleanup.
					this.checkEditIntelligentCleanup.Checked = value;
					this.OnIntelligentCleanUpChanged();
				}
			}
		}

		#endregion // VRS Public Members

		#region UI Control events
		private void AutoContrastGroup_Resize(object sender, System.EventArgs e)
		{
			LayoutControls();
		}

		/// <summary>
		/// Stacks the children top to bottom. For example, with a Width of 200 the separator sits
		/// at x 25 and is 150 wide. Setting Height raises Resize again, but that second pass
		/// computes the same height, so nothing changes.
		/// </summary>
		private void LayoutControls()
		{
			rangeControlContrastSensitivity.Left = 0;
			rangeControlContrastSensitivity.Top = 2;
			rangeControlContrastSensitivity.Width = Width;

			lbSeperator.Left = 25;
			lbSeperator.Top = rangeControlContrastSensitivity.Bottom;
			lbSeperator.Width = Width - lbSeperator.Left*2;

			checkEditIntelligentCleanup.Left = rangeControlContrastSensitivity.Left + 8;
			checkEditIntelligentCleanup.Top = lbSeperator.Bottom + 6;
			checkEditIntelligentCleanup.Width = Width;

			rangeControlNoiseSensitivity.Left = 0;
			rangeControlNoiseSensitivity.Top = checkEditIntelligentCleanup.Bottom;
			rangeControlNoiseSensitivity.Width = Width;

			this.Height = rangeControlNoiseSensitivity.Bottom + 2;
		}

		/// <summary>
		/// Raises the specific event first and then the generic event with the control's current
		/// value.
		/// </summary>
		private void rangeControlContrastSensitivity_ValueChanged(object sender, System.EventArgs e)
		{
			this.OnContrastSensitivityChanged();
			VRSControlValueChangedEventArgs eventArgs = new VRSControlValueChangedEventArgs(VRSControlID.ContrastSensitivity, rangeControlContrastSensitivity.Value);
			this.RaiseControlValueChangedEvent(eventArgs);
		}

		private void checkEditIntelligentCleanup_CheckedChanged(object sender, System.EventArgs e)
		{
			// Goes through the property so the field and IntelligentCleanupChanged stay in step;
			// the generic event below is raised on every check change.
			this.IntelligentCleanup = this.checkEditIntelligentCleanup.Checked;

			VRSControlValueChangedEventArgs eventArgs = new VRSControlValueChangedEventArgs(VRSControlID.IntelligentCleanup, checkEditIntelligentCleanup.Checked);
			this.RaiseControlValueChangedEvent(eventArgs);
		}

		private void rangeControlNoiseSensitivity_ValueChanged(object sender, System.EventArgs e)
		{
			this.OnNoiseSensitivityChanged();
			VRSControlValueChangedEventArgs eventArgs = new VRSControlValueChangedEventArgs(VRSControlID.NoiseSensitivity, rangeControlNoiseSensitivity.Value);
			this.RaiseControlValueChangedEvent(eventArgs);
	}
		#endregion // UI Control events

		/// <summary>
		/// Provides handling for auto contrast group controller changes.
		/// </summary>
		/// <param name="controlID"></param>
		/// <param name="e"></param>
		public override void HandleControllerChanged(VRSControlID controlID, Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs e)
		{
			// The four ID checks are independent ifs, and each casts e.Controller to the setting
			// type it expects. A controller of any other type throws InvalidCastException.
			if (VRSControlID.AutoContrast.Equals(controlID))
			{
				if ((e.Changes.EnabledChanged == true) || (e.Changes.MessageChanged == true))
				{
					this.CanCheck = e.Controller.Enabled;
					this.DisabledMessage = e.Controller.DisabledMessage;
				}
				if (e.Changes.ValueChanged)
				{
					// Goes through the guarded Checked setter, so events fire only when the value
					// actually differs.
					Checked = ((ToggleSetting)e.Controller).Value;
				}
			}

			if (VRSControlID.ContrastSensitivity.Equals(controlID))
			{
				if (e.Changes.EnabledChanged == true)
				{
					rangeControlContrastSensitivity.Enabled = e.Controller.Enabled;
				}
				if (e.Changes.ValueChanged)
				{
					// The value is assigned before the new Min and Max that come from the
					// setting's Range.
					RangeSetting setting = (RangeSetting)e.Controller;
					rangeControlContrastSensitivity.Value = setting.Value;
					rangeControlContrastSensitivity.Min = setting.Range.Min;
					rangeControlContrastSensitivity.Max = setting.Range.Max;
				}
				// Both tooltip parts are rewritten on every change for this ID: the description
				// becomes the content and the disabled message becomes the tail.
				this.SetTooltipContrastSensitivity(e.Controller.Description, WelraNia.Common.SupertipType.Regular);
				this.SetTooltipContrastSensitivity(e.Controller.DisabledMessage, WelraNia.Common.SupertipType.Tail);	
			}

			if (VRSControlID.IntelligentCleanup.Equals(controlID))
			{
				if (e.Changes.EnabledChanged == true)
				{
					checkEditIntelligentCleanup.Enabled = e.Controller.Enabled;
				}
				if (e.Changes.ValueChanged)
				{
					// When this changes the checkbox, its handler updates IntelligentCleanup and
					// raises a ControlValueChanged in turn.
					checkEditIntelligentCleanup.Checked = ((ToggleSetting)e.Controller).Value;
				}
				this.SetTooltipIntelligentCleanup(e.Controller.Description, WelraNia.Common.SupertipType.Regular);
				this.SetTooltipIntelligentCleanup(e.Controller.DisabledMessage, WelraNia.Common.SupertipType.Tail);
			}

			if (VRSControlID.NoiseSensitivity.Equals(controlID))
			{
				if (e.Changes.EnabledChanged == true)
				{
					rangeControlNoiseSensitivity.Enabled = e.Controller.Enabled;
				}
				if (e.Changes.ValueChanged)
				{
					RangeSetting setting = (RangeSetting)e.Controller;
					rangeControlNoiseSensitivity.Value = setting.Value;
					rangeControlNoiseSensitivity.Min = setting.Range.Min;
					rangeControlNoiseSensitivity.Max = setting.Range.Max;
				}
				this.SetTooltipNoiseSensitivity(e.Controller.Description, WelraNia.Common.SupertipType.Regular);
				this.SetTooltipNoiseSensitivity(e.Controller.DisabledMessage, WelraNia.Common.SupertipType.Tail);
			}
		}

		/// <summary>
		/// Sets the state of the Enable Setting for Contrast Sensitivity.
		/// </summary>
		/// <param name="enable">True = Enabled, False = Disabled.</param>
		public void EnableSettingContrastSensitivity(bool enable)
		{
			rangeControlContrastSensitivity.Enabled = enable;
		}

		/// <summary>
		/// Sets the state of the Enable Setting for IntelligentCleanup.
		/// </summary>
		/// <param name="enable">True = Enabled, False = Disabled.</param>	
		public void EnableSettingIntelligentCleanup(bool enable)
		{
			checkEditIntelligentCleanup.Enabled = enable;
		}

		/// <summary>
		/// Sets the state of the Enable Setting for Noise Sensitivity.
		/// </summary>
		/// <param name="enable">True = Enabled, False = Disabled.</param>
		public void EnableSettingNoiseSensitivity(bool enable)
		{
			rangeControlNoiseSensitivity.Enabled = enable;
		}

		/// <summary>
		/// Sets the tooltip content / tail for Contrast Sensitivity.
		/// </summary>
		/// <param name="tooltip"></param>
		/// <param name="supertipType"></param>
		public void SetTooltipContrastSensitivity(string tooltip, WelraNia.Common.SupertipType supertipType)
		{
			// Only Regular sets the content; every other SupertipType goes to the tail.
			if (WelraNia.Common.SupertipType.Regular == supertipType)
			{
				rangeControlContrastSensitivity.SetTooltipContent(tooltip);
			}
			else
			{
				rangeControlContrastSensitivity.SetTooltipTail(tooltip);
			}
		}

		/// <summary>
		/// Sets the tooltip content / tail for Intelligent Cleanup.
		/// </summary>
		/// <param name="tooltip"></param>
		/// <param name="supertipType"></param>
		public void SetTooltipIntelligentCleanup(string tooltip, WelraNia.Common.SupertipType supertipType)
		{
			// The checkbox is a plain CheckEdit with no content/tail methods, so a shared helper
			// sets its supertip by type.
			WelraNia.Common.TooltipHelper.SetSupertip(checkEditIntelligentCleanup, supertipType, tooltip);
		}

		/// <summary>
		/// Sets the tooltip content / tail for Noise Sensitivity.
		/// </summary>
		/// <param name="tooltip"></param>
		/// <param name="supertipType"></param>
		public void SetTooltipNoiseSensitivity(string tooltip, WelraNia.Common.SupertipType supertipType)
		{
			if (WelraNia.Common.SupertipType.Regular == supertipType)
			{
				rangeControlNoiseSensitivity.SetTooltipContent(tooltip);
			}
			else
			{
				rangeControlNoiseSensitivity.SetTooltipTail(tooltip);
			}
		}

		#region Private overrided methods

		/// <summary>
		/// Override base method for Contrast Sensitivity, Intelligent Cleanup and Noise Sensitivity controls.
		/// </summary>
		/// <param name="control">Control for check.</param>
		/// <returns>True - need show tooltip. False - do not need to show tooltip</returns>
		protected override bool IsNeedShowToolTipForCurrentControl(System.Windows.Forms.Control control)
		{
			// A tooltip is shown only for a disabled control, where it can carry the disabled
			// message; null gives false.
			if (control == null)
			{
				return false;
			}
			return !control.Enabled;
		}

		/// <summary>
		/// Override base method for getting control super tip. Returns tooltip, based on control.
		/// </summary>
		/// <param name="control">Control.</param>
		/// <returns>Contrast Sensitivity Control / IntelligentCleanup Control / Noise Sensitivity Control tooltip.</returns>
		protected override DevExpress.Utils.SuperToolTip GetSuperTipForControl(System.Windows.Forms.Control control)
		{
			// Contrast Sensitivity Control tooltip
			if (control == this.rangeControlContrastSensitivity)
			{
				// The range controls build their own supertip, while the checkbox's SuperTip
				// property is read directly because the helper stores it there.
				return this.rangeControlContrastSensitivity.GetSuperTip();
			}
			// Noise Sensitivity tooltip
			if (control == this.rangeControlNoiseSensitivity)
			{
				return this.rangeControlNoiseSensitivity.GetSuperTip();
			}
			// Intelligent Cleaup tooltip
			if (control == this.checkEditIntelligentCleanup)
			{
				return this.checkEditIntelligentCleanup.SuperTip;
			}
			// Any control other than these three gets no supertip.
			return null;
		}
		#endregion // Private overrided methods


		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Detaches the four handlers wired in InitializeComponent, and does so whether
			// disposing is true or false.
			this.Resize -= this.AutoContrastGroup_Resize;
			rangeControlNoiseSensitivity.ValueChanged -= this.rangeControlNoiseSensitivity_ValueChanged;
			rangeControlContrastSensitivity.ValueChanged -= this.rangeControlContrastSensitivity_ValueChanged;
			checkEditIntelligentCleanup.CheckedChanged -= this.checkEditIntelligentCleanup_CheckedChanged;
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion
	}
}
