/*
 * Defines the scroll bar that the viewer's ScrollBarManager drives. The manager sets the range,
 * steps, value and visibility, and listens to ValueChanged to scroll the image when the user moves
 * the bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelraNia.UI.Common.SingleImageViewer.Common
{
    /// <summary>
    /// A scroll bar that the viewer's ScrollBarManager keeps in step with the image offsets.
    /// </summary>
    public interface IScrollBar
    {
        event ChangingEventHandler DockChanging;
        event EventHandler DockChanged;
        event EventHandler ValueChanged;
        event EventHandler VisibleChanged;

        DockStyle Dock { get; set; }
        ScrollBarOrientation Orientation { get; }
        ScrollingFunction Function { get; set; }
        bool Visible { get; set; }
        Point Location { get; set; }
        string Name { get; set; }
        Size Size { get; set; }
        int TabIndex { get; set; }
        /// <summary>
        /// Minimum and Maximum can only be set, because the manager writes the range and never
        /// reads it back.
        /// </summary>
        int Minimum { set; }
        int Maximum { set; }
        int LargeChange { get; set; }
        int SmallChange { get; set; }
        int Value { get; set; }
        int Height { get; set; }
        int Width { get; set; }
        bool Enabled { get; set; }

        /// <summary>
        /// The manager calls BeginUpdate and EndUpdate around its range and value changes so the
        /// bar can apply them as one update.
        /// </summary>
        void BeginUpdate();
        void EndUpdate();
    }
}
