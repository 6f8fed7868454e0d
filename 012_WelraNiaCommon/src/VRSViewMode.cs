namespace WelraNia.Common {
    /// <summary>
    /// Viewer mode for VRS (Galtarix Virtual ReScan)
    /// </summary>
    public enum VRSViewMode {

        /// <summary>
        /// No preview and edit functionalities in the VRS viewer
        /// </summary>
        None = 0,

        /// <summary>
        /// Preview functionality in the VRS viewer
        /// </summary>
        Preview = 1,

        /// <summary>
        /// Edit functionality in the VRS viewer
        /// </summary>
        Edit = 2,
        VMPreview = Preview,
        VMPageEditor = Edit,
        SingleImage = Edit,
        VRSViewModeImage = Edit,

        State_None = None,
        eVRSViewModeSiv = SingleImage
    }
}
