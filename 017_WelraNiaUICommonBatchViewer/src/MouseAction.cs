/*
 * Lists the mouse gesture modes, and None comes first, so it is the default value.
 */
namespace WelraNia.UI.Common.BatchViewer
{
    public enum MouseAction
    {
        None,
        Dragging,
        Selecting,
        Magnifying
    }
}
