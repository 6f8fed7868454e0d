namespace WelraNia.Common.UI {
    /// <summary>
    /// type of minitoolbar to show
    /// </summary>
    public enum MiniToolBarType {

        /// <summary>
        /// minitoolbar for a page
        /// </summary>
        Page = 0,

        /// <summary>
        /// minitoolbar for a document
        /// </summary>
        Document = 1,

        /// <summary>
        /// minitoolbar for a Single Image Viewer
        /// </summary>
        SIV = 2,

        /// <summary>
        /// minitoolbar created by user for image editor
        /// </summary>
        UserDefined = 3
    }
}
