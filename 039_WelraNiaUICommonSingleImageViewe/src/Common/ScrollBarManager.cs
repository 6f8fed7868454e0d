using System;
using System.ComponentModel;

namespace WelraNia.UI.Common.SingleImageViewer.Common
{
    /// <summary>
    /// Keeps the horizontal and vertical scroll bars of a SingleImageViewer in step with the
    /// part of the image it shows, and scrolls the image when a bar is moved.
    /// </summary>
    public class ScrollBarManager : Component
    {
        private SingleImageViewer _container;
        private bool _updating;

        public SingleImageViewer ScrollableContainer
        {
            get { return _container; }
            set
            {
                if (_container != null)
                {
                    _container.ImageViewer.OffsetChanged -= ImageViewer_Changed;
                    _container.ImageViewer.ZoomScaleChanged -= ImageViewer_Changed;
                    _container.ImageViewer.ImageFileLoaded -= ImageViewer_Changed;
                    _container.ImageViewer.Resize -= ImageViewer_Changed;
                }
                _container = value;
                if (_container != null)
                {
                    _container.ImageViewer.OffsetChanged += ImageViewer_Changed;
                    _container.ImageViewer.ZoomScaleChanged += ImageViewer_Changed;
                    _container.ImageViewer.ImageFileLoaded += ImageViewer_Changed;
                    _container.ImageViewer.Resize += ImageViewer_Changed;
                }
            }
        }

        /// <summary>
        /// Called when the viewer is given a new scroll bar, so that moving it scrolls the image.
        /// </summary>
        internal void Attach(IScrollBar oldScrollBar, IScrollBar newScrollBar)
        {
            if (oldScrollBar != null)
            {
                oldScrollBar.ValueChanged -= ScrollBar_ValueChanged;
            }
            if (newScrollBar != null)
            {
                newScrollBar.ValueChanged += ScrollBar_ValueChanged;
            }
            UpdateScrollBars();
        }

        private void ImageViewer_Changed(object sender, EventArgs e)
        {
            UpdateScrollBars();
        }

        private void ScrollBar_ValueChanged(object sender, EventArgs e)
        {
            if (_updating || _container == null)
            {
                return;
            }
            var scrollBar = (IScrollBar)sender;
            if (scrollBar == _container.HScrollBar)
            {
                _container.ImageViewer.SetNewHOffset(scrollBar.Value);
            }
            else if (scrollBar == _container.VScrollBar)
            {
                _container.ImageViewer.SetNewVOffset(scrollBar.Value);
            }
        }

        /// <summary>
        /// Sets each bar's range to the part of the scaled image outside the view, and its value
        /// to the current offset; a bar shows only when its direction can scroll.
        /// </summary>
        public void UpdateScrollBars()
        {
            if (_container == null)
            {
                return;
            }
            ViewerControl viewer = _container.ImageViewer;
            _updating = true;
            try
            {
                Update(_container.HScrollBar, _container.UseHScroll, viewer.ScaledImageWidth, viewer.ClientSize.Width, viewer.HorizontalOffset);
                Update(_container.VScrollBar, _container.UseVScroll, viewer.ScaledImageHeight, viewer.ClientSize.Height, viewer.VerticalOffset);
            }
            finally
            {
                _updating = false;
            }
        }

        private static void Update(IScrollBar scrollBar, bool use, int imageSize, int viewSize, int offset)
        {
            if (scrollBar == null)
            {
                return;
            }
            int hidden = Math.Max(0, imageSize - viewSize);
            scrollBar.BeginUpdate();
            scrollBar.Minimum = 0;
            scrollBar.LargeChange = Math.Max(1, viewSize);
            scrollBar.SmallChange = Math.Max(1, viewSize / 10);
            scrollBar.Maximum = hidden + scrollBar.LargeChange - 1;
            scrollBar.Value = Math.Min(offset, hidden);
            scrollBar.EndUpdate();
            scrollBar.Visible = use && hidden > 0;
        }
    }
}
