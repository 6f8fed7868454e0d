/*
 * Declares a batch toolbar that callers can show, hide, deactivate and refresh from screen points,
 * with a settable Visible flag.
 */
using System.Drawing;

namespace WelraNia.UI.Common.BatchViewer
{
    public interface IBatchMiniToolbar
    {
        // Methods
        void Hide();
        void ShowToolbar();
        void DeactivateToolbar();
        void UpdateShowHide(Point sP);
        void UpdateToolbar(Point point);

        // Properties
        bool Visible { get; set; }
    }
}
