/*
 * Identifies the individual scan settings: color mode, resolution, feeder and sides, paper,
 * barcode and patch-code reading, driver and admin dialogs, VRS processing, annotation and
 * imprinter parameters. Values follow declaration order from zero, so reordering or inserting
 * members shifts every later number.
 */
using System;

namespace WelraNia.UI.ScanManagerFS.Enumeration
{
    /// <summary>
    /// Operates ScanSettingsId Enum
    /// </summary>
    public enum ScanSettingsId
    {
        OuputColorMode,
        DPI,
        Feeder,
        Sides,
        Paper,
        LongPaper,
        BarcodeReading,
        BarcodeTypes,
        PatchCodeReading,
        ScannerName,
        DisplayDriverDialog,
        DisplayAdminConsole,
        PaperSize,
        PaperOrientationController,
        NonColorDPI,
        ColorDPI,
        VRSProcessing,
        VrsSettings,
        Annotation,
        Imprinter,
        ImprinterCounterStart,
        ImprinterCounterStep,
        ImprinterCounterDigits,
        ImprinterFontSize,
        ImprinterLeftOffset,
        ImprinterPrefix,
        ImprinterPrefixMaxLength,
        ImprinterTextOrientation,
        ImprinterTopOffset,
    }
}
