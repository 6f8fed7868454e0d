/*
 * Holds one caption button's tooltip text, skin element name, position, index and hover or pressed
 * state, and reports real state changes through StateChanged, which FormButtonGroup relays.
 */
using System;
using System.Linq;
using System.Drawing;

namespace WelraNia.UI.InteractiveViewer.Utils
{
    enum FormButtonState
    {
        Normal,
        MouseOver,
        MouseDown
    }

    class FormButtonInfo
    {
        private FormButtonState m_oState = FormButtonState.Normal;

        public FormButtonInfo(string tip, string skinElem)
        {
            ToolTip = tip;
            SkinElementName = skinElem;
        }

        public int Index { get; set; }

        public Rectangle ClientRectangle { get; set; }

        public FormButtonState State
        {
            get { return m_oState; }
            set
            {
                // Assigning the current value raises nothing, so handlers see only actual
                // transitions.
                if (m_oState != value)
                {
                    m_oState = value;
                    RaiseStateChangedEvent();
                }
            }
        }

        public string SkinElementName { get; set; }

        public int ImageIndex
        {
            // Frame of the skin element's image: Normal gives 0, MouseOver gives 1 and MouseDown
            // gives 2.
            get {
                if (State == FormButtonState.Normal) { return 0; }
                if (State == FormButtonState.MouseOver) { return 1; }
                return 2;
            }
        }

        public string ToolTip { get; set; }

        public bool IsHit(Point pnt)
        {
            // Rectangle.Contains counts the left and top edges but not the right and bottom ones,
            // so a button at (2,2) sized 18 is hit from 2 through 19.
            return ClientRectangle.Contains(pnt);
        }

        // Raise an event within the declaring class //
        public event EventHandler StateChanged;

        private void RaiseStateChangedEvent()
        {
            if (StateChanged != null)
            {
                StateChanged(this, EventArgs.Empty);
            }
        }
    }
}
