/*
 * Builds the viewer form, binds it to a VIVManager's dock containers and ImageUpdated event, and
 * shows, hides and restores it with window, ribbon and panel settings kept in
 * _applicationSettings. Closing becomes a hide unless Terminating is set, and OnBeforeHide saves
 * the settings on both paths. Ribbon buttons open VRSControlGroup dock panels through
 * ShowVRSControlGroup, either below the button or where the panel was last docked. The quick
 * access toolbar round-trips as a comma-separated list of item IDs, and the profile name shows a
 * trailing asterisk when changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using WelraNia.Common;
using WelraNia.UI.Common.Utilities;
using WelraNia.UI.InteractiveViewer.Controls.Docking;
using WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup;
using WelraNia.UI.InteractiveViewer.Utils;

namespace WelraNia.UI.InteractiveViewer.Forms
{
    /// <summary>
    /// The form's start, its link to the VIVManager, showing and hiding, and the handlers the
    /// designer wires.
    /// </summary>
    internal partial class VIVForm
    {
        // Maps the toolkit controls to the ribbon buttons that show them
        private Dictionary<VRSControlID, BarBaseButtonItem> m_RibbonBarItems = new Dictionary<VRSControlID, BarBaseButtonItem>();

        public VIVForm()
        {
            // InitializeComponent must come first, because every following step touches controls
            // it creates.
            InitializeComponent();

            _applicationSettings = VivApplicationSettings.GetInstance();

            // The mini toolbar is created here and handed to the single image viewer. OnBeforeHide
            // and minimizing hide it.
            siV_Toolbar = new VrsMiniToolbar();
            siV_Toolbar.ParentForm = this;
            singleImageViewer.MiniToolbar = siV_Toolbar;

            InitShortcutKeys();
            InitialSIVEvents();
            InitialStatusBarEvents();
            InitializeUndoRedo();
            // The handlers are wired before the ID map is filled; both steps run only here.
            InitializeRibbonItemEvents();
            MapVRSControlIDsToRibbonItems();
            InitializeNonControllerTooltips();

            m_oKeyDownFilter = new KeyDownFilter(this);
            // The message filter sees messages for every form on this thread. It stays installed
            // across hides and is removed only in VIVForm_FormClosing when Terminating is set.
            Application.AddMessageFilter(m_oKeyDownFilter);
        }

        #region Properties

        /// <summary>The VIVManager this form shows; the dock panels float over the client area
        /// and dock into the two control panels.</summary>
        public VIVManager Manager
        {
            get { return m_oVIVMan; }
            set
            {
                // Detaching from the previous manager stops its ImageUpdated from reaching this
                // form. Assigning null only detaches.
                if (m_oVIVMan != null)
                {
                    m_oVIVMan.ImageUpdated -= VIVMan_ImageUpdated;
                }
                m_oVIVMan = value;
                if (m_oVIVMan != null)
                {
                    // Undocked panels float over clientPanel, and the two control panels are
                    // registered as places they can dock.
                    m_oVIVMan.DockManager.NoneDockContainer = clientPanel;
                    m_oVIVMan.DockManager.RegisterDockContainer(ControlPanel.DockPanelContainer);
                    m_oVIVMan.DockManager.RegisterDockContainer(MoreControlPanel.DockPanelContainer);
                    m_oVIVMan.ImageUpdated += VIVMan_ImageUpdated;
                }
            }
        }

        /// <summary>True while the application exits: only then does closing really close the form.</summary>
        public bool Terminating { get; set; }

        /// <summary>True once a toolkit setting changed since the form was shown.</summary>
        public bool SettingsChanged { get; set; }

        /// <summary>Rotate, crop, colour switch and delete are open when the toolkit allows rotation.</summary>
        internal bool ManualAdjustmentsEnabled
        {
            get
            {
                // False when there is no manager or no image manager, so callers need no separate
                // null checks.
                return Manager != null && Manager.VRSImageManager != null
                    && Manager.VRSImageManager.RelativeRotateAngle.Enabled;
            }
        }

        #endregion

        #region Show and hide

        /// <summary>Shows the form on the toolkit's current page.</summary>
        public void ShowForm(IWin32Window owner)
        {
            // Calls the image-updated handler directly, so the form shows the current image before
            // it appears, even without an ImageUpdated event.
            SettingsChanged = false;
            VIVMan_ImageUpdated(this, EventArgs.Empty);
            if (!Visible)
            {
                // The owner changes only while the form is hidden and only to a Form. Any other
                // IWin32Window is ignored.
                if (owner != null && owner != Owner && owner is Form)
                {
                    Owner = (Form)owner;
                }
                Show();
            }
            // Restores a minimized window even when it is already visible, so ShowForm always
            // brings it up.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            Activate();
            SetFocusOnCurrentViewer();
        }

        /// <summary>Saves the window, ribbon, panels and viewer settings before the form hides.</summary>
        public void OnBeforeHide()
        {
            siV_Toolbar.HideToolBar();
            _applicationSettings.WindowState = WindowState;
            // Bounds are stored only in the Normal state, so a maximized window does not overwrite
            // the restored size and location.
            if (WindowState == FormWindowState.Normal)
            {
                _applicationSettings.Location = Location;
                _applicationSettings.Size = Size;
            }
            _applicationSettings.IsRibbonMinimized = VIVRibbon.Minimized;
            // IndexOf returns -1 when no page is selected, and that value is stored as is.
            _applicationSettings.SelectedTabIndex = VIVRibbon.Pages.IndexOf(VIVRibbon.SelectedPage);
            _applicationSettings.QuickAccessToolbar = GetQATButtons();
            _applicationSettings.MessageBarVisible = barItem_MsgBar.Down;
            _applicationSettings.ImageQualityControl1Location = ControlPanel.Location;
            _applicationSettings.ImageQualityControl1Size = ControlPanel.Size;
            _applicationSettings.ImageQualityControl2Expanded = MoreControlPanel.Expanded;
            _applicationSettings.ImageQualityControl2Location = MoreControlPanel.Location;
            _applicationSettings.ImageQualityControl2Size = MoreControlPanel.Size;
            _applicationSettings.ZoomMode = singleImageViewer.ZoomMode;
            _applicationSettings.ZoomScale = singleImageViewer.ZoomScale;
            _applicationSettings.BandingMode = singleImageViewer.BandingMode;
            _applicationSettings.Theme = vivLookAndFeel.LookAndFeel.SkinName;

            // The list is rebuilt from scratch. Only visible panels are stored; Float and Normal
            // states are saved as Hidden, and anything not in MoreControlPanel counts as
            // ControlPanel.
            _applicationSettings.VRSControlGroupInfoList.Clear();
            foreach (VRSControlGroupDockPanel dockPanel in Manager.DockManager.GetPanels())
            {
                if (!dockPanel.Visible)
                {
                    continue;
                }
                VRSControlGroupInfo groupInfo = new VRSControlGroupInfo();
                groupInfo.GroupType = dockPanel.VRSControlGroupType;
                groupInfo.State = dockPanel.State == DockPanelState.Docked ? DockPanelState.Docked : DockPanelState.Hidden;
                groupInfo.Minimize = dockPanel.Collapsed;
                groupInfo.GroupLocation = dockPanel.Location;
                groupInfo.ParentType = dockPanel.DockContainer == MoreControlPanel.DockPanelContainer ? ParentType.MoreControlPanel : ParentType.ControlPanel;
                if (dockPanel.VRSControlGroup is StraightenGroup)
                {
                    // Grid lines are saved only for the Straighten group.
                    groupInfo.GridLines = ((StraightenGroup)dockPanel.VRSControlGroup).ShowGrid;
                }
                _applicationSettings.VRSControlGroupInfoList.Add(groupInfo);
            }
            _applicationSettings.SaveSettings();
            // The theme is also written through RegUtil, which InitializeThemes reads before the
            // stored setting.
            new RegUtil().Theme = vivLookAndFeel.LookAndFeel.SkinName;
        }

        private void VIVForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without Terminating, the close is cancelled and the form only hides, so it keeps its
            // state for the next ShowForm.
            if (!Terminating)
            {
                e.Cancel = true;
                // Saved while shown: a hidden form's panels all read as hidden
                OnBeforeHide();
                Hide();
            }
            else
            {
                if (Visible)
                {
                    // Ending while shown: the settings are saved as on a hide
                    OnBeforeHide();
                }
                // Removed only here, on the real close, because hidden forms still handle keys
                // when shown again.
                Application.RemoveMessageFilter(m_oKeyDownFilter);
            }
        }

        private void VIVForm_Load(object sender, EventArgs e)
        {
            // Location and size are applied only when they differ from the defaults, so the
            // designer's placement stays on first run.
            if (BaseApplicationSettings.DefaultLocation != _applicationSettings.Location)
                Location = _applicationSettings.Location;
            if (BaseApplicationSettings.DefaultSize != _applicationSettings.Size)
                Size = _applicationSettings.Size;
            // A window saved as minimized opens Normal, so the form never starts hidden in the
            // taskbar.
            WindowState = _applicationSettings.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : _applicationSettings.WindowState;
            UpdateAvailableDispositionButtons();
            UpdateStatusBar();
            // Starts fully transparent; each timer tick adds 0.1, so it becomes fully visible
            // after about ten ticks.
            Opacity = 0;
            timerFormFadeIn.Start();
        }

        private void timerFormFadeIn_Tick(object sender, EventArgs e)
        {
            // Math.Min caps the opacity at 1, so an overshoot from adding 0.1 repeatedly still
            // stops the timer.
            Opacity = Math.Min(1, Opacity + 0.1);
            if (Opacity >= 1)
            {
                timerFormFadeIn.Stop();
                m_bShown = true;
            }
        }

        private void VIVForm_Deactivate(object sender, EventArgs e)
        {
            // A panel shown below its ribbon button goes away with the focus
            VRSControlGroupDockPanel dockPanel = Manager.DockManager.GetCurrentAttachedPanel();
            if (dockPanel != null && dockPanel.State == DockPanelState.Normal)
            {
                dockPanel.HidePanel();
            }
        }

        private void VIVForm_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                // The mini toolbar is a separate surface, so it is hidden when the form minimizes.
                siV_Toolbar.HideToolBar();
            }
        }

        private void VIVForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Marking the request handled stops it from passing on to default help handling.
            hlpevent.Handled = true;
            VIVHelpManager.GetInstance().ShowHelp(GetHelpID(), this);
        }

        /// <summary>
        /// Gives the form's shortcut keys, then the viewer's, first look at a key pressed while
        /// the form is active, unless an editor has the focus; true when a shortcut took it.
        /// </summary>
        internal bool HandleKeys(Keys key)
        {
            // Keys are ignored while the form is hidden or another form is active.
            if (!Visible || ActiveForm != this)
            {
                return false;
            }
            Control focusCtrl = this;
            // Walks down from the form through the child that contains focus until it reaches the
            // focused control. The result is null if the chain ends.
            while (focusCtrl != null && !focusCtrl.Focused)
            {
                focusCtrl = focusCtrl.Controls.Cast<Control>().FirstOrDefault(c => c.ContainsFocus);
            }
            // Text boxes, combo boxes and up-down editors keep their keys, so typing into them
            // does not trigger shortcuts.
            if (focusCtrl is TextBoxBase || focusCtrl is ComboBox || focusCtrl is UpDownBase)
            {
                return false;
            }
            // Adds the modifiers held at call time, so Z pressed with Ctrl held is checked as
            // Ctrl+Z.
            Keys keyData = key | ModifierKeys;
            return SKManager.ProcessCmdKeys(SIVShortcutKeyActor, keyData);
        }

        #endregion

        #region Ribbon

        /// <summary>Shows the settings panel of a group: below the clicked button unless it is
        /// docked or floating already; a shown panel flashes.</summary>
        internal void ShowVRSControlGroup(ControlGroupType groupType, BarItemLink link)
        {
            VRSControlGroupDockPanel dockPanel = Manager.DockManager.GetDockPanel(groupType);
            // A visible panel is activated and flashed instead of moved.
            if (dockPanel.Visible)
            {
                dockPanel.Activated = true;
                dockPanel.Flash(2);
                return;
            }
            // Only a panel that is neither docked nor floating is placed under the cursor.
            if (dockPanel.State != DockPanelState.Docked && dockPanel.State != DockPanelState.Float)
            {
                dockPanel.State = DockPanelState.Normal;
                Point location = clientPanel.PointToClient(Cursor.Position);
                // X is clamped into the client panel. For example, with a width of 800, a panel
                // width of 250 and a cursor at 700, X is min(700, 550) = 550; a negative cursor X
                // gives 0.
                dockPanel.Location = new Point(Math.Max(0, Math.Min(location.X, clientPanel.Width - dockPanel.Width)), 0);
            }
            dockPanel.ShowPanel();
        }

        private void btnSetupBlankPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowVRSControlGroup(ControlGroupType.BlankPageSettings, e.Link);
        }

        private void btnBrightCont_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowVRSControlGroup(ControlGroupType.BrightnessContrast, e.Link);
        }

        private void btnLineWeight_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowVRSControlGroup(ControlGroupType.LineWeight, e.Link);
        }

        private void btnSpeckleFilter_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowVRSControlGroup(ControlGroupType.SpeckleFilter, e.Link);
        }

        private void btnStraighten_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowVRSControlGroup(ControlGroupType.Straighten, e.Link);
        }

        // The drop-downs of these buttons hold no items: opening one shows the group's panel
        private void popupAutoContrast_BeforePopup(object sender, CancelEventArgs e)
        {
            // Cancelling stops the empty drop-down from opening; the group panel is shown instead,
            // with no link.
            e.Cancel = true;
            ShowVRSControlGroup(ControlGroupType.Contrast, null);
        }

        private void popupHalfttonePictures_BeforePopup(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            ShowVRSControlGroup(ControlGroupType.Dither, null);
        }

        private void popupDetectColor_BeforePopup(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            ShowVRSControlGroup(ControlGroupType.Threshold, null);
        }

        private void popupBckgrndSmooth_BeforePopup(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            ShowVRSControlGroup(ControlGroupType.BackGroundSmoothing, null);
        }

        private void btnHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            VIVHelpManager.GetInstance().ShowHelp(GetHelpID(), this);
        }

        private void btnAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The using block disposes the dialog once the modal call returns.
            using (AboutDialog aboutDialog = new AboutDialog(m_oOEMResources))
            {
                aboutDialog.ShowDialog(this);
            }
        }

        private void btnLearnMore_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Opens the support site with the shell. Any failure is logged and shown instead
                // of propagating.
                System.Diagnostics.Process.Start(m_oOEMResources.TechSupportSite);
            }
            catch (Exception ex)
            {
                Debugger.Instance.Log(this, ex);
                MsgBox.ShowException(ex);
            }
        }

        /// <summary>Opens the administration console on its profiles panel.</summary>
        private void btnOrganizeProfile_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Hands the toolkit settings, this form as owner, the current skin and the
                // manager's update method to the console.
                AppStartupOptions startupOptions = new AppStartupOptions(ToolkitManager.CondorSettings, this,
                    vivLookAndFeel.LookAndFeel.SkinName, Manager.SettingsUpdateMethod);
                WelraNia.Administration.Console.VACInvoker.GetInstance().Run(startupOptions);
            }
            catch (Exception ex)
            {
                Debugger.Instance.Log(this, ex);
                MsgBox.ShowException(ex);
            }
        }

        private void btnExpandCollapseRibbon_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Toggles the ribbon; VIVRibbon_MinimizedChanged copies the new state into the
            // settings object.
            VIVRibbon.Minimized = !VIVRibbon.Minimized;
        }

        private void VIVRibbon_MinimizedChanged(object sender, EventArgs e)
        {
            // Stored in memory only; it is written out when OnBeforeHide calls SaveSettings.
            _applicationSettings.IsRibbonMinimized = VIVRibbon.Minimized;
        }

        private void VIVRibbon_ShowCustomizationMenu(object sender, RibbonCustomizationMenuEventArgs e)
        {
            SetFocusOnCurrentViewer();
        }

        private void InitializeThemes()
        {
            barSkinGallery_Resources_Theme.GaltarixCustomizeSkinRibbonGallery();
            // The RegUtil theme wins, and the stored setting is used only when that is null. An
            // empty string applies no skin.
            string theme = new RegUtil().Theme ?? _applicationSettings.Theme;
            if (!string.IsNullOrEmpty(theme))
            {
                vivLookAndFeel.LookAndFeel.SetSkinStyle(theme);
            }
        }

        private void UpdateQuickAccessToolbar()
        {
            string quickAccessToolbar = _applicationSettings.QuickAccessToolbar;
            // No stored value leaves the designer's quick access toolbar unchanged.
            if (string.IsNullOrEmpty(quickAccessToolbar))
            {
                return;
            }
            VIVRibbon.Toolbar.ItemLinks.Clear();
            // Restores items by ID. For example, "12,15," gives 12 and 15, because the empty entry
            // is dropped; non-numbers and unknown IDs are skipped.
            foreach (string id in quickAccessToolbar.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int result;
                BarItem barItem = int.TryParse(id, out result) ? VIVRibbon.Items.FindById(result) : null;
                if (barItem != null)
                {
                    VIVRibbon.Toolbar.ItemLinks.Add(barItem);
                }
            }
        }

        private string GetQATButtons()
        {
            string text = string.Empty;
            foreach (BarItemLink itemLink in VIVRibbon.Toolbar.ItemLinks)
            {
                // Each ID is followed by a comma, as in "12,15,". With no links the result is
                // empty, which UpdateQuickAccessToolbar treats as "keep the defaults".
                text = text + itemLink.Item.Id.ToString() + ",";
            }
            return text;
        }

        /// <summary>Fills the merge-sides gallery with the paper sizes; the maximum one is checked.</summary>
        private void UpdatePaperGallery(IEnumerable<PaperSize> paperSizeList, double maxPaperSize)
        {
            // Requires the gallery to have at least one group. The items are rebuilt on each call.
            GalleryItemGroup group = galleryDropDown_MergeSides_MaxPaperSize.Gallery.Groups[0];
            group.Items.Clear();
            foreach (PaperSize paperSize in paperSizeList)
            {
                GalleryItem item = new GalleryItem();
                item.Caption = paperSize.ToString();
                item.Tag = paperSize;
                // Exact double equality decides the check mark, so only a size that converts to
                // exactly maxPaperSize is checked.
                item.Checked = Convert.ToDouble(paperSize) == maxPaperSize;
                group.Items.Add(item);
            }
        }

        #endregion

        #region Profiles

        private const string ProfileAsterisk = "*";

        /// <summary>Marks the shown profile name as changed.</summary>
        private void ShowAsteriskForCurrentProfile()
        {
            string name = GetProfileNameWithoutAsterisk();
            // An empty name gets no asterisk. Stripping before appending keeps at most one
            // asterisk: "Scan*" stays "Scan*".
            if (!string.IsNullOrEmpty(name))
            {
                cboProfiles.EditValue = name + ProfileAsterisk;
            }
        }

        private void HideAsteriskForCurrentProfile()
        {
            cboProfiles.EditValue = GetProfileNameWithoutAsterisk();
        }

        private string GetProfileNameWithoutAsterisk()
        {
            // A non-string EditValue counts as an empty name.
            string name = cboProfiles.EditValue as string ?? string.Empty;
            // Removes one trailing asterisk: "Scan*" gives "Scan", and "Scan**" gives "Scan*".
            return name.EndsWith(ProfileAsterisk) ? name.Substring(0, name.Length - ProfileAsterisk.Length) : name;
        }

        #endregion

        #region Message bar

        private void barItem_MsgBar_DownChanged(object sender, ItemClickEventArgs e)
        {
            // This handler and MsgBar3DContainer_VisibleChanged mirror each other: the button
            // drives the container, and the container's visibility writes back to the button.
            MsgBar3DContainer.Visible = barItem_MsgBar.Down;
        }

        private void MsgBar3DContainer_VisibleChanged(object sender, EventArgs e)
        {
            barItem_MsgBar.Down = MsgBar3DContainer.Visible;
        }

        private void MsgBar_HideButtonClicked(object sender, EventArgs e)
        {
            // Hiding the container this way also releases the ribbon button through the
            // VisibleChanged handler.
            MsgBar3DContainer.Visible = false;
        }

        #endregion
    }
}
