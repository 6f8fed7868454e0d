/*
 * Holds the administrator's saved preferences as plain fields behind get/set properties, with no
 * validation or change notification. The constructor sets the version to "1.0", the diagnostics
 * switch to false and the theme name. The other strings and MainWindowSettings start as null and
 * AppState as zero, so code that reads them must handle those unset values.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace WelraNia.Common.UserSettings
{
    [Serializable]
    public class AdminConfig
    {
        private string m_versionField;
        private string m_lastUsedProfileField;
        private string m_lastUsedThemeField;
        private string m_lastUsedStateField;
        private string m_logFilePathField;
        private FormSettings m_mainWindowSettingsField;
        private Boolean m_devHealthAnalysisEnabledField;
        private int m_appStateField;

        /// <summary>
        /// If the object is loaded by XmlSerializer, these defaults stay in place for any member
        /// the input lacks, because the object is built before members are assigned.
        /// </summary>
        public AdminConfig()
        {
            m_versionField = "1.0";
            m_devHealthAnalysisEnabledField = false;
            LastUsedTheme = "Office 2010 Blue";
        }

        public string Version
        {
            get
            {
                return m_versionField;
            }
            set
            {
                this.m_versionField = value;
            }
        }

        public string LastUsedProfile
        {
            get
            {
                return this.m_lastUsedProfileField;
            }
            set
            {
                this.m_lastUsedProfileField = value;
            }
        }

        public string LastUsedTheme
        {
            get
            {
                return this.m_lastUsedThemeField;
            }
            set
            {
                this.m_lastUsedThemeField = value;
            }
        }

        public string LastUsedState
        {
            get
            {
                return this.m_lastUsedStateField;
            }
            set
            {
                this.m_lastUsedStateField = value;
            }
        }

        public string LogFilePath
        {
            get
            {
                return this.m_logFilePathField;
            }
            set
            {
                this.m_logFilePathField = value;
            }
        }

        public FormSettings MainWindowSettings
        {
            get
            {
                return this.m_mainWindowSettingsField;
            }
            set
            {
                this.m_mainWindowSettingsField = value;
            }
        }

        /// <summary>
        /// Matches the constructor's false. XmlSerializer leaves out a member equal to its
        /// DefaultValue, so a false switch is not written and the constructor supplies false on
        /// reload.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(false)]
        public Boolean DevHealthAnalysisEnabled
        {
            get
            {
                return this.m_devHealthAnalysisEnabledField;
            }
            set
            {
                this.m_devHealthAnalysisEnabledField = value;
            }
        }

        /// <summary>
        /// The administration console's settings file, AdminConfig.xml in the user's
        /// Galtarix\VRS application data folder.
        /// </summary>
        public static string FileName
        {
            get { return Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Galtarix"), "VRS"), "AdminConfig.xml"); }
        }

        /// <summary>
        /// Reads the settings file; a missing or unreadable file gives the defaults.
        /// </summary>
        public static AdminConfig Load()
        {
            try
            {
                using (FileStream stream = File.OpenRead(FileName))
                {
                    return (AdminConfig)new XmlSerializer(typeof(AdminConfig)).Deserialize(stream);
                }
            }
            catch (Exception)
            {
                return new AdminConfig();
            }
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            using (FileStream stream = File.Create(FileName))
            {
                new XmlSerializer(typeof(AdminConfig)).Serialize(stream, this);
            }
        }

        /// <summary>
        /// Any int is accepted, with no range check.
        /// </summary>
        public int AppState
        {
            get
            {
                return this.m_appStateField;
            }
            set
            {
                this.m_appStateField = value;
            }
        }
    }
}
