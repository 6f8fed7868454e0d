/*
 * Draws a horizontal row of skinned buttons on a DevExpress user control and turns the owner's
 * mouse events into per-button states and click events. Add places each button to the right of the
 * previous one and widens the group rectangle, and the owner's Paint handler draws every button
 * with the skin image for its state. Mouse move, down, click, up and leave set each
 * FormButtonInfo's State, and changes to it are relayed as ButtonStateChanged. A click on a
 * hovered or pressed button raises ButtonClicked with that button's index, and tooltips wait on a
 * timer before they show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.Utils;


namespace WelraNia.UI.InteractiveViewer.Utils
{
    class ButtonEventArgs : EventArgs
    {
        public ButtonEventArgs(int btnIndex)
        {
            ButtonIndex = btnIndex;
        }
        public int ButtonIndex { get; set; }
    }

    class FormButtonGroup
    {
        public event EventHandler<ButtonEventArgs> ButtonStateChanged;
        public event EventHandler<ButtonEventArgs> ButtonClicked;
        private ToolTipController m_oToolTip;
        private Point m_MousePosition;
        /// <summary>
        /// Each group has its own timer, which delays that group's tooltip.
        /// </summary>
        private Timer m_timerDelayTip = new Timer();
        private FormButtonInfo m_oToolTipActiveButton = null;

        private List<FormButtonInfo> m_oButtons = new List<FormButtonInfo>();
        /// <summary>
        /// Bounding rectangle of the whole group in owner coordinates; Width, Height and Location
        /// read it, and Add widens it.
        /// </summary>
        private Rectangle m_clientRect = Rectangle.Empty;
        private int m_nPadding = 2;
        private Size m_nButtonSize = new Size(18, 18);

        /// <summary>
        /// The group keeps the owner's mouse and paint handlers from here on and never unhooks
        /// them.
        /// </summary>
        public FormButtonGroup(XtraUserControl owner)
        {
            m_oButtons = new List<FormButtonInfo>();

            owner.MouseClick += new MouseEventHandler(owner_MouseClick);
            owner.MouseDown += new MouseEventHandler(owner_MouseDown);
            owner.MouseUp += new MouseEventHandler(owner_MouseUp);
            owner.MouseLeave += new EventHandler(owner_MouseLeave);
            owner.MouseMove += new MouseEventHandler(owner_MouseMove);
            owner.Paint += new PaintEventHandler(owner_Paint);

            m_oToolTip = new ToolTipController();
            m_oToolTip.ToolTipType = ToolTipType.SuperTip;
            m_oToolTip.InitialDelay = 100;
            m_oToolTip.ReshowDelay = 100;
            m_oToolTip.AutoPopDelay = 3000;

            m_timerDelayTip.Enabled = false;
            m_timerDelayTip.Interval = 1000;
            m_timerDelayTip.Tick += new EventHandler(m_timerDelayTip_Tick);
        }

        private void RaiseButtonStateChangedEvent(ButtonEventArgs e)
        {
            if (ButtonStateChanged != null)
            {
                ButtonStateChanged(this, e);
            }
        }

        public void RaiseButtonClickedEvent(ButtonEventArgs e)
        {
            if (ButtonClicked != null)
            {
                ButtonClicked(this, e);
            }
        }

        public List<FormButtonInfo> Buttons
        {
            get { return m_oButtons; }
        }

        /// <summary>
        /// Only buttons added after a change use the new size or padding; buttons already added
        /// keep their rectangles.
        /// </summary>
        public Size ButtonSize
        {
            get { return m_nButtonSize; }
            set { m_nButtonSize = value; }
        }

        public int Padding
        {
            get { return m_nPadding; }
            set { m_nPadding = value; }
        }

        public int Width
        {
            get { return m_clientRect.Width; }
        }

        public int Height
        {
            get { return m_clientRect.Height; }
        }

        public Point Location
        {
            get { return m_clientRect.Location; }
            // Moves every button by the same offset as the group; for example, moving from (0,0)
            // to (100,5) shifts the first button from (2,2) to (102,7).
            set 
            {
                int dx = value.X - m_clientRect.X;
                int dy = value.Y - m_clientRect.Y;
                foreach(FormButtonInfo button in Buttons)
                {
                    Rectangle rect = button.ClientRectangle;
                    rect.Offset(dx,dy);
                    button.ClientRectangle = rect;
                }
                m_clientRect.Offset(dx, dy);
            }
        }

        public void Add(FormButtonInfo button)
        {
            button.StateChanged += new EventHandler(button_StateChanged);
            // Index is the count before adding, so indexes run 0, 1, 2 in the order of adding, and
            // these are the values ButtonClicked reports.
            button.Index = m_oButtons.Count;

            // With the default padding 2 and size 18, the first Add makes the group 22 by 22 and
            // puts its button at (2,2); the second widens the group to 42 and places its button at
            // (22,2).
            if (Buttons.Count == 0)
            {
                m_clientRect = new Rectangle(0, 0, m_nPadding, (2 * m_nPadding) + ButtonSize.Height);
            }
            m_clientRect.Width += ButtonSize.Width + Padding;
            button.ClientRectangle = new Rectangle(m_clientRect.Right - ButtonSize.Width - Padding, m_clientRect.Top + Padding, ButtonSize.Width, ButtonSize.Height);
            m_oButtons.Add(button);
        }

        private void owner_Paint(object sender, PaintEventArgs e)
        {
            // Assumes the sender is an XtraUserControl, whose LookAndFeel supplies the skin, and
            // ImageIndex picks the frame of the skin element's image for the button's state. The
            // group never invalidates the owner itself, so new states appear only when the owner
            // next paints.
            var skin = FormSkins.GetSkin((sender as XtraUserControl).LookAndFeel);
            GraphicsCache cache = new GraphicsCache(e.Graphics);
            foreach (FormButtonInfo button in Buttons)
            {
                SkinElementInfo info = new SkinElementInfo(skin[button.SkinElementName]);
                info.Bounds = button.ClientRectangle;
                info.ImageIndex = button.ImageIndex;
                ObjectPainter.DrawObject(cache, SkinElementPainter.Default, info);
            }
            cache.Dispose();
        }

        private void owner_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_clientRect.Contains(e.Location))
            {
                // Saved in screen coordinates so the delayed tooltip appears where the pointer was
                // at its last move inside the group.
                m_MousePosition = (sender as Control).PointToScreen(e.Location);

                FormButtonInfo selectedButton = null;
                foreach (FormButtonInfo button in m_oButtons)
                {
                    if (button.IsHit(e.Location))
                    {
                        selectedButton = button;
                        break;
                    }
                }

                foreach (FormButtonInfo button in m_oButtons)
                {
                    if ((selectedButton != null) && ((object)button == (object)selectedButton))
                    {
                        // Only entering a button restarts the tooltip, and further moves over the
                        // same button leave it alone; a button with the same tooltip text as the
                        // active one keeps the pending or shown tip.
                        if (button.State != FormButtonState.MouseOver)
                        {
                            button.State = FormButtonState.MouseOver;
                            if ((m_oToolTipActiveButton == null) || (!m_oToolTipActiveButton.ToolTip.Equals(button.ToolTip)))
                            {
                                HideToolTip();
                                ShowToolTip(button);
                            }
                        }
                    }
                    else
                    {
                        button.State = FormButtonState.Normal;
                    }
                }
            }
            else
            {           
                // Leaving the group rectangle hides the tip and resets button states.
                foreach (FormButtonInfo button in m_oButtons)
                {
                    button.State = FormButtonState.Normal;
                }
                HideToolTip();
            }
        }

        private void owner_MouseLeave(object sender, EventArgs e)
        {
            foreach (FormButtonInfo button in m_oButtons)
            {
                button.State = FormButtonState.Normal;
            }
            HideToolTip();
        }

        private void owner_MouseUp(object sender, MouseEventArgs e)
        {
            foreach (FormButtonInfo button in m_oButtons)
            {
                if (button.State == FormButtonState.MouseDown)
                {
                    button.State = FormButtonState.Normal;
                    break;
                }
            }
        }

        private void owner_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_clientRect.Contains(e.Location))
            {
                FormButtonInfo hit = null;
                foreach (FormButtonInfo button in m_oButtons)
                {
                    // The pressed button is the one the last move already marked MouseOver, not
                    // the result of a fresh hit test.
                    if (button.State == FormButtonState.MouseOver)
                    {
                        hit = button;
                        HideToolTip();
                        break;
                    }
                }

                foreach (FormButtonInfo button in m_oButtons)
                {
                    if ((hit != null) && ((object)button == (object)hit))
                    {
                        button.State = FormButtonState.MouseDown;
                    }
                    else
                    {
                        button.State = FormButtonState.Normal;
                    }
                }
            }
        }

        /// <summary>
        /// Windows Forms raises MouseClick before MouseUp, so the pressed button is still in
        /// MouseDown here; every button in MouseDown or MouseOver is reset and reported.
        /// </summary>
        private void owner_MouseClick(object sender, MouseEventArgs e)
        {
            foreach (FormButtonInfo button in m_oButtons)
            {
                if ((button.State == FormButtonState.MouseDown) ||
                    (button.State == FormButtonState.MouseOver))
                {
                    button.State = FormButtonState.Normal;
                    RaiseButtonClickedEvent(new ButtonEventArgs(button.Index));
                }
            }
        }

        private void button_StateChanged(object sender, EventArgs e)
        {
            RaiseButtonStateChangedEvent(new ButtonEventArgs((sender as FormButtonInfo).Index));
        }

        /// <summary>
        /// Only arms the one-second timer, and the hint itself appears on its tick.
        /// </summary>
        private void ShowToolTip(FormButtonInfo button)
        {
            m_oToolTipActiveButton = button;
            m_timerDelayTip.Enabled = true;
        }

        private void HideToolTip()
        {
            m_timerDelayTip.Enabled = false;

            m_oToolTipActiveButton = null;
            m_oToolTip.HideHint();
        }

        /// <summary>
        /// Shows the hint once below the saved pointer position, then stops the timer so it doesn't
        /// repeat.
        /// </summary>
        void m_timerDelayTip_Tick(object sender, EventArgs e)
        {
            if (m_oToolTipActiveButton != null)
            {
                m_oToolTip.ShowHint(m_oToolTipActiveButton.ToolTip, string.Empty, ToolTipLocation.BottomCenter, m_MousePosition);
            }

            m_timerDelayTip.Enabled = false;
        }
    }
}
