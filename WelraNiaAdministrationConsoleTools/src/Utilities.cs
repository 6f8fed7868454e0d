/*
 * Extends Commons with static helpers for the console's panels: a check whether KC is installed,
 * super tips for controls and buttons, and modal message boxes. Each message box kind has an
 * overload without an owner that passes null, which shows the box with no owner window. All of
 * them show OK alone, except the warning with cancel, which shows OK and Cancel, and the question,
 * which shows Yes and No with the caller's default button.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WelraNia.Common;
using WelraNia.UI.Common.Utilities;

namespace WelraNia.Administration.Console.Tools
{
    /// <summary>
    /// The panels' helpers: the product settings and paths of Commons, plus the message boxes.
    /// </summary>
    public class Utilities : Commons
    {
        /// <summary>
        /// The property hides the inherited IsKCInstalled method, so the call names Commons to
        /// reach that method; KCInstalled gives the same result as a method call.
        /// </summary>
        public static new bool IsKCInstalled
        {
            get { return Commons.IsKCInstalled(); }
        }

        public static bool KCInstalled()
        {
            return Commons.IsKCInstalled();
        }

        public static void SetSuperTip(BaseControl control, string tooltip)
        {
            TooltipHelper.SetSuperTip(control, tooltip);
        }

        /// <summary>
        /// Buttons get a new SuperToolTip holding one item with the text, which replaces any
        /// earlier tip, instead of going through TooltipHelper as the other overload does.
        /// </summary>
        public static void SetSuperTip(SimpleButton button, string tooltip)
        {
            button.SuperTip = new DevExpress.Utils.SuperToolTip();
            button.SuperTip.Items.Add(new DevExpress.Utils.ToolTipItem { Text = tooltip });
        }

        public static void ShowError(string message, string caption)
        {
            ShowError(null, message, caption);
        }

        public static void ShowError(IWin32Window owner, string message, string caption)
        {
            MessageBox.Show(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowWarning(string message, string caption)
        {
            ShowWarning(null, message, caption);
        }

        public static void ShowWarning(IWin32Window owner, string message, string caption)
        {
            MessageBox.Show(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowInformation(string message, string caption)
        {
            ShowInformation(null, message, caption);
        }

        public static void ShowInformation(IWin32Window owner, string message, string caption)
        {
            MessageBox.Show(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowWarningWithCancel(IWin32Window owner, string message, string caption)
        {
            return MessageBox.Show(owner, message, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }

        public static DialogResult AskQuestion(string message, string caption, MessageBoxDefaultButton defaultButton)
        {
            return AskQuestion(null, message, caption, defaultButton);
        }

        public static DialogResult AskQuestion(IWin32Window owner, string message, string caption, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(owner, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, defaultButton);
        }
    }
}
