/*
 * Stand-in for the DevExpress editors of the administration console's Exceptions, Scanner
 * configuration and Device health panels: the range track bar (two thumbs: a low and a high
 * value) and the track bar, built on System.Windows.Forms track bars.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A range: the low thumb on the upper track bar, the high thumb on the lower one.</summary>
    public class RangeTrackBarControl : BaseEdit, System.ComponentModel.ISupportInitialize
    {
        private readonly TrackBar m_Low = new TrackBar { Dock = DockStyle.Top, AutoSize = false, Height = 22 };
        private bool m_Showing;
        private readonly TrackBar m_High = new TrackBar { Dock = DockStyle.Top, AutoSize = false, Height = 22 };

        public RangeTrackBarControl()
        {
            Controls.Add(m_High);
            Controls.Add(m_Low);
            EventHandler changed = (s, e) => Value = m_Showing ? Value : new TrackBarRange(Math.Min(m_Low.Value, m_High.Value), Math.Max(m_Low.Value, m_High.Value));
            m_Low.ValueChanged += changed;
            m_High.ValueChanged += changed;
        }

        public event EventHandler ValueChanged;

        /// <summary>
        /// BeginInit and EndInit do nothing here, so no settings are deferred during
        /// initialization.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public override string EditorTypeName
        {
            get { return "RangeTrackBarControl"; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemRangeTrackBar();
        }

        public new RepositoryItemRangeTrackBar Properties
        {
            get { return (RepositoryItemRangeTrackBar)base.Properties; }
        }

        public TrackBarRange Value
        {
            get { return EditValue as TrackBarRange ?? new TrackBarRange(); }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            foreach (TrackBar bar in new[] { m_Low, m_High })
            {
                bar.Maximum = Properties.Maximum;
                bar.TickFrequency = Properties.TickFrequency;
                bar.TickStyle = Properties.TickStyle;
            }
            m_Showing = true;
            // Both bars keep their default Minimum of 0, and values are clamped to
            // 0..Properties.Maximum. Properties.Minimum and LargeChange are not applied here,
            // unlike DevExpress, whose range track bar honours the repository item's Minimum.
            m_Low.Value = Math.Max(0, Math.Min(Properties.Maximum, Value.Minimum));
            m_High.Value = Math.Max(0, Math.Min(Properties.Maximum, Value.Maximum));
            m_Showing = false;
            base.OnEditValueChanged();
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class TrackBarControl : BaseEdit, System.ComponentModel.ISupportInitialize
    {
        private readonly TrackBar m_Bar = new TrackBar { Dock = DockStyle.Fill, AutoSize = false };

        public TrackBarControl()
        {
            Height = 45;
            Controls.Add(m_Bar);
            m_Bar.ValueChanged += (s, e) => Value = m_Bar.Value;
        }

        public override string EditorTypeName
        {
            get { return "TrackBarControl"; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTrackBar();
        }

        public new RepositoryItemTrackBar Properties
        {
            get { return (RepositoryItemTrackBar)base.Properties; }
        }

        public int Value
        {
            get { return Convert.ToInt32(EditValue ?? 0); }
            set { EditValue = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            OnEditValueChanged();
        }

        protected override void OnEditValueChanged()
        {
            m_Bar.Minimum = Properties.Minimum;
            m_Bar.Maximum = Properties.Maximum;
            m_Bar.LargeChange = Properties.LargeChange;
            m_Bar.TickStyle = Properties.TickStyle;
            m_Bar.Value = Math.Max(m_Bar.Minimum, Math.Min(m_Bar.Maximum, Value));
            base.OnEditValueChanged();
        }

        /// <summary>
        /// Handlers are attached to the inner System.Windows.Forms.TrackBar, so the sender they
        /// receive is that bar, while DevExpress passes the TrackBarControl itself.
        /// </summary>
        public event EventHandler ValueChanged
        {
            add { m_Bar.ValueChanged += value; }
            remove { m_Bar.ValueChanged -= value; }
        }

        public void MoveLeft()
        {
            m_Bar.Value = Math.Max(m_Bar.Minimum, m_Bar.Value - m_Bar.SmallChange);
        }

        public void MoveRight()
        {
            m_Bar.Value = Math.Min(m_Bar.Maximum, m_Bar.Value + m_Bar.SmallChange);
        }

        public Size CalcBestSize()
        {
            return m_Bar.PreferredSize;
        }

        /// <summary>Moves the thumb to a point of the bar, as a click there does.</summary>
        public void SendMouse(Point point, MouseButtons buttons)
        {
            if (buttons != MouseButtons.Left || m_Bar.Width <= 0)
            {
                return;
            }
            bool vertical = m_Bar.Orientation == Orientation.Vertical;
            double share = vertical ? 1 - (double)point.Y / m_Bar.Height : (double)point.X / m_Bar.Width;
            int value = m_Bar.Minimum + (int)Math.Round(Math.Max(0, Math.Min(1, share)) * (m_Bar.Maximum - m_Bar.Minimum));
            m_Bar.Value = value;
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class TrackBarRange
    {
        public TrackBarRange()
        {
        }

        public TrackBarRange(int minimum, int maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public int Minimum { get; set; }

        public int Maximum { get; set; }

        public override bool Equals(object obj)
        {
            var range = obj as TrackBarRange;
            return range != null && range.Minimum == Minimum && range.Maximum == Maximum;
        }

        public override int GetHashCode()
        {
            return Minimum * 397 ^ Maximum;
        }
    }

    public class RepositoryItemRangeTrackBar : RepositoryItemTrackBar
    {
        public override string EditorTypeName
        {
            get { return "RangeTrackBarControl"; }
        }

        public int TickFrequency { get; set; } = 1;
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ProgressViewStyle { Broken, Solid }
}
