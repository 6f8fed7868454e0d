/*
 * Adapts the DevExpress horizontal scroll bar to the IScrollBar interface, mostly by forwarding
 * explicitly implemented members to the base control. Dock is replaced by a cancelable property: a
 * DockChanging event carrying the old and new values runs first, and only if no handler cancels is
 * the value stored and DockChanged raised, which IScrollBar.DockChanged subscribers receive.
 * Orientation is fixed to Horizontal, while Function is only stored for callers.
 */
using System;
using WelraNia.UI.Common.SingleImageViewer.Common;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WelraNia.UI.InteractiveViewer.Controls
{
    public class SIV_HScrollBar : DevExpress.XtraEditors.HScrollBar, IScrollBar
    {
        #region "Abstracted Properties"

        /// <summary>
        /// Holds the Dock value reported by this class; the setter below does not assign the base
        /// control's Dock.
        /// </summary>
        private DockStyle _dock;
        public DockStyle Dock
        {
            get
            {
                return this._dock;
            }
            set
            {
                // Assigning the current value raises neither event.
                if (this.Dock != value)
                {
                    // Old and new values are captured before any handler runs, e.g. Bottom to
                    // None, so a handler can compare them and set Cancel to keep the old value.
                    ChangingEventArgs _e = new ChangingEventArgs(this.Dock, value);
                    RaiseDockChangingEvent(_e);
                    if (_e.Cancel == false)
                    {
                        this._dock = value;
                        RaiseDockChangedEvent();
                    }
                }
            }
        }

        protected void RaiseDockChangingEvent(ChangingEventArgs e)
        {
            if (DockChanging != null)
                DockChanging(this, e);
        }

        protected void RaiseDockChangedEvent()
        {
            // OnDockChanged raises the base control's DockChanged event, which the
            // IScrollBar.DockChanged accessors forward to.
            this.OnDockChanged(EventArgs.Empty);
        }

        public event ChangingEventHandler DockChanging;

        #endregion "Abstracted Properties"

        #region "Abstracted Custom Properties"

        public ScrollBarOrientation Orientation
        {
            get { return ScrollBarOrientation.Horizontal; }
        }
       
        public ScrollingFunction Function
        {
            get;set;
        }

        #endregion "Abstracted Custom Properties"

        #region "Explicit Interface Implementation IScrollBar"

        /// <summary>
        /// The interface events map onto the base control's own events, so subscribing through
        /// IScrollBar or through the control gives the same notifications.
        /// </summary>
        event EventHandler IScrollBar.DockChanged
        {
            add { this.DockChanged += value; }
            remove { this.DockChanged -= value; }
        }

        event EventHandler IScrollBar.ValueChanged
        {
            add { this.ValueChanged += value; }
            remove { this.ValueChanged -= value; }
        }

        event EventHandler IScrollBar.VisibleChanged
        {
            add { this.VisibleChanged += value; }
            remove { this.VisibleChanged -= value; }
        }

        bool IScrollBar.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        System.Drawing.Point IScrollBar.Location
        {
            get
            {
                return this.Location;
            }
            set
            {
                this.Location = value;
            }
        }
        
        string IScrollBar.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }
        
        System.Drawing.Size IScrollBar.Size
        {
            get
            {
                return this.Size;
            }
            set
            {
                this.Size = value;
            }
        }

        int IScrollBar.TabIndex
        {
            get
            {
                return this.TabIndex;
            }
            set
            {
                this.TabIndex = value;
            }
        }
        
        /// <summary>
        /// Minimum and Maximum are write-only through IScrollBar; reading them
        /// needs the control's own properties.
        /// </summary>
        int IScrollBar.Minimum
        {
            set
            {
                base.Minimum = value;
            }
        }

        int IScrollBar.Maximum
        {
            set
            {
                base.Maximum = value;
            }
        }

        int IScrollBar.LargeChange
        {
            get
            {
                return base.LargeChange;
            }
            set
            {
                base.LargeChange = value;
            }
        }

        int IScrollBar.SmallChange
        {
            get
            {
                return base.SmallChange;
            }
            set
            {
                base.SmallChange = value;
            }
        }

        int IScrollBar.Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                base.Value = value;
            }
        }

        System.Int32 IScrollBar.Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        System.Int32 IScrollBar.Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        bool IScrollBar.Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        /// <summary>
        /// Calls must be paired with IScrollBar.EndUpdate, since both forward straight to the base
        /// control's BeginUpdate and EndUpdate.
        /// </summary>
        void IScrollBar.BeginUpdate()
        {
            base.BeginUpdate();
        }

        void IScrollBar.EndUpdate()
        {
            base.EndUpdate();
        }

        #endregion "Explicit Interface Implementation IScrollBar"
    }
}
