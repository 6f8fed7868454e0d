namespace WelraNia.UI.ThumbnailManager 
{
    public enum VRSZoomMode : int
    {
        /// <summary>
        /// Image has not been zoomed.
        /// </summary>
        NotAvailable = 0,
        /// <summary>
        /// Image is displayed at 100% zoom.
        /// </summary>
        FullSize = 1,
        /// <summary>
        /// Image is zoomed to page fit (entire page displayed in the  control).
        /// </summary>
        PageFit = 2,
        /// <summary>
        /// Image is zoomed to fit horizontally.
        /// </summary>
        HorizontalFit = 3,
        /// <summary>
        /// Image is zoomed to fit vertically.
        /// </summary>
        VerticalFit = 4,
        /// <summary>
        /// Image is zoomed to a zoom percentage.
        /// </summary>
        UseZoomScale = 5
    }
}
