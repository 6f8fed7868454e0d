namespace WelraNia.Common {
    /// <summary>
    /// Zoom modes for the eclipse viewer.
    /// </summary>
    public enum ZoomModeEnum {
        /// <summary>
        /// The eclipse viewer is setted to ZoomOnRectangle, if supported.
        /// </summary>
        ZoomOnRectangle = 1,
        /// <summary>
        /// The eclipse viewer is setted to Pan, if supported.
        /// </summary>
        Pan = 2,
        /// <summary>
        /// The eclipse viewer have any zoomMode setted.
        /// </summary>
        None = 0,
        Zooming = ZoomOnRectangle,
        Viewing = None,
        Navigation = Pan,
        FreeZoom = None,

        Banding = None,
        ManualZoom = ZoomOnRectangle,
        FIT_HEIGHT = None
    }
}
