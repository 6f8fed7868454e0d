/*
 * Designer setup that builds the separator, cleanup checkbox and two range controls, wires their
 * change handlers and the group's Resize handler, then adds them to the group.
 */
namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
		partial class AutoContrastGroup
		{
				/// <summary>
				/// Required method for Designer support - do not modify
				/// the contents of this method with the code editor.
				/// </summary>
				private void InitializeComponent()
				{
						System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoContrastGroup));
						this.lbSeperator = new DevExpress.XtraEditors.LabelControl();
						this.checkEditIntelligentCleanup = new DevExpress.XtraEditors.CheckEdit();
						this.rangeControlContrastSensitivity = new WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.RangeControl();
						this.rangeControlNoiseSensitivity = new WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.RangeControl();
						((System.ComponentModel.ISupportInitialize)(this.checkEditIntelligentCleanup.Properties)).BeginInit();
						this.SuspendLayout();
						// 
						// lbSeperator
						// 
						resources.ApplyResources(this.lbSeperator, "lbSeperator");
						this.lbSeperator.LineVisible = true;
						this.lbSeperator.Name = "lbSeperator";
						// 
						// checkEditIntelligentCleanup
						// 
						resources.ApplyResources(this.checkEditIntelligentCleanup, "checkEditIntelligentCleanup");
						this.checkEditIntelligentCleanup.Name = "checkEditIntelligentCleanup";
						this.checkEditIntelligentCleanup.Properties.Caption = resources.GetString("checkEditIntelligentCleanup.Properties.Caption");
						this.checkEditIntelligentCleanup.CheckedChanged += new System.EventHandler(this.checkEditIntelligentCleanup_CheckedChanged);
						// 
						// rangeControlContrastSensitivity
						// 
						this.rangeControlContrastSensitivity.AllowFocused = true;
						this.rangeControlContrastSensitivity.DownButtonImage = ((System.Drawing.Image)(resources.GetObject("rangeControlContrastSensitivity.DownButtonImage")));
						resources.ApplyResources(this.rangeControlContrastSensitivity, "rangeControlContrastSensitivity");
						this.rangeControlContrastSensitivity.Max = 4;
						this.rangeControlContrastSensitivity.Min = 0;
						this.rangeControlContrastSensitivity.Name = "rangeControlContrastSensitivity";
						this.rangeControlContrastSensitivity.ShowUpDownButtons = false;
						this.rangeControlContrastSensitivity.UpButtonImage = ((System.Drawing.Image)(resources.GetObject("rangeControlContrastSensitivity.UpButtonImage")));
						this.rangeControlContrastSensitivity.Value = 0;
						this.rangeControlContrastSensitivity.ValueChanged += new System.EventHandler(this.rangeControlContrastSensitivity_ValueChanged);
						// 
						// rangeControlNoiseSensitivity
						// 
						this.rangeControlNoiseSensitivity.AllowFocused = true;
						this.rangeControlNoiseSensitivity.DownButtonImage = global::WelraNia.UI.Common.ImageResources.Clarity.auto_contrast_low_display_16x16;
						resources.ApplyResources(this.rangeControlNoiseSensitivity, "rangeControlNoiseSensitivity");
						this.rangeControlNoiseSensitivity.Max = 100;
						this.rangeControlNoiseSensitivity.Min = 0;
						this.rangeControlNoiseSensitivity.Name = "rangeControlNoiseSensitivity";
						this.rangeControlNoiseSensitivity.ShowUpDownButtons = true;
						this.rangeControlNoiseSensitivity.UpButtonImage = global::WelraNia.UI.Common.ImageResources.Clarity.auto_contrast_high_display_16x16;
						this.rangeControlNoiseSensitivity.Value = 0;
						this.rangeControlNoiseSensitivity.ValueChanged += new System.EventHandler(this.rangeControlNoiseSensitivity_ValueChanged);
						// 
						// AutoContrastGroup
						// 
						resources.ApplyResources(this, "$this");
						this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
						this.Controls.Add(this.rangeControlNoiseSensitivity);
						this.Controls.Add(this.rangeControlContrastSensitivity);
						this.Controls.Add(this.checkEditIntelligentCleanup);
						this.Controls.Add(this.lbSeperator);
						this.GroupImage = global::WelraNia.UI.Common.ImageResources.Clarity.contrast_16x16;
						this.Name = "AutoContrastGroup";
						this.Resize += new System.EventHandler(this.AutoContrastGroup_Resize);
						((System.ComponentModel.ISupportInitialize)(this.checkEditIntelligentCleanup.Properties)).EndInit();
						this.ResumeLayout(false);

				}

				private DevExpress.XtraEditors.LabelControl lbSeperator;
				private DevExpress.XtraEditors.CheckEdit checkEditIntelligentCleanup;
				private RangeControl rangeControlContrastSensitivity;
				private RangeControl rangeControlNoiseSensitivity;


		}
}
