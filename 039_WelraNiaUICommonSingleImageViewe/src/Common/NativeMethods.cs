/*
 * Declares the Win32 icon info record and the user32 calls that read and build icons from it. It
 * also wraps the kernel32 call that turns a long path into its short form, raising an exception
 * that carries the Win32 error if the call fails.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace WelraNia.UI.Common.SingleImageViewer.Common
{
    /// <summary>
    /// Sequential layout keeps the fields in declared order, matching the native ICONINFO layout
    /// that the two user32 calls expect.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct IconInfo
    {
        public bool fIcon;
        public int xHotspot;
        public int yHotspot;
        public IntPtr hbmMask;
        public IntPtr hbmColor;
    }

    public static class User32
    {
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetIconInfo(IntPtr hIcon, ref IconInfo pIconInfo);

        [DllImport("user32.dll")]
        public static extern IntPtr CreateIconIndirect(ref IconInfo icon);
    }

    public static class Utilities
    {
        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report why a call returned zero.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint GetShortPathName(
            [MarshalAs(UnmanagedType.LPTStr)] string lpszLongPath,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder lpszShortPath,
            uint cchBuffer);

        /// <summary>
        /// The short form of a path, as the display engine takes it.
        /// </summary>
        public static string ToShortPathName(string longName)
        {
            // The buffer's capacity, 256 characters, is passed as the buffer size.
            StringBuilder s = new StringBuilder(256);
            uint iRetVal = GetShortPathName(longName, s, (uint)s.Capacity);
            // A zero return counts as failure only for a non-empty path; an empty path returns an
            // empty string.
            if (iRetVal == 0 && 0 < longName.Length)
            {
                // The Win32 error is attached as the inner exception, and its message is reused
                // for the outer one.
                Win32Exception win32Exception = new Win32Exception(Marshal.GetLastWin32Error());
                throw new Exception(win32Exception.Message, win32Exception);
            }
            return s.ToString();
        }
    }
}
