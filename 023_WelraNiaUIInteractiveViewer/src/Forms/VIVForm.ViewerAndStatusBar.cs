/*
 * Keeps the single image viewer and the ribbon status bar in step in both directions. Status bar
 * events for fit mode, zoom slider, zoom mode and zoom buttons are forwarded to the viewer. Viewer
 * events are mirrored back onto the status bar. Most handlers that drive the viewer first check
 * IsSIVAvailable, which needs normal view mode, a live viewer and a page with non-zero image size.
 * Crop and rotate requests are not applied here; they are raised as control value changes through
 * RaiseControlValueChangedEvent. UpdateSIVImage reloads the viewer and its page notifications when
 * the image manager reports an update, and InitialSIVEvents and InitialStatusBarEvents must run
 * before any of this syncing happens.
 */
#region Using statements

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using WelraNia.Common;
using WelraNia.UI.Common.SingleImageViewer;
using WelraNia.UI.Common.SingleImageViewer.Common;
using WelraNia.UI.Common.SingleImageViewer.ImageViewer;
using WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup;
using WelraNia.UI.InteractiveViewer.Properties;
using WelraNia.UI.InteractiveViewer.Utils;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using WelraNia.UI.Common.Utilities;
using ColorMode = Galtarix.Eclipse.Toolkit.ColorMode;
using ChangingEventArgs = DevExpress.XtraEditors.Controls.ChangingEventArgs;

#endregion

namespace WelraNia.UI.InteractiveViewer.Forms
{
    /// <summary>
    /// This form contains SingleImageViewer as the main View
    /// </summary>
    partial class VIVForm : RibbonForm, IVRSControlGroupView, IKeyboardActor
    {
        /// <summary>
        /// Subscribes the form to the viewer's events. Each call adds another set of handlers, so
        /// calling it twice makes every handler run twice per event.
        /// </summary>
        protected void InitialSIVEvents()
        {
            this.singleImageViewer.ImageFileLoaded += new EventHandler<EventArgs>(singleImageViewer_ImageFileLoaded);
            this.singleImageViewer.ZoomScaleChanged += new EventHandler<EventArgs>(singleImageViewer_ZoomScaleChanged);
            this.singleImageViewer.ZoomModeChanged += new EventHandler(singleImageViewer_ZoomModeChanged);
            this.singleImageViewer.ZoomOptionsChanged += new PropertyChangedEventHandler(singleImageViewer_ZoomOptionsChanged);
            this.singleImageViewer.BehaviorOptionsChanged += new PropertyChangedEventHandler(singleImageViewer_BehaviorOptionsChanged);
            this.singleImageViewer.ActiveFeatureChanged += new EventHandler(singleImageViewer_ActiveFeatureChanged);
            this.singleImageViewer.MiniToolbarItemClicked += new EventHandler<ToolbarItemClickedEventArgs>(singleImageViewer_MiniToolbarItemClicked);
            // The crop request comes from the inner ImageViewer, not the outer control. It is
            // forwarded as a CropRectangle value change rather than cropped here.
            this.singleImageViewer.ImageViewer.RequestCropping += new EventHandler<RequestCroppingEventArgs>(ImageViewer_RequestCropping);
            this.singleImageViewer.KeyboardActionRequested += new KeyboardActionEventHanlder(singleImageViewer_KeyboardActionRequested);
        }

        private void ImageViewer_RequestCropping(object sender, RequestCroppingEventArgs e)
        {
            VRSControlValueChangedEventArgs arg = new VRSControlValueChangedEventArgs(VRSControlID.CropRectangle, e.CropRectangle);
            RaiseControlValueChangedEvent(arg);
        }

        /// <summary>
        /// Subscribes the form to the status bar's events. As with InitialSIVEvents, repeated calls
        /// stack duplicate handlers.
        /// </summary>
        protected void InitialStatusBarEvents()
        {
            this.DorvolinStatusBar.ViewModeChanged += new EventHandler<ViewModeChangedEventArgs>(StatusBar_ViewModeChanged);
            this.DorvolinStatusBar.ZoomModeChanged += new EventHandler<ZoomModeChangedEventArgs>(StatusBar_ZoomModeChanged);
            this.DorvolinStatusBar.ZoomScaleChanged += new EventHandler<ZoomScaleChangedEventArgs>(StatusBar_ZoomScaleChanged);
            this.DorvolinStatusBar.FitModeChanged += new EventHandler<FitModeChangedEventArgs>(StatusBar_FitModeChanged);
            this.DorvolinStatusBar.ZoomScaleChanging += new EventHandler<ChangingEventArgs>(StatusBar_ZoomScaleChanging);
            this.DorvolinStatusBar.EndZoomingByMouse += new EventHandler(StatusBar_EndZoomingByMouse);
            this.DorvolinStatusBar.ZoomButtonClicked += new EventHandler<ZoomButtonClickedEventArgs>(StatusBar_ZoomButtonClicked);
        }

        /// <summary>
        /// Maps the status bar's fit choice onto the viewer's zoom mode. FitAll is sent as
        /// ZoomMode.FitNone, and singleImageViewer_ZoomModeChanged maps FitNone back to FitAll, so
        /// the round trip keeps both controls showing the same choice. Fit values not listed leave
        /// the viewer unchanged.
        /// </summary>
        private void StatusBar_FitModeChanged(object sender, FitModeChangedEventArgs e)
        {
            if (IsSIVAvailable())
            {
                switch (e.FitMode)
                {
                    case FitModeEnum.FitAll:
                        this.singleImageViewer.ZoomMode = WelraNia.Common.ZoomMode.FitNone;
                        break;
                    case FitModeEnum.FitWidth:
                        this.singleImageViewer.ZoomMode = WelraNia.Common.ZoomMode.FitWidth;
                        break;
                    case FitModeEnum.FitHeight:
                        this.singleImageViewer.ZoomMode = WelraNia.Common.ZoomMode.FitHeight;
                        break;
                    case FitModeEnum.FitManual:
                        this.singleImageViewer.ZoomMode = WelraNia.Common.ZoomMode.FitManual;
                        break;
                    case FitModeEnum.Actualsize:
                        this.singleImageViewer.ZoomMode = WelraNia.Common.ZoomMode.ActualSize;
                        break;
                }
            }
        }

        /// <summary>
        /// Pushes the slider's scale into the viewer. This is ignored while no image is shown or
        /// the status bar is not in normal view mode.
        /// </summary>
        private void StatusBar_ZoomScaleChanged(object sender, ZoomScaleChangedEventArgs e)
        {
            if (IsSIVAvailable())
            {
                this.singleImageViewer.ZoomScale = e.ZoomScale;
            }
        }

        /// <summary>
        /// Raised while the slider value is still changing. It puts the viewer into FitManual first
        /// so that the scale that follows is applied as a manual zoom rather than under a fit mode.
        /// The check avoids setting the mode again when it is already FitManual.
        /// </summary>
        private void StatusBar_ZoomScaleChanging(object sender, ChangingEventArgs e)
        {
            if (IsSIVAvailable())
            {
                if (this.singleImageViewer.ZoomMode != WelraNia.Common.ZoomMode.FitManual)
                {
                    this.singleImageViewer.ZoomMode = WelraNia.Common.ZoomMode.FitManual;
                }
            }
        }

        /// <summary>
        /// Banding needs no action. Manual zoom and pan each release a pressed crop button first;
        /// ReleaseCropButton also ends the viewer's crop, so crop mode and the new mouse mode are
        /// never active together.
        /// </summary>
        private void StatusBar_ZoomModeChanged(object sender, ZoomModeChangedEventArgs e)
        {
            if (IsSIVAvailable())
            {
                switch (e.ZoomMode)
                {
                    case ZoomModeEnum.Banding:
                        break;

                    case ZoomModeEnum.ManualZoom:
                        if (this.btnCrop.Down)
                        {
                            ReleaseCropButton();
                        }
                        this.singleImageViewer.BeginManualZoom();
                        break;

                    case ZoomModeEnum.Pan:
                        if (this.btnCrop.Down)
                        {
                            ReleaseCropButton();
                        }
                        this.singleImageViewer.BeginPan();
                        break;
                }
            }
        }

        /// <summary>
        /// ZoomIn true zooms in, false zooms out. The size of each step is left to the viewer.
        /// </summary>
        private void StatusBar_ZoomButtonClicked(object sender, ZoomButtonClickedEventArgs e)
        {
            if (IsSIVAvailable())
            {
                if (e.ZoomIn)
                {
                    this.singleImageViewer.ZoomIn();
                }
                else
                {
                    this.singleImageViewer.ZoomOut();
                }
            }
        }

        /// <summary>
        /// A view mode change alters what IsSIVAvailable returns, so the right-hand controls are
        /// re-enabled or disabled to match.
        /// </summary>
        private void StatusBar_ViewModeChanged(object sender, ViewModeChangedEventArgs e)
        {
            UpdateStatusBar_RightPart();
        }

        /// <summary>
        /// Returns keyboard focus to the viewer once a mouse-driven zoom on the status bar ends.
        /// </summary>
        private void StatusBar_EndZoomingByMouse(object sender, EventArgs e)
        {
            SetFocusOnCurrentViewer();
        }

        private void singleImageViewer_ImageFileLoaded(object sender, EventArgs e)
        {
            UpdateStatusBar_RightPart();
        }

        /// <summary>
        /// Mini toolbar items are matched by name, and unknown names are ignored. Left rotation is
        /// sent as RotateCCW270 and right rotation as RotateCCW90. For ExecuteCrop, the crop is
        /// accepted before ReleaseCropButton ends crop mode. CancelCrop only ends it.
        /// </summary>
        private void singleImageViewer_MiniToolbarItemClicked(object sender, ToolbarItemClickedEventArgs e)
        {
            #region Selection of Mini Toolbar (SIV) items

            // Operation on image using Toolbar
            string toolbarItemName = e.ItemName;
            switch (toolbarItemName)
            {
                case "Rotate180": Rotate(Galtarix.Eclipse.Toolkit.Rotation.RotateCCW180); break;
                case "Rotate90Left": Rotate(Galtarix.Eclipse.Toolkit.Rotation.RotateCCW270); break;
                case "Rotate90Right": Rotate(Galtarix.Eclipse.Toolkit.Rotation.RotateCCW90); break;
                case "ExecuteCrop":
                    ExecuteCrop();
                    ReleaseCropButton();
                    break;
                case "CancelCrop":
                    ReleaseCropButton();
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Ends crop mode in the viewer and un-presses btnCrop, so the button and the viewer agree.
        /// Zoom, pan and the mini toolbar all go through this.
        /// </summary>
        internal void ReleaseCropButton()
        {
            this.singleImageViewer.EndCrop();
            this.btnCrop.Down = false;
        }

        private void ExecuteCrop()
        {
            this.singleImageViewer.AcceptCrop();
        }

        /// <summary>
        /// Raises a RelativeRotateAngle value change carrying a RotationInfo with the rotation and
        /// a number. RotateCCW90 and RotateCCW270 carry numbers of equal size and opposite sign,
        /// and RotateCCW180 carries twice that size. Any other Rotation value raises nothing.
        /// </summary>
        private void Rotate(Galtarix.Eclipse.Toolkit.Rotation rotation)
        {
            switch (rotation)
            {
                case Galtarix.Eclipse.Toolkit.Rotation.RotateCCW90:
                    RaiseControlValueChangedEvent(new VRSControlValueChangedEventArgs(VRSControlID.RelativeRotateAngle, new RotationInfo(9000, rotation)));
                    break;
                case Galtarix.Eclipse.Toolkit.Rotation.RotateCCW180:
                    RaiseControlValueChangedEvent(new VRSControlValueChangedEventArgs(VRSControlID.RelativeRotateAngle, new RotationInfo(18000, rotation)));
                    break;
                case Galtarix.Eclipse.Toolkit.Rotation.RotateCCW270:
                    RaiseControlValueChangedEvent(new VRSControlValueChangedEventArgs(VRSControlID.RelativeRotateAngle, new RotationInfo(-9000, rotation)));
                    break;
            }
        }

        /// <summary>
        /// Reflects the viewer's banding mode on the status bar's zoom mode buttons, the reverse of
        /// StatusBar_ZoomModeChanged. SmoothBanding shows manual zoom, RealTimeScroll shows pan,
        /// and every other value shows banding.
        /// </summary>
        private void singleImageViewer_ActiveFeatureChanged(object sender, EventArgs e)
        {
            switch (this.singleImageViewer.BandingMode)
            {
                case eBandingMode.SmoothBanding:
                    DorvolinStatusBar.ZoomMode = ZoomModeEnum.ManualZoom;
                    break;

                case eBandingMode.RealTimeScroll:
                    DorvolinStatusBar.ZoomMode = ZoomModeEnum.Pan;
                    break;

                default:
                    DorvolinStatusBar.ZoomMode = ZoomModeEnum.Banding;
                    break;
            }
        }

        private void singleImageViewer_BehaviorOptionsChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateStatusBar_RightPart();
        }

        /// <summary>
        /// Mirrors the viewer's zoom mode onto the fit buttons, with None and FitNone both shown as
        /// FitAll. Modes not listed leave the status bar's fit mode as it was.
        /// </summary>
        private void singleImageViewer_ZoomModeChanged(object sender, EventArgs e)
        {
            switch (this.singleImageViewer.ZoomMode)
            {
                case WelraNia.Common.ZoomMode.None:
                case WelraNia.Common.ZoomMode.FitNone:
                    DorvolinStatusBar.FitMode = FitModeEnum.FitAll;
                    break;
                case WelraNia.Common.ZoomMode.FitHeight:
                    DorvolinStatusBar.FitMode = FitModeEnum.FitHeight;
                    break;
                case WelraNia.Common.ZoomMode.FitWidth:
                    DorvolinStatusBar.FitMode = FitModeEnum.FitWidth;
                    break;
                case WelraNia.Common.ZoomMode.FitManual:
                    // FitManual is shown unless both RestrictUpdateZoomMode and the inner viewer's
                    // IgnoreZoomModeUpdate are true. In that case the status bar keeps its current
                    // fit mode.
                    if (!this.singleImageViewer.RestrictUpdateZoomMode || !this.singleImageViewer.ImageViewer.IgnoreZoomModeUpdate)
                    {
                        DorvolinStatusBar.FitMode = FitModeEnum.FitManual;
                    }
                    break;
                case WelraNia.Common.ZoomMode.ActualSize:
                    DorvolinStatusBar.FitMode = FitModeEnum.Actualsize;
                    break;
            }
        }

        private void singleImageViewer_ZoomScaleChanged(object sender, EventArgs e)
        {
            DorvolinStatusBar.ZoomScaleValue = this.singleImageViewer.ZoomScale;
        }

        private void singleImageViewer_ZoomOptionsChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateStatusBar_RightPart();
        }

        /// <summary>
        /// Full refresh, in this order: color-detect visibility, message bar moved to position 0,
        /// then the right part, then the left part.
        /// </summary>
        private void UpdateStatusBar()
        {
            UpdateStatusBar_ColorConfidenceVisibility();
            this.DorvolinStatusBar.SetBarItemPosition(barItem_MsgBar, 0);
            this.UpdateStatusBar_RightPart();
            this.UpdateStatusBar_LeftPart();
        }

        // Update the color confidence visibility when color mode is set to ON.
        private void UpdateStatusBar_ColorConfidenceVisibility()
        {
            // Without a manager or image manager, the color-detect item keeps its previous
            // visibility. It is shown only when detection is on and the raw mode is Color. For
            // example, detection on with Grayscale hides it.
            if (Manager != null && Manager.VRSImageManager != null)
            {
                bool isColorDetect = this.Manager.VRSImageManager.ColorDetect.Value;
                bool isColorMode = this.Manager.VRSImageManager.RawColor.Value == ColorMode.Color;

                barStaticItem_ColorDetect.Visibility = isColorDetect && isColorMode ? BarItemVisibility.Always : BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// When the viewer is available, pan and zoom controls follow the viewer's options and the
        /// four fit buttons are always enabled. The slider's range and value come from the viewer's
        /// effective zoom limits and current scale.
        /// </summary>
        private void UpdateStatusBar_RightPart()
        {
            if (IsSIVAvailable())
            {
                this.DorvolinStatusBar.EnableControl(DorvolinRibbonStatusBarControlEnum.PanButton, this.singleImageViewer.OptionsBehavior.AllowPan);
                this.DorvolinStatusBar.EnableControl(DorvolinRibbonStatusBarControlEnum.ZoomRectangleButton, this.singleImageViewer.OptionsZoom.AllowZoom);
                this.DorvolinStatusBar.EnableControl(DorvolinRibbonStatusBarControlEnum.ZoomSlider, this.singleImageViewer.OptionsZoom.AllowZoom);
                this.DorvolinStatusBar.EnableControl(DorvolinRibbonStatusBarControlEnum.FitAllButton, true);
                this.DorvolinStatusBar.EnableControl(DorvolinRibbonStatusBarControlEnum.FitWidthButton, true);
                this.DorvolinStatusBar.EnableControl(DorvolinRibbonStatusBarControlEnum.FitHeightButton, true);
                this.DorvolinStatusBar.EnableControl(DorvolinRibbonStatusBarControlEnum.FitOriginalButton, true);
                this.DorvolinStatusBar.ZoomScalePercentMax = this.singleImageViewer.OptionsZoom.MaxEffectiveZoomScale;
                this.DorvolinStatusBar.ZoomScalePercentMin = this.singleImageViewer.OptionsZoom.MinEffectiveZoomScale;
                this.DorvolinStatusBar.ZoomScaleValue = this.singleImageViewer.ZoomScale;
            }
            else
            {
                // Without a usable viewer every control is disabled and the slider shows the
                // default scale; its min and max keep their last values.
                this.DorvolinStatusBar.EnableControl(DorvolinRibbonStatusBarControlEnum.PanButton, false);
                this.DorvolinStatusBar.EnableControl(DorvolinRibbonStatusBarControlEnum.ZoomRectangleButton, false);
                this.DorvolinStatusBar.EnableControl(DorvolinRibbonStatusBarControlEnum.ZoomSlider, false);
                this.DorvolinStatusBar.EnableControl(DorvolinRibbonStatusBarControlEnum.FitAllButton, false);
                this.DorvolinStatusBar.EnableControl(DorvolinRibbonStatusBarControlEnum.FitWidthButton, false);
                this.DorvolinStatusBar.EnableControl(DorvolinRibbonStatusBarControlEnum.FitHeightButton, false);
                this.DorvolinStatusBar.EnableControl(DorvolinRibbonStatusBarControlEnum.FitOriginalButton, false);
                this.DorvolinStatusBar.ZoomScaleValue = this.singleImageViewer.OptionsZoom.DefaultZoomScale;
            }
        }

        /// <summary>
        /// Fills the left-hand status items from the current page. With no page nothing changes.
        /// With a page but no VRS results, only the scanner caption is updated.
        /// </summary>
        private void UpdateStatusBar_LeftPart()
        {
            if (this.Manager.CurrentPage == null)
                return;

            this.barStaticItem_Scanner.Caption = " " + this.Manager.CurrentPage.ScannerName;

            if (this.Manager.CurrentPage.VrsResults == null)
                return;

            VrsResults result = this.Manager.CurrentPage.VrsResults;


            // The warning item shows CurrentError only in batch mode and only when the error is
            // non-empty. In any other mode it is hidden even if an error is set.
            if (Manager.Mode.Type == ModeType.Batch && !string.IsNullOrEmpty(this.Manager.CurrentError))
            {
                this.barStaticItem_BOR.Visibility = BarItemVisibility.Always;
                this.barStaticItem_BOR.Caption = Manager.CurrentError;
            }
            else
            {
                this.barStaticItem_BOR.Visibility = BarItemVisibility.Never;
            }

            // Confidence is shown only for auto-profiled pages.
            if (!result.AutoProfiled)
            {
                this.barStaticItem_Confidence.Visibility = BarItemVisibility.Never;
            }
            else
            {
                this.barStaticItem_Confidence.Visibility = BarItemVisibility.Always;
                this.barStaticItem_Confidence.Caption = string.Format(Resources.StatusBar_Confidence_Caption, result.AutoProfileConfidence);
            }

            // The size caption is still formatted, but the item is kept hidden here.
            this.barStaticItem_Size.Caption = string.Format(Resources.StatusBar_Size_Caption, result.ImageWidth, result.ImageHeight);
            this.barStaticItem_Size.Visibility = BarItemVisibility.Never;
            this.barStaticItem_Brightness.Caption = result.DetectedBrightness.ToString();
            this.barStaticItem_Contrast.Caption = result.DetectedContrast.ToString();
            this.barStaticItem_Skew.Caption = string.Format(Resources.StatusBar_Skew_Caption, result.SkewAngleDetected);
            // The color caption changes only when there is an output image. Color modes other than
            // BW, Grayscale and Color leave the previous caption.
            if (Manager.CurrentPage.OutputImage != null)
            switch (Manager.CurrentPage.OutputImage.ColorMode)
            {
                case ColorMode.BW:
                    this.barStaticItem_Color.Caption = Resources.ColorMode_BW;
                    break;
                case ColorMode.Grayscale:
                    this.barStaticItem_Color.Caption = Resources.ColorMode_Grayscale;
                    break;
                case ColorMode.Color:
                    this.barStaticItem_Color.Caption = Resources.ColorMode_Color;
                    break;
            }
            this.barStaticItem_ColorDetect.Caption = string.Format(Resources.StatusBar_ColorDetect_Caption, result.ColorConfidence);

            this.barStaticItem_Speckles.Caption = string.Format(Resources.StatusBar_Speckles_Caption, result.NumSpecklesRemoved);
        }

        // after change value, set the focus on the Single Image Control
        private void SetFocusOnCurrentViewer()
        {
            // An open ribbon edit item is closed and the selection cleared before the viewer takes
            // focus.
            if (this.Ribbon.Manager.ActiveEditItemLink != null)
            {
                this.Ribbon.Manager.ActiveEditItemLink.CloseEditor();
                this.Ribbon.Manager.SelectLink(null);
            }

            this.singleImageViewer.Focus();
        }

        #region VIVMan event

        /// <summary>
        /// Runs when the image manager reports an updated image. It refreshes the page details,
        /// then reloads the viewer.
        /// </summary>
        private void VIVMan_ImageUpdated(object sender, EventArgs e)
        {
            UpdateStatusBar_LeftPart();

            UpdateSIVImage();
        }

        #endregion

        /// <summary>
        /// With no image, both scroll bars are hidden and nothing is loaded, so the viewer keeps
        /// whatever it showed. With an image, each scroll bar follows the viewer's own
        /// scrollability flags before the image is shown.
        /// </summary>
        private void UpdateSIVImage()
        {
            if (!HasImage())
            {
                this.singleImageViewer.SetScrollBarVisibility(Common.SingleImageViewer.Common.ScrollBarOrientation.Vertical, false);
                this.singleImageViewer.SetScrollBarVisibility(Common.SingleImageViewer.Common.ScrollBarOrientation.Horizontal, false);
            }
            else
            {
                this.singleImageViewer.SetScrollBarVisibility(Common.SingleImageViewer.Common.ScrollBarOrientation.Vertical, this.singleImageViewer.IsVerticalScrollabe);
                this.singleImageViewer.SetScrollBarVisibility(Common.SingleImageViewer.Common.ScrollBarOrientation.Horizontal, this.singleImageViewer.IsHorizontalScrollable);

                // The registry setting is read only on the first call and cached in m_bUseMMF for
                // later calls.
                if (!m_bUseMMF.HasValue)
                {
                    RegUtil regUtil = new RegUtil();
                    m_bUseMMF = regUtil.UseMMF;
                }

                if (m_bUseMMF.Value)
                {
                    // Passing NULL file name to SIV causes SIV to localize the Memory Mapped File functionality
                    this.singleImageViewer.ShowImage(null /*strFileName*/, string.Empty /*configFile*/, WelraNia.Common.VRSViewMode.State_None /*VRS View Mode*/, null /*vrsCPEHandles*/);
                }
                else
                {
                    // If the page has no output image, the name stays null. ShowImage then takes
                    // the same memory mapped path as the branch above.
                    string strFileName = null;
                    if (this.Manager.CurrentPage.OutputImage != null)
                        strFileName = this.Manager.CurrentPage.OutputImage.Filename;

                    this.singleImageViewer.ShowImage(strFileName, string.Empty /*configFile*/, WelraNia.Common.VRSViewMode.State_None /*VRS View Mode*/, null /*vrsCPEHandles*/);
                }

                // Notifications are refreshed after every load, using the current page.
                UpdateSIVNotification(this.Manager.CurrentPage);
            }
        }

        /// <summary>
        /// Shows exactly one notification state. A deleted page takes precedence over everything. A
        /// blank page shows "detected" if BlankPageDetection is on, else "deleted" if
        /// BlankPageDeletion is on, else none. A non-blank page hides notifications. Any exception,
        /// such as from a null page, is logged and the notifications are left as they were.
        /// </summary>
        private void UpdateSIVNotification(Page curPage)
        {
            try
            {
                if (this.Manager.VRSImageManager.PageDeleted.Value)
                {
                    this.singleImageViewer.ShowPageDeletedNotification();
                }
                else
                {
                    if (curPage.IsBlank)
                    {
                        if (this.Manager.VRSImageManager.BlankPageDetection.Value)
                        {
                            this.singleImageViewer.ShowBlankPageDetectedNotification();
                        }
                        else if (this.Manager.VRSImageManager.BlankPageDeletion.Value)
                        {
                            this.singleImageViewer.ShowBlankPageDeletedNotification();
                        }
                        else
                        {
                            this.singleImageViewer.HidePageNotifications();
                        }
                    }
                    else
                    {
                        this.singleImageViewer.HidePageNotifications();
                    }
                }
            }
            catch (Exception ex)
            {
                Debugger.Instance.Log(this, ex);
            }
        }

        // Valid if we have image in the container viewer (Single Image Viewer)
        public bool HasImage()
        {
            // An image counts as present only when both width and height in the page's results are
            // non-zero. For example, 0 x 1200 counts as no image.
            if (Manager.CurrentPage == null || Manager.CurrentPage.VrsResults == null)
                return false;

            return (Manager.CurrentPage.VrsResults.ImageWidth != 0 && Manager.CurrentPage.VrsResults.ImageHeight != 0);
        }

        /// <summary>
        /// All three conditions must hold, checked left to right: Normal view mode, a viewer that
        /// is neither null nor disposed, and HasImage.
        /// </summary>
        private bool IsSIVAvailable()
        {
            bool isNormalViewer =
                (this.DorvolinStatusBar.ViewMode == ViewModeEnum.Normal)
                && ((this.singleImageViewer != null) && (!this.singleImageViewer.IsDisposed))
                && (this.HasImage());

            return isNormalViewer;
        }


        /// <summary>
        /// Sets tooltips for ribbon buttons, status bar items and the viewer's mini toolbar. Where
        /// a shortcut is passed, only the first key returned for the action is shown.
        /// </summary>
        private void InitializeNonControllerTooltips()
        {
            /*RIBBON*/
            this.SetToolTip(this.btnOrganizeProfile, Resources.Profile_Organize_ToolTip, true);
            this.SetToolTip(this.btnExpandCollapseRibbon, Resources.Expand_Collapse_Ribbon_ToolTip, true);
            this.SetToolTip(this.btnHelp, Resources.Resources_Help_ToolTip, this.SKManager.GetShortcutKeyOf(this, KeyboardAction.Resources_Support_Help)[0]);
            this.SetToolTip(this.btnAbout, Resources.Resources_About_ToolTip, true);
            this.SetToolTip(this.btnLearnMore, Resources.Resources_LearnMore_ToolTip, true);
            this.SetToolTip(this.barSkinGallery_Resources_Theme, Resources.Resources_Theme_ToolTip, true);
            this.SetToolTip(this.btnUndo, Resources.Undo_ToolTip, true);
            this.SetToolTip(this.btnRedo, Resources.Redo_ToolTip, true);

            /*STATUS BAR*/
            this.SetToolTip(this.barStaticItem_Scanner, Resources.Statusbar_ScannerName_ToolTip, false);
            this.SetToolTip(this.barStaticItem_BOR, Resources.StatusBar_Warning_ToolTip, false);
            this.SetToolTip(this.barStaticItem_Confidence, Resources.StatusBar_Confidence_ToolTip, false);
            this.SetToolTip(this.barStaticItem_Size, Resources.StatusBar_Size_ToolTip, false);
            this.SetToolTip(this.barStaticItem_Color, Resources.StatusBar_Color_ToolTip, false);
            this.SetToolTip(this.barStaticItem_ColorDetect, Resources.StatusBar_ColorDetect_ToolTip, false);
            this.SetToolTip(this.barStaticItem_Brightness, Resources.StatusBar_Brightness_ToolTip, false);
            this.SetToolTip(this.barStaticItem_Contrast, Resources.StatusBar_Contrast_ToolTip, false);
            this.SetToolTip(this.barStaticItem_Skew, Resources.StatusBar_Skew_ToolTip, false);
            this.SetToolTip(this.barStaticItem_Speckles, Resources.StatusBar_Speckkes_ToolTip, false);
            this.SetToolTip(this.barItem_MsgBar, Resources.Statusbar_MsgBar_ToolTip, true);

            this.SetToolTip(this.DorvolinStatusBar.GetBarItem(DorvolinRibbonStatusBarControlEnum.ZoomRectangleButton), Resources.Statusbar_ZoomOnRectangle_ToolTip, true);
            this.SetToolTip(this.DorvolinStatusBar.GetBarItem(DorvolinRibbonStatusBarControlEnum.PanButton), Resources.Statusbar_Pan_ToolTip, true);
            this.SetToolTip(this.DorvolinStatusBar.GetBarItem(DorvolinRibbonStatusBarControlEnum.FitAllButton), Resources.Statusbar_FitMode_FitAll_ToolTip, true);
            this.SetToolTip(this.DorvolinStatusBar.GetBarItem(DorvolinRibbonStatusBarControlEnum.FitWidthButton), Resources.Statusbar_FitMode_FitWidth_ToolTip, true);
            this.SetToolTip(this.DorvolinStatusBar.GetBarItem(DorvolinRibbonStatusBarControlEnum.FitHeightButton), Resources.Statusbar_FitMode_FitHeight_ToolTip, true);
            this.SetToolTip(this.DorvolinStatusBar.GetBarItem(DorvolinRibbonStatusBarControlEnum.FitOriginalButton), Resources.Statusbar_FitMode_OriginalSize_ToolTip, true);
            this.SetToolTip(this.DorvolinStatusBar.GetBarItem(DorvolinRibbonStatusBarControlEnum.ZoomSlider), Resources.Statusbar_ZoomSlider_ToolTip, this.SKManager.GetShortcutKeyOf(this, KeyboardAction.ZoomIn)[0], this.SKManager.GetShortcutKeyOf(this, KeyboardAction.ZoomOut)[0]);

            /*SINGLE IMAGE VIEWER MINI-TOOLBAR*/
            string superTip = string.Empty;
            // Mini toolbar tooltips are set only when TooltipHelper supplies a formatted supertip,
            // and superTip is reused for each button. Their shortcuts come from
            // SIVShortcutKeyActor rather than the form.
            if (WelraNia.Common.TooltipHelper.GetSupertip(this.siV_Toolbar.Rotate90Left, SupertipType.Formatted, out superTip))
            {
                this.SetToolTip(this.siV_Toolbar.Rotate90Left, superTip, this.SKManager.GetShortcutKeyOf(this.SIVShortcutKeyActor, KeyboardAction.RotateLeft)[0]);
            }
            if (WelraNia.Common.TooltipHelper.GetSupertip(this.siV_Toolbar.Rotate90Right, SupertipType.Formatted, out superTip))
            {
                this.SetToolTip(this.siV_Toolbar.Rotate90Right, superTip, this.SKManager.GetShortcutKeyOf(this.SIVShortcutKeyActor, KeyboardAction.RotateRight)[0]);
            }
            if (WelraNia.Common.TooltipHelper.GetSupertip(this.siV_Toolbar.Rotate180, SupertipType.Formatted, out superTip))
            {
                this.SetToolTip(this.siV_Toolbar.Rotate180, superTip, this.SKManager.GetShortcutKeyOf(this.SIVShortcutKeyActor, KeyboardAction.Rotate180)[0]);
            }
        }
    }
}
