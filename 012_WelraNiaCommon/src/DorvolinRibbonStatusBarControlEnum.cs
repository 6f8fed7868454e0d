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

        Zoom = Pan

    }
}
