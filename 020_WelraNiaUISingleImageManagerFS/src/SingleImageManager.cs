/*
 * Keeps a single-page image viewer, a ribbon status bar, a document manager and a command manager
 * in step by wiring their events to one another. Initialize must run first, because it stores the
 * collaborators that every handler reads and subscribes the handlers. Exit detaches handlers and
 * sets the collaborator fields to null. Status bar changes to view, fit, zoom mode and zoom scale
 * are pushed into the viewer, and viewer changes to zoom, banding mode and options are pushed back
 * to the status bar. Page changes load the page image and sync the vertical scroll bar, while
 * scroll bar moves are deferred to Application.Idle, which asks the command manager to go to that
 * page.
 */
using DevExpress.XtraEditors.Controls;
using ChangingEventArgs = DevExpress.XtraEditors.Controls.ChangingEventArgs;
using WelraNia.UI.Common.JobBaseManager.Events;
using WelraNia.UI.Common.SingleImageViewer.Common;
using WelraNia.UI.Common.Utilities;
using WelraNia.Common;
using WelraNia.Common.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WelraNia.UI.SingleImageManagerFS
{
    public class SingleImageManager : IKeyboardActor
    {
        private CommandsManagerFS.Commands m_commandsMan;
        private DocumentManager.DocumentManager m_documentMan;
        private GaltarixVSFSSIV m_singleImageUI;
        private GaltarixRibbonStatusBar m_ribbonStatusBar;
        /// <summary>
        /// Set by VScrollbar_ValueChanged while the view is visible and cleared by Application_Idle
        /// after it calls GotoPage. Scroll events that arrive before the next idle collapse into
        /// one GotoPage call that uses the bar's final value.
        /// </summary>
        private bool m_bUpdateImageRequested;

        public SingleImageManager()
        {
        }

        /// <summary>
        /// Must be called once before any other member, since the handlers and public methods read
        /// the fields assigned here. The image information panel manager parameter is accepted but
        /// not stored.
        /// </summary>
        public void Initialize(CommandsManagerFS.Commands commandsMan, DocumentManager.DocumentManager documentManager,
                               GaltarixVSFSSIV singleImageUI, GaltarixRibbonStatusBar ribbonStatusBar,
                               WelraNia.Common.ImageInformationPanelManager imageInformationPanelManager)
        {
            m_singleImageUI = singleImageUI;
            m_singleImageUI.SingleImageViewer.Initialize(new GaltarixToolTipController());
            m_singleImageUI.SingleImageViewer.ImageFileLoaded += ImageViewer_ImageFileLoaded;
            m_singleImageUI.SingleImageViewer.ZoomScaleChanged += ImageViewer_ZoomScaleChanged;
            m_singleImageUI.ImageViewer.MouseDoubleClick += ImageViewer_MouseDoubleClick;
            m_singleImageUI.ImageViewer.MouseWheel += ImageViewer_MouseWheel;
            m_singleImageUI.ImageViewer.RequestShowView += ImageViewer_RequestShowView;

            m_singleImageUI.SingleImageViewer.ActiveFeatureChanged += SingleImageViewer_ActiveFeatureChanged;

            m_singleImageUI.VScrollBar.ValueChanged += VScrollbar_ValueChanged;
            // Starts the scroll bar at a 0..0 range until a page list or a page load sets the real
            // range.
            InitializeVScrollBar();

            singleImageUI.ImageViewer.ZoomModeChanged += ImageViewer_ZoomModeChanged;
            singleImageUI.SingleImageViewer.KeyboardActionRequested += SingleImageViewer_KeyboardActionRequested;
            singleImageUI.SingleImageViewer.BehaviorOptionsChanged += SingleImageViewer_BehaviorOptionsChanged;
            singleImageUI.SingleImageViewer.ZoomOptionsChanged += SingleImageViewer_ZoomOptionsChanged;

            m_documentMan = documentManager;
            m_documentMan.CurrentPageChanged += m_documentMan_CurrentPageChanged;
            m_documentMan.PagesListChanged += m_documentMan_PagesListChanged;

            m_commandsMan = commandsMan;
            m_commandsMan.ThemeChanged += m_commandsMan_ThemeChanged;

            m_ribbonStatusBar = ribbonStatusBar;
            m_ribbonStatusBar.ViewModeChanged += RibbonStatusBar_ViewModeChanged;
            m_ribbonStatusBar.FitModeChanged += RibbonStatusBar_FitModeChanged;
            m_ribbonStatusBar.ZoomModeChanged += RibbonStatusBar_ZoomModeChanged;
            m_ribbonStatusBar.ZoomScaleChanged += RibbonStatusBar_ZoomScaleChanged;
            m_ribbonStatusBar.ZoomScaleChanging += m_ribbonStatusBar_ZoomScaleChanging;
            m_ribbonStatusBar.ZoomButtonClicked += m_ribbonStatusBar_ZoomButtonClicked;

            // Drives the deferred page navigation requested by the scroll bar.
            Application.Idle += Application_Idle;
        }

        /// <summary>
        /// Runs when the user starts changing the zoom scale in the status bar. The viewer is moved
        /// to min-size zoom mode, which ImageViewer_ZoomModeChanged reports back as
        /// FitModeEnum.ZoomScale, a fit mode that RibbonStatusBar_FitModeChanged leaves alone. The
        /// check skips setting the mode when it is already min-size.
        /// </summary>
        private void m_ribbonStatusBar_ZoomScaleChanging(object sender, ChangingEventArgs e)
        {
            if (IsSIVAvailable())
            {
                if (m_singleImageUI.SingleImageViewer.ZoomMode != ZoomMode.VERSZoomModeMinSize)
                    m_singleImageUI.SingleImageViewer.ZoomMode = ZoomMode.VERSZoomModeMinSize;
            }
        }

        /// <summary>
        /// Each click steps the viewer one zoom step in or out, but only while the image view is
        /// available.
        /// </summary>
        private void m_ribbonStatusBar_ZoomButtonClicked(object sender, ZoomButtonClickedEventArgs e)
        {
            if (IsSIVAvailable())
            {
                if (e.ZoomIn)
                {
                    m_singleImageUI.SingleImageViewer.ZoomIn();
                }
                else
                {
                    m_singleImageUI.SingleImageViewer.ZoomOut();
                }
            }
        }

        private void SingleImageViewer_ActiveFeatureChanged(object sender, EventArgs e)// Event needed to restore viewer state according to current viewer settings someone may have changed thru code...
        {
            // Maps the viewer's banding mode to the status bar's zoom mode: rectangle selection
            // becomes ZoomOnRectangle, pan-to-extents becomes Pan, and any other mode becomes
            // None.
            switch (m_singleImageUI.SingleImageViewer.BandingMode)
            {
                case eBandingMode.BAND_ZOOM_RECT_SELECTION:
                    m_ribbonStatusBar.ZoomMode = ZoomModeEnum.ZoomOnRectangle;
                    break;
                case eBandingMode.BAND_PAN_TO_EXTENTS:
                    m_ribbonStatusBar.ZoomMode = ZoomModeEnum.Pan;
                    break;
                default:
                    m_ribbonStatusBar.ZoomMode = ZoomModeEnum.None;
                    break;
            }
        }

        private void SingleImageViewer_ZoomOptionsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateStatusBar();
        }

        private void SingleImageViewer_BehaviorOptionsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateStatusBar();
        }

        private void ImageViewer_ImageFileLoaded(object sender, EventArgs e)
        {
            if (IsSIVAvailable())
            {
                UpdateStatusBar();
            }
        }

        /// <summary>
        /// Copies the viewer's state into the status bar. The zoom control is enabled only when
        /// panning is allowed, and the min and max zoom limits are set before the current scale.
        /// The zoom mode becomes Pan only when the banding mode is pan-to-extents and panning is
        /// allowed; every other case shows ZoomOnRectangle.
        /// </summary>
        private void UpdateStatusBar()
        {
            if (IsSIVAvailable())
            {
                m_ribbonStatusBar.EnableControl(DorvolinRibbonStatusBarControlEnum.Zoom, m_singleImageUI.SingleImageViewer.OptionsBehavior.AllowPan);

                m_ribbonStatusBar.ZoomScalePercentMax = m_singleImageUI.SingleImageViewer.OptionsZoom.MaxEffectiveZoomScale;
                m_ribbonStatusBar.ZoomScalePercentMin = m_singleImageUI.SingleImageViewer.OptionsZoom.MinEffectiveZoomScale;
                m_ribbonStatusBar.ZoomScaleValue = m_singleImageUI.SingleImageViewer.ZoomScale;

                if (m_singleImageUI.SingleImageViewer.BandingMode == eBandingMode.BAND_PAN_TO_EXTENTS)
                    if (m_singleImageUI.SingleImageViewer.OptionsBehavior.AllowPan)
                        m_ribbonStatusBar.ZoomMode = ZoomModeEnum.Pan;
                    else
                        m_ribbonStatusBar.ZoomMode = ZoomModeEnum.ZoomOnRectangle;
                else
                    m_ribbonStatusBar.ZoomMode = ZoomModeEnum.ZoomOnRectangle;
            }
        }

        /// <summary>
        /// True only when the status bar is in image view and the viewer exists and is not
        /// disposed. While another view mode is active, the handlers that check this do nothing.
        /// </summary>
        private bool IsSIVAvailable()
        {
            return (m_ribbonStatusBar.ViewMode == ViewModeEnum.Image) && (m_singleImageUI.SingleImageViewer != null) && !m_singleImageUI.SingleImageViewer.IsDisposed;
        }

        /// <summary>
        /// One position per step for both small and large changes, so each scroll bar value maps to
        /// exactly one page number.
        /// </summary>
        private void InitializeVScrollBar()
        {
            m_singleImageUI.VScrollBar.Minimum = 0;
            m_singleImageUI.VScrollBar.Maximum = 0;
            m_singleImageUI.VScrollBar.SmallChange = 1;
            m_singleImageUI.VScrollBar.LargeChange = 1;
        }

        /// <summary>
        /// Pending requests ordered above Visibility are executed by the viewer itself. Otherwise
        /// the request is cleared and the control is made visible, which completes the Visibility
        /// request queued by ShowView.
        /// </summary>
        private void ImageViewer_RequestShowView(object sender, System.EventArgs e)
        {

            if (m_singleImageUI.ImageViewer.OptimizedUpdateUIRequest > UpdateUIRequest.Visibility)
            {
                m_singleImageUI.ImageViewer.ExectueOptimizedUpdateUIRequest();
            }
            else
            {
                m_singleImageUI.ImageViewer.OptimizedUpdateUIRequest = UpdateUIRequest.None;
                if (!m_singleImageUI.Visible)
                    m_singleImageUI.Visible = true;
            }
        }

        /// <summary>
        /// Reflects the viewer's zoom mode in the status bar fit mode. Default and NoResize both
        /// show None. Min-size shows ZoomScale unless both the viewer's RestrictUpdateZoomMode and
        /// the image viewer's IgnoreZoomModeUpdate are set. The remaining listed modes leave the
        /// fit mode unchanged.
        /// </summary>
        private void ImageViewer_ZoomModeChanged(object sender, System.EventArgs e)
        {
            switch (m_singleImageUI.SingleImageViewer.ZoomMode)
            {
                case ZoomMode.VERSZoomModeDefault:
                case ZoomMode.VERSZoomModeNoResize:
                    m_ribbonStatusBar.FitMode = FitModeEnum.None;
                    break;
                case ZoomMode.VERSZoomModeFitVertical:
                    m_ribbonStatusBar.FitMode = FitModeEnum.FitVertical;
                    break;
                case ZoomMode.VERSZoomModeFitHorizontal:
                    m_ribbonStatusBar.FitMode = FitModeEnum.FitHorizontal;
                    break;
                case ZoomMode.VERSZoomModeFitWindow:
                    m_ribbonStatusBar.FitMode = FitModeEnum.FitPage;
                    break;
                case ZoomMode.VERSZoomModeMinSize:
                    if ((m_singleImageUI.SingleImageViewer.RestrictUpdateZoomMode) && (m_singleImageUI.ImageViewer.IgnoreZoomModeUpdate))
                        break;
                    m_ribbonStatusBar.FitMode = FitModeEnum.ZoomScale;
                    break;
                case ZoomMode.VERSZoomModeMax:
                case ZoomMode.VERSZoomModeMaxSize:
                case ZoomMode.VERSZoomModeMinimum:
                case ZoomMode.VERSZoomModeMaximum:
                case ZoomMode.VERSZoomModeMiddle:
                    break;
            }
        }

        /// <summary>
        /// Detaches handlers from the status bar, viewer, scroll bar, document manager, idle event
        /// and command manager, then clears each field.
        /// </summary>
        public void Exit()
        {
            m_ribbonStatusBar.ViewModeChanged -= RibbonStatusBar_ViewModeChanged;
            m_ribbonStatusBar.FitModeChanged -= RibbonStatusBar_FitModeChanged;
            m_ribbonStatusBar.ZoomModeChanged -= RibbonStatusBar_ZoomModeChanged;
            m_ribbonStatusBar.ZoomScaleChanged -= RibbonStatusBar_ZoomScaleChanged;
            m_ribbonStatusBar.ZoomScaleChanging -= m_ribbonStatusBar_ZoomScaleChanging;
            m_ribbonStatusBar.ZoomButtonClicked -= m_ribbonStatusBar_ZoomButtonClicked;
            m_ribbonStatusBar = null;

            m_singleImageUI.SingleImageViewer.ZoomScaleChanged -= ImageViewer_ZoomScaleChanged;
            m_singleImageUI.ImageViewer.MouseDoubleClick -= ImageViewer_MouseDoubleClick;
            m_singleImageUI.ImageViewer.MouseWheel -= ImageViewer_MouseWheel;
            m_singleImageUI.ImageViewer.RequestShowView -= ImageViewer_RequestShowView;
            m_singleImageUI.VScrollBar.ValueChanged -= VScrollbar_ValueChanged;
            m_singleImageUI = null;

            m_documentMan.CurrentPageChanged -= m_documentMan_CurrentPageChanged;
            m_documentMan.PagesListChanged -= m_documentMan_PagesListChanged;
            m_documentMan = null;

            Application.Idle -= Application_Idle;

            m_commandsMan.ThemeChanged -= m_commandsMan_ThemeChanged;
            m_commandsMan = null;
        }

        /// <summary>
        /// Acts only while the viewer is visible. The new page is loaded, then the previously
        /// selected pages are unselected before the current page number is selected. If GetPage
        /// returns null, the viewer shows the no-image title and no page is selected.
        /// </summary>
        private void m_documentMan_CurrentPageChanged(object sender, CurrentPageChangedEventArgs e)
        {
            if (m_singleImageUI.Visible)
            {
                var current_page = m_documentMan.GetPage(e.CurrentPageNumber);
                UpdateViewer(current_page);

                m_commandsMan.UnselectPages(m_documentMan.GetSelectedPages());
                if (current_page != null)
                    m_commandsMan.SelectPages(new List<int> { e.CurrentPageNumber });
            }
        }

        /// <summary>
        /// Keeps the scroll range equal to the page numbers. For example, 5 pages give a range of
        /// 1..5, and 0 pages give a range of 0..0.
        /// </summary>
        private void m_documentMan_PagesListChanged(object sender, PagesListChangedEventArgs e)
        {
            if (m_singleImageUI.Visible)
            {
                m_singleImageUI.VScrollBar.Minimum = e.Pages.Count > 0 ? 1 : 0;
                m_singleImageUI.VScrollBar.Maximum = e.Pages.Count;
            }
        }

        /// <summary>
        /// Passes the theme colors and caption font from the event straight to UpdateTheme.
        /// </summary>
        private void m_commandsMan_ThemeChanged(object sender, WelraNia.Common.ThemeChangedEventArgs e)
        {
            UpdateTheme(e.CaptionBackColor, e.CaptionBackColorGradient, e.CaptionTextColor, e.CaptionFont, e.BackColor);
        }

        /// <summary>
        /// A left double click leaves the single image view for thumbnails. Other buttons are
        /// ignored.
        /// </summary>
        private void ImageViewer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_commandsMan.SwitchToThumbnail();
            }
        }

        /// <summary>
        /// Updates the status bar scale unless the image viewer has IgnoreZoomScaleUpdate set.
        /// </summary>
        private void ImageViewer_ZoomScaleChanged(object sender, EventArgs e)
        {
            if (IsSIVAvailable() && (!m_singleImageUI.ImageViewer.IgnoreZoomScaleUpdate))
                m_ribbonStatusBar.ZoomScaleValue = m_singleImageUI.SingleImageViewer.ZoomScale;
        }

        private void ImageViewer_MouseWheel(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Pushes the scale chosen in the status bar into the viewer. Before this,
        /// ZoomScaleChanging has already moved the viewer to min-size mode.
        /// </summary>
        private void RibbonStatusBar_ZoomScaleChanged(object sender, ZoomScaleChangedEventArgs e)
        {
            if (IsSIVAvailable())
            {
                m_singleImageUI.SingleImageViewer.ZoomScale = e.ZoomScale;
            }
        }

        /// <summary>
        /// Starts the viewer feature that matches the chosen zoom mode: None ends all features, Pan
        /// begins panning, and ZoomOnRectangle begins manual zoom. Other values do nothing.
        /// </summary>
        private void RibbonStatusBar_ZoomModeChanged(object sender, ZoomModeChangedEventArgs e)
        {
            switch (e.ZoomMode)
            {
                case ZoomModeEnum.None:
                    ApplyNone();
                    break;
                case ZoomModeEnum.Pan:
                    ApplyPan();
                    break;
                case ZoomModeEnum.ZoomOnRectangle:
                    ApplyZoomOnRectangle();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps the chosen fit mode to a viewer zoom mode. OriginalSize and None both give
        /// NoResize. ZoomScale does nothing here, because the scale arrives through
        /// ZoomScaleChanged.
        /// </summary>
        private void RibbonStatusBar_FitModeChanged(object sender, FitModeChangedEventArgs e)
        {
            switch (e.FitMode)
            {
                case FitModeEnum.FitPage:
                    ApplyFitPage();
                    break;
                case FitModeEnum.FitHorizontal:
                    ApplyHorizontalFit();
                    break;
                case FitModeEnum.FitVertical:
                    ApplyVerticalFit();
                    break;
                case FitModeEnum.OriginalSize:
                case FitModeEnum.None:
                    ApplyOriginalSize();
                    break;
                case FitModeEnum.ZoomScale:
                    break;
                default:
                    break;
            }
        }

        private void ApplyOriginalSize()
        {
            m_singleImageUI.SingleImageViewer.ZoomMode = ZoomMode.VERSZoomModeNoResize;
        }

        /// <summary>
        /// On entering image view, the current page is loaded, the page selection is synced, and
        /// the control is shown and focused. UpdateStatusBar runs last, and its availability check
        /// passes because the view mode is already Image. Any other view mode only hides the
        /// control.
        /// </summary>
        private void RibbonStatusBar_ViewModeChanged(object sender, ViewModeChangedEventArgs e)
        {
            if (m_ribbonStatusBar.ViewMode == ViewModeEnum.Image)
            {
                var current_page = m_documentMan.CurrentPage;
                UpdateViewer(current_page);

                m_commandsMan.UnselectPages(m_documentMan.GetSelectedPages());
                if (current_page != null)
                    m_commandsMan.SelectPages(new List<int> { current_page.Number });

                m_singleImageUI.Show();
                m_singleImageUI.Focus();

                UpdateStatusBar();
            }
            else
            {
                m_singleImageUI.Visible = false;
            }
        }

        /// <summary>
        /// Only records the request, so scrolling does not load a page on every value change.
        /// </summary>
        private void VScrollbar_ValueChanged(object sender, EventArgs e)
        {
            if (m_singleImageUI.Visible)
            {
                m_bUpdateImageRequested = true;
            }
        }

        /// <summary>
        /// Runs on each idle pass and does work only when a scroll request is pending and the view
        /// is visible. The flag is cleared after GotoPage.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            if (m_singleImageUI.Visible && m_bUpdateImageRequested)
            {
                m_commandsMan.GotoPage(m_singleImageUI.VScrollBar.Value);
                m_bUpdateImageRequested = false;
            }
        }

        private double ImageViewerZoomScale
        {
            get { return m_singleImageUI.SingleImageViewer.ZoomScale; }
        }

        /// <summary>
        /// Starts the viewer's rectangle zoom feature. RibbonStatusBar_ZoomModeChanged calls this
        /// for ZoomOnRectangle.
        /// </summary>
        public void ApplyZoomOnRectangle()
        {
            m_singleImageUI.SingleImageViewer.BeginManualZoom();
        }

        /// <summary>
        /// Starts the viewer's pan feature. RibbonStatusBar_ZoomModeChanged calls this for Pan.
        /// </summary>
        public void ApplyPan()
        {
            m_singleImageUI.SingleImageViewer.BeginPan();
        }

        /// <summary>
        /// Ends the active viewer feature. RibbonStatusBar_ZoomModeChanged calls this for None.
        /// </summary>
        public void ApplyNone()
        {
            m_singleImageUI.SingleImageViewer.EndFeatures();
        }

        /// <summary>
        /// Does not show the control directly. It queues a Visibility request for the next
        /// application idle, and ImageViewer_RequestShowView then makes the control visible.
        /// </summary>
        public void ShowView()
        {
            if (!m_singleImageUI.Visible)
            {
                m_singleImageUI.ImageViewer.Request_UpdateUIOnApplicationIdle(UpdateUIRequest.Visibility);
            }
        }

        public void ApplyFitPage()
        {
            m_singleImageUI.SingleImageViewer.ZoomMode = ZoomMode.VERSZoomModeFitWindow;
        }

        public void ApplyHorizontalFit()
        {
            m_singleImageUI.SingleImageViewer.ZoomMode = ZoomMode.VERSZoomModeFitHorizontal;
        }

        public void ApplyVerticalFit()
        {
            m_singleImageUI.SingleImageViewer.ZoomMode = ZoomMode.VERSZoomModeFitVertical;
        }

        /// <summary>
        /// Shows the page image with a title formatted from its number and the document page count.
        /// After ShowImage, the viewer's image width and height are stored on the page as its
        /// output size. A null page shows an empty path with the no-image title. A viewer still in
        /// Default zoom mode is switched to fit-window. The scroll bar is then synced: for page 2
        /// of 3, the range is 1..3 and the value is 2. If the value changes while the view is
        /// visible, VScrollbar_ValueChanged flags it, and the next idle calls GotoPage with that
        /// same number.
        /// </summary>
        private void UpdateViewer(WelraNia.UI.Common.JobBaseManager.PageBase pageBase)
        {
            var vrsStrings = VrsStrings.GetInstance();
            if (pageBase != null)
            {
                m_singleImageUI.SingleImageViewer.ShowImage(pageBase.OutputFileName,
                    WelraNia.Common.UtilityHelper.PageTooltip(pageBase.Page),
                    VRSViewMode.VRSViewModeImage,
                    new string[] { string.Format(vrsStrings.SingleImageViewer_Title, pageBase.Number, m_documentMan.PageCount) });

                pageBase.OutputImageSize = new System.Drawing.Size(m_singleImageUI.SingleImageViewer.ImageViewer.m_nImageWidth, m_singleImageUI.SingleImageViewer.ImageViewer.m_nImageHeight);
            }
            else
            {
                m_singleImageUI.SingleImageViewer.ShowImage(string.Empty,
                    vrsStrings.SingleImageViewer_Title_NoImage, VRSViewMode.VRSViewModeImage,
                    new string[] { vrsStrings.SingleImageViewer_Title_NoImage });
            }

            if (m_singleImageUI.SingleImageViewer.ZoomMode == ZoomMode.VERSZoomModeDefault)
                m_singleImageUI.SingleImageViewer.ZoomMode = ZoomMode.VERSZoomModeFitWindow;

            m_singleImageUI.VScrollBar.Minimum = m_documentMan.PageCount > 0 ? 1 : 0;
            m_singleImageUI.VScrollBar.Maximum = m_documentMan.PageCount;
            m_singleImageUI.VScrollBar.Value = pageBase != null ? pageBase.Number : 0;
        }

        /// <summary>
        /// The active and inactive title colors take captionBackColorGradient as the back color and
        /// captionBackColor as the gradient, which reverses the pairing in the parameter names. The
        /// background color goes to both the viewer options and the image viewer control.
        /// </summary>
        private void UpdateTheme(System.Drawing.Color captionBackColor, System.Drawing.Color captionBackColorGradient, System.Drawing.Color captionTextColor, System.Drawing.Font captionFont, System.Drawing.Color backColor)
        {
            m_singleImageUI.SingleImageViewer.OptionsAppearance.TitleActiveBackColor = captionBackColorGradient;
            m_singleImageUI.SingleImageViewer.OptionsAppearance.TitleActiveBackColorGradient = captionBackColor;
            m_singleImageUI.SingleImageViewer.OptionsAppearance.TitleInactiveBackColor = captionBackColorGradient;
            m_singleImageUI.SingleImageViewer.OptionsAppearance.TitleInactiveBackColorGradient = captionBackColor;
            m_singleImageUI.SingleImageViewer.OptionsAppearance.TitleCaptionColor = captionTextColor;
            m_singleImageUI.SingleImageViewer.OptionsAppearance.TitleCaptionFont = captionFont;
            m_singleImageUI.SingleImageViewer.OptionsAppearance.ViewerBackColor = backColor;
            m_singleImageUI.ImageViewer.BackColor = backColor;
        }

        /// <summary>
        /// A fixed name that identifies this actor.
        /// </summary>
        public string GetActorName()
        {
            return "ImageViewer";
        }

        /// <summary>
        /// Each check is independent, so the one matching action runs its branch. Up and left pass
        /// true to the scrolling calls, while down and right pass false. Page navigation runs only
        /// when the document manager reports the move is possible, so at the last page GotoNextPage
        /// does nothing. The method returns true for every action, including ones it does not
        /// match.
        /// </summary>
        public bool HandleKeyboardAction(KeyboardAction action)
        {
            if (action == KeyboardAction.ScrollDown)
            {
                m_singleImageUI.SingleImageViewer.PerformVerticalScrolling(false);
            }
            if (action == KeyboardAction.ScrollUp)
            {
                m_singleImageUI.SingleImageViewer.PerformVerticalScrolling(true);
            }
            if (action == KeyboardAction.ScrollLeft)
            {
                m_singleImageUI.SingleImageViewer.PerformHorizontalScrolling(true);
            }
            if (action == KeyboardAction.ScrollRight)
            {
                m_singleImageUI.SingleImageViewer.PerformHorizontalScrolling(false);
            }
            if (action == KeyboardAction.ScrollToBottom)
            {
                m_singleImageUI.SingleImageViewer.ScrollToBottom();
            }
            if (action == KeyboardAction.ScrollToTop)
            {
                m_singleImageUI.SingleImageViewer.ScrollToTop();
            }
            if (action == KeyboardAction.ScrollToLeftEdge)
            {
                m_singleImageUI.SingleImageViewer.ScrollToLeftEdge();
            }
            if (action == KeyboardAction.ScrollToRightEdge)
            {
                m_singleImageUI.SingleImageViewer.ScrollToRightEdge();
            }

            if (action == KeyboardAction.GotoNextPage)
                if (m_documentMan.CanNextPage())
                    m_documentMan.GoToNextPage();

            if (action == KeyboardAction.GotoPreviousPage)
                if (m_documentMan.CanPreviousPage())
                    m_documentMan.GoToPrevPage();

            if (action == KeyboardAction.GotoBeginOfDocument)
                if (m_documentMan.CanFirstPage())
                    m_documentMan.GoToFirstPage();

            if (action == KeyboardAction.GotoEndOfDocument)
                if (m_documentMan.CanLastPage())
                    m_documentMan.GoToLastPage();

            return true;
        }

        /// <summary>
        /// Returns the shared shortcut keys manager on every access.
        /// </summary>
        public ShortcutKeysManager SKManager
        { get { return ShortcutKeysManager.GetInstance(); } }

        /// <summary>
        /// Passes this manager as the actor along with the pressed keys. The viewer's request is
        /// cancelled when ProcessCmdKeys returns false.
        /// </summary>
        private void SingleImageViewer_KeyboardActionRequested(object sender, KeyboardActionRequestEventArgs e)
        {
            e.Cancel = !SKManager.ProcessCmdKeys(this, e.Keys);
        }
    }
}
