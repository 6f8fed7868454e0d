/*
 * Adds a string Compare extension for control and culture ID checks, ignoring case by default.
 */
using System;
using System.Runtime.InteropServices;

namespace VrsProductivity.Addin
{
    [ComVisible(false)]
    static class StringExts
    {
        public static int Compare(this string str1, string str2, StringComparison eCompare = StringComparison.OrdinalIgnoreCase)
        {
            return string.Compare(str1, str2, eCompare);
        }
    }
}
