/*
 * Stages of a scan session, from starting through finding, selecting and reserving a scanner, to
 * stopping and importing.
 */
using System;

namespace WelraNia.UI.ScanManagerFS.Enumeration
{
    /// <summary>
    /// Scan status Enum
    /// </summary>
    public enum ScanStatusEnum
    {
        None,
        StartScanning,
        ScanStarted,
        AutoResolveStarted,
        FindingScanner,
        SelectingScanner,
        ReservingScanner,
        ScannerReserved,
        ScanStopping,
        Importing,
    }
}
