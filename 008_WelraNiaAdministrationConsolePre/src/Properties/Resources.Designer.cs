namespace WelraNia.Administration.Console.Preferences.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("WelraNia.Administration.Console.Preferences.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string Caption_VrsElite
        {
            get
            {
                return ResourceManager.GetString("Caption_VrsElite", resourceCulture);
            }
        }

        internal static string Caption_VrsLanguage
        {
            get
            {
                return ResourceManager.GetString("Caption_VrsLanguage", resourceCulture);
            }
        }

        internal static string Caption_VrsPreferences
        {
            get
            {
                return ResourceManager.GetString("Caption_VrsPreferences", resourceCulture);
            }
        }

        internal static string Error_InvalidLogFilePath
        {
            get
            {
                return ResourceManager.GetString("Error_InvalidLogFilePath", resourceCulture);
            }
        }

        internal static string Error_UpdateEventNotSet
        {
            get
            {
                return ResourceManager.GetString("Error_UpdateEventNotSet", resourceCulture);
            }
        }

        internal static string Info_DemoModeOff
        {
            get
            {
                return ResourceManager.GetString("Info_DemoModeOff", resourceCulture);
            }
        }

        internal static string Info_DemoModeOn
        {
            get
            {
                return ResourceManager.GetString("Info_DemoModeOn", resourceCulture);
            }
        }

        internal static string Tooltip_DemoModeDisabled
        {
            get
            {
                return ResourceManager.GetString("Tooltip_DemoModeDisabled", resourceCulture);
            }
        }

        internal static string Tooltip_DemoModeEnabled
        {
            get
            {
                return ResourceManager.GetString("Tooltip_DemoModeEnabled", resourceCulture);
            }
        }

        internal static string Tooltip_RadioGroupEnabled
        {
            get
            {
                return ResourceManager.GetString("Tooltip_RadioGroupEnabled", resourceCulture);
            }
        }

        internal static string Tooltip_UpdateButtonDisabled
        {
            get
            {
                return ResourceManager.GetString("Tooltip_UpdateButtonDisabled", resourceCulture);
            }
        }

        internal static string Tooltip_UpdateButtonEnabled
        {
            get
            {
                return ResourceManager.GetString("Tooltip_UpdateButtonEnabled", resourceCulture);
            }
        }

        internal static string Tooltip_UpgradeToElite
        {
            get
            {
                return ResourceManager.GetString("Tooltip_UpgradeToElite", resourceCulture);
            }
        }

        internal static string Warning_VrsLanguage
        {
            get
            {
                return ResourceManager.GetString("Warning_VrsLanguage", resourceCulture);
            }
        }
    }
}
