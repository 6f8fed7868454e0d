/*
 * Shows and saves a preferences panel: the log folder kept through AdminConfigUtility, the VRS
 * language and multicore policy kept as Utilities config parameters, and the Elite demo mode flag.
 * The host sets install type, license state, KC, OEM and VRS-running flags through write-only
 * properties, and these take effect when the control becomes visible. The VisibleChanged handler
 * then reads the config into the editors and decides which groups, buttons and radio groups are
 * shown or enabled. The m_VisibleChanged flag stops the selection handlers from writing config
 * back while that filling runs. Disabled controls get their SuperTip through hints driven by mouse
 * moves over their group, and the Update button and demo-mode change call out through the
 * updateNow and setPanelAccess delegates.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Galtarix.GaltarixLicensing.KLC;
using WelraNia.Administration.Console.Preferences.Properties;
using WelraNia.Administration.Console.Tools;
using WelraNia.Common.UserSettings;

namespace WelraNia.Administration.Console.Preferences
{
    #region Public Events

        /// <summary>
        /// Define update event.
        /// </summary>
        public delegate void UpdateNow();

        /// <summary>
        /// Delegate for Panel Access
        /// </summary>
        public delegate void SetPanelAccess();

    #endregion

    /// <summary>
    /// The user control for showing USC and VRS settings.
    /// </summary>
    public class UserControlVrsPreferences : XtraUserControl
    {
        #region Public Members

        /// <summary>
        /// Delegate invoked when an update is requested.
        /// </summary>
        public UpdateNow updateNow;
        /// <summary>
        /// Called after the demo mode choice has been applied and the panel refreshed; it may stay
        /// null, in which case it is skipped.
        /// </summary>
        public SetPanelAccess setPanelAccess;

        #endregion

        #region Private definitions

        private GroupControl groupLogFile;
        private GroupControl groupLanguages;
        private GroupControl groupSharedElements;
        private System.ComponentModel.IContainer components;
        private ButtonEdit txtLogFilePath;
        private SimpleButton simpleButtonUpdate;
        private LabelControl labelUpdateNow;
        /// <summary>
        /// True only while UserControlVrsPreferences_VisibleChanged fills the editors, so the
        /// SelectedIndexChanged handlers ignore programmatic changes instead of writing config or
        /// showing warnings.
        /// </summary>
        private bool m_VisibleChanged;
        /// <summary>
        /// Last language applied, kept so a change away from one of the KLA/KTA languages can still
        /// trigger the warning.
        /// </summary>
        private VrsLanguage m_VrsLanguage;
        /// <summary>
        /// Defaults to Server, which takes the "update button disabled, multicore enabled" branch
        /// unless the host sets another type.
        /// </summary>
        private InstallationType m_InstallType = InstallationType.Server;
        private ComboBoxEdit comboBoxEditLanguages;
        /// <summary>
        /// Defaults to Full, so without a host value an OEM install in production mode gets the
        /// multicore group disabled.
        /// </summary>
        private TheLicenseState m_LicenseState = TheLicenseState.Full;
        private GroupControl groupControlMulticore;
        private RadioGroup radioGroupMulticore;
        private LabelControl labelMulticore;
        private bool m_KCInstalled = false;
        private DevExpress.Utils.ToolTipController toolTipPreferences;
        /// <summary>
        /// Object handed to ShowHint; a new Guid after each hide makes the next hint use an object
        /// different from the one just hidden.
        /// </summary>
        private object m_oToolTipActiveObject = Guid.NewGuid();
        private GroupControl groupEliteDemo;
        private LabelControl labelEliteDemo;
        private RadioGroup radioGroupDemoMode;
        private bool m_OEMInstallation = false;
        private bool m_VRSRunning = false;
        private LicenseLevel m_ProductLevel;

        #endregion

        #region Public Properties

        /// <summary>
        /// Set VRS InstallType
        /// </summary>
        public InstallationType InstallType
        {
            // Write-only; read only by the VisibleChanged handler, so set it before the control is
            // shown or shown again.
            set { m_InstallType = value; }
        }

        /// <summary>
        /// Set if KC is installed
        /// </summary>
        public bool KCInstalled
        {
            set { m_KCInstalled = value; }
        }

        /// <summary>
        /// Set LicenseState
        /// </summary>
        public TheLicenseState LicenseState
        {
            set { m_LicenseState = value; }
        }

        /// <summary>
        /// Set product level
        /// </summary>
        public LicenseLevel ProductLevel
        {
            set { m_ProductLevel = value; }
        }

        /// <summary>
        /// Is the system OEM installation or not.
        /// </summary>
        public bool OEMInstallation
        {
            set { m_OEMInstallation = value; }
        }

        /// <summary>
        /// Is the VRS service running or not.
        /// </summary>
        public bool VRSRunning
        {
            set { m_VRSRunning = value; }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Constructor
        /// </summary>
        public UserControlVrsPreferences()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load setting from file.
        /// </summary>
        public void LoadSettings()
        {
            // Loads the whole config but copies only the log path into the editor; the utility is
            // disposed when the block ends.
            using (AdminConfigUtility settings = new AdminConfigUtility())
            {
                AdminConfig adminConfig = settings.Load();
                txtLogFilePath.Text = adminConfig.LogFilePath;
            }
        }

        /// <summary>
        /// Save setting to file.
        /// </summary>
        public void SaveSettings()
        {
            // Trimmed so stray spaces around a valid folder don't fail the existence check.
            string logFilePath = txtLogFilePath.Text.Trim();
			// An empty or nonexistent folder fails here; the user sees an error and an empty path
			// is stored instead, while the save still goes ahead.
			if (!Directory.Exists(logFilePath))
			{
				Utilities.ShowError(this, WelraNia.Administration.Console.Preferences.Properties.Resources.Error_InvalidLogFilePath, WelraNia.Administration.Console.Preferences.Properties.Resources.Caption_VrsPreferences);
				logFilePath = string.Empty;
			}
            using (AdminConfigUtility settings = new AdminConfigUtility())
            {
                // Config is reloaded just before saving so all other fields are written back
                // unchanged and only LogFilePath is replaced.
                AdminConfig adminConfig = settings.Load();
                adminConfig.LogFilePath = logFilePath;
                settings.Save(adminConfig);
            }
        }

        #endregion

        #region Event Handling

        #region Private Methods
        /// <summary>
        /// Method for showing tooltip when enabled is set to false.
        /// </summary>
        private void ShowTooltipForDisabledControl(BaseControl baseControl)
        {
            // Builds a SuperTip hint from the control's own SuperTip, placed at the current mouse
            // screen position and shown after a 500 ms delay.
            DevExpress.Utils.ToolTipControlInfo controlinfo = new DevExpress.Utils.ToolTipControlInfo();

            controlinfo.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            controlinfo.SuperTip = baseControl.SuperTip;
            controlinfo.ToolTipPosition = MousePosition;
            controlinfo.Object = m_oToolTipActiveObject;
            controlinfo.Interval = 500;

            toolTipPreferences.ShowHint(controlinfo);
        }

        /// <summary>
        /// Hide the tooltip.
        /// </summary>
        private void HideTooltipForDisabledControl()
        {
            toolTipPreferences.HideHint();
            m_oToolTipActiveObject = Guid.NewGuid();		// Set a new active object
        }

        /// <summary>
        /// Display the Elite Mode group.
        /// </summary>
        private void DisplayEliteModeGroup(bool showGroup)
        {
            // When shown, the Elite group is docked to the top and the others are stacked under it
            // with 6-pixel gaps; for example Elite at Y 0 with height 80 puts the shared group at
            // Y 86.
            if (showGroup)
            {
                groupEliteDemo.Visible = true;
                groupEliteDemo.Enabled = true;
				groupEliteDemo.Dock = DockStyle.Top;

                // The demo mode choice can't be changed while the VRS service is flagged as
                // running, and the tooltip says why.
                if (m_VRSRunning)
                {
                    radioGroupDemoMode.Enabled = false;
                    Utilities.SetSuperTip(radioGroupDemoMode, Resources.Tooltip_DemoModeDisabled);
                }
                else
                {
                    radioGroupDemoMode.Enabled = true;
                    Utilities.SetSuperTip(radioGroupDemoMode, Resources.Tooltip_DemoModeEnabled);
                }

                // Shared elements must be undocked before being moved, otherwise top docking would
                // keep them over the Elite group.
                groupSharedElements.Dock = DockStyle.None;
                groupSharedElements.Location = new Point(0, groupEliteDemo.Location.Y + groupEliteDemo.Height + 6);

                groupControlMulticore.Location = new Point(0, groupSharedElements.Location.Y + groupSharedElements.Height + 6);
                groupLanguages.Location = new Point(0, groupControlMulticore.Location.Y + groupControlMulticore.Height + 6);
                groupLogFile.Location = new Point(0, groupLanguages.Location.Y + groupLanguages.Height + 6);
            }
            else
            {
                // When hidden, the Elite group is undocked and the shared group takes the top
                // dock, with the remaining groups stacked below it.
                groupEliteDemo.Visible = false;
                groupEliteDemo.Enabled = false;
				groupEliteDemo.Dock = DockStyle.None;

				groupSharedElements.Dock = DockStyle.Top;
                groupControlMulticore.Location = new Point(0, groupSharedElements.Location.Y + groupSharedElements.Height + 6);
                groupLanguages.Location = new Point(0, groupControlMulticore.Location.Y + groupControlMulticore.Height + 6);
                groupLogFile.Location = new Point(0, groupLanguages.Location.Y + groupLanguages.Height + 6);
            }
        }
        #endregion

        #region Event Handlers

        private void txtLogFilePath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
            // The dialog opens at the current path and uses the editor's SuperTip text as its
            // description; only OK replaces the text, and nothing is saved until SaveSettings.
            dlg.SelectedPath = txtLogFilePath.Text;
            dlg.Description = txtLogFilePath.SuperTip.ToString();

            if (dlg.ShowDialog(ParentForm) == DialogResult.OK)
            {
                txtLogFilePath.Text = dlg.SelectedPath;
            }
            }
        }

        /// <summary>
        /// Define the reset requested event.
        /// </summary>
        public event EventHandler ResetRequested;

        /// <summary>
        /// Raise ResetRequested event.
        /// </summary>
        private void OnResetRequested(EventArgs args)
        {
            // Raised only when a handler is attached.
            if (ResetRequested != null)
            {
                ResetRequested(this, args);
            }
        }

        private void ExplorerExited (object source , EventArgs e)
        {
            GaltarixMessageBox.ShowMessage("Explorer has exited.");
        }

        private void comboBoxEditLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while the panel is being filled so restoring the saved language neither
            // rewrites config nor warns.
            if (!m_VisibleChanged)
            {
                // Check if last changed, should have init msg
                bool isInitLastChanged = m_VrsLanguage == VrsLanguage.KLA32
                    || m_VrsLanguage == VrsLanguage.KLA64
                    || m_VrsLanguage == VrsLanguage.KTA32
                    || m_VrsLanguage == VrsLanguage.KLAClient32
                    || m_VrsLanguage == VrsLanguage.KLAClient64
                    || m_VrsLanguage == VrsLanguage.KTAClient32;

                // Relies on the combo item order matching VrsLanguage values, index 0 being
                // Default.
                VrsLanguage vrsLanguage = (VrsLanguage)comboBoxEditLanguages.SelectedIndex;

                // Default clears both keys, an empty name and ID 0, so the visible handler finds
                // neither on the next show.
                if (vrsLanguage == VrsLanguage.Default)
                {
                    Utilities.SetConfigParamString(Utilities.VirtualRescanCategory, "VRSLanguage", String.Empty);
                    Utilities.SetConfigParamInt(Utilities.VirtualRescanCategory, "VRSLanguageID", 0);
                }
                else
                {
                    // The enum name is stored, then a VrsLanguageCultureIdentifier member with the
                    // same name supplies the ID; with no such member the stored ID is left as it
                    // was.
                    Utilities.SetConfigParamString(Utilities.VirtualRescanCategory, "VRSLanguage", vrsLanguage.ToString());

                    // Look for the corresponding culture identifier
                    foreach (string cultureName in Enum.GetNames(typeof(VrsLanguageCultureIdentifier)))
                    {
                        if (cultureName.Equals(vrsLanguage.ToString()))
                        {
                            VrsLanguageCultureIdentifier cultureIdentifier = (VrsLanguageCultureIdentifier)Enum.Parse(typeof(VrsLanguageCultureIdentifier), cultureName);
                            Utilities.SetConfigParamInt(Utilities.VirtualRescanCategory, "VRSLanguageID", (int)cultureIdentifier);

                            break;
                        }
                    }
                }

                m_VrsLanguage = vrsLanguage;

                // Warns when either the previous or the new language is in the KLA/KTA set, so
                // both moving into and out of it warn; for example KLA32 to Default warns, Default
                // to another non-set language does not.
                if (isInitLastChanged
                    || m_VrsLanguage == VrsLanguage.KLA32
                    || m_VrsLanguage == VrsLanguage.KLA64
                    || m_VrsLanguage == VrsLanguage.KTA32
                    || m_VrsLanguage == VrsLanguage.KLAClient32
                    || m_VrsLanguage == VrsLanguage.KLAClient64
                    || m_VrsLanguage == VrsLanguage.KTAClient32)
                {
                    Utilities.ShowWarning(this, Resources.Warning_VrsLanguage, Resources.Caption_VrsLanguage);
                }
            }
        }

        private void UserControlVrsPreferences_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Raised before any SelectedIndex is set so the change handlers triggered below
                // return early.
                m_VisibleChanged = true;

                // Filling comboBoxEditLanguages
                string vrsLanguage = Utilities.GetConfigParamString(Utilities.VirtualRescanCategory, "VRSLanguage");
                int vrsLanguageIdentifier = Utilities.GetConfigParamInt(Utilities.VirtualRescanCategory, "VRSLanguageID", 0);

                // The stored name wins; the numeric ID is used only when no name is stored, and an
                // unmatched name or ID leaves the current selection.
                if (!String.IsNullOrEmpty(vrsLanguage))
                {
                    // Look for the vrs language in config settings
                    foreach (string language in Enum.GetNames(typeof(VrsLanguage)))
                    {
                        if (language.Equals(vrsLanguage))
                        {
                            comboBoxEditLanguages.SelectedIndex = (int)Enum.Parse(typeof(VrsLanguage), language);
                            m_VrsLanguage = (VrsLanguage)comboBoxEditLanguages.SelectedIndex;
                            break;
                        }
                    }
                }
                else if (vrsLanguageIdentifier > 0)
                {
                    // The ID is turned into its culture enum name and matched by name against
                    // VrsLanguage.
                    try
                    {
                        // Look for the corresponding culture identifier
                        VrsLanguageCultureIdentifier cultureIdentifier = (VrsLanguageCultureIdentifier)vrsLanguageIdentifier;
                        foreach (string language in Enum.GetNames(typeof(VrsLanguage)))
                        {
                            if (language.Equals(cultureIdentifier.ToString()))
                            {
                                comboBoxEditLanguages.SelectedIndex = (int)Enum.Parse(typeof(VrsLanguage), language);
                                m_VrsLanguage = (VrsLanguage)comboBoxEditLanguages.SelectedIndex;
                                break;
                            }
                        }
                    }
                    catch (InvalidCastException)
                    {
                        comboBoxEditLanguages.SelectedIndex = 0;
                    }
                }

                // Setting MulticorePolicy
                radioGroupMulticore.SelectedIndex = Utilities.GetConfigParamInt(Utilities.CondorCategory, "MulticorePolicy", 0);

                // Setting Update button and RadioGroupMulticore
                if (m_OEMInstallation && m_LicenseState != TheLicenseState.LicenseDenied)
                {
                    // OEM installation

                    // Display Elite mode group
                    DisplayEliteModeGroup(true);

                    // OEM with a usable license: demo mode (index 1) enables multicore; in
                    // production only an Evaluation license enables it, otherwise it is disabled
                    // with an upgrade tooltip. The Update button stays disabled in both cases.
                    if (Utilities.VRSEliteDemoMode)
                    {
                        // In demo mode
                        radioGroupDemoMode.SelectedIndex = 1;
                        radioGroupMulticore.Enabled = true;
                        Utilities.SetSuperTip(radioGroupMulticore, Resources.Tooltip_RadioGroupEnabled);
                    }
                    else
                    {
                        // In production mode
                        if (m_LicenseState == TheLicenseState.Evaluation)
                        {
                            radioGroupDemoMode.SelectedIndex = 0;
                            radioGroupMulticore.Enabled = true;
                            Utilities.SetSuperTip(radioGroupMulticore, Resources.Tooltip_RadioGroupEnabled);
                        }
                        else
                        {
                            radioGroupDemoMode.SelectedIndex = 0;
                            radioGroupMulticore.Enabled = false;
                            Utilities.SetSuperTip(radioGroupMulticore, Resources.Tooltip_UpgradeToElite);
                        }
                    }

                    // Update button disabled
                    simpleButtonUpdate.Enabled = false;
                    // Tooltips are set to match the enabled state so the hover hint explains a
                    // disabled control.
                    Utilities.SetSuperTip(simpleButtonUpdate, Resources.Tooltip_UpdateButtonDisabled);
                }
                else if (m_InstallType == InstallationType.Server || m_KCInstalled)
                {
                    // server/client with KC

                    // Hide Elite mode group
                    DisplayEliteModeGroup(false);

                    // Update button disabled
                    simpleButtonUpdate.Enabled = false;

                    // Radio group always enabled
                    radioGroupMulticore.Enabled = true;
                    // Server installs, or clients with KC, keep multicore editable but cannot use
                    // the Update button.
                    Utilities.SetSuperTip(simpleButtonUpdate, Resources.Tooltip_UpdateButtonDisabled);
                    Utilities.SetSuperTip(radioGroupMulticore, Resources.Tooltip_RadioGroupEnabled);
                }
                else
                {
                    // Non-OEM standalone system

                    // Hide Elite mode group
                    DisplayEliteModeGroup(false);

                    // Update button and radio group always enabled.
                    simpleButtonUpdate.Enabled = true;
                    // Only the non-OEM standalone case enables the Update button.
                    radioGroupMulticore.Enabled = true;
                    Utilities.SetSuperTip(simpleButtonUpdate, Resources.Tooltip_UpdateButtonEnabled);
                    Utilities.SetSuperTip(radioGroupMulticore, Resources.Tooltip_RadioGroupEnabled);
                }

                // Cleared last so later user changes are written to config again.
                m_VisibleChanged = false;
            }
        }

        private void simpleButtonUpdate_Click(object sender, EventArgs e)
        {
            // The host must assign updateNow; without it the click only reports an error.
            if (updateNow != null)
            {
                updateNow();
            }
            else
            {
                Utilities.ShowError(this, Resources.Error_UpdateEventNotSet, Resources.Caption_VrsPreferences);
            }
        }

        /// <summary>
        /// Ignores values set while the panel is being filled.
        /// </summary>
        private void radioGroupMulticore_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_VisibleChanged)
            {
                // The selected index itself is stored as MulticorePolicy, so the radio item order
                // defines the stored values.
                Utilities.SetConfigParamInt(Utilities.CondorCategory, "MulticorePolicy", radioGroupMulticore.SelectedIndex);
            }
        }

        private void groupSharedElements_MouseMove(object sender, MouseEventArgs e)
        {
            // Looks up the child under the cursor in group coordinates; only the disabled, visible
            // Update button shows a hint, and any other spot hides it.
            BaseControl baseControl = groupSharedElements.GetChildAtPoint(new Point(e.X, e.Y)) as BaseControl;

            if (baseControl != null && baseControl.Name.Equals("simpleButtonUpdate") && baseControl.Visible && !baseControl.Enabled)
            {
                ShowTooltipForDisabledControl(baseControl);
            }
            else
            {
                HideTooltipForDisabledControl();
            }
        }

        private void groupControlMulticore_MouseMove(object sender, MouseEventArgs e)
        {
            // Same hover rule as the shared group, applied to the multicore radio group.
            BaseControl baseControl = groupControlMulticore.GetChildAtPoint(new Point(e.X, e.Y)) as BaseControl;

            if (baseControl != null && baseControl.Name.Equals("radioGroupMulticore") && baseControl.Visible && !baseControl.Enabled)
            {
                ShowTooltipForDisabledControl(baseControl);
            }
            else
            {
                HideTooltipForDisabledControl();
            }
        }

        private void groupEliteDemo_MouseMove(object sender, MouseEventArgs e)
        {
            // Same hover rule, applied to the demo mode radio group.
            BaseControl baseControl = groupEliteDemo.GetChildAtPoint(new Point(e.X, e.Y)) as BaseControl;

            if (baseControl != null && baseControl.Name.Equals("radioGroupDemoMode") && baseControl.Visible && !baseControl.Enabled)
            {
                ShowTooltipForDisabledControl(baseControl);
            }
            else
            {
                HideTooltipForDisabledControl();
            }
        }

        /// <summary>
        /// Leaving a group hides any hint left from the last mouse move.
        /// </summary>
        private void GroupMouseLeave(object sender, EventArgs e)
        {
            HideTooltipForDisabledControl();
        }

        /// <summary>
        /// A group being shown or hidden drops any hint tied to it.
        /// </summary>
        private void GroupVisibleChanged(object sender, EventArgs e)
        {
            HideTooltipForDisabledControl();
        }

        private void radioGroupDemoMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_VisibleChanged)
            {
                // Index 1 means demo mode, matching the index the visible handler selects when
                // demo mode is on.
                bool demoMode = (radioGroupDemoMode.SelectedIndex == 1);
                Utilities.VRSEliteDemoMode = demoMode;

                string message = demoMode ? Resources.Info_DemoModeOn : Resources.Info_DemoModeOff;
                Utilities.ShowInformation(message, Resources.Caption_VrsElite);

                // Re-runs the visible handler to recompute which controls are enabled; that
                // handler sets m_VisibleChanged, so the demo mode index it sets doesn't re-enter
                // this method.
                UserControlVrsPreferences_VisibleChanged(sender, e);

                // Called last so the host adjusts panel access from the already-updated demo mode
                // flag.
                if (setPanelAccess != null)
                {
                    // Setting panel access after demo mode has changed
                    setPanelAccess();
                }
            }
        }
        #endregion
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the tooltip controller, only on explicit
            // disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlVrsPreferences));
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
			this.txtLogFilePath = new DevExpress.XtraEditors.ButtonEdit();
			this.groupLogFile = new DevExpress.XtraEditors.GroupControl();
			this.groupLanguages = new DevExpress.XtraEditors.GroupControl();
			this.comboBoxEditLanguages = new DevExpress.XtraEditors.ComboBoxEdit();
			this.groupSharedElements = new DevExpress.XtraEditors.GroupControl();
			this.labelUpdateNow = new DevExpress.XtraEditors.LabelControl();
			this.simpleButtonUpdate = new DevExpress.XtraEditors.SimpleButton();
			this.toolTipPreferences = new DevExpress.Utils.ToolTipController(this.components);
			this.groupControlMulticore = new DevExpress.XtraEditors.GroupControl();
			this.radioGroupMulticore = new DevExpress.XtraEditors.RadioGroup();
			this.labelMulticore = new DevExpress.XtraEditors.LabelControl();
			this.groupEliteDemo = new DevExpress.XtraEditors.GroupControl();
			this.radioGroupDemoMode = new DevExpress.XtraEditors.RadioGroup();
			this.labelEliteDemo = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.txtLogFilePath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupLogFile)).BeginInit();
			this.groupLogFile.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupLanguages)).BeginInit();
			this.groupLanguages.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLanguages.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupSharedElements)).BeginInit();
			this.groupSharedElements.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControlMulticore)).BeginInit();
			this.groupControlMulticore.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupMulticore.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupEliteDemo)).BeginInit();
			this.groupEliteDemo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupDemoMode.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// txtLogFilePath
			// 
			resources.ApplyResources(this.txtLogFilePath, "txtLogFilePath");
			this.txtLogFilePath.Name = "txtLogFilePath";
			this.txtLogFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			resources.ApplyResources(toolTipItem1, "toolTipItem1");
			superToolTip1.Items.Add(toolTipItem1);
			this.txtLogFilePath.SuperTip = superToolTip1;
			this.txtLogFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtLogFilePath_ButtonClick);
			// 
			// groupLogFile
			// 
			this.groupLogFile.Controls.Add(this.txtLogFilePath);
			resources.ApplyResources(this.groupLogFile, "groupLogFile");
			this.groupLogFile.Name = "groupLogFile";
			// 
			// groupLanguages
			// 
			this.groupLanguages.Controls.Add(this.comboBoxEditLanguages);
			resources.ApplyResources(this.groupLanguages, "groupLanguages");
			this.groupLanguages.Name = "groupLanguages";
			// 
			// comboBoxEditLanguages
			// 
			resources.ApplyResources(this.comboBoxEditLanguages, "comboBoxEditLanguages");
			this.comboBoxEditLanguages.Name = "comboBoxEditLanguages";
			this.comboBoxEditLanguages.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditLanguages.Properties.Buttons"))))});
			this.comboBoxEditLanguages.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditLanguages.Properties.Items"),
            resources.GetString("comboBoxEditLanguages.Properties.Items1"),
            resources.GetString("comboBoxEditLanguages.Properties.Items2"),
            resources.GetString("comboBoxEditLanguages.Properties.Items3"),
            resources.GetString("comboBoxEditLanguages.Properties.Items4"),
            resources.GetString("comboBoxEditLanguages.Properties.Items5"),
            resources.GetString("comboBoxEditLanguages.Properties.Items6"),
            resources.GetString("comboBoxEditLanguages.Properties.Items7"),
            resources.GetString("comboBoxEditLanguages.Properties.Items8"),
            resources.GetString("comboBoxEditLanguages.Properties.Items9"),
            resources.GetString("comboBoxEditLanguages.Properties.Items10"),
            resources.GetString("comboBoxEditLanguages.Properties.Items11"),
            resources.GetString("comboBoxEditLanguages.Properties.Items12")});
			this.comboBoxEditLanguages.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			resources.ApplyResources(toolTipItem2, "toolTipItem2");
			superToolTip2.Items.Add(toolTipItem2);
			this.comboBoxEditLanguages.SuperTip = superToolTip2;
			this.comboBoxEditLanguages.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditLanguages_SelectedIndexChanged);
			// 
			// groupSharedElements
			// 
			this.groupSharedElements.Controls.Add(this.labelUpdateNow);
			this.groupSharedElements.Controls.Add(this.simpleButtonUpdate);
			resources.ApplyResources(this.groupSharedElements, "groupSharedElements");
			this.groupSharedElements.Name = "groupSharedElements";
			this.groupSharedElements.VisibleChanged += new System.EventHandler(this.GroupVisibleChanged);
			this.groupSharedElements.MouseLeave += new System.EventHandler(this.GroupMouseLeave);
			this.groupSharedElements.MouseMove += new System.Windows.Forms.MouseEventHandler(this.groupSharedElements_MouseMove);
			// 
			// labelUpdateNow
			// 
			this.labelUpdateNow.Appearance.Options.UseTextOptions = true;
			this.labelUpdateNow.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelUpdateNow.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			resources.ApplyResources(this.labelUpdateNow, "labelUpdateNow");
			this.labelUpdateNow.Name = "labelUpdateNow";
			// 
			// simpleButtonUpdate
			// 
			resources.ApplyResources(this.simpleButtonUpdate, "simpleButtonUpdate");
			this.simpleButtonUpdate.Name = "simpleButtonUpdate";
			resources.ApplyResources(toolTipItem3, "toolTipItem3");
			superToolTip3.Items.Add(toolTipItem3);
			this.simpleButtonUpdate.SuperTip = superToolTip3;
			this.simpleButtonUpdate.ToolTipController = this.toolTipPreferences;
			this.simpleButtonUpdate.Click += new System.EventHandler(this.simpleButtonUpdate_Click);
			// 
			// toolTipPreferences
			// 
			this.toolTipPreferences.Rounded = true;
			this.toolTipPreferences.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
			// 
			// groupControlMulticore
			// 
			this.groupControlMulticore.Controls.Add(this.radioGroupMulticore);
			this.groupControlMulticore.Controls.Add(this.labelMulticore);
			resources.ApplyResources(this.groupControlMulticore, "groupControlMulticore");
			this.groupControlMulticore.Name = "groupControlMulticore";
			this.groupControlMulticore.VisibleChanged += new System.EventHandler(this.GroupVisibleChanged);
			this.groupControlMulticore.MouseLeave += new System.EventHandler(this.GroupMouseLeave);
			this.groupControlMulticore.MouseMove += new System.Windows.Forms.MouseEventHandler(this.groupControlMulticore_MouseMove);
			// 
			// radioGroupMulticore
			// 
			resources.ApplyResources(this.radioGroupMulticore, "radioGroupMulticore");
			this.radioGroupMulticore.Name = "radioGroupMulticore";
			this.radioGroupMulticore.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.radioGroupMulticore.Properties.Appearance.Options.UseBackColor = true;
			this.radioGroupMulticore.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, resources.GetString("radioGroupMulticore.Properties.Items")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, resources.GetString("radioGroupMulticore.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, resources.GetString("radioGroupMulticore.Properties.Items2"))});
			resources.ApplyResources(toolTipItem4, "toolTipItem4");
			superToolTip4.Items.Add(toolTipItem4);
			this.radioGroupMulticore.SuperTip = superToolTip4;
			this.radioGroupMulticore.ToolTipController = this.toolTipPreferences;
			this.radioGroupMulticore.SelectedIndexChanged += new System.EventHandler(this.radioGroupMulticore_SelectedIndexChanged);
			// 
			// labelMulticore
			// 
			this.labelMulticore.Appearance.Options.UseTextOptions = true;
			this.labelMulticore.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelMulticore.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			resources.ApplyResources(this.labelMulticore, "labelMulticore");
			this.labelMulticore.Name = "labelMulticore";
			// 
			// groupEliteDemo
			// 
			this.groupEliteDemo.Controls.Add(this.radioGroupDemoMode);
			this.groupEliteDemo.Controls.Add(this.labelEliteDemo);
			resources.ApplyResources(this.groupEliteDemo, "groupEliteDemo");
			this.groupEliteDemo.Name = "groupEliteDemo";
			this.groupEliteDemo.VisibleChanged += new System.EventHandler(this.GroupVisibleChanged);
			this.groupEliteDemo.MouseLeave += new System.EventHandler(this.GroupMouseLeave);
			this.groupEliteDemo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.groupEliteDemo_MouseMove);
			// 
			// radioGroupDemoMode
			// 
			resources.ApplyResources(this.radioGroupDemoMode, "radioGroupDemoMode");
			this.radioGroupDemoMode.Name = "radioGroupDemoMode";
			this.radioGroupDemoMode.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.radioGroupDemoMode.Properties.Appearance.Options.UseBackColor = true;
			this.radioGroupDemoMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, resources.GetString("radioGroupDemoMode.Properties.Items")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, resources.GetString("radioGroupDemoMode.Properties.Items1"))});
			resources.ApplyResources(toolTipItem5, "toolTipItem5");
			superToolTip5.Items.Add(toolTipItem5);
			this.radioGroupDemoMode.SuperTip = superToolTip5;
			this.radioGroupDemoMode.ToolTipController = this.toolTipPreferences;
			this.radioGroupDemoMode.SelectedIndexChanged += new System.EventHandler(this.radioGroupDemoMode_SelectedIndexChanged);
			// 
			// labelEliteDemo
			// 
			this.labelEliteDemo.Appearance.Options.UseTextOptions = true;
			this.labelEliteDemo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelEliteDemo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			resources.ApplyResources(this.labelEliteDemo, "labelEliteDemo");
			this.labelEliteDemo.Name = "labelEliteDemo";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupEliteDemo);
			this.Controls.Add(this.groupControlMulticore);
			this.Controls.Add(this.groupSharedElements);
			this.Controls.Add(this.groupLanguages);
			this.Controls.Add(this.groupLogFile);
			this.Name = "UserControlVrsPreferences";
			this.VisibleChanged += new System.EventHandler(this.UserControlVrsPreferences_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)(this.txtLogFilePath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupLogFile)).EndInit();
			this.groupLogFile.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupLanguages)).EndInit();
			this.groupLanguages.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLanguages.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupSharedElements)).EndInit();
			this.groupSharedElements.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControlMulticore)).EndInit();
			this.groupControlMulticore.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radioGroupMulticore.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupEliteDemo)).EndInit();
			this.groupEliteDemo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radioGroupDemoMode.Properties)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion
    }
}
