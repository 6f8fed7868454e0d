namespace WelraNia.Administration.Console.AboutBox
{
  partial class UserControlAboutBox
  {
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.LabelControl labelCopyright;
    private DevExpress.XtraEditors.MemoEdit memoEditFullCopyright;
    private DevExpress.XtraEditors.LabelControl labelLicenseLevel;
    private DevExpress.XtraEditors.LabelControl labelLicenseState;
    private DevExpress.XtraEditors.LabelControl labelProductVersion;
    private DevExpress.XtraEditors.LabelControl labelScanner;
    private DevExpress.XtraEditors.LabelControl labelVersionValue;
    private DevExpress.XtraEditors.LabelControl labelLevelValue;
    private DevExpress.XtraEditors.LabelControl labelStateValue;
    private DevExpress.XtraEditors.LabelControl labelScannerValue;
    private DevExpress.XtraEditors.LabelControl labelRegistration;
    private DevExpress.XtraEditors.LabelControl labelRegistrationValue;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

    protected override void Dispose (bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose ();
      }
      base.Dispose (disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent ()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (UserControlAboutBox));
      this.labelCopyright = new DevExpress.XtraEditors.LabelControl ();
      this.memoEditFullCopyright = new DevExpress.XtraEditors.MemoEdit ();
      this.labelLicenseLevel = new DevExpress.XtraEditors.LabelControl ();
      this.labelLicenseState = new DevExpress.XtraEditors.LabelControl ();
      this.labelProductVersion = new DevExpress.XtraEditors.LabelControl ();
      this.labelScanner = new DevExpress.XtraEditors.LabelControl ();
      this.labelVersionValue = new DevExpress.XtraEditors.LabelControl ();
      this.labelLevelValue = new DevExpress.XtraEditors.LabelControl ();
      this.labelStateValue = new DevExpress.XtraEditors.LabelControl ();
      this.labelScannerValue = new DevExpress.XtraEditors.LabelControl ();
      this.labelRegistration = new DevExpress.XtraEditors.LabelControl ();
      this.labelRegistrationValue = new DevExpress.XtraEditors.LabelControl ();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel ();
      ((System.ComponentModel.ISupportInitialize)(this.memoEditFullCopyright.Properties)).BeginInit ();
      this.tableLayoutPanel1.SuspendLayout ();
      this.SuspendLayout ();
      // 
      // labelCopyright
      // 
      this.labelCopyright.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject ("labelCopyright.Appearance.BackColor")));
      this.labelCopyright.Appearance.Font = ((System.Drawing.Font)(resources.GetObject ("labelCopyright.Appearance.Font")));
      this.labelCopyright.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject ("labelCopyright.Appearance.ForeColor")));
      this.labelCopyright.Appearance.Options.UseBackColor = true;
      this.labelCopyright.Appearance.Options.UseFont = true;
      this.labelCopyright.Appearance.Options.UseForeColor = true;
      resources.ApplyResources (this.labelCopyright, "labelCopyright");
      this.labelCopyright.Name = "labelCopyright";
      // 
      // memoEditFullCopyright
      // 
      resources.ApplyResources (this.memoEditFullCopyright, "memoEditFullCopyright");
      this.memoEditFullCopyright.Name = "memoEditFullCopyright";
      this.memoEditFullCopyright.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject ("memoEditFullCopyright.Properties.Appearance.BackColor")));
      this.memoEditFullCopyright.Properties.Appearance.Options.UseBackColor = true;
      this.memoEditFullCopyright.Properties.Appearance.Options.UseForeColor = true;
      this.memoEditFullCopyright.Properties.ReadOnly = true;
      this.memoEditFullCopyright.TabStop = false;
      // 
      // labelLicenseLevel
      // 
      this.labelLicenseLevel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject ("labelLicenseLevel.Appearance.BackColor")));
      this.labelLicenseLevel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject ("labelLicenseLevel.Appearance.ForeColor")));
      this.labelLicenseLevel.Appearance.Options.UseBackColor = true;
      this.labelLicenseLevel.Appearance.Options.UseFont = true;
      this.labelLicenseLevel.Appearance.Options.UseForeColor = true;
      resources.ApplyResources (this.labelLicenseLevel, "labelLicenseLevel");
      this.labelLicenseLevel.Name = "labelLicenseLevel";
      // 
      // labelLicenseState
      // 
      this.labelLicenseState.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject ("labelLicenseState.Appearance.BackColor")));
      this.labelLicenseState.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject ("labelLicenseState.Appearance.ForeColor")));
      this.labelLicenseState.Appearance.Options.UseBackColor = true;
      this.labelLicenseState.Appearance.Options.UseFont = true;
      this.labelLicenseState.Appearance.Options.UseForeColor = true;
      resources.ApplyResources (this.labelLicenseState, "labelLicenseState");
      this.labelLicenseState.Name = "labelLicenseState";
      // 
      // labelProductVersion
      // 
      this.labelProductVersion.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject ("labelProductVersion.Appearance.BackColor")));
      this.labelProductVersion.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject ("labelProductVersion.Appearance.ForeColor")));
      this.labelProductVersion.Appearance.Options.UseBackColor = true;
      this.labelProductVersion.Appearance.Options.UseFont = true;
      this.labelProductVersion.Appearance.Options.UseForeColor = true;
      resources.ApplyResources (this.labelProductVersion, "labelProductVersion");
      this.labelProductVersion.Name = "labelProductVersion";
      // 
      // labelScanner
      // 
      this.labelScanner.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject ("labelScanner.Appearance.BackColor")));
      this.labelScanner.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject ("labelScanner.Appearance.ForeColor")));
      this.labelScanner.Appearance.Options.UseBackColor = true;
      this.labelScanner.Appearance.Options.UseFont = true;
      this.labelScanner.Appearance.Options.UseForeColor = true;
      resources.ApplyResources (this.labelScanner, "labelScanner");
      this.labelScanner.Name = "labelScanner";
      // 
      // labelVersionValue
      // 
      this.labelVersionValue.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject ("labelVersionValue.Appearance.BackColor")));
      this.labelVersionValue.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject ("labelVersionValue.Appearance.ForeColor")));
      this.labelVersionValue.Appearance.Options.UseBackColor = true;
      this.labelVersionValue.Appearance.Options.UseFont = true;
      this.labelVersionValue.Appearance.Options.UseForeColor = true;
      resources.ApplyResources (this.labelVersionValue, "labelVersionValue");
      this.labelVersionValue.Name = "labelVersionValue";
      // 
      // labelLevelValue
      // 
      this.labelLevelValue.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject ("labelLevelValue.Appearance.BackColor")));
      this.labelLevelValue.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject ("labelLevelValue.Appearance.ForeColor")));
      this.labelLevelValue.Appearance.Options.UseBackColor = true;
      this.labelLevelValue.Appearance.Options.UseFont = true;
      this.labelLevelValue.Appearance.Options.UseForeColor = true;
      resources.ApplyResources (this.labelLevelValue, "labelLevelValue");
      this.labelLevelValue.Name = "labelLevelValue";
      // 
      // labelStateValue
      // 
      this.labelStateValue.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject ("labelStateValue.Appearance.BackColor")));
      this.labelStateValue.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject ("labelStateValue.Appearance.ForeColor")));
      this.labelStateValue.Appearance.Options.UseBackColor = true;
      this.labelStateValue.Appearance.Options.UseFont = true;
      this.labelStateValue.Appearance.Options.UseForeColor = true;
      resources.ApplyResources (this.labelStateValue, "labelStateValue");
      this.labelStateValue.Name = "labelStateValue";
      // 
      // labelScannerValue
      // 
      this.labelScannerValue.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject ("labelScannerValue.Appearance.BackColor")));
      this.labelScannerValue.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject ("labelScannerValue.Appearance.ForeColor")));
      this.labelScannerValue.Appearance.Options.UseBackColor = true;
      this.labelScannerValue.Appearance.Options.UseFont = true;
      this.labelScannerValue.Appearance.Options.UseForeColor = true;
      resources.ApplyResources (this.labelScannerValue, "labelScannerValue");
      this.labelScannerValue.Name = "labelScannerValue";
      // 
      // labelRegistration
      // 
      this.labelRegistration.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject ("labelRegistration.Appearance.BackColor")));
      this.labelRegistration.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject ("labelRegistration.Appearance.ForeColor")));
      this.labelRegistration.Appearance.Options.UseBackColor = true;
      this.labelRegistration.Appearance.Options.UseFont = true;
      this.labelRegistration.Appearance.Options.UseForeColor = true;
      resources.ApplyResources (this.labelRegistration, "labelRegistration");
      this.labelRegistration.Name = "labelRegistration";
      // 
      // labelRegistrationValue
      // 
      this.labelRegistrationValue.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject ("labelRegistrationValue.Appearance.BackColor")));
      this.labelRegistrationValue.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject ("labelRegistrationValue.Appearance.ForeColor")));
      this.labelRegistrationValue.Appearance.Options.UseBackColor = true;
      this.labelRegistrationValue.Appearance.Options.UseFont = true;
      this.labelRegistrationValue.Appearance.Options.UseForeColor = true;
      this.labelRegistrationValue.AutoEllipsis = true;
      resources.ApplyResources (this.labelRegistrationValue, "labelRegistrationValue");
      this.labelRegistrationValue.Name = "labelRegistrationValue";
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources (this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
      this.tableLayoutPanel1.Controls.Add (this.labelLicenseLevel, 0, 0);
      this.tableLayoutPanel1.Controls.Add (this.labelRegistrationValue, 1, 4);
      this.tableLayoutPanel1.Controls.Add (this.labelLevelValue, 1, 0);
      this.tableLayoutPanel1.Controls.Add (this.labelRegistration, 0, 4);
      this.tableLayoutPanel1.Controls.Add (this.labelLicenseState, 0, 1);
      this.tableLayoutPanel1.Controls.Add (this.labelScannerValue, 1, 3);
      this.tableLayoutPanel1.Controls.Add (this.labelStateValue, 1, 1);
      this.tableLayoutPanel1.Controls.Add (this.labelScanner, 0, 3);
      this.tableLayoutPanel1.Controls.Add (this.labelVersionValue, 1, 2);
      this.tableLayoutPanel1.Controls.Add (this.labelProductVersion, 0, 2);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // UserControlAboutBox
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add (this.labelCopyright);
      this.Controls.Add (this.memoEditFullCopyright);
      this.Controls.Add (this.tableLayoutPanel1);
      this.Name = "UserControlAboutBox";
      resources.ApplyResources (this, "$this");
      this.VisibleChanged += new System.EventHandler (this.UserControlAboutBox_VisibleChanged);
      ((System.ComponentModel.ISupportInitialize)(this.memoEditFullCopyright.Properties)).EndInit ();
      this.tableLayoutPanel1.ResumeLayout (false);
      this.tableLayoutPanel1.PerformLayout ();
      this.ResumeLayout (false);
    }

    #endregion
  }
}
