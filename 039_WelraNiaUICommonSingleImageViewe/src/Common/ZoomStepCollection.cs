using WelraNia.UI.Common.SingleImageViewer.Options;

namespace WelraNia.UI.Common.SingleImageViewer.Common
{
    /// <summary>
    /// The zoom steps of the zoom options, in percent. Adding goes through the options, which
    /// refuse duplicates and steps outside the effective zoom range.
    /// </summary>
    public class ZoomStepCollection
    {
        private readonly OptionsZoom _owner;

        public ZoomStepCollection(OptionsZoom owner)
        {
            _owner = owner;
        }

        public int Count
        {
            get { return _owner.ZoomStepsCore.Count; }
        }

        public void AddRange(object[] values)
        {
            foreach (object value in values)
            {
                _owner.AddZoomStep(Count, value);
            }
        }

        public void RemoveAt(int index)
        {
            _owner.ZoomStepsCore.RemoveAt(index);
        }
    }
}
