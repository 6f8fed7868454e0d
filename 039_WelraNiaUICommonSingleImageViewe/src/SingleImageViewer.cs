/*
 * Wraps a ViewerControl as a single user control. It re-raises the viewer's events with itself as
 * sender, exposes the viewer's option groups and zoom and banding state, and adds a title bar
 * docked above the image. It passes the host's scroll bars to a ScrollBarManager, which keeps them
 * in step with the viewer's offsets. ShowImage loads or clears the image, rebuilds the title and
 * refreshes the scroll bars. Setting MiniToolbar makes mouse-up events pop the toolbar beside the
 * pointer and forwards its item clicks as MiniToolbarItemClicked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WelraNia.Common;
using WelraNia.UI.Common.SingleImageViewer.Common;
using WelraNia.UI.Common.SingleImageViewer.Options;

namespace WelraNia.UI.Common.SingleImageViewer
{
    /// <summary>
    /// The single-image viewer: a ViewerControl under a title bar, with the scroll bars the host
    /// gives it, zoom, fit, pan and crop features, and the page's tool tip.
    /// </summary>
    public class SingleImageViewer : XtraUserControl
    {
        /// <summary>
        /// Fills the control. Most properties and methods below forward to this viewer.
        /// </summary>
        private readonly ViewerControl _imageViewer;
        private readonly OptionsView _optionsView;
        private readonly TitleManager _titleManager = new TitleManager();
        private TitleControlBase _titleBar;
        private IScrollBar _hScrollBar;
        private IScrollBar _vScrollBar;
        private ScrollBarManager _scrollBarManager;
        private IToolTipController _toolTipController;
        /// <summary>
        /// Shown on mouse hover through the tool tip controller. It stays empty until ShowImage
        /// supplies a tool tip.
        /// </summary>
        private string _toolTip = string.Empty;

        public event EventHandler<EventArgs> ImageFileLoaded;
        public event EventHandler<EventArgs> ZoomScaleChanged;
        public event EventHandler ZoomModeChanged;
        public event EventHandler ActiveFeatureChanged;
        public event KeyboardActionEventHanlder KeyboardActionRequested;
        public event PropertyChangedEventHandler BehaviorOptionsChanged;
        public event PropertyChangedEventHandler ZoomOptionsChanged;

        public SingleImageViewer()
        {
            _imageViewer = new ViewerControl { Dock = DockStyle.Fill, Name = "imageViewer" };
            // Receives this control, so view options can reach the viewer they belong to.
            _optionsView = new OptionsView(this);
            Controls.Add(_imageViewer);

            _imageViewer.ImageFileLoaded += (s, e) => ImageFileLoaded?.Invoke(this, e);
            _imageViewer.ZoomScaleChanged += (s, e) => ZoomScaleChanged?.Invoke(this, e);
            _imageViewer.ZoomModeChanged += (s, e) => ZoomModeChanged?.Invoke(this, e);
            // The viewer's banding mode change is reported to hosts as ActiveFeatureChanged.
            _imageViewer.BandingModeChanged += (s, e) => ActiveFeatureChanged?.Invoke(this, e);
            _imageViewer.OptionsBehavior.PropertyChanged += (s, e) => BehaviorOptionsChanged?.Invoke(this, e);
            _imageViewer.OptionsZoom.PropertyChanged += (s, e) => ZoomOptionsChanged?.Invoke(this, e);
            // Hints appear only after Initialize supplies a controller; before that, hover and
            // leave do nothing.
            _imageViewer.MouseHover += (s, e) => _toolTipController?.ShowHint(_toolTip);
            _imageViewer.MouseLeave += (s, e) => _toolTipController?.HideHint();
        }

        #region Properties

        [Browsable(false)]
        public ViewerControl ImageViewer
        {
            get { return _imageViewer; }
        }

        /// <summary>
        /// Content serialization makes the designer write the option values inside the group rather
        /// than try to replace the read-only group object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public OptionAppearance OptionsAppearance
        {
            get { return _imageViewer.OptionAppearance; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public OptionsBehavior OptionsBehavior
        {
            get { return _imageViewer.OptionsBehavior; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public OptionsZoom OptionsZoom
        {
            get { return _imageViewer.OptionsZoom; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public OptionsView OptionsView
        {
            get { return _optionsView; }
        }

        public IViewerToolbar ViewerToolbar { get; set; }

        public VRSViewMode ViewMode { get; set; }

        /// <summary>
        /// The title bar above the image; it shares the viewer's appearance options.
        /// </summary>
        [Browsable(false)]
        public TitleControlBase TitleBar
        {
            get { return _titleBar; }
            set
            {
                // Assigning the current bar again is a no-op, which keeps it from being disposed
                // and then re-added.
                if (_titleBar == value)
                {
                    return;
                }
                if (_titleBar != null)
                {
                    // Once assigned, the title bar belongs to this control: replacing it removes
                    // and disposes the old one.
                    Controls.Remove(_titleBar);
                    _titleBar.Dispose();
                }
                _titleBar = value;
                if (_titleBar != null)
                {
                    // The title bar shares the viewer's appearance object. SendToBack makes it
                    // dock first, so it takes a 20-pixel strip at the top and the fill-docked
                    // image viewer gets the rest.
                    _titleBar.OptionAppearance = OptionsAppearance;
                    _titleBar.Dock = DockStyle.Top;
                    _titleBar.Height = 20;
                    Controls.Add(_titleBar);
                    _titleBar.SendToBack();
                }
            }
        }

        public ZoomMode ZoomMode
        {
            get { return _imageViewer.ZoomMode; }
            set { _imageViewer.ZoomMode = value; }
        }

        public int ZoomScale
        {
            get { return _imageViewer.ZoomScale; }
            // The setter goes through Zoom_SetZoomScale rather than a plain property on the
            // viewer.
            set { _imageViewer.Zoom_SetZoomScale(value); }
        }

        public eBandingMode BandingMode
        {
            get { return _imageViewer.BandingMode; }
            set { _imageViewer.BandingMode = value; }
        }

        public eBandingMode LastBandingMode
        {
            get { return _imageViewer.LastBandingMode; }
            set { _imageViewer.LastBandingMode = value; }
        }

        /// <summary>
        /// When set, the zoom mode that the viewer falls back to while it lays itself out is not
        /// reported to the host as the user's choice.
        /// </summary>
        public bool RestrictUpdateZoomMode { get; set; }

        public bool ShowGrid
        {
            get { return _imageViewer.ShowGrid; }
            set { _imageViewer.ShowGrid = value; }
        }

        /// <summary>
        /// Whether an image has been shown since the viewer was made.
        /// </summary>
        public bool Loaded { get; set; }

        public int ContainerHeight { get; set; }

        public int ContainerWidth { get; set; }

        public bool UseHScroll { get; set; }

        public bool UseVScroll { get; set; }

        public ScrollBarManager ScrollBarManager
        {
            get { return _scrollBarManager; }
            set
            {
                // UpdateScrollBars in the manager does nothing until its ScrollableContainer is
                // set, so set that for the scroll bars to follow the image.
                _scrollBarManager = value;
                if (_scrollBarManager != null)
                {
                    // Each bar is attached with no old bar to detach. Every Attach call ends in a
                    // scroll bar update.
                    _scrollBarManager.Attach(null, _hScrollBar);
                    _scrollBarManager.Attach(null, _vScrollBar);
                }
            }
        }

        public IScrollBar HScrollBar
        {
            get { return _hScrollBar; }
            set
            {
                // The previous bar is passed along so the manager unsubscribes its ValueChanged
                // before subscribing the new one.
                IScrollBar old = _hScrollBar;
                _hScrollBar = value;
                _scrollBarManager?.Attach(old, value);
            }
        }

        public IScrollBar VScrollBar
        {
            get { return _vScrollBar; }
            set
            {
                IScrollBar old = _vScrollBar;
                _vScrollBar = value;
                _scrollBarManager?.Attach(old, value);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Supplies the tool tip controller used by the hover and leave handlers set up in the
        /// constructor.
        /// </summary>
        public void Initialize(IToolTipController toolTipController)
        {
            _toolTipController = toolTipController;
            _imageViewer.InitCKView();
        }

        /// <summary>
        /// Shows an image file (none for an empty name) with its tool tip and title captions.
        /// </summary>
        public void ShowImage(string imageFile, string toolTip, VRSViewMode viewMode, string[] captions)
        {
            // A null tool tip is stored as empty.
            _toolTip = toolTip ?? string.Empty;
            _titleManager.CreateTitleControl(this, viewMode, captions);
            ViewMode = viewMode;
            // Only the empty string takes the clearing branch; a null file name goes to LoadImage.
            if (imageFile == string.Empty)
            {
                _imageViewer.ClearImage();
                _imageViewer.SetImageFileName(string.Empty);
                _imageViewer.Invalidate();
            }
            else
            {
                _imageViewer.LoadImage(imageFile);
                // Loaded is set here only, so clearing the image later does not reset it.
                Loaded = true;
            }
            // The scaled image size may have changed, so each bar's range and visibility are
            // recomputed.
            _scrollBarManager?.UpdateScrollBars();
        }

        public void ZoomIn()
        {
            _imageViewer.Zoom(true);
        }

        public void ZoomOut()
        {
            _imageViewer.Zoom(false);
        }

        public void BeginManualZoom()
        {
            BandingMode = eBandingMode.ZoomOnRectangle;
        }

        public void BeginPan()
        {
            BandingMode = eBandingMode.Pan;
        }

        public void EndFeatures()
        {
            // Cancels any crop in progress before turning off every banding feature.
            _imageViewer.CancelCropping();
            BandingMode = eBandingMode.Nothing;
        }

        /// <summary>
        /// Scrolls one small step down (or up), as far as the image reaches.
        /// </summary>
        public void PerformVerticalScrolling(bool down)
        {
            // Uses the bar's SmallChange, which the manager sets to a tenth of the view, at least
            // 1. Without a bar the same formula applies: a 480-pixel-high view scrolls 48 pixels
            // per step.
            int step = _vScrollBar != null ? _vScrollBar.SmallChange : Math.Max(1, _imageViewer.ClientSize.Height / 10);
            _imageViewer.SetNewVOffset(_imageViewer.VerticalOffset + (down ? step : -step));
        }

        /// <summary>
        /// Scrolls one small step right (or left), as far as the image reaches.
        /// </summary>
        public void PerformHorizontalScrolling(bool right)
        {
            int step = _hScrollBar != null ? _hScrollBar.SmallChange : Math.Max(1, _imageViewer.ClientSize.Width / 10);
            _imageViewer.SetNewHOffset(_imageViewer.HorizontalOffset + (right ? step : -step));
        }

        public void ScrollToTop()
        {
            _imageViewer.SetNewVOffset(0);
        }

        public void ScrollToBottom()
        {
            // The lowest offset comes from the viewer itself, while the right edge is computed
            // below.
            _imageViewer.SetNewVOffset(_imageViewer.GetMaxVerticalOffset());
        }

        public void ScrollToLeftEdge()
        {
            _imageViewer.SetNewHOffset(0);
        }

        public void ScrollToRightEdge()
        {
            // Example: a 2000-pixel scaled width in an 800-pixel view gives an offset of 1200. An
            // image narrower than the view gives 0.
            _imageViewer.SetNewHOffset(Math.Max(0, _imageViewer.ScaledImageWidth - _imageViewer.ClientSize.Width));
        }

        /// <summary>
        /// Hands keys to the host's shortcuts first; a key the host does not take is processed as usual.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // With no subscriber, keys are processed as usual. A handler that leaves Cancel false
            // claims the key and stops further processing; setting Cancel to true passes the key
            // on.
            if (KeyboardActionRequested != null)
            {
                var e = new KeyboardActionRequestEventArgs(msg, keyData);
                KeyboardActionRequested(this, e);
                if (!e.Cancel)
                {
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region Mini toolbar, crop and notifications

        private IMiniToolbar _miniToolbar;

        public event EventHandler<ToolbarItemClickedEventArgs> MiniToolbarItemClicked;

        /// <summary>
        /// The toolbar shown beside the image on a right click, and after a crop rectangle is drawn;
        /// its item clicks come out as MiniToolbarItemClicked.
        /// </summary>
        public IMiniToolbar MiniToolbar
        {
            get { return _miniToolbar; }
            set
            {
                // The old toolbar's handlers are moved to the new one. MouseUp is handled only
                // while a toolbar is set, so ImageViewer_MouseUp can use it without a null check.
                if (_miniToolbar != null)
                {
                    _miniToolbar.ItemClicked -= MiniToolbar_ItemClicked;
                    _imageViewer.MouseUp -= ImageViewer_MouseUp;
                }
                _miniToolbar = value;
                if (_miniToolbar != null)
                {
                    _miniToolbar.ItemClicked += MiniToolbar_ItemClicked;
                    _imageViewer.MouseUp += ImageViewer_MouseUp;
                }
            }
        }

        private void MiniToolbar_ItemClicked(object sender, ToolbarItemClickedEventArgs e)
        {
            MiniToolbarItemClicked?.Invoke(this, e);
        }

        private void ImageViewer_MouseUp(object sender, MouseEventArgs e)
        {
            // A crop counts as drawn when crop banding is active and the viewer holds a non-empty
            // crop rectangle.
            bool cropDrawn = BandingMode == eBandingMode.Crop && _imageViewer.OrignalRectCrop != System.Drawing.Rectangle.Empty;
            // A right click shows the toolbar anywhere; a left click shows it only after a crop is
            // drawn. Example: a release at (100, 50) places it at client point (116, 66),
            // converted to screen coordinates.
            if (e.Button == MouseButtons.Right || (e.Button == MouseButtons.Left && cropDrawn))
            {
                _miniToolbar.Location = _imageViewer.PointToScreen(new System.Drawing.Point(e.X + 16, e.Y + 16));
                _miniToolbar.Show();
            }
        }

        public bool IsVerticalScrollabe
        {
            get { return _imageViewer.IsVerticalPanable(); }
        }

        public bool IsHorizontalScrollable
        {
            get { return _imageViewer.IsHorizalPanable(); }
        }

        public void SetScrollBarVisibility(ScrollBarOrientation orientation, bool visible)
        {
            // Any orientation other than Horizontal selects the vertical bar. The next
            // UpdateScrollBars recomputes visibility and overrides this setting.
            IScrollBar scrollBar = orientation == ScrollBarOrientation.Horizontal ? _hScrollBar : _vScrollBar;
            if (scrollBar != null)
            {
                scrollBar.Visible = visible;
            }
        }

        /// <summary>Starts drawing a crop rectangle with the mouse.</summary>
        public void BeginCrop()
        {
            // Mouse drags then draw the crop rectangle that ImageViewer_MouseUp checks for.
            BandingMode = eBandingMode.Crop;
        }

        /// <summary>Asks the host to crop the image to the drawn rectangle.</summary>
        public void AcceptCrop()
        {
            _imageViewer.CropArea();
        }

        public void EndCrop()
        {
            // Ends every banding feature, not only cropping, and hides the mini toolbar if one is
            // set.
            EndFeatures();
            _miniToolbar?.Hide();
        }

        public void ShowPageDeletedNotification()
        {
            _imageViewer.ShowNotification("This Page Will Be Deleted");
        }

        public void ShowBlankPageDetectedNotification()
        {
            _imageViewer.ShowNotification("Blank Page Detected");
        }

        public void ShowBlankPageDeletedNotification()
        {
            _imageViewer.ShowNotification("This Blank Page Will Be Deleted");
        }

        public void HidePageNotifications()
        {
            // Passing null, rather than a message, hides the page notification.
            _imageViewer.ShowNotification(null);
        }

        #endregion
    }
}
