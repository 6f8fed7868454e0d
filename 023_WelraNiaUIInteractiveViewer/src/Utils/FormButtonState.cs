namespace WelraNia.UI.InteractiveViewer.Utils
{
    /// <summary>
    /// Defines the button states.
    /// </summary>
    enum FormButtonState
    {
        Normal,
        MouseOver,
        MouseDown
    }
}
