/*
 * Converts theme names between the application's naming and the UI library's, and decides which
 * theme names match a fixed list of skins to hide. SkinsToHide holds the list, and SkinNameFilters
 * copies it into a dictionary of regular-expression patterns, each mapped to true.
 * SkinNameTranslator.FilterTheme builds that dictionary on first use, keeps it in a static field
 * and tests names against it. The two translation methods mirror each other and use plain
 * case-sensitive substring replacements.
 */
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace WelraNia.Common
{
    /// <summary>
    /// This class containes work arounds for working with skin names similar between Galtarix and DevExpress
    /// </summary>
    internal class SkinNameFilters
    {
        /// <summary>
        /// Create filters
        /// </summary>
        public SkinNameFilters()
        {
            // Create set with all the skins to hide
            m_oKeyValuePairs = new Dictionary<string, bool>();

            // The list holds "Coffee" twice; checking ContainsKey first keeps Dictionary.Add from
            // throwing on the duplicate.
            foreach (string strSkinToHide in SkinsToHide.AllSkinsToHide)
            {
                if (m_oKeyValuePairs.ContainsKey(strSkinToHide) == false)
                {
                    m_oKeyValuePairs.Add(strSkinToHide, true);
                }
            }
        }

        /// <summary>
        /// This is the dictionary of the name filters
        /// </summary>
        public Dictionary<string, bool> KeyValuePairs
        {
            get { return m_oKeyValuePairs; }
        }

        Dictionary<string, bool> m_oKeyValuePairs;
    }

    /// <summary>
    /// This class containes work arounds for working with skin names similar between Galtarix and DevExpress
    /// </summary>
    public class SkinNameTranslator
    {
        private SkinNameTranslator()
        {
        }

        /// <summary>
        /// This method creates the skins name from the DevX version
        /// </summary>
        /// <param name="strDevXThemeName">The string containing the DevX theme name</param>
        /// <returns>The correct skin name</returns>
        public static string FromDevXThemeName(string strDevXThemeName)
        {
            string strGaltarixThemeName = strDevXThemeName;

            // Null or empty input yields null rather than an empty string.
            if (string.IsNullOrEmpty(strGaltarixThemeName))
            {
                return null;
            }

            // replace the names with the correct names
            strGaltarixThemeName = strGaltarixThemeName.Replace("DevExpress Style", "Galtarix Style");
            // Replacement works on substrings, so a name only has to contain a key to be changed:
            // "DevExpress Dark Style" becomes "Galtarix Dark Style". The replacement before this
            // line does not touch that name, because "DevExpress Style" is not a substring of it.
            strGaltarixThemeName = strGaltarixThemeName.Replace("DevExpress Dark Style", "Galtarix Dark Style");
            strGaltarixThemeName = strGaltarixThemeName.Replace("VS2010", "Visual Studio 2010 Style");

            return strGaltarixThemeName;
        }

        /// <summary>
        /// This method creates the DevX skins name from the Galtarix version
        /// </summary>
        /// <param name="strGaltarixThemeName">The string containing the Galtarix theme name</param>
        /// <returns>The correct skin name</returns>
        public static string ToDevXThemeName(string strGaltarixThemeName)
        {
            string strDevXThemeName = strGaltarixThemeName;

            if (string.IsNullOrEmpty(strDevXThemeName))
            {
                return null;
            }

            // replace the names with the correct names
            strDevXThemeName = strDevXThemeName.Replace("Galtarix Style", "DevExpress Style");
            strDevXThemeName = strDevXThemeName.Replace("Galtarix Dark Style", "DevExpress Dark Style");
            // Reverses FromDevXThemeName, so "Visual Studio 2010 Style" becomes "VS2010" here and
            // turns back into the long name there.
            strDevXThemeName = strDevXThemeName.Replace("Visual Studio 2010 Style", "VS2010");

            return strDevXThemeName;
        }

        /// <summary>
        /// Test a theme
        /// </summary>
        /// <param name="strThemeName">The theme</param>
        /// <returns>If true this theme should be displayed</returns>
        public static bool FilterTheme(string strThemeName)
        {
            if (string.IsNullOrEmpty(strThemeName))
            {
                return false;
            }

            // check to see if we have created the filters
            if (sm_skinNameFilters == null)
            {
                // The filters are built on the first call and reused by every later call.
                sm_skinNameFilters = new SkinNameFilters();
            }

            // go through all the patterns and see if one of the patterns matches
            // the theme name. If we find one return the there has been a match.
            bool bDisplay = false;    // set to assume theme shouldn't be displayed
            foreach (KeyValuePair<string, bool> oPair in sm_skinNameFilters.KeyValuePairs)
            {
                // Each key is used as a regular expression anchored to the whole name, so "Blue"
                // matches only "Blue" and not "Office 2007 Blue" or other names containing it.
                // Every value is true, so enumeration order does not change the result.
                if (Regex.IsMatch(strThemeName, "^(?:" + oPair.Key + ")$"))
                {
                    bDisplay = oPair.Value;
                    break;
                }
            }

            // Returns false for null or empty names and for names that no pattern matches.
            return bDisplay;
        }

        static private SkinNameFilters sm_skinNameFilters;
    }

    class SkinsToHide
    {
        /// <summary>
        /// Gets all the skins that shouldn't be displayed
        /// </summary>
        public static string[] AllSkinsToHide
        {
            get
            {
                // A new array is built on each read, so a caller can change its copy without
                // affecting other callers.
                return new string[] {"Caramel", "Coffee", "Dark Side", "Foggy", "Glass Oceans",
                                     "iMaginary", "Lilian", "Liquid Sky", "London Liquid Sky",
                                     "Metropolis", "Metropolis Dark", "Money Twins", "Sharp", 
                                     "Sharp Plus", "Stardust", "The Asphalt World", 
                                     "Office 2007 Black", "Office 2007 Blue", "Office 2007 Green", 
                                     "Office 2007 Pink", "Office 2007 Silver", "Black", "Blue", 
                                     "Pumpkin", "McSkin", "Springtime", "Summer 2008", "Valentine", 
                                     "Xmas 2008 Blue", "Coffee", "Blueprint", "Whiteprint",
                                     "The Bezier", "WXI", "WXI Compact" };
            }
        }
    }
}
