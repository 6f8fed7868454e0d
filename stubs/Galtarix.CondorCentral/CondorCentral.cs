/*
 * Stand-in for the CONDORCENTRALLib COM type library (the CentralUI settings object of the
 * capture host): the settings interface and the setting ids the licensing panel reads. No such
 * COM server is registered here, so nothing creates one.
 */
namespace CONDORCENTRALLib
{
    public enum eCondor_SettingID
    {
        eCN_VRS_LICENSE_LEVEL,
        eCN_VRS_OEM_INSTALLED
    }

    public interface ICondorAll
    {
        object GetSetting(eCondor_SettingID settingId, int index, int field);
    }
}
