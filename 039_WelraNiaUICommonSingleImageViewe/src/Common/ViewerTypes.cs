using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelraNia.UI.Common.SingleImageViewer.Common
{
    /// <summary>
    /// Tells which of the viewer's scroll offsets changed.
    /// </summary>
    public class OffsetChangedEventArgs : EventArgs
    {
        public bool HorizontalOffsetChanged { get; private set; }
        public bool VerticalOffsetChanged { get; private set; }

        public OffsetChangedEventArgs(bool horizontalOffsetChanged, bool verticalOffsetChanged)
        {
            HorizontalOffsetChanged = horizontalOffsetChanged;
            VerticalOffsetChanged = verticalOffsetChanged;
        }
    }

    /// <summary>
    /// The crop rectangle handle under the mouse, as RectTracker.CursorCheck numbers them.
    /// </summary>
    public enum RESIZE_BORDER
    {
        RB_NONE = 0,
        RB_TOPCENTER = 1,
        RB_TOPLEFT = 2,
        RB_TOPRIGHT = 3,
        RB_RIGHT = 4,
        RB_BOTTOMCENTER = 5,
        RB_BOTTOMLEFT = 6,
        RB_BOTTOMRIGHT = 7,
        RB_LEFT = 8,
    }

    /// <summary>
    /// The small toolbar the viewer shows beside a crop rectangle.
    /// </summary>
    public interface IMiniToolbar
    {
        event EventHandler<KeyEventArgs> KeyPressed;
        event EventHandler VisibleChanged;
        Point Location { get; set; }
        event EventHandler<ToolbarItemClickedEventArgs> ItemClicked;
        event EventHandler<ToolbarItemDownChangedEventArgs> ItemDownChanged;
        void Show();
        void Hide();
    }

    public delegate void KeyboardActionEventHanlder(object sender, WelraNia.Common.KeyboardActionRequestEventArgs e);

    /// <summary>
    /// A toolbar that a host docks to the viewer.
    /// </summary>
    public interface IViewerToolbar
    {
    }

    public enum ScrollBarOrientation
    {
        Horizontal,
        Vertical,
    }

    public enum ScrollingFunction
    {
        Normal,
        Fast,
        Standard = Normal,
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    /// <summary>
    /// A value about to change; a handler may cancel the change.
    /// </summary>
    public class ChangingEventArgs : CancelEventArgs
    {
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }

        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }
    }
}
