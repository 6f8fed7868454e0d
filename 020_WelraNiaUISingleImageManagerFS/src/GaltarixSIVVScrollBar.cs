/*
 * Adapts a DevExpress vertical scroll bar to the IScrollBar interface, so the viewer's scroll bar
 * logic can drive it like the other scroll bars here. The explicit interface members pass straight
 * through to the inherited control. Dock is replaced by a two-step change that can be cancelled:
 * listeners on DockChanging see the old and new value and may veto it, and only an accepted change
 * fires DockChanged. Orientation is fixed to vertical and Function is a constant, so callers
 * cannot switch this bar to another scrolling mode.
 */
namespace WelraNia.UI.SingleImageManagerFS
{
    using System;
    using System.Windows.Forms;
    using WelraNia.UI.Common.SingleImageViewer.Common;
    using DevExpress.XtraEditors;

    public class GaltarixSIVVScrollBar : DevExpress.XtraEditors.VScrollBar, IScrollBar
    {
        /// <summary>
        /// Backing value for the hiding Dock property, starting at DockStyle.None, the enum's zero
        /// value. The setter writes only here and never assigns base.Dock, so the docking that
        /// WinForms lays the control out by is not changed through this property.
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
                // Setting the current value does nothing: assigning Right while already Right
                // raises neither event. For a change such as None to Right, DockChanging gets
                // (None, Right); if a handler sets Cancel, _dock stays None and DockChanged is not
                // raised.
                if (this.Dock != value)
                {
                    var args = new ChangingEventArgs(this.Dock, value);
                    this.RaiseDockChangingEvent(args);

                    if (!args.Cancel)
                    {
                        // Stored before DockChanged is raised, so handlers that read Dock already
                        // see the new value.
                        this._dock = value;
                        this.RaiseDockChangedEvent();
                    }
                }
            }
        }

        /// <summary>
        /// Occur's before the Dock property is changed.
        /// </summary>
        public new event ChangingEventHandler DockChanging;

        /// <summary>
        /// Raises the <see cref="DockChanging"/>-Event.
        /// </summary>
        /// <param name="e">The event argument that holds the old and new value of the dock property.</param>
        protected void RaiseDockChangingEvent(ChangingEventArgs e)
        {
            // With no subscribers, no handler can set Cancel on the arguments.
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
            // Goes through OnDockChanged so the inherited DockChanged event fires, which is the
            // event that IScrollBar.DockChanged subscribers are attached to below.
            this.OnDockChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Returns the orientation of the scrollbar.
        /// </summary>
        public ScrollBarOrientation Orientation
        {
            get
            {
                return ScrollBarOrientation.Vertical;
            }
        }

        /// <summary>
        /// Not used!
        /// </summary>
        public ScrollingFunction Function
        {
            // Always reports Normal, and the setter drops what it is given, so assigning Fast
            // through IScrollBar has no effect on this class.
            get
            {
                return ScrollingFunction.Normal;
            }
            set
            {
                // Not used!!!
            }
        }

        /// <summary>
        /// Interface subscriptions are attached to the inherited events, so IScrollBar listeners
        /// receive the control's own notifications, including the DockChanged raised by
        /// RaiseDockChangedEvent.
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
            // Write-only through IScrollBar; the current lower bound can still be read from the
            // inherited Minimum.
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
                // outside Minimum to Maximum.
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
            // Pair with IScrollBar.EndUpdate around a batch of changes such as Minimum, Maximum
            // and Value.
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
