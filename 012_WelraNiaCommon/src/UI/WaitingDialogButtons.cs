namespace WelraNia.Common.UI {
    /// <summary>
    /// Buttons available in a waiting dialog
    /// </summary>
    public enum WaitingDialogButtons {

        /// <summary>
        /// Cancel button
        /// </summary>
        Cancel = 0
    }
}
