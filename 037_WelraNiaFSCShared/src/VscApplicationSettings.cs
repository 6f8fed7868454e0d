/*
 * Holds the scan console's application settings in one process-wide instance. The constructor
 * builds the data, image and profile paths under the common application data folder, sets the
 * output defaults and creates the folders. LoadSettings reads the profile file into a new instance
 * and copies its fields into this one. SaveSettings writes this instance under the same
 * "AppSettings" key. The two output fields travel with the base settings through Serialize,
 * Deserialize and CopyFields.
 */
using System;
using System.IO;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Storage;
using WelraNia.UI.Common.Utilities;

namespace WelraNia.VSC.Shared
{
	/// <summary>
	/// Used to store Scan Console specific application settings
	/// </summary>
	public class VscApplicationSettings : BaseApplicationSettings
	{
		private String m_strOutputScannedImagePath = String.Empty;
		private String m_strOutputScannedImageName = "Untitled";

		/// <summary>
		/// Created on first use by GetInstance while holding sm_oLock, so two threads calling it at
		/// the same time get the same object.
		/// </summary>
		private static VscApplicationSettings sm_oInstance = null;
		private static object sm_oLock = new object();

		public static VscApplicationSettings GetInstance()
		{
			lock (sm_oLock)
			{
				if (sm_oInstance == null) sm_oInstance = new VscApplicationSettings();
				return sm_oInstance;
			}
		}

		public VscApplicationSettings() : base()
		{
			// Example: with a common data folder of C:\ProgramData, the paths become
			// C:\ProgramData\VSC, C:\ProgramData\VSC\Images and C:\ProgramData\VSC\App.AppProfile.
			m_strApplicationDataPath = Path.Combine(m_strCommonAppData, "VSC");
			m_strApplicationImagesPath = Path.Combine(m_strApplicationDataPath, "Images");
			m_strAppProfile = Path.Combine(m_strApplicationDataPath, "App.AppProfile");
			// The output folder starts as the user's Documents folder until a loaded profile
			// replaces it.
			m_strOutputScannedImagePath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

			OutputFileType = OutputType.PDF;
			OutputFileCompression = CompressionFormat.Default;
			IsMultiPage = true;

			CreateDirectory(m_strApplicationDataPath);
			CreateDirectory(m_strApplicationImagesPath);
		}

		/// <summary>
		/// Load the application settings.
		/// </summary>
		public override void LoadSettings()
		{
			if (File.Exists(AppProfile))
			{
				try
				{
					// This runs only when the profile file exists, so on a first start the
					// constructor defaults stay in place.
					CopyFields(TextDeserializer.ReadFile<VscApplicationSettings>(AppProfile, "AppSettings"));
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Save the application settings
		/// </summary>
		public override void SaveSettings()
		{
			TextSerializer.WriteFile(AppProfile, "AppSettings", this);
		}

		/// <summary>
		/// The folder of the last save.
		/// </summary>
		public String OutputScannedImagePath
		{
			get { return m_strOutputScannedImagePath; }
			set { m_strOutputScannedImagePath = value; }
		}

		/// <summary>
		/// The file name of the last save.
		/// </summary>
		public String OutputScannedImageName
		{
			get { return m_strOutputScannedImageName; }
			set { m_strOutputScannedImageName = value; }
		}

		#region Serializeable property setter/getter
		public override void Serialize(Serializer serializer)
		{
			base.Serialize(serializer);
			// These key names must match the ones Deserialize reads, or the two values will not
			// round-trip through the profile.
			serializer.Write("OutputScannedImagePath", OutputScannedImagePath);
			serializer.Write("OutputScannedImageName", OutputScannedImageName);
		}

		public override void Deserialize(Deserializer deserializer, int classVersion)
		{
			base.Deserialize(deserializer, classVersion);
			OutputScannedImagePath = deserializer.Read<String>("OutputScannedImagePath");
			OutputScannedImageName = deserializer.Read<String>("OutputScannedImageName");
		}

		protected override void CopyFields(BaseApplicationSettings oAppSettings)
		{
			base.CopyFields(oAppSettings);
			// When given a settings object of another type, only the base fields are copied and
			// the two output fields keep their current values.
			VscApplicationSettings vscSettings = oAppSettings as VscApplicationSettings;
			if (vscSettings != null)
			{
				this.OutputScannedImagePath = vscSettings.OutputScannedImagePath;
				this.OutputScannedImageName = vscSettings.OutputScannedImageName;
			}
		}
		#endregion
	}
}
