/*
 * Turns a view mode into a title control: subclasses supply the abstract factory, the overloads
 * load captions into its result, and the viewer overload either replaces the viewer's title bar or
 * refreshes it in place.
 */
using System.Runtime;
using System.Diagnostics.CodeAnalysis;

using WelraNia.Common;

namespace WelraNia.UI.Common.SingleImageViewer
{
    public abstract class TitleControlManager
    {
        public abstract TitleControlBase CreateTitleControl(VRSViewMode viewMode);

        public TitleControlBase CreateTitleControl(VRSViewMode viewMode, params string[] captions)
        {
            TitleControlBase titleControlBase = CreateTitleControl(viewMode);

            if (titleControlBase != null)
                titleControlBase.LoadTitle(captions);

            return titleControlBase;
        }

        public void CreateTitleControl(SingleImageViewer imageViewer, VRSViewMode viewMode, params string[] captions)
        {
            TitleControlBase titleControl;

            // A changed mode always gets a newly built control, even when the current bar is still
            // usable; a null from the factory is assigned to TitleBar as it is.
            if (viewMode != imageViewer.ViewMode)
            {
                titleControl = CreateTitleControl(viewMode, captions);
                imageViewer.TitleBar = titleControl;
            }
            else
            {
                titleControl = imageViewer.TitleBar;

                // With an unchanged mode, the existing bar is kept unless it is missing or
                // disposed, and only then rebuilt before the captions are loaded.
                if (titleControl == null || titleControl.IsDisposed)
                {
                    titleControl = CreateTitleControl(viewMode);
                    imageViewer.TitleBar = titleControl;
                }

                if (titleControl != null)
                    titleControl.LoadTitle(captions);
            }
        }
    }
}
