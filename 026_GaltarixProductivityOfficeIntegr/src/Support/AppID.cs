namespace Galtarix.Productivity.Support
{
    /// <summary>
    /// The caller application passed to the fast-scan program (the values of FastScanOutputAppType).
    /// </summary>
    public enum AppID
    {
        OUTLOOK = 3,
        POWERPOINT = 4,
    }
}
