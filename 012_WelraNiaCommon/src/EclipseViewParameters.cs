namespace WelraNia.Common {
    /// <summary>
    /// Zoom factors for eclipse view.
    /// </summary>
    public enum EclipseViewParameters {
        None = 0,
        FullSize = 1,
        PageFit = 2,
        WidthFit = 3,
        HeightFit = 4,
        ZoomScale = 5,
        Offset = 6
    }
}
