namespace WelraNia.Common {
    /// <summary>
    /// Enum used when it's necessary to show one or multiple filters
    /// </summary>
    public enum ControlGroupType {

        Default = 0,

        /// <summary>
        /// Auto contrast filter
        /// </summary>
        AutoContrast = 1,

        /// <summary>
        /// Background smoothing filter
        /// </summary>
        BackgroundSmoothing = 2,

        /// <summary>
        /// Blank page removal filter
        /// </summary>
        BlankPageSettings = 3,

        /// <summary>
        /// Brightness and contrast filter
        /// </summary>
        BrightnessContrast = 4,

        /// <summary>
        /// Color detection filter
        /// </summary>
        ColorDetection = 5,

        /// <summary>
        /// Halftone pictures filter
        /// </summary>
        HalftonePictures = 6,

        /// <summary>
        /// Line weight filter
        /// </summary>
        LineWeight = 7,

        /// <summary>
        /// Speckle filter filter
        /// </summary>
        SpeckleFilter = 8,

        /// <summary>
        /// Straighten image filter
        /// </summary>
        Straighten = 9,

        /// <summary>
        /// A panel with no filter of its own
        /// </summary>
        User = 10,

        // Other spellings of the same filters
        None = Default,
        Contrast = AutoContrast,
        BackGroundSmoothing = BackgroundSmoothing,
        Threshold = ColorDetection,
        Dither = HalftonePictures,
        Flip = Straighten
    }
}
