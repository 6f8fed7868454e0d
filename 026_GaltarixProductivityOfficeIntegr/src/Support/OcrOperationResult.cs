namespace Galtarix.Productivity.Support.Operations
{
    /// <summary>
    /// Result of processing the scanned files.
    /// </summary>
    public enum OcrOperationResult
    {
        eSucceed = 0,
    }
}
