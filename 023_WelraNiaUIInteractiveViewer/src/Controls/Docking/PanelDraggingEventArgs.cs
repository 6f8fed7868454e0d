using System;

namespace WelraNia.UI.InteractiveViewer.Controls.Docking
{
    /// <summary>
    /// Defines the data for the event that is raised while a panel is being dragged.
    /// </summary>
    class PanelDraggingEventArgs : EventArgs
    {
        public PanelDraggingEventArgs(VRSControlGroupDockPanel panel, int x, int y)
        {
            NewX = x;
            NewY = y;
            Cancel = false;
            Panel = panel;
        }

        public VRSControlGroupDockPanel Panel { get; private set; }

        public int NewX { get; set; }

        public int NewY { get; set; }

        public bool Cancel { get; set; }

    }
}
