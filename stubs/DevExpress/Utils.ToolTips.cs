/*
 * Stand-in for the tool tip types of DevExpress.Utils: what a ToolTipController asks its owner
 * for the object under the mouse pointer, and the tip it gets back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum ToolTipType { Default, Standard, SuperTip }

    /// <summary>
    /// Only six of the DevExpress tool tip locations are given here; the library also has others,
    /// such as BottomLeft and LeftCenter.
    /// </summary>
    public enum ToolTipLocation { Default, BottomRight, RightCenter, RightTop, TopCenter, BottomCenter }

    public enum ToolTipIconType { None, Information, Warning, Error }

    public enum DefaultBoolean { True, False, Default }

    public enum FormatType { None, Numeric, DateTime, Custom }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }

        public string FormatString { get; set; } = string.Empty;

        public IFormatProvider Format { get; set; }
    }

    /// <summary>What a tool tip controller is asked to show, and how.</summary>
    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public object SelectedObject { get; set; }
        public string Title { get; set; }
        public string ToolTip { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public ToolTipIconType IconType { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public bool AutoHide { get; set; } = true;
        public bool Rounded { get; set; }
        public bool ShowBeak { get; set; }

        public SuperToolTip SuperTip { get; set; }

        public object SelectedControl { get; set; }
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo()
        {
        }

        public ToolTipControlInfo(object obj, string text)
        {
            Object = obj;
            Text = text;
        }

        public object Object { get; set; }

        public string Text { get; set; }

        public ToolTipType ToolTipType { get; set; }

        public SuperToolTip SuperTip { get; set; }

        public Point ToolTipPosition { get; set; }

        public int Interval { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point controlMousePosition)
        {
            SelectedControl = control;
            ControlMousePosition = controlMousePosition;
        }

        public Control SelectedControl { get; private set; }

        public Point ControlMousePosition { get; private set; }

        public ToolTipControlInfo Info { get; set; }
    }
}
