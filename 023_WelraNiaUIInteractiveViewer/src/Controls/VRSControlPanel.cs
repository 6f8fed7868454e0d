/*
 * Hosts a dock container of control groups and a bar of OK/Cancel/Train disposition buttons inside
 * a captioned group box, and can also act as a collapsible "more" panel. UpdateLayout recomputes
 * all visual state from IsMorePanel, Expanded and ShowDispositionButtons: caption position, font,
 * text and tooltip, child visibility, panel width and dock container height. Property setters,
 * resizing, becoming visible, clicking the collapsed caption, the close button and panel
 * activation all lead to UpdateLayout. Only a more panel can collapse, shrinking to a caption
 * strip on the edge it is docked to.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WelraNia.UI.InteractiveViewer.Modes;
using Res = WelraNia.UI.InteractiveViewer.Properties.Resources;

namespace WelraNia.UI.InteractiveViewer.Controls
{
    internal partial class VRSControlPanel : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Default width of a freshly built dock container, read once in the constructor. It is
        /// used as the content width whenever the panel is expanded.
        /// </summary>
        private int m_nDockContainerWidth;
        /// <summary>
        /// Both caption fonts belong to this panel, are reused by every layout pass, and are
        /// disposed in Dispose.
        /// </summary>
        private readonly Font m_expandedCaptionFont = new Font("Tahoma", 10F, FontStyle.Bold);
        private readonly Font m_collapsedCaptionFont = new Font("Tahoma", 9F, FontStyle.Bold);

        public VRSControlPanel()
        {
            InitializeComponent();

            using (var dockContainer = new WelraNia.UI.InteractiveViewer.Controls.Docking.VRSControlGroupDockContainer())
            {
                m_nDockContainerWidth = dockContainer.Width;
            }

            Width = CalcControlWidth();

            UpdateLayout();
        }

        /// <summary>
        /// Collects the mode's OK, Cancel and Train buttons in that order, drops any the mode
        /// lacks, and passes the rest to the bar. A mode without a Train button yields two buttons.
        /// mode must not be null.
        /// </summary>
        public void UpdateDispositionButtonsBar(ModeInfo mode)
        {
            List<ButtonManager> buttons = new List<ButtonManager>();

            buttons.Add(mode.OkButton);
            buttons.Add(mode.CancelButton);
            buttons.Add(mode.TrainButton);
            buttons.RemoveAll(button => button == null);

            ButtonsBar.Initialize(buttons);
        }

        private bool m_bIsMorePanel;
        private bool m_bIsExpanded = true;
        private bool m_bShowButtons = true;

        public bool ShowDispositionButtons
        {
            get
            {
                return m_bShowButtons;
            }

            // The bar's visibility is set here directly because UpdateLayout only touches it while
            // this flag is true. With false, the bar stays hidden even when the panel is expanded.
            set
            {
                m_bShowButtons = value;

                ButtonsBar.Visible = value;

                UpdateLayout();
            }
        }

        public bool IsMorePanel
        {
            get
            {
                return m_bIsMorePanel;
            }

            set
            {
                m_bIsMorePanel = value;

                // Leaving more-panel mode forces the stored flag back to expanded, so turning the
                // mode on again starts expanded.
                if (!value) m_bIsExpanded = true;

                UpdateLayout();

                Point pt = DockPanelContainer.lblInstruction.Location;
                // Centres the instruction label vertically in the dock container, then raises it
                // by half the bar height for a more panel. With a container 400 high, a label 20
                // high and a bar 60 high, Y is 190, or 160 for a more panel.
                pt.Y = (DockPanelContainer.Height - DockPanelContainer.lblInstruction.Height) / 2;
                
                if (value)
                {
                    pt.Y -= ButtonsBar.Height/2;
                }

                DockPanelContainer.lblInstruction.Location = pt;
            }
        }

        [Localizable(true)]
        public bool Expanded
        {
            // A normal panel always reports expanded and ignores assignments; only a more panel
            // stores and applies the flag.
            get
            {
                if (!IsMorePanel) return true;

                return m_bIsExpanded;
            }

            set
            {
                if (!IsMorePanel) return;

                m_bIsExpanded = value;

                UpdateLayout();
            }
        }

        /// <summary>
        /// Reentrancy guard: UpdateLayout sets Width, which raises Resize, whose handler calls
        /// UpdateLayout again. This flag makes that nested call return at once.
        /// </summary>
        private bool UpdatingLayout { get; set; }

        [Browsable(true)]
        public event EventHandler<ButtonClickedEventArgs> DispositionButtonClicked;

        private void ButtonsBar_ButtonClicked(object sender, ButtonClickedEventArgs e)
        {
            if (DispositionButtonClicked != null) DispositionButtonClicked(sender, e);
        }

        private void btnClosePanel_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            Expanded = false;
        }

        private void UpdateLayout()
        {
            if (UpdatingLayout) return;

            SuspendLayout();
            VRSControlsGroup.SuspendLayout();
            DockPanelContainer.SuspendLayout();

            UpdatingLayout = true;

            try
            {
                if (Expanded)
                {
                    VRSControlsGroup.CaptionLocation = DevExpress.Utils.Locations.Top;
                    VRSControlsGroup.AppearanceCaption.Font =
                                        m_expandedCaptionFont;

                    tipController.SetToolTip(VRSControlsGroup, null);
                    
                    // An expanded more panel shows an empty caption plus the close button. The
                    // normal panel shows the centred title.
                    if (IsMorePanel)
                    {
                        VRSControlsGroup.Text = string.Empty;
                        VRSControlsGroup.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                    }
                    else
                    {
                        VRSControlsGroup.Text = Res.VRSControls_Title;
                        VRSControlsGroup.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                    }
                }
                else
                {
                    // When collapsed, the caption moves to the edge that matches Dock: Right,
                    // Left, Bottom, or Top for anything else. The panel shows the collapsed title
                    // and tooltip, and a click on it expands the panel.
                    if (Dock == DockStyle.Right)
                    {
                        VRSControlsGroup.CaptionLocation = DevExpress.Utils.Locations.Right;
                        VRSControlsGroup.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                    }
                    else if (Dock == DockStyle.Left)
                    {
                        VRSControlsGroup.CaptionLocation = DevExpress.Utils.Locations.Left;
                        VRSControlsGroup.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    }
                    else if (Dock == DockStyle.Bottom)
                    {
                        VRSControlsGroup.CaptionLocation = DevExpress.Utils.Locations.Bottom;
                        VRSControlsGroup.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                    }
                    else
                    {
                        VRSControlsGroup.CaptionLocation = DevExpress.Utils.Locations.Top;
                        VRSControlsGroup.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                    }

                    VRSControlsGroup.AppearanceCaption.Font =
                                        m_collapsedCaptionFont;
                    VRSControlsGroup.Text = Res.MoreVRSControls_CollapsedPanel_Title;
                    tipController.SetToolTip(VRSControlsGroup, Res.MoreVRSControls_CollapsedPanel_Tip);
                }

                btnClosePanel.Visible = Expanded && IsMorePanel;

                DockPanelContainer.Visible = Expanded;

                if (ShowDispositionButtons)
                {
                    ButtonsBar.Visible = this.Expanded;
                }

                // The dock container fills the group's display height less 3 pixels, and also less
                // the bar height while the bar shows. With a display height of 500 and a bar 40
                // high, it gets 457.
                Width = CalcControlWidth();

                if (ButtonsBar.Visible)
                {
                    DockPanelContainer.Height = VRSControlsGroup.DisplayRectangle.Height -
                        ButtonsBar.Height - 3;
                }
                else
                {
                    DockPanelContainer.Height = VRSControlsGroup.DisplayRectangle.Height - 3;
                }
            }
            finally
            {
                // Layouts resume innermost first, and the guard is cleared before Refresh even if
                // a step above throws.
                DockPanelContainer.ResumeLayout();
                VRSControlsGroup.ResumeLayout();
                ResumeLayout();
                UpdatingLayout = false;
                Refresh();
            }
        }

        private void VRSControlsGroup_MouseEnter(object sender, EventArgs e)
        {
            if (IsMorePanel && !Expanded)
            {
                // The hover highlight applies only to a collapsed more panel. Leaving turns
                // UseForeColor off rather than restoring a saved colour.
                VRSControlsGroup.AppearanceCaption.Options.UseForeColor = true;
                VRSControlsGroup.AppearanceCaption.ForeColor = Color.LightGray;
            }
        }

        private void VRSControlsGroup_MouseLeave(object sender, EventArgs e)
        {
            if (IsMorePanel && !Expanded)
            {
                VRSControlsGroup.AppearanceCaption.Options.UseForeColor = false;
            }
        }

        private void VRSControlsGroup_Click(object sender, EventArgs e)
        {
            if (IsMorePanel && !Expanded)
            {
                Expanded = true;
            }
        }

        /// <summary>
        /// Expanded, the base width is the dock container's default width. Collapsed, it is the
        /// group's width to the right of its display area, less 2. The horizontal paddings of the
        /// dock container, the group and this panel are then added, plus 2; for example, a default
        /// width of 250 with all paddings 0 gives 252.
        /// </summary>
        private int CalcControlWidth()
        {
            int nWidth;

            if (Expanded)
            {
                nWidth = m_nDockContainerWidth;
            }
            else
            {
                nWidth = VRSControlsGroup.Width - VRSControlsGroup.DisplayRectangle.Left -
                            VRSControlsGroup.DisplayRectangle.Width - 2;
            }

            return nWidth +
                DockPanelContainer.Padding.Left + DockPanelContainer.Padding.Right +
                VRSControlsGroup.Padding.Left + VRSControlsGroup.Padding.Right +
                Padding.Left + Padding.Right + 2;
        }

        private void VRSControlPanel_Resize(object sender, EventArgs e)
        {
            UpdateLayout();
        }

        private void DockPanelContainer_PanelActivated(object sender, EventArgs e)
        {
            if (!Expanded)
            {
                Expanded = true;
            }
        }

        private void VRSControlPanel_VisibleChanged(object sender, EventArgs e)
        {
            // Acts only on becoming visible: it reruns the layout and moves a visible bar to the
            // front of its siblings in the group box.
            if (base.Visible)
            {
                UpdateLayout();

                if (ButtonsBar.Visible) ButtonsBar.BringToFront();
            }
        }

        /// <summary>
        /// Handlers are detached first. The fonts are disposed last, after base.Dispose has torn
        /// down the group box whose caption still refers to them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.Resize -= new EventHandler(VRSControlPanel_Resize);
            this.VisibleChanged -= new EventHandler(VRSControlPanel_VisibleChanged);

            ButtonsBar.ButtonClicked -= new EventHandler<ButtonClickedEventArgs>(ButtonsBar_ButtonClicked);

            DockPanelContainer.PanelActivated -= new EventHandler(DockPanelContainer_PanelActivated);

            btnClosePanel.ButtonClick -= new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(btnClosePanel_ButtonClick);

            VRSControlsGroup.MouseEnter -= new EventHandler(VRSControlsGroup_MouseEnter);
            VRSControlsGroup.Click -= new EventHandler(VRSControlsGroup_Click);
            VRSControlsGroup.MouseLeave -= new EventHandler(VRSControlsGroup_MouseLeave);

            // Clean up any resources being used.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (disposing)
            {
                m_expandedCaptionFont.Dispose();
                m_collapsedCaptionFont.Dispose();
            }
        }
    }
}
