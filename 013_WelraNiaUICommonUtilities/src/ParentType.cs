namespace WelraNia.UI.Common.Utilities
{
    /// <summary>
    /// ParentType
    /// </summary>
    /// <remarks>
    /// - ParentType is an enum that indicates the options for parent of the ribbon
    /// </remarks>
    public enum ParentType
    {
        /// <summary>
        /// - The ribbon has no parent.
        /// </summary>
        None,

        /// <summary>
        /// - Ribbon has the Control panel as its parent.
        /// </summary>
        ControlPanel,

        /// <summary>
        /// - Ribbon has More control panel as its parent.
        /// </summary>
        MoreControlPanel
    }
}
