namespace WelraNia.Common {
    /// <summary>
    /// Enum to manage the modes to view the images
    /// </summary>
    public enum ViewModeEnum : int {

        /// <summary>
        /// View the images on a compact list
        /// </summary>
        CompactView = 0,

        /// <summary>
        /// View the images on a thumbanil list
        /// </summary>
        ThumbnailView = 1,

        /// <summary>
        /// View the images on a Single Image Viewer
        /// </summary>
        SIV = 2,
        Thumbnails = ThumbnailView,
        Image = SIV,
        ViewModeEnumSingleImage = SIV,
        SingleImageViewerMode = SIV,
        SINGLE_IMAGE = SIV,
        ImageView = SIV,

        Normal = SIV,
        ONE_ACROSS = SIV
    }
}
