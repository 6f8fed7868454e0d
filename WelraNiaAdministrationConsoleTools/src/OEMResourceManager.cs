using System.Drawing;
using WelraNia.Administration.Console.Tools.Properties;

namespace WelraNia.Administration.Console.Tools
{
    /// <summary>The console's own branding: the common OEM resources with the console's splash image.</summary>
    public class OEMResourceManager : WelraNia.UI.Common.OEMBase.OEMResourceManager
    {
        public OEMResourceManager()
            : base("VRS")
        {
        }

        public override Image SplashScreenImage
        {
            get { return Resources.SplashScreen; }
        }
    }
}
