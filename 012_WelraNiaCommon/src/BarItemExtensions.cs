using DevExpress.XtraBars;

namespace WelraNia.Common
{
    /// <summary>
    /// Supertip shorthand for bar items.
    /// </summary>
    public static class BarItemExtensions
    {
        /// <summary>
        /// Sets the tail of the item's supertip, where the reason an item is disabled is shown; an
        /// empty text removes it.
        /// </summary>
        public static void SetSupertip(this BarItem barItem, string strTooltip)
        {
            TooltipHelper.SetSupertip(barItem, SupertipType.Tail, strTooltip ?? string.Empty);
        }
    }
}
