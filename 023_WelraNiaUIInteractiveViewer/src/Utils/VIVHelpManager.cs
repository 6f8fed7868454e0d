/*
 * Supplies the viewer's help topics and maps each one to a help page and context ID through the
 * BaseHelpManager overrides. Callers get a single shared instance from GetInstance.
 */
using System;
using WelraNia.UI.Common.Utilities;

namespace WelraNia.UI.InteractiveViewer.Utils
{
	/// <summary>
	/// Vrs is an alias of Topic_Welcome and has the same value.
	/// </summary>
	public enum VivHelpTopic
	{
		Topic_Welcome,
		Topic_ImageQualityRibbon,
		Topic_ResourcesRibbon,
		Topic_ResourcesRibbon_Application,

		Vrs = Topic_Welcome
	}

	/// <summary>
	/// VIVHelpManager - handles displaying the interactive viewer's help files
	/// </summary>
	public class VIVHelpManager : BaseHelpManager
	{
		private static VIVHelpManager m_helpManager;

		/// <summary>
		/// The first call creates the instance, and later calls return that same object.
		/// </summary>
		public static VIVHelpManager GetInstance()
		{
			if (m_helpManager == null)
				m_helpManager = new VIVHelpManager();

			return m_helpManager;
		}

		protected override String GetHelpAppName()
		{
			return "VRS";
		}

		/// <summary>
		/// Uses the topic passed in to determine the URI.
		/// </summary>
		protected override String GetHelpFileUri(Object helpID, out String strContextID)
		{
			String strAnchor = String.Empty;

			// The object is unboxed to VivHelpTopic, so it must be a boxed VivHelpTopic or its
			// underlying type. Topic_Welcome, Vrs and any unlisted value fall to the welcome page.
			switch ((VivHelpTopic)helpID)
			{
				case VivHelpTopic.Topic_ImageQualityRibbon:
					strContextID = "25630";
					strAnchor = "VRS_help/c_imagequalitytab.html";
					break;
				case VivHelpTopic.Topic_ResourcesRibbon:
					strContextID = "25620";
					strAnchor = "VRS_help/c_resourcestab.html";
					break;
				case VivHelpTopic.Topic_ResourcesRibbon_Application:
					strContextID = "25631";
					strAnchor = "VRS_help/c_applicationmenu_viv.html";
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
