/*
 * Persists a PageSetupDialog's margins, paper kind and orientation as string values under a
 * per-user registry subkey, and loads them back. SaveSettings writes all three values from the
 * dialog's PageSettings. LoadSettings reads each value on its own, so a missing or empty value
 * leaves that setting untouched. Margins go into the attached Document's default page settings,
 * while paper kind and orientation go into the dialog's PageSettings, which LoadSettings creates
 * when absent. The registry helpers open HKCU afresh on every call and keep no key open between
 * calls.
 */
using Microsoft.Win32;
using System;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;

namespace WelraNia.Common
{
    static class PageSetupDialogExtension
    {
		/// <summary>
		/// Registry value names shared by LoadSettings and SaveSettings; renaming one leaves values
		/// stored under the old name unread.
		/// </summary>
		static string m_cstrPageSize = "PageSize";
        static string m_cstrPageMargins = "PageMargins";
        static string m_cstrPageLanscape = "PageLanscape";

		public static bool LoadSettings(this PageSetupDialog dialog, string strAppUserKey)
		{
			string strTemp = null;
            // Margins are restored only when a document is attached, because they are written into
            // its DefaultPageSettings rather than into the dialog's PageSettings.
            if (dialog.Document != null)
            {
                strTemp = GetFromUserRegistryAsString(strAppUserKey, m_cstrPageMargins);
                if (!string.IsNullOrEmpty(strTemp))
                {
                    // SaveSettings stores the margins as "Left,Right,Top,Bottom". Missing trailing
                    // parts, and parts that fail to parse, stay 0, so "50,50" gives margins
                    // 50,50,0,0.
                    string[] straTemp = strTemp.Split(",".ToCharArray());

                    int n1 = 0;
                    int n2 = 0;
                    int n3 = 0;
                    int n4 = 0;

                    if (straTemp.Length >= 1)
                    {
                        n1 = ToInt32(straTemp[0]);
                    }

                    if (straTemp.Length >= 2)
                    {
                        n2 = ToInt32(straTemp[1]);
                    }

                    if (straTemp.Length >= 3)
                    {
                        n3 = ToInt32(straTemp[2]);
                    }

                    if (straTemp.Length >= 4)
                    {
                        n4 = ToInt32(straTemp[3]);
                    }
                    // Under a metric region each value is multiplied by 1/0.3937 (about 2.54) and
                    // rounded by ToInt32, so a stored 100 becomes 254.
                    if (IsMetricSystem())
                    {
                        n1 = ToInt32(n1 * (1 / .3937));
                        n2 = ToInt32(n2 * (1 / .3937));
                        n3 = ToInt32(n3 * (1 / .3937));
                        n4 = ToInt32(n4 * (1 / .3937));
                    }
                    
                    // Margins takes left, right, top and bottom in that order, which matches the
                    // order of the saved string.
                    dialog.Document.DefaultPageSettings.Margins = new Margins(n1, n2, n3, n4);
                }
            }

            // Created here so that the paper size and orientation assignments below have a target.
            if (dialog.PageSettings == null)
			{
				dialog.PageSettings = new PageSettings();
			}

			strTemp = GetFromUserRegistryAsString(strAppUserKey, m_cstrPageSize);
			if (!string.IsNullOrEmpty(strTemp) && strTemp.Trim().Length > 0)
			{
				System.Drawing.Printing.PaperSize ms = new System.Drawing.Printing.PaperSize();
				// Unlike the margin parts, this conversion is not guarded, so a non-numeric stored
				// value throws out of LoadSettings.
				ms.RawKind = Convert.ToInt32(strTemp);
				dialog.PageSettings.PaperSize = ms;
			}

			strTemp = GetFromUserRegistryAsString(strAppUserKey, m_cstrPageLanscape);
			if (!string.IsNullOrEmpty(strTemp) && strTemp.Trim().Length > 0)
			{
				bool bUnitInch = false;
				// A value other than "True" or "False" (compared case-insensitively) leaves
				// Landscape unchanged.
				if (bool.TryParse(strTemp, out bUnitInch))
				{
					dialog.PageSettings.Landscape = bUnitInch;
				}
			}

			return true;
		}

        /// <summary>
        /// Requires dialog.PageSettings to be non-null. Writes three REG_SZ values that
        /// LoadSettings parses back, with Landscape formatted as "True" or "False".
        /// </summary>
        public static bool SaveSettings(this PageSetupDialog dialog, string strAppUserKey)
        {
            Margins oMargins = dialog.PageSettings.Margins;
            string strTemp = null;
            strTemp = string.Format("{0},{1},{2},{3}", oMargins.Left, oMargins.Right, oMargins.Top, oMargins.Bottom);
            SaveToUserRegistry(strAppUserKey, m_cstrPageMargins, strTemp);

            var oPaper = dialog.PageSettings.PaperSize;
            strTemp = string.Format("{0}", oPaper.RawKind);
            SaveToUserRegistry(strAppUserKey, m_cstrPageSize, strTemp);

            strTemp = string.Format("{0}", dialog.PageSettings.Landscape);
            SaveToUserRegistry(strAppUserKey, m_cstrPageLanscape, strTemp);

            return true;

        }

        #region Private methods

        /// <summary>
        /// Is current locale system is metric.
        /// </summary>
        /// <returns>return true - if system is metric; false - if system is imperial</returns>
        private static bool IsMetricSystem()
        {
            // The region comes from CurrentCulture, not the UI culture that PaperHelper uses, so
            // margin scaling follows the user's format culture.
            RegionInfo myRI1 = new RegionInfo(System.Globalization.CultureInfo.CurrentCulture.LCID);
            return myRI1.IsMetric;
        }

        /// <summary>
        /// Returns 0 when the conversion throws, for example for "abc" or for a number beyond Int32
        /// range; Convert.ToInt32 also gives 0 for a null string.
        /// </summary>
        private static int ToInt32(string strNum)
        {
            int nNum = 0;
            try
            {
                nNum = System.Convert.ToInt32(strNum);
            }
            catch { }

            return nNum;
        }
        /// <summary>
        /// Convert rounds to the nearest integer, with halves going to the even neighbour (2.5
        /// gives 2, 3.5 gives 4); NaN and out-of-range values fall back to 0.
        /// </summary>
        private static int ToInt32(double dNum)
        {
            int nNum = 0;
            try
            {
                nNum = System.Convert.ToInt32(dNum);
            }
            catch { }

            return nNum;
        }

        /// <summary>
        /// Divides millimetres by 25.4; for example, 254 gives 10.0.
        /// </summary>
        private static double ConvertMetricToInch(int nMillimeters)
        {
            return ((double)nMillimeters / 25.4);
        }

        #region Registry util methods

        private static string GetFromUserRegistryAsString(string keyPath, string keyName)
        {
            string returnValue = null;

            // OpenSubKey opens the key read-only and returns null when the subkey is absent; that
            // case is reported as a null result.
            using (RegistryKey rk = Registry.CurrentUser)
            using (RegistryKey sk = rk.OpenSubKey(keyPath))
            {
                if (sk == null)
                {
                    return returnValue;
                }
                // The result is null when the value is missing; a stored value of another type,
                // such as a DWORD, makes the string cast throw.
                returnValue = (string)(sk.GetValue(keyName));
            }

            return returnValue;
        }

        private static byte[] GetFromUserRegistry(string keyPath, string keyName)
        {
            // Unlike the string variant, an absent subkey yields this empty array, whereas an
            // absent value yields null from the cast below.
            byte[] kdata = new byte[0];

            using (RegistryKey rk = Registry.CurrentUser)
            using (RegistryKey sk = rk.OpenSubKey(keyPath))
            {
                if (sk == null)
                {
                    return kdata;
                }

                kdata = (byte[])(sk.GetValue(keyName));
            }

            return kdata;
        }

        private static void SaveToUserRegistry(string keyPath, string keyName, string keyValue)
        {
            using (RegistryKey rk = Registry.CurrentUser)
            {
                // CreateSubKey opens the subkey for writing and creates any missing levels of the
                // path.
                using (RegistryKey sk = rk.CreateSubKey(keyPath))
                {
                    // Overwrites any existing value of the same name as REG_SZ.
                    sk.SetValue(keyName, keyValue, RegistryValueKind.String);
                }
            }
        }

        private static void SaveToUserRegistry(string keyPath, string keyName, byte[] keyValue)
        {
            using (RegistryKey rk = Registry.CurrentUser)
            {
                using (RegistryKey sk = rk.CreateSubKey(keyPath))
                {
                    // Stores the bytes as REG_BINARY, replacing any existing value of that name.
                    sk.SetValue(keyName, keyValue, RegistryValueKind.Binary);
                }
            }
        }

        #endregion

        #endregion

    }
}
