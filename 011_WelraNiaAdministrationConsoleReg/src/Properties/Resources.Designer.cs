namespace WelraNia.Administration.Console.Registration.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("WelraNia.Administration.Console.Registration.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string ButtonText_WhyRegister
        {
            get
            {
                return ResourceManager.GetString("ButtonText_WhyRegister", resourceCulture);
            }
        }

        internal static string ButtonTooltip_WhyRegister
        {
            get
            {
                return ResourceManager.GetString("ButtonTooltip_WhyRegister", resourceCulture);
            }
        }

        internal static string Caption_EULA
        {
            get
            {
                return ResourceManager.GetString("Caption_EULA", resourceCulture);
            }
        }

        internal static string Caption_Register
        {
            get
            {
                return ResourceManager.GetString("Caption_Register", resourceCulture);
            }
        }

        internal static string Caption_RegisterConnectionFailed
        {
            get
            {
                return ResourceManager.GetString("Caption_RegisterConnectionFailed", resourceCulture);
            }
        }

        internal static string Caption_RegisterFailed
        {
            get
            {
                return ResourceManager.GetString("Caption_RegisterFailed", resourceCulture);
            }
        }

        internal static string Caption_RegisterNoInternetConnection
        {
            get
            {
                return ResourceManager.GetString("Caption_RegisterNoInternetConnection", resourceCulture);
            }
        }

        internal static string Caption_RegistrationSuccessful
        {
            get
            {
                return ResourceManager.GetString("Caption_RegistrationSuccessful", resourceCulture);
            }
        }

        internal static string Error_EmailAddressInvalid
        {
            get
            {
                return ResourceManager.GetString("Error_EmailAddressInvalid", resourceCulture);
            }
        }

        internal static string Error_RegServer
        {
            get
            {
                return ResourceManager.GetString("Error_RegServer", resourceCulture);
            }
        }

        internal static string Error_RegServerNoConnection
        {
            get
            {
                return ResourceManager.GetString("Error_RegServerNoConnection", resourceCulture);
            }
        }

        internal static string Error_RegistrationFailed
        {
            get
            {
                return ResourceManager.GetString("Error_RegistrationFailed", resourceCulture);
            }
        }

        internal static string Error_UserIdentificationIncomplete
        {
            get
            {
                return ResourceManager.GetString("Error_UserIdentificationIncomplete", resourceCulture);
            }
        }

        internal static string Info_EULAAccepted
        {
            get
            {
                return ResourceManager.GetString("Info_EULAAccepted", resourceCulture);
            }
        }

        internal static string Info_RegistrationBenefits
        {
            get
            {
                return ResourceManager.GetString("Info_RegistrationBenefits", resourceCulture);
            }
        }

        internal static string Info_RegistrationSuccessful
        {
            get
            {
                return ResourceManager.GetString("Info_RegistrationSuccessful", resourceCulture);
            }
        }

        internal static string Info_SkipRegistration
        {
            get
            {
                return ResourceManager.GetString("Info_SkipRegistration", resourceCulture);
            }
        }

        internal static string Info_TSPhoneNumberText
        {
            get
            {
                return ResourceManager.GetString("Info_TSPhoneNumberText", resourceCulture);
            }
        }

        internal static string Message_RegisterNoInternetConnection
        {
            get
            {
                return ResourceManager.GetString("Message_RegisterNoInternetConnection", resourceCulture);
            }
        }

        internal static string Question_EULANotAccepted
        {
            get
            {
                return ResourceManager.GetString("Question_EULANotAccepted", resourceCulture);
            }
        }

        internal static string Question_SkipRegistration
        {
            get
            {
                return ResourceManager.GetString("Question_SkipRegistration", resourceCulture);
            }
        }

        internal static string Question_SkipRegistration_Final
        {
            get
            {
                return ResourceManager.GetString("Question_SkipRegistration_Final", resourceCulture);
            }
        }
    }
}
