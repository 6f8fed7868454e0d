/*
 * Turns raw scanner health messages into display text. ByteArrayToString decodes received bytes as
 * ASCII and cuts them at the end marker. ParseMessage then splits the text on commas, checks the
 * start marker and indicator, maps a trap's component letter to a localized error text and appends
 * the current and threshold values. The constants give the markers, indicator and component
 * letters and the field positions that ParseMessage reads.
 */
using System;
using System.Text;
using WelraNia.UI.InteractiveViewer.Properties;

namespace WelraNia.UI.InteractiveViewer.Utils
{
    public static class DeviceHealthUtils
    {
        public const string c_pipeName = "dorvolinDevHealthManagerIn";
        public const string c_pipeStartupAgent = "dorvolinDevHealth.exe";
        public const string c_pipeStartupParameter = "dorvolinLauncher";


        ////////////////////////////////////////////////////////////
        //Trap Message
        //Format: `A,T,Indicator,Type,TrapID,ThresholdValue,CurrentValue,ContinuousRejects~
        //		'A'- In ascii form(0x60 , 0x41) message start
        //		'~'- In ascii form(0x7E) message end
        //		Indicator = 'S'     //summary
        //					'T'	    //Trap
        //		Type = 'R'          //Roller integrity
        //               'U'        //Uniformity
        //					'C'		//Clarity
        //					'M'		//Multifeed
        //					'F'		//Feeder
        //					'P'		//Paper Jam
        //		TrapID = '000' – '999'
        //		ThresholdValue = '0000' – ‘4095’ (too high data should be capped)
        //		CurrentValue = '0000' – ‘4095’ (too high data should be capped)
        //		RollerIntegrity = '0' - ‘1’(too high data should be capped)
        //		ContinuousRejects = '0' - ‘99’(too high data should be capped)
        ////////////////////////////////////////////////////////////
        public const int c_eiIndicator = 0;
        public const int c_eiMessageType = 1;
        public const int c_eiTrapID = 2;
        public const int c_eiThresholdValue = 3;
        public const int c_eiCurrentValue = 4;

        public const string c_rspMessageStart = "`A";
        public const string c_rspMessageEnd = "~";

        public const string c_rspSumary = "S";
        public const string c_rspTrap = "T";

        public const string c_trapRollerIntegrity = "R";
        public const string c_trapUniformity = "U";
        public const string c_trapClarity = "C";
        public const string c_trapMultifeed = "M"; 
        public const string c_trapFeeder = "F";
        public const string c_trapPaperJam = "P";

        /// <summary>
        /// Encodes with ASCII, so any character outside that range becomes a question mark.
        /// </summary>
        public static byte[] StringToByteArray(string strOriginal)
        {
            return Encoding.ASCII.GetBytes(strOriginal);
        }

        /// <summary>
        /// Keeps only the text before the first end marker, and bytes without one yield an empty
        /// string rather than a partial message; for example, the bytes of "`A,S,x~rest" give
        /// "`A,S,x".
        /// </summary>
        public static string ByteArrayToString(byte[] byteArray)
        {
            string message = Encoding.ASCII.GetString(byteArray);

            int iPos = message.IndexOf(c_rspMessageEnd);
            if (iPos >= 0)
                return message.Substring(0, iPos);

            return string.Empty;
        }

        /// <summary>
        /// Returns empty for anything not starting with the start marker. A trap message needs at
        /// least six fields, and int.Parse throws on a non-numeric threshold or current field,
        /// leaving the exception to the caller. Other indicators come back unchanged unless
        /// errorOnly is set.
        /// </summary>
        public static string ParseMessage(string message, bool errorOnly)
        {
            string[] strParts = message.Split(new char[] { ',' });

            if (strParts == null || strParts.Length == 0)
                return string.Empty;

            if (strParts[0].Equals(DeviceHealthUtils.c_rspMessageStart))
            {
                if (strParts[1].Equals(DeviceHealthUtils.c_rspTrap))
                {
                    // An unrecognized component letter leaves this empty, so the result begins
                    // with a blank line before the value text.
                    string component = string.Empty;
                    if (strParts[2].Equals(DeviceHealthUtils.c_trapRollerIntegrity))
                    {
                        component = Resources.DeviceHealth_RollerIntegrity_Error;
                        
                    }
                    else if(strParts[2].Equals(DeviceHealthUtils.c_trapUniformity))
                    {
                        component = Resources.DeviceHealth_Uniformity_Error;

                    }
                    else if(strParts[2].Equals(DeviceHealthUtils.c_trapClarity))
                    {
                        component = Resources.DeviceHealth_Clarity_Error;

                    }
                    else if (strParts[2].Equals(DeviceHealthUtils.c_trapMultifeed))
                    {
                        component = Resources.DeviceHealth_Multifeed_Error;

                    }
                    else if (strParts[2].Equals(DeviceHealthUtils.c_trapFeeder))
                    {
                        component = Resources.DeviceHealth_Feeder_Error;

                    }
                    else if (strParts[2].Equals(DeviceHealthUtils.c_trapPaperJam))
                    {
                        component = Resources.DeviceHealth_PaperJam_Error;

                    }

                    // The field positions count after the start marker; for example,
                    // "`A,T,C,007,0100,0250" gives the clarity error text, a line break, then the
                    // value message formatted with 250 and 100.
                    int currentValue = int.Parse(strParts[DeviceHealthUtils.c_eiCurrentValue + 1]);
                    int thresholdValue = int.Parse(strParts[DeviceHealthUtils.c_eiThresholdValue + 1]);
                    return string.Format("{0}\r\n{1}", component, string.Format(Resources.DeviceHealth_Value_Message, currentValue, thresholdValue));
                }
                else if(!errorOnly)
                {
                    return message;
                }
            }

            return string.Empty;
        }

    }
}
