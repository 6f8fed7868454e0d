/*
 * Declares the Windows shell calls the utilities use: Shlwapi's AssocQueryString, wrapped to find
 * the program registered for a file extension, and Shell32's ShellExecute with its show-normal
 * constant.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace WelraNia.PInvoke
{
    public static class Shlwapi
    {
        public enum AssocStr
        {
            ASSOCSTR_EXECUTABLE = 2,
        }

        [DllImport("Shlwapi.dll", CharSet = CharSet.Unicode)]
        private static extern uint AssocQueryString(uint flags, AssocStr str, string pszAssoc, string pszExtra,
            StringBuilder pszOut, ref uint pcchOut);

        /// <summary>
        /// The program associated with a file extension, e.g. the browser for ".html".
        /// </summary>
        public static string GetAssocQueryString(AssocStr association, string extension)
        {
            uint length = 0;
            // With no buffer, AssocQueryString only writes the needed size, in characters
            // including the terminating null, into length.
            AssocQueryString(0, association, extension, null, null, ref length);
            var sb = new StringBuilder((int)length);
            // The second call fills a builder of that capacity.
            AssocQueryString(0, association, extension, null, sb, ref length);
            return sb.ToString();
        }
    }

    public static class Shell32
    {
        [DllImport("Shell32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters,
            string lpDirectory, int nShowCmd);
    }

    public static class WinUser
    {
        public const int SW_SHOWNORMAL = 1;
    }
}
