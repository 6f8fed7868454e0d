/*
 * Stand-in for DevExpress.Utils.ToolTipController: the component that shows the tool tips of the
 * controls on a form. The scan dialogs only create one with their form's components.
 */
using System.ComponentModel;

namespace DevExpress.Utils
{
    public class ToolTipController : Component
    {
        public ToolTipController(IContainer container)
        {
            container.Add(this);
        }
    }
}
