namespace WelraNia.Common {
    /// <summary>
    /// List to describe the display format of the Tooltip in a DorvolinRibbonControl
    /// </summary>
    public enum SupertipType {

        /// <summary>
        /// A super tip in the contents format. A Tooltip shows an icon, a title, help text and footer text in a pretty layout. The tooltip provides a generic presentational interface for providing supplemental help for the commands ·
        /// </summary>
        Contents = 0,

        /// <summary>
        /// A super tip in the tail format. A Tooltip shows an icon, a title, help text and footer text in a pretty layout. The tooltip provides a generic presentational interface for providing supplemental help for the commands ·
        /// </summary>
        Tail = 1,
        // The main form's names: the head is the contents, warnings go in the tail.
        Head = Contents,
        Warning = Tail,
        None = Tail,

        // Spellings of the main text and of the disabled-reason tail
        Content = Contents,
        kContent = Contents,
        Description = Contents,
        Regular = Contents,
        ControlSupertip = Contents,
        Label = Contents,
        Enable = Contents,
        Formatted = Contents,
        kTail = Tail,
        Description_exclude = Tail,
        DisableReasonSupertip = Tail,
        Disabled = Tail
    }
}
