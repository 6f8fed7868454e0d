/*
 * Identifies each scan setting: color mode, resolution, feeder, sides, paper size and orientation,
 * barcode and patch-code reading, scanner and driver dialogs, annotation, and imprinter counter,
 * font, offset, prefix and orientation options.
 */
namespace WelraNia.UI.ScanManager.Enumeration
{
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
		ImprinterTopOffset
	}
}
