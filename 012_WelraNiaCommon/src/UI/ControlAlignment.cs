namespace WelraNia.Common.UI {
    /// <summary>
    /// Alignment of the controls
    /// </summary>
    public enum ControlAlignment {

        /// <summary>
        /// All controls centered
        /// </summary>
        AllCenter = 0,

        /// <summary>
        /// Controls aligned left and right
        /// </summary>
        LeftRight = 1
    }
}
