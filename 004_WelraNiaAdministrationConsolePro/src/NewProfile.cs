/*
 * Modal dialog that asks for a profile name and hands it to the Profiles list. It rejects the name
 * while it is blank, holds a forbidden character or equals the reserved default name; otherwise
 * the list adds it, or replaces the existing profile after a yes/no prompt. The OK click handler
 * runs these checks in that order against the trimmed text box value. Each rejection shows a
 * message, refocuses the text box and sets DialogResult to None so the dialog stays open.
 */
using DevExpress.XtraEditors;
using WelraNia.Administration.Console.ProfileManager.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WelraNia.Administration.Console.ProfileManager {

  /// <summary>
  /// Dialog to add/edit a profile
  /// </summary>
  public class NewProfile : XtraForm {

    #region Private members

    // list with profiles
    private Profiles m_ProfList = null;

    /// <summary>
    ///  Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private LabelControl labelEnterProfileName;
    private SimpleButton simpleButtonOK;
    private TextEdit textProfileName;
    private SimpleButton simpleButtonCancel;

    #endregion

    #region Constructors

    /// <summary>
    /// Construct a new dialog to add/edit a profile
    /// </summary>
    /// <param name="profList">list with existing profiles</param>
    public NewProfile(Profiles profList) {
      InitializeComponent();
      // Kept for OnNewProfileNameValidated, which checks, adds and replaces names through this
      // list.
      m_ProfList = profList;
    }

    /// <summary>
    /// Construct the dialog without a profile list
    /// </summary>
    protected NewProfile() {
      // Leaves m_ProfList null.
      InitializeComponent();
    }

    #endregion

    #region Public methods

    /// <summary>
    /// new profile name to add to profile
    /// </summary>
    public string NewProfileName {
      get {
        // Trimmed, so "  A  " yields "A" and a text box holding only spaces counts as empty; the
        // text box itself limits input to 120 characters.
        return this.textProfileName.Text.Trim();
      }
    }

    #endregion

    #region Protected functions

    /// <summary>
    /// Checks if the given profile name contains any invalid characters
    /// </summary>
    /// <param name="name">Given profile name</param>
    /// <returns>TRUE if the given profile name contains an invalid character</returns>
    protected bool FoundInvalidCharacter(string name) {
      char[] invalidChars = { ':', '\\', '/', ';', '|', '&', '?', '*', '.', '^', '<', '>', '\'', '\"' };
      // Any one of the listed characters anywhere in the name rejects it, e.g. "Scan.1" fails on
      // the dot; the error message is shown here, so the caller only refocuses.
      if (name.LastIndexOfAny(invalidChars) >= 0) {
        Tools.Utilities.ShowError(this, Resources.Error_InvalidProfileName, this.Text);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Prompt if we are sure we want the overwrite the profile with the same name
    /// </summary>
    /// <param name="profileName">name of the profile that already exists in the profile list</param>
    /// <returns>TRUE if the profile need to be replaced</returns>
    protected bool PromptForExistingProfile(string profileName) {
      // Only a Yes answer counts as consent to replace; the first button is the default.
      return Tools.Utilities.AskQuestion(this,
          String.Format(Resources.Error_ProfileNameExists, profileName),
          Resources.Error_ProfileNameExistsCaption,
          MessageBoxDefaultButton.Button1) == DialogResult.Yes;
    }

    /// <summary>
    /// Add profile name to the list, check if already exists
    /// </summary>
    protected virtual void OnNewProfileNameValidated() {
      // Existence is checked against the settings component, ignoring case. Declining the
      // replacement changes nothing, and the dialog still closes with OK.
      if (m_ProfList.IsExistingProfile(this.NewProfileName)) {
        if (PromptForExistingProfile(this.NewProfileName)) {
          m_ProfList.ReplaceProfile(this.NewProfileName);
        }
      }
      else {
        m_ProfList.AddProfile(this.NewProfileName);
      }
    }
    #endregion

    #region Events handlers

    // user pressed Ok button
    private void simpleButtonOK_Click(object sender, EventArgs e) {
      // The handler alone sets the form's result (the OK button sets none, as setting OK on a modal
      // form closes it at once under Mono): OK closes the dialog, None keeps it open for correction.
      DialogResult result = System.Windows.Forms.DialogResult.OK;

      // check if empty
      if (this.NewProfileName.Length == 0) {
        Tools.Utilities.ShowWarning(this, Resources.Info_EmptyProfileName, Resources.Info_EmptyProfileNameCaption);
        result = System.Windows.Forms.DialogResult.None;
        this.textProfileName.Focus();
      } 
      else if (this.FoundInvalidCharacter(this.NewProfileName)) {
        result = System.Windows.Forms.DialogResult.None;
        this.textProfileName.Focus();
      }
      else if (String.Equals(this.NewProfileName, Profiles.c_DefaultSettings, StringComparison.InvariantCultureIgnoreCase)) {
        // The reserved name is matched ignoring case, so "default SETTINGS" is refused too.
        Tools.Utilities.ShowWarning(this, String.Format(Resources.Warning_CannotChangeProfile, Profiles.c_DefaultSettings), Resources.Warning_CannotChangeProfileCaption);
        result = System.Windows.Forms.DialogResult.None;
        this.textProfileName.Focus();
      }
      else {
        // add profile name to the list
        this.OnNewProfileNameValidated();
      }
      this.DialogResult = result;
    }

    #endregion

    /// <summary>
    ///  Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewProfile));
      this.labelEnterProfileName = new DevExpress.XtraEditors.LabelControl();
      this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
      this.textProfileName = new DevExpress.XtraEditors.TextEdit();
      this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
      ((System.ComponentModel.ISupportInitialize)(this.textProfileName.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // labelEnterProfileName
      // 
      resources.ApplyResources(this.labelEnterProfileName, "labelEnterProfileName");
      this.labelEnterProfileName.Name = "labelEnterProfileName";
      // 
      // simpleButtonOK
      // 
      resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
      this.simpleButtonOK.Name = "simpleButtonOK";
      this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
      // 
      // textProfileName
      // 
      resources.ApplyResources(this.textProfileName, "textProfileName");
      this.textProfileName.Name = "textProfileName";
      this.textProfileName.Properties.MaxLength = 120;
      // 
      // simpleButtonCancel
      // 
      this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
      this.simpleButtonCancel.Name = "simpleButtonCancel";
      // 
      // NewProfile
      // 
      this.AcceptButton = this.simpleButtonOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.simpleButtonCancel;
      this.Controls.Add(this.simpleButtonCancel);
      this.Controls.Add(this.textProfileName);
      this.Controls.Add(this.simpleButtonOK);
      this.Controls.Add(this.labelEnterProfileName);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "NewProfile";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      ((System.ComponentModel.ISupportInitialize)(this.textProfileName.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

  }
}
