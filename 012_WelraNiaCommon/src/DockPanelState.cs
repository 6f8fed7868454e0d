namespace WelraNia.Common {
    /// <summary>
    /// List to describe the state for a DockPanel
    /// </summary>
    public enum DockPanelState {
        /// <remarks/>
        Attached = 0,

        /// <remarks/>
        Detached = 1,

        /// <remarks/>
        Docked = 2
    }
}
