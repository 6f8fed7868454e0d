/*
 * Reads and writes installation settings through a native configuration library under one fixed
 * category path, and derives folders, installation type and sync times from them. String reads
 * call the native getter twice: once to learn the buffer size, then to fill the buffer. Failed or
 * throwing native calls are logged and turned into an empty string, -1 or false rather than
 * exceptions. Local folders hang off the configured install directory: <install>\bin\Profiles for
 * profiles and its APC subfolder for training data. The constants also fix the service endpoint,
 * the service name and the marker file extensions the proxy uses.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace WelraNia.Administration.Console.VRSRepository
{
    public static class VRSRepositoryUtilities
    {
        #region Static Properties

        /// <summary>
        /// Empty when unset, which the proxy treats as localhost.
        /// </summary>
        public static string SharedElementServer
        {
            get
            {
                return GetConfigParamString(c_VirtualRescanCategory, c_SharedServer);
            }
        }

        public static string InstallationDirectory
        {
            get
            {
                return GetConfigParamString(c_VirtualRescanCategory, c_InstallDir);
            }
        }

        public static string ProfilesFolder
        {
            get
            {
                // Example: an install directory of C:\VR gives C:\VR\bin\Profiles, while an empty
                // setting gives the relative path bin\Profiles.
                return Path.Combine(InstallationDirectory, Path.Combine(c_bin, c_Profiles));
            }
        }

        public static string TrainingDataFolder
        {
            get
            {
                return Path.Combine(ProfilesFolder, c_APC);
            }
        }

        #endregion // Static Properties

        #region Static Methods

        /// <summary>
        /// Matching is exact and case-sensitive against the enum names. Any other value, including
        /// the empty string from a failed read, yields Standalone.
        /// </summary>
        public static InstallationType GetInstallationType()
        {
            string strInstallType = GetConfigParamString(c_VirtualRescanCategory,
                c_InstallType);

            InstallationType retVal;
            if (strInstallType.Equals(InstallationType.Server.ToString()))
            {
                retVal = InstallationType.Server;
            }
            else if (strInstallType.Equals(InstallationType.Workstation.ToString()))
            {
                retVal = InstallationType.Workstation;
            }
            else
            {
                retVal = InstallationType.Standalone;
            }

            return retVal;
        }

        /// <summary>
        /// The setting is an hour of the day. Example: 3 gives today at 03:00. A value outside 0 to
        /// 23, including the -1 returned on a failed read, gives DateTime.MinValue.
        /// </summary>
        public static DateTime GetProfileSyncTime()
        {
            int hrs = GetConfigParamInt(c_VirtualRescanCategory, c_ProfileSyncTime);
            DateTime profileAccessTime = (hrs < 0 || hrs > 23) ?
                DateTime.MinValue : DateTime.Today + new TimeSpan(hrs, 0, 0);
            return profileAccessTime;
        }

        /// <summary>
        /// Writes c_DefaultSyncTime, hour 3. A failure is logged as a warning and returned as
        /// false.
        /// </summary>
        public static bool SetDefaultProfileSyncTime()
        {
            bool success = SetConfigParamInt(c_VirtualRescanCategory,
                c_ProfileSyncTime, c_DefaultSyncTime);
            if (!success)
            {
                WriteToEventLog(c_VRS_REP, string.Format("SetProfileSyncTime(): Write to GaltarixReg.xml failed"), EventLogEntryType.Warning);
            }

            return success;
        }

        /// <summary>
        /// Missing or non-numeric ticks give DateTime.MinValue.
        /// </summary>
        public static DateTime GetLastSyncTime()
        {
            long ticks;
            string lastSync = GetConfigParamString(c_VirtualRescanCategory,
                 c_SyncTimeTicks);
            DateTime lastSyncTime = (!string.IsNullOrEmpty(lastSync) && long.TryParse(lastSync, out ticks)) ?
                new DateTime(ticks) : DateTime.MinValue;
            return lastSyncTime;
        }

        /// <summary>
        /// Stores the current local time as ticks, the format GetLastSyncTime parses.
        /// </summary>
        public static bool SetLastSyncTime()
        {
            bool success = SetConfigParamString(c_VirtualRescanCategory,
                c_SyncTimeTicks, DateTime.Now.Ticks.ToString());
            if (!success)
            {
                WriteToEventLog(c_VRS_REP, string.Format("SetLastSyncTime(): Write to GaltarixReg.xml failed"), EventLogEntryType.Warning);
            }

            return success;
        }

        /// <summary>
        /// The first call passes a null buffer so the native side reports the needed size in
        /// nParamSize; the second fills a StringBuilder of that capacity. Any non-success code, or
        /// an exception such as a missing native library, yields an empty string, so callers cannot
        /// tell an unset value from a failed read.
        /// </summary>
        public static string GetConfigParamString(string strCategoryPath, string strParamName)
        {
            string strValue = string.Empty;

            try
            {
                int nParamSize = 0;
                int nParamValue = KCIO_GetConfigParamStr(strCategoryPath,
                    strParamName,
                    null,
                    ref nParamSize,
                    null);

                if (nParamValue == c_KCIO_Successful)
                {
                    StringBuilder sbParamValue = new StringBuilder(nParamSize);

                    nParamValue = KCIO_GetConfigParamStr(strCategoryPath,
                        strParamName,
                        sbParamValue,
                        ref nParamSize,
                        null);

                    if (nParamValue == c_KCIO_Successful)
                    {
                        strValue = sbParamValue.ToString();
                    }
                }
            }
            catch (Exception exc)
            {
                WriteToEventLog(c_VRS_REP
                    , string.Format("GetConfigParamString(): {0}", exc.Message), EventLogEntryType.Error);
                return string.Empty;
            }

            return strValue;
        }

        private static bool SetConfigParamString(string strCategoryPath,
            string strParamName,
            string strParamValue)
        {
            // Starts at a non-success value so an exception in the native call makes the method
            // return false.
            int resultValue = -1;
            try
            {
                resultValue = KCIO_SetConfigParamStr(strCategoryPath,
                    strParamName,
                    strParamValue);
            }
            catch (Exception exc)
            {
                WriteToEventLog(c_VRS_REP
                    , string.Format("SetConfigParamStr(): {0}", exc.Message), EventLogEntryType.Error);
            }

            return resultValue == c_KCIO_Successful;
        }

        /// <summary>
        /// Returns -1 for both a non-success code and an exception, so a failure looks the same as
        /// a stored -1.
        /// </summary>
        private static int GetConfigParamInt(string strCategoryPath,
            string strParamName)
        {
            int nParamValue = 0;
            try
            {
                int nRetVal = KCIO_GetConfigParamInt(strCategoryPath,
                    strParamName,
                    out nParamValue,
                    IntPtr.Zero);
                if (nRetVal != c_KCIO_Successful)
                {
                    nParamValue = -1;
                }
            }
            catch (Exception exc)
            {
                WriteToEventLog(c_VRS_REP
                    , string.Format("GetConfigParamInt(): {0}", exc.Message), EventLogEntryType.Error);
                nParamValue = -1;
            }

            return nParamValue;
        }

        private static bool SetConfigParamInt(string strCategoryPath,
            string strParamName,
            int nParamValue)
        {
            int resultValue = -1;
            try
            {
                resultValue = KCIO_SetConfigParamInt(strCategoryPath,
                    strParamName,
                    nParamValue);
            }
            catch (Exception exc)
            {
                WriteToEventLog(c_VRS_REP
                    , string.Format("SetConfigParamInt(): {0}", exc.Message), EventLogEntryType.Error);
            }

            return resultValue == c_KCIO_Successful;
        }

        /// <param name="eventSource">Event source</param>
        /// <param name="eventMsg">The event message</param>
        /// <param name="eventType">The event type (EventLogEntryType)</param>
        public static void WriteToEventLog(string eventSource, string eventMsg, EventLogEntryType eventType)
        {
            // Any exception from creating or writing the entry, such as an unregistered source, is
            // discarded so logging does not throw to the caller.
            try
            {
                using (EventLog eventLog = new EventLog())
                {
                    eventLog.Source = eventSource;
                    eventLog.WriteEntry(eventMsg, eventType);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion // Static Methods

        #region NativeMethods

        [DllImport("ZalnoNo.dll", EntryPoint = "KCIO_GetConfigParamStr")]
        private static extern int KCIO_GetConfigParamStr(string pszCategoryPath,
             string pszParamName,
             StringBuilder pszParamValue,
             ref int pnParamSize,
             string pszParamDfltValue);

        [DllImport("ZalnoNo.dll", EntryPoint = "KCIO_SetConfigParamStr")]
        private static extern int KCIO_SetConfigParamStr(string pszCategoryPath,
             string pszParamName,
             string pszParamValue);

        [DllImport("ZalnoNo.dll", EntryPoint = "KCIO_GetConfigParamInt")]
        private static extern int KCIO_GetConfigParamInt(string pszCategoryPath,
            string pszParamName,
            out int pnParamValue,
            IntPtr pnParamDfltValue);

        [DllImport("ZalnoNo.dll", EntryPoint = "KCIO_SetConfigParamInt")]
        private static extern int KCIO_SetConfigParamInt(string pszCategoryPath,
            string pszParamName,
            int nParamValue);

        #endregion // NativeMethods

        #region Static Constants

        public const string c_epName = "VRSRepositoryService";

        /// <summary>
        /// Format string that takes the host name; the port is fixed.
        /// </summary>
        public const string c_epAddress = "http://{0}:3581";

        public const string c_ServiceName = "Galtarix VRS Repository Service";

        public const string c_VirtualRescanCategory = "KFXREGISTRY\\Registry\\HKEY_LOCAL_MACHINE\\Software\\Galtarix\\VirtualRescan";

        public const string c_SharedServer = "SharedElementServer";

        public const string c_InstallDir = "InstallDirectory";

        public const string c_InstallType = "InstallType";

        public const string c_ProfileSyncTime = "ProfileSyncTime";

        public const string c_SyncTimeTicks = "SyncTimeTicks";

        public const string c_ServerProfileFolder = "SERVERPROFILEFOLDER";

        public const string c_Profiles = "Profiles";

        public const string c_localhost = "localhost";

        /// <summary>
        /// Hour of the day used as the default ProfileSyncTime.
        /// </summary>
        public const int c_DefaultSyncTime = 3;

        public const string c_ProfileExt = ".cps";

        /// <summary>
        /// Used as a folder name under the scanner's server folder that lists profiles to remove
        /// locally.
        /// </summary>
        public const string c_DeletedProfileExt = ".deleted";

        public const string c_bin = "bin";
        
        public const string c_APC = "APC";

        /// <summary>
        /// Local marker file holding the ticks of the server's last publish for a scanner.
        /// </summary>
        public const string c_DownloadExt = ".download";

        /// <summary>
        /// Written next to each profile downloaded from the server.
        /// </summary>
        public const string c_SharedExt = ".shared";

        /// <summary>
        /// Its presence marks a local profile that downloads and deletions leave untouched.
        /// </summary>
        public const string c_LocalExt = ".local";

        // local constants

        public const string c_VRS_REP = "Galtarix VRS Repository";

        /// <summary>
        /// Return code the native configuration calls give on success.
        /// </summary>
        private const int c_KCIO_Successful = 0;

        #endregion // Static Constants
    }
}
