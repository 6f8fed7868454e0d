namespace WelraNia.Administration.Console.Licensing.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("WelraNia.Administration.Console.Licensing.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string AboutBox_Unregistered
        {
            get
            {
                return ResourceManager.GetString("AboutBox_Unregistered", resourceCulture);
            }
        }

        internal static string ApplicationName
        {
            get
            {
                return ResourceManager.GetString("ApplicationName", resourceCulture);
            }
        }

        internal static string Caption_Activate
        {
            get
            {
                return ResourceManager.GetString("Caption_Activate", resourceCulture);
            }
        }

        internal static string Caption_ActivateConnectionFailed
        {
            get
            {
                return ResourceManager.GetString("Caption_ActivateConnectionFailed", resourceCulture);
            }
        }

        internal static string Caption_ActivateFailed
        {
            get
            {
                return ResourceManager.GetString("Caption_ActivateFailed", resourceCulture);
            }
        }

        internal static string Caption_ActivateNoInternetConnection
        {
            get
            {
                return ResourceManager.GetString("Caption_ActivateNoInternetConnection", resourceCulture);
            }
        }

        internal static string Caption_ActivateReminder
        {
            get
            {
                return ResourceManager.GetString("Caption_ActivateReminder", resourceCulture);
            }
        }

        internal static string Caption_ActivationSuccessful
        {
            get
            {
                return ResourceManager.GetString("Caption_ActivationSuccessful", resourceCulture);
            }
        }

        internal static string Caption_Deactivate
        {
            get
            {
                return ResourceManager.GetString("Caption_Deactivate", resourceCulture);
            }
        }

        internal static string Caption_DeactivateConnectionFailed
        {
            get
            {
                return ResourceManager.GetString("Caption_DeactivateConnectionFailed", resourceCulture);
            }
        }

        internal static string Caption_DeactivateFailed
        {
            get
            {
                return ResourceManager.GetString("Caption_DeactivateFailed", resourceCulture);
            }
        }

        internal static string Caption_DeactivateNoInternetConnection
        {
            get
            {
                return ResourceManager.GetString("Caption_DeactivateNoInternetConnection", resourceCulture);
            }
        }

        internal static string Caption_Deactivation
        {
            get
            {
                return ResourceManager.GetString("Caption_Deactivation", resourceCulture);
            }
        }

        internal static string Caption_FileCreated
        {
            get
            {
                return ResourceManager.GetString("Caption_FileCreated", resourceCulture);
            }
        }

        internal static string Caption_LicenseCodeInvalid
        {
            get
            {
                return ResourceManager.GetString("Caption_LicenseCodeInvalid", resourceCulture);
            }
        }

        internal static string Caption_LicenseCodeRequired
        {
            get
            {
                return ResourceManager.GetString("Caption_LicenseCodeRequired", resourceCulture);
            }
        }

        internal static string Caption_RegisterDeviceHealth
        {
            get
            {
                return ResourceManager.GetString("Caption_RegisterDeviceHealth", resourceCulture);
            }
        }

        internal static string Caption_UnregisterDeviceHealth
        {
            get
            {
                return ResourceManager.GetString("Caption_UnregisterDeviceHealth", resourceCulture);
            }
        }

        internal static string Caption_UpgradeFailed
        {
            get
            {
                return ResourceManager.GetString("Caption_UpgradeFailed", resourceCulture);
            }
        }

        internal static string Caption_UpgradeSuccessful
        {
            get
            {
                return ResourceManager.GetString("Caption_UpgradeSuccessful", resourceCulture);
            }
        }

        internal static string Caption_VrsEliteDemoMode
        {
            get
            {
                return ResourceManager.GetString("Caption_VrsEliteDemoMode", resourceCulture);
            }
        }

        internal static string Error_DevHealthKeyReg
        {
            get
            {
                return ResourceManager.GetString("Error_DevHealthKeyReg", resourceCulture);
            }
        }

        internal static string Error_DevHealthKeyUnreg
        {
            get
            {
                return ResourceManager.GetString("Error_DevHealthKeyUnreg", resourceCulture);
            }
        }

        internal static string Error_EmailAddressInvalid
        {
            get
            {
                return ResourceManager.GetString("Error_EmailAddressInvalid", resourceCulture);
            }
        }

        internal static string Error_LicenseInUse
        {
            get
            {
                return ResourceManager.GetString("Error_LicenseInUse", resourceCulture);
            }
        }

        internal static string Error_LicenseInformationIncomplete
        {
            get
            {
                return ResourceManager.GetString("Error_LicenseInformationIncomplete", resourceCulture);
            }
        }

        internal static string Error_LicenseServer
        {
            get
            {
                return ResourceManager.GetString("Error_LicenseServer", resourceCulture);
            }
        }

        internal static string Error_LicenseServerNoConnection
        {
            get
            {
                return ResourceManager.GetString("Error_LicenseServerNoConnection", resourceCulture);
            }
        }

        internal static string Error_PartNumberNot50
        {
            get
            {
                return ResourceManager.GetString("Error_PartNumberNot50", resourceCulture);
            }
        }

        internal static string Error_ProductCodeInvalid
        {
            get
            {
                return ResourceManager.GetString("Error_ProductCodeInvalid", resourceCulture);
            }
        }

        internal static string Error_RegDevHealthUnknown
        {
            get
            {
                return ResourceManager.GetString("Error_RegDevHealthUnknown", resourceCulture);
            }
        }

        internal static string Error_RegProcessNotStarted
        {
            get
            {
                return ResourceManager.GetString("Error_RegProcessNotStarted", resourceCulture);
            }
        }

        internal static string Error_SNMPNotInstalledReg
        {
            get
            {
                return ResourceManager.GetString("Error_SNMPNotInstalledReg", resourceCulture);
            }
        }

        internal static string Error_SNMPNotInstalledUnreg
        {
            get
            {
                return ResourceManager.GetString("Error_SNMPNotInstalledUnreg", resourceCulture);
            }
        }

        internal static string Error_SNMPServiceNoRestart
        {
            get
            {
                return ResourceManager.GetString("Error_SNMPServiceNoRestart", resourceCulture);
            }
        }

        internal static string Error_SNMPServiceNotStopped
        {
            get
            {
                return ResourceManager.GetString("Error_SNMPServiceNotStopped", resourceCulture);
            }
        }

        internal static string Error_UnregDevHealthUnknown
        {
            get
            {
                return ResourceManager.GetString("Error_UnregDevHealthUnknown", resourceCulture);
            }
        }

        internal static string Error_UnregProcessNotStarted
        {
            get
            {
                return ResourceManager.GetString("Error_UnregProcessNotStarted", resourceCulture);
            }
        }

        internal static string Error_UpgradeInvalid_LicenseLevelMismatch
        {
            get
            {
                return ResourceManager.GetString("Error_UpgradeInvalid_LicenseLevelMismatch", resourceCulture);
            }
        }

        internal static string Error_UpgradeInvalid_OEMMismatch
        {
            get
            {
                return ResourceManager.GetString("Error_UpgradeInvalid_OEMMismatch", resourceCulture);
            }
        }

        internal static string Error_UpgradeInvalid_OldLicenseNotValid
        {
            get
            {
                return ResourceManager.GetString("Error_UpgradeInvalid_OldLicenseNotValid", resourceCulture);
            }
        }

        internal static string Error_UserIdentificationIncomplete
        {
            get
            {
                return ResourceManager.GetString("Error_UserIdentificationIncomplete", resourceCulture);
            }
        }

        internal static string Exception_InstallUtilRegister
        {
            get
            {
                return ResourceManager.GetString("Exception_InstallUtilRegister", resourceCulture);
            }
        }

        internal static string Exception_InstallUtilUnregister
        {
            get
            {
                return ResourceManager.GetString("Exception_InstallUtilUnregister", resourceCulture);
            }
        }

        internal static string Info_ActivateReminder
        {
            get
            {
                return ResourceManager.GetString("Info_ActivateReminder", resourceCulture);
            }
        }

        internal static string Info_ActivationSuccessful
        {
            get
            {
                return ResourceManager.GetString("Info_ActivationSuccessful", resourceCulture);
            }
        }

        internal static string Info_DeactivateGracePeriod
        {
            get
            {
                return ResourceManager.GetString("Info_DeactivateGracePeriod", resourceCulture);
            }
        }

        internal static string Info_DeactivateNotActivated
        {
            get
            {
                return ResourceManager.GetString("Info_DeactivateNotActivated", resourceCulture);
            }
        }

        internal static string Info_DeactivateUpgradeGracePeriod
        {
            get
            {
                return ResourceManager.GetString("Info_DeactivateUpgradeGracePeriod", resourceCulture);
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

        internal static string Info_FileCreated
        {
            get
            {
                return ResourceManager.GetString("Info_FileCreated", resourceCulture);
            }
        }

        internal static string Info_GracePeriodExpired
        {
            get
            {
                return ResourceManager.GetString("Info_GracePeriodExpired", resourceCulture);
            }
        }

        internal static string Info_LicenseCodeInvalid
        {
            get
            {
                return ResourceManager.GetString("Info_LicenseCodeInvalid", resourceCulture);
            }
        }

        internal static string Info_LicenseCodeRequired
        {
            get
            {
                return ResourceManager.GetString("Info_LicenseCodeRequired", resourceCulture);
            }
        }

        internal static string Info_LicenseDeactivated
        {
            get
            {
                return ResourceManager.GetString("Info_LicenseDeactivated", resourceCulture);
            }
        }

        internal static string Info_LicenseDeactivatedLocally
        {
            get
            {
                return ResourceManager.GetString("Info_LicenseDeactivatedLocally", resourceCulture);
            }
        }

        internal static string Info_OEMAlreadyUpgraded
        {
            get
            {
                return ResourceManager.GetString("Info_OEMAlreadyUpgraded", resourceCulture);
            }
        }

        internal static string Info_OEMUpgradeSuccessful
        {
            get
            {
                return ResourceManager.GetString("Info_OEMUpgradeSuccessful", resourceCulture);
            }
        }

        internal static string Info_UpgradeDeactivated
        {
            get
            {
                return ResourceManager.GetString("Info_UpgradeDeactivated", resourceCulture);
            }
        }

        internal static string Info_UpgradeDeactivatedLocally
        {
            get
            {
                return ResourceManager.GetString("Info_UpgradeDeactivatedLocally", resourceCulture);
            }
        }

        internal static string JoinServer_BlankName
        {
            get
            {
                return ResourceManager.GetString("JoinServer_BlankName", resourceCulture);
            }
        }

        internal static string JoinServer_LicenseServerError
        {
            get
            {
                return ResourceManager.GetString("JoinServer_LicenseServerError", resourceCulture);
            }
        }

        internal static string Message_ActivateNoInternetConnection
        {
            get
            {
                return ResourceManager.GetString("Message_ActivateNoInternetConnection", resourceCulture);
            }
        }

        internal static string Message_DeactivateNoInternetConnection
        {
            get
            {
                return ResourceManager.GetString("Message_DeactivateNoInternetConnection", resourceCulture);
            }
        }

        internal static string Question_LicenseAlreadyActivated
        {
            get
            {
                return ResourceManager.GetString("Question_LicenseAlreadyActivated", resourceCulture);
            }
        }

        internal static string Question_LicenseInGracePeriod
        {
            get
            {
                return ResourceManager.GetString("Question_LicenseInGracePeriod", resourceCulture);
            }
        }

        internal static string Question_LicenseNotActivated
        {
            get
            {
                return ResourceManager.GetString("Question_LicenseNotActivated", resourceCulture);
            }
        }

        internal static string Question_RegProcessNotFinished
        {
            get
            {
                return ResourceManager.GetString("Question_RegProcessNotFinished", resourceCulture);
            }
        }

        internal static string Question_ToggleDemoMode_Off
        {
            get
            {
                return ResourceManager.GetString("Question_ToggleDemoMode_Off", resourceCulture);
            }
        }

        internal static string Question_ToggleDemoMode_On
        {
            get
            {
                return ResourceManager.GetString("Question_ToggleDemoMode_On", resourceCulture);
            }
        }

        internal static string Question_UnregProcessNotFinished
        {
            get
            {
                return ResourceManager.GetString("Question_UnregProcessNotFinished", resourceCulture);
            }
        }

        internal static string Warning_EmailNotValidated
        {
            get
            {
                return ResourceManager.GetString("Warning_EmailNotValidated", resourceCulture);
            }
        }

        internal static string Warning_LicenseAlreadyActivated
        {
            get
            {
                return ResourceManager.GetString("Warning_LicenseAlreadyActivated", resourceCulture);
            }
        }

        internal static string Warning_LicenseHigherLevel
        {
            get
            {
                return ResourceManager.GetString("Warning_LicenseHigherLevel", resourceCulture);
            }
        }

        internal static string Warning_LicenseLowerLevel
        {
            get
            {
                return ResourceManager.GetString("Warning_LicenseLowerLevel", resourceCulture);
            }
        }

        internal static string Warning_LicenseSameLevel
        {
            get
            {
                return ResourceManager.GetString("Warning_LicenseSameLevel", resourceCulture);
            }
        }

        internal static string WelraNia
        {
            get
            {
                return ResourceManager.GetString("WelraNia", resourceCulture);
            }
        }

        internal static string WelraNia_Elite
        {
            get
            {
                return ResourceManager.GetString("WelraNia_Elite", resourceCulture);
            }
        }

        internal static string WelraNia_Elite_Demo
        {
            get
            {
                return ResourceManager.GetString("WelraNia_Elite_Demo", resourceCulture);
            }
        }
    }
}
