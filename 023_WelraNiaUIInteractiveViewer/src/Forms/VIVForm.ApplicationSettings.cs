/*
 * Restores the viewer window's saved layout from _applicationSettings: the theme and quick access
 * toolbar, the ribbon's state and selected tab, the positions and sizes of the two control panels,
 * the message bar, the dock panel of each saved control group, and the image viewer's zoom and
 * banding. A call from another thread is first marshalled to the UI thread. When the settings are
 * defaults, the Flip group is also docked into the main control panel.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using WelraNia.UI.InteractiveViewer.Controls;
using WelraNia.UI.InteractiveViewer.Controls.Docking;
using WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup;
using WelraNia.UI.InteractiveViewer.Properties;
using WelraNia.UI.Common.SingleImageViewer;
using WelraNia.UI.Common.Utilities;
using WelraNia.Common;
using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Windows.Forms;

namespace WelraNia.UI.InteractiveViewer.Forms
{
    internal partial class VIVForm : RibbonForm, IVRSControlGroupView, IKeyboardActor
    {
        #region IVRSControlGroupView Implementation
        /// <summary>
        /// Applys the settings from the VIVApplicationSettings settings to this form and anyone else who needs it
        /// </summary>
        public void ApplyApplicationSettings()
        {
            // If we have to invoke do so here
            if (InvokeRequired)
            {
                // Invoke blocks until this same method has run on the UI thread, where
                // InvokeRequired is false, so the else branch does the work.
                ApplyApplicationSettingsCall call = new ApplyApplicationSettingsCall(ApplyApplicationSettings);
                Invoke(call);
            }
            else
            {
                InitializeThemes();
                // Modify the Appearance Relative to the Settings that were taken from the Registry
                UpdateQuickAccessToolbar();
                
                // Set the minimum size of this window
                MinimumSize = new Size(800, 600);
                
                VIVRibbon.Minimized = _applicationSettings.IsRibbonMinimized;
                // The saved index is used only when it names an existing page; with 3 pages, an
                // index of 3 or -1 leaves the current tab selected.
                if (VIVRibbon.Pages.Count > _applicationSettings.SelectedTabIndex && _applicationSettings.SelectedTabIndex >= 0)
                {
                    VIVRibbon.SelectedPage = VIVRibbon.Pages[_applicationSettings.SelectedTabIndex];   
                }

                ControlPanel.Location = _applicationSettings.ImageQualityControl1Location;
                ControlPanel.Size = _applicationSettings.ImageQualityControl1Size;
                
                MoreControlPanel.Expanded = _applicationSettings.ImageQualityControl2Expanded;
                if (_applicationSettings.ImageQualityControl2Expanded)
                {
                    MoreControlPanel.Location = _applicationSettings.ImageQualityControl2Location;
                    MoreControlPanel.Size = _applicationSettings.ImageQualityControl2Size;
                }

                MsgBar3DContainer.Visible = _applicationSettings.MessageBarVisible;
                // Keeps the toggle button's pressed state in step with the bar's visibility.
                barItem_MsgBar.Down = _applicationSettings.MessageBarVisible;
                                
                // Walks the saved list from last to first; each docked panel is inserted at index
                // 0 of its container, so the groups end up in the saved list's order.
                for (int i = _applicationSettings.VRSControlGroupInfoList.Count - 1; i >= 0; i--)
                {
                    VRSControlGroupInfo groupInfo = _applicationSettings.VRSControlGroupInfoList[i];
                    VRSControlGroupDockPanel dockPanel = Manager.DockManager.GetDockPanel(groupInfo.GroupType);
                    
                    // Every saved group gets its state, collapsed flag and location before any
                    // docking below.
                    dockPanel.State = groupInfo.State;
                    dockPanel.Collapsed = groupInfo.Minimize;
                    dockPanel.Location = groupInfo.GroupLocation;
                    if (groupInfo.State == DockPanelState.Docked)
                    {
                        if (groupInfo.ParentType == ParentType.ControlPanel)
                        {
                            Manager.DockManager.DoDockPanel(dockPanel, ControlPanel.DockPanelContainer, /*Index*/ 0);
                            dockPanel.ShowPanel();
                        }
                        else
                        {
                            Manager.DockManager.DoDockPanel(dockPanel, MoreControlPanel.DockPanelContainer, /*Index*/ 0);
                            dockPanel.ShowPanel();
                        }
                    }
                    else if (groupInfo.State == DockPanelState.Hidden)
                    {
                        // A hidden panel is only shown, without being docked into either control
                        // panel.
                        dockPanel.ShowPanel();
                    }

                    // Only the Straighten group carries the grid-lines setting, so its group is
                    // cast to StraightenGroup.
                    if (dockPanel.VRSControlGroupType == ControlGroupType.Straighten)
                    {
                        ((StraightenGroup)dockPanel.VRSControlGroup).ShowGrid = groupInfo.GridLines;
                    }
                }

                // Apply the ImageViewer settings
                bool oldValue = singleImageViewer.RestrictUpdateZoomMode;
                // RestrictUpdateZoomMode is lifted while the saved zoom is applied and put back to
                // its earlier value afterwards.
                singleImageViewer.RestrictUpdateZoomMode = false;
                singleImageViewer.ZoomMode = _applicationSettings.ZoomMode;
                if (_applicationSettings.ZoomMode == ZoomMode.ZoomScale)
                {
                    try
                    {
                        // A saved scale that the viewer rejects with an exception is ignored,
                        // leaving the zoom mode set above.
                        singleImageViewer.ZoomScale = _applicationSettings.ZoomScale;
                    }
                    catch (Exception)
                    {
                    }
                }
                singleImageViewer.OptionsBehavior.AllowPan = true;
                singleImageViewer.BandingMode = _applicationSettings.BandingMode;
                singleImageViewer.RestrictUpdateZoomMode = oldValue;

                
                if (_applicationSettings.IsDefaultSettings)
                {
                    // This runs after the saved groups are docked, so Flip is inserted at index 0,
                    // ahead of them.
                    VRSControlGroupDockPanel dockPanel = Manager.DockManager.GetDockPanel(ControlGroupType.Flip);
                    Manager.DockManager.DoDockPanel(dockPanel, ControlPanel.DockPanelContainer, /*Index*/ 0);
                    dockPanel.ShowPanel();
                }
            }
        }
        #endregion
    }
}
