namespace WelraNia.Common {
    /// <summary>
    /// All available controls to place in the status bar in a DorvolinRibbonControl.
    /// </summary>
    public enum DorvolinRibbonStatusBarControlEnum : int {
        ZoomOnRectangle = 0,

        Pan = 1,

        FitAll = 2,

        FitWidth = 3,

        FitHeight = 4,

        OriginalSize = 5,
        ViewThumbnail = 6,

        ViewCompact = 7,

        ViewSIV = 8,
        ZoomScaleCaption = 9,

        ZoomSlider = 10,

        Zoom = Pan,
        // The main form's names for these controls; SAVE1 names a control this status bar lacks.
        SAVE1 = 11,
        FIT_PAGE = FitAll,
        FIT_WIDTH = FitWidth,
        FIT_HEIGHT = FitHeight,
        FULLSCALE = OriginalSize,
        ZOOM_ON_RECTANGLE = ZoomOnRectangle,
        PAN = Pan,
        TrackBarPageFit = FitAll,
        TrackBarHorizontalFit = FitWidth,
        TrackBarVerticalFit = FitHeight,
        TrackBarFullSize = OriginalSize,
        ZoomRectangle = ZoomOnRectangle,
        SingleImageView = ViewSIV,
        ThumbnailView = ViewThumbnail,
        ZoomTrackBar = ZoomSlider,

        ZoomRectangleButton = ZoomOnRectangle,
        PanButton = Pan,
        FitAllButton = FitAll,
        FitWidthButton = FitWidth,
        FitHeightButton = FitHeight,
        FitOriginalButton = OriginalSize,
        PageFit = FitAll,
        HorizontalFit = FitWidth,
        VerticalFit = FitHeight,
        FullSize = OriginalSize
    }
}
