namespace WelraNia.Common {
    /// <summary>
    /// Enum to manage the fit mode for the image
    /// </summary>
    public enum FitModeEnum : int {

        /// <summary>
        /// Adjust the image for fit in the view
        /// </summary>
        FitAll = 0,

        /// <summary>
        /// Adjust the image for fit the witdh
        /// </summary>
        FitWidth = 1,

        /// <summary>
        /// Adjust the image for fit the height
        /// </summary>
        FitHeight = 2,

        /// <summary>
        /// The view the image with the original size
        /// </summary>
        OriginalSize = 3,

        /// <summary>
        /// No fit mode for the image
        /// </summary>
        None = 4,
        FitPage = FitAll,
        FitHorizontal = FitWidth,
        FitVertical = FitHeight,
        // Zoomed to a scale: no fit button is down.
        ZoomScale = 5,
        Fit_Page = FitAll,
        Fit_Width = FitWidth,
        Fit_Height = FitHeight,
        Actual_Size = OriginalSize,
        All = FitAll,

        FIT_ALL = FitAll,
        Actualsize = OriginalSize,
        FitManual = ZoomScale
    }
}
