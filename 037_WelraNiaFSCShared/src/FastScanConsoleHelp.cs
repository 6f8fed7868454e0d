using System;
using WelraNia.UI.Common.Utilities;
using WelraNia.UI.Common.OEMBase;
using Galtarix.Eclipse.Toolkit.Storage;
using WelraNia.UI.Common;

namespace WelraNia.FSC.Shared
{
	public enum FscHelpTopic
	{
		MainHelp,
		Home,
		ScanSettings,
		Resources,
		SelectScannerGroup,
		GaltarixButton,

		ScanManagerSelectScanner = SelectScannerGroup,
		Default = MainHelp
	}
	
	/// <summary>
	/// FscHelpManager - handles displaying help files
	/// </summary>
	public class FscHelpManager : BaseHelpManager
	{
		/// <summary>
		/// access FscHelpManager instance
		/// </summary>
		/// <returns></returns>
		private static FscHelpManager m_helpManager;

		public static FscHelpManager GetInstance() 
		{ 
			if(m_helpManager == null) 
				m_helpManager = new FscHelpManager(); 
			
			return m_helpManager;
		}

		/// <summary>
		/// Description: Get the product part of the help file name.
		/// </summary>
		/// <returns>The help file name</returns>
		protected override String GetHelpAppName()
		{
			return "VRS";
		}

		/// <summary>
		/// Uses the object passed in to determine the URI.
		/// </summary>
		protected override String GetHelpFileUri(Object helpID, out String strContextID)
		{
			String strAnchor=String.Empty;
			FscHelpTopic eHelpTopic = (FscHelpTopic)helpID;

			strContextID = String.Empty;

			switch (eHelpTopic)
			{
				case FscHelpTopic.MainHelp:
					strContextID = "33152";
					strAnchor = "VRS_help/c_scanwithpreview_console.html";
					break;
				case FscHelpTopic.Home:
					strContextID = "33150";
					strAnchor = "VRS_help/c_hometab_prev.html";
					break;
				case FscHelpTopic.ScanSettings:
					strContextID = "33151";
					strAnchor = "VRS_help/c_scansettingstab_prev.html";
					break;
				case FscHelpTopic.Resources:
					strContextID = "25620";
					strAnchor = "VRS_help/c_resourcestab.html";
					break;
				case FscHelpTopic.GaltarixButton:
					strContextID = "25622";
					strAnchor = "VRS_help/c_kofaxbutton.html";
					break;
                                
				default:
					strContextID = "25607";
					strAnchor = "VRS_help/c_welcome.html";
					break;
			}


			return strAnchor;
		}
	}
}
