/*
 * Three named parent kinds; None is the zero default value.
 */
using System.Windows.Forms;

namespace WelraNia.Common.UI
{
    public enum ParentType
    {
        None,
        ControlPanel,
        MoreControlPanel
    }
}
