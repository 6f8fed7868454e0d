/*
 * Converts tray notification fields to and from UTF-8 text in which TipType, Timeout, TipTitle,
 * TipText and TipIcon are joined, in that order, by NUL characters.
 */
using System;
using System.Text;

namespace WelraNia.UI.InteractiveViewer
{
    public class NotificationData
    {
        public int TipType;
        public int Timeout;
        public string TipTitle;
        public string TipText;
        public int TipIcon;

        private const char SEP = '\0';

        public byte[] Encode()
        {
            // For example, TipType 1, Timeout 5000, title A, text B and icon 2 give 1, 5000, A, B
            // and 2 separated by NULs; a NUL inside the title or text would shift the later fields
            // on decode.
            string result = string.Format("{0}{5}{1}{5}{2}{5}{3}{5}{4}", TipType, Timeout, TipTitle, TipText, TipIcon, SEP);
            return Encoding.UTF8.GetBytes(result);
        }
        public static NotificationData Decode(byte[] byData, int byteCount)
        {
            string strData = System.Text.Encoding.UTF8.GetString(byData, 0, byteCount);
            return NotificationData.Decode(strData);
        }
        public static NotificationData Decode(string strData)
        {
            // Fields that are missing or not integers keep their defaults, so an empty string
            // yields TipType 0 with a null title and text.
            string[] array = strData.Split(SEP);
            NotificationData nData = new NotificationData();
            int val = 0;
            if (array.Length >= 1 && int.TryParse(array[0], out val))
            {
                nData.TipType = val;
            }
            if (array.Length >= 2 && int.TryParse(array[1], out val))
            {
                nData.Timeout = val;
            }

            if (array.Length >= 3)
            {
                nData.TipTitle = array[2];
            }
            if (array.Length >= 4)
            {
                nData.TipText = array[3];
            }
            if (array.Length >= 5 && int.TryParse(array[4], out val))
            {
                nData.TipIcon = val;
            }
            return nData;
        }
    }
}
