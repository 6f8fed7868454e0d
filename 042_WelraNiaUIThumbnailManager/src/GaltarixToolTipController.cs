/*
 * Exposes a DevExpress tooltip controller through IToolTipController by forwarding hint show and
 * hide calls to the inherited methods.
 */
using WelraNia.UI.Common.BatchViewer;
using DevExpress.Utils;
namespace WelraNia.UI.ThumbnailManager
{
    public class GaltarixToolTipController : ToolTipController, IToolTipController
    {
        public GaltarixToolTipController()
        {
        }

        #region IToolTipController Members

        void IToolTipController.ShowHint(string strText)
        {
            // Explicit interface members aren't reachable through this, so this calls the
            // inherited method rather than itself.
            this.ShowHint(strText);
        }

        void IToolTipController.HideHint()
        {
            this.HideHint();
        }

        #endregion
    }
}
