/*
 * Stand-in for the CONDORCENTRALLib COM type library (the CentralUI settings object of the
 * capture host): the settings interface and the setting ids the licensing panel and the profile
 * manager use. CentralUIClass (CentralUI.cs) is the object the profile manager creates.
 */
namespace CONDORCENTRALLib
{
    public enum eCondor_SettingID
    {
        eCN_VRS_LICENSE_LEVEL,
        eCN_VRS_OEM_INSTALLED,
        // the profile settings and commands of the profile manager (004)
        CS_DefaultScanner,
        CS_CacheDirectory,
        CS_VRSProfileName,
        CS_VRSProfileSave,
        eCond_PROGRAM_ID_LIST,
        eCond_ProgIDToEdit,
        eCond_AddSetting,
        eCond_UnserializeToCentral
    }

    /// <summary>Which settings a call addresses: the settings shown (UI) or the stored profiles (server).</summary>
    public enum eCondor_UISettingType
    {
        eCondor_UISETTINGS,
        eCondor_SERVERSETTINGS
    }

    public interface ICondorAll
    {
        object GetSetting(eCondor_SettingID settingId, int index, int field);

        void SetSetting(eCondor_SettingID settingId, ref object value, int index, int field);

        void Serialize(short target);
    }
}
