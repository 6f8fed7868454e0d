/*
 * Supplies the viewer's branding to a shared OEM resource manager base: assembly title, formatted
 * version, about and splash images, and about colors. One instance is created on first request and
 * reused through GetInstance.
 */
using System;
using System.Reflection;
using System.Drawing;

using WelraNia.UI.InteractiveViewer.Properties;
using WelraNia.UI.Common.OEMBase;

namespace WelraNia.UI.InteractiveViewer
{
    class VIVApplicationResources : OEMResourceManager
    {
        static VIVApplicationResources sm_Instance;

        /// <summary>
        /// The first call creates the instance; later calls return that same object.
        /// </summary>
        public static VIVApplicationResources GetInstance()
        {
            if (sm_Instance == null)
            {
                sm_Instance = new VIVApplicationResources();
            }
            return sm_Instance;
        }

        private VIVApplicationResources()
            : base(@"VRSUI-EE409467-9920-4138-B653-94A539C2EF45")
        {}

        protected override string GetAssemblyTitle()
        {
            Assembly _Assembly = Assembly.GetAssembly(GetType());
            object[] _AssemblyTitleAttributes = _Assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            // Reads the first AssemblyTitleAttribute found on this class's assembly, which is
            // expected to carry one.
            return ((AssemblyTitleAttribute)_AssemblyTitleAttributes[0]).Title;
        }

        protected override string GetAssemblyVersion(int values)
        {
            Assembly _Assembly = Assembly.GetAssembly(GetType());
            Version _Version = _Assembly.GetName().Version;
            string _strVersion = "";
            switch (values)
            {
                case 1:
                    _strVersion = "{0}";
                    break;
                case 2:
                    _strVersion = "{0}.{1}";
                    break;
                case 3:
                    _strVersion = "{0}.{1:00}.{2:000}";
                    break;
                default:
                    _strVersion = "{0}.{1:00}.{2:000}.{3}";
                    break;
            }
            return string.Format(_strVersion, _Version.Major, _Version.Minor, _Version.Build, _Version.Revision);
        }

        public override Image AboutImage
        {
            get { return Properties.Resources.About; }
        }
        public override Color AboutForeColor
        {
             // Alpha 0 makes both about colors fully transparent, whatever their RGB parts.
             get { return Color.FromArgb(0, Color.White); }
        }
        public override Color AboutBackColor
        {
             get { return Color.FromArgb(0, 0, 84, 140); }
        }
         
        public override Image SplashScreenImage
        {
            get { return Properties.Resources.About; }
        }
    }
}
