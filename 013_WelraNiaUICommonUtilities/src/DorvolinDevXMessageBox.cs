/*
 * Builds a modal dialog in code with a system icon chosen from MsgBoxIconType, a message label
 * that wraps at 420 pixels, and a right-to-left row of buttons. Each button's caption is its
 * DialogResult name, and its DialogResult closes the form with that answer. The form sizes itself
 * to its content, and Show returns the pressed button's result from ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WelraNia.Common;

namespace WelraNia.UI.Common.Utilities
{
    /// <summary>
    /// A message box that can be shown over any window and answers with the button pressed.
    /// </summary>
    public interface ICustomMsgBox
    {
        DialogResult Show(IWin32Window owner);
    }

    /// <summary>
    /// A message box in the application's look: an icon, the message and one button for each
    /// answer it offers, the first of which is the default.
    /// </summary>
    public class DorvolinDevXMessageBox : XtraForm, ICustomMsgBox
    {
        /// <summary>
        /// Defaults to a single OK button with the exclamation icon.
        /// </summary>
        public DorvolinDevXMessageBox(string message, string caption)
            : this(message, caption, new DialogResult[] { DialogResult.OK }, MsgBoxIconType.ico_exclamation)
        {
        }

        public DorvolinDevXMessageBox(string message, string caption, DialogResult[] buttons, MsgBoxIconType iconType)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);

            var icon = new PictureBox { Image = GetIcon(iconType).ToBitmap(), Size = new Size(32, 32), Location = new Point(12, 12) };
            var label = new LabelControl { Text = message, Location = new Point(56, 12), MaximumSize = new Size(420, 0) };
            // The button row starts at y 52, below the icon, or 24 pixels below the label's
            // preferred height, whichever is lower. For example, a label 60 pixels high puts the
            // row at 84.
            var buttonPanel = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.RightToLeft,
                AutoSize = true,
                Location = new Point(56, Math.Max(52, label.PreferredHeight + 24)),
            };
            // Buttons are added from last to first because the panel flows right to left. For {
            // Yes, No }, No is added first and sits rightmost, so the row reads in array order and
            // buttons[0] (Yes) becomes the Enter button.
            for (int i = buttons.Length - 1; i >= 0; i--)
            {
                var button = new SimpleButton { Text = buttons[i].ToString(), DialogResult = buttons[i] };
                buttonPanel.Controls.Add(button);
                if (i == 0)
                {
                    AcceptButton = button;
                }
                // Escape maps to a Cancel button, or to the only button. If Cancel appears more
                // than once, the earliest in the array wins, because it is assigned last.
                if (buttons[i] == DialogResult.Cancel || buttons.Length == 1)
                {
                    CancelButton = button;
                }
            }
            Controls.Add(icon);
            Controls.Add(label);
            Controls.Add(buttonPanel);
        }

        private static Icon GetIcon(MsgBoxIconType iconType)
        {
            switch (iconType)
            {
                case MsgBoxIconType.ico_information:
                    return SystemIcons.Information;
                case MsgBoxIconType.ico_question:
                    return SystemIcons.Question;
                case MsgBoxIconType.ico_stop:
                    return SystemIcons.Error;
                // Any other value, ico_exclamation included, gets the exclamation icon.
                default:
                    return SystemIcons.Exclamation;
            }
        }

        /// <summary>
        /// Hides Form.Show; this version is modal.
        /// </summary>
        public new DialogResult Show(IWin32Window owner)
        {
            return ShowDialog(owner);
        }
    }
}
