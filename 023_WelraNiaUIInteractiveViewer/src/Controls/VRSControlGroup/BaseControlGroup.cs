/*
 * Base for the viewer's control groups. It reports changes to check availability and to the
 * disabled message through events, and runs a hover tooltip for any child that a derived class
 * opts into. Mouse movement picks the child under the pointer and starts a 500 ms one-shot timer.
 * If the pointer is still on that child when the timer fires, the tip is shown and a 5000 ms timer
 * hides it. The mouse handler, both timer handlers and ShowTooltip/HideTooltip share the hover
 * fields, and a tip shows at most once per visit to a child.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using Galtarix.Eclipse.Toolkit.Controllers;

namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
    internal partial class BaseControlGroup : DevExpress.XtraEditors.XtraUserControl, 
                                                        IVRSControlGroupView
    {
        /// <summary>
        /// Starts empty, so DisabledMessage reads as an empty string rather than null until a
        /// derived class sets it.
        /// </summary>
        private string m_strDisabledMsg = string.Empty;

        public BaseControlGroup()
        {
            InitializeComponent();
        }
        
        [Browsable(true)]
        public event EventHandler CheckChanged;

        protected void RaiseGroupCheckChangedEvent()
        {
            if (CheckChanged != null)
            {
                CheckChanged(this, EventArgs.Empty);
            }
        }
        
        [Browsable(true)]
        public event EventHandler CanCheckChanged;

        protected void RaiseGroupCanCheckChangedEvent()
        {
            if (CanCheckChanged != null)
            {
                CanCheckChanged(this, EventArgs.Empty);
            }
        }

        [Browsable(true)]
        public event EventHandler DisabledMessageChanged;

        protected void RaiseDisabledMessageChangedEvent()
        {
            if (DisabledMessageChanged != null)
            {
                DisabledMessageChanged(this, EventArgs.Empty);
            }
        }

        public virtual void SetFocus()
        {
            Focus();
        }

        [Browsable(true)]
        public virtual bool IsCheckGroup
        {
            get { return false; }
        }

        private bool m_bChecked;

        /// <summary>
        /// Only stores the flag. This setter raises no CheckChanged, so derived groups call
        /// RaiseGroupCheckChangedEvent themselves.
        /// </summary>
        public virtual bool Checked
        {
            get { return m_bChecked; }
            set { m_bChecked = value; }
        }

        /// <summary>
        /// Null means the value was never set. The getter then reports false, and the first
        /// assignment always raises CanCheckChanged, even when it assigns false; after that, only a
        /// real change raises it.
        /// </summary>
        private bool? m_bCanCheck;

        public bool CanCheck
        {
            get { return m_bCanCheck.HasValue && m_bCanCheck.Value; }

            protected set
            {
                if (!m_bCanCheck.HasValue || m_bCanCheck.Value != value)
                {
                    m_bCanCheck = value;
                    RaiseGroupCanCheckChangedEvent();
                }
            }
        }

        public string DisabledMessage
        {
            get
            {
                return m_strDisabledMsg;
            }

            // Raises DisabledMessageChanged on every assignment, including one that repeats the
            // current text.
            protected set
            {
                m_strDisabledMsg = value;
                RaiseDisabledMessageChangedEvent();
            }
        }

        [Browsable(true)]
        [Localizable(true)]
        public virtual string CategoryName { get; set; }

        [Browsable(true)]
        [Localizable(true)]
        public virtual string GroupName { get; set; }

        [Browsable(true)]
        public Image GroupImage { get; set; }

        [Browsable(true)]
        public event EventHandler<VRSControlValueChangedEventArgs> VRSControlValueChanged;

        protected void RaiseControlValueChangedEvent(VRSControlValueChangedEventArgs e)
        {
            if (VRSControlValueChanged != null)
            {
                VRSControlValueChanged(this, e);
            }
        }

        public virtual void HandleControllerChanged(VRSControlID controlID, ChangedEventArgs e)
        {
        }        

        #region Event Handling

        /// <summary>
        /// Hover state: _currentControl is the child last under the pointer, _lastControl is the
        /// child that the pending or visible tip belongs to, and _tooltipShowTimes becomes 1 once a
        /// tip has been shown for the current visit.
        /// </summary>
        private Control _lastControl;
        private Control _currentControl;
        private bool _isShowingTooltip;
        private SuperToolTip _superTip;
        private int _tooltipShowTimes;

        private void BaseControlGroup_MouseMove(object sender, MouseEventArgs e)
        {
            _currentControl = GetChildAtPoint(e.Location);
            if (IsNeedShowToolTipForCurrentControl(_currentControl))
            {
                // Staying on the child whose tip is already visible changes nothing. Moving to
                // another tip-bearing child cancels any pending delay and hides the old tip before
                // the new one is scheduled.
                if (_isShowingTooltip)
                {
                    if (_lastControl == _currentControl)
                    {
                        return;
                    }
                    else
                    {
                        //hide old and show new tooltip
                        timerInitialShowTooltip.Enabled = false;
                        HideTooltip();

                    }
                }

                // Reaching a different child clears the shown-once mark so that child's tip can
                // appear. While the pointer stays on a child whose tip already auto-hid, the mark
                // stays and ShowTooltip refuses a second showing.
                if (_lastControl != _currentControl)
                {
                    if (_tooltipShowTimes == 1)
                    {
                        _tooltipShowTimes = 0;
                    }
                }

                // A running delay is not restarted. Moving from child A to child B within 500 ms
                // leaves _lastControl at A, so the tick sees a mismatch, clears _lastControl and
                // shows nothing; the next mouse move then schedules B.
                if (!timerInitialShowTooltip.Enabled)
                {
                    _superTip = GetSuperTipForControl(_currentControl);
                    _lastControl = _currentControl;
                    timerInitialShowTooltip.Enabled = true;
                }
            }
            else
            {
                // Moving off every tip-bearing child resets all hover state, so the next visit to
                // any child starts a fresh delay.
                _tooltipShowTimes = 0;
                _lastControl = null;
                timerInitialShowTooltip.Enabled = false;
                HideTooltip();
            }
        }

        private void ShowTooltip()
        {
            // Showing is skipped if the tip was already shown this visit, if there is no tip
            // content, or if the pointer left the child while the timer ran.
            if (_tooltipShowTimes == 1)
            {
                return;
            }

            if (_superTip == null)
            {
                return;
            }
            if (!_currentControl.ClientRectangle.Contains(_currentControl.PointToClient(Control.MousePosition)))
            {
                return;
            }

            _tooltipShowTimes = 1;
            _isShowingTooltip = true;

            ToolTipControllerShowEventArgs args = new ToolTipControllerShowEventArgs()
            {
                AutoHide = true,
                SelectedControl = _currentControl,
                SuperTip = _superTip
            };
            // The tip appears at the pointer's screen position. timerShowTooltip closes it after
            // 5000 ms unless a move to another child or a visibility change hides it first.
            toolTipController1.ShowHint(args, Control.MousePosition);
            timerShowTooltip.Enabled = true;
        }

        internal void HideTooltip()
        {
            if (_isShowingTooltip)
            {
                _isShowingTooltip = false;
                toolTipController1.HideHint();
                timerShowTooltip.Enabled = false;
            }
        }

        /// <summary>
        /// Both hooks default to no tooltip. A derived group enables hover tips by returning true
        /// here and a non-null SuperToolTip from GetSuperTipForControl for the same controls.
        /// </summary>
        protected virtual bool IsNeedShowToolTipForCurrentControl(Control control)
        {
            return false;
        }

        protected virtual SuperToolTip GetSuperTipForControl(Control control)
        {
            return null;
        }

        #endregion

        #region timer events

        private void timerInitialShowTooltip_Tick(object sender, EventArgs e)
        {
            if (_lastControl == _currentControl)
            {
                ShowTooltip();
            }
            else
            {
                _lastControl = null;
            }
            timerInitialShowTooltip.Enabled = false;
        }

        private void timerShowTooltip_Tick(object sender, EventArgs e)
        {
            HideTooltip();
        }

        #endregion

        private void BaseControlGroup_VisibleChanged(object sender, EventArgs e)
        {
            HideTooltip();
        }

        /// <summary>
        /// Timers are stopped and handlers detached before the container is disposed, so a pending
        /// tick cannot call into the control during teardown.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            timerShowTooltip.Stop();
            timerInitialShowTooltip.Stop();
            this.MouseMove -= new MouseEventHandler(this.BaseControlGroup_MouseMove);
            this.VisibleChanged -= new EventHandler(BaseControlGroup_VisibleChanged);
            timerShowTooltip.Tick -= new EventHandler(timerShowTooltip_Tick);
            timerInitialShowTooltip.Tick -= new EventHandler(timerInitialShowTooltip_Tick);
            // Clean up any resources being used.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
