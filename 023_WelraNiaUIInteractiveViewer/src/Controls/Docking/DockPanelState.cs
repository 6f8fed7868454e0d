/*
 * Docking states saved for each control group, stored in the XML by member name.
 */
namespace WelraNia.UI.InteractiveViewer.Controls.Docking
{
    public enum DockPanelState
    {
        Attached,
        Detached,
        Docked
    }
}
