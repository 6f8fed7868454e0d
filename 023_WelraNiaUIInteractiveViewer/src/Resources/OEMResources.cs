using System;
using System.Reflection;
using System.Drawing;
using WelraNia.UI.Common.OEMBase;
using WelraNia.UI.InteractiveViewer.Properties;

namespace WelraNia.UI.InteractiveViewer.Resources
{
    /// <summary>
    /// This class contains properties for whitelabelling of the VRS Interactive Viewer app.
    /// </summary>
    class OEMResources : OEMResourceManager
    {
        #region OEMResourceManager members

        /// <summary>
        /// Gets the assembly title
        /// </summary>
        /// <returns>The title of the assembly.</returns>
        private string GetAssemblyTitle()
        {
            Assembly assembly = Assembly.GetAssembly(GetType());
            object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            return ((AssemblyTitleAttribute)attributes[0]).Title;
        }

        /// <summary>
        /// Gets the assembly version in the specified format
        /// </summary>
        /// <param name="values"></param>
        /// <returns>The assembly version.</returns>
        private string GetAssemblyVersion(int values)
        {
            Version version = Assembly.GetAssembly(GetType()).GetName().Version;
            string format;
            switch (values)
            {
                case 3:
                    format = "{0}.{1:00}.{2:000}";
                    break;
                case 2:
                    format = "{0}.{1}";
                    break;
                case 1:
                    format = "{0}";
                    break;
                default:
                    format = "{0}.{1:00}.{2:000}.{3}";
                    break;
            }
            return string.Format(format, version.Major, version.Minor, version.Build, version.Revision);
        }

        /// <summary>
        /// Gets the internal application name. Do not rename this, it will break external applications.
        /// </summary>
        public override string ApplicationName
        {
            get
            {
                return GetAssemblyTitle();
            }
        }

        /// <summary>
        /// Gets the product version off the syntax MAJOR.MINOR.BUILD
        /// </summary>
        public override string ProductVersion
        {
            get
            {
                return GetAssemblyVersion(3);
            }
        }

        /// <summary>
        /// Gets the product version off the syntax MAJOR.Minor
        /// </summary>
        public override string ProductVersionShort
        {
            get
            {
                return GetAssemblyVersion(2);
            }
        }

        /// <summary>
        /// Gets the copyright statement.
        /// </summary>
        public override string Copyright
        {
            get
            {
                return Properties.Resources.Copyright;
            }
        }

        /// <summary>
        /// Gets the full copyright statement.
        /// </summary>
        public override string FullCopyright
        {
            get
            {
                return Properties.Resources.FullCopyright;
            }
        }

        /// <summary>
        /// Gets the URL of the technical support site.
        /// </summary>
        public override string TechSupportSite
        {
            get
            {
                return Properties.Resources.TechSupportSite;
            }
        }

        /// <summary>
        /// Gets the application icon.
        /// </summary>
        public override Icon ApplicationIcon
        {
            get
            {
                return Properties.Resources.ApplicationIcon;
            }
        }

        /// <summary>
        /// Gets the application drop-menu image.
        /// </summary>
        public override Image ApplicationMenuImage
        {
            get
            {
                return Properties.Resources.ApplicationMenu;
            }
        }

        /// <summary>
        /// Gets the about image.
        /// </summary>
        public override Image AboutImage
        {
            get
            {
                return Properties.Resources.About;
            }
        }

        /// <summary>
        /// Gets the foreground in the about dialog.
        /// </summary>
        public override Color AboutForeColor
        {
            get
            {
                return Color.FromArgb(0, 255, 255, 255);
            }
        }

        /// <summary>
        /// Gets the background in the about dialog.
        /// </summary>
        public override Color AboutBackColor
        {
            get
            {
                return Color.FromArgb(0, 45, 104, 178);
            }
        }

        /// <summary>
        /// Gets the splash screen image.
        /// </summary>
        public override Image SplashScreenImage
        {
            get
            {
                return Properties.Resources.About;
            }
        }

        /// <summary>
        /// Name of default theme
        /// </summary>
        public override String DefaultThemeName
        {
            get
            {
                return "Blue";
            }
        }

        #endregion

        #region Custom methods

        /// <summary>
        /// Initializes this class as the OEM resource manager. This <b>must</b>
        /// be called on application startup.
        /// </summary>
        public static void Initialize()
        {
            CreatInstance(new OEMResources());
        }
        #endregion
    }
}
