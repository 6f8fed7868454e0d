using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace WelraNia.UI.InteractiveViewer.Controls.Docking
{
    partial class VRSControlGroupDockContainer : XtraUserControl
    {
        int m_nDockPanelWidth;
        int m_nDockPanelCompactWidth;

        #region Events

        event EventHandler m_PanelActivated;

        [Browsable(true)]
        public event EventHandler PanelActivated
        {
            add
            {
                m_PanelActivated += value;
            }
            remove
            {
                m_PanelActivated -= value;
            }
        }        

        private void RaisePanelActivatedEvent()
        {
            if (m_PanelActivated != null)
            {
                m_PanelActivated(this, EventArgs.Empty);
            }
        }
        #endregion
        Padding m_oPanelPadding = new Padding(1, 2, 1, 2);
        public VRSControlGroupDockContainer()
        {
            InitializeComponent();
            m_nDockPanelWidth = new VRSControlGroupDockPanel().Width;
            m_nDockPanelCompactWidth = m_nDockPanelWidth - SystemInformation.VerticalScrollBarWidth;
            this.Width = m_nDockPanelWidth  + this.Margin.Left + this.Margin.Right;

            lblInstruction.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            lblInstruction.AutoSizeMode = LabelAutoSizeMode.Vertical;
            lblInstruction.AutoEllipsis = true;
            lblInstruction.Text = Properties.Resources.VRSControls_Dock_Items_Indicator;
            lblInstruction.Left = 0;
            lblInstruction.Width = m_nDockPanelWidth;
        }

        /// <summary>
        /// Gets the list of panels docked in the container.
        /// </summary>
        /// <param name="bVisibleOnly">Indicates whether to include only the panels that are currently visible.</param>
        /// <returns>List of docked panels</returns>
        public System.Collections.Generic.List<VRSControlGroupDockPanel> GetPanels(bool bVisibleOnly)
        {
            System.Collections.Generic.List<VRSControlGroupDockPanel> listOfPanels = new System.Collections.Generic.List<VRSControlGroupDockPanel>();
            for (int i = 0; i < MainLayout.Controls.Count; i++ )
            {
                Control control = MainLayout.Controls[i];
                if (control is VRSControlGroupDockPanel)
                {
                    if (control.Visible || !bVisibleOnly)
                        listOfPanels.Add((VRSControlGroupDockPanel)control);
                }
            }
            return listOfPanels;
        }

        /// <summary>
        /// Adds the panel to the list of docked panels.
        /// </summary>
        /// <param name="panel">Panel to dock</param>
        /// <param name="index">Panel index in the list</param>
        public void AddPanel(VRSControlGroupDockPanel panel, int index)
        {

            this.SuspendLayout();
            MainLayout.SuspendLayout();

            try
            {
                if (panel.Parent != null)
                    panel.Parent.Controls.Remove(panel);

                MainLayout.Controls.Add(panel);
                MainLayout.Controls.SetChildIndex(panel, index);

                panel.DockContainer = this;

                panel.PanelActivated += new EventHandler(panel_PanelActivated);
                
                panel.Margin = m_oPanelPadding;

            }
            finally
            {
                MainLayout.ResumeLayout();
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Removes the panel from the list of docked panels.
        /// </summary>
        /// <param name="panel">Panel to remove</param>
        public void RemovePanel(VRSControlGroupDockPanel panel)
        {
            this.SuspendLayout();
            MainLayout.SuspendLayout();

            try
            {
                MainLayout.Controls.Remove(panel);

                panel.PanelActivated -= new EventHandler(panel_PanelActivated);

                panel.DockContainer = null;
            }
            finally
            {
                MainLayout.ResumeLayout();
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Gets the index at which the panel would be docked in the list of docked panels.
        /// </summary>
        /// <param name="panel">Panel being docked</param>
        /// <returns>Index in the list, or -1 if the panel is not over the container</returns>
        public int GetDockablePanelIndex(VRSControlGroupDockPanel panel)
        {
            int nIndex = 0;

            if (!this.Visible)
                return -1;

            Point panelCenter = new Point(panel.Width / 2, panel.Height / 2);
            panelCenter = panel.PointToScreen(panelCenter);

            Point pointTest = new Point(panelCenter.X, Control.MousePosition.Y);

            Point pointTest2 = ScrollablePanel.PointToClient(pointTest);

            if (!ScrollablePanel.ClientRectangle.Contains(pointTest2))
            {
                pointTest = panelCenter;
                pointTest2 = ScrollablePanel.PointToClient(pointTest);
                if (!ScrollablePanel.ClientRectangle.Contains(pointTest2))
                {
                    return -1;
                }
            }

            Point point = MainLayout.PointToClient(pointTest);

            foreach (Control control in MainLayout.Controls)
            {
                if (control.Visible && control is VRSControlGroupDockPanel)
                {
                    int nPanelCenter = control.Top + (control.Height / 2);
                    if (point.Y < nPanelCenter)
                        break;

                    nIndex++;
                }
                else
                {
                    nIndex++;
                }
            }
            return nIndex;
        }

        private void MainLayout_ClientSizeChanged(object sender, EventArgs e)
        {
            CalcPanelsWidth();
        }

        /// <summary>
        /// Calculate the width of each docked panel.
        /// 
        /// The width of panel is set to account for vertical scrollbar only when there is a vertical scrollbar. 
        /// This method is called when the client size of the layout changes.
        /// </summary>
        private void CalcPanelsWidth()
        {
            ScrollablePanel.HorizontalScroll.Visible = false;
            MainLayout.SuspendLayout();
            try
            {
                bool bHasScrollbar = MainLayout.ClientSize.Height > ScrollablePanel.ClientSize.Height;
                foreach (VRSControlGroupDockPanel panel in GetPanels(false))
                {
                    panel.SetWidth(bHasScrollbar ? m_nDockPanelCompactWidth : m_nDockPanelWidth);
                }
            }
            finally
            {
                MainLayout.ResumeLayout();
                this.Refresh();
            }
        }

        /// <summary>
        /// Handles PanelActivated event of each panel in the collection of panels.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void panel_PanelActivated(object sender, EventArgs e)
        {
            RaisePanelActivatedEvent();

            ScrollablePanel.ScrollControlIntoView(((Control)sender));
        }

        protected override void Dispose(bool disposing)
        {
            MainLayout.ClientSizeChanged -= new EventHandler(MainLayout_ClientSizeChanged);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
