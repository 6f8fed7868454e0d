/*
 * Holds the zoom settings: an on/off switch, the minimum, maximum and default scale, a zoom cursor
 * image, and an ordered list of allowed step values. Setters clamp the scales against each other
 * and raise a property-changed notification named after the property only on a real change. The
 * constructor subscribes the class to its own notifications, so changing the minimum or maximum
 * drops steps that fall outside the new range. All fields, including the step list and its
 * ZoomStepCollection wrapper, keep their zero or null values until InitialSettings runs.
 */
using System;
using System.Collections.Generic;
using WelraNia.UI.Common.SingleImageViewer.Common;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace WelraNia.UI.Common.SingleImageViewer.Options
{
    /// <summary>
    /// <para>
    /// Class to contain all the settings related to the zooming capability of the Viewer.
    /// </para>
    /// </summary>
    public class OptionsZoom : OptionsBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets if users can perform zooming operation.
        /// </summary>
        [DefaultValue(true)]
        [Description("Gets or sets whether users can perform zooming on the ViewerControl or not.")]
        public bool AllowZoom
        {
            get
            {
                return _allowZoom;
            }
            set
            {
                if (_allowZoom != value)
                {
                    _allowZoom = value;
                    OnPropertyChanged("AllowZoom");
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum zoom scale (in integer) for the Viewer.
        /// </summary>
        [DefaultValue(800)]
        [Description("Gets or sets the maximum zoom scale (in integer) that the ViewerControl can reach.")]
        public int MaxEffectiveZoomScale
        {
            get
            {
                return _maxEffectiveZoomScale;
            }
            set
            {
                // Clamped to at least the current minimum and to zero: with a minimum of 10,
                // setting 5 stores 10. A real change then reaches the handler, which prunes steps
                // above the new maximum.
                value = Math.Max(value, _minEffectiveZoomScale);
                value = Math.Max(value, 0);

                if (_maxEffectiveZoomScale != value)
                {
                    _maxEffectiveZoomScale = value;
                    OnPropertyChanged("MaxEffectiveZoomScale");
                }
            }
        }
                
        /// <summary>
        /// Gets or sets the default zoom scale (in integer) for the Viewer.
        /// </summary>
        [DefaultValue(100)]
        [Description("Gets or sets the default zoom scale (in integer) of the ViewerControl.")]
        public int DefaultZoomScale
        {
            get
            {
                return _defaultZoomScale;
            }
            set
            {
                // Clamped into [minimum, maximum]: with 10 and 800, setting 5 stores 10 and
                // setting 1000 stores 800. Changing the bounds later does not re-clamp a stored
                // default, since the handler only prunes steps.
                value = Math.Max(value, _minEffectiveZoomScale);
                value = Math.Min(value, _maxEffectiveZoomScale);

                if (_defaultZoomScale != value)
                {
                    _defaultZoomScale = value;
                    OnPropertyChanged("DefaultZoomScale");
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimum zoom scale (in integer) for the Viewer.
        /// </summary>
        [DefaultValue(10)]
        [Description("Gets or sets the minimum zoom scale (in integer) that the ViewerControl can reach.")]
        public int MinEffectiveZoomScale
        {
            get
            {
                return _minEffectiveZoomScale ;
            }
            set
            {
                // Clamped to at most the maximum and to zero: with a maximum of 800, setting 900
                // stores 800 and setting -5 stores 0.
                value = Math.Min(value, _maxEffectiveZoomScale );
                value = Math.Max(value, 0);

                if (_minEffectiveZoomScale != value)
                {
                    _minEffectiveZoomScale = value;
                    OnPropertyChanged("MinEffectiveZoomScale");
                }
            }
        }
                
        /// <summary>
        /// Gets or sets the cursor to use in case of zoom operation.
        /// </summary>
        [DefaultValue(null)]
        [Description("Gets or sets the cursor on the ViewerControl in case of users performing zoom operation.")]
        public Image ZoomCursor
        {
            get
            {
                return _cursorZoom;
            }
            set
            {
                if (_cursorZoom != value)
                {
                    _cursorZoom = value;
                    OnPropertyChanged("ZoomCursor");
                }
            }
        }

        /// <summary>
        /// Gets all zoom steps in integer
        /// </summary>
        [Browsable(false)]
        internal List<int> ZoomStepsCore
        {
            // Internal and hidden from the property grid; AddZoomStep inserts into this list
            // directly and RemoveInvalidSteps scans it.
            get
            {
                return _zoomStepsCore;
            }
        }

        /// <summary>
        /// Gets or sets all the settings for the Steps property
        /// </summary>
        [MergableProperty(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
        public ZoomStepCollection ZoomSteps
        {
            // Get-only; with DesignerSerializationVisibility.Content the designer serializes the
            // items of this collection instead of assigning a new collection.
            get
            {
                return _zoomSteps;
            }
        }

        #endregion

        #region Fields

        bool _allowZoom ;
        int _maxEffectiveZoomScale ;
        int _minEffectiveZoomScale ;
        int _defaultZoomScale ;
        Image _cursorZoom ;
        List<int> _zoomStepsCore;
        ZoomStepCollection _zoomSteps;

        #endregion

        #region Constructors

        public OptionsZoom()
        {
            // Subscribing in the constructor, before any property can change, means the handler
            // sees every later minimum or maximum change.
            RegisterEvents();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Add new step into the Steps
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        internal bool AddZoomStep(int index, object value)
        {
            try
            {
                // Convert.ToInt32 turns null into 0 and rounds fractions half to even, so 12.5
                // becomes 12 and 13.5 becomes 14. Only InvalidCastException is caught; other
                // exceptions from the conversion or from Insert reach the caller.
                int n = System.Convert.ToInt32(value);

                // Duplicates and values outside [minimum, maximum] are refused with false rather
                // than an exception. With the defaults, 5 and 900 are refused, and a second 100 is
                // refused as a duplicate.
                if (_zoomStepsCore.Contains(n) || n < MinEffectiveZoomScale || n > MaxEffectiveZoomScale)
                {
                    return false;
                }
                // The value goes at the given index, not into sorted position, so the list keeps
                // whatever order callers insert in.
                _zoomStepsCore.Insert(index, n);
                return true;
            }
            catch (InvalidCastException)
            {
                return false;
            }
        }

        /// <summary>
        /// Remove all steps that are not suitable for the Min or Max EffectiveZoomScale values.
        /// </summary>
        internal void RemoveInvalidSteps()
        {
            for (int i = 0; i < _zoomStepsCore.Count; ++i)
            {
                // With a minimum of 10 and a maximum of 800, the list [5, 50, 900] loses 5 at
                // index 0. The index then steps back, so 50 is checked next and kept, and 900 is
                // removed, leaving [50].
                if (_zoomStepsCore[i] < MinEffectiveZoomScale || _zoomStepsCore[i] > MaxEffectiveZoomScale)
                {
                    // Removal goes through ZoomSteps rather than the raw list, and i is
                    // decremented so the element shifted into slot i is not skipped.
                    ZoomSteps.RemoveAt(i--);
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Register handler for property change events.
        /// Zoom steps outside the range are removed when either MinEffectiveZoomScale or MaxEffectiveZoomScale is changed.
        /// This method is called in the constructor
        /// </summary>
        private void RegisterEvents()
        {
            this.PropertyChanged += new PropertyChangedEventHandler(OptionsZoom_PropertyChanged);
        }

        /// <summary>
        /// Handler for when a property changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OptionsZoom_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            
            // Only minimum and maximum changes prune steps; for example, raising the minimum from
            // 10 to 20 removes a step of 10.
            if (e.PropertyName.Equals("MinEffectiveZoomScale") || e.PropertyName.Equals("MaxEffectiveZoomScale"))
            {
                RemoveInvalidSteps();
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Set default settings
        /// </summary>
        protected override void InitialSettings()
        {
            // Fields are assigned directly, so setting the defaults raises no notifications and
            // performs no clamping; a new empty step list and wrapper replace any existing ones.
            _allowZoom = true;
            _maxEffectiveZoomScale = 800;
            _minEffectiveZoomScale = 10;
            _defaultZoomScale = 100;
            _cursorZoom = null;
            _zoomStepsCore = new List<int>();
            _zoomSteps = new ZoomStepCollection(this);
        }
        #endregion
    }
}
