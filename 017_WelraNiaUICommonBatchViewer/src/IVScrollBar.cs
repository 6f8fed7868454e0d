/*
 * Declares the layout, range and value members of a Windows Forms scroll bar, together with its
 * ValueChanged event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelraNia.UI.Common.BatchViewer
{
    public interface IVScrollBar
    {
        // Properties
        Color BackColor { get; set; }
        DockStyle Dock { get; set; }
        Point Location { get; set; }
        string Name { get; set; }
        Size Size { get; set; }
        int TabIndex { get; set; }
        int Minimum { get; set; }
        int Maximum { get; set; }
        int LargeChange { get; set; }
        int SmallChange { get; set; }
        /// <summary>
        /// With a standard Windows Forms scroll bar behind this, user scrolling reaches at most
        /// Maximum - LargeChange + 1, so 100 and 10 give 91.
        /// </summary>
        Int32 Value { get; set; }

        // Events
        event EventHandler ValueChanged;
    }
}
