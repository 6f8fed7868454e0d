namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
    partial class RangeControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RangeControl));
            this.btUp = new DevExpress.XtraEditors.SimpleButton();
            this.btDown = new DevExpress.XtraEditors.SimpleButton();
            this.lbSettingMax = new DevExpress.XtraEditors.LabelControl();
            this.lbSettingMin = new DevExpress.XtraEditors.LabelControl();
            this.lbSettingName = new DevExpress.XtraEditors.LabelControl();
            this.spinEditRange = new DevExpress.XtraEditors.SpinEdit();
            this.lbSettingMiddle = new DevExpress.XtraEditors.LabelControl();
            this.sliderRange = new DorvolinSliderEx();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRange.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btUp
            // 
            this.btUp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btUp.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btUp.Appearance.Options.UseBackColor = true;
            this.btUp.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btUp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btUp.ImageOptions.Image")));
            this.btUp.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btUp.Location = new System.Drawing.Point(251, 25);
            this.btUp.Name = "btUp";
            this.btUp.Size = new System.Drawing.Size(22, 22);
            this.btUp.TabIndex = 5;
            this.btUp.Click += new System.EventHandler(this.btUp_Click);
            // 
            // btDown
            // 
            this.btDown.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btDown.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btDown.Appearance.Options.UseBackColor = true;
            this.btDown.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btDown.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btDown.ImageOptions.Image")));
            this.btDown.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btDown.Location = new System.Drawing.Point(13, 25);
            this.btDown.Name = "btDown";
            this.btDown.Size = new System.Drawing.Size(22, 22);
            this.btDown.TabIndex = 3;
            this.btDown.Click += new System.EventHandler(this.btDown_Click);
            // 
            // lbSettingMax
            // 
            this.lbSettingMax.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbSettingMax.Location = new System.Drawing.Point(233, 3);
            this.lbSettingMax.Name = "lbSettingMax";
            this.lbSettingMax.Size = new System.Drawing.Size(44, 13);
            this.lbSettingMax.TabIndex = 2;
            this.lbSettingMax.Text = "Maximum";
            this.lbSettingMax.SizeChanged += new System.EventHandler(this.LabelControlSizeChanged);
            // 
            // lbSettingMin
            // 
            this.lbSettingMin.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbSettingMin.Location = new System.Drawing.Point(31, 3);
            this.lbSettingMin.Name = "lbSettingMin";
            this.lbSettingMin.Size = new System.Drawing.Size(40, 13);
            this.lbSettingMin.TabIndex = 0;
            this.lbSettingMin.Text = "Minimum";
            this.lbSettingMin.SizeChanged += new System.EventHandler(this.LabelControlSizeChanged);
            // 
            // lbSettingName
            // 
            this.lbSettingName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbSettingName.Location = new System.Drawing.Point(97, 54);
            this.lbSettingName.Name = "lbSettingName";
            this.lbSettingName.Size = new System.Drawing.Size(68, 13);
            this.lbSettingName.TabIndex = 6;
            this.lbSettingName.Text = "Range Setting";
            this.lbSettingName.SizeChanged += new System.EventHandler(this.LabelControlSizeChanged);
            // 
            // spinEditRange
            // 
            this.spinEditRange.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.spinEditRange.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditRange.Location = new System.Drawing.Point(205, 51);
            this.spinEditRange.Name = "spinEditRange";
            this.spinEditRange.Properties.AllowFocused = false;
            this.spinEditRange.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditRange.Properties.IsFloatValue = false;
            this.spinEditRange.Properties.Mask.EditMask = "N00";
            this.spinEditRange.Properties.ValidateOnEnterKey = true;
            this.spinEditRange.Size = new System.Drawing.Size(46, 20);
            this.spinEditRange.TabIndex = 7;
            this.spinEditRange.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinEditRange_Spin);
            this.spinEditRange.EditValueChanged += new System.EventHandler(this.spinEditRange_EditValueChanged);
            // 
            // lbSettingMiddle
            // 
            this.lbSettingMiddle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbSettingMiddle.Location = new System.Drawing.Point(111, 0);
            this.lbSettingMiddle.Name = "lbSettingMiddle";
            this.lbSettingMiddle.Size = new System.Drawing.Size(30, 13);
            this.lbSettingMiddle.TabIndex = 1;
            this.lbSettingMiddle.Text = "Middle";
            this.lbSettingMiddle.SizeChanged += new System.EventHandler(this.LabelControlSizeChanged);
            // 
            // sliderRange
            // 
            this.sliderRange.AllowFocus = true;
            this.sliderRange.LargeChange = 5;
            this.sliderRange.Location = new System.Drawing.Point(41, 25);
            this.sliderRange.Maximum = 10;
            this.sliderRange.Minimum = 0;
            this.sliderRange.Name = "sliderRange";
            this.sliderRange.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.sliderRange.Size = new System.Drawing.Size(218, 25);
            this.sliderRange.SmallChange = 1;
            this.sliderRange.SuperTip = null;
            this.sliderRange.TabIndex = 4;
            this.sliderRange.TickFrequency = 1;
            this.sliderRange.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.sliderRange.Value = 0;
            this.sliderRange.ValueChanged += new System.EventHandler(this.sliderRange_ValueChanged);
            // 
            // RangeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sliderRange);
            this.Controls.Add(this.btUp);
            this.Controls.Add(this.btDown);
            this.Controls.Add(this.lbSettingMiddle);
            this.Controls.Add(this.lbSettingMax);
            this.Controls.Add(this.lbSettingMin);
            this.Controls.Add(this.lbSettingName);
            this.Controls.Add(this.spinEditRange);
            this.DoubleBuffered = true;
            this.Name = "RangeControl";
            this.Size = new System.Drawing.Size(347, 125);
            this.Resize += new System.EventHandler(this.RangeControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRange.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btUp;
        private DevExpress.XtraEditors.SimpleButton btDown;
        private DevExpress.XtraEditors.LabelControl lbSettingMax;
        private DevExpress.XtraEditors.LabelControl lbSettingMin;
        private DevExpress.XtraEditors.LabelControl lbSettingName;
        private DevExpress.XtraEditors.SpinEdit spinEditRange;
        private DevExpress.XtraEditors.LabelControl lbSettingMiddle;
        private DorvolinSliderEx sliderRange;


    }
}
