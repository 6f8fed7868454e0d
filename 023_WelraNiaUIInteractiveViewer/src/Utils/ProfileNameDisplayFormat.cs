/*
 * Formats profile names through string.Format and adds a trailing asterisk while the
 * DisplayAsterisk flag is on. The flag is static, so one setting affects every instance.
 */
using System;

namespace WelraNia.UI.InteractiveViewer.Utils
{
    /// <summary>
    /// Provides a formating for ProfileName to get the appropriate *character attached at the end.
    /// </summary>
    class ProfileNameDisplayFormat : System.ICustomFormatter, System.IFormatProvider
    {
        /// <summary>
        /// Shared by every instance and read on every Format call.
        /// </summary>
        private static bool m_bDisplayAsterisk = false;

        /// <summary>
        /// Determines whether the profile name should be formatted as profile name + *
        /// </summary>
        public static bool DisplayAsterisk
        {
            get { return m_bDisplayAsterisk; }
            set { m_bDisplayAsterisk = value; }
        }

        #region IFormatProvider Members
		/// <summary>
		/// Returns the format type to use for profile names.
		/// </summary>
		/// <param name="formatType">The type of format string necessary</param>
		/// <returns>The current instance of this ProfileNameDisplayFormat</returns>
		public object GetFormat(Type formatType)
		{
			// Returns itself for any requested type, so string.Format routes every argument
			// through Format and ignores format specifiers.
			return this;
		}

        #endregion

        #region ICustomFormatter Members

		/// <summary>
		/// Formats a profile name in a specific way.
		/// </summary>
		/// <param name="format">A format string containing formatting specifications.</param>
		/// <param name="arg">An object to be formatted.</param>
		/// <param name="formatProvider">An object that supplies format information about the current instance. </param>
		/// <returns>The <paramref name=" arg"/> profile formatted according to the <paramref name="format "/>.</returns>
		public string Format(String format, Object arg, IFormatProvider formatProvider)
		{
            string strProfileName;
            // For example, with the flag on, string.Format(new ProfileNameDisplayFormat(), "{0}",
            // "Invoices") gives "Invoices*"; a null argument makes arg.ToString() throw.
            if (DisplayAsterisk == true)
                strProfileName = string.Format("{0}*", arg.ToString());
            else
                strProfileName = arg.ToString();
            
            return strProfileName;
		}

		#endregion
	}
}
