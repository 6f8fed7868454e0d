using WelraNia.UI.InteractiveViewer.Controls.Docking;
using System.Windows.Forms;
using WelraNia.UI.InteractiveViewer.Controls;

namespace WelraNia.UI.InteractiveViewer.Modes
{
    /// <summary>
    /// Defines the button styles available on the Commands panes.
    /// </summary>
    enum ButtonType
    {
        ApplyToPage,
        ApplyToBatch,
        Save,
        Cancel,
        Stop,
        Train,
    }
}
