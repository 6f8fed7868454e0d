namespace WelraNia.Administration.Console.Registration
{
  partial class UserControlRegistration
  {
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlRegistration));
      DevExpress.Utils.SuperToolTip superToolTip21 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip22 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem22 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip23 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem23 = new DevExpress.Utils.ToolTipItem();
      DevExpress.Utils.SuperToolTip superToolTip24 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipItem toolTipItem24 = new DevExpress.Utils.ToolTipItem();
      this.groupUserIdentification = new DevExpress.XtraEditors.GroupControl();
      this.textEmail = new DevExpress.XtraEditors.TextEdit();
      this.textName = new DevExpress.XtraEditors.TextEdit();
      this.textCompany = new DevExpress.XtraEditors.TextEdit();
      this.labelEmail = new DevExpress.XtraEditors.LabelControl();
      this.labelCompany = new DevExpress.XtraEditors.LabelControl();
      this.labelName = new DevExpress.XtraEditors.LabelControl();
      this.groupProductIdent = new DevExpress.XtraEditors.GroupControl();
      this.labelLocale = new DevExpress.XtraEditors.LabelControl();
      this.textLocale = new DevExpress.XtraEditors.TextEdit();
      this.textMachineID = new DevExpress.XtraEditors.TextEdit();
      this.textVrsVersion = new DevExpress.XtraEditors.TextEdit();
      this.textScanner = new DevExpress.XtraEditors.TextEdit();
      this.labelMachineID = new DevExpress.XtraEditors.LabelControl();
      this.labelScanner = new DevExpress.XtraEditors.LabelControl();
      this.labelVrsVersion = new DevExpress.XtraEditors.LabelControl();
      this.simpleButtonRegisterOnline = new DevExpress.XtraEditors.SimpleButton();
      this.textRegistrationCode = new DevExpress.XtraEditors.TextEdit();
      this.labelRegistrationCode = new DevExpress.XtraEditors.LabelControl();
      this.simpleButtonRegisterPhone = new DevExpress.XtraEditors.SimpleButton();
      this.simpleButtonRegisterLater = new DevExpress.XtraEditors.SimpleButton();
      this.labelRegisteredTo = new DevExpress.XtraEditors.LabelControl();
      this.labelRegisteredToValue = new DevExpress.XtraEditors.LabelControl();
      this.labelGracePeriod = new DevExpress.XtraEditors.LabelControl();
      this.groupSoftwareLicenseAgreement = new DevExpress.XtraEditors.GroupControl();
      this.simpleButtonViewEULA = new DevExpress.XtraEditors.SimpleButton();
      this.checkEditAcceptEULA = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.groupUserIdentification)).BeginInit();
      this.groupUserIdentification.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEmail.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textCompany.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupProductIdent)).BeginInit();
      this.groupProductIdent.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textLocale.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textMachineID.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textVrsVersion.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textScanner.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textRegistrationCode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupSoftwareLicenseAgreement)).BeginInit();
      this.groupSoftwareLicenseAgreement.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditAcceptEULA.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // groupUserIdentification
      // 
      this.groupUserIdentification.Controls.Add(this.textEmail);
      this.groupUserIdentification.Controls.Add(this.textName);
      this.groupUserIdentification.Controls.Add(this.textCompany);
      this.groupUserIdentification.Controls.Add(this.labelEmail);
      this.groupUserIdentification.Controls.Add(this.labelCompany);
      this.groupUserIdentification.Controls.Add(this.labelName);
      resources.ApplyResources(this.groupUserIdentification, "groupUserIdentification");
      this.groupUserIdentification.Name = "groupUserIdentification";
      // 
      // textEmail
      // 
      resources.ApplyResources(this.textEmail, "textEmail");
      this.textEmail.Name = "textEmail";
      this.textEmail.Properties.MaxLength = 200;
      resources.ApplyResources(toolTipItem21, "toolTipItem21");
      superToolTip21.Items.Add(toolTipItem21);
      this.textEmail.SuperTip = superToolTip21;
      // 
      // textName
      // 
      resources.ApplyResources(this.textName, "textName");
      this.textName.Name = "textName";
      this.textName.Properties.MaxLength = 100;
      resources.ApplyResources(toolTipItem17, "toolTipItem17");
      superToolTip17.Items.Add(toolTipItem17);
      this.textName.SuperTip = superToolTip17;
      // 
      // textCompany
      // 
      resources.ApplyResources(this.textCompany, "textCompany");
      this.textCompany.Name = "textCompany";
      this.textCompany.Properties.MaxLength = 100;
      resources.ApplyResources(toolTipItem13, "toolTipItem13");
      superToolTip13.Items.Add(toolTipItem13);
      this.textCompany.SuperTip = superToolTip13;
      // 
      // labelEmail
      // 
      resources.ApplyResources(this.labelEmail, "labelEmail");
      this.labelEmail.Name = "labelEmail";
      // 
      // labelCompany
      // 
      resources.ApplyResources(this.labelCompany, "labelCompany");
      this.labelCompany.Name = "labelCompany";
      // 
      // labelName
      // 
      resources.ApplyResources(this.labelName, "labelName");
      this.labelName.Name = "labelName";
      // 
      // groupProductIdent
      // 
      this.groupProductIdent.Controls.Add(this.labelLocale);
      this.groupProductIdent.Controls.Add(this.textLocale);
      this.groupProductIdent.Controls.Add(this.textMachineID);
      this.groupProductIdent.Controls.Add(this.textVrsVersion);
      this.groupProductIdent.Controls.Add(this.textScanner);
      this.groupProductIdent.Controls.Add(this.labelMachineID);
      this.groupProductIdent.Controls.Add(this.labelScanner);
      this.groupProductIdent.Controls.Add(this.labelVrsVersion);
      resources.ApplyResources(this.groupProductIdent, "groupProductIdent");
      this.groupProductIdent.Name = "groupProductIdent";
      // 
      // labelLocale
      // 
      resources.ApplyResources(this.labelLocale, "labelLocale");
      this.labelLocale.Name = "labelLocale";
      // 
      // textLocale
      // 
      resources.ApplyResources(this.textLocale, "textLocale");
      this.textLocale.Name = "textLocale";
      this.textLocale.Properties.MaxLength = 100;
      this.textLocale.Properties.ReadOnly = true;
      resources.ApplyResources(toolTipItem1, "toolTipItem1");
      superToolTip1.Items.Add(toolTipItem1);
      this.textLocale.SuperTip = superToolTip1;
      // 
      // textMachineID
      // 
      resources.ApplyResources(this.textMachineID, "textMachineID");
      this.textMachineID.Name = "textMachineID";
      this.textMachineID.Properties.MaxLength = 100;
      this.textMachineID.Properties.ReadOnly = true;
      resources.ApplyResources(toolTipItem2, "toolTipItem2");
      superToolTip2.Items.Add(toolTipItem2);
      this.textMachineID.SuperTip = superToolTip2;
      // 
      // textVrsVersion
      // 
      resources.ApplyResources(this.textVrsVersion, "textVrsVersion");
      this.textVrsVersion.Name = "textVrsVersion";
      this.textVrsVersion.Properties.MaxLength = 100;
      this.textVrsVersion.Properties.ReadOnly = true;
      resources.ApplyResources(toolTipItem3, "toolTipItem3");
      superToolTip3.Items.Add(toolTipItem3);
      this.textVrsVersion.SuperTip = superToolTip3;
      // 
      // textScanner
      // 
      resources.ApplyResources(this.textScanner, "textScanner");
      this.textScanner.Name = "textScanner";
      this.textScanner.Properties.MaxLength = 100;
      this.textScanner.Properties.ReadOnly = true;
      resources.ApplyResources(toolTipItem4, "toolTipItem4");
      superToolTip4.Items.Add(toolTipItem4);
      this.textScanner.SuperTip = superToolTip4;
      // 
      // labelMachineID
      // 
      resources.ApplyResources(this.labelMachineID, "labelMachineID");
      this.labelMachineID.Name = "labelMachineID";
      // 
      // labelScanner
      // 
      resources.ApplyResources(this.labelScanner, "labelScanner");
      this.labelScanner.Name = "labelScanner";
      // 
      // labelVrsVersion
      // 
      resources.ApplyResources(this.labelVrsVersion, "labelVrsVersion");
      this.labelVrsVersion.Name = "labelVrsVersion";
      // 
      // simpleButtonRegisterOnline
      // 
      this.simpleButtonRegisterOnline.Appearance.Options.UseTextOptions = true;
      this.simpleButtonRegisterOnline.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      resources.ApplyResources(this.simpleButtonRegisterOnline, "simpleButtonRegisterOnline");
      this.simpleButtonRegisterOnline.Name = "simpleButtonRegisterOnline";
      resources.ApplyResources(toolTipItem5, "toolTipItem5");
      superToolTip5.Items.Add(toolTipItem5);
      this.simpleButtonRegisterOnline.SuperTip = superToolTip5;
      this.simpleButtonRegisterOnline.Click += new System.EventHandler(this.simpleButtonRegisterOnline_Click);
      // 
      // textRegistrationCode
      // 
      resources.ApplyResources(this.textRegistrationCode, "textRegistrationCode");
      this.textRegistrationCode.Name = "textRegistrationCode";
      this.textRegistrationCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.textRegistrationCode.Properties.MaxLength = 8;
      resources.ApplyResources(toolTipItem22, "toolTipItem22");
      superToolTip22.Items.Add(toolTipItem22);
      this.textRegistrationCode.SuperTip = superToolTip22;
      this.textRegistrationCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textRegistrationCode_KeyPress);
      // 
      // labelRegistrationCode
      // 
      resources.ApplyResources(this.labelRegistrationCode, "labelRegistrationCode");
      this.labelRegistrationCode.Name = "labelRegistrationCode";
      // 
      // simpleButtonRegisterPhone
      // 
      this.simpleButtonRegisterPhone.Appearance.Options.UseTextOptions = true;
      this.simpleButtonRegisterPhone.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      resources.ApplyResources(this.simpleButtonRegisterPhone, "simpleButtonRegisterPhone");
      this.simpleButtonRegisterPhone.Name = "simpleButtonRegisterPhone";
      resources.ApplyResources(toolTipItem18, "toolTipItem18");
      superToolTip18.Items.Add(toolTipItem18);
      this.simpleButtonRegisterPhone.SuperTip = superToolTip18;
      this.simpleButtonRegisterPhone.Click += new System.EventHandler(this.simpleButtonRegisterPhone_Click);
      // 
      // simpleButtonRegisterLater
      // 
      this.simpleButtonRegisterLater.Appearance.Options.UseTextOptions = true;
      this.simpleButtonRegisterLater.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      resources.ApplyResources(this.simpleButtonRegisterLater, "simpleButtonRegisterLater");
      this.simpleButtonRegisterLater.Name = "simpleButtonRegisterLater";
      resources.ApplyResources(toolTipItem23, "toolTipItem23");
      superToolTip23.Items.Add(toolTipItem23);
      this.simpleButtonRegisterLater.SuperTip = superToolTip23;
      this.simpleButtonRegisterLater.Click += new System.EventHandler(this.simpleButtonRegisterLater_Click);
      // 
      // labelRegisteredTo
      // 
      resources.ApplyResources(this.labelRegisteredTo, "labelRegisteredTo");
      this.labelRegisteredTo.Name = "labelRegisteredTo";
      // 
      // labelRegisteredToValue
      // 
      resources.ApplyResources(this.labelRegisteredToValue, "labelRegisteredToValue");
      this.labelRegisteredToValue.Name = "labelRegisteredToValue";
      // 
      // labelGracePeriod
      // 
      resources.ApplyResources(this.labelGracePeriod, "labelGracePeriod");
      this.labelGracePeriod.Name = "labelGracePeriod";
      // 
      // groupSoftwareLicenseAgreement
      // 
      this.groupSoftwareLicenseAgreement.Controls.Add(this.simpleButtonViewEULA);
      this.groupSoftwareLicenseAgreement.Controls.Add(this.checkEditAcceptEULA);
      resources.ApplyResources(this.groupSoftwareLicenseAgreement, "groupSoftwareLicenseAgreement");
      this.groupSoftwareLicenseAgreement.Name = "groupSoftwareLicenseAgreement";
      // 
      // simpleButtonViewEULA
      // 
      this.simpleButtonViewEULA.Appearance.Options.UseTextOptions = true;
      this.simpleButtonViewEULA.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      resources.ApplyResources(this.simpleButtonViewEULA, "simpleButtonViewEULA");
      this.simpleButtonViewEULA.Name = "simpleButtonViewEULA";
      resources.ApplyResources(toolTipItem24, "toolTipItem24");
      superToolTip24.Items.Add(toolTipItem24);
      this.simpleButtonViewEULA.SuperTip = superToolTip24;
      this.simpleButtonViewEULA.Click += new System.EventHandler(this.simpleButtonViewEULA_Click);
      // 
      // checkEditAcceptEULA
      // 
      resources.ApplyResources(this.checkEditAcceptEULA, "checkEditAcceptEULA");
      this.checkEditAcceptEULA.Name = "checkEditAcceptEULA";
      this.checkEditAcceptEULA.Properties.Appearance.Options.UseTextOptions = true;
      this.checkEditAcceptEULA.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.checkEditAcceptEULA.Properties.Caption = resources.GetString("checkEditAcceptEULA.Properties.Caption");
      this.checkEditAcceptEULA.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Standard;
      this.checkEditAcceptEULA.ShowToolTips = false;
      this.checkEditAcceptEULA.CheckedChanged += new System.EventHandler(this.checkEditAcceptEULA_CheckedChanged);
      // 
      // UserControlRegistration
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.labelGracePeriod);
      this.Controls.Add(this.labelRegisteredToValue);
      this.Controls.Add(this.labelRegisteredTo);
      this.Controls.Add(this.simpleButtonRegisterLater);
      this.Controls.Add(this.simpleButtonRegisterPhone);
      this.Controls.Add(this.textRegistrationCode);
      this.Controls.Add(this.labelRegistrationCode);
      this.Controls.Add(this.simpleButtonRegisterOnline);
      this.Controls.Add(this.groupProductIdent);
      this.Controls.Add(this.groupUserIdentification);
      this.Controls.Add(this.groupSoftwareLicenseAgreement);
      this.Name = "UserControlRegistration";
      this.VisibleChanged += new System.EventHandler(this.UserControlRegistration_VisibleChanged);
      ((System.ComponentModel.ISupportInitialize)(this.groupUserIdentification)).EndInit();
      this.groupUserIdentification.ResumeLayout(false);
      this.groupUserIdentification.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEmail.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textCompany.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupProductIdent)).EndInit();
      this.groupProductIdent.ResumeLayout(false);
      this.groupProductIdent.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textLocale.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textMachineID.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textVrsVersion.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textScanner.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textRegistrationCode.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupSoftwareLicenseAgreement)).EndInit();
      this.groupSoftwareLicenseAgreement.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.checkEditAcceptEULA.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    private DevExpress.XtraEditors.GroupControl groupUserIdentification;
    private DevExpress.XtraEditors.TextEdit textEmail;
    private DevExpress.XtraEditors.TextEdit textName;
    private DevExpress.XtraEditors.TextEdit textCompany;
    private DevExpress.XtraEditors.LabelControl labelEmail;
    private DevExpress.XtraEditors.LabelControl labelCompany;
    private DevExpress.XtraEditors.LabelControl labelName;
    private DevExpress.XtraEditors.GroupControl groupProductIdent;
    private DevExpress.XtraEditors.TextEdit textMachineID;
    private DevExpress.XtraEditors.TextEdit textVrsVersion;
    private DevExpress.XtraEditors.TextEdit textScanner;
    private DevExpress.XtraEditors.LabelControl labelMachineID;
    private DevExpress.XtraEditors.LabelControl labelScanner;
    private DevExpress.XtraEditors.LabelControl labelVrsVersion;
    private DevExpress.XtraEditors.SimpleButton simpleButtonRegisterOnline;
    private DevExpress.XtraEditors.TextEdit textRegistrationCode;
    private DevExpress.XtraEditors.LabelControl labelRegistrationCode;
    private DevExpress.XtraEditors.SimpleButton simpleButtonRegisterPhone;
    private DevExpress.XtraEditors.SimpleButton simpleButtonRegisterLater;
    private DevExpress.XtraEditors.LabelControl labelRegisteredTo;
    private DevExpress.XtraEditors.LabelControl labelRegisteredToValue;
    private DevExpress.XtraEditors.LabelControl labelGracePeriod;
    private DevExpress.XtraEditors.GroupControl groupSoftwareLicenseAgreement;
    private DevExpress.XtraEditors.CheckEdit checkEditAcceptEULA;
    private DevExpress.XtraEditors.SimpleButton simpleButtonViewEULA;
    private DevExpress.XtraEditors.TextEdit textLocale;
    private DevExpress.XtraEditors.LabelControl labelLocale;
  }
}
