namespace WelraNia.Common.UI {
    /// <summary>
    /// Icon shown in the tray balloon tip
    /// </summary>
    public enum VrsTrayBalloonTipIconType {

        /// <summary>
        /// No icon
        /// </summary>
        None = 0,

        /// <summary>
        /// Information icon
        /// </summary>
        Info = 1,

        /// <summary>
        /// Warning icon
        /// </summary>
        Warning = 2,

        /// <summary>
        /// Error icon
        /// </summary>
        Error = 3
    }
}
