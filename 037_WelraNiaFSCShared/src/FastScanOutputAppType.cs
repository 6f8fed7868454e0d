namespace WelraNia.FSC.Shared
{
	/// <summary>
	/// Application that receives the scan output
	/// </summary>
	public enum FastScanOutputAppType
	{
		Unknown = 0,
		WindowExplorer = 1,
		MsExcel = 2,
		MsOutlook = 3,
		MsPowerPoint = 4,
		MsWord = 5,
		DocumentConversion = 6,
		VRSPdfFormsFiller = 7,
		VRSPdfConverter = 8
	}
}
