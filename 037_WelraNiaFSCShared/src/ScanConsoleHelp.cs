using System;
using WelraNia.UI.Common.Utilities;

namespace WelraNia.VSC.Shared
{
	public enum ScanConsoleHelpTopic
	{
		MainForm,
		AboutBatchscan,
		ApplicationButton,
		Home,
		Scan,
		View,
		Documentation,
		SelectScanner
	}

	/// <summary>
	/// HelpManager - handles displaying the scan console's help files
	/// </summary>
	public class HelpManager : BaseHelpManager
	{
		private static HelpManager m_helpManager;

		/// <summary>
		/// access HelpManager instance
		/// </summary>
		public static HelpManager GetInstance()
		{
			if (m_helpManager == null)
				m_helpManager = new HelpManager();

			return m_helpManager;
		}

		/// <summary>
		/// Description: Get the product part of the help file name.
		/// </summary>
		protected override String GetHelpAppName()
		{
			return "VRS";
		}

		/// <summary>
		/// Uses the object passed in to determine the URI.
		/// </summary>
		protected override String GetHelpFileUri(Object helpID, out String strContextID)
		{
			String strAnchor;

			switch ((ScanConsoleHelpTopic)helpID)
			{
				case ScanConsoleHelpTopic.ApplicationButton:
					strContextID = "25622";
					strAnchor = "VRS_help/c_kofaxbutton.html";
					break;
				case ScanConsoleHelpTopic.Home:
					strContextID = "25618";
					strAnchor = "VRS_help/c_hometab.html";
					break;
				case ScanConsoleHelpTopic.Scan:
					strContextID = "25619";
					strAnchor = "VRS_help/c_scansettingstab.html";
					break;
				case ScanConsoleHelpTopic.View:
					strContextID = "25620";
					strAnchor = "VRS_help/c_resourcestab.html";
					break;
				case ScanConsoleHelpTopic.SelectScanner:
					strContextID = "25621";
					strAnchor = "VRS_help/c_selectscanner.html";
					break;
				case ScanConsoleHelpTopic.MainForm:
				case ScanConsoleHelpTopic.AboutBatchscan:
					strContextID = "25617";
					strAnchor = "VRS_help/c_scanconsole.html";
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
