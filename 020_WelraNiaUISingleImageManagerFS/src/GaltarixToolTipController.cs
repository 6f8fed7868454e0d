/*
 * Exposes a DevExpress ToolTipController through IToolTipController, passing HideHint and
 * ShowHint(text) straight to the inherited methods.
 */
namespace WelraNia.UI.SingleImageManagerFS
{
    using DevExpress.Utils;
    using WelraNia.UI.Common.SingleImageViewer;

    public class GaltarixToolTipController : ToolTipController, IToolTipController
    {
        void IToolTipController.HideHint()
        {
            this.HideHint();
        }

        void IToolTipController.ShowHint(string text)
        {
            this.ShowHint(text);
        }
    }
}
