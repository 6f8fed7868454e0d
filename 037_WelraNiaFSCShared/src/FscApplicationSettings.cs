/*
 * Holds the scanning console's application settings as one shared instance built on
 * BaseApplicationSettings. The constructor registers the output file types, derives every folder
 * and the profile path from the common application data folder, sets defaults and creates the
 * folders. LoadSettings reads the profile file into a separate instance and copies its values into
 * this one, while SaveSettings writes this instance to the same file and then reloads it.
 * Serialize, Deserialize and CopyFields each handle the same five console fields after the base
 * class has handled its own.
 */
using System;
using System.IO;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Storage;
using WelraNia.UI.Common;
using WelraNia.UI.Common.Utilities;
using WelraNia.UI.Common.OEMBase;

namespace WelraNia.FSC.Shared
{
	/// <summary>
	/// Used to store Fast Scan specific application settings
	/// </summary>
	public class FscApplicationSettings : BaseApplicationSettings
	{
		private FastScanOutputAppType       m_eFastScanOutputType;

		private OutputType[]                m_ePossibleOutputTypes;

		private String                      m_strDefaultOutputScannedImagePath  = String.Empty;
		private String                      m_strOutputScannedImagePath         = String.Empty;
		private String                      m_strDefaultOutputScannedImageName  = "Untitled";
		private	Int32                       m_nAdhocProfile                     = 0;
		
		private static FscApplicationSettings sm_oInstance = null;
		private static object sm_oLock = new object();

		public static FscApplicationSettings GetInstance()
		{
			// The lock stops two threads that call this at the same time from each creating an
			// instance, so every caller gets the same object.
			lock (sm_oLock)
			{
				if (sm_oInstance == null) sm_oInstance = new FscApplicationSettings();
				return sm_oInstance;
                
			}
		}
		/// <summary>
		/// Runs after the base constructor, which is what makes m_strCommonAppData usable here. For
		/// example, with a common data folder of C:\ProgramData, the profile becomes
		/// C:\ProgramData\VFC\App.AppProfile and output goes to C:\ProgramData\VFC\Output.
		/// </summary>
		public FscApplicationSettings() : base()
		{
			// The first entry, multipage TIFF with PackBits, is the same pair set as the default
			// output below.
			this.FileTypes.Add(new FileTypeInformation(OutputType.MultiPageTiff, CompressionFormat.TiffPackBits, true));
			this.FileTypes.Add(new FileTypeInformation(OutputType.MZB, CompressionFormat.None, false));
			this.FileTypes.Add(new FileTypeInformation(OutputType.Pdf, CompressionFormat.None, false));
			this.FileTypes.Add(new FileTypeInformation(OutputType.Bmp, CompressionFormat.None, false));
			this.FileTypes.Add(new FileTypeInformation(OutputType.Gif, CompressionFormat.None, false));
			this.FileTypes.Add(new FileTypeInformation(OutputType.Jpeg, CompressionFormat.None, true));
			this.FileTypes.Add(new FileTypeInformation(OutputType.Png, CompressionFormat.None, true));
			this.FileTypes.Add(new FileTypeInformation(OutputType.OfficeMetadataTiff, CompressionFormat.None, true));
			this.FileTypes.Add(new FileTypeInformation(OutputType.Text, CompressionFormat.None, true));
			
			m_strApplicationDataPath = Path.Combine(m_strCommonAppData, "VFC");
			m_strApplicationImagesPath = Path.Combine(m_strApplicationDataPath, "Images");
			m_strAppProfile = Path.Combine(m_strApplicationDataPath, "App.AppProfile");
			m_strDefaultOutputScannedImagePath = Path.Combine(m_strApplicationDataPath, "Output");
			// The current and default output folders both start as the same folder, so both point
			// to one place until settings are loaded or changed.
			m_strOutputScannedImagePath = Path.Combine(m_strApplicationDataPath, "Output");
			this.IsMultiPage = true;
			this.AdhocProfile = 0;
			m_eFastScanOutputType = FastScanOutputAppType.Unknown;

			OutputFileType = OutputType.MultiPageTiff;
			OutputFileCompression = CompressionFormat.TiffPackBits;

			CreateDirectory(m_strApplicationDataPath);
			CreateDirectory(m_strApplicationImagesPath);
			CreateDirectory(m_strDefaultOutputScannedImagePath);

			// INITIALIZE VALID OUTPUT EXTENSIONS
			m_ePossibleOutputTypes = new OutputType[0];

		}

		/// <summary>
		/// Load the application settings.
		/// </summary>
		public override void LoadSettings()
		{
			// If the profile file is missing, or reading it throws anything, the empty catch
			// leaves the current values in place with no error.
			string strFSProfile = this.AppProfile;

			if (File.Exists(strFSProfile))
			{
				try
				{
					FscApplicationSettings FsAppSettings = TextDeserializer.ReadFile<FscApplicationSettings>(strFSProfile, "AppSettings");
					// Values are copied onto this existing instance instead of replacing it, so
					// callers holding the shared instance see the loaded settings.
					CopyFields(FsAppSettings);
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
			string strAppSettings = this.AppProfile;
			// Exceptions from writing are not caught here, so they reach the caller. Reloading
			// afterwards sets the fields to what was actually read back from the file.
			TextSerializer.WriteFile(strAppSettings, "AppSettings", this);
			LoadSettings();
		}

		public String OutputScannedImagePath
		{
			get
			{ 
				return m_strOutputScannedImagePath;
			}
			set
			{ 
				m_strOutputScannedImagePath = value;
			}
		}

		public String DefaultOutputScannedImageName
		{
			get
			{
				return m_strDefaultOutputScannedImageName;
			}
			set
			{
				m_strDefaultOutputScannedImageName = value;
			}
		}

		public String DefaultOutputScannedImagePath
		{
			get
			{
				return m_strDefaultOutputScannedImagePath;
			}
			set
			{
				m_strDefaultOutputScannedImagePath = value;
			}
		}

		/// <summary>
		/// Get or set the adhoc profile ID
		/// </summary>
		public int AdhocProfile
		{
			set
			{
				m_nAdhocProfile = value;
			}
			get
			{
				return m_nAdhocProfile;
			}
		}

		
		/// <summary>
		/// Determine what type of output option
		/// the user wants to use - determined
		/// at run-time
		/// </summary>
		public FastScanOutputAppType ScanOutputAppType
		{
			get
			{ 
				return m_eFastScanOutputType;
			}
			set
			{ 
				m_eFastScanOutputType = value;
			}
		}

		#region Serializeable property setter/getter

		public override Int32 ClassVersion
		{
			// Deserialize receives the class version but reads the same keys for every version.
			get { return 1; }
		}

		public override void Serialize(Serializer serializer)
		{
			base.Serialize(serializer);
			// The key names must match those read in Deserialize. The output application type is
			// stored under the key ScanOutputType.
			serializer.Write("DefaultOutputScannedImageName", DefaultOutputScannedImageName);
			serializer.Write("OutputScannedImagePath",	OutputScannedImagePath);
			serializer.Write("DefaultOutputScannedImagePath", DefaultOutputScannedImagePath);
			serializer.Write("AdhocProfile", AdhocProfile);
			serializer.Write("ScanOutputType", ScanOutputAppType);
		}

		public override void Deserialize(Deserializer deserializer, int classVersion)
		{
			base.Deserialize(deserializer, classVersion);
			DefaultOutputScannedImageName = deserializer.Read<String>("DefaultOutputScannedImageName");
			OutputScannedImagePath = deserializer.Read<String>("OutputScannedImagePath");
			DefaultOutputScannedImagePath = deserializer.Read<String>("DefaultOutputScannedImagePath");
			AdhocProfile = deserializer.Read<Int32>("AdhocProfile");
			ScanOutputAppType = deserializer.Read<FastScanOutputAppType>("ScanOutputType");
		}

		protected override void CopyFields(BaseApplicationSettings oAppSettings)
		{
			base.CopyFields(oAppSettings);

			// If the argument is not an FscApplicationSettings, the as cast gives null and only
			// the base fields are copied.
			FscApplicationSettings FsAppSettings = oAppSettings as FscApplicationSettings;

			if (FsAppSettings != null)
			{
				this.DefaultOutputScannedImageName = FsAppSettings.DefaultOutputScannedImageName;
				this.OutputScannedImagePath = FsAppSettings.OutputScannedImagePath;
				this.DefaultOutputScannedImagePath = FsAppSettings.DefaultOutputScannedImagePath;
				this.AdhocProfile = FsAppSettings.AdhocProfile;
				this.ScanOutputAppType = FsAppSettings.ScanOutputAppType;
			}
		}
	
		#endregion
	
	}

	


}
