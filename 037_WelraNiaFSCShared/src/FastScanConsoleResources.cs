using System.Drawing;
using WelraNia.FSC.Shared.Properties;
using WelraNia.UI.Common;
using WelraNia.UI.Common.OEMBase;

namespace WelraNia.FSC.Shared
{
	/// <summary>
	/// FastScanConsoleResources
	/// </summary>
	/// 
	public class FastScanConsoleResources : OEMResourceManager
	{
		/// <summary>
		/// static member
		/// </summary>
		private static FastScanConsoleResources sm_Instance = null;

		/// <summary>
		/// Access FastScanConsoleResources instance
		/// </summary>
		/// <returns></returns>
		public static FastScanConsoleResources GetInstance() 
		{
			if(sm_Instance == null)
				sm_Instance = new FastScanConsoleResources();

			return sm_Instance;
		}
		
		/// <summary>
		/// Get the forecolor for the about box
		/// </summary>
		public override System.Drawing.Color AboutForeColor
		{
			get
			{
				return Color.FromArgb(0,255,255,255);
			}
		}

		/// <summary>
		/// Get the backcolor for the about box
		/// </summary>
		public override System.Drawing.Color AboutBackColor
		{
			get
			{
				return Color.FromArgb(0,45,104,178);
			}
		}

		/// <summary>
		/// Get the Splash screen image from the resources
		/// </summary>
		public override System.Drawing.Image SplashScreenImage
		{ 
			get
			{ return Resources.VFSAbout; } 
		}

		/// <summary> 
		/// Default constructor
		/// </summary>
		public FastScanConsoleResources()
			:base("FastScanUI-9298F451-FDA8-4CBF-84A4-F3FB590B98F6")
		{ 
		}



	}
}
