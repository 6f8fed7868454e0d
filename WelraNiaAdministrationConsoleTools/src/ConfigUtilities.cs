/*
 * Reads and writes two settings files: the console's settings through AdminConfig's own Load and
 * Save, and the scanner filter settings as XML in the folder that holds AdminConfig.FileName.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using WelraNia.Common.UserSettings;

namespace WelraNia.Administration.Console.Tools
{
    /// <summary>Loads and saves the console's settings (AdminConfig.xml).</summary>
    public class AdminConfigUtility : IDisposable
    {
        public AdminConfig Load()
        {
            return AdminConfig.Load();
        }

        public void Save(AdminConfig adminConfig)
        {
            adminConfig.Save();
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Loads and saves the scanner list's filter settings (ScannerConfig.xml beside AdminConfig.xml).</summary>
    public class ScannerConfigUtility : IDisposable
    {
        private static string FileName
        {
            get { return Path.Combine(Path.GetDirectoryName(AdminConfig.FileName), "ScannerConfig.xml"); }
        }

        public ScannerConfig Load()
        {
            try
            {
                using (FileStream stream = File.OpenRead(FileName))
                {
                    return (ScannerConfig)new XmlSerializer(typeof(ScannerConfig)).Deserialize(stream);
                }
            }
            catch (Exception)
            {
                // Any failure, whether a missing file or malformed XML, falls back to a default
                // ScannerConfig and discards the cause.
                return new ScannerConfig();
            }
        }

        public void Save(ScannerConfig scannerConfig)
        {
            // File.Create fails when the folder is missing, so it is made first; an existing file
            // is then truncated and rewritten.
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            using (FileStream stream = File.Create(FileName))
            {
                new XmlSerializer(typeof(ScannerConfig)).Serialize(stream, scannerConfig);
            }
        }

        public void Dispose()
        {
        }
    }
}
