/*
 * Stand-in for the enums of the Galtarix.TrapSettings library: the setting (trap) ids the
 * console names, the trap actions (bit flags, as the console masks them), fields, groups and tabs.
 */
namespace Galtarix.TrapSettings
{
    public enum eCondor_SettingID
    {
        // The traps the console lists by number (ErrorTrapList) and names in its rules; the
        // Save of a Kodak, Canon or Bell+Howell scanner's traps finds them in that list.
        BadBleedThroughTHRESHOLD = 131074, BlankColor = 131094, BlankSet = 195991, BottomHoleProb = 195998,
        BottomNoBigObjects = 196007, BottomNoise = 196008, BottomTinyObjects = 196244,
        DoubleCleanProb = 196245, JamTrap = 196246, LongPagesTrap = 196247, MissingPunchMask = 196248,
        MultifeedBlankTrap = 196249, MultifeedTrap = 196250, NoBottomImage = 196252, NoTopImage = 196253,
        PunchProb = 196255, ShortPagesTrap = 196290, SkewProb = 196300, SkewTrap = 196301, SmearProb = 196311,
        TopHoleProb = 196443, TopNoBigObjects = 196486, TopNoise = 196569, TopTinyObjects = 196571,
        MultifeedUnstableTrap = 1,
        COR_SID_ADVANCING_GROUP_6000_HAND_FEED = 100, COR_SID_ADVANCING_GROUP_6008_MULTI_FEED_WARNING,
        COR_SID_ADVANCING_GROUP_6012_UNRECOVERABLE_ERROR, COR_SID_CHUTE_OPEN, COR_SID_JOB_MSG_140_SKEW_EXCEPTION,
        COR_SID_JOB_MSG_141_MARK_SKEW_EXCEPTION, COR_SID_JOB_MSG_142_MARK_SLOPE_EXCEPTION,
        COR_SID_JOB_MSG_145_CHANGE_PASSTHROUGH_SCAN_TIMEOUT, COR_SID_PAGE_MSG_344_LOW_MULTIFEED_REPORT,
        COR_SID_PAGE_MSG_358_LOW_MULTIFEED_SHEET, COR_SID_PAGE_MSG_363_ADVANCED_CLARITY_EXCEPTION,
        COR_SID_SCAN_MSG_319_BATCH_NO_COUNT,
    }

    [System.Flags]
    public enum eCondor_TrapAction
    {
        COR_TRAP_ACTION_IGNORE_ERROR = 0x1,
        COR_TRAP_ACTION_RETURN_ERROR = 0x2,
        COR_TRAP_ACTION_INTERACTIVE = 0x4,
        COR_TRAP_ACTION_AUTORESOLVE = 0x8,
        COR_TRAP_ACTION_INTERVENTION = 0x10,
        COR_TRAP_ACTION_RESET_LAUNCHER = 0x20,
        COR_TRAP_ACTION_DELETE_BLANK_PAGE = 0x40,
        // The trap actions under the names the action list of the console offers them by; each is
        // the flag of the action that the console names (ExceptionsUtils.ActionToString).
        TRAP_ACTION_BEEP = COR_TRAP_ACTION_IGNORE_ERROR,
        TRAP_ACTION_RESCAN = COR_TRAP_ACTION_RETURN_ERROR,
        TRAP_ACTION_REFEED = COR_TRAP_ACTION_INTERACTIVE,
        TRAP_ACTION_REJECT = COR_TRAP_ACTION_AUTORESOLVE,
        TRAP_ACTION_STOP_BATCH = COR_TRAP_ACTION_INTERVENTION,
        TRAP_ACTION_POST_TO_WEBHOOK = COR_TRAP_ACTION_RESET_LAUNCHER,
    }

    public enum eCondor_TrapFields
    {
        TRAP_FIELD_CONFIGURABLE, TRAP_FIELD_HAS_THRESHOLD, TRAP_FIELD_THRESHOLD, TRAP_FIELD_ACTION,
        TRAP_FIELD_ACTION_CAPABILITIES, TRAP_FIELD_NAME, TRAP_FIELD_RESOLUTION, TRAP_FIELD_TRAP_TAB,
    }

    /// <summary>The field of a setting, as SetSetting takes it (the trap fields cast to it).</summary>
    public enum eCondor_SettingField
    {
    }

    public enum eCondor_TrapGroup
    {
        ALL_TRAPS,
    }

    public enum eCondor_Tab
    {
    }

    public enum COR_CFGTYPE_FLAGS
    {
        COR_CFGTYPE_FLAGS_ALL = 0xFF,
    }
}
