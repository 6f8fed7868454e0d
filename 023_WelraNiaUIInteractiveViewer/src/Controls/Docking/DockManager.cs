/*
 * Keeps one dock panel per control group type, lets panels float inside a host control or dock
 * into registered containers, and keeps floating panels inside the host's area minus its margins.
 * The host must be assigned through NoneDockContainer before any panel is requested, because new
 * panels are added to it and the anchor manager is built from it. Panel events drive the rest.
 * Dragging clamps the proposed position and undocks a docked panel as floating. Drag end tries
 * each registered container in turn, and resize, size and visibility changes re-clamp floating
 * panels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using WelraNia.Common;

namespace WelraNia.UI.InteractiveViewer.Controls.Docking
{

    internal class DockManager
    {
        /// <summary>
        /// One panel per group type, created on first request by GetDockPanel and reused after
        /// that; its event handlers are attached once, at creation.
        /// </summary>
        private Dictionary<ControlGroupType, VRSControlGroupDockPanel> m_oDockPanels
                                = new Dictionary<ControlGroupType, VRSControlGroupDockPanel>();

        /// <summary>
        /// Containers that panels may dock into; DockActivePanel asks them in the order they were
        /// registered.
        /// </summary>
        private List<VRSControlGroupDockContainer> m_oDockContainers = new List<VRSControlGroupDockContainer>();

        /// <summary>
        /// Rebuilt whenever the host changes, so anchor styles are computed against the current
        /// host.
        /// </summary>
        private AnchorStylesManager m_oAnchorMan;
        private Control m_oNoneDockContainer;

        /// <summary>
        /// The host's DisplayRectangle shrunk by the margins, used to clamp floating panels. Only
        /// UpdateNoneDockRect writes it, and that runs when the margins are set and when the host
        /// resizes.
        /// </summary>
        private Rectangle m_oNoneDockContainerRect;
        private Padding m_oNoneDockContainerMargins;

        #region Public Properties
        public Control NoneDockContainer
        {
            // The value must not be null, because the setter subscribes to its Resize event
            // directly. Assigning the same control again does nothing. A new control takes over
            // the Resize subscription from the old one and gets a new anchor manager.
            set
            {
                if (m_oNoneDockContainer != value)
                {
                    if(m_oNoneDockContainer != null)
                        m_oNoneDockContainer.Resize -= new EventHandler(m_oNoneDockContainer_Resize);

                    m_oNoneDockContainer = value;
                    m_oNoneDockContainer.Resize += new EventHandler(m_oNoneDockContainer_Resize);
                    m_oAnchorMan = new AnchorStylesManager(m_oNoneDockContainer);
                }
            }
            get
            {
                return m_oNoneDockContainer;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Creates panels lazily. The first call for a type builds a hidden panel in state None,
        /// wires its six events to this manager and adds it to the host, so NoneDockContainer must
        /// already be set. Later calls return the same instance.
        /// </summary>
        public VRSControlGroupDockPanel GetDockPanel(ControlGroupType groupType)
        {
            VRSControlGroupDockPanel oPanel = null;

            if (m_oDockPanels.Keys.Contains(groupType))
                oPanel = m_oDockPanels[groupType];
            else 
            {
                oPanel = new VRSControlGroupDockPanel();
                oPanel.Visible = false;
                oPanel.VRSControlGroupType = groupType;
                oPanel.State = DockPanelState.None;
                
                oPanel.PanelDragging += new EventHandler<PanelDraggingEventArgs>(panel_PanelDragging);
                oPanel.PanelDragEnd += new EventHandler(panel_DragEnd);
                oPanel.PanelActivated += new EventHandler(panel_PanelActivated);
                oPanel.SizeChanged +=new EventHandler(panel_SizeChanged);
                oPanel.VisibleChanged +=new EventHandler(panel_VisibleChanged);
                oPanel.PanelClosed+=new EventHandler(panel_PanelClosed);

                m_oDockPanels.Add(groupType, oPanel);

                NoneDockContainer.Controls.Add(oPanel);
            }

            return oPanel;
        }

        /// <summary>
        /// Floating panels come first, in dictionary order, followed by each registered container's
        /// panels in registration order. Docked panels are collected through their containers, and
        /// panels in state None appear only if a container reports them.
        /// </summary>
        public List<VRSControlGroupDockPanel> GetPanels()
        {
            List<VRSControlGroupDockPanel> oPanels = new List<VRSControlGroupDockPanel>();

            foreach (KeyValuePair<ControlGroupType, VRSControlGroupDockPanel> p in m_oDockPanels) 
            {
                if (p.Value.State == DockPanelState.Float)
                    oPanels.Add(p.Value);
            }

            foreach (VRSControlGroupDockContainer cnt in m_oDockContainers) 
            {
                foreach(VRSControlGroupDockPanel p1 in cnt.GetPanels(false))
                    oPanels.Add(p1);
            }

            return oPanels;
        }

        /// <summary>
        /// Returns the first visible panel still in state None, meaning it is shown in the host but
        /// is neither docked nor floating; returns null when there is none.
        /// </summary>
        public VRSControlGroupDockPanel GetCurrentAttachedPanel()
        {
            VRSControlGroupDockPanel oPanel = null;

            foreach (VRSControlGroupDockPanel p in m_oDockPanels.Values) 
            {
                if (p.Visible && p.State == DockPanelState.None ) 
                {
                    oPanel = p;
                    break;
                }
            }

            return oPanel;
        }

        /// <summary>
        /// Returns the first panel whose Activated flag is set, or null; panel_PanelActivated
        /// clears the flag on every other panel when one is activated.
        /// </summary>
        public VRSControlGroupDockPanel GetCurrentActivedPanel()
        {
            VRSControlGroupDockPanel oPanel = null;

            foreach (VRSControlGroupDockPanel p in m_oDockPanels.Values) 
            {
                if (p.Activated) 
                {
                    oPanel = p;
                    break;
                }
            }

            return oPanel;
        }

        public Padding NoneDockContainerMargins
        {
            get { return m_oNoneDockContainerMargins; }
            // Recomputes the clamping rectangle at once, so the new margins apply to the next drag
            // or refresh without waiting for a host resize; panels already placed are not moved
            // here.
            set
            {
                m_oNoneDockContainerMargins = value;
                UpdateNoneDockRect();
            }
        }

        /// <summary>
        /// Duplicate registrations are ignored, so each container is asked at most once per drag
        /// end.
        /// </summary>
        public void RegisterDockContainer(VRSControlGroupDockContainer container)
        {
            if (!m_oDockContainers.Contains(container)) 
            {
                m_oDockContainers.Add(container);
            }
        }

        /// <summary>
        /// Removing a container that was never registered changes nothing.
        /// </summary>
        public void UnRegisterDockContainer(VRSControlGroupDockContainer container)
        {
            if (m_oDockContainers.Contains(container))
            {
                m_oDockContainers.Remove(container);
            }
        }


        #endregion

        #region Public Service Subroutines

        /// <summary>
        /// With a null container nothing changes and false is returned. Otherwise the state is set
        /// to Docked before AddPanel, so the panel is already marked docked while the container
        /// places it at nDockIndex.
        /// </summary>
        public bool DoDockPanel(VRSControlGroupDockPanel dockPanel, VRSControlGroupDockContainer oDockContainer, int nDockIndex)
        {
            if (oDockContainer != null)
            {
                dockPanel.State = DockPanelState.Docked;
                oDockContainer.AddPanel(dockPanel, nDockIndex);
                return true;
            }

            return false;
        }
        #endregion

        #region Private Member Subroutines
        private void m_oNoneDockContainer_Resize(object sender, System.EventArgs e)
        {
            // The rectangle is recomputed first so the relocation below clamps against the new
            // size.
            UpdateNoneDockRect();

            // Panels are repositioned only while the host is at least its MinimumSize in both
            // dimensions. Passing false leaves anchors as they are, so they keep tracking the
            // resize.
            if(m_oNoneDockContainer.Size.Height >= m_oNoneDockContainer.MinimumSize.Height &&  m_oNoneDockContainer.Size.Width >= m_oNoneDockContainer.MinimumSize.Width)
            {
                foreach (VRSControlGroupDockPanel panel in m_oDockPanels.Values)
                {
                    RefreshPanelLocation(panel, false);
                }
            }
        }

        /// <summary>
        /// Example: DisplayRectangle (0, 0, 800, 600) with margins Left 10, Top 20, Right 30,
        /// Bottom 40 gives X 10, Y 20, Width 800 − 40 = 760 and Height 600 − 60 = 540. Without a
        /// host the previous rectangle is kept.
        /// </summary>
        private void UpdateNoneDockRect()
        {
            if (m_oNoneDockContainer != null)
            {
                m_oNoneDockContainerRect = m_oNoneDockContainer.DisplayRectangle;

                m_oNoneDockContainerRect.X += m_oNoneDockContainerMargins.Left;
                m_oNoneDockContainerRect.Y += m_oNoneDockContainerMargins.Top;
                m_oNoneDockContainerRect.Width -= m_oNoneDockContainerMargins.Left + m_oNoneDockContainerMargins.Right;
                m_oNoneDockContainerRect.Height -= m_oNoneDockContainerMargins.Top + m_oNoneDockContainerMargins.Bottom;
            }            
        }

        /// <summary>
        /// If no registered container accepts the dropped panel it stays floating, and its anchors
        /// are recomputed from the point where it was dropped.
        /// </summary>
        private void panel_DragEnd(object sender, EventArgs e)
        {
            if (!DockActivePanel((VRSControlGroupDockPanel)sender))
                UpdateAnchorStyles((Control)sender);
        }

        /// <summary>
        /// The anchor manager's layout is refreshed before the query, so the styles reflect the
        /// current host and panel positions.
        /// </summary>
        private void UpdateAnchorStyles(Control ctrl)
        {
            m_oAnchorMan.UpdateAnchorLayout();
            ctrl.Anchor = m_oAnchorMan.GetAnchorStyles(ctrl);
        }

        /// <summary>
        /// Showing, hiding or resizing a panel can push it past the allowed area, so it is
        /// re-clamped and its anchors recomputed; RefreshPanelLocation skips hidden panels.
        /// </summary>
        private void panel_VisibleChanged(object sender, EventArgs e)
        {            
            RefreshPanelLocation((VRSControlGroupDockPanel)sender, true);
        }
        
        private void panel_SizeChanged(object sender, EventArgs e)
        {
            RefreshPanelLocation((VRSControlGroupDockPanel)sender, true);
        }

        /// <summary>
        /// A docked panel is first taken out of its container and put back into the host. The state
        /// then becomes None in every case, so GetPanels stops listing a floating panel closed this
        /// way.
        /// </summary>
        private void panel_PanelClosed(object sender, EventArgs e)
        {
            VRSControlGroupDockPanel panel = (VRSControlGroupDockPanel)sender;
            if (panel.State == DockPanelState.Docked)
                UnDockActivePanel(panel, DockPanelState.None);
            panel.State = DockPanelState.None;            
        }

        /// <summary>
        /// Reuses the drag handler by proposing the panel's current position. The handler sets
        /// Cancel only when the panel sticks out, and only then is the corrected position applied.
        /// Docked panels are excluded, which also keeps the handler from undocking them.
        /// </summary>
        private void RefreshPanelLocation(VRSControlGroupDockPanel panel, bool bUpdateAnchors) 
        {
            if (panel.Visible && panel.State != DockPanelState.Docked) 
            {
                PanelDraggingEventArgs arg = new PanelDraggingEventArgs(panel, panel.Left, panel.Top);
                panel_PanelDragging(panel, arg);

                if (arg.Cancel)
                {
                    panel.Left = arg.NewX;
                    panel.Top = arg.NewY;
                }

                if (bUpdateAnchors)
                    UpdateAnchorStyles(panel);
            }
        }

        /// <summary>
        /// ClientRectangle starts at (0, 0), so offsetting it gives the panel's would-be bounds
        /// from its client size. Example with the area (10, 20, 760, 540), whose right edge is 770:
        /// a 200 × 100 panel proposed at (700, 5) gets NewX 770 − 200 = 570 and NewY 20. The right
        /// and bottom checks run last, so they win when the panel is larger than the area.
        /// </summary>
        private void panel_PanelDragging(object sender, PanelDraggingEventArgs e)
        {
            Rectangle oPanelRect = e.Panel.ClientRectangle;

            oPanelRect.Offset(e.NewX, e.NewY);

            if (!m_oNoneDockContainerRect.Contains(oPanelRect))
            {
                e.Cancel = true;
                
                if (oPanelRect.Left < m_oNoneDockContainerRect.Left)
                    e.NewX = m_oNoneDockContainerRect.Left;
                if (oPanelRect.Top < m_oNoneDockContainerRect.Top)
                    e.NewY = m_oNoneDockContainerRect.Top;
                if (oPanelRect.Right > m_oNoneDockContainerRect.Right)
                    e.NewX = m_oNoneDockContainerRect.Right - oPanelRect.Width;
                if (oPanelRect.Bottom > m_oNoneDockContainerRect.Bottom)
                    e.NewY = m_oNoneDockContainerRect.Bottom - oPanelRect.Height;
            }

            // Dragging a docked panel pulls it out of its container as a floating panel, whether
            // or not its position was clamped.
            if (e.Panel.State == DockPanelState.Docked)
                UnDockActivePanel(e.Panel, DockPanelState.Float);
        }

        /// <summary>
        /// The sender's own flag is not touched here; only the other panels are cleared.
        /// </summary>
        private void panel_PanelActivated(object sender, EventArgs e)
        {
            // deactivate other panels
            foreach( VRSControlGroupDockPanel p in m_oDockPanels.Values) 
            {
                if (p != (VRSControlGroupDockPanel)sender)
                    p.Activated = false;
            }
        }      

        /// <summary>
        /// Containers are asked in registration order, and the first to return an index of zero or
        /// more gets the panel. When none does, the container stays null and DoDockPanel returns
        /// false.
        /// </summary>
        private bool DockActivePanel(VRSControlGroupDockPanel dockPanel)
        {
            VRSControlGroupDockContainer oDockContainer = null;
            int nDockIndex = -1;

            foreach (VRSControlGroupDockContainer cnt in m_oDockContainers)
            {
                nDockIndex = cnt.GetDockablePanelIndex(dockPanel);
                if (nDockIndex >= 0)
                {
                    oDockContainer = cnt;
                    break;
                }
            }

            return DoDockPanel(dockPanel, oDockContainer, nDockIndex);
        }
	
        /// <summary>
        /// Does nothing for a panel without a container, and requires the panel to have a Parent.
        /// The screen position is taken while the panel is still in its container and converted to
        /// host coordinates after the move, so the panel keeps its place on screen.
        /// </summary>
        private void UnDockActivePanel(VRSControlGroupDockPanel dockPanel, DockPanelState newState)
        {
            if (dockPanel.DockContainer != null)
            {
                Point oDockPanelAbsoluteLocation = dockPanel.Parent.PointToScreen(dockPanel.Location);
                
                #region Call Suspund/Resume Layout
                // Host layout is suspended during removal, re-parenting and placement so it runs
                // once at the end; the finally block resumes it even if a step throws.
                NoneDockContainer.SuspendLayout();
                try
                {
                #endregion
                    // remove the panel from its container
                    dockPanel.DockContainer.RemovePanel(dockPanel);
                    //Restore width of Control
                    dockPanel.ResetWidth();
                
                    dockPanel.State = newState;
                    
                    // adjust control's location in coordinates related to container
                    oDockPanelAbsoluteLocation = NoneDockContainer.PointToClient(oDockPanelAbsoluteLocation);

                    NoneDockContainer.Controls.Add(dockPanel);

                    dockPanel.Location = oDockPanelAbsoluteLocation;

                    // Only a panel pulled out by dragging is activated; a panel undocked by
                    // closing is left as it is.
                    if (newState == DockPanelState.Float)
                    {
                        dockPanel.Activated = true;                
                    }

                #region Call Suspund/Resume Layout
                }
                finally
                {
                    NoneDockContainer.ResumeLayout();
                }
                #endregion
            }
        }
        #endregion
    }

    /// <summary>
    /// Pairs a Region with the anchor styles that apply to it; the constructor only stores both.
    /// </summary>
    internal struct RegionAnchorRef
    {
        public Region Region;
        public AnchorStyles AnchorStyles;

        public RegionAnchorRef(Region reg, AnchorStyles anchor)
        {
            AnchorStyles = anchor;
            Region = reg;
        }
    }
}
