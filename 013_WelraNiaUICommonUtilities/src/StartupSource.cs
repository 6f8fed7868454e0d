namespace WelraNia.UI.Common.Utilities
{
    public enum StartupSource
    {
        Installer,

        StartMenu,

        TestConsole,

        InteractiveViewer,

        Capture,

        KCScanAdmin,

        Desktop,

        VRSInfo,

        VRS
    }
}
