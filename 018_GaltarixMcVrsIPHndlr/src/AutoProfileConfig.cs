using System;
using System.IO;
using System.Xml.Serialization;

namespace Galtarix.McVrsIPHndlr
{
    /// <summary>
    /// The external log of automatic profiling: whether the classifier results are logged, and their
    /// input images copied too, and the log file. Kept in AutoProfileConfig.xml beside the handler.
    /// </summary>
    public class AutoProfileConfig
    {
        public bool ExternalLogEnable { get; set; }
        public bool ExternalLogDumpImageEnable { get; set; }
        /// <summary>The log file (appended to); by default AutoProfile.log in the temporary folder.</summary>
        public string LogFile { get; set; } = Path.Combine(Path.GetTempPath(), "AutoProfile.log");

        public static string FileName
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(AutoProfileConfig).Assembly.Location), "AutoProfileConfig.xml"); }
        }

        /// <summary>Reads the settings from the file, if there is one.</summary>
        public void load()
        {
            if (!File.Exists(FileName))
            {
                return;
            }
            using (var reader = File.OpenRead(FileName))
            {
                var read = (AutoProfileConfig)new XmlSerializer(typeof(AutoProfileConfig)).Deserialize(reader);
                ExternalLogEnable = read.ExternalLogEnable;
                ExternalLogDumpImageEnable = read.ExternalLogDumpImageEnable;
                if (!String.IsNullOrEmpty(read.LogFile))
                {
                    LogFile = read.LogFile;
                }
            }
        }
    }
}
