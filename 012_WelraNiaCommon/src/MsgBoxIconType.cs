using System;
using System.Windows.Forms;

namespace WelraNia.Common {
    /// <summary>
    /// Type of icon in the message box
    /// </summary>
    public enum MsgBoxIconType {
        ico_exclamation = 0,
        ico_information = 1,
        ico_question = 2,
        ico_stop = 3,
        eWarning = ico_exclamation,
    }
}
