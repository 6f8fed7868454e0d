using System;
using System.Windows.Forms;

namespace WelraNia.Common
{
    public class ZoomButtonClickedEventArgs : EventArgs
    {
        /// <summary>
        /// True for the zoom-in button, false for zoom-out.
        /// </summary>
        public bool ZoomIn { get; private set; }

        public ZoomButtonClickedEventArgs(bool zoomIn)
        {
            ZoomIn = zoomIn;
        }
    }

    public class FitModeChangedEventArgs : EventArgs
    {
        public FitModeEnum FitMode { get; private set; }

        public FitModeChangedEventArgs(FitModeEnum fitMode)
        {
            FitMode = fitMode;
        }
    }

    public class ZoomModeChangedEventArgs : EventArgs
    {
        public ZoomModeEnum ZoomMode { get; private set; }

        public ZoomModeChangedEventArgs(ZoomModeEnum zoomMode)
        {
            ZoomMode = zoomMode;
        }
    }

    public class ViewModeChangedEventArgs : EventArgs
    {
        public ViewModeEnum ViewMode { get; private set; }

        public ViewModeChangedEventArgs(ViewModeEnum viewMode)
        {
            ViewMode = viewMode;
        }
    }

    public class ZoomScaleChangedEventArgs : EventArgs
    {
        public int ZoomScale { get; private set; }

        public ZoomScaleChangedEventArgs(int zoomScale)
        {
            ZoomScale = zoomScale;
        }
    }

    /// <summary>
    /// A key that a control passes on to the application's shortcut keys. A handler sets Cancel
    /// when the key was not taken, so the control processes it itself.
    /// </summary>
    public class KeyboardActionRequestEventArgs : EventArgs
    {
        public Message Message { get; private set; }
        public Keys Keys { get; private set; }
        public bool Cancel { get; set; }
        public bool Handled { get; set; }

        public KeyboardActionRequestEventArgs(Message message, Keys keys)
        {
            Message = message;
            Keys = keys;
        }
    }
}
