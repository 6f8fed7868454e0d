namespace WelraNia.UI.InteractiveViewer.Forms
{
    partial class AboutDialog
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
            this.ProductVersionLabel = new DevExpress.XtraEditors.LabelControl();
            this.ScannerModelLabel = new DevExpress.XtraEditors.LabelControl();
            this.Ok = new DevExpress.XtraEditors.SimpleButton();
            this.ScannerModel = new DevExpress.XtraEditors.LabelControl();
            this.Copyright = new DevExpress.XtraEditors.LabelControl();
            this.ProductVersion = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonLicenseNotices = new DevExpress.XtraEditors.SimpleButton();
            this.LicenseStateLabel = new DevExpress.XtraEditors.LabelControl();
            this.Registration = new DevExpress.XtraEditors.LabelControl();
            this.RegistrationLabel = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.LicenseLevelLabel = new DevExpress.XtraEditors.LabelControl();
            this.LicenseState = new DevExpress.XtraEditors.LabelControl();
            this.LicenseLevel = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ProductVersionLabel
            // 
            this.ProductVersionLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ProductVersionLabel.Appearance.ForeColor = System.Drawing.Color.Black;
            this.ProductVersionLabel.Appearance.Options.UseBackColor = true;
            this.ProductVersionLabel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.ProductVersionLabel, "ProductVersionLabel");
            this.ProductVersionLabel.Name = "ProductVersionLabel";
            // 
            // ScannerModelLabel
            // 
            this.ScannerModelLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ScannerModelLabel.Appearance.ForeColor = System.Drawing.Color.Black;
            this.ScannerModelLabel.Appearance.Options.UseBackColor = true;
            this.ScannerModelLabel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.ScannerModelLabel, "ScannerModelLabel");
            this.ScannerModelLabel.Name = "ScannerModelLabel";
            // 
            // Ok
            // 
            resources.ApplyResources(this.Ok, "Ok");
            this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Ok.Name = "Ok";
            // 
            // ScannerModel
            // 
            this.ScannerModel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ScannerModel.Appearance.ForeColor = System.Drawing.Color.Black;
            this.ScannerModel.Appearance.Options.UseBackColor = true;
            this.ScannerModel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.ScannerModel, "ScannerModel");
            this.ScannerModel.Name = "ScannerModel";
            // 
            // Copyright
            // 
            resources.ApplyResources(this.Copyright, "Copyright");
            this.Copyright.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Copyright.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("Copyright.Appearance.Font")));
            this.Copyright.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Copyright.Appearance.Options.UseBackColor = true;
            this.Copyright.Appearance.Options.UseFont = true;
            this.Copyright.Appearance.Options.UseForeColor = true;
            this.Copyright.Appearance.Options.UseTextOptions = true;
            this.Copyright.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.Copyright.Name = "Copyright";
            // 
            // ProductVersion
            // 
            this.ProductVersion.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ProductVersion.Appearance.ForeColor = System.Drawing.Color.Black;
            this.ProductVersion.Appearance.Options.UseBackColor = true;
            this.ProductVersion.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.ProductVersion, "ProductVersion");
            this.ProductVersion.Name = "ProductVersion";
            // 
            // simpleButtonLicenseNotices
            // 
            resources.ApplyResources(this.simpleButtonLicenseNotices, "simpleButtonLicenseNotices");
            this.simpleButtonLicenseNotices.Name = "simpleButtonLicenseNotices";
            this.simpleButtonLicenseNotices.Click += new System.EventHandler(this.simpleButtonLicenseNotices_Click);
            // 
            // LicenseStateLabel
            // 
            this.LicenseStateLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.LicenseStateLabel.Appearance.ForeColor = System.Drawing.Color.Black;
            this.LicenseStateLabel.Appearance.Options.UseBackColor = true;
            this.LicenseStateLabel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.LicenseStateLabel, "LicenseStateLabel");
            this.LicenseStateLabel.Name = "LicenseStateLabel";
            // 
            // Registration
            // 
            this.Registration.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Registration.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Registration.Appearance.Options.UseBackColor = true;
            this.Registration.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.Registration, "Registration");
            this.Registration.Name = "Registration";
            // 
            // RegistrationLabel
            // 
            this.RegistrationLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.RegistrationLabel.Appearance.ForeColor = System.Drawing.Color.Black;
            this.RegistrationLabel.Appearance.Options.UseBackColor = true;
            this.RegistrationLabel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.RegistrationLabel, "RegistrationLabel");
            this.RegistrationLabel.Name = "RegistrationLabel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.Controls.Add(this.LicenseLevelLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.Registration, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.LicenseStateLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.RegistrationLabel, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.ProductVersion, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.ProductVersionLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.ScannerModelLabel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.ScannerModel, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.LicenseState, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.LicenseLevel, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // LicenseLevelLabel
            // 
            this.LicenseLevelLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.LicenseLevelLabel.Appearance.ForeColor = System.Drawing.Color.Black;
            this.LicenseLevelLabel.Appearance.Options.UseBackColor = true;
            this.LicenseLevelLabel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.LicenseLevelLabel, "LicenseLevelLabel");
            this.LicenseLevelLabel.Name = "LicenseLevelLabel";
            // 
            // LicenseState
            // 
            resources.ApplyResources(this.LicenseState, "LicenseState");
            this.LicenseState.Name = "LicenseState";
            // 
            // LicenseLevel
            // 
            resources.ApplyResources(this.LicenseLevel, "LicenseLevel");
            this.LicenseLevel.Name = "LicenseLevel";
            // 
            // AboutDialog
            // 
            this.AcceptButton = this.Ok;
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.Ok;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.simpleButtonLicenseNotices);
            this.Controls.Add(this.Copyright);
            this.Controls.Add(this.Ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AboutDialog_HelpRequested);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl ProductVersionLabel;
        private DevExpress.XtraEditors.LabelControl ScannerModelLabel;
        private DevExpress.XtraEditors.SimpleButton Ok;
        private DevExpress.XtraEditors.LabelControl ScannerModel;
        private DevExpress.XtraEditors.LabelControl Copyright;
        private DevExpress.XtraEditors.LabelControl ProductVersion;
        private DevExpress.XtraEditors.SimpleButton simpleButtonLicenseNotices;
        private DevExpress.XtraEditors.LabelControl LicenseStateLabel;
        private DevExpress.XtraEditors.LabelControl Registration;
        private DevExpress.XtraEditors.LabelControl RegistrationLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl LicenseLevelLabel;
        private DevExpress.XtraEditors.LabelControl LicenseState;
        private DevExpress.XtraEditors.LabelControl LicenseLevel;
    }
}
