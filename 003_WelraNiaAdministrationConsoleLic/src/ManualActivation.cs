/*
 * A modal dialog for manual license activation. It shows the parent licensing control's current
 * license state in read-only fields and takes a license code typed by the user. Activate checks
 * the code through the admin services and, if it is accepted, updates the shared license state and
 * closes with OK. Create asks the parent to write an activation file.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using WelraNia.Administration.Console.Licensing.Properties;
using WelraNia.Administration.Console.Tools;

namespace WelraNia.Administration.Console.Licensing
{
  public class ManualActivation : XtraForm
  {
    /// <summary>
    /// The parent's CurrentLicenseState fills the fields and is written back after a successful
    /// activation.
    /// </summary>
    private UserControlLicensing m_Parent;
    private IContainer components;
    private SimpleButton simpleButtonActivate;
    private SimpleButton simpleButtonCancel;
    private LabelControl labelSerialNumber;
    private TextEdit textSerialNumber;
    private TextEdit textProductCode;
    private LabelControl labelProductCode;
    private TextEdit textMachineID;
    private LabelControl labelMachineID;
    private LabelControl labelPaste;
    private TextEdit textPartNumber;
    private LabelControl labelPartNumber;
    private TextEdit textLicenseCode;
    private ToolTipController toolTipManualActivation;
    private SimpleButton simpleButtonCreate;

    public ManualActivation(UserControlLicensing parent)
    {
      this.InitializeComponent();
      // The part number is shown only when it is exactly 12 characters long. For example, an
      // 11-character value leaves the field blank.
      this.textPartNumber.Text = parent.CurrentLicenseState.PartNumber.Length == 12 ? parent.CurrentLicenseState.PartNumber : string.Empty;
      this.textSerialNumber.Text = parent.CurrentLicenseState.SerialNumber;
      this.textProductCode.Text = parent.CurrentLicenseState.ProductCode;
      this.textMachineID.Text = parent.CurrentLicenseState.MachineID;
      this.textLicenseCode.Text = parent.CurrentLicenseState.LicenseCode;
      this.m_Parent = parent;
    }

    private void simpleButtonActivate_Click(object sender, EventArgs e)
    {
      // Trimming makes whitespace-only input count as empty.
      string str = this.textLicenseCode.Text.Trim();
      if (string.IsNullOrEmpty(str))
      {
        Utilities.ShowInformation((IWin32Window) this, Resources.Info_LicenseCodeRequired, Resources.Caption_LicenseCodeRequired);
      }
      else
      {
        // This exact, case-sensitive value resets the parent's email check instead of setting a
        // license code. The dialog stays open.
        if (str.Equals("UNVERIFYEMAIL"))
        {
          this.m_Parent.ResetValidEmail();
        }
        else
        {
          // If the code is rejected, the error is shown and also logged, and the dialog stays open
          // for another try.
          if (Galtarix.GaltarixLicensing.KLC.KAdminServices.SetLicenseCode(str))
          {
            this.m_Parent.CurrentLicenseState.LicenseCode = str;
            this.m_Parent.CurrentLicenseState.DeactivationCode = string.Empty;
            Galtarix.GaltarixLicensing.KLC.KAdminServices.SetRegistered(true);
            this.DialogResult = DialogResult.OK;
            this.Close();
          }
          else
          {
            Utilities.ShowError((IWin32Window) this, Resources.Info_LicenseCodeInvalid, string.Format(Resources.Caption_LicenseCodeInvalid, (object) this.m_Parent.CurrentLicenseState.OEMName));
            Utilities.WriteToEventLog("Galtarix VRS Licensing", Resources.Info_LicenseCodeInvalid, EventLogEntryType.Error);
          }
        }
      }
    }

    private void simpleButtonCreate_Click(object sender, EventArgs e)
    {
      // The file is generated first because the message then reads its path from ActivateFile.
      this.m_Parent.GenerateActivateFile();
      Utilities.ShowInformation((IWin32Window) this, string.Format(Resources.Info_FileCreated, (object) this.m_Parent.CurrentLicenseState.ActivateFile), Resources.Caption_FileCreated);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Enter triggers Activate through AcceptButton. Cancel closes the dialog through its
    /// DialogResult. The license code field is the only editable field.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof (ManualActivation));
      SuperToolTip superToolTipActivate = new SuperToolTip();
      ToolTipItem toolTipItemActivate = new ToolTipItem();
      SuperToolTip superToolTipCancel = new SuperToolTip();
      ToolTipItem toolTipItemCancel = new ToolTipItem();
      SuperToolTip superToolTipSerialNumber = new SuperToolTip();
      ToolTipItem toolTipItemSerialNumber = new ToolTipItem();
      SuperToolTip superToolTipProductCode = new SuperToolTip();
      ToolTipItem toolTipItemProductCode = new ToolTipItem();
      SuperToolTip superToolTipMachineID = new SuperToolTip();
      ToolTipItem toolTipItemMachineID = new ToolTipItem();
      SuperToolTip superToolTipPartNumber = new SuperToolTip();
      ToolTipItem toolTipItemPartNumber = new ToolTipItem();
      SuperToolTip superToolTipLicenseCode = new SuperToolTip();
      ToolTipItem toolTipItemLicenseCode = new ToolTipItem();
      SuperToolTip superToolTipCreate = new SuperToolTip();
      ToolTipItem toolTipItemCreate = new ToolTipItem();
      this.simpleButtonActivate = new SimpleButton();
      this.toolTipManualActivation = new ToolTipController(this.components);
      this.simpleButtonCancel = new SimpleButton();
      this.labelSerialNumber = new LabelControl();
      this.textSerialNumber = new TextEdit();
      this.textProductCode = new TextEdit();
      this.labelProductCode = new LabelControl();
      this.textMachineID = new TextEdit();
      this.labelMachineID = new LabelControl();
      this.labelPaste = new LabelControl();
      this.textPartNumber = new TextEdit();
      this.labelPartNumber = new LabelControl();
      this.textLicenseCode = new TextEdit();
      this.simpleButtonCreate = new SimpleButton();
      ((ISupportInitialize) this.textSerialNumber.Properties).BeginInit();
      ((ISupportInitialize) this.textProductCode.Properties).BeginInit();
      ((ISupportInitialize) this.textMachineID.Properties).BeginInit();
      ((ISupportInitialize) this.textPartNumber.Properties).BeginInit();
      ((ISupportInitialize) this.textLicenseCode.Properties).BeginInit();
      this.SuspendLayout();
      resources.ApplyResources((object) this.simpleButtonActivate, "simpleButtonActivate");
      this.simpleButtonActivate.Name = "simpleButtonActivate";
      resources.ApplyResources((object) toolTipItemActivate, "toolTipItem1");
      superToolTipActivate.Items.Add((BaseToolTipItem) toolTipItemActivate);
      this.simpleButtonActivate.SuperTip = superToolTipActivate;
      this.simpleButtonActivate.ToolTipController = this.toolTipManualActivation;
      this.simpleButtonActivate.Click += new EventHandler(this.simpleButtonActivate_Click);
      this.toolTipManualActivation.Rounded = true;
      this.toolTipManualActivation.ToolTipType = ToolTipType.SuperTip;
      resources.ApplyResources((object) this.simpleButtonCancel, "simpleButtonCancel");
      this.simpleButtonCancel.DialogResult = DialogResult.Cancel;
      this.simpleButtonCancel.Name = "simpleButtonCancel";
      resources.ApplyResources((object) toolTipItemCancel, "toolTipItem2");
      superToolTipCancel.Items.Add((BaseToolTipItem) toolTipItemCancel);
      this.simpleButtonCancel.SuperTip = superToolTipCancel;
      this.simpleButtonCancel.ToolTipController = this.toolTipManualActivation;
      resources.ApplyResources((object) this.labelSerialNumber, "labelSerialNumber");
      this.labelSerialNumber.Name = "labelSerialNumber";
      resources.ApplyResources((object) this.textSerialNumber, "textSerialNumber");
      this.textSerialNumber.Name = "textSerialNumber";
      this.textSerialNumber.Properties.MaxLength = 50;
      this.textSerialNumber.Properties.ReadOnly = true;
      resources.ApplyResources((object) toolTipItemSerialNumber, "toolTipItem3");
      superToolTipSerialNumber.Items.Add((BaseToolTipItem) toolTipItemSerialNumber);
      this.textSerialNumber.SuperTip = superToolTipSerialNumber;
      this.textSerialNumber.ToolTipController = this.toolTipManualActivation;
      resources.ApplyResources((object) this.textProductCode, "textProductCode");
      this.textProductCode.Name = "textProductCode";
      this.textProductCode.Properties.MaxLength = 9;
      this.textProductCode.Properties.ReadOnly = true;
      resources.ApplyResources((object) toolTipItemProductCode, "toolTipItem4");
      superToolTipProductCode.Items.Add((BaseToolTipItem) toolTipItemProductCode);
      this.textProductCode.SuperTip = superToolTipProductCode;
      this.textProductCode.ToolTipController = this.toolTipManualActivation;
      resources.ApplyResources((object) this.labelProductCode, "labelProductCode");
      this.labelProductCode.Name = "labelProductCode";
      resources.ApplyResources((object) this.textMachineID, "textMachineID");
      this.textMachineID.Name = "textMachineID";
      this.textMachineID.Properties.ReadOnly = true;
      resources.ApplyResources((object) toolTipItemMachineID, "toolTipItem5");
      superToolTipMachineID.Items.Add((BaseToolTipItem) toolTipItemMachineID);
      this.textMachineID.SuperTip = superToolTipMachineID;
      this.textMachineID.ToolTipController = this.toolTipManualActivation;
      resources.ApplyResources((object) this.labelMachineID, "labelMachineID");
      this.labelMachineID.Name = "labelMachineID";
      resources.ApplyResources((object) this.labelPaste, "labelPaste");
      this.labelPaste.Name = "labelPaste";
      resources.ApplyResources((object) this.textPartNumber, "textPartNumber");
      this.textPartNumber.Name = "textPartNumber";
      this.textPartNumber.Properties.MaxLength = 50;
      this.textPartNumber.Properties.ReadOnly = true;
      resources.ApplyResources((object) toolTipItemPartNumber, "toolTipItem6");
      superToolTipPartNumber.Items.Add((BaseToolTipItem) toolTipItemPartNumber);
      this.textPartNumber.SuperTip = superToolTipPartNumber;
      this.textPartNumber.ToolTipController = this.toolTipManualActivation;
      resources.ApplyResources((object) this.labelPartNumber, "labelPartNumber");
      this.labelPartNumber.Name = "labelPartNumber";
      resources.ApplyResources((object) this.textLicenseCode, "textLicenseCode");
      this.textLicenseCode.Name = "textLicenseCode";
      resources.ApplyResources((object) toolTipItemLicenseCode, "toolTipItem7");
      superToolTipLicenseCode.Items.Add((BaseToolTipItem) toolTipItemLicenseCode);
      this.textLicenseCode.SuperTip = superToolTipLicenseCode;
      this.textLicenseCode.ToolTipController = this.toolTipManualActivation;
      resources.ApplyResources((object) this.simpleButtonCreate, "simpleButtonCreate");
      this.simpleButtonCreate.Name = "simpleButtonCreate";
      resources.ApplyResources((object) toolTipItemCreate, "toolTipItem8");
      superToolTipCreate.Items.Add((BaseToolTipItem) toolTipItemCreate);
      this.simpleButtonCreate.SuperTip = superToolTipCreate;
      this.simpleButtonCreate.ToolTipController = this.toolTipManualActivation;
      this.simpleButtonCreate.Click += new EventHandler(this.simpleButtonCreate_Click);
      this.AcceptButton = (IButtonControl) this.simpleButtonActivate;
      resources.ApplyResources((object) this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = (IButtonControl) this.simpleButtonCancel;
      this.Controls.Add((Control) this.simpleButtonCreate);
      this.Controls.Add((Control) this.textLicenseCode);
      this.Controls.Add((Control) this.textPartNumber);
      this.Controls.Add((Control) this.labelPartNumber);
      this.Controls.Add((Control) this.labelPaste);
      this.Controls.Add((Control) this.textMachineID);
      this.Controls.Add((Control) this.labelMachineID);
      this.Controls.Add((Control) this.textProductCode);
      this.Controls.Add((Control) this.labelProductCode);
      this.Controls.Add((Control) this.textSerialNumber);
      this.Controls.Add((Control) this.labelSerialNumber);
      this.Controls.Add((Control) this.simpleButtonCancel);
      this.Controls.Add((Control) this.simpleButtonActivate);
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ManualActivation";
      this.ShowInTaskbar = false;
      ((ISupportInitialize) this.textSerialNumber.Properties).EndInit();
      ((ISupportInitialize) this.textProductCode.Properties).EndInit();
      ((ISupportInitialize) this.textMachineID.Properties).EndInit();
      ((ISupportInitialize) this.textPartNumber.Properties).EndInit();
      ((ISupportInitialize) this.textLicenseCode.Properties).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
