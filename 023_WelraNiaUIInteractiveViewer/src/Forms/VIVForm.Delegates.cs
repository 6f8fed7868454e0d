/*
 * Adds a private delegate type to the partial VIVForm class; it matches any method that takes no
 * arguments and returns nothing.
 */
using DevExpress.XtraBars.Ribbon;
using System.Windows.Forms;
using WelraNia.UI.Common.Utilities;

using VRSControlGroup = WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup;

namespace WelraNia.UI.InteractiveViewer.Forms
{
    internal partial class VIVForm : RibbonForm, VRSControlGroup.IVRSControlGroupView, IKeyboardActor
    {
        #region Private Methods
        private delegate void ApplyApplicationSettingsCall();
        #endregion
    }
}
