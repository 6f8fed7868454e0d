/*
 * Shows one image in a WinForms control by driving the CkView engine through the m_IntPtrView
 * handle, and handles zooming, panning and cropping with the mouse. The control keeps the zoom
 * scale as an integer M/N pair (with a double copy) and the horizontal and vertical offsets of the
 * scaled image. It pushes both into CkView and then repaints the area around the image, the crop
 * frame, overlay rectangles and an optional grid. Mouse handlers switch on BandingMode
 * (zoom-on-rectangle, crop or pan) and share the drag state fields. Repaint and layout calls go
 * through one pending UpdateUIRequest, which runs at once or on Application.Idle, and through a
 * suppression level that skips requests at or below it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WelraNia.UI.Common.SingleImageViewer.Common;
using WelraNia.UI.Common.SingleImageViewer.ImageViewer;
using WelraNia.UI.Common.SingleImageViewer.Options;
using WelraNia.Common;

namespace WelraNia.UI.Common.SingleImageViewer
    {
    #region ViewerControl Definition

    // The class wraps the CKViewControl and provide some best-practices CKViewControl wrap functions.
    [ToolboxBitmap( typeof (ViewerControl), "ImageViewer.bmp" )]
    public class ViewerControl : UserControl
    {
        private const int m_nMinHeight = 16;
        private const int m_nMinWidth = 16;
        /// <summary>
        /// Set to true by CropArea each time it raises RequestCropping, and exposed through
        /// Cropped.
        /// </summary>
        private bool m_bCropped;
        /// <summary>
        /// The single pending deferred UI request. Request_UpdateUIOnApplicationIdle keeps only the
        /// highest-ranked one, and Application_Idle executes it. The enum's numeric order is used
        /// as its priority throughout the class.
        /// </summary>
        private UpdateUIRequest m_optimizedUpdateUIRequest = UpdateUIRequest.None;
        /// <summary>
        /// Requests whose rank is at or below this level are skipped by RefreshImage, RefreshView,
        /// UpdateLayout, UpdateLayoutHelper and LoadImage. It is raised for a moment while several
        /// steps run together, so the screen is painted only once at the end.
        /// </summary>
        private UpdateUIRequest m_optimizableUpdateUIRequestLevel = UpdateUIRequest.None;
        private Label lblBlankPageNotification;
        /// <summary>
        /// The crop frame in client coordinates. Its rectangle is empty when no crop area is
        /// selected. It is replaced with a fresh MyRectangle by every MouseMode assignment and by
        /// ResetCropRectangle.
        /// </summary>
        private MyRectangle m_rectLastCropRectangle = new MyRectangle();
        /// <summary>
        /// When true, ViewerControl_Paint returns without drawing anything.
        /// </summary>
        private bool m_bOptimizedPaint;
        /// <summary>
        /// Cached image size in image pixels, updated by LoadImage and by the ImageHeight and
        /// ImageWidth getters. A value of zero makes CheckLayoutConditions refuse to lay out.
        /// </summary>
        public int m_nImageHeight;
        public int m_nImageWidth;
        /// <summary>
        /// The zoom scale is M divided by N. The integer pair is sent to CkView, and the double
        /// pair feeds CKViewZoomScale. For 0.5, N is 255, the integer M is 128 (a ratio of about
        /// 0.502) and the double M is 127.5 (exactly 0.5).
        /// </summary>
        private double _scaleMDbl;
        private double _scaleNDbl;
        private int _scaleMInt;
        private int _scaleNInt;
        /// <summary>
        /// Guards the CKViewZoomScale setter against re-entering itself through OnZoomScaleChanged
        /// listeners.
        /// </summary>
        private bool _isSettingCkViewZoomScale;
        /// <summary>
        /// Explicit fit flags. The FitPage, FitWidth and FitHeight getters also report true when
        /// _zoomMode names the matching mode.
        /// </summary>
        private bool _fitPage;
        private bool _fitHeight;
        private bool _fitWidth;
        private ZoomMode _zoomMode;
        /// <summary>
        /// Hold time in milliseconds. If the left button is held this long in zoom-on-rectangle
        /// mode, the control switches to pan.
        /// </summary>
        private const int c_timerSwitchViewModeTime = 500;
        /// <summary>
        /// The Windows erase-background message, which WndProc swallows while an image is present.
        /// </summary>
        private const int WM_ERASEBKGND = 0x0014;

        public bool Cropped
        {
            get { return m_bCropped; }
            set { m_bCropped = value; }
        }
        #region Event Add

        /// <summary>
        /// Raised by SetHorizontalOffset and SetVerticalOffset only when the clamped offset
        /// actually changes. The arguments say which axis moved. The control subscribes itself so
        /// it can keep the zoom focus point at the view center.
        /// </summary>
        public event EventHandler<OffsetChangedEventArgs> OffsetChanged;
        public event EventHandler<EventArgs> ZoomScaleChanged;
        public event EventHandler ZoomModeChanged;
        public event EventHandler<RequestCroppingEventArgs> RequestCropping;
        public event EventHandler<EventArgs> ImageFileLoaded;

        /// <summary>
        /// Re-fits the crop frame to the new scale before listeners run, so a handler that reads
        /// the crop already sees it at the new zoom.
        /// </summary>
        private void OnZoomScaleChanged()
            {
            UpdateCropRectangleSize();

            if (ZoomScaleChanged != null)
                {
                ZoomScaleChanged( this, EventArgs.Empty );
                }
            }

        private void OnZoomModeChanged()
            {
            if (ZoomModeChanged != null)
                {
                ZoomModeChanged( this, EventArgs.Empty );
                }
            }

        /// <summary>
        /// CropArea uses this to hand out the crop rectangle, already converted to image pixels.
        /// </summary>
        private void RaiseRequestCropping( RequestCroppingEventArgs e )
            {
            if (RequestCropping != null)
                {
                RequestCropping( this, e );
                }
            }

        #endregion

        #region Native Members

        /// <summary>
        /// The device context taken from m_graphics in Initialize and handed to CkView in
        /// InitCKView. It stays held until Terminate releases it.
        /// </summary>
        private IntPtr m_hdc = IntPtr.Zero;
        /// <summary>
        /// Handle of the CkView view object. IntPtr.Zero means it has not been created, or
        /// Terminate has released it.
        /// </summary>
        private IntPtr m_IntPtrView = IntPtr.Zero;

        #endregion

        #region Member Add

        /// <summary>
        /// Set to (0, 0, Width, Height) by SetDrawingRectangle during layout. Until then it is
        /// empty, so the offset clamps in SetHorizontalOffset and SetVerticalOffset compare against
        /// a size of zero.
        /// </summary>
        private Rectangle m_rectClient = Rectangle.Empty;
        /// <summary>
        /// A box of the system drag size centred on the press point. The first mouse move that
        /// leaves it starts a drag; moves inside it are treated as a click.
        /// </summary>
        private Rectangle m_rectDrag = Rectangle.Empty;
        private Point m_ptDragOrigin = Point.Empty;
        /// <summary>
        /// The clamped end point of the last processed drag move. A move to the same point is
        /// ignored, so the reversible frame is not flickered for nothing.
        /// </summary>
        private Point m_ptLastDragEnd = Point.Empty;
        /// <summary>
        /// The reference point for pan deltas. Each pan move scrolls by the distance from here to
        /// the new mouse position.
        /// </summary>
        private Point m_ptLastPanPoint = Point.Empty;
        /// <summary>
        /// The screen rectangle of the reversible (XOR) frame now on screen. Drawing the same
        /// rectangle again erases it, so this value must always match what is actually drawn.
        /// </summary>
        private Rectangle m_rectLastSelectionScreenRectangle = Rectangle.Empty;
        /// <summary>
        /// The last zoom-on-rectangle selection, normalised and in client coordinates.
        /// ZoomOnRectangle and Zoom_CalcScaleForBandZoom read it.
        /// </summary>
        private Rectangle m_rectLastZoomRectangle = Rectangle.Empty;
        private Color m_backgroundColor = Color.FromArgb(211, 211, 211);
        /// <summary>
        /// The crop outline is drawn twice: solid white, then black dashed on top. The pattern
        /// stays visible on both light and dark images.
        /// </summary>
        private Pen _whitePen = new Pen( Color.White );
        private Pen _blackPen = new Pen( Color.Black );
        private bool m_bUpdateCropRectangle = true;
        private OptionsBehavior _optionsBehavior = new OptionsBehavior();
        private int _minZoomScale = 10;
        private int _maxZoomScale = 800;

        #endregion

        #region Constructor

        /// <summary>
        /// Fields and properties are set up before InitializeComponent and Initialize, and the
        /// timers are created before InitTimers and RegisterEvents attach Tick handlers to them.
        /// </summary>
        public ViewerControl()
            {
            #region Initial Members

            // The two lists share keys. Every overlay name has a geometry entry here and a pen
            // entry in RectangleInfos.
            AdditionRectangles = new SortedList<string, Rectangle>();
            RectangleInfos = new SortedList<string, DrawingInfo>();
            // An original scale of 1 means UpdateCropRectangleSize scales an empty original crop
            // by the current scale alone.
            OrignalRealScale = 1;
            OrignalVerticalOffset = 0;
            OrignalHorizontalOffset = 0;
            OrignalRectCrop = Rectangle.Empty;

            CursorZOR = null;
            CursorPan = null;

            LastZoomMode = ZoomMode.ZM_UNKNOWN;
            DisableAutoSetZoomFocusPoint = false;
            // This runs the ZoomMode setter before CkView exists, so UpdateUI_ApplyZoomMode
            // returns early. The fit is applied later by SizeChanged or by layout. The setter also
            // records the earlier mode into LastZoomMode.
            ZoomMode = ZoomMode.ZM_FITPAGE;
            LastBandingMode = eBandingMode.Nothing;
            _timerSwitchToPanMode = new Timer();
            _timerCheckDoubleClick = new Timer();
            // Start at 4/4, a scale of 1.0 (100 percent), so CKViewZoomScale never divides by zero
            // before the first real zoom.
            _scaleNInt = 4;
            _scaleMInt = 4;
            _scaleMDbl = 4;
            _scaleNDbl = 4;
            OptionsZoom = new OptionsZoom();

            m_nImageWidth = 0;
            m_nImageHeight = 0;
            // CKViewZoomScale falls back to this value when the double N is zero.
            LastZoomScale = 0.1;

            GridSize = 80;
            #endregion Initial Members

            // Initialize needs the label and a Graphics for the control, and it creates the
            // cursors that SetCursor later uses.
            InitializeComponent();
            Initialize();

            // InitTimers must run before RegisterEvents, because mouse handlers start and stop
            // these timers.
            InitTimers();
            RegisterEvents();
            }

        #endregion Constructor

        #region IDispose

        /// <summary>
        /// Terminate releases the CkView handle, the held device context and the pan cursor.
        /// Unhooking Application.Idle matters because that static event would otherwise keep
        /// calling into a disposed control.
        /// </summary>
        protected override void Dispose( bool disposing )
            {
            if ( disposing )
                {
                // NOTE: This code must always execute when the object is explicitly disposed.
                Terminate();
                Application.Idle -= Application_Idle;

                // Removes all rectangles.
                RemoveRectangles();
                AdditionRectangles = null;
                RectangleInfos = null;
                }

            // Calls the base class's Dispose to ensure its data is properly disposed.
            base.Dispose( disposing );
            }

        #endregion IDispose

        #region Init & Terminate Method

        // Creates the Label.
        private void InitializeComponent()
            {
            lblBlankPageNotification = new Label();
            SuspendLayout();

            // Label
            lblBlankPageNotification.BorderStyle = BorderStyle.FixedSingle;
            lblBlankPageNotification.Font = new Font( "Microsoft Sans Serif", 20.25F );
            lblBlankPageNotification.ForeColor = Color.Red;
            lblBlankPageNotification.Location = new Point( 56, 48 );
            lblBlankPageNotification.Name = "lblBlankPageNotification";
            lblBlankPageNotification.Size = new Size( 192, 184 );
            lblBlankPageNotification.TabIndex = 0;
            lblBlankPageNotification.Text = "This Blank Page Will Be Deleted";
            lblBlankPageNotification.TextAlign = ContentAlignment.MiddleCenter;
            lblBlankPageNotification.Visible = false;

            // ViewerControl
            Controls.Add( lblBlankPageNotification );
            Name = "ViewerControl";
            Size = new Size( 304, 285 );
            Tag = "";
            ResumeLayout( false );
            }

        // Register events.
        private void RegisterEvents()
            {
            // Paint, size, mouse and keyboard events drive all drawing and interaction. None of it
            // happens until these handlers are attached.
            Paint += ViewerControl_Paint;
            SizeChanged += ViewerControl_SizeChanged;
            MouseMove += ViewerControl_MouseMove;
            MouseDown += ViewerControl_MouseDown;
            MouseUp += ViewerControl_MouseUp;
            MouseEnter += ViewerControl_MouseEnter;
            MouseLeave += ViewerControl_MouseLeave;
            MouseClick+=new MouseEventHandler(ViewerControl_MouseClick);
            MouseDoubleClick+=new MouseEventHandler(ViewerControl_MouseDoubleClick);

            // The control listens to its own OffsetChanged to move the zoom focus point along with
            // scrolling.
            OffsetChanged += ViewerControl_OffsetChanged;
            KeyPress += ViewerControl_KeyPress;
            // The idle hook is what finally executes deferred UpdateUIRequest values.
            Application.Idle += Application_Idle;
            // Option changes can force zoom mode, banding mode or offsets back into allowed
            // states.
            OptionsZoom.PropertyChanged += OptionsZoom_PropertyChanged;
            OptionsBehavior.PropertyChanged += OptionsBehavior_PropertyChanged;
            }

        /// <summary>
        /// A double click cancels the pending single-click timer and flag, so the single-click
        /// fit-page toggle does not also run.
        /// </summary>
        void ViewerControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _timerCheckDoubleClick.Enabled = false;               
                this.SingleClicked = false;           
             
            }

        }


        /// <summary>
        /// Runs at most one pending request per idle notification. A lower request that was
        /// replaced by a higher one is never executed on its own.
        /// </summary>
        private void Application_Idle( object sender, System.EventArgs e )
            {
            if (OptimizedUpdateUIRequest != UpdateUIRequest.None) 
                {
                ExectueOptimizedUpdateUIRequest();
                }
            }

        /// <summary>
        /// Fit modes depend on the client size, so they are recomputed at once. A fixed desired
        /// scale only needs its layout refreshed, which is deferred to idle so a burst of resize
        /// events causes one layout.
        /// </summary>
        private void ViewerControl_SizeChanged( object sender, EventArgs e )
            {
            if (ZoomMode != ZoomMode.DESIREDZOOMSCALE)
                {
                UpdateUI_ApplyZoomMode();
                }
            else
                {
                Request_UpdateUIOnApplicationIdle(UpdateUIRequest.UpdateLayout);
                }
            }

        // Initializes the timers.
        private void InitTimers()
            {
            // One millisecond more than the 500 ms hold time, so the switch to pan fires only
            // after the full hold has elapsed.
            _timerSwitchToPanMode.Interval = c_timerSwitchViewModeTime + 1;
            _timerSwitchToPanMode.Tick += TimerSwitchToPanModeTick;

            // A single click acts only after the system double-click time has passed without a
            // double click cancelling it.
            _timerCheckDoubleClick.Interval = SystemInformation.DoubleClickTime + 1;
            _timerCheckDoubleClick.Tick += TimerCheckDoubleClickTick;
            }

        /// <summary>
        /// Turns a left click inside the visible image into a pending single-click action. The
        /// press must also have started inside the image; clicks after a drag, with the right
        /// button, or in pan mode are ignored.
        /// </summary>
        private void ViewerControl_MouseClick( object sender, System.Windows.Forms.MouseEventArgs e )
            {
            if (!MouseDownInsideImageRectangle)
                {
                return;
                }

            if (!IsInsideImageRectangle(PointToScreen(e.Location)))
                {
                return;
                }

            if (DragInProgress)
                {
                return;
                }

            if (e.Button == MouseButtons.Right)
                {
                return;
                }

            if (BandingMode == eBandingMode.Pan)
                {
                return;
                }

            if ( e.Button == MouseButtons.Left)
            {
                // DisableMouseClick is set whenever a drag starts and is cleared on left MouseUp.
                // WinForms raises MouseClick before MouseUp, so a click that ends a drag arrives
                // here with the flag still set and does not arm the timer.
                SingleClicked = !DisableMouseClick;

                // Converts to image pixels: (offset + client point) / scale. A click at (100, 50)
                // with offsets (200, 0) at zoom 200 (scale 2.0) gives (150, 25).
                ActualClickedPoint = ViewedPointToActualPoint(e.Location, ToCKViewZoomScale(ZoomScale), new Point(HorizontalOffset, VerticalOffset));

                // Clicks past the right or bottom edge of the image are dropped before the timer
                // is armed. ImageWidth and ImageHeight query CkView here.
                if ((ActualClickedPoint.X >= ImageWidth) ||
                    (ActualClickedPoint.Y >= ImageHeight))
                {
                    return;
                }

                if (SingleClicked)
                {
                    _timerCheckDoubleClick.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The single click toggles the view. From any other mode it goes to fit page. From fit
        /// page it returns to LastZoomMode at LastZoomScale, centred on the clicked image point.
        /// </summary>
        private void TimerCheckDoubleClickTick( object sender, System.EventArgs e )
            {
            _timerCheckDoubleClick.Enabled = false;
            if (SingleClicked)
                {
                SingleClicked = false;
                if (ZoomMode != WelraNia.Common.ZoomMode.ZM_FITPAGE)
                    {
                    SetZoomMode(ZoomMode.ZM_FITPAGE);
                    }
                else
                    {
                    if (LastZoomMode != ZoomMode.ZM_UNKNOWN)
                        {
                        IgnoreZoomModeUpdate = false;
                        SetZoomFocusPoint(ActualClickedPoint);
                        // LastZoomScale is a CkView factor, so it is turned back into a percentage
                        // first. For example, 0.5 becomes 50.
                        Zoom_SetZoomSettings(LastZoomMode, ToViewZoomScale(LastZoomScale));
                        UpdateLayout();
                        }
                    }
                }
            }

        /// <summary>
        /// Fires after the hold time in zoom-on-rectangle mode. The current banding mode is saved
        /// in LastBandingMode, and Action QzVR makes MouseMove pan while the same press continues.
        /// </summary>
        private void TimerSwitchToPanModeTick( object sender, EventArgs e )
            {
            _timerSwitchToPanMode.Stop();

            if (BandingMode == eBandingMode.ZoomOnRectangle)
                {
                LastBandingMode = BandingMode;
                BandingMode = eBandingMode.Pan;
                Action = eAction.QzVR;
                }
            }

        /// <summary>
        /// While Cropping is set, every key except ESC (character 27) is ignored.
        /// </summary>
        private void ViewerControl_KeyPress( object sender, KeyPressEventArgs e )
            {
            if (Cropping && e.KeyChar != Convert.ToChar( 27 ) /* ESC KeyChar */)
                {
                return;
                }

            // Enter applies a selected crop. Cropping is raised while the toolbar is hidden and
            // CropArea runs, then restored to its earlier value.
            if (e.KeyChar == '\r') // If Carriage Return, process it as Toolbar's menu operator.
                {
                bool bl_cropping = Cropping;
                Cropping = true;

                if ( MiniToolbar != null)
                    {
                    MiniToolbar.Hide();
                    }

                if (MouseMode == MOUSE_MODE.MM_OBJ_SELECTED)
                    {
                    CropArea();
                    }
                Cropping = bl_cropping;
                }
            else
                {
                // ESC drops the crop. The MouseMode assignment also discards the crop frame, and
                // the forced reset repaints even if the frame was already empty.
                if (e.KeyChar == 27) // If ESC, cancel.
                    {
                    MouseMode = MOUSE_MODE.MM_NONE;
                    ResetCropRectangle(true);
                    DragInProgress = false;
                    }
                }
            }

        /// <summary>
        /// Passes (0, 0), which lies on the client edge. In pan mode this leaves the cursor
        /// unchanged; other modes set their mode cursor.
        /// </summary>
        private void ViewerControl_MouseLeave( object sender, EventArgs e )
            {
            SetCursor(new Point(0, 0));
            }

        // Initializes the CKView engine for this control, once.
        public void InitCKView()
            {
            // InitCKView runs only once; a second call does nothing until Terminate clears the
            // flag.
            if (_ckViewInitialized)
                {
                return;
                }

            // Initializes the CKView engine.
            try
                {
                //Initialize the CKView Object
                CkView.InitializeCKView(out m_IntPtrView);

                // Sets the HDC for the CKView Object
                CkView.Set_hDC(m_IntPtrView, m_hdc);

                // Sets the handle to the window for the CKView Object
                CkView.Set_hWnd(m_IntPtrView, Handle);

                // Sets the destination rectangle for the CKView Object
                CkView.Set_Rect_Dest(m_IntPtrView, 0, 0, Height, Width);

                // Sets the Fit-Width property for the CKView Object
                CkView.Set_FitWidth(m_IntPtrView, false);

                // Sets the Fit-Height property for the CKView Object
                CkView.Set_FitHeight(m_IntPtrView, false);

                // Sets the initial background color
                CkView.Set_BackgroundColor(m_IntPtrView, System.Convert.ToByte(BackColor.R), System.Convert.ToByte(BackColor.G), System.Convert.ToByte(BackColor.B));
                }
            finally
                {
                // Set in finally so that, even if a later setup call throws, the flag reports
                // whether a CkView handle exists. Terminate uses the flag to release that handle.
                _ckViewInitialized = m_IntPtrView != IntPtr.Zero;
                }
            }

        /// <summary>
        /// Prepares the drawing and cursor state. It runs once until Terminate clears
        /// m_bInitialized.
        /// </summary>
        private void Initialize()
            {
            if (m_bInitialized)
                {
                return;
                }

            // A dash pattern of 3 pixels on and 3 off, for the black half of the crop outline.
            _blackPen.DashStyle = DashStyle.Custom;
            _blackPen.DashPattern = (new Single[]
                                         {
                                           3, 3
                                         });

            m_enMM = MOUSE_MODE.MM_NONE;
            m_enRBorder = RESIZE_BORDER.RB_NONE;

            try
                {
                // This Graphics stays alive so its device context stays valid for CkView. Both are
                // released together in Terminate.
                m_graphics = CreateGraphics();
                m_hdc = m_graphics.GetHdc(); // Because the control has changed, get a new device context.
                DragRectangle = Rectangle.Empty;
                
                DragOriginPoint = Point.Empty;
                DragInProgress = false;
                m_ptLastDragEnd = Point.Empty;
                CursorPan = null;

                m_ptLastPanPoint = Point.Empty;
                LastSelectionScreenRectangle = Rectangle.Empty;
                LastZoomRectangle = Rectangle.Empty;

                // CreateCursors rethrows on failure after setting fallback cursors. The finally
                // below still marks the control as initialized.
                CreateCursors();
                }
            finally
                {
                // Marked even after a failure, so Terminate will still release whatever was
                // acquired.
                m_bInitialized = true;
                }
            }

        /// <summary>
        /// After a scroll, the zoom focus point moves to the image point under the view center.
        /// Zoom code sets DisableAutoSetZoomFocusPoint so that its own offset changes do not move
        /// the focus point.
        /// </summary>
        private void ViewerControl_OffsetChanged( object sender, OffsetChangedEventArgs e )
            {
            if (!DisableAutoSetZoomFocusPoint)
                {
                SetZoomFocusPointToCKViewCenterPoint();
                }
            }

        /// <summary>
        /// Releases resources in order. The CkView view object goes first, because it was given the
        /// device context; the device context is freed after it.
        /// </summary>
        public void Terminate()
            {
            if (!m_bInitialized)
                {
                return;
                }

            try
                {
                if (_ckViewInitialized)
                    {
                    CkView.TerminateCKView(ref m_IntPtrView);
                    }


                if ( m_graphics != null)
                    {
                    if (m_hdc != IntPtr.Zero)
                        {
                        m_graphics.ReleaseHdc(m_hdc);
                        m_hdc = IntPtr.Zero;
                        }
                    m_graphics.Dispose();
                    }

                if ( _graphics != null)
                    {
                    _graphics.Dispose();
                    }
                if (CursorPan != null)
                    {
                    CursorPan.Dispose();
                    CursorPan = null;
                    }
                }
            finally
                {
                // All state is reset in finally, so a repeated call returns early and a later
                // Initialize and InitCKView can start again.
                m_graphics = null;
                _graphics = null;
                m_IntPtrView = IntPtr.Zero;
                _ckViewInitialized = false;
                m_bInitialized = false;
                }
            }

        #endregion Init & Terminate Method

        #region UI Properties Notify

        /// <summary>
        /// Property names are compared in lower case.
        /// </summary>
        private void OptionsZoom_PropertyChanged( object sender, PropertyChangedEventArgs e )
            {
            switch (e.PropertyName.ToLower())
                {
                // Turning zoom off forces actual size and leaves any zoom banding mode. An earlier
                // non-zoom banding mode is restored, otherwise banding becomes Nothing.
                case "allowzoom":
                    if (!OptionsZoom.AllowZoom)
                        {
                        ZoomMode = ZoomMode.ZM_ACTUALSIZE;
                        if (LastBandingMode != eBandingMode.ZoomOnRectangle
                            && LastBandingMode != eBandingMode.Zoom)
                            {
                            BandingMode = LastBandingMode;
                            }
                        else
                            {
                            BandingMode = eBandingMode.Nothing;
                            }
                        return;
                        }
                    break;
                // If the new zoom cursor cannot be built, the earlier cursor is kept.
                case "zoomcursor":
                    Cursor orgZOR = CursorZOR;
                    try
                        {
                        CursorZOR = CreateCursor((Bitmap) OptionsZoom.ZoomCursor, 7, 7 );
                        }
                    catch
                        {
                        CursorZOR = orgZOR;
                        }
                    break;
                }
            }

        private void OptionsBehavior_PropertyChanged( object sender, PropertyChangedEventArgs e )
            {
            switch (e.PropertyName.ToLower())
                {
                // CancelCropping(false) resets the crop frame and banding only when banding is
                // currently Crop.
                case "allowcrop":
                    CancelCropping(false);
                    break;
                case "allowpan":
                    // Turning pan off scrolls back to the top-left. The fields are written
                    // directly, bypassing SetHorizontalOffset, so OffsetChanged is not raised. A
                    // pan banding mode is then replaced with zoom-on-rectangle or Nothing.
                    if (!OptionsBehavior.AllowPan)
                        {
                        m_nHorizontalOffset = 0;
                        m_nVerticalOffset = 0;

                        if (_ckViewInitialized)
                            {
                            ApplyOffsetToCKView(true);
                            }
                        if (BandingMode == eBandingMode.Pan)
                            {
                            if (OptionsZoom.AllowZoom)
                                {
                                BandingMode = eBandingMode.ZoomOnRectangle;
                                }
                            else
                                {
                                BandingMode = eBandingMode.Nothing;
                                }
                            }
                        }
                    break;
                }
            }

        #endregion UI Properties Notify

        #region Layout Methods

        // Determines whether to load and show a image.
        private bool CheckLayoutConditions()
            {
            // Layout needs Initialize to have run, a loaded image and a non-empty control. Any
            // zero or negative dimension stops it.
            if (!m_bInitialized)
                {
                return false;
                }

            if ((m_nImageHeight <= 0) || (m_nImageWidth <= 0) || (Height <= 0) || (Width <= 0))
                {
                return false;
                }

            return true;
            }

        // Sets the client rectangle in which CKView draws the image.
        private void SetDrawingRectangle()
            {
            // CkView receives the edges in top, left, bottom, right order.
            RectClient = new Rectangle(0, 0, Width, Height);
            CkView.Set_Client_Rect(m_IntPtrView, RectClient.Top, RectClient.Left, RectClient.Bottom, RectClient.Right);
            }

        /// <summary>
        /// Creates a cursor from a bitmap with the given hot spot.
        /// </summary>
        public static Cursor CreateCursor(Bitmap bmp, int xHotSpot, int yHotSpot )
            {
            // Builds a cursor from the bitmap's icon. Clearing fIcon marks the icon as a cursor,
            // and the hot spot becomes the click point; (7, 7) is used for every cursor here.
            IconInfo tmp = new IconInfo();
            User32.GetIconInfo( bmp.GetHicon(), ref tmp );
            tmp.fIcon = false;
            tmp.xHotspot = xHotSpot;
            tmp.yHotspot = yHotSpot;
            return new Cursor( User32.CreateIconIndirect( ref tmp ) );
            }

        /// <summary>
        /// On failure the pan, zoom and crop cursors fall back to system cursors before the
        /// exception is rethrown. CursorCropOnRectangle has no fallback.
        /// </summary>
        private void CreateCursors()
            {
            try
                {
                CursorPan = CreateCursor( Properties.Resources.Pan_Hand___Cursor, 7, 7 );
                CursorZOR = CreateCursor( Properties.Resources.zoom_on_rectangle___Cursor, 7, 7 );
                CursorCrop = CreateCursor( Properties.Resources.crop_cursor_32x32, 7, 7 );
                CursorCropOnRectangle = CreateCursor( Properties.Resources.crop_rect_cursor_32x32, 7, 7 );
                }
            catch (Exception)
                {
                CursorPan = Cursors.Default;
                CursorZOR = Cursors.Cross;
                CursorCrop = Cursors.Cross;
                throw;
                }
            }

        #endregion Layout Methods

        #region View Pan Methods
        /// <summary>
        /// Uses the current mouse position in client coordinates.
        /// </summary>
        private void SetCursor()
            {
            SetCursor(PointToClient(Cursor.Position));
            }

        /// <summary>
        /// Picks the cursor for the current banding and mouse mode. In crop mode,
        /// RectTracker.CursorCheck hit-tests the crop frame. Its Cross result becomes the crop
        /// cursor, SizeAll becomes the move-frame cursor, and resize cursors pass through
        /// unchanged.
        /// </summary>
        internal void SetCursor( Point pt )
            {
            if (BandingMode == eBandingMode.Pan)
                {
                // If the mouse pointer is outside ClientRectangle, don't change the mouse pointer.
                if ((pt.X <= 0) || (pt.X >= ClientRectangle.Width))
                    {
                    return;
                    }
                if ((pt.Y <= 0) || (pt.Y >= ClientRectangle.Height))
                    {
                    return;
                    }
                Cursor = CursorPan;
                }
            else if (BandingMode == eBandingMode.Crop)
                {
                if (MouseMode == WelraNia.UI.Common.SingleImageViewer.ImageViewer.MOUSE_MODE.MM_DRAWING)
                    {
                    if ((pt.X <= 0) || (pt.X >= ClientRectangle.Width) || (pt.Y <= 0) || (pt.Y >= ClientRectangle.Height))
                        {
                        Cursor = CursorCrop;
                        return;
                        }

                    var rectTracker = new RectTracker( this );
                    Int32 num = 0;

                    Cursor cursor = rectTracker.CursorCheck( m_rectLastCropRectangle, pt, ref num );
                    if (cursor == Cursors.Cross)
                        {
                        Cursor = CursorCrop;
                        return;
                        }
                    if (cursor == Cursors.SizeAll)
                        {
                        Cursor = CursorCropOnRectangle;
                        return;
                        }
                    Cursor = cursor;

                    return;
                    }
                #region Object Selected
                // With a frame selected, a point outside the client shows the crop cursor only
                // when no frame exists; otherwise the method returns.
                if (MouseMode == WelraNia.UI.Common.SingleImageViewer.ImageViewer.MOUSE_MODE.MM_OBJ_SELECTED)
                    {
                    if (((pt.X <= 0) || (pt.X >= ClientRectangle.Width) || (pt.Y <= 0)) || (pt.Y >=
                                                                                            ClientRectangle.Height))
                        {
                        if (m_rectLastCropRectangle.GetRectangle() == Rectangle.Empty)
                            {
                            Cursor = CursorCrop;
                            }
                        else
                            {
                            return;
                            }
                        }
                    var tracker = new RectTracker( this );
                    var hitTest = 0;
                    if (m_rectLastCropRectangle.GetRectangle() != Rectangle.Empty)
                        {
                        var cursor = tracker.CursorCheck( m_rectLastCropRectangle, pt, ref hitTest );
                        if (cursor == Cursors.Cross)
                            {
                            // While the button is held in crop mode (m_bHaveMouse), the cursor is
                            // frozen, so a resize or move cursor stays for the whole drag.
                            if (!m_bHaveMouse)
                                {
                                Cursor = CursorCrop;
                                }
                            }
                        else if (cursor == Cursors.SizeAll)
                            {
                            if (!m_bHaveMouse)
                                {
                                Cursor = CursorCropOnRectangle;
                                }
                            }
                        else
                            {
                            if (!m_bHaveMouse)
                                {
                                Cursor = cursor;
                                }
                            }
                        }
                }
                else if (MouseMode == WelraNia.UI.Common.SingleImageViewer.ImageViewer.MOUSE_MODE.MM_NONE)
                    {
                    Cursor = CursorCrop;
                    }
                #endregion
                }
            else if (BandingMode == eBandingMode.ZoomOnRectangle)
                {
                Cursor = CursorZOR;
                }
            else
                {
                Cursor = Cursors.Default;
                }
            }

        // Scroll the image while hand is dragged.
        public void Pan( Point fromPoint, Point toPoint )
            {
            var ptNew = toPoint;

            m_ptLastPanPoint = fromPoint;

            int nXChange = ptNew.X - m_ptLastPanPoint.X;
            int nYChange = ptNew.Y - m_ptLastPanPoint.Y;

            bool bRefreshNeeded = false;

            if (IsHorizalPanable() && nXChange != 0)
                {
                SetHorizontalOffset(HorizontalOffset - nXChange);
                bRefreshNeeded = true;
                }
            if (IsVerticalPanable() && nYChange != 0)
                {
                SetVerticalOffset(VerticalOffset - nYChange);
                bRefreshNeeded = true;
                }

            if (bRefreshNeeded)
                {
                m_ptLastPanPoint = ptNew;
                ApplyOffsetToCKView(true);
                }
            }

        /// <summary>
        /// Grows rectAreaToChange until its aspect ratio matches the reference. Ratios are compared
        /// in hundredths. For a 400x300 reference (133) and a 100x100 selection (100), the
        /// reference is wider, so the width becomes (int)(100 × 1.333 + 0.5) = 133.
        /// </summary>
        private void MatchAspectRatios( Rectangle rectReferenceArea, ref Rectangle rectAreaToChange )
            {
            double areaAspectRatio = rectReferenceArea.Width / (double) rectReferenceArea.Height;
            double rectAspectRatio = rectAreaToChange.Width / (double) rectAreaToChange.Height;

            int nAspectAreaAspectRatio = (Int32) (areaAspectRatio * 100 + 0.5);
            int nRectAspectRatio = (Int32) (rectAspectRatio * 100 + 0.5);

            if (nAspectAreaAspectRatio != nRectAspectRatio)
                {
                if (nAspectAreaAspectRatio > nRectAspectRatio)
                    {
                    var nWidth = (int) (rectAreaToChange.Height * areaAspectRatio + 0.5);
                    rectAreaToChange.Width = nWidth;
                    }
                else
                    {
                    var nHeight = (int) (rectAreaToChange.Width / areaAspectRatio + 0.5);
                    // Height is only ever increased, so the selection never loses any of the area
                    // the user marked.
                    if (nHeight > rectAreaToChange.Height)
                        rectAreaToChange.Height = nHeight;
                    }
                }
            }

        // Checks to see that the vertical offset does not move the image off the display view.
        // @Return value is the validated vertical position.
        private int VerticalOffset_Validate( bool bKFIMode )
            {
            // Creates a temporary value to store the current position.
            int nCWScrollY = VerticalOffset;

            // If in KFI mode, then that means the bottom of the image can be
            // as low as the top of the image since the lastvertical image "tile"
            // is always the top-most tile of the image and the image has no blank
            // space at the bottom in KFI images. However, for NOT in KFI mode,
            // the offset can only go down as far as it takes to get the last
            // vertical "tile" of the image to start displaying at the top of the
            // view rectangle.
            if (bKFIMode)
                {
                // KFI MODE - Ensures the offset does not get too large such that
                // there is no image to display.
                nCWScrollY = Math.Min(nCWScrollY, (ScaledImageHeight - 1));
                }
            else
                {
                // NOT KFI MODE - Ensures the offset does not get too large such
                // that the last vertical "tile" of the image is not showing at
                // the top of the view rectangle.
                nCWScrollY = Math.Min(nCWScrollY, (ScaledImageHeight - m_rectClient.Height));
                }

            // Ensures the offset does not become less than zero.
            nCWScrollY = Math.Max(nCWScrollY, 0);

            // Returns the validated offset.
            return nCWScrollY;
            }
        #endregion View Pan Methods

        #region Mouse Events

        #region Mouse Down
        /// <summary>
        /// Records whether the press began inside the visible image, which MouseClick also checks.
        /// Only a left press inside the image continues. The pan timer starts so that a long hold
        /// can turn into a pan.
        /// </summary>
        private void ViewerControl_MouseDown( object sender, MouseEventArgs e )
            {
            MouseDownInsideImageRectangle = ImageRectangle.Contains(e.X, e.Y);
            if (!MouseDownInsideImageRectangle)
                {
                return;
                }

            if (e.Button != MouseButtons.Left)
                {
                return;
                }

            if (!_timerSwitchToPanMode.Enabled)
                {
                _timerSwitchToPanMode.Start();
                }

            DragOriginPoint = Point.Empty;

            #region Zoom On Rectangle

            // Zoom-on-rectangle only arms the drag-threshold box here. The frame appears once
            // MouseMove leaves the box.
            if (m_bandingMode == eBandingMode.ZoomOnRectangle)
                {
                InitializeDrag(new Point(e.X, e.Y), new Point(e.X, e.Y));
                }
            #endregion

            #region Crop
            else if (m_bandingMode == eBandingMode.Crop)
                {
                // m_bHaveMouse marks the crop press as active until MouseUp or ShowToolbar clears
                // it.
                m_bHaveMouse = true;
                switch (m_enMM)
                    {
                    // While drawing a new frame, a press inside an existing frame switches to
                    // moving that frame.
                    case MOUSE_MODE.MM_DRAWING:
                        {
                        // A press outside the client or outside the scaled image (and not on a
                        // frame handle) cancels the crop press.
                        if (!InitializeDrag(new Point(e.X, e.Y), new Point(e.X, e.Y)))
                            {
                            m_bHaveMouse = false;
                            CleanupMouseActions();
                            return;
                            }
                        if (m_rectLastCropRectangle.GetRectangle().Contains(new Point(e.X, e.Y)))
                            {
                            m_enMM = MOUSE_MODE.MM_OBJ_SELECTED;
                            SetCursor(new Point(e.X, e.Y));
                            }
                        }
                        break;

                    case MOUSE_MODE.MM_NONE:
                        {
                            
                        // This Graphics is kept in _graphics for later crop repaints through
                        // RefreshImage(bool).
                        _graphics = CreateGraphics();
                        Rectangle oldRect = m_rectLastCropRectangle.GetRectangle();
                        if (!InitializeDrag(new Point(e.X, e.Y), new Point(e.X, e.Y)))
                            {
                            m_bHaveMouse = false;
                            CleanupMouseActions();
                            return;
                            }
                        if (m_enMM == MOUSE_MODE.MM_OBJ_SELECTED)
                            {
                            if ((Cursor == Cursors.SizeNS) || (Cursor == Cursors.SizeWE) || (Cursor == Cursors.SizeNESW) || (Cursor == Cursors.SizeNWSE))
                                {
                                return;
                                }
                            }

                        m_ptOriginal = new Point(e.X, e.Y);

                        // A press inside the earlier frame selects it for moving; anywhere else
                        // starts drawing a new frame.
                        if (oldRect.Contains(new Point(e.X, e.Y)))
                            {
                            m_enMM = MOUSE_MODE.MM_OBJ_SELECTED;
                            SetCursor(new Point(e.X, e.Y));
                            }
                        else
                            {
                            m_enMM = MOUSE_MODE.MM_DRAWING;
                            SetCursor(new Point(e.X, e.Y));
                            }
                        }
                        break;

                    case MOUSE_MODE.MM_OBJ_SELECTED:
                        {
                        _graphics = CreateGraphics();
                        var rectTracker = new RectTracker(this);
                        // Continues if the press is a valid drag start or lands on one of the
                        // frame's resize handles.
                        if (!InitializeDrag(new Point(e.X, e.Y), new Point(e.X, e.Y)) && (!rectTracker.InNodeRects(m_rectLastCropRectangle, new Point(e.X, e.Y))))
                            {
                            m_bHaveMouse = false;
                            CleanupMouseActions();
                            return;
                            }

                        if (m_enMM == MOUSE_MODE.MM_OBJ_SELECTED)
                            {
                            // If hovering showed a resize cursor, return before m_ptOriginal is
                            // reset. MouseMove then resizes using the border recorded while
                            // hovering.
                            if ((Cursor == Cursors.SizeNS) || (Cursor == Cursors.SizeWE) || (Cursor == Cursors.SizeNESW) || (Cursor == Cursors.SizeNWSE))
                                {
                                return;
                                }
                            }

                        m_ptOriginal = new Point(e.X, e.Y);

                        if (m_rectLastCropRectangle.GetRectangle().Contains(new Point(e.X, e.Y)))
                            {
                            m_enMM = MOUSE_MODE.MM_OBJ_SELECTED;
                            Cursor = CursorCropOnRectangle;
                            }
                        else
                            {
                            m_enMM = MOUSE_MODE.MM_DRAWING;
                            }
                      
                        }
                        break;
                    }
                // (-1, -1) in m_ptLast means no previous point yet.
                m_ptOriginal.X = e.X;
                m_ptOriginal.Y = e.Y;
                m_ptLast.X = -1;
                m_ptLast.Y = -1;
                }
            #endregion
            #region Pan
            else if (m_bandingMode == eBandingMode.Pan)
                {
                // Pan starts only if the image overflows the client on at least one axis;
                // otherwise the press does nothing.
                if ( IsHorizalPanable() || IsVerticalPanable())
                    {
                    m_bPanInProgress = true;
                    SetCursor();
                    m_ptLastPanPoint = new Point(e.X, e.Y);
                    }
                }
                #endregion
            }
        #endregion

        #region Mouse Up
        /// <summary>
        /// Stopping the timer here makes a short press and release count as a click in
        /// zoom-on-rectangle mode, not a pan.
        /// </summary>
        private void ViewerControl_MouseUp( object sender, MouseEventArgs e )
            {
            _timerSwitchToPanMode.Stop();

            switch (e.Button)
                {
                case MouseButtons.Left:
                    #region On Rectangle & Pan
                    // Clearing the flag on left release lets the next ordinary click run the
                    // single-click action again.
                    if (DisableMouseClick)
                        {
                        DisableMouseClick = false;
                        }

                    if (m_bandingMode == eBandingMode.ZoomOnRectangle)
                        {
                        if (DragInProgress)
                            {
                            DragInProgress = false;
                            // Drawing the last frame again erases its XOR image before zooming
                            // into it.
                            if (LastSelectionScreenRectangle != Rectangle.Empty)
                                {
                                DrawReversibleFrame(LastSelectionScreenRectangle);
                                LastSelectionScreenRectangle = Rectangle.Empty;
                                }
                            DragOriginPoint = Point.Empty;

                            ZoomOnRectangle();

                            // LastBandingMode set to ZoomOnRectangle is put back as the active
                            // mode, and the record is cleared.
                            if (LastBandingMode == eBandingMode.ZoomOnRectangle)
                                {
                                BandingMode = eBandingMode.ZoomOnRectangle;
                                Action = eAction.Nothing;
                                LastBandingMode = eBandingMode.Nothing;
                                }
                            }
                        }
                    #endregion

                    #region Crop
                    else if (m_bandingMode == eBandingMode.Crop)
                        {
                        m_bHaveMouse = false;
                        //Drag
                        if (m_enMM == MOUSE_MODE.MM_DRAWING)
                            {
                            // With Ctrl held, releasing a drawn frame crops at once without
                            // showing the toolbar.
                            if (ModifierKeys == Keys.Control)
                                {
                                if (DragInProgress)
                                    {
                                    if (m_rectLastSelectionScreenRectangle != Rectangle.Empty)
                                        {
                                        m_rectLastCropRectangle.SetRectangle(RectangleToClient(m_rectLastSelectionScreenRectangle));
                                        // Erase the dashed frame before cropping. Otherwise its
                                        // XOR image would stay on screen.
                                        ControlPaint.DrawReversibleFrame(m_rectLastSelectionScreenRectangle, BackColor, FrameStyle.Dashed);
                                        m_rectLastSelectionScreenRectangle = Rectangle.Empty;
                                        DragOriginPoint = Point.Empty;

                                        CropArea();
                                        return;
                                        }
                                    else
                                        {
                                        DragOriginPoint = Point.Empty;
                                        }
                                    }
                                }
                            else
                                {
                                // A press without a drag leaves no frame, so nothing is selected
                                // and the mode stays drawing.
                                if (m_rectLastSelectionScreenRectangle == Rectangle.Empty)
                                    {
                                    return;
                                    }

                                m_rectLastCropRectangle.SetRectangle(RectangleToClient(m_rectLastSelectionScreenRectangle));
                                // m_dCreatedScale records the M/N scale at which the frame was
                                // drawn.
                                var dScale = (Double)_scaleMInt/_scaleNInt;
                                m_dCreatedScale = dScale;

                                Graphics g = CreateGraphics();
                                NoneImagePart(g);

                                RefreshImage(false, g);
                                UpdateCropRectangle = false;

                                if (DragInProgress)
                                    {
                                    if (m_rectLastSelectionScreenRectangle != Rectangle.Empty)
                                        {
                                        m_rectLastSelectionScreenRectangle = Rectangle.Empty;
                                        }

                                    DragOriginPoint = Point.Empty;
                                    DragInProgress = false;
                                    }
                                }
                            // A finished frame becomes the selected frame. UpdateOrginalCrop
                            // snapshots scale, offsets and rectangle, so later zoom or scroll can
                            // re-fit it, and then the toolbar opens at the release point.
                            m_enMM = MOUSE_MODE.MM_OBJ_SELECTED;
                            RefreshImage(false, CreateGraphics());
                            UpdateOrginalCrop();
                            ShowToolbar(e);
                            }
                        else
                            {
                            if (m_enMM == MOUSE_MODE.MM_OBJ_SELECTED)
                                {
                                RefreshImage(false, CreateGraphics());
                                // The snapshot and toolbar are refreshed only if the selected
                                // frame was actually dragged.
                                if (DragInProgress)
                                    {
                                    UpdateOrginalCrop();
                                    DragInProgress = false;
                                    ShowToolbar(e);
                                    }
                                }
                            else
                                {
                                UpdateOrginalCrop();
                                ShowToolbar(e);
                                }
                            }
                        }
                    // Pan
                    else if (m_bandingMode == eBandingMode.Pan)
                        {
                        // This ends either a drag or a press-and-hold pan.
                        if (DragInProgress)
                            {
                            DragInProgress = false;
                            if (LastSelectionScreenRectangle != Rectangle.Empty)
                                {
                                LastSelectionScreenRectangle = Rectangle.Empty;
                                }
                            DragOriginPoint = Point.Empty;
                            }
                        else
                            {
                            if (m_bPanInProgress)
                                {
                                m_bPanInProgress = false;
                                }
                            }
                        }
                    #endregion
                    break;
                case MouseButtons.Right:
                    #region Show Right-click toolbar
                    ShowToolbar(e);
                    #endregion
                    break;
                }

            // Clears the drag origin at the end of the handler. The Ctrl-crop and no-frame paths
            // return earlier and do not reach this line.
            DragOriginPoint = Point.Empty;
            }
        #endregion

        #region Mouse Move
        private void ViewerControl_MouseMove( object sender, MouseEventArgs e )
            {
            switch (e.Button)
                {
                case MouseButtons.None:
                    #region Mouse Hovering Over Image

                    // With no button pressed, hovering over the crop frame sets the cursor and
                    // stores the border under the pointer in m_enRBorder. The next press uses it
                    // to decide between resizing and moving.
                    if (m_bandingMode == eBandingMode.Crop)
                        {
                        if (m_rectLastCropRectangle.GetRectangle() != Rectangle.Empty)
                            {
                            var rectTracker = new RectTracker(this);

                            var hitTest = 0;
                            var cursor = rectTracker.CursorCheck(m_rectLastCropRectangle, new Point(e.X, e.Y), ref hitTest);
                            if (cursor == Cursors.Cross)
                                {
                                Cursor = CursorCrop;
                                }
                            else if (cursor == Cursors.SizeAll)
                                {
                                Cursor = CursorCropOnRectangle;
                                }
                            else
                                {
                                Cursor = cursor;
                                }

                            // The hit-test code from RectTracker is cast directly to
                            // RESIZE_BORDER, so the two numberings must match.
                            m_enRBorder = (RESIZE_BORDER)hitTest;
                            }
                        }
                    #endregion
                    break;
                case MouseButtons.Left:
                    #region Left Mouse - Drag and Move
                    if (m_bandingMode == eBandingMode.ZoomOnRectangle)
                        {
                        // If a drag has already begun (DisableMouseClick is set) before the hold
                        // time runs out, the timer stops, so the drag is not turned into a pan.
                        if (DisableMouseClick && _timerSwitchToPanMode.Enabled)
                            {
                            _timerSwitchToPanMode.Stop();
                            }

                        var newPoint = new Point(e.X, e.Y);

                        SetCursor(newPoint);

                        m_ptLastPanPoint = new Point(e.X, e.Y);

                        // Before a drag starts, moves outside the client or the scaled image are
                        // ignored, unless the pointer is on a frame handle.
                        if (!DragInProgress && (IsInvalidPoint(m_ptLastPanPoint)))
                            {
                            return;
                            }

                        var ptEnd = new Point(e.X, e.Y);

                        // Clamps to both the client and the scaled image. With a client 300 wide
                        // and a scaled image 200 wide, a mouse x of 250 becomes 200, and a
                        // negative x becomes 0.
                        ptEnd.X = Math.Min(e.X, m_rectClient.Width);
                        ptEnd.X = Math.Min(ptEnd.X, ScaledImageWidth);
                        ptEnd.X = Math.Max(ptEnd.X, 0);

                        ptEnd.Y = Math.Min(e.Y, m_rectClient.Height);
                        ptEnd.Y = Math.Min(ptEnd.Y, ScaledImageHeight);
                        ptEnd.Y = Math.Max(ptEnd.Y, 0);

                        // The first move that leaves the threshold box only starts the drag and
                        // returns. Drawing begins with the next move.
                        if (MouseDownInsideImageRectangle && DragRectangle != Rectangle.Empty)
                            {
                            if (!DragRectangle.Contains(ptEnd.X, ptEnd.Y))
                                {
                                DragRectangle = Rectangle.Empty;
                                DragInProgress = true;
                                return;
                                }
                            }

                        if (DragInProgress)
                            {
                            if ((ptEnd.X == m_ptLastDragEnd.X) && (ptEnd.Y == m_ptLastDragEnd.Y))
                                {
                                return;
                                }

                            var newEnd = new Point(ptEnd.X, ptEnd.Y);
                            m_ptLastDragEnd = newEnd;

                            // Corners are normalised so the frame works in any drag direction.
                            // With origin (100, 80) and end (40, 120), the frame spans x 40 to 100
                            // and y 80 to 120.
                            var x1 = Math.Min(DragOriginPoint.X, newEnd.X);
                            var y1 = Math.Min(DragOriginPoint.Y, newEnd.Y);
                            var x2 = Math.Max(DragOriginPoint.X, newEnd.X);
                            var y2 = Math.Max(DragOriginPoint.Y, newEnd.Y);

                            var ptZoomOn1 = new Point(x1, y1);
                            // ControlPaint reversible frames take screen coordinates, so both
                            // corners are converted.
                            Point ptZoomOn1Screen = PointToScreen(ptZoomOn1);

                            var ptZoomOn2 = new Point(x2, y2);
                            var ptZoomOn2Screen = PointToScreen(ptZoomOn2);

                            var rectScreenSelectionArea = new Rectangle(ptZoomOn1Screen.X,
                                                                        ptZoomOn1Screen.Y,
                                                                        ptZoomOn2Screen.X - ptZoomOn1Screen.X,
                                                                        ptZoomOn2Screen.Y - ptZoomOn1Screen.Y);

                            // Redrawing the last frame erases it, then the new frame is drawn.
                            // Exactly one frame stays on screen.
                            if (LastSelectionScreenRectangle != Rectangle.Empty)
                                {
                                DrawReversibleFrame(LastSelectionScreenRectangle);
                                }
                            DrawReversibleFrame(rectScreenSelectionArea);

                            LastSelectionScreenRectangle = rectScreenSelectionArea;
                            LastZoomRectangle = new Rectangle(x1, y1, x2 - x1, y2 - y1);
                            }
                        }
                    else if (m_bandingMode == eBandingMode.Pan)
                        {
                        // Action QzVR, set when the hold timer switches to pan, makes the same
                        // press pan without a new mouse-down.
                        if ( m_bPanInProgress || (m_action==eAction.QzVR))
                            {
                            var newPoint = new Point(e.X, e.Y);
                            SetCursor(newPoint);

                            int nXChange = newPoint.X - m_ptLastPanPoint.X;
                            int nYChange = newPoint.Y - m_ptLastPanPoint.Y;

                            bool bRefreshNeeded = false;

                            // The reference point advances only when an offset actually moved.
                            // Motion along an axis that cannot pan therefore does not advance it.
                            if (IsHorizalPanable() && nXChange != 0)
                                {
                                SetHorizontalOffset( HorizontalOffset - nXChange );
                                bRefreshNeeded = true;
                                }
                            if (IsVerticalPanable() && nYChange != 0)
                                {
                                SetVerticalOffset( VerticalOffset - nYChange );
                                bRefreshNeeded = true;
                                }
                            if (bRefreshNeeded)
                                {
                                m_ptLastPanPoint = newPoint;
                                ApplyOffsetToCKView(true);
                                }
                            }
                        }

                    // Cropping
                    else if (m_bandingMode == eBandingMode.Crop)
                        {
                        Rectangle oldRect = m_rectLastCropRectangle.GetRectangle();

                        if (m_bHaveMouse)
                            {
                            if ((m_enMM == MOUSE_MODE.MM_DRAWING))
                                {
                                #region Mouse Dragging

                                var newPoint = new Point(e.X, e.Y);
                                SetCursor(newPoint);

                                m_ptLastPanPoint = new Point(e.X, e.Y);

                                // Frame drawing in crop mode uses the same entry checks as
                                // zoom-on-rectangle.
                                if (!DragInProgress && (IsInvalidPoint(m_ptLastPanPoint)))
                                    {
                                    return;
                                    }

                                var ptEnd = new Point(e.X, e.Y);

                                ptEnd.X = Math.Min(e.X, m_rectClient.Width);
                                ptEnd.X = Math.Min(ptEnd.X, ScaledImageWidth);
                                ptEnd.X = Math.Max(ptEnd.X, 0);

                                ptEnd.Y = Math.Min(e.Y, m_rectClient.Height);
                                ptEnd.Y = Math.Min(ptEnd.Y, ScaledImageHeight);
                                ptEnd.Y = Math.Max(ptEnd.Y, 0);

                                if (DragRectangle != Rectangle.Empty)
                                    {
                                    if (!DragRectangle.Contains( ptEnd.X, ptEnd.Y ))
                                        {
                                        DragRectangle = Rectangle.Empty;
                                        DragInProgress = true;
                                        return;
                                        }
                                    }

                                if (DragInProgress)
                                    {
                                    if ((ptEnd.X == m_ptLastDragEnd.X) && (ptEnd.Y == m_ptLastDragEnd.Y))
                                        {
                                        return;
                                        }

                                    var newEnd = new Point(ptEnd.X, ptEnd.Y);
                                    m_ptLastDragEnd = newEnd;

                                    var x1 = Math.Min(DragOriginPoint.X, newEnd.X);
                                    var y1 = Math.Min(DragOriginPoint.Y, newEnd.Y);
                                    var x2 = Math.Max(DragOriginPoint.X, newEnd.X);
                                    var y2 = Math.Max(DragOriginPoint.Y, newEnd.Y);

                                    var ptZoomOn1 = new Point(x1, y1);
                                    Point ptZoomOn1Screen = PointToScreen(ptZoomOn1);

                                    var ptZoomOn2 = new Point(x2, y2);
                                    var ptZoomOn2Screen = PointToScreen(ptZoomOn2);

                                    // The frame is never smaller than 16 × ZoomScale / 100 screen
                                    // pixels, using integer division, which is 16 image pixels at
                                    // the current zoom. At zoom 200 that is 32 pixels; at zoom 50
                                    // it is 8.
                                    var rectScreenSelectionArea =
                                        new Rectangle(
                                            ptZoomOn1Screen.X,
                                            ptZoomOn1Screen.Y,
                                            Math.Max(ptZoomOn2Screen.X - ptZoomOn1Screen.X, 16*ZoomScale/100),
                                            Math.Max(ptZoomOn2Screen.Y - ptZoomOn1Screen.Y, 16*ZoomScale/100));

                                    if (m_rectLastSelectionScreenRectangle != Rectangle.Empty)
                                        {
                                        ControlPaint.DrawReversibleFrame(m_rectLastSelectionScreenRectangle,
                                                                         BackColor, FrameStyle.Dashed);
                                        }
                                    ControlPaint.DrawReversibleFrame(rectScreenSelectionArea, BackColor, FrameStyle.Dashed);

                                    m_rectLastSelectionScreenRectangle = rectScreenSelectionArea;
                                    m_rectLastZoomRectangle = new Rectangle(x1, y1, x2 - x1, y2 - y1);
                                    }
                                #endregion
                                }
                            else if (m_enRBorder != RESIZE_BORDER.RB_NONE)
                                {
                                #region Mouse Move - Resizing

                                var newPoint = new Point(e.X, e.Y);
                                SetCursor(newPoint);

                                m_ptLastPanPoint = new Point(e.X, e.Y);

                                if (!DragInProgress && (IsInvalidPoint(m_ptLastPanPoint)))
                                    {
                                    return;
                                    }

                                var ptEnd = new Point(e.X, e.Y);

                                ptEnd.X = Math.Min(e.X, m_rectClient.Width);
                                ptEnd.X = Math.Min(ptEnd.X, ScaledImageWidth);
                                ptEnd.X = Math.Max(ptEnd.X, 0);

                                ptEnd.Y = Math.Min(e.Y, m_rectClient.Height);
                                ptEnd.Y = Math.Min(ptEnd.Y, ScaledImageHeight);
                                ptEnd.Y = Math.Max(ptEnd.Y, 0);

                                if (DragRectangle != Rectangle.Empty)
                                    {
                                    if (!DragRectangle.Contains( ptEnd.X, ptEnd.Y ))
                                        {
                                        DragRectangle = Rectangle.Empty;
                                        DragInProgress = true;
                                        return;
                                        }
                                    }

                                if (DragInProgress)
                                    {
                                    if ((ptEnd.X == m_ptLastDragEnd.X) && (ptEnd.Y == m_ptLastDragEnd.Y))
                                        {
                                        return;
                                        }

                                    var newEnd = new Point(ptEnd.X, ptEnd.Y);
                                    m_ptLastDragEnd = newEnd;

                                    oldRect = m_rectLastCropRectangle.GetRectangle();

                                    // Each case moves the grabbed edge or edges to the pointer. If
                                    // the pointer crosses the opposite edge, the rectangle flips,
                                    // and m_enRBorder becomes the mirrored handle, so the same
                                    // drag keeps resizing smoothly from the other side.
                                    switch (m_enRBorder)
                                        {
                                        ////resize top
                                        case RESIZE_BORDER.RB_TOPCENTER:
                                            {
                                            // Top edge example: Y = 50 and H = 100, so the bottom
                                            // is at 150. A pointer at y 30 gives H = 120 and Y =
                                            // 30. A pointer at y 170 gives H = 20, Y = 150, and
                                            // the handle becomes bottom-centre.
                                            if ((oldRect.Height + oldRect.Y) - ptEnd.Y > 0)
                                                {
                                                oldRect.Height = Math.Max(oldRect.Height + oldRect.Y - ptEnd.Y, 16*ZoomScale/100);
                                                oldRect.Y = ptEnd.Y;
                                                }
                                            else
                                                {
                                                var iHeigh = oldRect.Height;
                                                oldRect.Height = Math.Max(ptEnd.Y - oldRect.Y - oldRect.Height, 16*ZoomScale/100);
                                                oldRect.Y += iHeigh;
                                                m_enRBorder = RESIZE_BORDER.RB_BOTTOMCENTER;
                                                }
                                            }

                                            break;
                                            ////resize top left
                                        case RESIZE_BORDER.RB_TOPLEFT:
                                            {
                                            if ((oldRect.Height + oldRect.Y) - ptEnd.Y > 0)
                                                {
                                                oldRect.Height = Math.Max(oldRect.Height + oldRect.Y - ptEnd.Y, 16*ZoomScale/100);
                                                oldRect.Y = ptEnd.Y;
                                                }
                                            else
                                                {
                                                var iHeigh = oldRect.Height;
                                                oldRect.Height = Math.Max(ptEnd.Y - oldRect.Y - oldRect.Height, 16*ZoomScale/100);
                                                oldRect.Y += iHeigh;
                                                m_enRBorder = RESIZE_BORDER.RB_BOTTOMLEFT;
                                                }
                                            if ((oldRect.Width + oldRect.X) - ptEnd.X > 0)
                                                {
                                                oldRect.Width = Math.Max(oldRect.Width + oldRect.X - ptEnd.X, 16*ZoomScale/100);
                                                oldRect.X = ptEnd.X;
                                                }
                                            else
                                                {
                                                var iWidth = oldRect.Width;
                                                oldRect.Width = Math.Max(ptEnd.X - oldRect.X - oldRect.Width, 16*ZoomScale/100);
                                                oldRect.X += iWidth;
                                                if (m_enRBorder == RESIZE_BORDER.RB_BOTTOMLEFT)
                                                    {
                                                    m_enRBorder = RESIZE_BORDER.RB_BOTTOMRIGHT;
                                                    }
                                                else
                                                    {
                                                    m_enRBorder = RESIZE_BORDER.RB_TOPRIGHT;
                                                    }
                                                }
                                            }
                                            break;

                                            ////resize top right
                                        case RESIZE_BORDER.RB_TOPRIGHT:
                                            {
                                            if ((oldRect.Height + oldRect.Y) - ptEnd.Y > 0)
                                                {
                                                oldRect.Height = Math.Max(oldRect.Height + oldRect.Y - ptEnd.Y, 16*ZoomScale/100);
                                                oldRect.Y = ptEnd.Y;
                                                }
                                            else
                                                {
                                                var iHeigh = oldRect.Height;
                                                oldRect.Height = Math.Max(ptEnd.Y - oldRect.Y - oldRect.Height, 16*ZoomScale/100);
                                                oldRect.Y += iHeigh;
                                                m_enRBorder = RESIZE_BORDER.RB_BOTTOMRIGHT;
                                                }
                                            if ((ptEnd.X - oldRect.X) > 0)
                                                {
                                                oldRect.Width = Math.Max(ptEnd.X - oldRect.X, 16*ZoomScale/100);
                                                }
                                            else
                                                {
                                                oldRect.Width = Math.Max(oldRect.X - ptEnd.X, 16*ZoomScale/100);
                                                oldRect.X = ptEnd.X;
                                                if (m_enRBorder == RESIZE_BORDER.RB_BOTTOMRIGHT)
                                                    {
                                                    m_enRBorder = RESIZE_BORDER.RB_BOTTOMLEFT;
                                                    }
                                                else
                                                    {
                                                    m_enRBorder = RESIZE_BORDER.RB_TOPLEFT;
                                                    }
                                                }
                                            }
                                            break;

                                            ////resize right
                                        case RESIZE_BORDER.RB_RIGHT:
                                            {
                                            if ((ptEnd.X - oldRect.X) > 0)
                                                {
                                                oldRect.Width = Math.Max(ptEnd.X - oldRect.X, 16*ZoomScale/100);
                                                }
                                            else
                                                {
                                                oldRect.Width = Math.Max(oldRect.X - ptEnd.X, 16*ZoomScale/100);
                                                oldRect.X = ptEnd.X;
                                                m_enRBorder = RESIZE_BORDER.RB_LEFT;
                                                }
                                            }
                                            break;

                                            ////resize bottom
                                        case RESIZE_BORDER.RB_BOTTOMCENTER:
                                            {
                                            if ((ptEnd.Y - oldRect.Y) > 0)
                                                {
                                                oldRect.Height = Math.Max(ptEnd.Y - oldRect.Y, 16*ZoomScale/100);
                                                }
                                            else
                                                {
                                                oldRect.Height = Math.Max(oldRect.Y - ptEnd.Y, 16*ZoomScale/100);
                                                oldRect.Y = ptEnd.Y;
                                                m_enRBorder = RESIZE_BORDER.RB_TOPCENTER;
                                                }
                                            }
                                            break;

                                            ////resize bottom left
                                        case RESIZE_BORDER.RB_BOTTOMLEFT:
                                            {
                                            if ((ptEnd.Y - oldRect.Y) > 0)
                                                {
                                                oldRect.Height = Math.Max(ptEnd.Y - oldRect.Y, 16*ZoomScale/100);
                                                }
                                            else
                                                {
                                                oldRect.Height = Math.Max(oldRect.Y - ptEnd.Y, 16*ZoomScale/100);
                                                oldRect.Y = ptEnd.Y;
                                                m_enRBorder = RESIZE_BORDER.RB_TOPLEFT;
                                                }
                                            if ((oldRect.Width + oldRect.X) - ptEnd.X > 0)
                                                {
                                                oldRect.Width = Math.Max(oldRect.Width + oldRect.X - ptEnd.X, 16*ZoomScale/100);
                                                oldRect.X = ptEnd.X;
                                                }
                                            else
                                                {
                                                var iWidth = oldRect.Width;
                                                oldRect.Width = Math.Max(ptEnd.X - oldRect.X - oldRect.Width, 16*ZoomScale/100);
                                                oldRect.X += iWidth;
                                                if (m_enRBorder == RESIZE_BORDER.RB_TOPLEFT)
                                                    {
                                                    m_enRBorder = RESIZE_BORDER.RB_TOPRIGHT;
                                                    }
                                                else
                                                    {
                                                    m_enRBorder = RESIZE_BORDER.RB_BOTTOMRIGHT;
                                                    }
                                                }
                                            }
                                            break;

                                            ////resize bottom right
                                        case RESIZE_BORDER.RB_BOTTOMRIGHT:
                                            {
                                            if ((ptEnd.Y - oldRect.Y) > 0)
                                                {
                                                oldRect.Height = Math.Max(ptEnd.Y - oldRect.Y, 16*ZoomScale/100);
                                                }
                                            else
                                                {
                                                oldRect.Height = Math.Max(oldRect.Y - ptEnd.Y, 16*ZoomScale/100);
                                                oldRect.Y = ptEnd.Y;
                                                m_enRBorder = RESIZE_BORDER.RB_TOPRIGHT;
                                                }
                                            if ((ptEnd.X - oldRect.X) > 0)
                                                {
                                                oldRect.Width = Math.Max(ptEnd.X - oldRect.X, 16*ZoomScale/100);
                                                }
                                            else
                                                {
                                                oldRect.Width = Math.Max(oldRect.X - ptEnd.X, 16*ZoomScale/100);
                                                oldRect.X = ptEnd.X;
                                                if (m_enRBorder == RESIZE_BORDER.RB_TOPRIGHT)
                                                    {
                                                    m_enRBorder = RESIZE_BORDER.RB_TOPLEFT;
                                                    }
                                                else
                                                    {
                                                    m_enRBorder = RESIZE_BORDER.RB_BOTTOMLEFT;
                                                    }
                                                }
                                            }
                                            break;

                                            ////resize left
                                        case RESIZE_BORDER.RB_LEFT:
                                            {
                                            if ((oldRect.Width + oldRect.X) - ptEnd.X > 0)
                                                {
                                                oldRect.Width = Math.Max(oldRect.Width + oldRect.X - ptEnd.X, 16*ZoomScale/100);
                                                oldRect.X = ptEnd.X;
                                                }
                                            else
                                                {
                                                var iWidth = oldRect.Width;
                                                oldRect.Width = Math.Max(ptEnd.X - oldRect.X - oldRect.Width, 16*ZoomScale/100);
                                                oldRect.X += iWidth;
                                                m_enRBorder = RESIZE_BORDER.RB_RIGHT;
                                                }
                                            }
                                            break;
                                        }
                                    // The frame is stored, and a view refresh is queued for idle,
                                    // only if the drag really changed it. Fast mouse moves
                                    // therefore share one repaint.
                                    if (m_rectLastCropRectangle.GetRectangle() != oldRect)
                                        {
                                        m_rectLastCropRectangle.SetRectangle( oldRect );
                                        Request_UpdateUIOnApplicationIdle(UpdateUIRequest.RefreshView);
                                        }
                                    }
                                #endregion
                                }
                            else if (m_enMM == MOUSE_MODE.MM_OBJ_SELECTED) //Move the whole cropping rectangle
                                {
                                #region Mouse Move - Moving

                                // Moves the whole frame by the mouse movement since m_ptOriginal,
                                // keeping it inside the scaled image in client coordinates.
                                var newPoint = new Point(e.X, e.Y);
                                SetCursor(newPoint);

                                m_ptLastPanPoint = new Point(oldRect.Right, oldRect.Bottom);
                                newPoint.X = Math.Min(newPoint.X, ScaledImageWidth);
                                newPoint.X = Math.Max(newPoint.X, 0);

                                newPoint.Y = Math.Min(newPoint.Y, ScaledImageHeight);
                                newPoint.Y = Math.Max(newPoint.Y, 0);

                                if (DragRectangle != Rectangle.Empty)
                                    {
                                    if (!DragRectangle.Contains( newPoint.X, newPoint.Y ))
                                        {
                                        DragRectangle = Rectangle.Empty;
                                        DragInProgress = true;
                                        return;
                                        }
                                    }

                                if (DragInProgress)
                                    {
                                    if ((newPoint.X == m_ptLastDragEnd.X) && (newPoint.Y == m_ptLastDragEnd.Y))
                                        {
                                        return;
                                        }

                                    var newEnd = new Point(newPoint.X, newPoint.Y);
                                    m_ptLastDragEnd = newEnd;

                                    oldRect.X += e.X - m_ptOriginal.X;
                                    oldRect.Y += e.Y - m_ptOriginal.Y;
                                    // X stays between minus the horizontal offset and
                                    // ScaledImageWidth minus the frame width minus the offset.
                                    // With a scaled width of 800, an offset of 100 and a frame 200
                                    // wide, X runs from -100 to 500. Y is clamped the same way.
                                    oldRect.X = Math.Min(oldRect.X, ScaledImageWidth - oldRect.Width - HorizontalOffset);
                                    oldRect.X = Math.Max(oldRect.X, -HorizontalOffset);
                                    oldRect.Y = Math.Min(oldRect.Y, ScaledImageHeight - oldRect.Height - VerticalOffset);
                                    oldRect.Y = Math.Max(oldRect.Y, -VerticalOffset);
                                    // The reference advances to each processed mouse position, so
                                    // every move shifts only by the latest step.
                                    m_ptOriginal = new Point(e.X, e.Y);
                                    if (m_rectLastCropRectangle.GetRectangle() != oldRect)
                                        {
                                        m_rectLastCropRectangle.SetRectangle( oldRect );
                                        Request_UpdateUIOnApplicationIdle(UpdateUIRequest.RefreshView);
                                        }
                                    }
                                #endregion
                                }
                            }
                        }
                    #endregion
                    break;
                }
            }

        #endregion
        #endregion Mouse Events

        #region UI Properties
        /// <summary>
        /// Uses the scaled size that CkView reports, not the value computed from CKViewZoomScale.
        /// </summary>
        public bool IsVerticalPanable()
            {
            return ScaledImageHeight2 > m_rectClient.Height;
            }

        public bool IsHorizalPanable()
            {
            return ScaledImageWidth2 > m_rectClient.Width;
            }
        public bool MoveOneWindowVertical( bool bDown )
            {
            return false;
            }

        /// <summary>
        /// The largest vertical offset still keeps the bottom of the image inside the client. With
        /// a scaled height of 1200 and a client of 500 that is 700; a negative result becomes 0.
        /// </summary>
        public int GetMaxVerticalOffset()
            {
            var maxVerticalOffset = ScaledImageHeight - RectClient.Height;
            if (maxVerticalOffset < 0)
                {
                maxVerticalOffset = 0;
                }

            return maxVerticalOffset;
            }

        /// <summary>
        /// Only an unfinished zoom-on-rectangle drag is cleaned up: its frame is erased and the
        /// drag state cleared. Crop state is not touched.
        /// </summary>
        public void CleanupMouseActions()
            {
            if (m_bandingMode == eBandingMode.ZoomOnRectangle && DragInProgress)
                {
                DragInProgress = false;

                if (LastSelectionScreenRectangle != Rectangle.Empty)
                    {
                    DrawReversibleFrame(LastSelectionScreenRectangle);
                    LastSelectionScreenRectangle = Rectangle.Empty;
                    }

                DragOriginPoint = Point.Empty;
                }
            }

        private void ViewerControl_MouseEnter( object sender, EventArgs e )
            {
            SetCursor();
            }

        #endregion UI Properties

        #region UI Optimizations

        public UpdateUIRequest OptimizedUpdateUIRequest
            {
            get { return m_optimizedUpdateUIRequest; }
            set { m_optimizedUpdateUIRequest = value; }
            }

        /// <summary>
        /// Gets and sets the UI update request level that should be prevented when Refreash(bool),
        /// UpdateLayout(), LoadImage(), and RequestShowView event are called.
        /// </summary>
        public UpdateUIRequest OptimizableUpdateUIRequestLevel
            {
            get { return m_optimizableUpdateUIRequestLevel; }
            set { m_optimizableUpdateUIRequestLevel = value; }
            }

        /// <summary>
        /// If this property is set, the control does not paint.
        /// </summary>
        public bool OptimizedPaint
            {
            get { return m_bOptimizedPaint; }
            set { m_bOptimizedPaint = value; }
            }

        /// <summary>
        /// This function notes ViewerControl's UI update request instead of executing
        /// the request at once. The request is executed when the application is idle.
        /// Each request has priority that determines whether the new request is accepted.
        /// </summary>
        /// <param name="updateImageRequestType">
        /// A request that must be noted.
        /// </param>
        public void Request_UpdateUIOnApplicationIdle(UpdateUIRequest updateImageRequestType)
            {
            // Keeps the higher of the pending and new requests. A lower-ranked request is dropped
            // and a higher-ranked one replaces it, so one idle pass runs only the strongest
            // pending update.
            if (OptimizedUpdateUIRequest < updateImageRequestType)
                {
                OptimizedUpdateUIRequest = updateImageRequestType;
                }
            }

        /// <summary>
        /// ProcessingMouseDown is raised from OnMouseDown before any MouseDown handler runs.
        /// </summary>
        public event EventHandler ProcessingMouseDown;
        public event EventHandler RequestShowView;

        /// <summary>
        /// Execute every optimized UI update request that has higher level than OptimizableUpdateUIRequestLevel.
        /// This function is designed for the case that the UI is not updated because of the optimization request level.
        /// </summary>
        internal void ExectueAllOptimizedUpdateUIRequest()
            {
            // Lifts suppression completely, drains every pending request, and restores the earlier
            // level in finally even if a step throws. The loop ends once the executed steps have
            // reset the pending request to None.
            UpdateUIRequest backupRequestLevel = OptimizableUpdateUIRequestLevel;
            if (OptimizableUpdateUIRequestLevel != UpdateUIRequest.None)
                {
                OptimizableUpdateUIRequestLevel = UpdateUIRequest.None;
                }

            try
                {
                while (OptimizedUpdateUIRequest != UpdateUIRequest.None)
                    {
                    ExectueOptimizedUpdateUIRequest();
                    }
                }
            finally
                {
                if (OptimizableUpdateUIRequestLevel != backupRequestLevel)
                    {
                    OptimizableUpdateUIRequestLevel = backupRequestLevel;
                    }
                }
            }

        /// <summary>
        /// Execute an optimized UI update request.
        /// </summary>
        public void ExectueOptimizedUpdateUIRequest()
            {
            // Dispatches the pending request to its method. Each of them checks priorities again
            // and resets the pending value when it actually runs.
            switch (OptimizedUpdateUIRequest)
                {
                    case UpdateUIRequest.RefreshImage:
                    RefreshImage(true);
                    break;

                    case UpdateUIRequest.RefreshView:
                    RefreshView();
                    break;

                    case UpdateUIRequest.UpdateLayout:
                    UpdateLayout();
                    break;

                    case UpdateUIRequest.LoadImage:
                    LoadImage(CurrentImageFile);
                    break;

                    case UpdateUIRequest.RequestShowView:
                    // The request is cleared before the event is raised, so a handler can queue
                    // new requests without losing them.
                    OptimizedUpdateUIRequest = UpdateUIRequest.None;
                    if (RequestShowView != null)
                        {
                        RequestShowView(this, new EventArgs());
                        }
                    break;
                }
            }

        private void ViewerControl_Layout( object sender, LayoutEventArgs e )
            {
            // Clears the ignore flags the same way UpdateLayout does, then runs the layout helper.
            IgnoreZoomScaleUpdate = false;
            IgnoreZoomModeUpdate = ZoomMode != ZoomMode.DESIREDZOOMSCALE;

            UpdateLayoutHelper();
            }

        #endregion UI Optimizations

        #region Image Methods

        public int Counter { get; set; }

        private void ResetCounter()
            {
            // Reset by the CKViewZoomScale setter whenever the scale really changes.
            Counter = 0;
            }

        #region Get/Set Image Attributes

        /// <summary>
        /// Fills the part of the control that is not covered by the image with the background color.
        /// </summary>
        private void NoneImagePart()
            {
            using (var graphics = CreateGraphics())
                {
                NoneImagePart(graphics);
                }
            }

        /// <summary>
        /// Fills the part of the client not covered by the image with BackColor, using a region
        /// equal to the client minus the image rectangle. With a 400x300 client and a 250x600
        /// scaled image at offset 0, only the strip from x 250 to 400 is filled.
        /// </summary>
        public void NoneImagePart( Graphics graphics )
            {
            Rectangle drawingRectangle = ClientRectangle;
            if (_ckViewInitialized)
                {
                Rectangle imageRectangle = Rectangle.Empty;
                // With an empty file name the image rectangle stays empty, so the whole client is
                // filled. A null name (a memory-mapped image) still counts as having an image.
                if (CurrentImageFile != string.Empty)
                    {
                    imageRectangle = new Rectangle(0, 0, ScaledImageWidth2 - HorizontalOffset, ScaledImageHeight2 - VerticalOffset);
                    }
                if (drawingRectangle.Width > imageRectangle.Width || drawingRectangle.Height > imageRectangle.Height)
                    {
                    using (var graphicsPath = new Region(drawingRectangle))
                    using (var solidBrush = new SolidBrush(BackColor))
                        {
                        graphicsPath.Exclude(imageRectangle);
                        graphics.FillRegion(solidBrush, graphicsPath);
                        }
                    }
                }
            }

        private void UpdatePageNotificationLayout()
            {
            if (lblBlankPageNotification.Visible)
                {
                // Centres the label on the control, and keeps its background in line with the
                // appearance options each time it is laid out while visible.
                lblBlankPageNotification.Left = Width/2 - lblBlankPageNotification.Width/2;
                lblBlankPageNotification.Top = Height/2 - lblBlankPageNotification.Height/2;
                if (lblBlankPageNotification.BackColor != OptionAppearance.ViewerNotificationBackColor)
                    {
                    lblBlankPageNotification.BackColor = OptionAppearance.ViewerNotificationBackColor;
                    }
                }
            }

        internal void ShowPageNotification( string message )
            {
            lblBlankPageNotification.Text = message;
            lblBlankPageNotification.Visible = true;

            UpdatePageNotificationLayout();
            }

        internal void HidePageNotifications()
            {
            lblBlankPageNotification.Visible = false;
            }

        /// <summary>
        /// Clamps the offset to between 0 and ScaledImageWidth minus the client width. With a
        /// scaled width of 1000 and a client of 400, 700 becomes 600 and -5 becomes 0. CkView is
        /// not updated here; ApplyOffsetToCKView or SetNewHOffset do that.
        /// </summary>
        internal void SetHorizontalOffset(int nHorizontalOffset)
            {
            nHorizontalOffset = Math.Min(nHorizontalOffset, (ScaledImageWidth - m_rectClient.Width));
            if (nHorizontalOffset < 0)
                {
                nHorizontalOffset = 0;
                }

            if (nHorizontalOffset != HorizontalOffset)
                {
                m_nHorizontalOffset = nHorizontalOffset;

                if (OffsetChanged != null)
                    {
                    OffsetChanged( this, new OffsetChangedEventArgs( true, false ) );
                    }
                }
            }

        /// <summary>
        /// Same clamp on the vertical axis. An image shorter than the client gets a negative limit,
        /// which then becomes 0.
        /// </summary>
        internal void SetVerticalOffset(int nVerticalOffset)
            {
            nVerticalOffset = Math.Min(nVerticalOffset, (ScaledImageHeight - m_rectClient.Height));
            if (nVerticalOffset < 0)
                {
                nVerticalOffset = 0;
                }

            if (VerticalOffset != nVerticalOffset)
                {
                m_nVerticalOffset = nVerticalOffset;

                if (OffsetChanged != null)
                    {
                    OffsetChanged( this, new OffsetChangedEventArgs( false, true ) );
                    }
                }
            }

        /// <summary>
        /// A dashed XOR frame in screen coordinates. Drawing the same rectangle twice restores the
        /// screen.
        /// </summary>
        private void DrawReversibleFrame(Rectangle rectangle)
            {
            ControlPaint.DrawReversibleFrame(rectangle, BackColor, FrameStyle.Dashed);
            }
        #endregion Get/Set Image Attributes

        #region View Methods

        /// <summary>
        /// This function executes UI update for loading image, if it is needed.  Otherwise calls ExecuteOptimizedUpdateUIRequest.
        /// </summary>
        /// <param name="path"></param>
        public void LoadImage( string path )
            {
            #region Execute nothing if it is not acceptable.

            // A load at or below the suppression level is skipped outright. If a higher request is
            // pending, that request runs instead and this load does not happen.
            if (OptimizableUpdateUIRequestLevel >= UpdateUIRequest.LoadImage)
                {
                return;
                }

            if (OptimizedUpdateUIRequest > UpdateUIRequest.LoadImage)
                {
                ExectueOptimizedUpdateUIRequest();
                return;
                }

            #endregion Execute nothing if it is not acceptable.

            // A null path selects the memory-mapped image. A path to a missing file is turned into
            // the empty string, which means no image.
            if (path != null && !System.IO.File.Exists(path))
                {
                _currentImageFile = string.Empty;
                }
            else
                {
                _currentImageFile = path;
                }

            // With no image, the pending request is dropped and CkView is left as it was.
            if (_currentImageFile != (null) && _currentImageFile.Equals(string.Empty))
                {
                OptimizedUpdateUIRequest = UpdateUIRequest.None;
                return;
                }

            if (!_ckViewInitialized)
                {
                InitCKView();
                }

            #region Handling for Optimized UI update Request

            // Cleared before synchronising, so UpdateLayoutHelper at the end is not redirected to
            // the pending request.
            OptimizedUpdateUIRequest = UpdateUIRequest.None;

            #endregion Handling for Optimized UI update Request

            if (_currentImageFile == null)
                {
                // A null file name makes CkView load the memory-mapped image; otherwise it gets
                // the file's short path.
                CkView.SynchronizeMMFImage( m_IntPtrView );
                }
            else
                {
                CkView.SynchronizeFileImage( m_IntPtrView, Utilities.ToShortPathName( _currentImageFile ) );
                }
            UpdateCropRectangle = true;

            // if the image is not an Image, stop.
            m_nImageHeight = (int) CkView.Get_ImageHeight( m_IntPtrView );
            m_nImageWidth = (int) CkView.Get_ImageWidth( m_IntPtrView );
            if (m_nImageHeight <= 0 || m_nImageWidth <= 0)
                {
                return;
                }

            if (ImageFileLoaded != null)
                {
                ImageFileLoaded( this, new EventArgs() );
                }

            // The crop frame is re-fitted before the layout repaints, so both match the new image.
            UpdateCropRectangleSize();

            UpdateLayoutHelper();
            }

        private void RefreshView()
            {
            // Skipped while suppressed, or while a stronger request is still pending so that it
            // can run later.
            if (OptimizableUpdateUIRequestLevel >= UpdateUIRequest.RefreshView ||
                OptimizedUpdateUIRequest > UpdateUIRequest.RefreshView)
                {
                return;
                }

            OptimizedUpdateUIRequest = UpdateUIRequest.None;

            RefreshImage(false);
            }

        /// <summary>
        /// Runs a full layout. If a crop frame exists, the area outside the image is repainted and
        /// the crop frame redrawn on top.
        /// </summary>
        public void UpdateLayout()
            {
            if (OptimizableUpdateUIRequestLevel >= UpdateUIRequest.UpdateLayout)
                {
                return;
                }

            if (OptimizedUpdateUIRequest > UpdateUIRequest.UpdateLayout)
                {
                ExectueOptimizedUpdateUIRequest();
                return;
                }

            OptimizedUpdateUIRequest = UpdateUIRequest.None;

            IgnoreZoomScaleUpdate = false;
            IgnoreZoomModeUpdate = ZoomMode != ZoomMode.DESIREDZOOMSCALE;

            UpdateLayoutHelper();

            if (m_rectLastCropRectangle.GetRectangle() != Rectangle.Empty)
                {
                if (_graphics != null)
                    {
                    NoneImagePart(_graphics);
                    }
                else
                    {
                    NoneImagePart();
                    }
                }
            UpdateCropUI();
            }

        /// <summary>
        /// This function updates the layout, the zoom scale and the offsets for the
        /// current size of the control and the current image.
        /// </summary>
        internal void UpdateLayoutHelper()
            {
            if (OptimizableUpdateUIRequestLevel >= UpdateUIRequest.UpdateLayout)
                {
                return;
                }

            // Unlike UpdateLayout this uses >=. A pending UpdateLayout is executed through
            // UpdateLayout, which clears the pending value and calls back in here.
            if (OptimizedUpdateUIRequest >= UpdateUIRequest.UpdateLayout)
                {
                ExectueOptimizedUpdateUIRequest();
                return;
                }

            if (!CheckLayoutConditions())
                {
                return;
                }

            if (!_ckViewInitialized)
                {
                return;
                }

            // CkView receives the destination size in Height, Width order.
            CkView.Set_Rect_Dest( m_IntPtrView, 0, 0, Height, Width );

            SetDrawingRectangle();
            UpdatePageNotificationLayout();

            // While the zoom scale and offsets are pushed, suppression is raised to at least
            // RefreshImage. Their optimizable refreshes then skip drawing, and the earlier level
            // is restored in finally.
            var backup = OptimizableUpdateUIRequestLevel;

            if (OptimizableUpdateUIRequestLevel < UpdateUIRequest.RefreshImage)
                {
                OptimizableUpdateUIRequestLevel = UpdateUIRequest.RefreshImage;
                }

            try
                {
                ApplyZoomScaleToCKView(true);
                ApplyOffsetToCKView(true);
                }
            finally
                {
                OptimizableUpdateUIRequestLevel = backup;
                }
            // Zoom_RefreshZoomScales does the single visible refresh and reads back the factors
            // CkView actually applied, which can differ in fit modes.
            Zoom_RefreshZoomScales();
            }

        /// <summary>
        /// Stores the offset through the clamping setter, passes the value to CkView, then redraws
        /// through RefreshImage().
        /// </summary>
        public void SetNewHOffset(int value)
            {
            SetHorizontalOffset( value );

            CkView.Set_OffsetX( m_IntPtrView, value );

            RefreshImage();
            }

        public void SetNewVOffset(int value)
            {
            SetVerticalOffset( value );

            CkView.Set_OffsetY( m_IntPtrView, value );

            RefreshImage();
            }

        /// <summary>
        /// Offsets are clamped again against the current scale, because a zoom-out can leave them
        /// out of range. With a scaled width now 800, a client of 400 and an offset of 600, the
        /// offset becomes 400.
        /// </summary>
        private void ApplyOffsetToCKView(bool bOptimizable)
            {
            SetHorizontalOffset(HorizontalOffset);
            SetVerticalOffset(VerticalOffset);

            CkView.Set_OffsetX(m_IntPtrView, HorizontalOffset);
            CkView.Set_OffsetY(m_IntPtrView, VerticalOffset);

            RefreshImage(bOptimizable);
            }

        /// <summary>
        /// A full redraw on a new Graphics: the CkView image, the fill outside it, the grid, the
        /// crop frame and the overlays. It is skipped while suppressed or while a stronger request
        /// is pending.
        /// </summary>
        public void RefreshImage()
            {
            if (OptimizableUpdateUIRequestLevel >= UpdateUIRequest.RefreshImage ||
                OptimizedUpdateUIRequest > UpdateUIRequest.RefreshImage)
                {
                return;
                }

            OptimizedUpdateUIRequest = UpdateUIRequest.None;

            Graphics graphics = CreateGraphics();
            RedrawImage(graphics);
            NoneImagePart(graphics);
            if (ShowGrid)
            {
                DrawGrids(graphics);
            }
            UpdateCropUI();

            RedrawAllRectangles(graphics);
            }

        /// <summary>
        /// Paints the CkView image, then the crop outline and handles when cropping, then the
        /// overlays. The overlays use their own Graphics objects.
        /// </summary>
        private void RedrawImage(Graphics g)
            {
            CkView.ImageRefresh( m_IntPtrView );
            var region = m_rectLastCropRectangle.GetRectangle();
            if (m_bandingMode == eBandingMode.Crop && g != null &&
                region != Rectangle.Empty)
                {
                g.DrawRectangle(_whitePen, region);
                g.DrawRectangle(_blackPen, region);
                var rectTracker = new RectTracker(this);
                rectTracker.DrawSelectionTrackers(g, m_rectLastCropRectangle);
                }

            RedrawAllRectangles();
            }

        /// <summary>
        /// Uses the kept _graphics, which may be null. The called overload creates a Graphics when
        /// it needs one.
        /// </summary>
        public void RefreshImage( bool bOptimizable )
            {
            RefreshImage( bOptimizable, _graphics );
            }

        public void RefreshImage(bool bOptimizable, Graphics g)
            {
            // Only optimizable calls honour suppression or hand over to a stronger pending
            // request. Non-optimizable calls draw whenever CkView exists.
            if (bOptimizable)
                {
                if (OptimizableUpdateUIRequestLevel >= UpdateUIRequest.RefreshImage)
                    {
                    return;
                    }

                if (OptimizedUpdateUIRequest > UpdateUIRequest.RefreshImage)
                    {
                    ExectueOptimizedUpdateUIRequest();
                    return;
                    }
                }

            // A plain refresh clears the pending request only when that request is no stronger
            // than RefreshImage, so pending layout or load work survives.
            if (OptimizedUpdateUIRequest <= UpdateUIRequest.RefreshImage)
                {
                OptimizedUpdateUIRequest = UpdateUIRequest.None;
                }

            if (!_ckViewInitialized)
                {
                return;
                }

            if (HasImage)
                {
                CkView.ImageRefresh( m_IntPtrView );
                }

            var region = m_rectLastCropRectangle.GetRectangle();
            // In an optimizable refresh with a selected frame and a recorded original, the frame
            // is first re-fitted to the current zoom and offsets.
            if (bOptimizable && MouseMode == MOUSE_MODE.MM_OBJ_SELECTED && region != Rectangle.Empty &&
                OrignalRectCrop != Rectangle.Empty)
                {
                UpdateCropRectangleSize();
                m_rectLastSelectionScreenRectangle = m_rectLastCropRectangle.GetRectangle();
                }

            NoneImagePart();

            if (m_bandingMode == eBandingMode.Crop && region != Rectangle.Empty)
                {
                if (g == null)
                    {
                    g = CreateGraphics();
                    }

                g.DrawRectangle(_whitePen, region);
                g.DrawRectangle(_blackPen, region);
                var rectTracker = new RectTracker(this);
                rectTracker.DrawSelectionTrackers(g, m_rectLastCropRectangle);
                }

            RedrawAllRectangles();

            if (ShowGrid)
            {
                if (g == null)
                {
                    DrawGrids(CreateGraphics());
                }
                else
                {
                    DrawGrids(g);
                }
            }
            }

        public void ClearImage()
            {
            if (_ckViewInitialized)
                {
                CkView.ImageClear( m_IntPtrView );
                }
            }

        #endregion View Methods

        /// <summary>
        /// While an image is shown, the erase-background message is swallowed, so the background is
        /// not painted over the image before CkView redraws it.
        /// </summary>
        protected override void WndProc( ref Message m )
            {
            if (m.Msg == WM_ERASEBKGND
                && HasImage)
                {
                return;
                }
            base.WndProc( ref m );
            }

        #endregion Image Methods

        #region Drawing Source
        
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (ProcessingMouseDown != null)
            {
                ProcessingMouseDown.Invoke(this, new EventArgs());
            }
            base.OnMouseDown(e);
        }
        
        /// <summary>
        /// Refreshes the viewer's window if it is already loaded and there is no optimization indication.
        /// </summary>
        private void ViewerControl_Paint( object sender, PaintEventArgs e )
            {
            if (OptimizedPaint || e.ClipRectangle.IsEmpty)
                {
                return;
                }

            if (_ckViewInitialized && HasImage)
                {
                RefreshImage(false);
                }

            if (_ckViewInitialized && ShowGrid)
            {
                DrawGrids(e.Graphics);
            }
            }


        /// <summary>
        /// Lines are drawn every GridSize client pixels, starting at GridSize, so none lands on the
        /// top or left edge. With a grid of 80 and a width of 300, vertical lines sit at 80, 160
        /// and 240. The grid is fixed to the client and does not scroll with the image.
        /// </summary>
        private void DrawGrids(Graphics graphics)
        {
            var blackPen = new Pen(Color.Black, 0.8f) { DashStyle = DashStyle.Custom, DashPattern = new float[] { 3, 2 } };
            Pen whitePen = null;

            whitePen = new Pen(Color.White, 0.8f) { DashStyle = DashStyle.Solid };
            
            for (int y = GridSize; y < Height; y += GridSize)
            {
                // Solid white first, then black dashed on top, so the lines stay visible on any
                // image.
                graphics.DrawLine(whitePen, new Point(0, y), new Point(Width, y));
                graphics.DrawLine(blackPen, new Point(0, y), new Point(Width, y));
            }

            for (int x = GridSize; x < Width; x += GridSize)
            {
                graphics.DrawLine(whitePen, new Point(x, 0), new Point(x, Height));
                graphics.DrawLine(blackPen, new Point(x, 0), new Point(x, Height));
            }

            blackPen.Dispose();
            whitePen.Dispose();
        }


        #endregion Drawing Source

        #region Zoom

        /// <summary>
        /// Turns a desired percentage into the one CkView can actually show. For example, 37
        /// becomes 0.37, N is 255 and M is (int)(94.35 + 0.5) = 94; 94/255 is 0.3686, which rounds
        /// back to 37.
        /// </summary>
        internal int GetEffectiveUIZoomScale(int nDesireZoomScale)
            {
            int nScaleN, nScaleM;

            double effectiveZoomScale = GetEffectiveZoomScale(out nScaleN, out nScaleM,
                                                              ToCKViewZoomScale(nDesireZoomScale));

            return ToViewZoomScale(effectiveZoomScale);
            }

        /// <summary>
        /// Gets the current center point of this control's client region.
        /// </summary>
        private Point GetCenterViewedPoint()
            {
            // The client center, used as the viewed point that the zoom focus is kept under.
            var ptCenter = new Point();
            ptCenter.X = RectClient.Width/2;
            ptCenter.Y = RectClient.Height/2;
            return ptCenter;
            }

        #endregion Zoom

        #region Support Functions

        /// <summary>
        /// Refuses a start point outside the client or the scaled image unless it lies on a crop
        /// handle. Otherwise it arms a threshold box of SystemInformation.DragSize centred on the
        /// point; a 4x4 size at (100, 100) gives the box (98, 98, 4, 4).
        /// </summary>
        private bool InitializeDrag(Point point, Point anotherPoint)
            {
            var rectTracker = new RectTracker(this);

            if ((m_rectClient.Width < point.X) ||
                (ScaledImageWidth < point.X) ||
                (m_rectClient.Height < point.Y) ||
                (ScaledImageHeight < point.Y) ||
                (point.X < 0) ||
                (point.Y < 0))
                {
                if (!rectTracker.InNodeRects(m_rectLastCropRectangle, point))
                    {
                    return false;
                    }
                }

            DragRectangle = Rectangle.Empty;
            Size dragSize = SystemInformation.DragSize;
            var newRect = new Rectangle(new Point(anotherPoint.X - (dragSize.Width/2), anotherPoint.Y - (dragSize.Height/2)), dragSize);
            DragRectangle = newRect;
            DragOriginPoint = new Point(anotherPoint.X, anotherPoint.Y);
            // The origin doubles as the last end point, so a move back to the start is ignored.
            m_ptLastDragEnd = DragOriginPoint;

            m_ptLastPanPoint = new Point(anotherPoint.X, anotherPoint.Y);
            return true;
            }

        /// <summary>
        /// Returns true for a point outside the client or the scaled image, unless it is on a
        /// handle of the crop frame.
        /// </summary>
        private bool IsInvalidPoint(Point p)
            {
            var rectTracker = new RectTracker(this);
            var inNodeRects = rectTracker.InNodeRects(m_rectLastCropRectangle, p);

            if (((p.X > m_rectClient.Width || p.X > ScaledImageWidth || p.X < 0 || p.Y > m_rectClient.Height || p.Y > ScaledImageHeight || p.Y < 0)
                 && !inNodeRects))
                {
                return true;
                }
            return false;
            }

        public void ResetCropRectangle()
            {
            ResetCropRectangle(false);
            }

        /// <summary>
        /// Resets cropping rectangle and output area.
        /// </summary>
        public void ResetCropRectangle(bool force)
            {
            var shouldRedraw = m_rectLastCropRectangle.GetRectangle() != Rectangle.Empty;

            if (shouldRedraw || force)
                {
                OrignalRectCrop = Rectangle.Empty;

                m_rectLastCropRectangle = new MyRectangle();

                m_rectLastSelectionScreenRectangle = new Rectangle();

                Graphics graphics = CreateGraphics();
                NoneImagePart(graphics);
                RefreshImage(false, graphics);
                }
            UpdateCropRectangle = true;
            SetCursor();
            }

        /// <summary>
        /// Places the mini toolbar at the screen point of the mouse event. On a screen other than
        /// the primary one, the toolbar is moved left of the point when it would otherwise run past
        /// that screen's right edge.
        /// </summary>
        private void ShowToolbar(MouseEventArgs e)
            {
            var point = new Point(e.X, e.Y);
            // Showing the toolbar also ends the crop press state that freezes the cursor.
            m_bHaveMouse = false;

            if (MiniToolbar != null)
                {
                MiniToolbar.Hide();

                Point ptScreen = PointToScreen(point);
                var screen = Screen.FromPoint(ptScreen);

                if (MiniToolbar is Control)
                    {
                    if (!Screen.PrimaryScreen.Bounds.Contains(ptScreen))
                        {
                        var nWidth = ((Control) MiniToolbar).Width;
                        if (screen.Bounds.X > Screen.PrimaryScreen.Bounds.X)
                            {
                            if (ptScreen.X + nWidth < screen.Bounds.X + screen.Bounds.Width)
                                {
                                MiniToolbar.Location = ptScreen;
                                }
                            else
                                {
                                MiniToolbar.Location = new Point(ptScreen.X - nWidth, ptScreen.Y);
                                }
                            }
                        else
                            {
                            if (ptScreen.X + nWidth < screen.Bounds.X + screen.Bounds.Width)
                                {
                                MiniToolbar.Location = ptScreen;
                                }
                            else
                                {
                                MiniToolbar.Location = new Point(ptScreen.X - nWidth, ptScreen.Y);
                                }
                            }
                        }
                    else
                        {
                        MiniToolbar.Location = ptScreen;
                        }
                    }
                else
                    {
                    MiniToolbar.Location = ptScreen;
                    }
                MiniToolbar.Show();
                }
            }

        /// <summary>
        /// Converts a client frame to image pixels as (offset + position) / scale, using the
        /// integer M/N. At scale 2.0 with a horizontal offset of 100, a frame at X 50 and 200 wide
        /// maps to X 75 and width 100.
        /// </summary>
        private Rectangle RecalculateCropRetangle(Rectangle rectCrop)
            {
            var dCurZCMRate = (Double)_scaleMInt / _scaleNInt;
            var nL = (int)((HorizontalOffset + rectCrop.X) / dCurZCMRate);
            var nT = (int)((VerticalOffset + rectCrop.Y) / dCurZCMRate);
            var nH = (int)((rectCrop.Height) / dCurZCMRate);
            var nW = (int)((rectCrop.Width) / dCurZCMRate);

            rectCrop = new Rectangle(nL, nT, nW, nH);
            return rectCrop;
            }

        /// <summary>
        /// Records the scale, offsets and frame at the moment of selection, so
        /// UpdateCropRectangleSize can later scale the frame to any zoom or scroll.
        /// </summary>
        private void UpdateOrginalCrop()
            {
            OrignalRealScale = ((Double)_scaleMInt / _scaleNInt);
            OrignalHorizontalOffset = HorizontalOffset;
            OrignalVerticalOffset = VerticalOffset;
            OrignalRectCrop = m_rectLastCropRectangle.GetRectangle();
            }

        /// <summary>
        /// Re-fits and redraws the crop frame, but only when a frame is selected.
        /// </summary>
        private void UpdateCropUI()
            {
            if (MouseMode == MOUSE_MODE.MM_OBJ_SELECTED && m_rectLastCropRectangle.GetRectangle() != Rectangle.Empty)
                {
                UpdateCropRectangleSize();

                RefreshImage(false, CreateGraphics());

                }
            }

        /// <summary>
        /// Maps the recorded frame to the current view: new X = (old X + old offset) × new scale /
        /// old scale − current offset. A frame at X 100, 50 wide, recorded at scale 1.0 with offset
        /// 0, becomes X 140 and width 100 at scale 2.0 with offset 60.
        /// </summary>
        public void UpdateCropRectangleSize()
            {
            var dCurZCMRate = (Double)_scaleMInt / _scaleNInt;
            var rectCur = OrignalRectCrop;
            var dScale = dCurZCMRate / OrignalRealScale;
            rectCur.X = (int)((rectCur.X + OrignalHorizontalOffset) * dScale - HorizontalOffset);
            rectCur.Y = (int)((rectCur.Y + OrignalVerticalOffset) * dScale - VerticalOffset);
            rectCur.Height = (int)(rectCur.Height * dScale);
            rectCur.Width = (int)(rectCur.Width * dScale);

            // The frame is then limited to the visible image size, and shifted left or up until it
            // fits inside that area.
            rectCur.Width = Math.Min(ImageRectangle.Width, rectCur.Width);
            rectCur.Height = Math.Min(ImageRectangle.Height, rectCur.Height);

            if ((rectCur.X + rectCur.Width) > ImageRectangle.Width)
                {
                rectCur.X = rectCur.X + (ImageRectangle.Width - rectCur.X - rectCur.Width);
                }
            if ((rectCur.Y + rectCur.Height) > ImageRectangle.Height)
                {
                rectCur.Y = rectCur.Y + (ImageRectangle.Height - rectCur.Y - rectCur.Height);
                }
            m_rectLastCropRectangle.SetRectangle( rectCur );
            // The screen copy is updated too, so the rectangle kept for reversible frames matches
            // the frame.
            m_rectLastSelectionScreenRectangle = RectangleToScreen(m_rectLastCropRectangle.GetRectangle());
            }

        /// <summary>
        /// Converts the frame to image pixels and raises RequestCropping. A frame that exactly
        /// covers the whole image cancels cropping instead. The frame is cleared afterwards, and
        /// the cursor is restored in finally.
        /// </summary>
        public void CropArea()
            {
            Cursor OldCursor = Cursor;
            try
                {
                Cursor = Cursors.WaitCursor;

                var rectArea = m_rectLastCropRectangle.GetRectangle();

                #region Convert the crop rectangle to image coordinates.

                rectArea = RecalculateCropRetangle(rectArea);
                #endregion

                if (rectArea != new Rectangle(0, 0, m_nImageWidth, m_nImageHeight))
                    {
                    // Each side is at least 16 image pixels. A 10x40 frame becomes 16x40.
                    if ((rectArea.Width < 16) || (rectArea.Height < 16))
                        {
                        var width = Math.Max(rectArea.Width, 16);
                        var height = Math.Max(rectArea.Height, 16);
                        rectArea = new Rectangle(rectArea.X, rectArea.Y, width, height);
                        }

                    m_bCropped = true;
                    RaiseRequestCropping(new RequestCroppingEventArgs( rectArea ));
                    }
                else
                    {
                    UpdateCropRectangle = false;
                    CancelCropping();
                    }
                m_rectLastCropRectangle.SetRectangle( Rectangle.Empty );
                }
            finally
                {
                Cursor = OldCursor;
                }
            }

        /// <summary>
        /// Cancels only when UpdateCropRectangle is false. The reset inside sets the flag back to
        /// true, so it is lowered again on success.
        /// </summary>
        public void CancelCropping()
            {
            if (CancelCropping( UpdateCropRectangle ))
                {
                UpdateCropRectangle = false;
                }
            }

        /// <summary>
        /// Does nothing unless banding is Crop and updateCropRectangle is false. When it does act,
        /// it clears the frame, banding, action, mouse mode and drag, and returns true.
        /// </summary>
        public bool CancelCropping( bool updateCropRectangle )
            {
            if (updateCropRectangle == false && BandingMode == eBandingMode.Crop)
                {
                ResetCropRectangle();

                BandingMode = eBandingMode.Nothing;
                Action = eAction.Nothing;
                MouseMode = MOUSE_MODE.MM_NONE;
                DragInProgress = false;

                return true;
                }
            return false;
            }
        #endregion
        #region Others

        /// <summary>
        /// Changes the stored path without loading anything. HasImage and the next LoadImage
        /// request see the new value.
        /// </summary>
        public void SetImageFileName( string path )
            {
            _currentImageFile = path;
            }

        #endregion

        #region AdditionaRectangle Set

        internal SortedList<string, Rectangle> AdditionRectangles { get; set; }

        internal SortedList<string, DrawingInfo> RectangleInfos { get; set; }

        internal void DrawRectangle( string name, Rectangle rect, Color color )
            {
            DrawRectangle( name, rect, new Pen( color ) );
            }

        /// <summary>
        /// Only records or replaces the named overlay and its pen. Nothing is drawn until
        /// RedrawAllRectangles runs. Rectangles are in image pixels.
        /// </summary>
        internal void DrawRectangle( string name, Rectangle rect, Pen pen )
            {
            if (AdditionRectangles.ContainsKey( name ))
                {
                AdditionRectangles[name] = rect;
                RectangleInfos[name].Pen = pen;
                }
            else
                {
                AdditionRectangles.Add( name, rect );
                RectangleInfos.Add( name, new DrawingInfo {Pen = pen, ID = name} );
                }
            }

        /// <summary>
        /// Removes the name from both lists. Unknown names are ignored.
        /// </summary>
        internal void RemoveRectangle( string name )
            {
            if (AdditionRectangles.ContainsKey( name ))
                {
                AdditionRectangles.Remove( name );
                }
            if (RectangleInfos.ContainsKey( name ))
                {
                RectangleInfos.Remove( name );
                }
            }

        internal void RemoveRectangles()
            {
            AdditionRectangles.Clear();
            RectangleInfos.Clear();
            }

        /// <summary>
        /// Each rectangle opens and disposes its own Graphics through DrawRectangle(Rectangle,
        /// Pen).
        /// </summary>
        internal void RedrawAllRectangles()
            {
            foreach (var name in AdditionRectangles.Keys)
                {
                DrawRectangle( AdditionRectangles[name], RectangleInfos[name].Pen );
                }
            }

        internal void RedrawAllRectangles( Graphics graphics )
            {
            foreach (var name in AdditionRectangles.Keys)
                {
                DrawRectangle( graphics, AdditionRectangles[name], RectangleInfos[name].Pen );
                }
            }

        protected void DrawRectangle( Rectangle rect, Pen pen )
            {
            using (var graphics = CreateGraphics())
                {
                DrawRectangle( graphics, rect, pen );
                }
            }

        protected void DrawRectangle( Graphics graphics, Rectangle rect, Pen pen )
            {
            DrawRectangle( graphics, rect, pen, true );
            }

        /// <summary>
        /// Maps an image rectangle to the client: position × scale − offset, and size × scale. At
        /// scale 0.5 with offsets (10, 0), the rectangle (100, 50, 40, 20) becomes (40, 25, 20,
        /// 10). A pen 3 wide draws at 1.5, never below 1, on a clone so the caller's pen is not
        /// changed.
        /// </summary>
        protected void DrawRectangle( Graphics graphics, Rectangle rect, Pen pen, bool synchronizeThickness )
            {
            double dScale = (Double)_scaleMInt / _scaleNInt;

            var adjustedRect = new Rectangle( rect.Location, rect.Size );
            adjustedRect.X = (int)((rect.X * dScale) - HorizontalOffset);
            adjustedRect.Y = (int)((rect.Y * dScale) - VerticalOffset);
            adjustedRect.Height = (int)(rect.Height * dScale);
            adjustedRect.Width = (int)(rect.Width * dScale);

            using (var adjustedPen = (Pen)pen.Clone())
                {
                if (synchronizeThickness)
                    {
                    var currentPenWidth = pen.Width;
                    adjustedPen.Width = (float)Math.Max(currentPenWidth * dScale, 1);
                    }

                graphics.DrawRectangle( adjustedPen, adjustedRect );
                }
            }
        #endregion AdditionRectangle Set

        #region UI Properties

        /// <summary>
        /// Gets and sets the options for zoom.
        /// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
        [ Category( "Options" ) ]
        public OptionsZoom OptionsZoom { get; private set; }

        #region Viewer Zoom Mode Apply Functions

        /// <summary>
        /// Turning fit-page on resets both offsets, clears the other fit flags and sets CkView to
        /// fit and fill the window, then queues a layout. The getter is also true whenever ZoomMode
        /// is ZM_FITPAGE.
        /// </summary>
        [Browsable(false)]
        public bool FitPage
            {
            get { return _fitPage || _zoomMode == WelraNia.Common.ZoomMode.ZM_FITPAGE; }
            set
                {
                if (_fitPage == value)
                    return;

                _fitPage = value;

                if (value == true)
                    {
                    SetHorizontalOffset(0);
                    SetVerticalOffset(0);

                    FitWidth = false;
                    FitHeight = false;
                    }

                CkView.Set_FitWindow(m_IntPtrView, value);
                CkView.Set_FillWindow(m_IntPtrView, value);

                if (value == true)
                    {
                    Request_UpdateUIOnApplicationIdle(UpdateUIRequest.UpdateLayout);
                    }
                }
            }
        /// <summary>
        /// Sets a mode for resizing the image to the height of the display window.
        /// This function is to execute resizing-to-window.
        /// </summary>      
        [ Browsable( false ) ]
        public bool FitHeight
            {
            get { return _fitHeight || _zoomMode == ZoomMode.ZM_FITHEIGHT; }
            set
                {
                if (_fitHeight == value)
                    return;

                _fitHeight = value;

                if (FitHeight)
                    {
                    SetHorizontalOffset(0);
                    SetVerticalOffset(0);

                    FitWidth = false;
                    FitPage = false;
                    }
                CkView.Set_FitHeight(m_IntPtrView, value);

                if (value == true)
                    {
                    Request_UpdateUIOnApplicationIdle(UpdateUIRequest.UpdateLayout);
                    }
                }
            }

        /// <summary>
        /// Sets a mode for resizing the image to the width of the display window.
        /// This function is to execute resizing-to-window.
        /// </summary>      
        [ Browsable( false ) ]
        public bool FitWidth
            {
            get { return _fitWidth || _zoomMode == WelraNia.Common.ZoomMode.ZM_FITWIDTH; }
            set
                {
                if (_fitWidth == value)
                    return;

                _fitWidth = value;

                if (value == true)
                    {
                    SetHorizontalOffset(0);
                    SetVerticalOffset(0);

                    FitHeight = false;
                    FitPage = false;
                    }

                CkView.Set_FitWidth(m_IntPtrView, value);

                if (value == true)
                    {
                    Request_UpdateUIOnApplicationIdle(UpdateUIRequest.UpdateLayout);
                    }
                }
            }
        #endregion Viewer Zoom Mode Apply Functions

        #region Zoom Option Functions

        /// <summary>
        /// Stores the old mode in LastZoomMode for the single-click toggle. It then applies the new
        /// mode with automatic focus-point updates turned off, so offsets reset by the mode do not
        /// move the focus, and restores that setting in finally.
        /// </summary>
        public ZoomMode ZoomMode
            {
            get { return _zoomMode; }
            set
                {
                if (_zoomMode == value)
                    {
                    return;
                    }

                bool bOldDisableAutoSetZoomFocusPoint = DisableAutoSetZoomFocusPoint;
                DisableAutoSetZoomFocusPoint = true;

                try
                    {
                    LastZoomMode = _zoomMode;

                    _zoomMode = value;

                    SetCursor();
                    UpdateUI_ApplyZoomMode();

                    OnZoomModeChanged();
                    }
                finally
                    {
                    DisableAutoSetZoomFocusPoint = bOldDisableAutoSetZoomFocusPoint;
                    }
                }
            }

        /// <summary>
        /// The largest allowed zoom percentage from the options, turned into a CkView factor; for
        /// example, 800 becomes 8.0.
        /// </summary>
        private double MaxCKViewZoomScale
            {
            get { return ToCKViewZoomScale(OptionsZoom.MaxEffectiveZoomScale); }
            }

        private double MinCKViewZoomScale
            {
            get
                {
                return ToCKViewZoomScale(OptionsZoom.MinEffectiveZoomScale);
                }
            }

        [Browsable(false)]
        private double CKViewZoomScale
            {
            // With the integer N at zero this falls back to the maximum factor, and with the
            // double N at zero to LastZoomScale. Otherwise it returns the precise double ratio,
            // not the integer M/N.
            get
                {
                if (_scaleNInt == 0)
                    {
                    return MaxCKViewZoomScale;
                    }
                if (_scaleNDbl == 0)
                    {
                    return LastZoomScale;
                    }
                return _scaleMDbl/_scaleNDbl;
                }
            set
                {
                // Prevent endless loop
                if (_isSettingCkViewZoomScale)
                    {
                    return;
                    }

                _isSettingCkViewZoomScale = true;
                try
                    {
                    // Requested scales are clamped into the option range before anything is
                    // compared or stored.
                    if (value < MinCKViewZoomScale)
                        {
                        value = MinCKViewZoomScale;
                        }

                    if (value > MaxCKViewZoomScale)
                        {
                        value = MaxCKViewZoomScale;
                        }
                    // Scales are compared to three decimals. 0.5004 and 0.5 both round to 0.500,
                    // so no change, event or counter reset happens.
                    if (Math.Round(CKViewZoomScale, 3) != Math.Round(value, 3))
                        {
                        LastZoomScale = CKViewZoomScale;
                        ResetCounter();

                        // Both the integer and double factor pairs are rewritten.
                        // OnZoomScaleChanged then re-fits the crop frame and notifies listeners.
                        Zoom_ConvertToCKViewZoomFactors(out _scaleNInt, out _scaleMInt, value, out _scaleMDbl, out _scaleNDbl);
                        OnZoomScaleChanged();
                        }
                    }
                finally
                    {
                    _isSettingCkViewZoomScale = false;
                    // Runs after every setter call that got past the re-entry guard.
                    IgnoreZoomScaleUpdate = false;
                    }
                }
            }

        [Browsable( false )]
        private double LastZoomScale { get; set; }

        internal int ScaledImageHeight
            {
            get
                {
                if (!_ckViewInitialized)
                    return 0;
                // Rounds to the nearest pixel: 1000 image rows at 0.37 give 370. The result is 0
                // until CkView is initialized.
                return (int)((m_nImageHeight * CKViewZoomScale) + 0.5);
                }
            }
        internal int ScaledImageWidth
            {
            get
                {
                if (!_ckViewInitialized)
                    return 0;
                return (int)((m_nImageWidth * CKViewZoomScale) + 0.5);
                }
            }

        /// <summary>
        /// Gets and sets the current status whether refreshing zoom scale or not.
        /// </summary>
        [Browsable(false)]
        public bool IsRefreshingZoomScales { get; set; }

        /// <summary>
        /// Refreshes so CkView computes its actual factors, reads them back and adopts them when
        /// they differ. The double pair is overwritten only when it is unset or a fit mode is
        /// active, so a chosen scale keeps its exact value.
        /// </summary>
        private void Zoom_RefreshZoomScales()
            {
            IsRefreshingZoomScales = true;

            try
                {
                RefreshImage(false);
                
                // The actual horizontal factors are read and also used for the vertical axis. A
                // zero N maps to the maximum factor.
                int nScaleM = (int)CkView.Get_HorzScaleM_Actual(m_IntPtrView);
                int nScaleN = (int)CkView.Get_HorzScaleN_Actual(m_IntPtrView);

                double zoomScaleChanged;
                if (nScaleN == 0)
                    {
                    zoomScaleChanged = MaxCKViewZoomScale;
                    }
                else
                    {
                    zoomScaleChanged = nScaleM / (Double)nScaleN;
                    }

                if (CKViewZoomScale != zoomScaleChanged)
                    {
                    _scaleMInt = nScaleM;
                    _scaleNInt = nScaleN;

                    if (_scaleMDbl == _scaleNDbl && _scaleMDbl == 0 || (FitWidth || FitHeight || FitPage))
                        {
                        _scaleNDbl = nScaleN;
                        _scaleMDbl = nScaleM;
                        }
                    }
                }
            finally
                {
                IsRefreshingZoomScales = false;
                }
            }

        /// <summary>
        /// Works out the fit factor for the active fit mode, then sends the same M/N to both axes
        /// of CkView and refreshes. The refresh is suppressed when called from UpdateLayoutHelper.
        /// </summary>
        private void ApplyZoomScaleToCKView(bool bOptimizable)
            {
            if (FitPage)
                {
                SetHorizontalOffset(0);
                SetVerticalOffset(0);

                if (m_nImageHeight == 0 || m_nImageWidth == 0)
                    {
                    return;
                    }

                // Fit page uses the smaller ratio. For a 400x300 client and an 800x1200 image, the
                // ratios are 0.25 (height) and 0.5 (width), so 0.25 is used. Fit factors are
                // capped at the maximum here; the setter applies the minimum.
                double heightRatio = ClientRectangle.Height/(Double)(m_nImageHeight);
                double widthRatio = ClientRectangle.Width/(Double)(m_nImageWidth);

                var zoomScale = heightRatio < widthRatio ? heightRatio : widthRatio;

                if (zoomScale > MaxCKViewZoomScale)
                    {
                    zoomScale = MaxCKViewZoomScale;
                    }

                CKViewZoomScale = zoomScale;
                }
            if (FitWidth)
                {
                SetHorizontalOffset(0);
                SetVerticalOffset(0);

                if (m_nImageHeight == 0 || m_nImageWidth == 0)
                    {
                    return;
                    }

                // Fit width scales only by width, so the height may overflow and be panned
                // vertically.
                double whRatio = ClientRectangle.Width/(Double)(m_nImageWidth);

                var zoomScale = whRatio;

                if (zoomScale > MaxCKViewZoomScale)
                    {
                    zoomScale = MaxCKViewZoomScale;
                    }

                CKViewZoomScale = zoomScale;
                }

            if (FitHeight)
                {
                SetHorizontalOffset(0);
                SetVerticalOffset(0);

                if (m_nImageHeight == 0 || m_nImageWidth == 0)
                    {
                    return;
                    }

                // Fit height scales only by height, so the width may overflow and be panned
                // horizontally.
                double hwRatio = ClientRectangle.Height/(Double)(m_nImageHeight);

                var zoomScale = hwRatio;

                if (zoomScale > MaxCKViewZoomScale)
                    {
                    zoomScale = MaxCKViewZoomScale;
                    }

                CKViewZoomScale = zoomScale;
                }

            CkView.Set_HorzScaleN(m_IntPtrView, _scaleNInt);
            CkView.Set_HorzScaleM(m_IntPtrView, _scaleMInt);
            CkView.Set_VertScaleN(m_IntPtrView, _scaleNInt);
            CkView.Set_VertScaleM(m_IntPtrView, _scaleMInt);
            RefreshImage(bOptimizable);
            }

        /// <summary>
        /// Calculates the ratio desired to band the area specified.
        /// </summary>
        internal Double Zoom_CalcScaleForBandZoom( Rectangle rectDrawingArea )
            {
            var rect = LastZoomRectangle;
            MatchAspectRatios( rectDrawingArea, ref rect );

            var dCurZCMRate = (Double)_scaleMInt / _scaleNInt;

            var nHeigth = (int)((rect.Height / dCurZCMRate) + 0.5);
            var dVScale = (Double)rectDrawingArea.Height / nHeigth;
            
            var nWidth = (int)((rect.Width / dCurZCMRate) + 0.5);
            var dHScale = (Double)rectDrawingArea.Width / nWidth;
            
            return Math.Min(dVScale, dHScale);
            }

        /// <summary>
        /// Below 1.0 N is fixed at 255 and M is derived; at 1.0 and above M is fixed at 255 and N
        /// is derived. For 2.0, N = (int)(127.5 + 0.5) = 128, which gives 1.992.
        /// </summary>
        private void Zoom_ConvertToCKViewZoomFactors( out int newScaleN, out int newScaleM, Double dblScaleToApply, out Double scaleMDbl, out Double scaleNDbl )
            {
            if (dblScaleToApply > MaxCKViewZoomScale)
                {
                dblScaleToApply = MaxCKViewZoomScale;
                }

            if (dblScaleToApply < 1.0)
                {
                newScaleN = 255;
                newScaleM = (Int32)(newScaleN*dblScaleToApply + 0.5);
                // In fit-page mode M is rounded down, so the image never exceeds the window. For
                // 0.25, M = 64 is above 63.75, so it becomes 63, a factor of 0.247.
                if(FitPage && (newScaleM > (newScaleN * dblScaleToApply)))
                    {
                    newScaleM-=1;
                    }
                // Calculate the non-integer version of this scale factor.
                scaleNDbl = 255.0;
                scaleMDbl = Math.Round(scaleNDbl*dblScaleToApply, 2);

                }
            else
                {
                newScaleM = 255;
                newScaleN = (Int32)(newScaleM/dblScaleToApply + 0.5);
                // The same idea above 1.0: N is rounded up, so the factor never exceeds the
                // requested fit.
                if(FitPage && (newScaleN < (newScaleM/dblScaleToApply)))
                    {
                    newScaleN+=1;
                    }
                // Calculate the non-integer version of this scale factor.
                scaleMDbl = 255.0;
                scaleNDbl = Math.Round(scaleMDbl/dblScaleToApply, 2);
                }
            }

        private Double GetMaxCKZoomScale()
            {
            var dblMaxZoomScale = MaxCKViewZoomScale;

            // Caps the factor so no scaled dimension reaches 32768 pixels, since the scaled sizes
            // are read back as short. With a width of 5000 and a maximum of 8.0, 40000 is too
            // large, so the cap becomes 32767/5000 = 6.5534.
            if ((dblMaxZoomScale * m_nImageWidth) >= 32768.0)
                {
                dblMaxZoomScale = 32767.0 / m_nImageWidth;
                }
            if ((dblMaxZoomScale * m_nImageHeight) >= 32768.0)
                {
                dblMaxZoomScale = 32767.0 / m_nImageHeight;
                }
            int newScaleN, newScaleM;
            Double dblCorrectedMaxZoom, nullDbl;
            Zoom_ConvertToCKViewZoomFactors(
                out newScaleN, 
                out newScaleM, 
                dblMaxZoomScale, out dblCorrectedMaxZoom, out nullDbl);

            // The cap is rounded through the integer factors, so it is a scale CkView can actually
            // produce.
            if (newScaleN != 0)
                {
                dblMaxZoomScale = (Double)newScaleM/newScaleN;
                }
            else
                {
                dblMaxZoomScale = MaxCKViewZoomScale;
                }


            return dblMaxZoomScale;
            }

        private Double GetMinCKZoomScale()
            {
            // The minimum is rounded through the integer factors in the same way.
            var dblMinZoomScale = MinCKViewZoomScale;
            int newScaleN, newScaleM;
            Double dblCorrectedMinZoom, nullDbl;
            Zoom_ConvertToCKViewZoomFactors(
                out newScaleN, 
                out newScaleM, 
                dblMinZoomScale, out dblCorrectedMinZoom, out nullDbl);

            if (newScaleN != 0)
                {
                dblMinZoomScale = (Double)newScaleM/newScaleN;
                }
            else
                {
                dblMinZoomScale = MinCKViewZoomScale;
                }

            return dblMinZoomScale;
            }

        /// <summary>
        /// Clamps the desired factor to the achievable range and returns the integer ratio CkView
        /// will really use. Above 510, N rounds to 0 and ArgumentException is thrown.
        /// </summary>
        internal Double GetEffectiveZoomScale(out int nScaleN, out int nScaleM, Double dblDesireZoomScale)
            {
            if (dblDesireZoomScale < GetMinCKZoomScale())
                {
                dblDesireZoomScale = GetMinCKZoomScale();
                }

            if (dblDesireZoomScale > GetMaxCKZoomScale())
                {
                dblDesireZoomScale = GetMaxCKZoomScale();
                }
            double dblCorrectedZoomScale, nullDbl;
            Zoom_ConvertToCKViewZoomFactors(
                out nScaleN,
                out nScaleM,
                dblDesireZoomScale,
                out dblCorrectedZoomScale, out nullDbl);

            if (nScaleN == 0)
                {
                throw new ArgumentException();
                }

            return ((Double) nScaleM/nScaleN);
            }

        [Browsable(false)]
        public bool IsZoomInCapable
            {
            // Compared with the rounded cap, so zooming in stops at the last scale CkView can
            // produce.
            get { return (CKViewZoomScale < GetMaxCKZoomScale()); }
            }

        [Browsable(false)]
        public bool IsZoomOutCapable
            {
            get { return (CKViewZoomScale > GetMinCKZoomScale()); }
            }

        /// <summary>
        /// The client rectangle trimmed to the part covered by the scaled image. With a 400x300
        /// client, a 350x1000 scaled image and zero offsets, the result is 350x300.
        /// </summary>
        private Rectangle ImageRectangle
            {
            get
                {
                var rect = ClientRectangle;
                if (rect.Width > ScaledImageWidth - HorizontalOffset)
                    {
                    rect.Width = ScaledImageWidth - HorizontalOffset;
                    }
                if (rect.Height > ScaledImageHeight - VerticalOffset)
                    {
                    rect.Height = ScaledImageHeight - VerticalOffset;
                    }
                return rect;
                }
            }
        [Browsable(false)]
        public int ZoomScale
            {
            // The current scale as a whole percentage: 0.3686 becomes 37.
            get { return ToViewZoomScale(CKViewZoomScale); }
            }

        private ZoomMode LastZoomMode { get; set; }

        /// <summary>
        /// An image-pixel point that zoom operations keep under the view center.
        /// </summary>
        internal Point ZoomFocusPoint { get; set; }

        public bool IsInsideImageRectangle(Point screenPoint)
            {
            return RectangleToScreen(ImageRectangle).Contains(screenPoint);
            }
        #endregion Zoom Option Functions

        #region Zoom Steps

        /// <summary>
        /// Gets the next zoom scale step.
        /// </summary>
        /// <param name="bZoomIn">If true, zoom in; else zoom out.</param>
        /// <returns></returns>
        public Double Zoom_GetNextZoomScale( Boolean bZoomIn )
            {
            if (bZoomIn ? !IsZoomInCapable : !IsZoomOutCapable)
                {
                return CKViewZoomScale;
                }

            var dblTmpStep = bZoomIn ? 0.01 : -0.01;
            int newScaleM, newScaleN;

            double dblRawZoomScale = CKViewZoomScale;

            while (dblRawZoomScale > MinCKViewZoomScale && dblRawZoomScale < MaxCKViewZoomScale )
                {            
                dblRawZoomScale += dblTmpStep;

                double dontCare;
                Zoom_ConvertToCKViewZoomFactors(out newScaleN, out newScaleM, dblRawZoomScale, out dontCare, out dontCare );
                if (_scaleMInt != newScaleM ||
                    _scaleNInt != newScaleN)
                    {
                    break;
                    }
                }
            return dblRawZoomScale;
            }

        private double ToCKViewZoomScale(int zoomScale)
            {
            // A percentage becomes a factor: 37 becomes 0.37.
            return zoomScale * 0.01;
            }

        private int ToViewZoomScale(double ckZoomScale)
            {
            return (int) Math.Round(ckZoomScale*100);
            }

        /// <summary>
        /// Zooms so the dragged selection fills the client, then scrolls so the selection's
        /// top-left corner sits at the client origin.
        /// </summary>
        private void ZoomOnRectangle()
            {
            IgnoreZoomScaleUpdate = false;
            IgnoreZoomModeUpdate = false;

            if (LastZoomRectangle.IsEmpty)
            {
                return; // Nothing to do.
            }

            if (ImageHeight <= 0 || ImageWidth <= 0)
            {
                return; // Nothing to do.
            }

            if (ClientRectangle.IsEmpty)
                {
                return;
                }

            // Clears all fit flags and switches to the desired-scale mode before the new scale is
            // applied.
            FitPage = FitWidth = FitHeight = false;

            ZoomMode = ZoomMode.DESIREDZOOMSCALE;

            Double dblEffectiveUIZoom = Zoom_CalcScaleForBandZoom(ClientRectangle);
            int nNewEffectiveUIZoom = GetEffectiveUIZoomScale(ToViewZoomScale(dblEffectiveUIZoom));

            if (CKViewZoomScale == nNewEffectiveUIZoom)
            {
                return; // Nothing to do.
            }

            // The corner goes to image pixels at the old scale, then to scaled pixels at the new
            // one. A corner at (50, 40) with zero offsets at 1.0, zoomed to 400, gives offsets
            // (200, 160).
            Point ptPreferredOffset = ActualPointToScaledPoint(
                ViewedPointToActualPoint(
                    new Point(LastZoomRectangle.Left, LastZoomRectangle.Top),
                    CKViewZoomScale, new Point(HorizontalOffset, VerticalOffset)),
                ToCKViewZoomScale(nNewEffectiveUIZoom));

            // While the scale and offsets are set, suppression is raised to at least UpdateLayout,
            // so a single UpdateLayout at the end draws everything.
            UpdateUIRequest oldUpdateUIRequestLevel = OptimizableUpdateUIRequestLevel;
            if (OptimizableUpdateUIRequestLevel < UpdateUIRequest.UpdateLayout)
                {
                OptimizableUpdateUIRequestLevel = UpdateUIRequest.UpdateLayout;
                }

            try
                {
                Zoom_SetZoomSettings(ZoomMode.DESIREDZOOMSCALE, nNewEffectiveUIZoom);
                SetHorizontalOffset(ptPreferredOffset.X);
                SetVerticalOffset(ptPreferredOffset.Y);
                }
            finally
                {
                if (OptimizableUpdateUIRequestLevel != oldUpdateUIRequestLevel)
                    {
                    OptimizableUpdateUIRequestLevel = oldUpdateUIRequestLevel;
                    }
                }

            UpdateLayout();
            }

        /// <summary>
        /// Sets the focus to the image point under the client center, found as (offset + center) /
        /// scale.
        /// </summary>
        private void SetZoomFocusPointToCKViewCenterPoint()
            {
            var nCurCWScrollX = HorizontalOffset;
            var nCurCWScrollY = VerticalOffset;
            var fcPoint = new Point(nCurCWScrollX, nCurCWScrollY);
            Point actualZoomFocusPoint = ViewedPointToActualPoint(GetCenterViewedPoint(), CKViewZoomScale, fcPoint);

            SetZoomFocusPoint(actualZoomFocusPoint);
            }

        private void SetZoomFocusPoint( Point zoomFocusActualPoint )
            {
            Point actualZoomFocusPoint = zoomFocusActualPoint;

            // The focus is limited to the image size; ImageWidth and ImageHeight query CkView
            // here.
            if (actualZoomFocusPoint.X >= ImageWidth)
                {
                actualZoomFocusPoint = new Point(ImageWidth, actualZoomFocusPoint.Y);
                }
            if (actualZoomFocusPoint.Y >= ImageHeight)
                {
                actualZoomFocusPoint = new Point (actualZoomFocusPoint.X, ImageHeight);
                }

            if (ZoomFocusPoint != actualZoomFocusPoint)
                {
                ZoomFocusPoint = actualZoomFocusPoint;
                }
            }

        /// <summary>
        /// A desired scale is applied as a percentage. Any other mode is switched to, and the scale
        /// argument is then ignored.
        /// </summary>
        private void Zoom_SetZoomSettings( ZoomMode zoomMode, int nZoomScale )
            {
            if (zoomMode == ZoomMode.DESIREDZOOMSCALE)
                {
                Zoom_SetZoomScale(nZoomScale);
                }
            else
                {
                SetZoomMode(zoomMode);
                }
            }

        /// <summary>
        /// Changing the zoom mode has no effect while the options forbid zooming.
        /// </summary>
        public void SetZoomMode(ZoomMode zoomMode)
            {
            if (!OptionsZoom.AllowZoom)
                {
                return;
                }

            ZoomMode = zoomMode;
            }

        public Boolean Zoom( Boolean bZoomIn )
            {
            // Uses the configured zoom steps when any exist, otherwise the finest step that
            // changes the display.
            return Zoom( bZoomIn, (OptionsZoom.ZoomSteps.Count > 0));
            }
        /// <summary>
        /// Zoom in/out with the step, if enable, or with zoom scale factor, otherwise.
        /// </summary>
        /// <param name="bZoomIn">If true, zoom in; else zoom out.</param>
        /// <param name="bUseStep"><c>true</c> if use steps.</param>
        /// <returns></returns>
        public Boolean Zoom( Boolean bZoomIn, Boolean bUseStep )
            {
            if (!OptionsZoom.AllowZoom || !HasImage)
                {
                return false;
                }

            if (bZoomIn && !IsZoomInCapable)
                {
                return false;
                }

            if (false == bZoomIn && !IsZoomOutCapable)
                {
                return false;
                }

            int newZoomScale;

            if (bUseStep)
                {

                newZoomScale = GetNextZoomScaleStep(bZoomIn);
                }
            else
                {
                newZoomScale = ToViewZoomScale(Zoom_GetNextZoomScale(bZoomIn));
                }

            Zoom_SetZoomScale(newZoomScale);
            return true;
            }

        /// <summary>
        /// Moves one entry through the zoom step list from the nearest step. With steps {25, 50,
        /// 100, 200} at a current 400, the index is 4: zooming out gives 200, and zooming in
        /// returns 400 unchanged.
        /// </summary>
        private int GetNextZoomScaleStep(bool bZoomIn)
            {
            int index = GetCurrentZoomScaleStep();
            if (bZoomIn)
                {
                if (index < OptionsZoom.ZoomStepsCore.Count - 1)
                    {
                    ++index;
                    }
                else if (index >= OptionsZoom.ZoomStepsCore.Count)
                    {
                    return ZoomScale;
                    }
                }
            else
                {
                if (index > 0)
                    {
                    --index;
                    }
                }

            return OptionsZoom.ZoomStepsCore[index];
            }

        /// <summary>
        /// Finds the step closest to the current percentage, or the count when the current value
        /// exceeds every step. With steps {50, 100, 200} at 70, the first step at or above is 100,
        /// but 30 is more than 20, so 50 is chosen. At 90, the step 100 is kept.
        /// </summary>
        private int GetCurrentZoomScaleStep()
            {
            int index = 0;

            for (; index < OptionsZoom.ZoomStepsCore.Count; ++index)
                {
                int nZoomScale = OptionsZoom.ZoomStepsCore[index];
                if (nZoomScale >= ZoomScale)
                    {
                    if (nZoomScale != ZoomScale && index > 0 &&
                        nZoomScale - ZoomScale > ZoomScale - OptionsZoom.ZoomStepsCore[index - 1])
                        {
                        --index;
                        }
                    break;
                    }
                }

            return index;
            }

        /// <summary>
        /// Scrolls so the focus point is under the client center. Focus (500, 400) at 0.5 is (250,
        /// 200) scaled; with a 400x300 client centred at (200, 150), the offsets become (50, 50)
        /// before clamping. UpdateLayout then applies them.
        /// </summary>
        private void CenterZoomFocusPoint()
            {
            Point ptCenter = GetCenterViewedPoint();
            Point scrFocus = GetScaledPoint_FromActualPoint(ZoomFocusPoint, CKViewZoomScale);
            Point newWindowOrigin = new Point(0, 0);
            newWindowOrigin.X = scrFocus.X - ptCenter.X;
            newWindowOrigin.Y = scrFocus.Y - ptCenter.Y;

            SetHorizontalOffset(newWindowOrigin.X);
            SetVerticalOffset(newWindowOrigin.Y);

            UpdateLayout();
            }

        private Point GetScaledPoint_FromActualPoint( Point ptActualPoint, double dblZoomScale )
            {
            Point ptScaledPoint = new Point();
                ptScaledPoint.X = (int) (ptActualPoint.X*dblZoomScale);
                ptScaledPoint.Y = (int) (ptActualPoint.Y*dblZoomScale);
            return ptScaledPoint;
            }

        /// <summary>
        /// Returns false, changing nothing, when zoom is off or the percentage equals the current
        /// one. Otherwise it clamps to the option range, clears the fit flags, sets the scale and
        /// re-centres on the focus point, with automatic focus updates off throughout.
        /// </summary>
        public Boolean Zoom_SetZoomScale( int nZoomScale, Boolean updateZoomMode )
            {
            if (!OptionsZoom.AllowZoom)
                {
                return false;
                }

            var newZoomScale = nZoomScale;

            if (newZoomScale == ZoomScale)
                {
                return false;
                }

            newZoomScale = Math.Min( newZoomScale, OptionsZoom.MaxEffectiveZoomScale );
            newZoomScale = Math.Max( newZoomScale, OptionsZoom.MinEffectiveZoomScale );

            DisableAutoSetZoomFocusPoint = true;

            if (updateZoomMode)
                {
                // ZM_ACTUALSIZE passes false, so it keeps its own mode while using a scale of 100.
                ZoomMode = ZoomMode.DESIREDZOOMSCALE;
                }
            FitWidth = false;
            FitPage = false;
            FitHeight = false;

            CKViewZoomScale = ToCKViewZoomScale( newZoomScale );

            CenterZoomFocusPoint();

            DisableAutoSetZoomFocusPoint = false;

            return true;
            }

        public Boolean Zoom_SetZoomScale( int nZoomScale )
            {
            return Zoom_SetZoomScale(nZoomScale, true);
            }

        /// <summary>
        /// Client point to image pixels: (offset + point) / scale, truncated. The point (120, 60)
        /// with offsets (80, 40) at 2.0 gives (100, 50).
        /// </summary>
        internal static Point ViewedPointToActualPoint( Point ptViewedPoint, double dblZoomScale, Point ptOffset )
            {
            var ptActualPoint = new Point();
            ptActualPoint.X = (Int32) ((ptOffset.X + ptViewedPoint.X) / dblZoomScale);
            ptActualPoint.Y = (Int32) ((ptOffset.Y + ptViewedPoint.Y) / dblZoomScale);
            return ptActualPoint;
            }

        /// <summary>
        /// Image pixels to scaled pixels, truncated: (100, 50) at 1.5 gives (150, 75).
        /// </summary>
        private static Point ActualPointToScaledPoint( Point ptActualPoint, double dblZoomScale )
            {
            var newWindowPoint = new Point();
            newWindowPoint.X = (Int32) (ptActualPoint.X * dblZoomScale);
            newWindowPoint.Y = (Int32) (ptActualPoint.Y * dblZoomScale);
            return newWindowPoint;
            }

        /// <summary>
        /// Reapplies the current zoom mode to CkView. It does nothing before InitCKView has run.
        /// </summary>
        internal void UpdateUI_ApplyZoomMode()
            {
            if (!_ckViewInitialized)
                {
                return;
                }

            switch (ZoomMode)
                {
                case ZoomMode.ZM_ACTUALSIZE:
                    Zoom_SetZoomScale(100, false);
                    break;
                case ZoomMode.ZM_FITPAGE:
                    FitPage = true;
                    break;
                case ZoomMode.ZM_FITWIDTH:
                    FitWidth = true;
                    break;
                case ZoomMode.ZM_FITHEIGHT:
                    FitHeight = true;
                    break;
                case ZoomMode.DESIREDZOOMSCALE:
                    Zoom_SetZoomScale(ZoomScale);
                    break;
                }
            }

        #endregion Zoom Steps

        #endregion UI Properties

        #region Cursor

        /// cursor for cropping state
        private Cursor CursorCrop
            {
            get { return m_cursorCrop; }
            set { m_cursorCrop = value; }
            }

        /// cursor for cropping state on rectangle
        private Cursor CursorCropOnRectangle
            {
            get { return m_cursorCropOnRectangle; }
            set { m_cursorCropOnRectangle = value; }
            }

        #endregion Cursor

        #region GUI ImageWidth & ImageHeight setter and getter

        [ Browsable( false ) ]
        public int ImageHeight
            {
            get
                {
                // Each read asks CkView for the height and updates the cached field. Reading this
                // property is enough to refresh m_nImageHeight.
                m_nImageHeight = (int) CkView.Get_ImageHeight( m_IntPtrView );
                return m_nImageHeight;
                }
            }

        [ Browsable( false ) ]
        public int ImageWidth
            {
            get
                {
                m_nImageWidth = (int) CkView.Get_ImageWidth( m_IntPtrView );
                return m_nImageWidth;
                }
            }

        [ Browsable( false ) ]
        public short ScaledImageHeight2
            {
            // The scaled height that CkView reports, truncated to short, or 0 before InitCKView.
            get { return _ckViewInitialized ? (short) (CkView.Get_ScaledImageHeight( m_IntPtrView )) : (short) 0; }
            }

        [ Browsable( false ) ]
        public short ScaledImageWidth2
            {
            get { return _ckViewInitialized ? (short) (CkView.Get_ScaledImageWidth( m_IntPtrView )) : (short) 0; }
            }
        #endregion GUI ImageWidth & ImageHeight setter and getter

        #region Local Control RESET

        /// <summary>
        /// Set during zoom changes so that OffsetChanged does not move the zoom focus point.
        /// </summary>
        private bool DisableAutoSetZoomFocusPoint { get; set; }

        public bool IgnoreZoomScaleUpdate { get; set; }
        public bool IgnoreZoomModeUpdate { get; set; }

        #endregion Local Control RESET

        /// <summary>
        /// True between a crop-mode press and its release or the toolbar showing. While true, the
        /// crop cursor does not change.
        /// </summary>
        private bool m_bHaveMouse;
        private Cursor m_cursorCrop;
        private Cursor m_cursorCropOnRectangle;
        /// <summary>
        /// The crop sub-mode: drawing a new frame, a frame selected for moving or resizing, or
        /// none.
        /// </summary>
        private MOUSE_MODE m_enMM;
        private ImageViewerManager _viewerManager;

        private bool m_bInitialized;
        private bool _ckViewInitialized;
        private int m_hID;

        /// <summary>
        /// A null value means the memory-mapped image; the empty string means no image.
        /// </summary>
        private string _currentImageFile;
        /// <summary>
        /// Scroll position in scaled pixels: how far the image's top-left is moved up and left out
        /// of view.
        /// </summary>
        private int m_nHorizontalOffset;
        private int m_nVerticalOffset;
        private Graphics m_graphics;

        private bool m_bDragInProgress;
        private bool m_bDisableMouseClick;
        private bool m_bMouseDownInsideImageRectangle;
        private bool m_bPanInProgress;
        private eAction m_action;

        private eBandingMode m_bandingMode;
        private Point m_ptOriginal;
        private Point m_ptLast;

        /// <summary>
        /// A Graphics created on crop presses and used for later crop repaints. It may be null, and
        /// Terminate disposes it.
        /// </summary>
        private Graphics _graphics;
        /// <summary>
        /// The frame border found by the last hover hit-test. It selects the resize branch in
        /// MouseMove.
        /// </summary>
        private RESIZE_BORDER m_enRBorder;

        private double m_dCreatedScale;
        private IMiniToolbar _miniToolbar;
        private OptionAppearance _optionAppearance;
        private readonly Timer _timerCheckDoubleClick;
        private readonly Timer _timerSwitchToPanMode;
        private eZoneAction m_zoneAction;
        private bool _showGrid;
        private int _gridSize;

        #region ImageViewerUIProperties

        /// <summary>
        /// Any assignment, even of the same value, also discards the crop frame.
        /// </summary>
        public MOUSE_MODE MouseMode
            {
            get { return m_enMM; }
            set
                {
                m_enMM = value;
                m_rectLastCropRectangle = new MyRectangle();
                }
            }

        /// <summary>
        /// Gets and sets the viewer-related manager.
        /// The manager is used to handle with external events occurred by the viewer.
        /// And then the manager call proper function function about the events in ViewerControl.
        /// </summary>
        public ImageViewerManager ViewerManager
            {
            get { return _viewerManager; }
            // Links both ways. The new manager's View points back here, and clearing the property
            // sets the old manager's View to null.
            set
                {
                if (ViewerManager != (value))
                    {
                    if ((value) == null)
                        {
                        _viewerManager.View = null;
                        }

                    _viewerManager = value;

                    if (_viewerManager != (null))
                        {
                        _viewerManager.View = (this);
                        }
                    }
                }
            }

        public int ImageID
            {
            get { return m_hID; }
            private set { m_hID = value; }
            }

        [ Browsable( false ) ]
        public String CurrentImageFile
            {
            get { return _currentImageFile; }
            set { _currentImageFile = value; }
            }

        [ Browsable( false ) ]
        public Rectangle RectClient
            {
            get { return m_rectClient; }
            private set { m_rectClient = value; }
            }

        [ Browsable( false ) ]
        public Rectangle DragRectangle
            {
            get { return m_rectDrag; }
            private set { m_rectDrag = value; }
            }

        [ Browsable( false ) ]
        public Point DragOriginPoint
            {
            get { return m_ptDragOrigin; }
            private set { m_ptDragOrigin = value; }
            }

        [ Browsable( false ) ]
        public bool DragInProgress
            {
            get { return m_bDragInProgress; }
            // Starting a drag also sets DisableMouseClick, which keeps the single-click action off
            // until the next left MouseUp.
            set
                {
                m_bDragInProgress = value;
                if (m_bDragInProgress)
                    {
                    DisableMouseClick = true;
                    }
                }
            }

        [ Browsable( false ) ]
        public Rectangle LastSelectionScreenRectangle
            {
            get { return m_rectLastSelectionScreenRectangle; }
            private set
                {
                m_rectLastSelectionScreenRectangle = value;
                }
            }

        [ Browsable( false ) ]
        public Rectangle LastZoomRectangle
            {
            get { return m_rectLastZoomRectangle; }
            private set { m_rectLastZoomRectangle = value; }
            }

        public override Color BackColor
            {
            // The colour lives in OptionAppearance, not in the base control. The setter keeps the
            // base control, the options and CkView in step.
            get { return OptionAppearance.ViewerBackColor; }
            set
                {
                if (base.BackColor != value)
                    {
                    base.BackColor = value;

                    OptionAppearance.ViewerBackColor = value;

                    if (m_IntPtrView != IntPtr.Zero)
                        {
                        CkView.Set_BackgroundColor(m_IntPtrView, OptionAppearance.ViewerBackColor.R, OptionAppearance.ViewerBackColor.G, OptionAppearance.ViewerBackColor.B);
                        }
                    }
                }
            }

        public bool DisableMouseClick
            {
            get { return m_bDisableMouseClick; }
            private set { m_bDisableMouseClick = value; }
            }

        private Cursor CursorPan { get; set; }

        private Cursor CursorZOR { get; set; }

        [ Browsable( false ) ]
        public bool MouseDownInsideImageRectangle
            {
            get { return m_bMouseDownInsideImageRectangle; }
            private set { m_bMouseDownInsideImageRectangle = value; }
            }

        [ Browsable( false ) ]
        public eAction Action
            {
            get { return m_action; }
            set
                {
                m_action = value;

                // In pan mode, the image may have been loaded but not shown because of the optimized request.
                // To fix that, refresh the image again.
                if (m_action == eAction.Hand)
                    {
                    RefreshImage(true);
                    }
                }
            }

        #region BandingMode
        public event EventHandler BandingModeChanged;

        [ Browsable( false ) ]
        public eBandingMode BandingMode
            {
            get { return m_bandingMode; }
            set
                {
                if (value != m_bandingMode)
                    {
                    if (value == eBandingMode.Zoom || value == eBandingMode.ZoomOnRectangle || value == eBandingMode.UNKNOWN)
                        {
                        if (!OptionsZoom.AllowZoom)
                            {
                            return;
                            }

                        // Zoom modes also set Action to QzVR, which is the same value the hold
                        // timer uses for temporary panning.
                        Action = eAction.QzVR;
                        MouseMode = MOUSE_MODE.MM_NONE;
                        ResetCropRectangle( true );
                        }
                    if (value == eBandingMode.Crop)
                        {
                        if (!OptionsBehavior.AllowCrop)
                            {
                            return;
                            }

                        Action = eAction.QzVR;
                        MouseMode = MOUSE_MODE.MM_DRAWING;
                        ResetCropRectangle();
                        }
                    if (value == eBandingMode.Pan)
                        {
                        if (!OptionsBehavior.AllowPan)
                            {
                            return;
                            }

                        MouseMode = MOUSE_MODE.MM_NONE;
                        ResetCropRectangle( true );
                        }
                    SetBandingModeInternal( value );
                    }
                }
            }

        /// <summary>
        /// Skips the permission checks. It only stores the mode, updates the cursor and raises
        /// BandingModeChanged on a real change.
        /// </summary>
        internal void SetBandingModeInternal(eBandingMode bandingMode)
            {
            if (m_bandingMode != bandingMode)
                {
                m_bandingMode = bandingMode;
                SetCursor();

                if (BandingModeChanged != null)
                    {
                    BandingModeChanged( this, EventArgs.Empty );
                    }
                }
            }
        #endregion BandingMode

        #region UpdateCropRectangle
        /// <summary>
        /// Set to true after loads and resets. When true, CancelCropping() does not cancel.
        /// </summary>
        [ Browsable( false ) ]
        public bool UpdateCropRectangle
            {
            get { return m_bUpdateCropRectangle; }
            set { m_bUpdateCropRectangle = value; }
            }
        /// <summary>
        /// The crop frame with the scale and offsets at the moment it was selected. An empty
        /// rectangle means none is recorded.
        /// </summary>
        [ Browsable( false ) ]
        public Rectangle OrignalRectCrop { get; set; }
        [ Browsable( false ) ]
        public int OrignalHorizontalOffset { get; set; }
        [ Browsable( false ) ]
        public int OrignalVerticalOffset { get; set; }
        [ Browsable( false ) ]
        public double OrignalRealScale { get; set; }
        #endregion UpdateCropRectangle

        /// <summary>
        /// While true, the key handler ignores every key except ESC.
        /// </summary>
        [ DefaultValue( false ) ]
        [ Browsable( false ) ]
        internal bool Cropping { get; set; }

        public IMiniToolbar MiniToolbar
            {
            get { return _miniToolbar; }
            set
                {
                if (_miniToolbar != (value))
                    {
                    if (value != (null))
                        {
                        _miniToolbar = value;
                        return;
                        }
                    _miniToolbar = value;
                    }
                }
            }

        /// <summary>
        /// Gets the options for behavior.
        /// </summary>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
        [ Category( "Options" ) ]
        public OptionsBehavior OptionsBehavior
            {
            get { return _optionsBehavior; }
            }

        /// <summary>
        /// Gets and sets the options for UI appearance.
        /// </summary>
        public OptionAppearance OptionAppearance
            {
            // Created on first access with this control as its owner, so BackColor always has
            // options to read.
            get
                {
                if (_optionAppearance == null)
                    {
                    _optionAppearance = new OptionAppearance( this );
                    }

                return _optionAppearance;
                }
            internal set
                {
                _optionAppearance = value;
                Invalidate( true );
                }
            }

        public bool HasImage
            {
            // A null file name counts as an image, because it stands for the memory-mapped image;
            // only the empty string means none.
            get { return CurrentImageFile == null || !CurrentImageFile.Equals( string.Empty ); }
            }

        public eBandingMode LastBandingMode { get; set; }

        public Point ActualClickedPoint { get; private set; }

        private bool SingleClicked { get; set; }

        /// <summary>
        /// Read-only; changes go through SetHorizontalOffset, which clamps the value and raises
        /// OffsetChanged.
        /// </summary>
        public int HorizontalOffset
            {
            get { return m_nHorizontalOffset; }
            }

        public int VerticalOffset
            {
            get { return m_nVerticalOffset; }
            }

        [ Browsable( false ) ]
        public eZoneAction ZoneAction
            {
            get { return m_zoneAction; }
            set { m_zoneAction = value; }
            }

        #endregion ImageViewerUIProperties

        public bool ShowGrid
        {
            get { return _showGrid; }
            // Changing visibility invalidates the control, so the next paint adds or removes the
            // grid.
            set { _showGrid = value;
                this.Invalidate();
                }
        }

        public int GridSize
        {
            get { return _gridSize; }
            set
            {
                // Zero or negative sizes become 20, so the grid loops in DrawGrids always advance.
                // For example, -5 becomes 20.
                if (value <= 0)
                {
                    value = 20;
                }
                _gridSize = value;
            }
        }

        /// <summary>Shows a notification text over the image; null hides it.</summary>
        public void ShowNotification(string text)
            {
            // Unlike ShowPageNotification, this does not re-centre the label or set its background
            // colour.
            lblBlankPageNotification.Text = text ?? string.Empty;
            lblBlankPageNotification.Visible = text != null;
            if (text != null)
                {
                lblBlankPageNotification.BringToFront();
                }
            }
    }
    }

#endregion Class Definition
