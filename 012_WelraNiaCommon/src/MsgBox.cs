/*
 * Thin wrappers over MessageBox.Show that supply the caption stored by Initialize, which stays
 * empty until Initialize is called. One ShowError overload takes its own caption and no owner, so
 * it does not use the stored caption. Exceptions are shown only by their Message text, as an
 * error.
 */
using System;
using System.Windows.Forms;

namespace WelraNia.Common
{
    /// <summary>
    /// The application's message boxes, all captioned with the application name given to
    /// Initialize at start-up.
    /// </summary>
    public static class MsgBox
    {
        private static string _caption = string.Empty;

        public static void Initialize(string caption)
        {
            // A null caption is stored as empty, so the stored caption is never null.
            _caption = caption ?? string.Empty;
        }

        public static DialogResult ShowMessage(IWin32Window owner, string message, MessageBoxIcon icon,
            MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(owner, message, _caption, buttons, icon, defaultButton);
        }

        public static void ShowError(IWin32Window owner, string message)
        {
            MessageBox.Show(owner, message, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowError(string message, string caption)
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowException(Exception exception)
        {
            ShowException(null, exception);
        }

        public static void ShowException(IWin32Window owner, Exception exception)
        {
            ShowError(owner, exception.Message);
        }
    }
}
