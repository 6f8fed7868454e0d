namespace WelraNia.Common {
    /// <summary>
    /// States possible for the application
    /// </summary>
    public enum ApplicationState {

        /// <summary>
        /// No eligible raster source found in the system
        /// </summary>
        NoScanner = 0,

        /// <summary>
        /// The application is selecting raster source
        /// </summary>
        SelectingScanner = 1,

        /// <summary>
        /// The application is on normal state
        /// </summary>
        Normal = 2,

        /// <summary>
        /// The application is importing images
        /// </summary>
        Importing = 3,

        /// <summary>
        /// The application is scanning images
        /// </summary>
        Scanning = 4,

        /// <summary>
        /// The application is preparing to print.
        /// </summary>
        PrintPreparing = 5,

        /// <summary>
        /// The application is saving images
        /// </summary>
        Saving = 6,

        // Other names the callers use for these states.
        Initial = NoScanner,
        GettingScanner = SelectingScanner,
        Ready = Normal,
        Opening = Importing,
        Printing = PrintPreparing,
        // Names the main form uses for these states.
        PrintingPreparation = PrintPreparing,
        SelectScannerCompleted = Normal,
        VRS_SESSION_ACTIVE = Normal,
        ApsIdle = Normal,
        IDLE = NoScanner,
        Converting = Importing,
        ApsScanning = Scanning
    }
}
