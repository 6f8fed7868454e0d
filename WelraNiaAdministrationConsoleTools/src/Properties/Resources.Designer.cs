namespace WelraNia.Administration.Console.Tools.Properties
{
    using System;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("WelraNia.Administration.Console.Tools.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string ApplicationName
        {
            get
            {
                return ResourceManager.GetString("ApplicationName", resourceCulture);
            }
        }

        internal static string Caption_EULA
        {
            get
            {
                return ResourceManager.GetString("Caption_EULA", resourceCulture);
            }
        }

        internal static string ButtonText_Close
        {
            get
            {
                return ResourceManager.GetString("ButtonText_Close", resourceCulture);
            }
        }

        internal static string EULA
        {
            get
            {
                return ResourceManager.GetString("EULA", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap SplashScreen
        {
            get
            {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SplashScreen", resourceCulture)));
            }
        }
    }
}
