/*
 * Adapts an XtraVScrollBar to IScrollBar for the viewer's vertical scrolling. This base keeps its
 * range in Min and Max, so the public Minimum and Maximum are routed to them and also act as the
 * IScrollBar members. BeginUpdate and EndUpdate map to layout suspension. Dock uses the same
 * sequence as the other adapters, DockChanging and then DockChanged, which can be cancelled, and
 * Function starts as Fast from the constructor.
 */
namespace WelraNia.UI.SingleImageManagerFS
{
    using System;
    using System.Windows.Forms;
    using WelraNia.UI.Common.SingleImageViewer.Common;
    using DevExpress.XtraEditors;
    using WelraNia.Common.UI;

    public class VScrollbarEx : XtraVScrollBar, IScrollBar
    {
        /// <summary>
        /// Holds the value the Dock property reports, starting at DockStyle.None; base.Dock is
        /// never assigned here.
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
                // Compares against the field directly, which gives the same result as reading
                // Dock. Setting the same value raises nothing, and a cancelled DockChanging leaves
                // the field unchanged.
                if (this._dock != value)
                {
                    var args = new ChangingEventArgs(this.Dock, value);
                    this.RaiseDockChangingEvent(args);

                    if (!args.Cancel)
                    {
                        this._dock = value;
                        this.RaiseDockChangedEvent();
                    }
                }
            }
        }

        /// <summary>
        /// Hides the inherited Minimum so that both names write base.Min. The designer's Min = 0
        /// and Minimum = 0 therefore set the same value twice. With no explicit member, this
        /// property also implements IScrollBar.Minimum.
        /// </summary>
        public new int Minimum
        {
            get
            {
                return base.Min;
            }
            set
            {
                base.Min = value;
            }
        }

        /// <summary>
        /// Routes Maximum to base.Max in the same way, and serves as IScrollBar.Maximum.
        /// </summary>
        public new int Maximum
        {
            get
            {
                return base.Max;
            }
            set
            {
                base.Max = value;
            }
        }

        /// <summary>
        /// Suspends layout rather than value notifications. SuspendLayout calls nest, so every
        /// BeginUpdate needs a matching EndUpdate, or layout stays suspended.
        /// </summary>
        public void BeginUpdate()
        {
            base.SuspendLayout();
        }

        public void EndUpdate()
        {
            // ResumeLayout(true) also runs any layout that was requested while suspended.
            base.ResumeLayout(true);
        }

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
            // OnDockChanged fires the inherited DockChanged event, which IScrollBar.DockChanged
            // subscribers are attached to.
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
                return ScrollBarOrientation.Vertical;
            }
        }

        /// <summary>
        /// Stored as given and not read inside this class.
        /// </summary>
        public ScrollingFunction Function { get; set; }

        /// <summary>
        /// Starts every instance as Fast; the designer then sets Fast again.
        /// </summary>
        public VScrollbarEx()
        {
            this.Function = ScrollingFunction.Fast;
        }

        /// <summary>
        /// this.DockChanged names the inherited event, because explicit interface members cannot be
        /// reached by their simple name, so subscriptions do not recurse.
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

        /// <summary>
        /// this.VisibleChanged also resolves to the inherited event, for the same reason.
        /// </summary>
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
        /// <see cref="XtraVScrollBar.LargeChange"/>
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
        /// <see cref="XtraVScrollBar.SmallChange"/>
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
        /// <see cref="XtraVScrollBar.Value"/>
        /// </summary>
        int IScrollBar.Value
        {
            get
            {
                return base.Value;
            }
            // Passed on without clamping; the base control decides what happens to values outside
            // Min to Max.
            set
            {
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
    }
}
