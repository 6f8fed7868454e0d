/*
 * Turns disposition requests from the ribbon buttons and the control panel into one
 * control-value-changed event, binds the ribbon disposition items to the manager's button info,
 * and routes keyboard input. Key presses reach ProcessCmdKey, which first lets open drop-down key
 * tips claim them, then hands them to the shared ShortcutKeysManager with this form as actor
 * (HandleKeyboardAction), and otherwise falls back to the base form. Keys raised by the image
 * viewer go through the same manager with SIVShortcutKeyActor, whose PerformKeyboardAction event
 * drives scrolling, crop release and rotation. InitShortcutKeys must run after the designer
 * controls exist, because it writes shortcuts onto btnUndo, btnRedo, btnOrigSettings,
 * barItem_MsgBar and the status bar. GetHelpID picks a help topic from the cursor position and the
 * selected ribbon page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTab;

using WelraNia.Common;
using WelraNia.Common.UI;
using WelraNia.Common.UI.UndoRedo;
using Galtarix.Eclipse.Toolkit;
using WelraNia.UI.Common.SingleImageViewer;
using WelraNia.UI.Common.SingleImageViewer.Common;
using WelraNia.UI.Common.Utilities;
using WelraNia.UI.InteractiveViewer.Controls;
using WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup;
using WelraNia.UI.InteractiveViewer.Modes;
using WelraNia.UI.InteractiveViewer.Utils;
using WelraNia.UI.Tray;

using Keys = System.Windows.Forms.Keys;
using ButtonClickedEventArgs = WelraNia.UI.InteractiveViewer.Controls.ButtonClickedEventArgs;
using Font = System.Drawing.Font;
using CollectionChangeEventArgs = System.ComponentModel.CollectionChangeEventArgs;
using HorzAlignment = DevExpress.Utils.HorzAlignment;
using Point = System.Drawing.Point;
using Control = System.Windows.Forms.Control;
using Message = System.Windows.Forms.Message;

namespace WelraNia.UI.InteractiveViewer.Forms
{
    /// <summary>
    /// Implements the InteractiveViewer class
    /// </summary>
    internal partial class VIVForm : RibbonForm, IVRSControlGroupView, IKeyboardActor
    {
        #region Private Variables

        private VIVManager m_oVIVMan;
        int m_nControlTopInMinRibbon;
        EventHandler<MouseClickEventArgs> m_evtMouseClickFilter_MouseClick;
        bool? m_bUseMMF = null;
        private bool m_bShown = false;
        private bool m_bAdhocScan;
        VivApplicationSettings _applicationSettings;
        private KeyDownFilter m_oKeyDownFilter;
        /// <summary>
        /// Set by the field initializer, so the instance is available before any constructor body
        /// or event handler of this form runs.
        /// </summary>
        private VIVApplicationResources m_oOEMResources = VIVApplicationResources.GetInstance();
        #endregion

        bool m_bPanelStraightenWiredOnce = false;

        #region Designer Controls

        private IContainer components;
        private RibbonControl VIVRibbon;
        private RibbonPage pageImageQuality;
        private PanelControl clientPanel;
        private RibbonPage pageResources;
        private RibbonPageGroup groupDeskewCrop;
        private RibbonPageGroup groupBlankPage;
        private RibbonPageGroup groupClarity;
        private RibbonPageGroup groupBW;
        private RibbonPageGroup groupColor;
        private RibbonPageGroup groupManualAdjustment;
        private RibbonPageGroup groupScanner;
        private RibbonPageGroup groupReset;
        private RibbonPageGroup pageSupport;
        private RibbonPageGroup groupGaltarix;
        private RibbonPageGroup groupThemes;
        private ApplicationMenu appMenu;
        private BarButtonItem btnDispositionApplyToBatch;
        private BarButtonItem btnDispositionSave;
        private BarButtonItem btnDispositionCancel;
        private BarButtonItem btnDispositionStop;
        private BarButtonItem btnDispositionTrain;
        private BarButtonItem btnDispositionApplyToPage;
        private BarButtonItem chkAutoDeskew;
        private BarCheckItem chkAutoCrop;
        private BarCheckItem chkAutoRotate;
        private BarButtonItem btnSetupBlankPage;
        private PopupMenu popupBlankPageAction;
        private BarCheckItem chkDeleteBlankPage;
        private BarCheckItem chkDetectBlankPage;
        private BarButtonItem btnBrightCont;
        private BarCheckItem chkAutoBrightness;
        private BarButtonItem chkAutoContrast;
        private BarButtonItem btnLineWeight;
        private BarButtonItem btnSpeckleFilter;
        private BarButtonItem chkHalftonePics;
        private BarButtonItem chkDetectColor;
        private BarButtonItem chkBckgrndSmooth;
        private BarButtonItem btnDriverSettings;
        private BarButtonItem btnOrigSettings;
        private BarButtonItem btnStraighten;
        private BarButtonItem btnCrop;
        private BarCheckItem chkConvertToBW;
        private BarCheckItem chkConvertToGrayscale;
        private BarCheckItem chkConvertToColor;
        private BarButtonItem chkDelete;
        private BarButtonItem btnHelp;
        private BarButtonItem btnAbout;
        private BarButtonItem btnLearnMore;
        private DefaultLookAndFeel vivLookAndFeel;
        private BarButtonItem btnExpandCollapseRibbon;
        private BarStaticItem barSeparator;
        private BarButtonItem btnSaveProfile;
        private BarButtonItem btnSaveProfileAs;
        private BarButtonItem btnOrganizeProfile;
        private BarEditItem cboProfiles;
        private RepositoryItemComboBox cboEditProfiles;
        private BarButtonItem btnUndo;
        private BarButtonItem btnRedo;
        private VRSControlPanel ControlPanel;
        private PopupMenu popupAutoContrast;
        private PopupMenu popupHalfttonePictures;
        private PopupMenu popupDetectColor;
        private PopupMenu popupBckgrndSmooth;
        private PanelControl MainWorkspacePanel;
        private GaltarixRibbonStatusBar DorvolinStatusBar;
        private BarButtonItem barItem_MsgBar;
        private BarStaticItem barStaticItem_Scanner;
        private BarStaticItem barStaticItem_BOR;
        private BarStaticItem barStaticItem_Confidence;
        private BarStaticItem barStaticItem_Size;
        private BarStaticItem barStaticItem_Brightness;
        private BarStaticItem barStaticItem_Contrast;
        private BarStaticItem barStaticItem_Skew;
        private BarStaticItem barStaticItem_Color;
        private BarStaticItem barStaticItem_Speckles;
        private PanelControl panelControlSIVBound;
        private XtraTabControl MsgBar3DContainer;
        private XtraTabPage MsgBarContainer;
        private XtraTabControl SIV3DContainer;
        private XtraTabPage SIVContainer;
        private System.Windows.Forms.Timer timerFormFadeIn;
        private WelraNia.UI.InteractiveViewer.Controls.MessageBar MsgBar;
        internal WelraNia.UI.Common.SingleImageViewer.SingleImageViewer singleImageViewer;
        private SIV_HScrollBar siV_HScrollBar;
        private ScrollBarManager scrollBarManager;
        private VScrollBarEx siV_VScrollBar;
        private VRSControlPanel MoreControlPanel;
        private VrsMiniToolbar siV_Toolbar;
        private BarStaticItem barStaticItem_ColorDetect;
        private PopupControlContainer popupControlContainerUndo;
        private UndoRedoMenu UndoMenu;
        private PopupControlContainer popupControlContainerRedo;
        private UndoRedoMenu RedoMenu;
        private PopupMenu popupAutoDeskew;
        private BarCheckItem chkDeskewByPage;
        private BarCheckItem chkDeskewByContent;
        private BarCheckItem chkMergeSides;
        private GalleryDropDown galleryDropDown_MergeSides_MaxPaperSize;
        private ToolTipController toolTipController;
        private BarCheckItem chkEdgeCleanup;
        private BarCheckItem chkFillEdge;
        private BarCheckItem chkHoleFill;
        private SkinRibbonGalleryBarItem barSkinGallery_Resources_Theme;

        #endregion

        #region component menu

        /// <summary>
        /// Maps the button type to the matching control ID and raises the change event with a null
        /// value. Any type not in the switch leaves VRSControlID.None, and the event is still
        /// raised with that ID. The sender is not used.
        /// </summary>
        private void PerformDispositionButtonClick(object sender, ButtonType buttonType)
        {
            VRSControlID cntrlID = VRSControlID.None;

            switch (buttonType)
            {
                case ButtonType.ApplyToBatch:   cntrlID = VRSControlID.ApplyToBatch;  break;
                case ButtonType.ApplyToPage:    cntrlID = VRSControlID.ApplyToPage;   break;
                case ButtonType.Save:           cntrlID = VRSControlID.Save;          break;
                case ButtonType.Cancel:         cntrlID = VRSControlID.Cancel;        break;
                case ButtonType.Stop:           cntrlID = VRSControlID.Stop;          break;
                case ButtonType.Train:          cntrlID = VRSControlID.Train;         break;
            }

            // Disposition actions carry no value, so the value argument is null.
            VRSControlValueChangedEventArgs args = new VRSControlValueChangedEventArgs(cntrlID, null);
            RaiseControlValueChangedEvent(args);
        }

        /// <summary>
        /// Control-panel clicks and the six ribbon item handlers below all end in
        /// PerformDispositionButtonClick, so both entry points raise the same event.
        /// </summary>
        private void VRSControlsPanel_DispositionButtonClicked(object sender, ButtonClickedEventArgs e)
        {
            PerformDispositionButtonClick(sender, e.Button.Type);
        }

        private void btnDispositionApplyToPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            PerformDispositionButtonClick(sender, ButtonType.ApplyToPage);
        }

        private void btnDispositionApplyToBatch_ItemClick(object sender, ItemClickEventArgs e)
        {
            PerformDispositionButtonClick(sender, ButtonType.ApplyToBatch);
        }

        private void btnDispositionSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            PerformDispositionButtonClick(sender, ButtonType.Save);
        }

        private void btnDispositionCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            PerformDispositionButtonClick(sender, ButtonType.Cancel);
        }

        private void btnDispositionStop_ItemClick(object sender, ItemClickEventArgs e)
        {
            PerformDispositionButtonClick(sender, ButtonType.Stop);
        }

        private void btnDispositionTrain_ItemClick(object sender, ItemClickEventArgs e)
        {
            PerformDispositionButtonClick(sender, ButtonType.Train);
        }

        /// <summary>
        /// For each of the six ribbon disposition items, fetches the manager's ButtonManager for
        /// that type and rebinds the item to it; a type with no info is skipped and keeps whatever
        /// was bound before. The panel's own disposition bar is then refreshed for the current
        /// mode.
        /// </summary>
        private void UpdateAvailableDispositionButtons()
        {
            UpdateDispositionBarButtonItem(btnDispositionApplyToBatch, Manager.GetButtonInfo(ButtonType.ApplyToBatch));
            UpdateDispositionBarButtonItem(btnDispositionApplyToPage, Manager.GetButtonInfo(ButtonType.ApplyToPage));
            UpdateDispositionBarButtonItem(btnDispositionSave, Manager.GetButtonInfo(ButtonType.Save));
            UpdateDispositionBarButtonItem(btnDispositionCancel, Manager.GetButtonInfo(ButtonType.Cancel));
            UpdateDispositionBarButtonItem(btnDispositionStop, Manager.GetButtonInfo(ButtonType.Stop));
            UpdateDispositionBarButtonItem(btnDispositionTrain, Manager.GetButtonInfo(ButtonType.Train));

            ControlPanel.UpdateDispositionButtonsBar(Manager.Mode);
        }

        /// <summary>
        /// Binds the specified bar button item to the buttonInfo.
        /// When buttonInfo is null nothing is done. Otherwise the buttons
        /// held by buttonInfo are cleared and the bar button item is added.
        /// </summary>
        /// <param name="buttonItem">The bar button item to be bound</param>
        /// <param name="buttonInfo">The button information to bind the item to</param>
        private void UpdateDispositionBarButtonItem(BarButtonItem buttonItem, ButtonManager buttonInfo)
        {
            if (buttonInfo == null)
            {
                return;
            }
            // Clearing before adding means repeated calls leave exactly one bound item instead of
            // piling up copies of the same item.
            buttonInfo.ClearButtons();
            buttonInfo.AddButton(buttonItem);
        }
        #endregion

        #region Shortcut key manager
        /// <summary>
        /// Fetches the singleton on every access; no reference is cached in this form.
        /// </summary>
        internal ShortcutKeysManager SKManager
        {
            get { return ShortcutKeysManager.GetInstance(); }
        }

        /// <summary>
        /// Null until InitShortcutKeys creates it, so viewer key requests that arrive before then
        /// would reach the manager with a null actor.
        /// </summary>
        private SIVShortcutKeyActor SIVShortcutKeyActor
        {
            get;
            set;
        }

        internal eBandingMode BandingMode
        {
            get { return singleImageViewer.BandingMode; }
        }

        /// <summary>
        /// Loads the key map from the embedded resource text, then creates the viewer actor and
        /// applies shortcuts to ribbon and status bar items. The load must come first, because both
        /// Assign methods ask the manager for the key of each action.
        /// </summary>
        private void InitShortcutKeys()
        {
            // The using block disposes the StringReader once Load has read it.
            using (TextReader tr = new StringReader(Properties.Resources.VIVKeysMapping))
            {
                SKManager.Load(tr);   
            }
            SIVShortcutKeyActor = new SIVShortcutKeyActor();
            // Subscribing here connects viewer-originated actions to
            // SIVShortcutKeyActor_PerformKeyboardAction.
            SIVShortcutKeyActor.PerformKeyboardAction += SIVShortcutKeyActor_PerformKeyboardAction;

            AssignRibbonShortcutKeys();
            AssignStatusBarItemShorcutKeys();
        }

        protected void singleImageViewer_KeyboardActionRequested(object sender, KeyboardActionRequestEventArgs e)
        {
            // Cancel is the negation of ProcessCmdKeys, so it is true exactly when the manager did
            // not handle the keys for the viewer actor.
            e.Cancel = !SKManager.ProcessCmdKeys(SIVShortcutKeyActor, e.Keys);
        }

        /// <summary>
        /// Assign shortcut key for status bar item
        /// </summary>
        private void AssignStatusBarItemShorcutKeys()
        {
            // Unlike AssignRibbonShortcutKey, each key is passed to the status bar even when it is
            // Keys.None.
            AssignStatusBarItemShortcutKey(
                DorvolinRibbonStatusBarControlEnum.PageFit, KeyboardAction.PageFit);
            AssignStatusBarItemShortcutKey(
                DorvolinRibbonStatusBarControlEnum.VerticalFit, KeyboardAction.VerticalFit);
            AssignStatusBarItemShortcutKey(
                DorvolinRibbonStatusBarControlEnum.HorizontalFit, KeyboardAction.HorizontalFit);
            AssignStatusBarItemShortcutKey(
                DorvolinRibbonStatusBarControlEnum.FullSize, KeyboardAction.FulSize);
            AssignStatusBarItemShortcutKey(
                DorvolinRibbonStatusBarControlEnum.Pan, KeyboardAction.Pan);
            AssignStatusBarItemShortcutKey(
                DorvolinRibbonStatusBarControlEnum.ZoomOnRectangle, KeyboardAction.ZoomOnRectangle);
        }

        private void AssignStatusBarItemShortcutKey(DorvolinRibbonStatusBarControlEnum controlEnum, KeyboardAction action)
        {
            Keys shortcutkey = SKManager.GetRibbonShortcutKey(action);
            DorvolinStatusBar.SetBarItemShortcut(controlEnum, shortcutkey);
        }

        /// <summary>
        /// Assign shortcut key for ribbon item
        /// </summary>
        private void AssignRibbonShortcutKeys()
        {
            AssignRibbonShortcutKey(btnUndo, KeyboardAction.Undo);
            AssignRibbonShortcutKey(btnRedo, KeyboardAction.Redo);
            AssignRibbonShortcutKey(btnOrigSettings, KeyboardAction.ResetToOriginal);
            AssignRibbonShortcutKey(barItem_MsgBar, KeyboardAction.VIV_ShowHideMessageBar);
        }

        private void AssignRibbonShortcutKey(BarItem barItem, KeyboardAction action)
        {
            // Keys.None means no key is mapped for the action; in that case the item's existing
            // ItemShortcut is left as it is.
            Keys shortcutkey = SKManager.GetRibbonShortcutKey(action);
            if (shortcutkey != Keys.None)
            {
                barItem.ItemShortcut = new BarShortcut(shortcutkey);
            }
        }

        public string GetActorName()
        {
            // A fixed name that identifies this form as a keyboard actor.
            return "Global";
        }

        /// <summary>
        /// Zoom in and out run first in every state and do not return early, so control carries on
        /// into the later checks. With manual adjustments on, Help mode returns false for every
        /// action, including the profile keys. Otherwise crop, delete and colour-mode actions click
        /// their ribbon items. With adjustments off, those five actions return false. Profile
        /// actions 01 to 05 select profiles 1 to 5. Any other action reaching the end returns true
        /// even when nothing ran, and an exception is shown and reported as false.
        /// </summary>
        public bool HandleKeyboardAction(KeyboardAction action)
        {
            try
            {
                if (action == KeyboardAction.ZoomIn)
                {
                    singleImageViewer.ZoomIn();
                }
                else if (action == KeyboardAction.ZoomOut)
                {
                    singleImageViewer.ZoomOut();
                }

                if (ManualAdjustmentsEnabled)
                {
                    // This check sits after the zoom calls, so a zoom has already happened when
                    // false is returned here.
                    if (ModeType.Help.Equals(Manager.Mode.Type))
                    {
                        return false;
                    }
                    if (action == KeyboardAction.Crop)
                    {
                        // PerformClick runs the same item-click handler as a mouse click, so
                        // keyboard and mouse take one path.
                        btnCrop.PerformClick();
                    }
                    else if (action == KeyboardAction.Delete)
                    {
                        // Uses the Win32 focus handle rather than ActiveControl, so focus inside
                        // nested editors is also seen.
                        Control focusCtrl = GetFocusControl();
                        if (focusCtrl != null)
                        {
                            // When a text editor or its mask box has focus, Delete is reported as
                            // not handled, so it is not turned into a page delete while the user
                            // is editing text.
                            if (focusCtrl is TextEdit || focusCtrl is TextBoxMaskBox)
                            {
                                return false;
                            }
                        }
                        chkDelete.PerformClick();
                    }
                    else if (action == KeyboardAction.SwitchToBW)
                    {
                        chkConvertToBW.PerformClick();
                    }
                    else if (action == KeyboardAction.SwitchToGrayscale)
                    {
                        chkConvertToGrayscale.PerformClick();
                    }
                    else if (action == KeyboardAction.SwitchToColor)
                    {
                        chkConvertToColor.PerformClick();
                    }
                }
                else
                {
                    // These are the same five actions handled above; they are refused here because
                    // manual adjustments are off.
                    if (action == KeyboardAction.Crop ||
                        action == KeyboardAction.Delete ||
                        action == KeyboardAction.SwitchToBW ||
                        action == KeyboardAction.SwitchToGrayscale ||
                        action == KeyboardAction.SwitchToColor)
                    {
                        return false;
                    }
                }

                // Each profile action passes its number directly, e.g. Profiles_Select_03 calls
                // SelectProfile(3).
                if (action == KeyboardAction.Profiles_Select_01)
                {
                    SelectProfile(1);
                }
                else if (action == KeyboardAction.Profiles_Select_02)
                {
                    SelectProfile(2);
                }
                else if (action == KeyboardAction.Profiles_Select_03)
                {
                    SelectProfile(3);
                }
                else if (action == KeyboardAction.Profiles_Select_04)
                {
                    SelectProfile(4);
                }
                else if (action == KeyboardAction.Profiles_Select_05)
                {
                    SelectProfile(5);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Errors are reported to the user instead of propagating out of key processing,
                // and false marks the key as not handled.
                MsgBox.ShowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Only reacts to added BarItemLink elements; removals and other elements are ignored. Undo
        /// and redo links get fixed key tips, U and RD. Any other new link takes the first
        /// non-empty key tip among its item's links. For example, a new link whose item already has
        /// a link with key tip B also gets B.
        /// </summary>
        private void ItemLinks_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            if (e.Action == CollectionChangeAction.Add &&
                e.Element is BarItemLink)
            {
                BarItemLink link = e.Element as BarItemLink;
                // filter the keytips for undo and redo
                if (link.Item == btnUndo)
                {
                    link.KeyTip = "U";
                }
                else if (link.Item == btnRedo)
                {
                    link.KeyTip = "RD";
                }
                else
                {
                    // Stays empty when the link has no item or no link of the item has a key tip,
                    // so the new link is then given an empty key tip.
                    string itemKeyTip = string.Empty;
                    if(link.Item != null)
                    {
                        foreach (BarItemLink itemLnk in link.Item.Links)
                        {
                            if (!string.IsNullOrEmpty(itemLnk.KeyTip))
                            {
                                itemKeyTip = itemLnk.KeyTip;
                                break;
                            }
                        }
                    }                    
                    link.KeyTip = itemKeyTip;
                }
            }
        }

        /// <summary>
        /// The first switch, for scrolling and Escape, runs whatever the adjustment state. The
        /// second switch, for rotation, runs only when manual adjustments are enabled. Actions not
        /// listed in either switch do nothing here.
        /// </summary>
        void SIVShortcutKeyActor_PerformKeyboardAction(object sender, SIVActorKeyboardActionEventArgs e)
        {
            switch (e.Action)
            {
                case KeyboardAction action when action == KeyboardAction.ScrollLeft:
                    // The boolean picks the direction: true scrolls left here and up in the
                    // vertical case below; false scrolls right or down.
                    singleImageViewer.PerformHorizontalScrolling(true);
                    break;
                case KeyboardAction action when action == KeyboardAction.ScrollRight:
                    singleImageViewer.PerformHorizontalScrolling(false);
                    break;
                case KeyboardAction action when action == KeyboardAction.ScrollUp:
                    singleImageViewer.PerformVerticalScrolling(true);
                    break;
                case KeyboardAction action when action == KeyboardAction.ScrollDown:
                    singleImageViewer.PerformVerticalScrolling(false);
                    break;
                case KeyboardAction action when action == KeyboardAction.ScrollToTop:
                    singleImageViewer.ScrollToTop();
                    break;
                case KeyboardAction action when action == KeyboardAction.ScrollToBottom:
                    singleImageViewer.ScrollToBottom();
                    break;
                case KeyboardAction action when action == KeyboardAction.ScrollToLeftEdge:
                    singleImageViewer.ScrollToLeftEdge();
                    break;
                case KeyboardAction action when action == KeyboardAction.ScrollToRightEdge:
                    singleImageViewer.ScrollToRightEdge();
                    break;
                case KeyboardAction action when action == KeyboardAction.EscapeCommand:
                    // if the mode is cropping, launch ReleaseCropButton
                    if (singleImageViewer.BandingMode == WelraNia.Common.eBandingMode.CROP_MODE)
                    {
                        ReleaseCropButton();
                    }
                    break;
            }

            if (ManualAdjustmentsEnabled)
            {
                switch (e.Action)
                {
                    case KeyboardAction action when action == KeyboardAction.RotateLeft:
                        // Rotations click the mini toolbar buttons so they run the same handlers
                        // as a mouse click on the toolbar.
                        siV_Toolbar.Rotate90Left.PerformClick();
                        break;
                    case KeyboardAction action when action == KeyboardAction.RotateRight:
                        siV_Toolbar.Rotate90Right.PerformClick();
                        break;
                    case KeyboardAction action when action == KeyboardAction.Rotate180:
                        siV_Toolbar.Rotate180.PerformClick();
                        break;
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Key tip handling comes first: while key tips are shown, a key may be selecting a
            // drop-down item and must not also fire a shortcut.
            if (HandleKeyTipForEmptyDropDowns(keyData))
            {
                return true;
            }
            // Passing this form as actor makes the manager call HandleKeyboardAction; true stops
            // further processing of the key.
            if (SKManager.ProcessCmdKeys(this, keyData))
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Win32 GetFocus returns the handle of the window with keyboard focus in the calling
        /// thread's message queue, or zero when there is none.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern IntPtr GetFocus();

        private static Control GetFocusControl()
        {
            Control focusControl = null;
            IntPtr focusHandle = GetFocus();
            if (focusHandle != IntPtr.Zero)
            {
                // Control.FromHandle returns null when the handle does not belong to a Windows
                // Forms control, so callers must allow for null.
                focusControl = Control.FromHandle(focusHandle);
            }
            return focusControl;
        }
        #endregion

        #region Key Tip Handle
        /// <summary>
        /// For drop-down items which can show defined item, for example, chkAutoContrast
        /// we need to hide the keytip first, and then shows the drop-down, then
        /// shows the keytips for the drowdown item. However, for the drop-down items
        /// which don't have any items to show, for example, chkHalftonePics (the auto
        /// detect of halftone won't be shown if the current color is detected as black /white),
        /// we won't hide the key tips in such cases
        /// </summary>
        private bool HandleKeyTipForEmptyDropDowns(Keys keyData)
        {
            // Only active while the ribbon is showing key tips; otherwise normal shortcut handling
            // proceeds.
            if (!VIVRibbon.KeyTipManager.Show)
            {
    	        return false;
            }          
		
            // Appends the pressed key to the characters already typed. For example, filter A and
            // Keys.C give AC, which is compared with each drop-down key tip.
            string keyTip = VIVRibbon.KeyTipManager.FilterString + keyData.ToString();
            BarItemLink lnk = null;
            
            // First is for Contrast, second is for dither
            bool handled = true;

            // Each drop-down is tested only when enabled, so a disabled item never takes the key.
            // The first match wins and opens the control group tied to that item.
            if (chkAutoContrast.Enabled && IsDropDownKeyTipMatched(chkAutoContrast, keyTip, out lnk))
            {
                if (lnk != null)
                {
                    ShowVRSControlGroup(ControlGroupType.Contrast, lnk);
                }
            }
            else if (chkHalftonePics.Enabled && IsDropDownKeyTipMatched(chkHalftonePics, keyTip, out lnk))
            {
                if (lnk != null)
                {
                    ShowVRSControlGroup(ControlGroupType.Dither, lnk);                    
                }
            }
            else if (chkDetectColor.Enabled && IsDropDownKeyTipMatched(chkDetectColor, keyTip, out lnk))
            {
                if (lnk != null)
                {
                    ShowVRSControlGroup(ControlGroupType.Threshold, lnk);
                }
            }
            else if (chkBckgrndSmooth.Enabled && IsDropDownKeyTipMatched(chkBckgrndSmooth, keyTip, out lnk))
            {
                if (lnk != null)
                {
                    ShowVRSControlGroup(ControlGroupType.BackGroundSmoothing, lnk);
                }
            }
            else
            {
                handled = false;
            }

            if (handled)
            {
                // Hides the key tips and then queues an Escape keystroke to the active window.
                // This only happens for a handled key.
                VIVRibbon.KeyTipManager.HideKeyTips();
                SendKeys.Send("{ESC}");                
            }
            return handled;
        }

        /// <summary>
        /// Scans the ribbon's current key tip items for a drop-down button whose key tip equals
        /// keyTip exactly (case-sensitive) and whose caption equals the bar item's caption,
        /// ignoring case in the current culture. Returns the first match with its button link and
        /// returns false with a null link when nothing matches.
        /// </summary>
        private bool IsDropDownKeyTipMatched(BarItem barItem, string keyTip, out BarItemLink lnk)
        {
            lnk = null;
            foreach (ISupportRibbonKeyTip item in Ribbon.KeyTipManager.Items)
            {
                if (item is DropDownButtonKeyTipItem &&
                    keyTip.Equals(item.ItemKeyTip) &&
                    barItem.Caption.Equals(item.ItemCaption, StringComparison.CurrentCultureIgnoreCase))
                {
                    lnk = (item as DropDownButtonKeyTipItem).ButtonLink;
                    return true;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Gets the Help file ID which is based on the current selected tab
        /// </summary>
        /// <returns>The integer presentation of the help topic</returns>
        private VivHelpTopic GetHelpID()
        {
            // Welcome is the fallback when the cursor is not on the application button and either
            // no page is selected or the page index is neither 0 nor 1.
            VivHelpTopic helpID = VivHelpTopic.Topic_Welcome;

            if (ApplicationButtonIsHovered())
            {
                helpID = VivHelpTopic.Topic_ResourcesRibbon_Application;
            }
            else if (null != Ribbon.SelectedPage)
            {
                // Page index 0 maps to the image quality topic and index 1 to the resources topic.
                switch (Ribbon.SelectedPage.PageIndex)
                {
                    case 0:
                        helpID = VivHelpTopic.Topic_ImageQualityRibbon;
                        break;
                    case 1:
                        helpID = VivHelpTopic.Topic_ResourcesRibbon;
                        break;
                }
            }

            return helpID;
        }

        private bool ApplicationButtonIsHovered()
        {
            Point position = new Point();
            // GetCursorPos yields screen coordinates; PointToClient converts them to form client
            // coordinates before the ribbon hit test. The return value of GetCursorPos is not
            // checked.
            GetCursorPos(out position);
            RibbonHitInfo hitInfo = Ribbon.CalcHitInfo(PointToClient(position));
            return (hitInfo.HitTest == RibbonHitTest.ApplicationButton);
        }

        /// <summary>
        /// Win32 GetCursorPos fills the point with the cursor position in screen coordinates.
        /// </summary>
        [DllImport("user32.dll")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        public static extern bool GetCursorPos(out Point pt);
    }
}
