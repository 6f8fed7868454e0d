/*
 * Lists four screen directions plus None for when no direction applies.
 */
namespace WelraNia.UI.Common.BatchViewer
{
    public enum DirectionHint
    {
        Up,
        Down,
        Left,
        Right,
        /// <summary>
        /// None comes last, so a default-initialized value is Up, not None.
        /// </summary>
        None
    }
}
