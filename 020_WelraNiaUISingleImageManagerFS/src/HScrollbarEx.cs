/*
 * Adapts a DevExpress horizontal scroll bar to IScrollBar, as the counterpart of the vertical
 * adapters beside it. Interface members pass through to the inherited control. Orientation is
 * fixed to horizontal, and Function is stored as given, so the designer's Fast setting is kept.
 * Dock is a two-step change that can be cancelled: DockChanging carries the old and new values and
 * can veto them, and only an accepted value is stored and announced through the inherited
 * DockChanged event.
 */
namespace WelraNia.UI.SingleImageManagerFS{
    using System;
    using System.Windows.Forms;
    using WelraNia.UI.Common.SingleImageViewer.Common;
    using DevExpress.XtraEditors;

    public class HScrollbarEx : DevExpress.XtraEditors.HScrollBar, IScrollBar
    {
        /// <summary>
        /// Holds the value the Dock property reports, starting at DockStyle.None. The designer's
        /// Dock = Bottom reaches this field because hScrollbarEx1 is typed HScrollbarEx. base.Dock
        /// is never assigned here.
        /// </summary>
        private DockStyle _dock;
        public new DockStyle Dock
        {
            get
            {
                return this._dock;
            }
            set
            {
                // Repeating the current value raises nothing. A real change raises DockChanging
                // first, then stores the value and raises DockChanged only if no handler set
                // Cancel. For example, None to Bottom is offered as (None, Bottom).
                if (this.Dock != value)
                {
                    var args = new ChangingEventArgs(this.Dock, value);
                    this.RaiseDockChangingEvent(args);

                    if (!args.Cancel)
                    {
                        // Stored before DockChanged is raised, so handlers that read Dock see the
                        // accepted value.
                        this._dock = value;
                        this.RaiseDockChangedEvent();
                    }
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="DockChanging"/>-Event.
        /// </summary>
        /// <param name="e">The event argument that holds the old and new value of the dock property.</param>
        protected void RaiseDockChangingEvent(ChangingEventArgs e)
        {
            // With no subscribers, nothing can set Cancel, and the setter goes on to store the
            // value.
            if (this.DockChanging != null)
            {
                // Raise event
                this.DockChanging(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="DockChanged"/>-Event.
        /// </summary>
        protected void RaiseDockChangedEvent()
        {
            // OnDockChanged fires the inherited DockChanged event, which is the event
            // IScrollBar.DockChanged subscribers are attached to.
            this.OnDockChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Occur's before the Dock property is changed.
        /// </summary>
        public new event ChangingEventHandler DockChanging;

        /// <summary>
        /// Returns the orientation of the scrollbar.
        /// </summary>
        public ScrollBarOrientation Orientation
        {
            get
            {
                return ScrollBarOrientation.Horizontal;
            }
        }

        /// <summary>
        /// A plain stored value with no effect inside this class; the designer sets it to Fast.
        /// </summary>
        public ScrollingFunction Function { get; set; }

        /// <summary>
        /// Interface subscriptions are attached to the inherited events, so IScrollBar listeners
        /// get the control's own DockChanged, ValueChanged and VisibleChanged notifications.
        /// </summary>
        event System.EventHandler IScrollBar.DockChanged
        {
            add
            {
                base.DockChanged += value;
            }
            remove
            {
                base.DockChanged -= value;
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
                base.VisibleChanged += value;
            }
            remove
            {
                base.VisibleChanged -= value;
            }
        }

        /// <summary>
        /// <see cref="Control.Visible"/>.
        /// </summary>
        bool IScrollBar.Visible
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

        /// <summary>
        /// <see cref="Control.Location"/>.
        /// </summary>
        System.Drawing.Point IScrollBar.Location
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

        /// <summary>
        /// <see cref="Control.Name"/>
        /// </summary>
        string IScrollBar.Name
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

        /// <summary>
        /// <see cref="Control.Size"/>
        /// </summary>
        System.Drawing.Size IScrollBar.Size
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

        /// <summary>
        /// <see cref="Control.TabIndex"/>.
        /// </summary>
        int IScrollBar.TabIndex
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
        /// <see cref="ScrollBarBase.Minimum"/>
        /// </summary>
        int IScrollBar.Minimum
        {
            // Write-only through IScrollBar; the bound can still be read from the inherited
            // Minimum.
            set
            {
                base.Minimum = value;
            }
        }

        /// <summary>
        /// <see cref="ScrollBarBase.Maximum"/>
        /// </summary>
        int IScrollBar.Maximum
        {
            // Write-only through IScrollBar, like Minimum.
            set
            {
                base.Maximum = value;
            }
        }

        /// <summary>
        /// <see cref="ScrollBarBase.LargeChange"/>
        /// </summary>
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

        /// <summary>
        /// <see cref="ScrollBarBase.SmallChange"/>
        /// </summary>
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

        /// <summary>
        /// <see cref="ScrollBarBase.Value"/>
        /// </summary>
        int IScrollBar.Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                // Passed on without clamping; the base scroll bar decides what happens to values
                // outside its range.
                base.Value = value;
            }
        }

        /// <summary>
        /// <see cref="Control.Height"/>
        /// </summary>
        int IScrollBar.Height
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

        int IScrollBar.Width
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
        /// <see cref="ScrollBarBase.BeginUpdate"/>
        /// </summary>
        void IScrollBar.BeginUpdate()
        {
            // Pair with IScrollBar.EndUpdate around a batch of range and value changes.
            base.BeginUpdate();
        }

        /// <summary>
        /// <see cref="ScrollBarBase.EndUpdate"/>
        /// </summary>
        void IScrollBar.EndUpdate()
        {
            base.EndUpdate();
        }
    }
}
