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

        // The names the scan console's callers use for "no scan or import running".
        NONE = None,
        NO_SCANNER = None,
        ssIdle = None,
        ssNotInited = None,
    }
}
