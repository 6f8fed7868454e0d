namespace WelraNia.Common.UI {
    /// <summary>
    /// Display style of a waiting dialog
    /// </summary>
    public enum DialogStyle {

        /// <summary>
        /// Marquee only
        /// </summary>
        MarqueeOnly = 0,

        /// <summary>
        /// Marquee with buttons
        /// </summary>
        MarqueePlusButtons = 1,

        /// <summary>
        /// A single progress bar
        /// </summary>
        ProgressBar = 2,

        /// <summary>
        /// Two progress bars
        /// </summary>
        TwoProgressBar = 3
    }
}
