namespace WelraNia.Common.UI {
    /// <summary>
    /// Buttons of the vertical scroll bar
    /// </summary>
    public enum XtraVScrollBarButtons {

        /// <summary>
        /// Go to the top
        /// </summary>
        GotoTop = 0,

        /// <summary>
        /// Go to the bottom
        /// </summary>
        GotoBottom = 1,

        /// <summary>
        /// Previous item
        /// </summary>
        Prev = 2,

        /// <summary>
        /// Jump to an item
        /// </summary>
        Jump = 3,

        /// <summary>
        /// Next item
        /// </summary>
        Next = 4
    }
}
