/*
 * Lists startup source values from Installer at 0 to VRS at 8; three later names reuse earlier
 * values.
 */
namespace WelraNia.Administration.Console.Tools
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

        VRS,

        Default = StartMenu,

        ConfigFromVrsAdmin = VRSInfo,

        ConfigFromVrsCapture = Capture,

        AddScanner = KCScanAdmin,

        /// <summary>
        /// VRS is 8, so this is 9, shared by no other member.
        /// </summary>
        ConfigFromPlugin = VRS + 1
    }
}
