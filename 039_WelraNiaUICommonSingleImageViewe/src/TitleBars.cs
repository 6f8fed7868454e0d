namespace WelraNia.UI.Common.SingleImageViewer
{
    /// <summary>
    /// Shows hints for the viewer, such as the tool tip of the page it shows.
    /// </summary>
    public interface IToolTipController
    {
        void ShowHint(string text);
        void HideHint();
    }

    /// <summary>
    /// The title bar of the viewer in preview mode: the first caption.
    /// </summary>
    public class PreviewTitleBar : TitleControlBase
    {
        public override void LoadTitle(params string[] captions)
        {
            base.LoadTitle(captions);
            Caption = captions[0];
        }
    }

    /// <summary>
    /// The title bar of the viewer when it shows a page: the captions joined, e.g. "Page 2 of 5".
    /// </summary>
    public class ImageTitleBar : TitleControlBase
    {
        public override void LoadTitle(params string[] captions)
        {
            base.LoadTitle(captions);
            Caption = string.Join("  ", captions);
        }
    }
}
