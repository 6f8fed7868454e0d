/*
 * Adapts the vertical scroll bar control to the IScrollBar interface of the single-image viewer.
 * Most interface members are explicit pass-throughs to the matching base properties and events, so
 * the interface and the control share one state. Dock is the exception: it keeps its own value
 * behind a cancellable DockChanging step and then signals through the control's DockChanged event,
 * which the interface's DockChanged also exposes. Orientation is fixed to vertical, and
 * BeginUpdate/EndUpdate do nothing.
 */
using System;
using System.Windows.Forms;
using WelraNia.Common.UI;
using WelraNia.UI.Common.SingleImageViewer.Common;

namespace WelraNia.UI.InteractiveViewer.Controls
{
    public class VScrollBarEx : XtraVScrollBar, IScrollBar
    {
        #region member variables

        /// <summary>
        /// Interface-level dock value, starting at None. This class never writes the base control's
        /// Dock.
        /// </summary>
        private DockStyle _dock = DockStyle.None;
        /// <summary>
        /// Held only for callers of Function; nothing in this class reads it.
        /// </summary>
        private ScrollingFunction _func;

        #endregion

        #region IScrollBar Members

        public System.Windows.Forms.DockStyle Dock
        {
            get { return _dock; }
            set
            {
                // Assigning the current value raises nothing. Otherwise DockChanging receives the
                // old and new values; a handler that sets Cancel leaves _dock unchanged and
                // suppresses DockChanged.
                if (Dock != value)
                {
                    ChangingEventArgs e = new ChangingEventArgs(Dock, value);
                    RaiseDockChangingEvent(e);
                    if (!e.Cancel)
                    {
                        _dock = value;
                        RaiseDockChangedEvent();
                    }
                }
            }
        }

        /// <summary>
        /// Handlers run before the new value is stored, so reading Dock inside them still returns
        /// the old value.
        /// </summary>
        protected void RaiseDockChangingEvent(ChangingEventArgs e)
        {
            if (DockChanging != null)
            {
                DockChanging(this, e);
            }
        }

        protected void RaiseDockChangedEvent()
        {
            // OnDockChanged raises the control's DockChanged event, which is the event that
            // handlers added through IScrollBar.DockChanged are attached to.
            OnDockChanged(EventArgs.Empty);
        }

        public void BeginUpdate()
        {
            // This method is included only to provide synchronization with Scan-It's
            // IImageScrollbar interface. No actions are currently required.
        }

        public event ChangingEventHandler DockChanging;

        #endregion

        #region IScrollBar Properties

        /// <summary>
        /// Interface events forward to the control's own events, so a handler added through
        /// IScrollBar fires on the control's normal notifications.
        /// </summary>
        event System.EventHandler IScrollBar.DockChanged
        {
            add
            {
                this.DockChanged += value;
            }
            remove
            {
                this.DockChanged -= value;
            }
        }

        event System.EventHandler IScrollBar.ValueChanged
        {
            add
            {
                base.ValueChanged += value;
            }
            remove
            {
                base.ValueChanged -= value;
            }
        }


        event System.EventHandler IScrollBar.VisibleChanged
        {
            add
            {
                this.VisibleChanged += value;
            }
            remove
            {
                this.VisibleChanged -= value;
            }
        }

        /// <summary>
        /// Reading or writing these members through IScrollBar has the same effect as using the
        /// control's own properties directly.
        /// </summary>
        bool WelraNia.UI.Common.SingleImageViewer.Common.IScrollBar.Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

        System.Drawing.Point WelraNia.UI.Common.SingleImageViewer.Common.IScrollBar.Location
        {
            get
            {
                return base.Location;
            }
            set
            {
                base.Location = value;
            }
        }

        string WelraNia.UI.Common.SingleImageViewer.Common.IScrollBar.Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }

        System.Drawing.Size WelraNia.UI.Common.SingleImageViewer.Common.IScrollBar.Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                base.Size = value;
            }
        }

        int WelraNia.UI.Common.SingleImageViewer.Common.IScrollBar.TabIndex
        {
            get
            {
                return base.TabIndex;
            }
            set
            {
                base.TabIndex = value;
            }
        }


        /// <summary>
        /// Always vertical, whatever Dock holds.
        /// </summary>
        public WelraNia.UI.Common.SingleImageViewer.Common.ScrollBarOrientation Orientation
        {
            get { return WelraNia.UI.Common.SingleImageViewer.Common.ScrollBarOrientation.Vertical; }
        }

        public WelraNia.UI.Common.SingleImageViewer.Common.ScrollingFunction Function
        {
            get { return _func; }
            set { _func = value; }
        }

        int WelraNia.UI.Common.SingleImageViewer.Common.IScrollBar.LargeChange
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

        int WelraNia.UI.Common.SingleImageViewer.Common.IScrollBar.SmallChange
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

        int WelraNia.UI.Common.SingleImageViewer.Common.IScrollBar.Value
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

        int WelraNia.UI.Common.SingleImageViewer.Common.IScrollBar.Height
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

        int WelraNia.UI.Common.SingleImageViewer.Common.IScrollBar.Width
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

        bool WelraNia.UI.Common.SingleImageViewer.Common.IScrollBar.Enabled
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
        /// Callers may pair BeginUpdate with EndUpdate, but nothing is deferred: each change
        /// between them takes effect at once.
        /// </summary>
        public void EndUpdate()
        {
            // This method is included only to provide synchronization with Scan-It's
            // IImageScrollbar interface. No actions are currently required.
        }

        /// <summary>
        /// Maximum and Minimum give IScrollBar's range names to the base Max and Min values, with
        /// no conversion.
        /// </summary>
        public int Maximum
        {
            get
            {
                return Max;
            }
            set
            {
                Max = value;
            }
        }

        public int Minimum
        {
            get
            {
                return Min;
            }
            set
            {
                Min = value;
            }
        }
        #endregion

    }
}
