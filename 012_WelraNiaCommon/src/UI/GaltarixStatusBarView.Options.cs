namespace WelraNia.Common.UI
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Represents options for the WelraNia Status Bar View.
    /// </summary>
    public class GaltarixStatusBarViewOptions
    {
        private bool _showZoomOnRectangle = true;

        private bool _showPan = true;

        private bool _showFitAll = true;

        private bool _showFitWidth = true;

        private bool _showFitHeight = true;

        private bool _showFitOriginalSize = true;

        private bool _showViewThumbnail = true;

        private bool _showViewCompact = true;

        private bool _showViewSIV = true;

        private bool _showZoomScaleText = true;

        private bool _showZoomSlider = true;


        /// <summary>
        /// Occurs when option was changed.
        /// </summary>
        [Browsable(false)]
        public event EventHandler Changed;

        /// <summary>
        /// Raises the <see cref="Changed" /> event.
        /// </summary>
        protected void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }


        /// <summary>
        /// Gets or sets a value indicating whether zoom on rectangle button is shown.
        /// </summary>
        [Category("Zoom Mode")]
        [Description("Gets or sets a value indicating whether zoom on rectangle button is shown.")]
        public bool ShowZoomOnRectangle
        {
            get => _showZoomOnRectangle;
            set
            {
                if (_showZoomOnRectangle != value)
                {
                    _showZoomOnRectangle = value;
                    OnChanged();
                }
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the pan button is shown.
        /// </summary>
        [Category("Zoom Mode")]
        [Description("Gets or sets a value indicating whether the pan button is shown.")]
        public bool ShowPan
        {
            get => _showPan;
            set
            {
                if (_showPan == value)
                    return;

                _showPan = value;
                OnChanged();
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether to show fit all button.
        /// </summary>
        [Category("Fit Mode")]
        [Description("Gets or sets a value indicating whether to show fit all button.")]
        public bool ShowFitAll
        {
            get => _showFitAll;
            set
            {
                if (_showFitAll == value)
                    return;

                _showFitAll = value;
                OnChanged();
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the fit width button is shown.
        /// </summary>
        [Category("Fit Mode")]
        [Description("Gets or sets a value indicating whether the fit width button is shown.")]
        public bool ShowFitWidth
        {
            get => _showFitWidth;
            set
            {
                if (_showFitWidth == value)
                    return;

                _showFitWidth = value;
                OnChanged();
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the button fit heigh is shown.
        /// </summary>
        [Category("Fit Mode")]
        [Description("Gets or sets a value indicating whether the button fit heigh is shown.")]
        public bool ShowFitHeight
        {
            get => _showFitHeight;
            set
            {
                if (_showFitHeight == value)
                    return;

                _showFitHeight = value;
                OnChanged();
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the fit 1:1 button is shown.
        /// </summary>
        [Category("Fit Mode")]
        [Description("Gets or sets a value indicating whether the fit 1:1 button is shown.")]
        public bool ShowFitOriginalSize
        {
            get => _showFitOriginalSize;
            set
            {
                if (_showFitOriginalSize == value)
                    return;

                _showFitOriginalSize = value;
                OnChanged();
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether to show the Thumbnail view button.
        /// </summary>
        [Category("View Mode")]
        [Description("Gets or sets a value indicating whether to show the Thumbnail view button.")]
        public bool ShowViewThumbnail
        {
            get => _showViewThumbnail;
            set
            {
                if (_showViewThumbnail == value)
                    return;

                _showViewThumbnail = value;
                OnChanged();
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether to show Compact view button.
        /// </summary>
        [Category("View Mode")]
        [Description("Gets or sets a value indicating whether to show Compact view button.")]
        public bool ShowViewCompact
        {
            get => _showViewCompact;
            set
            {
                if (_showViewCompact == value)
                    return;

                _showViewCompact = value;
                OnChanged();
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether to show SIV button.
        /// </summary>
        [Category("View Mode")]
        [Description("Gets or sets a value indicating whether to show SIV button.")]
        public bool ShowViewSIV
        {
            get => _showViewSIV;
            set
            {
                if (_showViewSIV == value)
                    return;

                _showViewSIV = value;
                OnChanged();
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether to show the zoom scale caption.
        /// </summary>
        [Category("Zoom Slider")]
        [Description("Gets or sets a value indicating whether to show the zoom scale caption.")]
        public bool ShowZoomScaleText
        {
            get => _showZoomScaleText;
            set
            {
                if (_showZoomScaleText == value)
                    return;

                _showZoomScaleText = value;
                OnChanged();
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether to show the zoom slider.
        /// </summary>
        [Category("Zoom Slider")]
        [Description("Gets or sets a value indicating whether to show the zoom slider.")]
        public bool ShowZoomSlider
        {
            get => _showZoomSlider;
            set
            {
                if (_showZoomSlider == value)
                    return;

                _showZoomSlider = value;
                OnChanged();
            }
        }
    }
}
