/*
 * Event data that carries the point of a mouse click, which can be set after construction.
 */
using System;
using System.Drawing;

namespace WelraNia.UI.InteractiveViewer.Forms
{
    internal class MouseClickEventArgs : EventArgs
    {
        public Point MouseLocation { get; set; }
        public MouseClickEventArgs()
        {
        }
    }
}
