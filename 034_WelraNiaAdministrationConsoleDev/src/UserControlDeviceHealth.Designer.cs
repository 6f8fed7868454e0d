namespace WelraNia.Administration.Console.DeviceHealth
{
    partial class UserControlDeviceHealth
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlDeviceHealth));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            this.progressBarRollerIntegrity = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelRollers = new DevExpress.XtraEditors.LabelControl();
            this.labelClarity = new DevExpress.XtraEditors.LabelControl();
            this.progressBarClarity = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelUniformity = new DevExpress.XtraEditors.LabelControl();
            this.progressBarUniformity = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelPaperJams = new DevExpress.XtraEditors.LabelControl();
            this.progressBarPaperJams = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelFeederErrors = new DevExpress.XtraEditors.LabelControl();
            this.progressBarFeederErrors = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelMultifeeds = new DevExpress.XtraEditors.LabelControl();
            this.progressBarMultifeeds = new DevExpress.XtraEditors.ProgressBarControl();
            this.textRollerIntegrity = new DevExpress.XtraEditors.TextEdit();
            this.textClarity = new DevExpress.XtraEditors.TextEdit();
            this.textUniformity = new DevExpress.XtraEditors.TextEdit();
            this.textPaperJams = new DevExpress.XtraEditors.TextEdit();
            this.textFeederErrors = new DevExpress.XtraEditors.TextEdit();
            this.textMultifeeds = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonClearHistory = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditEnableTargetSheet = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarRollerIntegrity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarClarity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarUniformity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarPaperJams.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarFeederErrors.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarMultifeeds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textRollerIntegrity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textClarity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textUniformity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPaperJams.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textFeederErrors.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMultifeeds.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEnableTargetSheet.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarRollerIntegrity
            // 
            resources.ApplyResources(this.progressBarRollerIntegrity, "progressBarRollerIntegrity");
            this.progressBarRollerIntegrity.Name = "progressBarRollerIntegrity";
            this.progressBarRollerIntegrity.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressBarRollerIntegrity.Properties.Appearance.Options.UseBackColor = true;
            this.progressBarRollerIntegrity.Properties.Appearance.Options.UseBorderColor = true;
            this.progressBarRollerIntegrity.Properties.Appearance.Options.UseFont = true;
            this.progressBarRollerIntegrity.Properties.Appearance.Options.UseForeColor = true;
            this.progressBarRollerIntegrity.Properties.Appearance.Options.UseImage = true;
            this.progressBarRollerIntegrity.Properties.Appearance.Options.UseTextOptions = true;
            this.progressBarRollerIntegrity.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.progressBarRollerIntegrity.Properties.EndColor = System.Drawing.Color.Transparent;
            this.progressBarRollerIntegrity.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.progressBarRollerIntegrity.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressBarRollerIntegrity.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.progressBarRollerIntegrity.Properties.StartColor = System.Drawing.Color.Transparent;
            this.progressBarRollerIntegrity.Properties.Step = 1;
            this.progressBarRollerIntegrity.Tag = "";
            this.progressBarRollerIntegrity.DoubleClick += new System.EventHandler(this.progressBar_DoubleClick);
            // 
            // labelRollers
            // 
            resources.ApplyResources(this.labelRollers, "labelRollers");
            this.labelRollers.Name = "labelRollers";
            // 
            // labelClarity
            // 
            resources.ApplyResources(this.labelClarity, "labelClarity");
            this.labelClarity.Name = "labelClarity";
            // 
            // progressBarClarity
            // 
            resources.ApplyResources(this.progressBarClarity, "progressBarClarity");
            this.progressBarClarity.Name = "progressBarClarity";
            this.progressBarClarity.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressBarClarity.Properties.Appearance.Options.UseBackColor = true;
            this.progressBarClarity.Properties.Appearance.Options.UseBorderColor = true;
            this.progressBarClarity.Properties.Appearance.Options.UseFont = true;
            this.progressBarClarity.Properties.Appearance.Options.UseForeColor = true;
            this.progressBarClarity.Properties.Appearance.Options.UseImage = true;
            this.progressBarClarity.Properties.Appearance.Options.UseTextOptions = true;
            this.progressBarClarity.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.progressBarClarity.Properties.EndColor = System.Drawing.Color.Transparent;
            this.progressBarClarity.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.progressBarClarity.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressBarClarity.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.progressBarClarity.Properties.StartColor = System.Drawing.Color.Transparent;
            this.progressBarClarity.Properties.Step = 1;
            this.progressBarClarity.Tag = "";
            this.progressBarClarity.DoubleClick += new System.EventHandler(this.progressBar_DoubleClick);
            // 
            // labelUniformity
            // 
            resources.ApplyResources(this.labelUniformity, "labelUniformity");
            this.labelUniformity.Name = "labelUniformity";
            // 
            // progressBarUniformity
            // 
            resources.ApplyResources(this.progressBarUniformity, "progressBarUniformity");
            this.progressBarUniformity.Name = "progressBarUniformity";
            this.progressBarUniformity.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressBarUniformity.Properties.Appearance.Options.UseBackColor = true;
            this.progressBarUniformity.Properties.Appearance.Options.UseBorderColor = true;
            this.progressBarUniformity.Properties.Appearance.Options.UseFont = true;
            this.progressBarUniformity.Properties.Appearance.Options.UseForeColor = true;
            this.progressBarUniformity.Properties.Appearance.Options.UseImage = true;
            this.progressBarUniformity.Properties.Appearance.Options.UseTextOptions = true;
            this.progressBarUniformity.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.progressBarUniformity.Properties.EndColor = System.Drawing.Color.Transparent;
            this.progressBarUniformity.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.progressBarUniformity.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressBarUniformity.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.progressBarUniformity.Properties.StartColor = System.Drawing.Color.Transparent;
            this.progressBarUniformity.Properties.Step = 1;
            this.progressBarUniformity.Tag = "";
            this.progressBarUniformity.DoubleClick += new System.EventHandler(this.progressBar_DoubleClick);
            // 
            // labelPaperJams
            // 
            resources.ApplyResources(this.labelPaperJams, "labelPaperJams");
            this.labelPaperJams.Name = "labelPaperJams";
            // 
            // progressBarPaperJams
            // 
            resources.ApplyResources(this.progressBarPaperJams, "progressBarPaperJams");
            this.progressBarPaperJams.Name = "progressBarPaperJams";
            this.progressBarPaperJams.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressBarPaperJams.Properties.Appearance.Options.UseBackColor = true;
            this.progressBarPaperJams.Properties.Appearance.Options.UseBorderColor = true;
            this.progressBarPaperJams.Properties.Appearance.Options.UseFont = true;
            this.progressBarPaperJams.Properties.Appearance.Options.UseForeColor = true;
            this.progressBarPaperJams.Properties.Appearance.Options.UseImage = true;
            this.progressBarPaperJams.Properties.Appearance.Options.UseTextOptions = true;
            this.progressBarPaperJams.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.progressBarPaperJams.Properties.EndColor = System.Drawing.Color.Transparent;
            this.progressBarPaperJams.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.progressBarPaperJams.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressBarPaperJams.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.progressBarPaperJams.Properties.StartColor = System.Drawing.Color.Transparent;
            this.progressBarPaperJams.Properties.Step = 1;
            this.progressBarPaperJams.Tag = "";
            this.progressBarPaperJams.DoubleClick += new System.EventHandler(this.progressBar_DoubleClick);
            // 
            // labelFeederErrors
            // 
            resources.ApplyResources(this.labelFeederErrors, "labelFeederErrors");
            this.labelFeederErrors.Name = "labelFeederErrors";
            // 
            // progressBarFeederErrors
            // 
            resources.ApplyResources(this.progressBarFeederErrors, "progressBarFeederErrors");
            this.progressBarFeederErrors.Name = "progressBarFeederErrors";
            this.progressBarFeederErrors.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressBarFeederErrors.Properties.Appearance.Options.UseBackColor = true;
            this.progressBarFeederErrors.Properties.Appearance.Options.UseBorderColor = true;
            this.progressBarFeederErrors.Properties.Appearance.Options.UseFont = true;
            this.progressBarFeederErrors.Properties.Appearance.Options.UseForeColor = true;
            this.progressBarFeederErrors.Properties.Appearance.Options.UseImage = true;
            this.progressBarFeederErrors.Properties.Appearance.Options.UseTextOptions = true;
            this.progressBarFeederErrors.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.progressBarFeederErrors.Properties.EndColor = System.Drawing.Color.Transparent;
            this.progressBarFeederErrors.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.progressBarFeederErrors.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressBarFeederErrors.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.progressBarFeederErrors.Properties.StartColor = System.Drawing.Color.Transparent;
            this.progressBarFeederErrors.Properties.Step = 1;
            this.progressBarFeederErrors.Tag = "";
            this.progressBarFeederErrors.DoubleClick += new System.EventHandler(this.progressBar_DoubleClick);
            // 
            // labelMultifeeds
            // 
            resources.ApplyResources(this.labelMultifeeds, "labelMultifeeds");
            this.labelMultifeeds.Name = "labelMultifeeds";
            // 
            // progressBarMultifeeds
            // 
            resources.ApplyResources(this.progressBarMultifeeds, "progressBarMultifeeds");
            this.progressBarMultifeeds.Name = "progressBarMultifeeds";
            this.progressBarMultifeeds.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressBarMultifeeds.Properties.Appearance.Options.UseBackColor = true;
            this.progressBarMultifeeds.Properties.Appearance.Options.UseBorderColor = true;
            this.progressBarMultifeeds.Properties.Appearance.Options.UseFont = true;
            this.progressBarMultifeeds.Properties.Appearance.Options.UseForeColor = true;
            this.progressBarMultifeeds.Properties.Appearance.Options.UseImage = true;
            this.progressBarMultifeeds.Properties.Appearance.Options.UseTextOptions = true;
            this.progressBarMultifeeds.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.progressBarMultifeeds.Properties.EndColor = System.Drawing.Color.Transparent;
            this.progressBarMultifeeds.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.progressBarMultifeeds.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressBarMultifeeds.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.progressBarMultifeeds.Properties.StartColor = System.Drawing.Color.Transparent;
            this.progressBarMultifeeds.Properties.Step = 1;
            this.progressBarMultifeeds.Tag = "";
            this.progressBarMultifeeds.DoubleClick += new System.EventHandler(this.progressBar_DoubleClick);
            // 
            // textRollerIntegrity
            // 
            resources.ApplyResources(this.textRollerIntegrity, "textRollerIntegrity");
            this.textRollerIntegrity.Name = "textRollerIntegrity";
            this.textRollerIntegrity.Properties.Appearance.Options.UseTextOptions = true;
            this.textRollerIntegrity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textRollerIntegrity.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textRollerIntegrity.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.textRollerIntegrity.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textRollerIntegrity.Properties.AppearanceFocused.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textRollerIntegrity.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.textRollerIntegrity.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textRollerIntegrity.Properties.AppearanceReadOnly.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textRollerIntegrity.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.textRollerIntegrity.Properties.ReadOnly = true;
            this.textRollerIntegrity.TabStop = false;
            // 
            // textClarity
            // 
            resources.ApplyResources(this.textClarity, "textClarity");
            this.textClarity.Name = "textClarity";
            this.textClarity.Properties.Appearance.Options.UseTextOptions = true;
            this.textClarity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textClarity.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textClarity.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.textClarity.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textClarity.Properties.AppearanceFocused.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textClarity.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.textClarity.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textClarity.Properties.AppearanceReadOnly.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textClarity.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.textClarity.Properties.ReadOnly = true;
            this.textClarity.TabStop = false;
            // 
            // textUniformity
            // 
            resources.ApplyResources(this.textUniformity, "textUniformity");
            this.textUniformity.Name = "textUniformity";
            this.textUniformity.Properties.Appearance.Options.UseTextOptions = true;
            this.textUniformity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textUniformity.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textUniformity.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.textUniformity.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textUniformity.Properties.AppearanceFocused.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textUniformity.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.textUniformity.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textUniformity.Properties.AppearanceReadOnly.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textUniformity.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.textUniformity.Properties.ReadOnly = true;
            this.textUniformity.TabStop = false;
            // 
            // textPaperJams
            // 
            resources.ApplyResources(this.textPaperJams, "textPaperJams");
            this.textPaperJams.Name = "textPaperJams";
            this.textPaperJams.Properties.Appearance.Options.UseTextOptions = true;
            this.textPaperJams.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textPaperJams.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textPaperJams.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.textPaperJams.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textPaperJams.Properties.AppearanceFocused.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textPaperJams.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.textPaperJams.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textPaperJams.Properties.AppearanceReadOnly.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textPaperJams.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.textPaperJams.Properties.ReadOnly = true;
            this.textPaperJams.TabStop = false;
            // 
            // textFeederErrors
            // 
            resources.ApplyResources(this.textFeederErrors, "textFeederErrors");
            this.textFeederErrors.Name = "textFeederErrors";
            this.textFeederErrors.Properties.Appearance.Options.UseTextOptions = true;
            this.textFeederErrors.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textFeederErrors.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textFeederErrors.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.textFeederErrors.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textFeederErrors.Properties.AppearanceFocused.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textFeederErrors.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.textFeederErrors.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textFeederErrors.Properties.AppearanceReadOnly.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textFeederErrors.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.textFeederErrors.Properties.ReadOnly = true;
            this.textFeederErrors.TabStop = false;
            // 
            // textMultifeeds
            // 
            resources.ApplyResources(this.textMultifeeds, "textMultifeeds");
            this.textMultifeeds.Name = "textMultifeeds";
            this.textMultifeeds.Properties.Appearance.Options.UseTextOptions = true;
            this.textMultifeeds.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textMultifeeds.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textMultifeeds.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.textMultifeeds.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textMultifeeds.Properties.AppearanceFocused.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textMultifeeds.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.textMultifeeds.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textMultifeeds.Properties.AppearanceReadOnly.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.textMultifeeds.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.textMultifeeds.Properties.ReadOnly = true;
            this.textMultifeeds.TabStop = false;
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.simpleButtonClearHistory);
            this.panelControl1.Controls.Add(this.checkEditEnableTargetSheet);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // simpleButtonClearHistory
            // 
            resources.ApplyResources(this.simpleButtonClearHistory, "simpleButtonClearHistory");
            this.simpleButtonClearHistory.Name = "simpleButtonClearHistory";
            resources.ApplyResources(toolTipItem1, "toolTipItem1");
            superToolTip1.Items.Add(toolTipItem1);
            this.simpleButtonClearHistory.SuperTip = superToolTip1;
            this.simpleButtonClearHistory.Click += new System.EventHandler(this.simpleButtonClearHistory_Click);
            // 
            // checkEditEnableTargetSheet
            // 
            resources.ApplyResources(this.checkEditEnableTargetSheet, "checkEditEnableTargetSheet");
            this.checkEditEnableTargetSheet.Name = "checkEditEnableTargetSheet";
            this.checkEditEnableTargetSheet.Properties.Appearance.Options.UseTextOptions = true;
            this.checkEditEnableTargetSheet.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.checkEditEnableTargetSheet.Properties.Caption = resources.GetString("checkEditEnableTargetSheet.Properties.Caption");
            resources.ApplyResources(toolTipItem2, "toolTipItem2");
            superToolTip2.Items.Add(toolTipItem2);
            this.checkEditEnableTargetSheet.SuperTip = superToolTip2;
            this.checkEditEnableTargetSheet.CheckedChanged += new System.EventHandler(this.checkEditEnableTargetSheet_CheckedChanged);
            this.checkEditEnableTargetSheet.Click += new System.EventHandler(this.checkEditEnableTargetSheet_Click);
            // 
            // UserControlDeviceHealth
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.textMultifeeds);
            this.Controls.Add(this.textFeederErrors);
            this.Controls.Add(this.textPaperJams);
            this.Controls.Add(this.textUniformity);
            this.Controls.Add(this.textClarity);
            this.Controls.Add(this.textRollerIntegrity);
            this.Controls.Add(this.labelMultifeeds);
            this.Controls.Add(this.progressBarMultifeeds);
            this.Controls.Add(this.labelFeederErrors);
            this.Controls.Add(this.progressBarFeederErrors);
            this.Controls.Add(this.labelPaperJams);
            this.Controls.Add(this.progressBarPaperJams);
            this.Controls.Add(this.labelUniformity);
            this.Controls.Add(this.progressBarUniformity);
            this.Controls.Add(this.labelClarity);
            this.Controls.Add(this.progressBarClarity);
            this.Controls.Add(this.labelRollers);
            this.Controls.Add(this.progressBarRollerIntegrity);
            this.Name = "UserControlDeviceHealth";
            ((System.ComponentModel.ISupportInitialize)(this.progressBarRollerIntegrity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarClarity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarUniformity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarPaperJams.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarFeederErrors.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarMultifeeds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textRollerIntegrity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textClarity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textUniformity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPaperJams.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textFeederErrors.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMultifeeds.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEnableTargetSheet.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelRollers;
        private DevExpress.XtraEditors.LabelControl labelClarity;
        private DevExpress.XtraEditors.ProgressBarControl progressBarClarity;
        private DevExpress.XtraEditors.LabelControl labelUniformity;
        private DevExpress.XtraEditors.ProgressBarControl progressBarUniformity;
        private DevExpress.XtraEditors.LabelControl labelPaperJams;
        private DevExpress.XtraEditors.ProgressBarControl progressBarPaperJams;
        private DevExpress.XtraEditors.LabelControl labelFeederErrors;
        private DevExpress.XtraEditors.LabelControl labelMultifeeds;
        private DevExpress.XtraEditors.ProgressBarControl progressBarMultifeeds;
        private DevExpress.XtraEditors.TextEdit textRollerIntegrity;
        private DevExpress.XtraEditors.TextEdit textClarity;
        private DevExpress.XtraEditors.TextEdit textUniformity;
        private DevExpress.XtraEditors.TextEdit textPaperJams;
        private DevExpress.XtraEditors.TextEdit textFeederErrors;
        private DevExpress.XtraEditors.TextEdit textMultifeeds;
        private DevExpress.XtraEditors.ProgressBarControl progressBarRollerIntegrity;
        private DevExpress.XtraEditors.ProgressBarControl progressBarFeederErrors;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClearHistory;
        private DevExpress.XtraEditors.CheckEdit checkEditEnableTargetSheet;
    }
}
