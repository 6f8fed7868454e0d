/*
 * Shows the profiles held by a Profiles object in a multi-select list, keeps the seven buttons
 * enabled or disabled to match the current selection, and turns button clicks into calls on an
 * ICondorAll settings object. Initialize must run before anything else: it picks or creates that
 * settings object, fills the list and reads the default scanner name that the repository calls
 * use. After each move or delete the handlers call Profiles.Refresh and rebuild the list box from
 * it, so the list box is only a view of Profiles. Publish and download go through
 * VRSRepositoryServiceProxy, and each result code becomes one message box. A tooltip for the
 * disabled Publish button is shown by hand from the control's own mouse events.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using System.Runtime.InteropServices;
using CONDORCENTRALLib;
using WelraNia.Administration.Console.Tools;
using WelraNia.Administration.Console.VRSRepository;
using WelraNia.Common.UserSettings;
using WelraNia.Administration.Console.ProfileManager.Properties;
using System.Diagnostics;
using DevExpress.Utils;
namespace WelraNia.Administration.Console.ProfileManager
{
    public partial class UserControlProfileManager : XtraUserControl
    {
        /// <summary>
        /// Size and maximum capacity of the buffer passed to ScannerConfig_GetDefaultScanner.
        /// </summary>
        private const int c_nameMax = 100;
        private Profiles m_ProfileList;
        /// <summary>
        /// Set only in Initialize, either to the caller's object or to a CentralUIClass created
        /// there.
        /// </summary>
        private ICondorAll m_CondorSettings;
        /// <summary>
        /// True when Initialize created the settings object itself; Terminate drops the reference
        /// only in that case, so a caller-supplied object stays referenced.
        /// </summary>
        private bool m_LocalCondorSettings = true;
        /// <summary>
        /// When true, EnableDisableButtons keeps Publish disabled whatever the selection.
        /// </summary>
        private bool m_DisablePublishButton = false;
        /// <summary>
        /// OEM mode turns on the mouse-tracking tooltip for the disabled Publish button in
        /// UserControlProfileManager_MouseMove.
        /// </summary>
        private bool m_OEMInstall = false;

        private Utilities.SettingsUpdateDelegate m_SettingsUpdateMethod;
        /// <summary>
        /// Cached scanner name. While it is empty, CurrentDefaultScanner queries the native DLL on
        /// each read.
        /// </summary>
        private string m_CurrentDefaultScanner = string.Empty;
        InstallationType m_InstallType = InstallationType.Distribution;

        /// <summary>
        /// Native call that fills the buffer with the default scanner name; the getter treats a
        /// return of 0 as success.
        /// </summary>
        [DllImport(@"ScannerConfig.dll")]
        private static extern int
            ScannerConfig_GetDefaultScanner(StringBuilder defaultScannerName, int sz);

        // Must be unique per form instance.
        object m_oToolTipActiveObject = Guid.NewGuid();

        /// <summary>
        /// The Profiles object is built with a reference to this control but is not initialized
        /// until Initialize runs.
        /// </summary>
        public UserControlProfileManager()
        {
            InitializeComponent();
            m_ProfileList = new Profiles(this);
        }

        public Profiles ProfileList
        {
            get 
            { 
                return m_ProfileList; 
            }
        }

        public ICondorAll CondorSettings
        {
            get { return m_CondorSettings; }
        }

        public Utilities.SettingsUpdateDelegate SettingsUpdateMethod
        {
            get { return m_SettingsUpdateMethod; }
        }

        /// <summary>
        /// Lazy lookup: when the cache is empty, the name is read from the native DLL and stripped
        /// of characters not allowed in file names. If the call fails or returns nothing, the cache
        /// stays empty and the DLL is asked again on the next read.
        /// </summary>
        public string CurrentDefaultScanner
        {
            get
            {
                if (string.IsNullOrEmpty(m_CurrentDefaultScanner))
                {
                    StringBuilder strName = new StringBuilder(c_nameMax, c_nameMax);
                    // The buffer holds 100 characters but the call is told 99.
                    int iRes = ScannerConfig_GetDefaultScanner(strName, 99);

                    // A nonzero return yields an empty string rather than whatever the buffer
                    // holds.
                    string sRes = iRes == 0 ? strName.ToString(0, strName.Length) : string.Empty;
                    m_CurrentDefaultScanner = Utilities.RemoveInvalidFileNameChars(ref sRes);
                }
                return m_CurrentDefaultScanner;
            }
        }

        /// <summary>
        /// Steps run in this order: flags, settings object, delegate and install type,
        /// Profiles.Initialize, then the list is filled with the active profile selected. The
        /// scanner name is read last and overwrites the cache, so the DLL fallback in
        /// CurrentDefaultScanner runs only if this setting comes back empty.
        /// </summary>
        public void Initialize(ICondorAll condorSettings, Utilities.SettingsUpdateDelegate settingsUpdateDelegate,
            InstallationType installType, bool disablePublishButton, bool oemInstall)
        {
            m_LocalCondorSettings = (condorSettings == null);
            m_DisablePublishButton = disablePublishButton;
            m_OEMInstall = oemInstall;

            // A null argument means this control owns its own settings object.
            m_CondorSettings = m_LocalCondorSettings ? new CentralUIClass() : condorSettings;

            m_SettingsUpdateMethod = settingsUpdateDelegate;
            m_InstallType = installType;
            m_ProfileList.Initialize();
            InitializeProfileList(true);

            // The setting comes back as an object and is cast to string; a result that is not a
            // string throws here.
            m_CurrentDefaultScanner = (string)m_CondorSettings.GetSetting(
                eCondor_SettingID.CS_DefaultScanner, 0, 0);
            m_CurrentDefaultScanner = Utilities.RemoveInvalidFileNameChars(ref m_CurrentDefaultScanner);
        }

        public void Terminate()
        {
            if (m_LocalCondorSettings)
            {
                m_CondorSettings = null;
            }
        }
        
        /// <summary>
        /// Passes the cached field, not the CurrentDefaultScanner property, so the DLL fallback is
        /// not used here.
        /// </summary>
        public void DownloadProfiles()
        {
            string strEx;
            
            RepositoryActionResult downloadResult = VRSRepositoryServiceProxy.GetInstance().DownloadProfiles(
                m_CurrentDefaultScanner, out strEx);

            string strMsg;
            
            // Each result code maps to one message. Only the system-exception case adds the
            // exception text and also writes to the event log.
            switch (downloadResult)
            {
                case RepositoryActionResult.FAILURE_SERVERPROFILESNOTFOUND:
                    Utilities.ShowWarning(this, Resources.Warning_SharedProfilesNotFoundServer,
                        Resources.Caption_DownloadProfiles);
                    break;
                case RepositoryActionResult.FAILURE_FOLDERNOTFOUND:
                    Utilities.ShowWarning(this, Resources.Warning_ProfileFolderNotFound,
                        Resources.Caption_DownloadProfiles);
                    break;
                case RepositoryActionResult.FAILURE_NOFILESFOUND:
                    Utilities.ShowWarning(this, Resources.Warning_NoFilesDownloaded, 
                        Resources.Caption_DownloadProfiles);
                    break;
                case RepositoryActionResult.FAILURE_SYSTEMEXCEPTION:
                    strMsg = string.Format(Resources.Error_ServerDownloadException, strEx);
                    Utilities.ShowError(this, strMsg, Resources.Caption_DownloadProfiles);
                    Utilities.WriteToEventLog(@"Galtarix VRS Repository", strMsg, EventLogEntryType.Error);
                    break;
                case RepositoryActionResult.SUCCESS:
                    Utilities.ShowInformation(this, Resources.Info_SuccessProfileServerDownload,
                            Resources.Caption_DownloadProfiles);
                    break;
                // Any other result code is shown by its enum name.
                default:
                    Utilities.ShowWarning(this, String.Format(Resources.Warning_IncorrectDownloadResult, downloadResult.ToString()),
                        Resources.Caption_DownloadProfiles);
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the list box from Profiles inside BeginUpdate/EndUpdate, then clears the
        /// selection. Selecting the active item raises SelectedIndexChanged, whose handler
        /// refreshes the buttons. The else branch refreshes them directly, because nothing is
        /// selected then. A negative ActiveProfileIndex means no active profile.
        /// </summary>
        private void InitializeProfileList(bool selectItem)
        {
            listBoxProfiles.BeginUpdate();
            listBoxProfiles.Items.Clear();
            for (int i = 0; i < m_ProfileList.ListCount; i++)
            {
                listBoxProfiles.Items.Add(m_ProfileList.GetProfile(i));
            }
            listBoxProfiles.EndUpdate();
            listBoxProfiles.UnSelectAll();

            if (selectItem && m_ProfileList.ActiveProfileIndex >= 0)
            {
                listBoxProfiles.SetSelected(m_ProfileList.ActiveProfileIndex, true);
            }
            else
            {
                EnableDisableButtons();
            }
        }

        /// <summary>
        /// All buttons start disabled and are enabled only by the rules below. Example: 5 items
        /// with only index 0 selected gives Up off, Down on, Load and Save As on, Save and Delete
        /// on unless it is a default profile, and Publish on unless it is turned off by the flag.
        /// </summary>
        private void EnableDisableButtons()
        {
            int iCount = listBoxProfiles.Items.Count;
            int iSelCount = listBoxProfiles.SelectedIndices.Count;
            bool bEnableUpButton = false;
            bool bEnableDownButton = false;
            bool bEnableAddButton = false;
            bool bEnablePublishButton = false;
            bool bEnableLoadButton = false;
            bool bEnableSaveButton = false;
            bool bEnableDeleteButton = false;

            if (iSelCount > 0)
            {
                // Delete needs at least one item left unselected and no default profile in the
                // selection. For example, with 3 of 3 items selected, Delete stays off.
                if (iSelCount < iCount)
                {
                    bool bIsAnySharedProfileSelected = false;
                    foreach (string profile in listBoxProfiles.SelectedItems)
                    {
                        if (m_ProfileList.IsDefaultProfile(profile))
                        {
                            bIsAnySharedProfileSelected = true;
                            break;
                        }
                    }
                    
                    if (!bIsAnySharedProfileSelected)
                    {
                        bEnableDeleteButton = true;
                    }
                }
                // First and last indices matter only when one item is selected, and then they are
                // the same index.
                int iFirstIndex = listBoxProfiles.SelectedIndices[0];
                int iLastIndex  = listBoxProfiles.SelectedIndices[iSelCount - 1];
                bEnableUpButton = (iSelCount == 1) && (iFirstIndex > 0);
                // Example: 4 items, index 3 selected, so 3 < 3 is false and Down stays disabled.
                bEnableDownButton = (iSelCount == 1) && (iLastIndex < iCount - 1);

                if (iSelCount == 1)
                {
                    string strProfileName = (string)listBoxProfiles.SelectedItem;
                    bEnableSaveButton = !m_ProfileList.IsDefaultProfile(strProfileName);
                    bEnableLoadButton = true;
                    bEnableAddButton = true;
                }
                // Publish needs some selection and at least two items in the list.
                bEnablePublishButton = (!m_DisablePublishButton && (iCount > 1));
            }
            simpleButtonSaveAs.Enabled = bEnableAddButton;
            simpleButtonLoad.Enabled = bEnableLoadButton;
            simpleButtonSave.Enabled = bEnableSaveButton;
            simpleButtonDelete.Enabled = bEnableDeleteButton;
            simpleButtonUp.Enabled = bEnableUpButton;
            simpleButtonDown.Enabled = bEnableDownButton;
            simpleButtonPublish.Enabled = bEnablePublishButton;
                //show tooltips for OEm publish button
            if (m_OEMInstall || m_InstallType == InstallationType.Distribution)
            {
                // The Publish tooltip text is updated only for OEM or Distribution installs. Other
                // installs keep the tooltip from resources.
                string strTooltip = (bEnablePublishButton) ? Resources.Tooltip_PublishButtonEnabled : 
                    Resources.Tooltip_PublishButtonDisabled;
                Utilities.SetSuperTip(simpleButtonPublish, strTooltip);
            }
        }

        /// <summary>
        /// Builds the publish list from every list item, not just the selected ones, by mapping
        /// each through GetProfileToPublish and skipping names equal to "Default settings". If
        /// nothing is left, the service is not called and the not-found result is reported
        /// directly.
        /// </summary>
        private void PublishProfiles()
        {
            ArrayList pubProfiles = new ArrayList();
            string strEx = string.Empty;
            string strName = string.Empty;

            // The cache directory comes back as an object and is cast to string only when it is
            // passed to PublishProfile.
            object cacheDir = m_CondorSettings.GetSetting(eCondor_SettingID.CS_CacheDirectory, 0, 0);
			
            foreach (string profile in  listBoxProfiles.Items)
            {
                strName = m_ProfileList.GetProfileToPublish(profile);
                if (!strName.Equals("Default settings"))
                {
                    pubProfiles.Add(strName);
                }
            }

            RepositoryActionResult publishResult = (pubProfiles.Count == 0) ? 
                RepositoryActionResult.FAILURE_NOFILESFOUND: 
                VRSRepositoryServiceProxy.GetInstance().PublishProfile(pubProfiles,
                (string)cacheDir, m_CurrentDefaultScanner, out strEx);
            
            string strMsg;

            switch (publishResult)
            {
                case RepositoryActionResult.FAILURE_NOFILESFOUND:
                    // The not-found message is filled with the currently selected item's text.
                    Utilities.ShowError(this, String.Format(Resources.Error_ProfileNotFound, (string)listBoxProfiles.SelectedItem),
                        Resources.Caption_PublishProfile);
                    break;
                case RepositoryActionResult.FAILURE_SYSTEMEXCEPTION:
                    strMsg = string.Format(Resources.Error_ServerPublishException, strEx, Utilities.c_WelraNiaName);
                    Utilities.ShowError(this, strMsg, Resources.Caption_PublishProfile);
                    Utilities.WriteToEventLog(@"Galtarix VRS Repository", strMsg, EventLogEntryType.Error);
                    break;
                case RepositoryActionResult.SUCCESS:
                    Utilities.ShowInformation(this, Resources.Info_SuccessProfileServerPublish,
                        Resources.Caption_PublishProfile);
                    break;
                default:
                    Utilities.ShowWarning(this, String.Format(Resources.Warning_IncorrectPublishResult, publishResult.ToString()),
                        Resources.Caption_PublishProfile);
                    break;
            }
        }

        /// <summary>
        /// Same pattern as PublishProfiles. Here a failed file operation and a system exception are
        /// both shown and written to the event log.
        /// </summary>
        private void PublishTrainingData()
        {
            string strEx;

            RepositoryActionResult publishResult = VRSRepositoryServiceProxy.GetInstance().PublishTrainingData(
                m_CurrentDefaultScanner, out strEx);

            string strMsg;
            
            switch (publishResult)
            {
                case RepositoryActionResult.FAILURE_NOFILESFOUND:
                    Utilities.ShowWarning(this, Resources.Warning_TrainingDataNotFound,
                        Resources.Caption_PublishAutoProfile);
                    break;
                case RepositoryActionResult.FAILURE_FILEOPERATIONFAILED:
                    Utilities.ShowError(this, Resources.Error_PublishFailed, Resources.Caption_PublishAutoProfile);
                    Utilities.WriteToEventLog(@"Galtarix VRS Repository", Resources.Error_PublishFailed, EventLogEntryType.Error);
                    break;
                case RepositoryActionResult.FAILURE_SYSTEMEXCEPTION:
                    strMsg = string.Format(Resources.Error_ServerPublishException, strEx, Utilities.c_WelraNiaName);
                    Utilities.ShowError(this, strMsg, Resources.Caption_PublishAutoProfile);
                    Utilities.WriteToEventLog(@"Galtarix VRS Repository", strMsg, EventLogEntryType.Error);
                    break;
                case RepositoryActionResult.SUCCESS:
                    Utilities.ShowInformation(this, Resources.Info_SuccessPublishServer, Resources.Caption_PublishAutoProfile);
                    break;
                default:
                    Utilities.ShowWarning(this, String.Format(Resources.Warning_IncorrectPublishResult, publishResult.ToString()),
                        Resources.Caption_PublishAutoProfile);
                    break;
            }
        }

        /// <summary>
        /// Tooltips for disabled buttons are not shown w/o modifying the code - 
        /// button events are not triggered when button is disabled
        /// So we need to catch the mouse over event to trigger hint
        /// </summary>
        /// <param name="button"></param>
        private void ShowTooltipForDisabledButton(SimpleButton button)
        {
            // Builds a super-tip from the button's own SuperTip, shown at the current screen mouse
            // position.
            ToolTipControlInfo tip = new ToolTipControlInfo();
            tip.ToolTipType = ToolTipType.SuperTip;
            tip.SuperTip = button.SuperTip;
            tip.ToolTipPosition = Control.MousePosition;
            // The controller uses Object to identify the hint. Reusing one object across mouse
            // moves keeps them as the same hint, and HideTooltipForDisabledButton swaps in a new
            // object so the next show starts fresh.
            tip.Object = m_oToolTipActiveObject;
            // Delay of 500 ms before the hint appears.
            tip.Interval = 500;
            
            toolTipProfile.ShowHint(tip);
        }

        private void HideTooltipForDisabledButton()
        {
            toolTipProfile.HideHint();
            // Replacing the identity object makes the next ShowHint count as a new hint, so the
            // delay applies again.
            m_oToolTipActiveObject = Guid.NewGuid();
        }

        // === Profile Event Handlers ===

        private void simpleButtonUp_Click(object sender, EventArgs e)
        {
            // Only a single selection that is not already first can move up. The Up, Down and
            // Delete handlers send the same setting ID with third argument 1, 2 and 0.
            if (listBoxProfiles.SelectedIndices.Count == 1)
            {
                int iIndex = listBoxProfiles.SelectedIndex;
                if (iIndex > 0)
                {
                    // update profile list: need to remove the shared tag before modifying the array
                    object sProfile = m_ProfileList.RemoveSharedTag((string)listBoxProfiles.SelectedItem);
                    m_CondorSettings.SetSetting(eCondor_SettingID.CS_VRSProfileName, ref sProfile, 1, 0);

                    // The list is rebuilt without selecting the active profile, then the moved
                    // item is selected at its new index. Example: index 3 becomes index 2, and
                    // that selection refreshes the buttons.
                    m_ProfileList.Refresh();
                    InitializeProfileList(false);
                    listBoxProfiles.SetSelected(iIndex - 1, true);
                }
            }
        }

        private void simpleButtonDown_Click(object sender, EventArgs e)
        {
            if (listBoxProfiles.SelectedIndices.Count == 1)
            {
                int iIndex = listBoxProfiles.SelectedIndex;
                // The last item cannot move down. With 5 items, only indices 0 to 3 pass this
                // check.
                if (iIndex < listBoxProfiles.Items.Count - 1)
                {
                    // update profile list: need to remove the shared tag before modifying the array
                    object sProfile = m_ProfileList.RemoveSharedTag((string)listBoxProfiles.SelectedItem);
                    m_CondorSettings.SetSetting(eCondor_SettingID.CS_VRSProfileName, ref sProfile, 2, 0);

                    m_ProfileList.Refresh();
                    InitializeProfileList(false);
                    listBoxProfiles.SetSelected(iIndex + 1, true);
                }
            }
        }

        /// <summary>
        /// Also reached by double-clicking the list. It does nothing unless exactly one item is
        /// selected.
        /// </summary>
        private void simpleButtonLoad_Click(object sender, EventArgs e)
        {
            if (listBoxProfiles.SelectedIndices.Count == 1)
            {
                m_ProfileList.LoadProfile((string)listBoxProfiles.SelectedItem);
            }
        }

        /// <summary>
        /// Saves the selected profile through CS_VRSProfileSave, calls Serialize, then loads the
        /// same profile again by its tagged list name.
        /// </summary>
        private void simpleButtonSave_Click(object sender, EventArgs e)
        {
            if (listBoxProfiles.SelectedIndices.Count == 1 && listBoxProfiles.SelectedIndex < listBoxProfiles.Items.Count)
            {
                // update profile list: need to remove the shared tag before modifying the array
                object sProfile = m_ProfileList.RemoveSharedTag((string)listBoxProfiles.SelectedItem);
                m_CondorSettings.SetSetting(eCondor_SettingID.CS_VRSProfileSave, ref sProfile, 0, 0);

                m_CondorSettings.Serialize((short)0);

                m_ProfileList.LoadProfile((string)listBoxProfiles.SelectedItem);
            }
        }


        /// <summary>
        /// The dialog works on the same Profiles object. Only OK rebuilds the list, with the active
        /// profile selected.
        /// </summary>
        private void simpleButtonSaveAs_Click(object sender, EventArgs e)
        {
            NewProfile frmProfile = new NewProfile(m_ProfileList);
            if (DialogResult.OK == frmProfile.ShowDialog(this))
            {
                InitializeProfileList(true);
            }
            return;
        }

        /// <summary>
        /// Asks once for the whole selection, using singular or plural text, then removes each
        /// selected profile through the settings object. The list box is not changed in the loop;
        /// it is rebuilt after Refresh.
        /// </summary>
        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            int iCount = listBoxProfiles.SelectedIndices.Count;
            // Taken before any removal, so the loop can tell whether the active profile is one
            // being deleted.
            int iActiveIndex = m_ProfileList.ActiveProfileIndex;
            bool bActiveDeleted = false;
            
            if (iCount > 0)
            {
                // show confirmation message
                string strPluralCaption = Resources.Confirm_BeforeDeletingProfilesCaption;
                string strPluralMsg = Resources.Confirm_BeforeDeletingProfiles;
                string strSingularCaption = Resources.Confirm_BeforeDeletingProfileCaption;
                string strSingularMsg = Resources.Confirm_BeforeDeletingProfile;
                string strCaption = (iCount > 1) ? strPluralCaption : strSingularCaption;
                string strConfirmText = (iCount > 1) ? strPluralMsg : strSingularMsg;

                // Only an explicit No cancels. Any other answer goes ahead with the deletion.
                if (Utilities.AskQuestion(this, strConfirmText, strCaption, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    return;
                }

                // Walks the selected indices from last to first.
                for (int i = iCount - 1; i >= 0; i--)
                {
                    int iIndex = listBoxProfiles.SelectedIndices[i];
                    if (iIndex == iActiveIndex)
                    {
                        bActiveDeleted = true;
                    }

                    // update profile list: need to remove the shared tag before modifying the array
                    object sProfile = m_ProfileList.RemoveSharedTag((string)listBoxProfiles.Items[iIndex]);
                    m_CondorSettings.SetSetting(eCondor_SettingID.CS_VRSProfileName, ref sProfile, 0, 0);
                }
            }
            
            // Refresh and rebuild run even when nothing was selected.
            m_ProfileList.Refresh();

            // If the active profile was deleted or none is active after Refresh, the result of
            // TryToSetProfileToDefault decides whether the rebuild selects the active item.
            // Otherwise it selects it. Example: active index 2 is among the deleted, so the
            // fallback result is used.
            bool bValue = (bActiveDeleted || (m_ProfileList.ActiveProfileIndex == -1)) ?
                m_ProfileList.TryToSetProfileToDefault() : true;
            InitializeProfileList(bValue);
        }

        /// <summary>
        /// Profiles are published first, then training data. Each step shows its own result, and
        /// training data is sent even when profile publishing failed.
        /// </summary>
        private void simpleButtonPublish_Click(object sender, EventArgs e)
        {
            PublishProfiles();
            PublishTrainingData();
            return;
        }

        private void listBoxProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableDisableButtons();
        }

        private void listBoxProfiles_DoubleClick(object sender, EventArgs e)
        {
            simpleButtonLoad_Click(sender, e);
        }

        /// <summary>
        /// A disabled button gets no mouse events, so the parent's MouseMove is used to find it
        /// with GetChildAtPoint in client coordinates. The hint is shown only for a visible,
        /// disabled Publish button matched by name; anything else hides it.
        /// </summary>
        private void UserControlProfileManager_MouseMove(object sender, MouseEventArgs e)
        {
            // Tooltips are disabled in non OEM mode
            if (m_OEMInstall)
            {
                SimpleButton childButton = GetChildAtPoint(new Point(e.X, e.Y)) as SimpleButton;
                if (childButton != null && childButton.Name.Equals("simpleButtonPublish") && childButton.Visible && !childButton.Enabled)
                {
                    ShowTooltipForDisabledButton(childButton);
                    return;
                }
                HideTooltipForDisabledButton();
            }
        }

        /// <summary>
        /// Leaving the control hides any manual hint and resets its identity.
        /// </summary>
        private void UserControlProfileManager_MouseLeave(object sender, EventArgs e)
        {
            HideTooltipForDisabledButton();
        }

        /// <summary>
        /// Hiding or showing the control also clears the manual hint.
        /// </summary>
        private void UserControlProfileManager_VisibleChanged(object sender, EventArgs e)
        {
            HideTooltipForDisabledButton();
        }

        #region IPersistentConfiguration

        /// <summary>
        /// Loads the admin configuration and discards the result.
        /// </summary>
        public void LoadSettings()
        {
            AdminConfig.Load();
        }

        /// <summary>
        /// Loads the configuration and saves it back unchanged.
        /// </summary>
        public void SaveSettings()
        {
            AdminConfig cfg = AdminConfig.Load();
            cfg.Save();
        }
        #endregion
    }
}
