/*
 * Static helpers that read and write product settings through the KCIOConfigParam calls, using
 * category strings that map onto HKEY_LOCAL_MACHINE registry keys. From these settings they derive
 * the version string, the selected scanner, the installation type and the interface culture for
 * the current thread. Access flags come from an XML file in the per-user or the machine-wide
 * application-data folder. A capture suite counts as installed only when a registry key and two
 * files in its program folder agree. Most helpers catch their own exceptions and log them through
 * the shared LogManager instance, so callers get empty strings or false rather than an exception.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;
using WelraNia.Administration.Console;

namespace WelraNia.UI.Common.Utilities
{
	public class Commons
	{
		[DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
		[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
		public static extern int SetForegroundWindow(int hWnd);

		[DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
		[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
		public static extern IntPtr GetForegroundWindow();

		/// <summary>
		/// Copies the INI value into returnVal, which holds at most size characters, or copies
		/// defaultVal when the file, section or key is missing.
		/// </summary>
		[DllImport("Kernel32", EntryPoint = "GetPrivateProfileString")]
		[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
		public static extern int GetPrivateProfileString(string section, string key, string defaultVal, StringBuilder returnVal, int size, string filePath);

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		[DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
		public static extern int SendMessage(int hWnd, uint Msg, int wParam, int lParam);

		public const int WM_LBUTTONUP = 514;

		public const int WM_LBUTTONDOWN = 513;

		public const string cm_Ampersand = "&";

		/// <summary>
		/// Caches the data folder path, built on first use by VRSDataDirectory and kept for the
		/// life of the process.
		/// </summary>
		private static string m_AppDataDir = null;

		public const string c_regKeySoftware_Galtarix_Condor_V10_ScannerID = "Software\\Galtarix\\Condor\\V1.0\\ScannerID";

		public const string c_regKeySoftware_Galtarix_Condor = "Software\\Galtarix\\Condor";

		public const string c_regKeySoftware_Galtarix_VirtualReScan = "Software\\Galtarix\\VirtualRescan";

		public const string c_regKeySoftware_Galtarix_AscentCapture = "Software\\Galtarix Image Products\\Ascent Capture\\3.0";

		public const string c_regKeySoftware_Galtarix_AscentCapture_64bit = "Software\\WOW6432Node\\Galtarix Image Products\\Ascent Capture\\3.0";

		public const string c_Version = "Version";

		public const string c_GaltarixVersion = "GaltarixVersion";

		public const string c_Selected = "Selected";

		public const string c_VRSINPUT = "VRSINPUT";

		public const string c_VRSInput = "VRSInput";

		public const string c_InstallDir = "InstallDirectory";

		public const string c_VRSEliteDemo = "VRSEliteDemo";

		public const string c_Activate = "Activate";

		public const string c_Deactivate = "Deactivate";

		public const string c_TextFormat = "{0}.txt";

		public const string c_WelraNia = "Galtarix\\VRS";

		public const string c_InstallType = "InstallType";

		public const string c_VRSHelpNodes = "Help\\VRS\\";

		public const string c_Elite = "Elite";

		public const string c_WelraNiaName = "WelraNia";

		public const string c_WelraNiaOEMPro = "Professional";

		public const string c_WelraNiaOEMBasic = "Basic";

		public const string c_Yes = "yes";

		public const string c_No = "no";

		public const string c_Basic = "B";

		public const string c_Professional = "P";

		public const int c_abLicenseLevel = 0;

		public const int c_abLicenseState = 1;

		public const int c_abVrsVersion = 2;

		public const int c_abScanner = 3;

		public const int c_abShowAll = 4;

		public const int c_abOEMName = 5;

		public const int c_abRegistration = 6;

		public const int c_abOEMLevel = 7;

		public const string c_SharedServer = "SharedElementServer";

		public const string c_SharedFolder = "SharedElementFolder";

		public const string c_Profiles = "Profiles";

		public const string c_TrainingData = "TrainingData";

		public const string c_bin = "bin";

		public const string c_SharedExt = ".shared";

		public const string c_VRSLanguage = "VRSLanguage";

		public const string c_VRSLanguageID = "VRSLanguageID";

		public const string c_MulticorePolicy = "MulticorePolicy";

		public const int c_Automatic = 0;

		public const int c_ForceOn = 1;

		public const int c_ForceOff = 2;

		public const string c_kcCurrentVersion = "CurrentVersion";

		public const string c_ProgramFilesX86 = "ProgramFiles(x86)";

		public const string c_SkinGalleryPath = "Galtarix\\VRSAdministrationConsole\\SkinGallery";

		public const string c_BlueTheme = "Blue";

		public const string c_bmp = ".bmp";

		public const string c_hoverbmp = "_hover.bmp";

		public const string c_VRSAccessFile = "VRSAccess.xml";

		public const string c_DisableAllAdmin = "/VRSAccess/DisableAllAdmin";

		public const string c_DisablePublish = "/VRSAccess/DisablePublish";

		public const string c_VRS_LIC = "WelraNia Licensing";

		public const string c_VRS_REG = "WelraNia Registration";

		public const string c_VRS_REP = "WelraNia Repository";

		public const string c_VRS_VAC = "WelraNia Administration Console";

		public const string c_VRS_DH = "WelraNia Device Health";

		/// <summary>
		/// The path is combined from the roaming application-data folder and c_WelraNia only once.
		/// The folder is checked on every call and created again if it was deleted, so callers can
		/// write into the returned path unless CreateDirectory throws.
		/// </summary>
		public static string VRSDataDirectory
		{
			get
			{
				if (string.IsNullOrEmpty(m_AppDataDir))
				{
					m_AppDataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
					m_AppDataDir = Path.Combine(m_AppDataDir, c_WelraNia);
				}
				if (!Directory.Exists(m_AppDataDir))
				{
					Directory.CreateDirectory(m_AppDataDir);
				}
				return m_AppDataDir;
			}
		}

		/// <summary>
		/// The licensing service's version is used whenever it is non-empty and is returned
		/// unchanged. Only when it is empty does the method fall back to GaltarixVersion and then
		/// Version in CondorCategory, and only that fallback gets the OEM name appended. For
		/// example, a fallback of "10.2" with oemName "Basic" gives "10.2 Basic".
		/// </summary>
		public static string GetVersionInfo(string oemName)
		{
			string version = Galtarix.GaltarixLicensing.KLC.KAdminServices.GetVersionInfo();
			if (string.IsNullOrEmpty(version))
			{
				version = ZalnoNo.KCIOConfigParam.GetConfigParamStr(CondorCategory, c_GaltarixVersion);
				if (string.IsNullOrEmpty(version))
				{
					version = ZalnoNo.KCIOConfigParam.GetConfigParamStr(CondorCategory, c_Version);
				}
				if (!string.IsNullOrEmpty(oemName))
				{
					version = string.Format("{0} {1}", version, oemName);
				}
			}
			return version;
		}

		public static string GetScannerID()
		{
			try
			{
				// A null or empty selected value becomes string.Empty, and an exception is logged
				// at Error and also gives empty, so callers never receive null.
				string scannerId = ZalnoNo.KCIOConfigParam.GetConfigParamStr(CondorCategoryScannerID, c_Selected);
				return string.IsNullOrEmpty(scannerId) ? string.Empty : scannerId;
			}
			catch (Exception ex)
			{
				LogManager.GetInstance().Log("GetScannerID()", ex, LogLevel.Error);
				return string.Empty;
			}
		}

		public static InstallationType GetInstallationType()
		{
			// GetConfigParamString turns a missing value into string.Empty, so Equals always has a
			// non-null target. The comparison is case-sensitive against the enum member names, so
			// "server" or an empty value falls through to Standalone.
			string installType = GetConfigParamString(VirtualRescanCategory, c_InstallType);
			if (installType.Equals(InstallationType.Server.ToString()))
			{
				return InstallationType.Server;
			}
			if (installType.Equals(InstallationType.Workstation.ToString()))
			{
				return InstallationType.Workstation;
			}
			return InstallationType.Standalone;
		}

		/// <summary>
		/// With UseShellExecute the shell opens the string with its associated handler, for example
		/// the default browser for a web address.
		/// </summary>
		public static void OpenURL(string strURL)
		{
			using (Process process = new Process())
			{
				process.StartInfo = new ProcessStartInfo(strURL);
				process.StartInfo.CreateNoWindow = false;
				process.StartInfo.UseShellExecute = true;
				process.Start();
			}
		}

		/// <summary>
		/// Reads LearnMoreUrl from the "Web Links" section of the given INI file. The default is
		/// used when the file or key is missing, and a longer value is cut to 254 characters
		/// because of the buffer size.
		/// </summary>
		public static string GetLearnMoreUrl(string galtarix200Ini)
		{
			string defaultUrl = "http://www.product-site.example";
			string learnMoreUrl = string.Empty;
			try
			{
				StringBuilder buffer = new StringBuilder(255);
				GetPrivateProfileString("Web Links", "LearnMoreUrl", defaultUrl, buffer, 255, galtarix200Ini);
				learnMoreUrl = buffer.ToString();
			}
			catch (Exception)
			{
				learnMoreUrl = defaultUrl;
			}
			return learnMoreUrl;
		}

		/// <summary>
		/// First collapses doubled occurrences and then doubles every occurrence, so single and
		/// already-doubled occurrences both end up doubled. For example, value "&amp;" with
		/// "A&amp;&amp;B&amp;C" becomes "A&amp;B&amp;C" and then "A&amp;&amp;B&amp;&amp;C", which
		/// is how WinForms text shows a literal ampersand. Null for either argument returns
		/// inString unchanged.
		/// </summary>
		public static string DoubleValue(string value, string inString)
		{
			if (value == null || inString == null)
			{
				return inString;
			}
			inString = inString.Replace(value + value, value);
			return inString.Replace(value, value + value);
		}

		/// <summary>
		/// The category paths point at the same keys as the c_regKey constants, prefixed with the
		/// KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE form that the configuration calls take.
		/// </summary>
		public static string CondorCategory
		{
			get { return "KFXREGISTRY\\Registry\\HKEY_LOCAL_MACHINE\\Software\\Galtarix\\Condor"; }
		}

		public static string CondorCategoryScannerID
		{
			get { return "KFXREGISTRY\\Registry\\HKEY_LOCAL_MACHINE\\Software\\Galtarix\\Condor\\V1.0\\ScannerID"; }
		}

		public static string VRSInput
		{
			get { return "VRSSETTINGS\\VRSINPUT\\VRSInput"; }
		}

		public static string VirtualRescanCategory
		{
			get { return "KFXREGISTRY\\Registry\\HKEY_LOCAL_MACHINE\\Software\\Galtarix\\VirtualRescan"; }
		}

		public static string Galtarix200Defaults
		{
			get { return "VRSSETTINGS\\GALTARIX200\\Defaults"; }
		}

		/// <summary>
		/// Both folders come back as string.Empty when the value is not set, never null.
		/// </summary>
		public static string SharedLocalFolder
		{
			get { return GetConfigParamString(VirtualRescanCategory, c_SharedFolder); }
		}

		public static string InstallationDirectory
		{
			get { return GetConfigParamString(VirtualRescanCategory, c_InstallDir); }
		}

		/// <summary>
		/// When InstallationDirectory is empty, Path.Combine returns the relative path
		/// "bin\Profiles", which then resolves against the current directory.
		/// </summary>
		public static string ProfilesFolder
		{
			get { return Path.Combine(InstallationDirectory, Path.Combine(c_bin, c_Profiles)); }
		}

		/// <summary>
		/// The flag is stored as an integer. Any value above zero reads as true, and a missing
		/// value reads as the default 0 (false). The setter writes 1 or 0.
		/// </summary>
		public static bool VRSEliteDemoMode
		{
			get
			{
				return GetConfigParamInt(CondorCategory, c_VRSEliteDemo, 0) > 0;
			}
			set
			{
				int demoMode = value ? 1 : 0;
				SetConfigParamInt(CondorCategory, c_VRSEliteDemo, demoMode);
			}
		}

		public static string GetConfigParamString(string category, string name)
		{
			string value = ZalnoNo.KCIOConfigParam.GetConfigParamStr(category, name);
			if (!string.IsNullOrEmpty(value))
			{
				return value;
			}
			return string.Empty;
		}

		public static void SetConfigParamString(string category, string name, string value)
		{
			ZalnoNo.KCIOConfigParam.SetConfigParamStr(category, name, value);
		}

		/// <summary>
		/// The supplied default is passed to the configuration call, which fills value through its
		/// out parameter.
		/// </summary>
		public static int GetConfigParamInt(string category, string name, int defaultValue)
		{
			int value = 0;
			ZalnoNo.KCIOConfigParam.GetConfigParamInt(category, name, out value, defaultValue);
			return value;
		}

		public static void SetConfigParamInt(string category, string name, int value)
		{
			ZalnoNo.KCIOConfigParam.SetConfigParamInt(category, name, value);
		}

		/// <summary>
		/// A missing, zero or negative language ID leaves both thread cultures unchanged. Only the
		/// calling thread gets the new UI and formatting culture; other threads keep their own. An
		/// ID that GetCultureInfo does not know throws, is logged at Application level, and the
		/// cultures stay as they were.
		/// </summary>
		public static void SetVrsLanguage()
		{
			LogManager logManager = LogManager.GetInstance();
			try
			{
				int languageId = GetConfigParamInt(VirtualRescanCategory, c_VRSLanguageID, 0);
				if (languageId > 0)
				{
					CultureInfo culture = CultureInfo.GetCultureInfo(languageId);
					CultureInfo.CurrentUICulture.ClearCachedData();
					Thread.CurrentThread.CurrentUICulture = culture;
					CultureInfo.CurrentCulture.ClearCachedData();
					Thread.CurrentThread.CurrentCulture = culture;
				}
			}
			catch (Exception ex)
			{
				logManager.Log("SetVrsLanguage()", ex, LogLevel.Application);
			}
		}

		public static bool CheckVRSAccess(out bool disableAll, out bool disablePublish)
		{
			disableAll = false;
			disablePublish = false;
			// The file name is first combined with c_WelraNia and then placed under each data
			// root. The per-user roaming file takes precedence over the machine-wide common one,
			// and only the first file found is read.
			string accessFile = Path.Combine(c_WelraNia, c_VRSAccessFile);
			string userAccessFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), accessFile);
			string commonAccessFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), accessFile);
			if (File.Exists(userAccessFile))
			{
				accessFile = userAccessFile;
			}
			else if (File.Exists(commonAccessFile))
			{
				accessFile = commonAccessFile;
			}
			else
			{
				accessFile = null;
			}
			if (!string.IsNullOrEmpty(accessFile))
			{
				try
				{
					using (XmlTextReader reader = new XmlTextReader(accessFile))
					{
						// Setting XmlResolver to null on both the reader and the document stops
						// DTDs and external entities from being fetched while the file loads.
						reader.XmlResolver = null;
						XmlDocument document = new XmlDocument();
						document.XmlResolver = null;
						document.Load(reader);
						XmlNode node = document.SelectSingleNode(c_DisableAllAdmin);
						if (node != null)
						{
							// Only the exact text "1" turns a flag on; "true" or " 1" leave it
							// false.
							disableAll = node.InnerText.Equals("1");
						}
						// DisablePublish is read only when DisableAllAdmin is not set, so
						// disablePublish stays false whenever disableAll is true. The return value
						// is true if either flag is set. A missing or unreadable file leaves both
						// flags false.
						if (!disableAll)
						{
							node = document.SelectSingleNode(c_DisablePublish);
							if (node != null)
							{
								disablePublish = node.InnerText.Equals("1");
							}
						}
					}
				}
				catch (Exception ex)
				{
					LogManager.GetInstance().Log("CheckVRSAccess()", ex, LogLevel.Error);
				}
			}
			return disableAll | disablePublish;
		}

		public static bool IsKCInstalled()
		{
			bool isInstalled = false;
			try
			{
				string keyPath = string.Empty;
				// On 64-bit Windows the key is looked up under the WOW6432Node path.
				if (Environment.Is64BitOperatingSystem)
				{
					keyPath = c_regKeySoftware_Galtarix_AscentCapture_64bit;
				}
				else
				{
					keyPath = c_regKeySoftware_Galtarix_AscentCapture;
				}
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath))
				{
					if (key != null)
					{
						string currentVersion = key.GetValue(c_kcCurrentVersion) as string;
						string exePath = key.GetValue("ExePath") as string;
						if (!string.IsNullOrEmpty(exePath))
						{
							string dbLibrary = Path.Combine(exePath, "absdb.dll");
							string kdoLibrary = Path.Combine(exePath, "kdolib.dll");
							// The suite counts as installed only when ExePath names a folder
							// holding both libraries and CurrentVersion is present.
							if (File.Exists(dbLibrary) && File.Exists(kdoLibrary) && !string.IsNullOrEmpty(currentVersion))
							{
								decimal majorVersion;
								// Split with a count of 2 separates the major number from the
								// rest. For example, "3.0.1" gives "3" and "0.1", so 3 parses and
								// is above zero and the result is true. "0.9" gives 0 and the
								// result is false.
								string[] versionParts = currentVersion.Split(".".ToCharArray(), 2);
								string major = versionParts.Length != 0 ? versionParts[0] : "0";
								isInstalled = decimal.TryParse(major, out majorVersion) && majorVersion > decimal.Zero;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.GetInstance().Log("IsKCInstalled()", ex, LogLevel.Error);
			}
			return isInstalled;
		}

		public static bool IsVrsActive()
		{
			return Galtarix.Eclipse.Toolkit.ToolkitManager.VrsActive();
		}

		/// <summary>
		/// A failure, such as lacking the rights to register a new event source, is logged to the
		/// file log instead of being thrown.
		/// </summary>
		public static void WriteToEventLog(string eventSource, string eventMsg, EventLogEntryType eventType)
		{
			try
			{
				using (EventLog eventLog = new EventLog())
				{
					eventLog.Source = eventSource;
					eventLog.WriteEntry(eventMsg, eventType);
				}
			}
			catch (Exception ex)
			{
				LogManager.GetInstance().Log("WriteToEventLog()", ex, LogLevel.Error);
			}
		}

		/// <summary>
		/// Each pass finds the first invalid character, removes it and scans again from the start
		/// until none remain, so the ref argument and the return value both hold the cleaned name.
		/// For example, "Scan:er/1" becomes "Scaner1".
		/// </summary>
		public static string RemoveInvalidFileNameChars(ref string scannerName)
		{
			char[] invalidChars = Path.GetInvalidFileNameChars();
			while (true)
			{
				int index = scannerName.IndexOfAny(invalidChars);
				if (index < 0)
				{
					break;
				}
				scannerName = scannerName.Remove(index, 1);
			}
			return scannerName;
		}

		public delegate void SettingsUpdateDelegate();
	}
}
