namespace WelraNia.Administration.Console.DeviceHealth
{
    partial class ConfigureDeviceHealthThresholds
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureDeviceHealthThresholds));
            this.rangeTrackBarControlThresholds = new DevExpress.XtraEditors.RangeTrackBarControl();
            this.labelThresholds = new DevExpress.XtraEditors.LabelControl();
            this.labelWarning = new DevExpress.XtraEditors.LabelControl();
            this.labelCritical = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.labelWarningValue = new DevExpress.XtraEditors.LabelControl();
            this.labelCriticalValue = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.rangeTrackBarControlThresholds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeTrackBarControlThresholds.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // rangeTrackBarControlThresholds
            // 
            resources.ApplyResources(this.rangeTrackBarControlThresholds, "rangeTrackBarControlThresholds");
            this.rangeTrackBarControlThresholds.Name = "rangeTrackBarControlThresholds";
            this.rangeTrackBarControlThresholds.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rangeTrackBarControlThresholds.Properties.Appearance.Options.UseBackColor = true;
            this.rangeTrackBarControlThresholds.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.rangeTrackBarControlThresholds.Properties.Maximum = 100;
            this.rangeTrackBarControlThresholds.Properties.TickFrequency = 5;
            this.rangeTrackBarControlThresholds.Properties.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.rangeTrackBarControlThresholds.TabStop = false;
            this.rangeTrackBarControlThresholds.ValueChanged += new System.EventHandler(this.rangeTrackBarControlThresholds_ValueChanged);
            // 
            // labelThresholds
            // 
            resources.ApplyResources(this.labelThresholds, "labelThresholds");
            this.labelThresholds.Name = "labelThresholds";
            // 
            // labelWarning
            // 
            resources.ApplyResources(this.labelWarning, "labelWarning");
            this.labelWarning.Name = "labelWarning";
            // 
            // labelCritical
            // 
            resources.ApplyResources(this.labelCritical, "labelCritical");
            this.labelCritical.Name = "labelCritical";
            // 
            // simpleButtonOK
            // 
            resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            // 
            // labelWarningValue
            // 
            resources.ApplyResources(this.labelWarningValue, "labelWarningValue");
            this.labelWarningValue.Name = "labelWarningValue";
            // 
            // labelCriticalValue
            // 
            resources.ApplyResources(this.labelCriticalValue, "labelCriticalValue");
            this.labelCriticalValue.Name = "labelCriticalValue";
            // 
            // ConfigureDeviceHealthThresholds
            // 
            this.AcceptButton = this.simpleButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.Controls.Add(this.labelCriticalValue);
            this.Controls.Add(this.labelWarningValue);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.labelCritical);
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.labelThresholds);
            this.Controls.Add(this.rangeTrackBarControlThresholds);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureDeviceHealthThresholds";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.rangeTrackBarControlThresholds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeTrackBarControlThresholds)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.RangeTrackBarControl rangeTrackBarControlThresholds;
        private DevExpress.XtraEditors.LabelControl labelThresholds;
        private DevExpress.XtraEditors.LabelControl labelWarning;
        private DevExpress.XtraEditors.LabelControl labelCritical;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.LabelControl labelWarningValue;
        private DevExpress.XtraEditors.LabelControl labelCriticalValue;


    }
}
