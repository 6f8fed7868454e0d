/*
 * Wraps a DevExpress track bar and keeps a separate published Value, raising ValueChanged only
 * when that number changes. Outside a drag, each change of the inner track bar is copied straight
 * into Value. While the left button is held, moves only record the position, and a 400 ms timer
 * restarted by every move publishes it once the pointer rests. On release, the release point is
 * moved onto the track line and passed back to the track bar under a guard flag, and then the
 * final position is published. Up and Down keys step the track bar and publish the new value at
 * once.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
    /// <summary>Sets up an encapsulated trackbar control used to adjust settings.</summary>
    [DefaultEvent("ValueChanged")]
    public class DorvolinSliderEx : UserControl
    {
        /// <summary>Occurs when the slider's <see cref="Value" /> property changes.</summary>
        /// <seealso cref="E:ValueChanged" />
        public event EventHandler ValueChanged;

        /// <summary>Raises the <see cref="E:ValueChanged" /> event.</summary>
        /// <seealso cref="M:OnValueChanged" />
        private void OnValueChanged()
        {
            // The event carries EventArgs.Empty, so the number itself is read from Value.
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <include file="DescriptionDocs.xml" path="/Description/VRSControlGroup/DorvolinSliderEx/Maximum/*" />
        [Category("DevX Properties")]
        public int Maximum
        {
            // Like the other designer properties here, this stores nothing itself; reads and
            // writes go straight to the inner track bar, so InitializeComponent must have run
            // first.
            get { return sliderControl.Properties.Maximum; }
            set { sliderControl.Properties.Maximum = value; }
        }

        /// <include file="DescriptionDocs.xml" path="/Description/VRSControlGroup/DorvolinSliderEx/Minimum/*" />
        [Category("DevX Properties")]
        public int Minimum
        {
            get { return sliderControl.Properties.Minimum; }
            set { sliderControl.Properties.Minimum = value; }
        }

        /// <include file="DescriptionDocs.xml" path="/Description/VRSControlGroup/DorvolinSliderEx/TickFrequency/*" />
        [Category("DevX Properties")]
        public int TickFrequency
        {
            get { return sliderControl.Properties.TickFrequency; }
            set { sliderControl.Properties.TickFrequency = value; }
        }

        /// <include file="DescriptionDocs.xml" path="/Description/VRSControlGroup/DorvolinSliderEx/SmallChange/*" />
        [Category("DevX Properties")]
        public int SmallChange
        {
            get { return sliderControl.Properties.SmallChange; }
            set { sliderControl.Properties.SmallChange = value; }
        }

        /// <include file="DescriptionDocs.xml" path="/Description/VRSControlGroup/DorvolinSliderEx/LargeChange/*" />
        [Category("DevX Properties")]
        public int LargeChange
        {
            get { return sliderControl.Properties.LargeChange; }
            set { sliderControl.Properties.LargeChange = value; }
        }

        /// <include file="DescriptionDocs.xml" path="/Description/VRSControlGroup/DorvolinSliderEx/TickStyle/*" />
        [Category("DevX Properties")]
        public TickStyle TickStyle
        {
            get { return sliderControl.Properties.TickStyle; }
            set { sliderControl.Properties.TickStyle = value; }
        }

        /// <include file="DescriptionDocs.xml" path="/Description/VRSControlGroup/DorvolinSliderEx/Orientation/*" />
        [Category("DevX Properties")]
        public Orientation Orientation
        {
            get { return sliderControl.Properties.Orientation; }
            set { sliderControl.Properties.Orientation = value; }
        }

        /// <include file="DescriptionDocs.xml" path="/Description/VRSControlGroup/DorvolinSliderEx/AllowFocus/*" />
        [Category("DevX Properties")]
        public bool AllowFocus
        {
            get { return sliderControl.Properties.AllowFocused; }
            set { sliderControl.Properties.AllowFocused = value; }
        }

        /// <include file="DescriptionDocs.xml" path="/Description/VRSControlGroup/DorvolinSliderEx/SuperTip/*" />
        [Category("DevX Properties")]
        public SuperToolTip SuperTip
        {
            get { return sliderControl.SuperTip; }
            set { sliderControl.SuperTip = value; }
        }

        /// <summary>
        /// During a drag this lags the track bar's live position until the timer or the release
        /// copies it over.
        /// </summary>
        private int _value;
        /// <summary>Gets or sets the <see cref="DorvolinSliderEx.Value" /> property of the
        /// encapsulated slider control.</summary>
        /// <value>The <see cref="DorvolinSliderEx.Value" /> property of the encapsulated
        /// slider control.</value>
        /// <seealso cref="P:Value" />
        public int Value
        {
            get { return _value; }
            set
            {
                // Ignoring equal numbers stops duplicate events, and ends the loop if pushing the
                // value into the track bar makes sliderControl_ValueChanged write the same number
                // back.
                if (_value == value)
                    return;
                _value = value;
                sliderControl.Value = value;
                sliderControl.Refresh();
                OnValueChanged();
            }
        }

        #region constructor
        /// <summary>Initializes an instance of the <see cref="DorvolinSliderEx" /> class.
        /// </summary>
        public DorvolinSliderEx()
        {
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor |
                     ControlStyles.DoubleBuffer |
                     ControlStyles.OptimizedDoubleBuffer, true);
            // Must follow InitializeComponent, because AllowFocus writes to
            // sliderControl.Properties, and sliderControl is null before that call.
            AllowFocus = true;
        }
        #endregion

        /// <summary>
        /// True from a left-button press on the track bar until its release; while it is set,
        /// changes go through _currentValue and the timer.
        /// </summary>
        private bool _mouseDown;

        private void sliderControl_ValueChanged(object sender, EventArgs e)
        {
            // Skipped during a drag so that not every step raises ValueChanged, and during the
            // replayed release, whose result MouseUp publishes itself.
            if (!_mouseDown && !_fixingSlider)
            {
                Value = sliderControl.Value;
            }
        }

        /// <summary>
        /// Set only while MouseUp passes the release point back to the track bar, so every handler
        /// here ignores any events that call produces.
        /// </summary>
        private bool _fixingSlider;

        private void sliderControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && !_fixingSlider)
            {
                _mouseDown = true;
                Value = sliderControl.Value;
                _currentValue = Value;
                // Starting the timer here means a pause right after the press still publishes,
                // even if the pointer never moves.
                timer1.Start();
            }
        }

        private void sliderControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (_mouseDown && !_fixingSlider)
            {
                _mouseDown = false;
                _fixingSlider = true;
                // The release point keeps its position along the track but gets a new cross-axis
                // coordinate from TransformToTrackBarPoint, and is sent with the same button.
                sliderControl.SendMouse(TransformToTrackBarPoint(sliderControl, e.Location), e.Button);
                _fixingSlider = false;
                _currentValue = Value;
                // Publishes where the track bar ended after that call, so the final value is right
                // even if the timer never fired during the drag.
                Value = sliderControl.Value;
                timer1.Stop();
            }
        }

        /// <summary>
        /// Latest track bar position seen during the drag, waiting for the timer to publish it.
        /// </summary>
        private int _currentValue;

        private void sliderControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (_mouseDown && !_fixingSlider)
            {
                _currentValue = sliderControl.Value;
                // Stop then Start restarts the 400 ms count; with moves every 100 ms the timer
                // never fires until the pointer rests.
                timer1.Stop();
                timer1.Start();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Ticks repeat every 400 ms while the button is held; a repeat with an unchanged
            // _currentValue does nothing, because the Value setter ignores equal numbers.
            if (_mouseDown && !_fixingSlider)
            {
                Value = _currentValue;
            }
        }

        /// <include file="DescriptionDocs.xml" path="/Description/VRSControlGroup/DorvolinSliderEx/TransformToTrackBarPoint/*" />
        public static Point TransformToTrackBarPoint(TrackBarControl tbar, Point pnt)
        {
            Point rPoint = pnt;

            // Only the coordinate across the track changes. For a horizontal bar 42 pixels high,
            // Both gives Y = 21, TopLeft gives Y = 32, and any other style, None included, gives Y
            // = 10.
            if (tbar.Properties.Orientation == Orientation.Horizontal)
            {
                if (tbar.Properties.TickStyle == TickStyle.Both)
                {
                    rPoint.Y = tbar.Height / 2;
                }
                else if (tbar.Properties.TickStyle == TickStyle.TopLeft)
                {
                    rPoint.Y = tbar.Height - 10;
                }
                else
                {
                    rPoint.Y = 10;
                }
            }
            else
            {
                // Same rule on X for a vertical bar: half the width, the width minus 10, or 10.
                if (tbar.Properties.TickStyle == TickStyle.Both)
                {
                    rPoint.X = tbar.Width / 2;
                }
                else if (tbar.Properties.TickStyle == TickStyle.TopLeft)
                {
                    rPoint.X = tbar.Width - 10;
                }
                else
                {
                    rPoint.X = 10;
                }
            }

            return rPoint;
        }

        /// <include file="DescriptionDocs.xml" path="/Description/VRSControlGroup/DorvolinSliderEx/CalcBestSize/*" />
        public Size CalcBestSize()
        {
            // The refresh only redraws the track bar and has no effect on the returned size.
            Size rSize = sliderControl.CalcBestSize();
            sliderControl.Refresh();
            return rSize;
        }

        /// <include file="DescriptionDocs.xml" path="/Description/VRSControlGroup/DorvolinSliderEx/sliderControl_KeyDown/*" />
        private void sliderControl_KeyDown(object sender, KeyEventArgs e)
        {
            TrackBarControl tbManual = sender as TrackBarControl;
            if (tbManual != null)
            {
                int newValue = 0;
                // Only Up and Down are handled here; any change caused by other keys reaches Value
                // through sliderControl_ValueChanged when no drag is active.
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        {
                            // Up calls MoveRight and Down calls MoveLeft, whatever the
                            // Orientation; the resulting track bar value is published at once.
                            tbManual.MoveRight();
                            newValue = tbManual.Value;
                            Value = newValue;
                            // Marking the key handled keeps the default key processing from acting
                            // on it again.
                            e.Handled = true;
                            break;
                        }
                    case Keys.Down:
                        {
                            tbManual.MoveLeft();
                            newValue = tbManual.Value;
                            Value = newValue;
                            e.Handled = true;
                            break;
                        }
                }
            }
        }

        #region Dispose
        /// <summary>Cleans up any resources being used.</summary>
        /// <param name="disposing">If true, the managed resources are disposed; otherwise, only
        ///  unmanaged resources are disposed.
        /// </param>
        /// <remarks>
        /// Dispose the control.
        /// </remarks>
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached before the components are disposed; the timer belongs to
            // components and is disposed with them.
            timer1.Tick -= timer1_Tick;
            sliderControl.MouseUp -= sliderControl_MouseUp;
            sliderControl.MouseMove -= sliderControl_MouseMove;
            sliderControl.MouseDown -= sliderControl_MouseDown;
            sliderControl.KeyDown -= sliderControl_KeyDown;
            sliderControl.ValueChanged -= sliderControl_ValueChanged;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code

        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        private TrackBarControl sliderControl;
        /// <summary>
        /// Interval is 400 ms; the timer drives the delayed publishing during a drag.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        /// <summary>Performs the necessary tasks to configure and format the control at
        /// design-time.</summary>
        /// <remarks>Control the design-time functionality and visual appearance here.</remarks>
        /// <seealso cref="M:InitializeComponent" />
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.sliderControl = new DevExpress.XtraEditors.TrackBarControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.sliderControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sliderControl
            // 
            this.sliderControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sliderControl.EditValue = null;
            this.sliderControl.Location = new System.Drawing.Point(0, 0);
            this.sliderControl.Name = "sliderControl";
            this.sliderControl.Properties.AutoSize = false;
            this.sliderControl.Size = new System.Drawing.Size(280, 42);
            this.sliderControl.TabIndex = 0;
            this.sliderControl.ValueChanged += new System.EventHandler(this.sliderControl_ValueChanged);
            this.sliderControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sliderControl_KeyDown);
            this.sliderControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.sliderControl_MouseDown);
            this.sliderControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.sliderControl_MouseMove);
            this.sliderControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sliderControl_MouseUp);
            // 
            // timer1
            // 
            this.timer1.Interval = 400;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // DorvolinSliderEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sliderControl);
            this.Name = "DorvolinSliderEx";
            this.Size = new System.Drawing.Size(280, 42);
            ((System.ComponentModel.ISupportInitialize)(this.sliderControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
