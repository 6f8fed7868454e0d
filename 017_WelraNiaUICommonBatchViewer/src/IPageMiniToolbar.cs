/*
 * Declares a page toolbar like the document toolbar, except that its update reports both
 * horizontal and vertical placement relative to the item.
 */
using System.Drawing;

namespace WelraNia.UI.Common.BatchViewer
{
    public interface IPageMiniToolbar
    {
        // Methods
        void DeactivateToolbar();
        void Hide();
        void ShowToolbar();
        void UpdateShowHide(Point sP);
        void UpdateToolbar(Group group, Point p, ItemId item, bool atLeftOfItem, bool atTopOfItem);

        // Properties
        bool Visible { get; set; }
    }
}
