namespace WelraNia.Administration.Console.Tools
{
    /// <summary>The overall licence state, as the licensing panel works it out.</summary>
    public enum TheLicenseState
    {
        Undefined,
        ActiveLicenseExists,
        LicenseGracePeriod,
        LicenseGracePeriodFinished,
        OEMLicense,
        KnowledgeCenterLicenseExists,
        LicenseExpired,
        NeedsActivation,
        Full,
        Evaluation,
        LicenseDenied
    }

    /// <summary>The slots of the About data that the licensing panel gives.</summary>
    public enum AdminConsoleLicenseData
    {
        LicenseLevel = 0,
        LicenseState = 1,
        LicenseVersion = 2,
        ScannerNumber = 3,
        ShowLevel = 4,
        RegistrationKit = 5,
        RegistrationNumber = 6,
        LicenseType = 7
    }

    /// <summary>The languages of the preferences' list, in its order.</summary>
    public enum VrsLanguage
    {
        Default,
        English,
        French,
        German,
        Italian,
        Spanish,
        Japanese,
        KLA32,
        KLA64,
        KTA32,
        KLAClient32,
        KLAClient64,
        KTAClient32
    }

    /// <summary>The culture identifier of each language of <see cref="VrsLanguage"/>, by name.</summary>
    public enum VrsLanguageCultureIdentifier
    {
        English = 1033,
        French = 1036,
        German = 1031,
        Italian = 1040,
        Spanish = 3082,
        Japanese = 1041
    }

    /// <summary>Asks the console to enable or disable its panels for the current licence state.</summary>
    public delegate void SetPanelAccess();
}
