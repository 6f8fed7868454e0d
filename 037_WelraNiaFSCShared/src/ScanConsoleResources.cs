using System.Drawing;
using WelraNia.UI.Common.OEMBase;

namespace WelraNia.VSC.Shared
{
	/// <summary>
	/// ScanConsoleResources - the scan console's counterpart of FastScanConsoleResources
	/// </summary>
	public class ScanConsoleResources : OEMResourceManager
	{
		private static ScanConsoleResources sm_Instance = null;

		/// <summary>
		/// Access ScanConsoleResources instance
		/// </summary>
		public static ScanConsoleResources GetInstance()
		{
			if (sm_Instance == null)
				sm_Instance = new ScanConsoleResources();

			return sm_Instance;
		}

		/// <summary>
		/// Get the Splash screen image: the scan console shows its about image
		/// </summary>
		public override Image SplashScreenImage
		{
			get { return AboutImage; }
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public ScanConsoleResources()
			: base("ScanConsoleUI-5C0D1A52-3E0B-4F1F-9B7A-6A1E2D4C8B31")
		{
		}
	}
}
