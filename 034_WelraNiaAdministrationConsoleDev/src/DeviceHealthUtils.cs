/*
 * Holds the pieces of a text protocol spoken with the scanner health monitor, plus the UTF-8
 * conversion in both directions. A command starts with a backtick and a letter, then carries
 * comma-separated fields, and ends with "~". Fixed commands already contain the "~", but the
 * prefixes ending in "," need their values and the terminator appended before StringToByteArray is
 * called. The same short code can mean different things by position: "R," is both a rear side and
 * rollers, and "F," is both a front side and a feeder. Several field indexes also repeat the
 * values of others, so each group applies to its own reply layout.
 */
using System;
using System.Text;

namespace WelraNia.Administration.Console.DeviceHealth
{
    /// <summary>
    /// A conversion helper class.
    /// </summary>
    public static class DeviceHealthUtils
    {

        #region Communications Constants

        // The Administration console and Device Health communicate using a simple string-based protocol.
        // Commands and responses begin with a single character.  Following the initial command character
        // are one or more comma-delimited strings.  The message end character is '~'.

        /// <summary>
        /// The DeviceHealth communications pipe name.
        /// </summary>
        public const String c_pipeName = "dorvolinDevHealthUI";

        /// <summary>
        /// The Device Health executable name.
        /// </summary>
        public const String c_pipeStartupAgent = "dorvolinDevHealth.exe";

        /// <summary>
        /// The name of the command argument used to communicate with the launcher.
        /// </summary>
        public const String c_pipeStartupParameter = "dorvolinLauncher";

        /// <summary>
        /// Command to request a change in scanner source (source number is sent in c_paramFirst, 
        /// input pocket is sent in c_paramSecond).
        /// </summary>
        public const String c_cmdRequestScannerSource = "`R~";

        /// <summary>
        /// Command to request Exception Transaction data (path and filename are sent in c_paramFirst).
        /// </summary>
        public const String c_cmdRequestExceptionData = "`G~";

        /// <summary>
        /// Command to request Image Sample data (path and filename are sent in c_paramFirst).
        /// </summary>
        public const String c_cmdRequestImageData = "`H~";

        /// <summary>
        /// Command prefix to set the Image Sample data threshold (threshold value is appended).
        /// </summary>
        public const String c_cmdSetImageDataThreshold = "`I,";

        /// <summary>
        /// Command prefix to set the Multifeed sensitivity and Critical/Warning thresholds.
        /// </summary>
        public const String c_cmdSetExceptionThresholds = "`X,";

        /// <summary>
        /// Command prefix to set agent operation controls.
        /// </summary>
        public const String c_cmdSetAgentControls = "`S,";

        /// <summary>
        /// Comma delimiter.
        /// </summary>
        public const String c_cmdDelimiter = ",";

        /// <summary>
        /// End of command/response character.
        /// </summary>
        public const String c_cmdMessageEnd = "~";

        /// <summary>
        /// Front side (simplex/duplex).
        /// </summary>
        public const String c_idSideFront = "F,";

        /// <summary>
        /// Rear side (duplex only).
        /// </summary>
        public const String c_idSideRear = "R,";

        /// <summary>
        /// Uniformity (rear side only, duplex scanners only).
        /// </summary>
        public const String c_idUniformity = "U,";
        
        /// <summary>
        /// Rollers.
        /// </summary>
        public const String c_idRollers = "R,";

        /// <summary>
        /// Clarity.
        /// </summary>
        public const String c_idClarity = "C,";

        /// <summary>
        /// Multifeed exception type.
        /// </summary>
        public const String c_excMultifeed = "M,";

        /// <summary>
        /// Feeder exception type.
        /// </summary>
        public const String c_excFeeder = "F,";

        /// <summary>
        /// Paper jam execption type.
        /// </summary>
        public const String c_excPaperJam = "P,";

        /// <summary>
        /// Clear all history.
        /// </summary>
        public const String c_acClearHistory = "C";

        /// <summary>
        /// Enable target accumulation.
        /// </summary>
        public const String c_acEnableTargetSheet = "E";

        /// <summary>
        /// Disable target accumulation.
        /// </summary>
        public const String c_acDisableTargetSheet = "D";

        /// <summary>
        /// All responses begin with this character.
        /// </summary>
        public const String c_rspMessageStart = "`";

        /// <summary>
        /// All responses end with this character.
        /// </summary>
        public const String c_rspMessageEnd = "~";

        /// <summary>
        /// Returned when a command has been successfully executed.
        /// </summary>
        public const String c_rspOKMessage = "`Y";

        /// <summary>
        /// Returned in response to a yes or no query.
        /// </summary>
        public const String c_rspYesMessage = "`A,Y";

        /// <summary>
        /// Returned in response to a yes or no query.
        /// </summary>
        public const String c_rspNoMessage = "`A,N";

        /// <summary>
        /// Returned when an unknown command is sent.
        /// </summary>
        public const String c_rspUnknownMessage = "`U";

        /// <summary>
        /// Indicator type for exception data.
        /// </summary>
        public const String c_indExceptionData = "E";

        /// <summary>
        /// Indicator type for image data.
        /// </summary>
        public const String c_indImageData = "I";

        /// <summary>
        /// Paper jam module.
        /// </summary>
        public const String c_modPaperJam = "P";

        /// <summary>
        /// Feeder module.
        /// </summary>
        public const String c_modFeeder = "F";

        /// <summary>
        /// Multifeed module.
        /// </summary>
        public const String c_modMultifeed = "M";

        /// <summary>
        /// Roller module.
        /// </summary>
        public const String c_modRoller = "R";

        /// <summary>
        /// Uniformity module.
        /// </summary>
        public const String c_modUniformity = "U";

        /// <summary>
        /// Clarity module.
        /// </summary>
        public const String c_modClarity = "C";

        /// <summary>
        /// Index into communications fields for indicator type (exception or image).
        /// </summary>
        public const Int32 c_eiIndicator = 0;                       // E/I

        /// <summary>
        /// Index into communications fields for scanner side.
        /// </summary>
        public const Int32 c_eiSide = 1;                            // F/R/U (frontm rear, uniformity)

        /// <summary>
        /// Index into communications fields for scanner module.
        /// </summary>
        public const Int32 c_eiModule = 2;                          // P/F/M/R/U/C (paper jam/feeder/multifeed/rollers/uniformity/clarity)

        /// <summary>
        /// Index into communications fields for parameter name.
        /// </summary>
        public const Int32 c_eiParmName = 3;                        // Parameter name

        /// <summary>
        /// Index into communications fields for parameter order.
        /// </summary>
        public const Int32 c_eiParmNum = 4;                         // Parameter order

        /// <summary>
        /// Index into communications fields for parameter type (exception message ident or image value).
        /// </summary>
        public const Int32 c_eiParmType = 5;                        // Exception message or image value category count

        /// <summary>
        /// Index into communications fields for health state (0=healthy, 1=warning, 2=critical).
        /// </summary>
        public const Int32 c_eiHealthState = 6;                     // Normal, Warning, Critical

        /// <summary>
        /// Index into communications fields for critical count.
        /// </summary>
        public const Int32 c_eiCriticalCount = 7;                   // Critical count

        /// <summary>
        /// Index into communications fields for current sensitivity level.
        /// </summary>
        public const Int32 c_eiSensitivity = 8;                     // Sensitivity level

        /// <summary>
        /// Index into communications fields for exception message count.
        /// </summary>
        public const Int32 c_eiParmOption = 9;                      // Exception message category/image saved value

        /// <summary>
        /// Index into communications fields for saved count.
        /// </summary>
        public const Int32 c_eiSavedCount = 10;                     // Saved count

        /// <summary>
        /// Index into communications fields for current count.
        /// </summary>
        public const Int32 c_eiCurrentCount = 11;                   // Current count

        /// <summary>
        /// Index into communications fields for warning threshold.
        /// </summary>
        public const Int32 c_eiThresholdWarning = 12;               // Warning Threshold - limit or minimum acceptable value

        /// <summary>
        /// Index into communications fields for critical threshold.
        /// </summary>
        public const Int32 c_eiThresholdCritical = 13;              // Critical Threshold - limit or minimum critical value

        /// <summary>
        /// Index into communications fields for exception message count.
        /// </summary>
        public const Int32 c_eiExceptionCount = 14;                 // Currently available exception message count

        /// <summary>
        /// Index into communications fields for the current value.
        /// </summary>
        public const Int32 c_eiLastValue = 15;                      // Last saved value

        /// <summary>
        /// Index into communications fields for the timestamp of the transaction.
        /// </summary>
        public const Int32 c_eiDateTime = 16;                       // Last saved date/time (unused in image mode)

        /// <summary>
        /// Index into communications fields for reference count.
        /// </summary>
        public const Int32 c_eiReferenceCount = 17;                 // Reference Count

        /// <summary>
        /// Index in communications fields for the user-enabled analysis flag.
        /// </summary>
        public const Int32 c_eiAnalysisEnabled = 2;                 // User-enabled analysis flag

        /// <summary>
        /// Index in communications fields for the current target sheet count.
        /// </summary>
        public const Int32 c_eiHealthTargetScannedCount = 3;        // Health Scan Target Count

        /// <summary>
        /// Index in communications fields for scanner manufacturer.
        /// </summary>
        public const Int32 c_ssManufacturer = 3;                    // Scanner Manufacturer

        /// <summary>
        /// Index in communications fields for scanner model.
        /// </summary>
        public const Int32 c_ssModel = 4;                           // Scanner model

        /// <summary>
        /// Index in communications fields for scanner firmware version.
        /// </summary>
        public const Int32 c_ssFirmwareVersion = 5;                 // Scanner firmware

        /// <summary>
        /// Index in communications fields for total sheets scanned.
        /// </summary>
        public const Int32 c_ssTotalSheetCount = 6;                 // Total count of sheets scanned

        /// <summary>
        /// Value indicating the parameter is in a healthy state.
        /// </summary>
        public const Int32 c_eiHealthy = 0;

        /// <summary>
        /// Value indicating the parameter is in a warning state.
        /// </summary>
        public const Int32 c_eiWarning = 1;

        /// <summary>
        /// Value indicating the parameter is in a critical state.
        /// </summary>
        public const Int32 c_eiCritical = 2;

        /// <summary>
        /// Value indicating the parameter is in a critical state have critical images queued.
        /// </summary>
        public const Int32 c_eiCriticalQueued = 3;

        /// <summary>
        /// Value indicating the parameter is in a critical state that has be paused.
        /// </summary>
        public const Int32 c_eiCriticalPaused = 4;

        #endregion

        #region General Methods

        /// <summary>
        /// Convert string to byte array.
        /// </summary>
        /// <param name="strOriginal">The string to convert.</param>
        /// <returns>A byte array.</returns>
        public static Byte[] StringToByteArray(String strOriginal)
        {
            // Convert the string to an array of bytes
            return System.Text.Encoding.UTF8.GetBytes(strOriginal);
        }

        /// <summary>
        /// Converts a byte array.
        /// </summary>
        /// <param name="byteArray">The byte array.</param>
        /// <returns>An appropriate string.</returns>
        public static String ByteArrayToString(Byte[] byteArray)
        {
            // Convert the byte array to a string
            String sRawResult = System.Text.Encoding.UTF8.GetString(byteArray);

            // Ignore anything after the end-of-response character
            Int32 iIndex = sRawResult.IndexOf(DeviceHealthUtils.c_cmdMessageEnd);
            // Only the text before the first "~" is kept, and the terminator and anything after it
            // are dropped. For example, the bytes of "`Y~" followed by padding give "`Y". A reply
            // with no "~" gives an empty string, so an incomplete read matches no reply code. A
            // "~" inside a field would cut the message short at that point. A null array makes
            // GetString throw an ArgumentNullException.
            if (iIndex >= 0)
                return sRawResult.Substring(0, iIndex);
            else                    // Return nothing
                return String.Empty;
        } 

        #endregion
   }
}
