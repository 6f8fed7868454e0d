/*
 * Names the scan stages, from starting through scanner reservation to importing.
 */
namespace WelraNia.UI.ScanManager.Enumeration
{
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
