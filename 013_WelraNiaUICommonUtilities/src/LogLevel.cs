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

        // Method tracing, finer than Debug.
        Method = -1,

        // Other names the callers use, each the level it stands for (the filter compares values).
        Trace = Method,
        VeryVerbose = Method,
        All = Method,
        LOG_TRACE = Method,
        Detail = Debug,
        Verbose = Debug,
        ERROR = Error,
        ErrorsOnly = Error,
        Minimal = Error,
        Info = Application,
        Normal = Application,
        LOG_INFORMATION = Application,
        Critical = Fatal,
        LOG_CRITICAL = Fatal,
    }
}
