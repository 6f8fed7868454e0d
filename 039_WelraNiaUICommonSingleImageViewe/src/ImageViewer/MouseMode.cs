namespace WelraNia.UI.Common.SingleImageViewer.ImageViewer
{
    /// <summary>
    /// What the mouse is doing with the crop rectangle.
    /// </summary>
    public enum MOUSE_MODE
    {
        MM_NONE,
        MM_DRAWING,
        MM_OBJ_SELECTED,
    }
}
