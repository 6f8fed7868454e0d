using System;

using Galtarix.IObroVia;

namespace Galtarix.ObroVia
{
	/// <summary>
	/// DorvolinSQLFormatter provides a number of functions that are needed by various SQL engines to 
	/// properly format boolean and date values.
	/// </summary>
	internal class DorvolinSqlFormatterHelper : IDorvolinSQLFormatterHelper 
	{
		/// <summary>
		/// This method is used to allow different SQL formats to format the strings in their own formats.
		/// </summary>
		/// <param name="strDate"></param>
		/// <returns></returns>
		public virtual string DateFormat(
			string strDate)
		{
			// A null date produces the two quotes with nothing between them.
			string strFormattedDate = string.Format("'{0}'", strDate == null ? null : ReplaceSingleQuotes(strDate));
			return strFormattedDate;
		}

		/// <summary>
		/// This method is used to allow different SQL formats to format their own boolean formats.
		/// </summary>
		/// <returns></returns>
		public virtual string BooleanFormat(bool bValue)
		{
			// Booleans are written as the numbers 1 and 0.
			if (!bValue)
				return "0";

			return "1";
		}

        //4482038: Includes a new Format for SQL Query Tool
        /// <summary>
        /// This method is used to allow different SQL formats to format their own string formats.
        /// </summary>
        /// <returns></returns>
        public virtual string StringFormat(String strValue)
        {
            // The N prefix marks the literal as Unicode text.
            string strFormattedString = string.Format("N'{0}'", strValue == null ? null : ReplaceSingleQuotes(strValue));
            return strFormattedString;
        }

        /// <summary>
        /// This method is used to allow different SQL formats to format the column names.
        /// </summary>
        /// <param name="strColumnName">Column name to format</param>
        /// <returns>The formated column name</returns>
        public virtual string FormatColumnName(string strColumnName)
        {
            return strColumnName;
        }

		public virtual string ReplaceSingleQuotes(string strValue)
		{
			// Doubling each single quote keeps the value inside one SQL literal.
			String strFormattedString = strValue.Replace("'", "''");
			return strFormattedString;
		}

        public virtual string GuidFormat(string strValue)
        {
            string strFormattedValue = "'" + (strValue == null ? null : ReplaceSingleQuotes(strValue)) + "'";
            // The quoted value is lowercased after escaping.
            strFormattedValue = strFormattedValue.ToLowerInvariant();
            return strFormattedValue;
        }

	}
}
