/*
 * Serializable data holders for window position and size and for scanner configuration, with no
 * logic beyond constructor defaults.
 */
using System;

namespace WelraNia.Common.UserSettings
{
    [Serializable]
    public class FormSettings
    {
        public string WindowState { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    [Serializable]
    public class ScannerConfig
    {
        /// <summary>
        /// DefaultValue attributes below never assign values themselves, so this constructor sets
        /// the same defaults; change both together.
        /// </summary>
        public ScannerConfig()
        {
            Version = "1.0"; // default version
            Certified = true;
            Configured = false;
            ManufacturerSelected = "";
        }
        public string Version { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool Certified { get; set; }

        [System.ComponentModel.DefaultValue(false)]
        public bool Configured { get; set; }

        [System.ComponentModel.DefaultValue("")]
        public string ManufacturerSelected { get; set; }
    }
}
