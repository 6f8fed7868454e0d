using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Storage;
using WelraNia.Common;

namespace WelraNia.UI.Common.Utilities
{
    /// <summary>
    /// The Base class of the application setting which has to be serialized on closing application.
    /// </summary>
    public abstract class BaseApplicationSettings : ISerialize
    {
        #region Member variables

        /// <summary>
        /// MainwindowState.
        /// </summary>
        protected FormWindowState m_eWindowState;

        /// <summary>
        /// The Default application window location.
        /// </summary>
        public static System.Drawing.Point DefaultLocation = new System.Drawing.Point(-10000, -10000);

        /// <summary>
        /// The Default application window size.
        /// </summary>
        public static System.Drawing.Size DefaultSize = new System.Drawing.Size(-10000, -10000);
        /// <summary>
        /// member variable of Location.
        /// </summary>
        protected System.Drawing.Point m_oLocation;
        /// <summary>
        /// member variable of Size.
        /// </summary>
        protected System.Drawing.Size m_oSize;

        /// <summary>
        /// member variable of Performance Advanced.
        /// </summary>
        private bool m_bPerformanceAdvanced;

        /// <summary>
        /// member variable of selectedTabIndex.
        /// </summary>
        private int m_nSelectedTabIndex;

        /// <summary>
        /// member variable to get or set the flag indicating whether ribbon is minimized or not.
        /// </summary>
        private bool m_bRibbonMinimized;

        /// <summary>
        /// member variable of Output file type.
        /// </summary>
        private OutputType m_eOutputFileType;

        /// <summary>
        /// member variable of Output file compressing.
        /// </summary>
        private CompressionFormat m_eOutputFileCompressionFormat;

        /// <summary>
        /// member variable of Multi page.
        /// </summary>
        private bool m_bMultiPage;

        /// <summary>
        /// member variable of Thumbnail display.
        /// </summary>
        private int m_nThumbnailDisplaySize;

        /// <summary>
        /// member variable of Zoom scale.
        /// </summary>
        private int m_nZoomScale;

        /// <summary>
        /// member variable of Zoom Mode.
        /// </summary>
        private ZoomMode m_eZoomMode;

        /// <summary>
        /// member variable Banding mode.
        /// </summary>
        private eBandingMode m_eBandingMode;

        /// <summary>
        /// member variable of Theme.
        /// </summary>
        private string m_strTheme;

        /// <summary>
        /// member variable of quick access toolbar.
        /// </summary>
        private String m_strQuickAccessToolbar;

        /// <summary>
        /// member variable of quick access toolbar location.
        /// </summary>
        private String m_strQuickAccessToolbarLocation;

        /// <summary>
        /// member variable of list File types.
        /// </summary>
        protected List<FileTypeInformation> m_oFileTypes;

        /// <summary>
        /// member variable of Common Application data.
        /// </summary>
        protected string m_strCommonAppData;

        /// <summary>
        /// member variable of Application profile.
        /// </summary>
        protected string m_strAppProfile;

        /// <summary>
        /// member variable of Application data path.
        /// </summary>
        protected string m_strApplicationDataPath;

        /// <summary>
        /// member variable of Application images path.
        /// </summary>
        protected string m_strApplicationImagesPath;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the BaseApplicationSettings class.
        /// </summary>
        protected BaseApplicationSettings()
        {
            m_oFileTypes = new List<FileTypeInformation>();
            string strBasePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            m_strCommonAppData = System.IO.Path.Combine(strBasePath, "Galtarix", "Vrs");
            m_strTheme = "Office 2010 Blue";
            m_nThumbnailDisplaySize = 144;
            m_oSize = new System.Drawing.Size(800, 600);
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Flag indicating if using default settings or not.
        /// </summary>
        [XmlIgnore]
        public bool IsDefaultSettings
        {
            get;
            set;
        }

        #region Propeties which don't need to serialize.

        /// <summary>
        /// Gets Application profile.
        /// </summary>
        public string AppProfile
        {
            get
            {
                return m_strAppProfile;
            }
        }

        /// <summary>
        /// Gets Application data path.
        /// </summary>
        public string ApplicationDataPath
        {
            get
            {
                return m_strApplicationDataPath;
            }
        }

        /// <summary>
        /// Gets Application images path.
        /// </summary>
        public string ApplicationImagesPath
        {
            get
            {
                return m_strApplicationImagesPath;
            }
        }
        #endregion
        /// <summary>
        /// Gets or sets quick access tool bar.
        /// </summary>
        public virtual String QuickAccessToolbar
        {
            get
            {
                return m_strQuickAccessToolbar;
            }
            set
            {
                m_strQuickAccessToolbar = value;
            }
        }

        /// <summary>
        /// Gets or sets quick access tool bar location.
        /// </summary>
        public virtual String QuickAccessToolbarLocation
        {
            get
            {
                return m_strQuickAccessToolbarLocation;
            }
            set
            {
                m_strQuickAccessToolbarLocation = value;
            }
        }

        /// <summary>
        /// Gets or sets List of supported files.
        /// </summary>
        public List<FileTypeInformation> FileTypes
        {
            get
            {
                return m_oFileTypes;
            }
            set
            {
                m_oFileTypes = value;
            }
        }

        /// <summary>
        /// Gets or sets window's state.
        /// </summary>
        public virtual FormWindowState WindowState
        {
            get
            {
                return m_eWindowState;
            }
            set
            {
                m_eWindowState = value;
            }
        }

        /// <summary>
        /// Gets or sets window's location.
        /// </summary>
        public virtual System.Drawing.Point Location
        {
            get
            {
                return m_oLocation;
            }
            set
            {
                m_oLocation = value;
            }
        }

        /// <summary>
        /// Gets or sets window size.
        /// </summary>
        public virtual System.Drawing.Size Size
        {
            get
            {
                return m_oSize;
            }
            set
            {
                m_oSize = value;
            }
        }

        /// <summary>
        /// Gets or sets Performance is saved.
        /// </summary>
        public virtual bool PerformanceAdvanced
        {
            get
            {
                return m_bPerformanceAdvanced;
            }
            set
            {
                m_bPerformanceAdvanced = value;
            }
        }
        /// <summary>
        /// Gets or sets Selected Tab Index.
        /// </summary>
        public virtual int SelectedTabIndex
        {
            get
            {
                return m_nSelectedTabIndex;
            }
            set
            {
                m_nSelectedTabIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ribbon is minimized or not.
        /// </summary>
        public virtual bool IsRibbonMinimized
        {
            get
            {
                return m_bRibbonMinimized;
            }
            set
            {
                m_bRibbonMinimized = value;
            }
        }

        /// <summary>
        /// Gets or sets type of output file.
        /// </summary>
        public virtual OutputType OutputFileType
        {
            get
            {
                return m_eOutputFileType;
            }
            set
            {
                m_eOutputFileType = value;
            }
        }

        /// <summary>
        /// Gets or sets compressing format of output file.
        /// </summary>
        public virtual CompressionFormat OutputFileCompression
        {
            get
            {
                return m_eOutputFileCompressionFormat;
            }
            set
            {
                m_eOutputFileCompressionFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether multipage is allowed or not.
        /// </summary>
        public virtual bool IsMultiPage
        {
            get
            {
                return m_bMultiPage;
            }
            set
            {
                m_bMultiPage = value;
            }
        }

        /// <summary>
        /// Gets or sets size of thumbnail image.
        /// </summary>
        public virtual int ThumbnailSize
        {
            get
            {
                return m_nThumbnailDisplaySize;
            }
            set
            {
                m_nThumbnailDisplaySize = value;
            }
        }

        /// <summary>
        /// Gets or sets zoom scale.
        /// </summary>
        public virtual int ZoomScale
        {
            get
            {
                return m_nZoomScale;
            }
            set
            {
                m_nZoomScale = value;
            }
        }

        /// <summary>
        /// Gets or sets zoom mode.
        /// </summary>
        public virtual ZoomMode ZoomMode
        {
            get
            {
                return m_eZoomMode;
            }
            set
            {
                m_eZoomMode = value;
            }
        }

        /// <summary>
        /// Gets or sets banding mode.
        /// </summary>
        public virtual eBandingMode BandingMode
        {
            get
            {
                return m_eBandingMode;
            }
            set
            {
                m_eBandingMode = value;
            }
        }

        /// <summary>
        /// Gets or sets theme(Color scheme).
        /// </summary>
        public virtual string Theme
        {
            get
            {
                return m_strTheme;
            }
            set
            {
                m_strTheme = value;
            }
        }

        /// <summary>
        /// Gets version number.
        /// </summary>
        public virtual int ClassVersion
        {
            get
            {
                int nVersion = 1;

                return nVersion;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Implementation of ISerilize deserialize
        /// </summary>
        /// <param name="deserializer">Deserializer for serialization.</param>
        /// <param name="classVersion">Version to deserialize.</param>
        public virtual void Deserialize(Deserializer deserializer, int classVersion)
        {
            WindowState = deserializer.Read<FormWindowState>("WindowState");
            Location = deserializer.Read<System.Drawing.Point>("Location");
            Size = deserializer.Read<System.Drawing.Size>("Size");
            PerformanceAdvanced = deserializer.Read<bool>("PerformanceAdvanced");
            SelectedTabIndex = deserializer.Read<int>("SelectedTabIndex");
            IsRibbonMinimized = deserializer.Read<bool>("RibbonMinimized");
            OutputFileType = deserializer.Read<OutputType>("OutputFileType");
            OutputFileCompression = deserializer.Read<CompressionFormat>("OutputFileCompression");
            IsMultiPage = deserializer.Read<bool>("MultiPage");
            ThumbnailSize = deserializer.Read<int>("ThumbnailSize");
            ZoomScale = deserializer.Read<int>("ZoomScale");
            ZoomMode = deserializer.Read<ZoomMode>("ZoomMode");
            BandingMode = deserializer.Read<eBandingMode>("BandingMode");
            Theme = deserializer.Read<string>("Theme");
            QuickAccessToolbar = deserializer.Read<String>("QuickAccessToolbar");
            QuickAccessToolbarLocation = deserializer.Read<String>("QuickAccessToolbarLocation");
            FileTypes = deserializer.ReadList<FileTypeInformation>("FileTypes");
        }

        /// <summary>
        /// Implementation of ISerilize Serialize
        /// </summary>
        /// <param name="serializer">Serializer for serialization.</param>
        public virtual void Serialize(Serializer serializer)
        {
            serializer.Write("WindowState", WindowState);
            serializer.Write("Location", Location);
            serializer.Write("Size", Size);
            serializer.Write("PerformanceAdvanced", PerformanceAdvanced);
            serializer.Write("SelectedTabIndex", SelectedTabIndex);
            serializer.Write("RibbonMinimized", IsRibbonMinimized);
            serializer.Write("OutputFileType", OutputFileType);
            serializer.Write("OutputFileCompression", OutputFileCompression);
            serializer.Write("MultiPage", IsMultiPage);
            serializer.Write("ThumbnailSize", ThumbnailSize);
            serializer.Write("ZoomScale", ZoomScale);
            serializer.Write("ZoomMode", ZoomMode);
            serializer.Write("BandingMode", BandingMode);
            serializer.Write("Theme", Theme);
            serializer.Write("QuickAccessToolbar", QuickAccessToolbar);
            serializer.Write("QuickAccessToolbarLocation", QuickAccessToolbarLocation);
            serializer.WriteList<FileTypeInformation>("FileTypes", FileTypes);
        }

        /// <summary>
        /// Loads settings in xml and de-serialize.
        /// </summary>
        public abstract void LoadSettings();

        /// <summary>
        /// Serialize and save settings.
        /// </summary>
        public abstract void SaveSettings();
        #endregion

        #region Protected methods

        /// <summary>
        /// Copies fields.
        /// </summary>
        /// <param name="oAppSettings">Parameter to copy.</param>
        protected virtual void CopyFields(BaseApplicationSettings oAppSettings)
        {
            BandingMode = oAppSettings.BandingMode;
            FileTypes = oAppSettings.FileTypes;
            IsMultiPage = oAppSettings.IsMultiPage;
            IsRibbonMinimized = oAppSettings.IsRibbonMinimized;
            Location = oAppSettings.Location;
            OutputFileCompression = oAppSettings.OutputFileCompression;
            OutputFileType = oAppSettings.OutputFileType;
            PerformanceAdvanced = oAppSettings.PerformanceAdvanced;
            QuickAccessToolbar = oAppSettings.QuickAccessToolbar;
            QuickAccessToolbarLocation = oAppSettings.QuickAccessToolbarLocation;
            SelectedTabIndex = oAppSettings.SelectedTabIndex;
            Size = oAppSettings.Size;
            if (!String.IsNullOrEmpty(oAppSettings.Theme))
            {
                Theme = oAppSettings.Theme;
            }

            ThumbnailSize = oAppSettings.ThumbnailSize;
            WindowState = oAppSettings.WindowState;
            ZoomMode = oAppSettings.ZoomMode;
            ZoomScale = oAppSettings.ZoomScale;
        }

        /// <summary>
        /// Private method to create a directory.
        /// </summary>
        /// <param name="strDirectory">Represent the directory that has to be created.</param>
        /// <returns>True if created else false.</returns>
        protected bool CreateDirectory(string strDirectory)
        {
            bool bReturn = true;
            try
            {
                if (!Directory.Exists(strDirectory))
                {
                    Directory.CreateDirectory(strDirectory);
                }
            }
            catch
            {
                bReturn = false;
            }

            return bReturn;
        }

        #endregion
    }
}
