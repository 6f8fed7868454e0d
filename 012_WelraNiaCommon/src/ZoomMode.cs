using System;

namespace WelraNia.Common {
    /// <summary>
    /// Enum to manage the zoom modes available in the system 
    /// </summary>
    [Flags]
    public enum ZoomMode {
        /// <summary>
        /// The eclipse viewer have any zoomMode setted
        /// </summary>
        NotAvailable    = 0x00,

        /// <summary>
        /// Apply the FullSize mode in the zoom mode
        /// </summary>
        FullSize        = 0x01,

        /// <summary>
        /// Apply the PageFit mode in the zoom mode
        /// </summary>
        PageFit         = 0x02,

        /// <summary>
        /// Apply the HorizontalFit mode in the zoom mode
        /// </summary>
        HorizontalFit   = 0x04,

        /// <summary>
        /// Apply the VerticalFit mode in the zoom mode
        /// </summary>
        VerticalFit     = 0x08,

        /// <summary>
        /// Apply the UseZoomScale mode in the zoom mode
        /// </summary>
        UseZoomScale    = 0x10,

        // Other names the callers use for these modes.
        None = NotAvailable,
        ZM_UNKNOWN = NotAvailable,
        VERSZoomModeDefault = NotAvailable,
        ZM_ACTUALSIZE = FullSize,
        VERSZoomModeNoResize = FullSize,
        ZM_FITPAGE = PageFit,
        VERSZoomModeFitWindow = PageFit,
        ZM_FITWIDTH = HorizontalFit,
        VERSZoomModeFitHorizontal = HorizontalFit,
        ZM_FITHEIGHT = VerticalFit,
        VERSZoomModeFitVertical = VerticalFit,
        DESIREDZOOMSCALE = UseZoomScale,
        VERSZoomModeMinSize = UseZoomScale,

        // Preset zooms of the viewer.
        VERSZoomModeMax = 0x20,
        VERSZoomModeMaxSize = 0x40,
        VERSZoomModeMinimum = 0x80,
        VERSZoomModeMaximum = 0x100,
        VERSZoomModeMiddle = 0x200,

        ActualSize = FullSize,
        FitPage = PageFit,
        FitWidth = HorizontalFit,
        FitHeight = VerticalFit,
        ZoomRectangle = UseZoomScale,
        ZoomPercent = UseZoomScale,

        FitNone = PageFit,
        FitManual = UseZoomScale,
        ZoomScale = UseZoomScale,
        eZoomFitHeight = VerticalFit
    }
}
