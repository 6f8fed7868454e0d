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
        Docked = 2,

        /// <remarks/>
        None = 3,

        /// <remarks/>
        Hidden = 4,

        /// <remarks/>
        Collapsed = 5,

        /// <remarks/>
        Dragging = 6,

        // Other spellings: attached below its ribbon button, or floating
        Normal = Attached,
        Float = Detached
    }
}
