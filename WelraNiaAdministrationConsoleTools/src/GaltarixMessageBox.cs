/*
 * Wraps MessageBox.Show so that the short overloads use the application name from the resources as
 * the caption; the format overload builds its text with string.Format before showing it.
 */
using System.Windows.Forms;
using WelraNia.Administration.Console.Tools.Properties;

namespace WelraNia.Administration.Console.Tools
{
    /// <summary>A plain message box with the console's caption.</summary>
    public static class GaltarixMessageBox
    {
        public static DialogResult ShowMessage(string message)
        {
            return MessageBox.Show(message, Resources.ApplicationName);
        }

        public static DialogResult ShowMessage(string format, object[] args)
        {
            return ShowMessage(string.Format(format, args));
        }

        public static DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(message, caption, buttons, icon);
        }
    }
}
