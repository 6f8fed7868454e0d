namespace WelraNia.UI.Common.Utilities
{
    /// <summary>
    /// - LogLevel is used to indicate the level of information to be logged.
    /// </summary>
    public enum LogLevel
    {
        Debug,

        Warning,

        Error,

        Application,

        Fatal,

    }
}
