/*
 * Supplies the concrete factory: preview mode gets a PreviewTitleBar and page-editor mode gets an
 * ImageTitleBar.
 */
using System.Runtime;
using System.Diagnostics.CodeAnalysis;

using WelraNia.Common;

namespace WelraNia.UI.Common.SingleImageViewer
{
    public class TitleManager : TitleControlManager
    {
        public override TitleControlBase CreateTitleControl(VRSViewMode viewMode)
        {
            switch (viewMode)
            {
                case VRSViewMode.VMPreview:
                    return new PreviewTitleBar();

                case VRSViewMode.VMPageEditor:
                    return new ImageTitleBar();
            }

            // Any other mode yields null, which the base overloads return or assign without
            // loading captions.
            return null;
        }
    }
}
