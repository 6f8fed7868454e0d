/*
 * Extends a DevExpress ribbon status bar with zoom, fit and view buttons and a zoom slider, and
 * keeps their pressed states and slider position in step with the ZoomMode, FitMode, ViewMode and
 * ZoomScaleValue properties. Setting a mode property presses the matching check button, releases
 * its siblings and raises a change event. The buttons' DownChanged handlers send clicks back into
 * those same setters. The slider holds a position rather than a scale: CalcZoomSliderValue and
 * CalcZoomScaleValue convert between the two using ZoomingFunction and the current ViewMode, and
 * the _bZoomScaleChanging flag stops programmatic slider writes from coming back as user input.
 * Item visibility combines the view mode with the ViewOptions flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using WelraNia.Common.Properties;

namespace WelraNia.Common.UI
{
    [global::DevExpress.Utils.ToolboxTabName("Galtarix Common Controls")]
    public partial class GaltarixRibbonStatusBar : RibbonStatusBar
    {
        #region Private members

        /// <summary>
        /// True only while UpdateZoomScale writes the slider's EditValue, so
        /// repoItem_ZoomSlider_ValueChanged can ignore that write instead of converting it back
        /// into ZoomScaleValue.
        /// </summary>
        private bool _bZoomScaleChanging;
        private ZoomModeEnum _zoomMode;
        private ViewModeEnum _viewMode;
        private ZoomingFunctionEnum _zoomingFunction;
        /// <summary>
        /// Created in Initialize. Its Changed event drives ViewOptionsChanged, and
        /// IsBarItemAlwaysInvisible reads its Show flags every time an item's visibility is set.
        /// </summary>
        private GaltarixStatusBarViewOptions _viewOptions;

        #endregion

        #region Events

        /// <summary>
        /// Raised through OnZoomButtonClick when a button of the zoom slider editor is pressed:
        /// true for the Plus button, false for any other button.
        /// </summary>
        [Category("Galtarix Ribbon Statusbar Events"),
        Description("Occurs when one of the two zooming buttons is clicked")]
        public event EventHandler<ZoomButtonClickedEventArgs> ZoomButtonClicked;

        /// <summary>
        /// Raised when the left mouse button is released over the zoom slider.
        /// </summary>
        [Category("Galtarix Ribbon Statusbar Events"),
        Description("Occurs when [end zooming by mouse]")]
        public event EventHandler EndZoomingByMouse;

        private void OnEndZoomingByMouse()
        {
            if (EndZoomingByMouse != null)
            {
                EndZoomingByMouse(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Raised by the FitMode setter only when the assigned value differs from the stored one.
        /// </summary>
        [Category("Galtarix Ribbon Statusbar Events"),
        Description("Occurs when the FitMode changed")]
        public event EventHandler<FitModeChangedEventArgs> FitModeChanged;

        private void OnFitModeChanged(FitModeEnum fitMode)
        {
            if (FitModeChanged != null)
            {
                FitModeChanged(this, new FitModeChangedEventArgs(fitMode));
            }
        }


        [Category("Galtarix Ribbon Statusbar Events"),
        Description("Occurs when the ZoomMode changed")]
        public event EventHandler<ZoomModeChangedEventArgs> ZoomModeChanged;

        private void OnZoomModeChanged(ZoomModeEnum zoomMode)
        {
            if (ZoomModeChanged != null)
            {
                ZoomModeChanged(this, new ZoomModeChangedEventArgs(zoomMode));
            }
        }


        /// <summary>
        /// Forwarded from the slider editor's EditValueChanging, before the slider takes the new
        /// value.
        /// </summary>
        [Category("Galtarix Ribbon Statusbar Events"),
        Description("Occurs on the ZoomSlider is trying to change its value")]
        public event EventHandler<ChangingEventArgs> ZoomScaleChanging;

        private void OnZoomScaleChanging(ChangingEventArgs e)
        {
            if (ZoomScaleChanging != null)
            {
                ZoomScaleChanging(this, e);
            }
        }


        [Category("Galtarix Ribbon Statusbar Events"),
        Description("Occurs when the ZoomMode changed")]
        public event EventHandler<ViewModeChangedEventArgs> ViewModeChanged;

        /// <summary>
        /// Subscribers are notified before UpdateZoomScale recomputes the slider position for the
        /// new mode and before the caption is reformatted, so during the event both still reflect
        /// the previous mode.
        /// </summary>
        private void OnViewModeChanged(ViewModeEnum viewMode)
        {
            if (ViewModeChanged != null)
            {
                ViewModeChanged(this, new ViewModeChangedEventArgs(viewMode));
            }
            UpdateZoomScale();
            UpdateZoomTextValue();
        }


        [Category("Galtarix Ribbon Statusbar Events"),
        Description("Occurs when ZoomScale changed")]
        public event EventHandler<ZoomScaleChangedEventArgs> ZoomScaleChanged;

        private void OnZoomScaleChanged(int zoomScale)
        {
            if (ZoomScaleChanged != null)
            {
                ZoomScaleChanged(this, new ZoomScaleChangedEventArgs(zoomScale));
            }
            // Refreshing the caption after the event keeps the text tied to the stored
            // ZoomScaleValue.
            UpdateZoomTextValue();
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GaltarixRibbonStatusBar" /> class.
        /// </summary>
        public GaltarixRibbonStatusBar()
        {
            // InitializeComponent must run first: Initialize subscribes to repoItem_ZoomSlider and
            // sets ViewMode, and both use the items created there.
            InitializeComponent();
            Initialize();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Hides the base Ribbon property. Assigning a ribbon also adds every item of this bar to
        /// that ribbon's Items collection; assigning null only clears the base value.
        /// </summary>
        public new RibbonControl Ribbon
        {
            get { return base.Ribbon; }
            set
            {
                base.Ribbon = value;
                if (base.Ribbon != null)
                {
                    // Lets in-bar editors such as the zoom slider draw with a transparent
                    // background.
                    base.Ribbon.TransparentEditors = true;

                    base.Ribbon.Items.AddRange(new BarItem[]
                                                   {
                                                       barItem_Tool_ZoomOnRectangle, barItem_Tool_Pan,
                                                       barItem_FitMode_FitAll, barItem_FitMode_FitWidth,
                                                       barItem_FitMode_FitHeight, barItem_FitMode_OriginalSize,
                                                       barItem_ViewMode_Thumbnail, barItem_ViewMode_Compact,
                                                       barItem_ViewMode_SIV,
                                                       barItem_ZoomSliderCaption, barItem_ZoomSlider
                                                   });
                }
            }
        }

        /// <summary>
        /// Starts at None, so no fit button is pressed until a mode is assigned.
        /// </summary>
        private FitModeEnum _fitMode = FitModeEnum.None;
        [Category("Mode"),
        Description("Gets or sets the fit mode."),
        ]
        public FitModeEnum FitMode
        {
            get
            {
                return _fitMode;
            }
            set
            {
                // Re-assigning the current mode does nothing: no button changes and no event. The
                // field is stored before any button is touched, so if those writes raise
                // DownChanged, the handlers already see the new mode and leave it alone.
                if (_fitMode != value)
                {
                    _fitMode = value;

                    // Each case leaves exactly one fit button pressed, or none for None. A value
                    // not listed here still updates the field and raises the event, but touches no
                    // button.
                    switch (value)
                    {
                        case FitModeEnum.FitAll:
                            barItem_FitMode_FitAll.Down = true;
                            barItem_FitMode_FitHeight.Down = false;
                            barItem_FitMode_FitWidth.Down = false;
                            barItem_FitMode_OriginalSize.Down = false;
                            break;

                        case FitModeEnum.FitWidth:
                            barItem_FitMode_FitAll.Down = false;
                            barItem_FitMode_FitHeight.Down = false;
                            barItem_FitMode_FitWidth.Down = true;
                            barItem_FitMode_OriginalSize.Down = false;
                            break;

                        case FitModeEnum.FitHeight:
                            barItem_FitMode_FitAll.Down = false;
                            barItem_FitMode_FitHeight.Down = true;
                            barItem_FitMode_FitWidth.Down = false;
                            barItem_FitMode_OriginalSize.Down = false;
                            break;

                        case FitModeEnum.OriginalSize:
                            barItem_FitMode_FitAll.Down = false;
                            barItem_FitMode_FitHeight.Down = false;
                            barItem_FitMode_FitWidth.Down = false;
                            barItem_FitMode_OriginalSize.Down = true;
                            break;

                        case FitModeEnum.None:
                            barItem_FitMode_FitAll.Down = false;
                            barItem_FitMode_FitHeight.Down = false;
                            barItem_FitMode_FitWidth.Down = false;
                            barItem_FitMode_OriginalSize.Down = false;
                            break;
                    }

                    OnFitModeChanged(value);
                }
            }
        }

        [Category("Mode"),
        Description("Gets or sets the zoom mode."),
        ]
        public ZoomModeEnum ZoomMode
        {
            get
            {
                return _zoomMode;
            }
            set
            {
                // Same pattern as FitMode: store the new mode first, then set both tool buttons so
                // that at most one is pressed, then raise ZoomModeChanged.
                if (_zoomMode != value)
                {
                    _zoomMode = value;

                    switch (value)
                    {
                        case ZoomModeEnum.ZoomOnRectangle:
                            barItem_Tool_Pan.Down = false;
                            barItem_Tool_ZoomOnRectangle.Down = true;
                            break;
                        case ZoomModeEnum.Pan:
                            barItem_Tool_ZoomOnRectangle.Down = false;
                            barItem_Tool_Pan.Down = true;
                            break;
                        case ZoomModeEnum.None:
                            barItem_Tool_Pan.Down = false;
                            barItem_Tool_ZoomOnRectangle.Down = false;
                            break;
                    }

                    OnZoomModeChanged(value);
                }
            }
        }


        [Category("Mode"),
        Description("Gets or sets the view mode."),
        ]
        public ViewModeEnum ViewMode
        {
            get
            {
                return _viewMode;
            }
            set
            {
                // Order matters here: buttons, then visibility, then slider range, and only then
                // the change notification, which repositions the slider.
                if (_viewMode != value)
                {
                    _viewMode = value;

                    switch (value)
                    {
                        case ViewModeEnum.CompactView:
                            barItem_ViewMode_Thumbnail.Down = false;
                            barItem_ViewMode_Compact.Down = true;
                            barItem_ViewMode_SIV.Down = false;
                            break;
                        case ViewModeEnum.ThumbnailView:
                            barItem_ViewMode_Thumbnail.Down = true;
                            barItem_ViewMode_Compact.Down = false;
                            barItem_ViewMode_SIV.Down = false;
                            break;
                        case ViewModeEnum.SIV:
                            barItem_ViewMode_Thumbnail.Down = false;
                            barItem_ViewMode_Compact.Down = false;
                            barItem_ViewMode_SIV.Down = true;
                            break;
                    }

                    // Hides the zoom tools and fit buttons in CompactView and ThumbnailView. In
                    // SIV it shows them, but only where ViewOptions allows.
                    UpdateItemsVisibilityForViewMode(value);

                    // The slider range follows the view mode only when ZoomingFunction is
                    // Unspecified. The slider then spans the scale bounds themselves (10..800 in
                    // SIV with the defaults), which matches the default case of
                    // CalcZoomSliderValue returning the scale unchanged. For the other functions
                    // the range stays as it was: 0..256 from the designer unless changed
                    // elsewhere.
                    if (ZoomingFunction == ZoomingFunctionEnum.Unspecified)
                    {
                        switch (value)
                        {
                            case ViewModeEnum.CompactView:
                            case ViewModeEnum.ThumbnailView:
                                repoItem_ZoomSlider.Maximum = ZoomScalePixelMax;
                                repoItem_ZoomSlider.Minimum = ZoomScalePixelMin;
                                break;
                            case ViewModeEnum.SIV:
                                repoItem_ZoomSlider.Maximum = ZoomScalePercentMax;
                                repoItem_ZoomSlider.Minimum = ZoomScalePercentMin;
                                break;
                        }
                    }

                    // Must come after the range is set, since OnViewModeChanged calls
                    // UpdateZoomScale, which computes the position against the current Minimum and
                    // Maximum.
                    OnViewModeChanged(value);
                }
            }
        }
        #endregion

        #region Properties - Zooming

        [Category("Zoom Properties"),
        Description("Gets or sets the zooming function."),
        ]
        public ZoomingFunctionEnum ZoomingFunction
        {
            get
            {
                return _zoomingFunction;
            }
            set
            {
                // No equality check: every assignment recomputes the slider position from
                // ZoomScaleValue under the new function. The slider range is not touched here;
                // only the ViewMode setter adjusts it.
                _zoomingFunction = value;
                UpdateZoomScale();
            }
        }


        /// <summary>
        /// Percent bounds, used when ViewMode is SIV. All four bounds are read on demand by the
        /// conversions and the ViewMode setter, so changing one does not move the slider until the
        /// next UpdateZoomScale or view mode change.
        /// </summary>
        [Category("Zoom properties"),
        Description("Gets or sets the zoom scale percent max."),
        ]
        public int ZoomScalePercentMax { get; set; } = 800;

        [Category("Zoom properties"),
        Description("Gets or sets the zoom scale percent min."),
        ]
        public int ZoomScalePercentMin { get; set; } = 10;

        /// <summary>
        /// Pixel bounds, used in CompactView and ThumbnailView.
        /// </summary>
        [Category("Zoom properties"),
        Description("Gets or sets the zoom scale pixel max."),
        ]
        public int ZoomScalePixelMax { get; set; } = 320;

        [Category("Zoom properties"),
        Description("Gets or sets the zoom scale pixel min."),
        ]
        public int ZoomScalePixelMin { get; set; } = 64;

        /// <summary>
        /// Starts at 100. Assigned values are stored as given, without clamping to the bounds.
        /// </summary>
        private int _zoomScaleValue = 100;
        [Category("Zoom properties"),
        Description("Gets or sets the zoom scale value."),
        ]
        public int ZoomScaleValue
        {
            get
            {
                return _zoomScaleValue;
            }
            set
            {
                // An unchanged value does nothing. Otherwise the slider is repositioned first,
                // then ZoomScaleChanged is raised, and its raiser also refreshes the caption.
                if (_zoomScaleValue != value)
                {
                    _zoomScaleValue = value;
                    UpdateZoomScale();
                    OnZoomScaleChanged(_zoomScaleValue);
                }
            }
        }

        /// <summary>
        /// Backed directly by the caption item, so reading it returns whatever text that item
        /// currently shows.
        /// </summary>
        private string ZoomScaleText
        {
            get
            {
                return barItem_ZoomSliderCaption.Caption;
            }
            set
            {
                barItem_ZoomSliderCaption.Caption = value;
            }
        }

        /// <summary>
        /// Content serialization makes the designer write the flags inside the existing options
        /// object. That fits a property whose object is created in Initialize and cannot be
        /// replaced from outside.
        /// </summary>
        [Category("Options"), Description("View Options")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public GaltarixStatusBarViewOptions ViewOptions
        {
            get
            {
                return _viewOptions;
            }
            private set
            {
                _viewOptions = value;
            }
        }

        /// <summary>
        /// Maps a zoom scale to a slider position using ZoomingFunction, the bounds of the current
        /// ViewMode, and the slider's Minimum and Maximum. CalcZoomScaleValue is its inverse, so
        /// the two must be changed together.
        /// </summary>
        private int CalcZoomSliderValue(int zoomScale)
        {
            switch (ZoomingFunction)
            {
                // A straight line from the scale bounds onto the slider range, truncated. Example:
                // in SIV with slider 0..256, a scale of 100 gives (100-10)*256/790 = 29.16, so
                // position 29.
                case ZoomingFunctionEnum.LinearI:

                    int nominator = zoomScale - (ViewMode == ViewModeEnum.SIV ? ZoomScalePercentMin : ZoomScalePixelMin);
                    int domainSlider = repoItem_ZoomSlider.Maximum - repoItem_ZoomSlider.Minimum;
                    int domainScale = ViewMode == ViewModeEnum.SIV ? ZoomScalePercentMax - ZoomScalePercentMin : ZoomScalePixelMax - ZoomScalePixelMin;
                    return (int)((double)nominator * (double)domainSlider / (double)domainScale) + repoItem_ZoomSlider.Minimum;

                // Integer arithmetic throughout. In the pixel modes with 64..320 and slider
                // 0..256, a scale of 192 gives 256*128/256 = 128.
                case ZoomingFunctionEnum.LinearII:

                    int domain, nominatorII;
                    if (ViewMode != ViewModeEnum.SIV)
                    {
                        domain = ZoomScalePixelMax - ZoomScalePixelMin;
                        nominatorII = zoomScale - ZoomScalePixelMin;
                        return ((repoItem_ZoomSlider.Maximum - repoItem_ZoomSlider.Minimum) * nominatorII / domain) + repoItem_ZoomSlider.Minimum;
                    }
                    else
                    {
                        // In SIV the slider is split at its midpoint so that 100% sits exactly in
                        // the middle: 10..100 covers the lower half and 100..800 the upper half.
                        // With 0..256: 100 gives 128; 450 gives 128*350/700+128 = 192; 800 gives
                        // 256; 10 gives 0.
                        int valueHalf, nominatorHalf;
                        int domainTotal = repoItem_ZoomSlider.Maximum - repoItem_ZoomSlider.Minimum;
                        if (zoomScale >= 100)
                        {
                            valueHalf = ZoomScalePercentMax;
                            nominatorHalf = 100;
                            return ((domainTotal / 2) * (zoomScale - nominatorHalf) / (valueHalf - nominatorHalf)) + (domainTotal / 2) + repoItem_ZoomSlider.Minimum;
                        }
                        else
                        {
                            valueHalf = 100;
                            nominatorHalf = ZoomScalePercentMin;
                            return (domainTotal / 2) * (zoomScale - nominatorHalf) / (valueHalf - nominatorHalf) + repoItem_ZoomSlider.Minimum;
                        }
                    }

                // Logarithmic, so equal slider steps give equal zoom ratios. In SIV with 0..256, a
                // scale of 100 gives (ln100-ln10)/(ln800-ln10), about 0.5255; times 256 is about
                // 134.5, truncated to 134.
                case ZoomingFunctionEnum.Exponent:
                    int domainExp = repoItem_ZoomSlider.Maximum - repoItem_ZoomSlider.Minimum;
                    double logMin = Math.Log(ViewMode == ViewModeEnum.SIV ? ZoomScalePercentMin : ZoomScalePixelMin);
                    double logMax = Math.Log(ViewMode == ViewModeEnum.SIV ? ZoomScalePercentMax : ZoomScalePixelMax);
                    return (int)((Math.Log(zoomScale) - logMin) / (logMax - logMin) * domainExp) + repoItem_ZoomSlider.Minimum;
                // Unspecified and any other value: the slider position equals the scale. This
                // pairs with the ViewMode setter giving the slider the scale bounds as its range.
                default:
                    return zoomScale;
            }
        }

        /// <summary>
        /// Maps a slider position back to a zoom scale, mirroring each case of CalcZoomSliderValue.
        /// </summary>
        private int CalcZoomScaleValue(int sliderValue)
        {
            switch (ZoomingFunction)
            {
                // Example: position 128 of 0..256 in SIV gives 128*790/256 = 395, plus 10 = 405.
                case ZoomingFunctionEnum.LinearI:

                    int nominator = sliderValue - repoItem_ZoomSlider.Minimum;
                    int domainSlider = repoItem_ZoomSlider.Maximum - repoItem_ZoomSlider.Minimum;
                    int domainScale = ViewMode == ViewModeEnum.SIV ? ZoomScalePercentMax - ZoomScalePercentMin : ZoomScalePixelMax - ZoomScalePixelMin;
                    return (int)((double)nominator * (double)domainScale / (double)domainSlider) + (ViewMode == ViewModeEnum.SIV ? ZoomScalePercentMin : ZoomScalePixelMin);

                // In the pixel modes, position 128 of 0..256 gives 256*128/256 + 64 = 192.
                case ZoomingFunctionEnum.LinearII:
                    int domain, nominatorII;
                    if (ViewMode != ViewModeEnum.SIV)
                    {
                        domain = repoItem_ZoomSlider.Maximum - repoItem_ZoomSlider.Minimum;
                        nominatorII = sliderValue - repoItem_ZoomSlider.Minimum;
                        return ((ZoomScalePixelMax - ZoomScalePixelMin) * nominatorII / domain) + ZoomScalePixelMin;
                    }
                    else
                    {
                        // Mirrors the two-half mapping. Positions at or past the midpoint run from
                        // 100 up to ZoomScalePercentMax; lower positions run from
                        // ZoomScalePercentMin up to 100. With 0..256, position 192 gives
                        // 700*64/128 = 350, plus 100 = 450; position 64 gives 90*64/128 = 45, plus
                        // 10 = 55.
                        int domainTotal, nominatorTotal;
                        int valueHalf1, valueHalf2;
                        domainTotal = repoItem_ZoomSlider.Maximum - repoItem_ZoomSlider.Minimum;
                        nominatorTotal = sliderValue - repoItem_ZoomSlider.Minimum;
                        if (nominatorTotal >= domainTotal / 2)
                        {
                            valueHalf1 = 100;
                            valueHalf2 = (ZoomScalePercentMax - valueHalf1) * (nominatorTotal - domainTotal / 2) / (domainTotal / 2);
                        }
                        else
                        {
                            valueHalf1 = ZoomScalePercentMin;
                            valueHalf2 = (100 - valueHalf1) * nominatorTotal / (domainTotal / 2);
                        }
                        return valueHalf2 + valueHalf1;
                    }

                // Exponentiates the interpolated logarithm and rounds. Position 128 of 0..256 in
                // SIV gives exp(ln10 + 0.5*(ln800-ln10)), about 89.4, rounded to 89: the geometric
                // mean of 10 and 800.
                case ZoomingFunctionEnum.Exponent:
                    int domainExp = repoItem_ZoomSlider.Maximum - repoItem_ZoomSlider.Minimum;
                    int nominatorExp = sliderValue - repoItem_ZoomSlider.Minimum;
                    double logMin = Math.Log(ViewMode == ViewModeEnum.SIV ? ZoomScalePercentMin : ZoomScalePixelMin);
                    double logMax = Math.Log(ViewMode == ViewModeEnum.SIV ? ZoomScalePercentMax : ZoomScalePixelMax);
                    return (int)Math.Round(Math.Exp((double)nominatorExp / (double)domainExp * (logMax - logMin) + logMin), 0);
                default:
                    return sliderValue;
            }
        }

        /// <summary>
        /// Only the six tool and fit buttons are affected. The view-mode buttons, the caption and
        /// the slider keep their visibility.
        /// </summary>
        private void UpdateItemsVisibilityForViewMode(ViewModeEnum value)
        {
            switch (value)
            {
                case ViewModeEnum.CompactView:
                case ViewModeEnum.ThumbnailView:
                    SetVisibility(false, new[] {barItem_Tool_ZoomOnRectangle, barItem_Tool_Pan, barItem_FitMode_FitAll, barItem_FitMode_FitWidth, 
                                                                            barItem_FitMode_FitHeight, barItem_FitMode_OriginalSize});
                    break;
                case ViewModeEnum.SIV:
                    SetVisibility(true, new[]  {barItem_Tool_ZoomOnRectangle, barItem_Tool_Pan, barItem_FitMode_FitAll, barItem_FitMode_FitWidth, 
                                                                            barItem_FitMode_FitHeight, barItem_FitMode_OriginalSize});
                    break;
            }
        }

        private void UpdateZoomTextValue()
        {
            // Chooses the percent format resource in SIV and the pixel format resource otherwise,
            // then fills it with ZoomScaleValue.
            string format = ViewMode == ViewModeEnum.SIV ?
                Resources.FORMAT_ZOOM_PERCENT :
                Resources.FORMAT_ZOOM_PIXEL;

            ZoomScaleText = string.Format(format, ZoomScaleValue);
        }

        /// <summary>
        /// Pushes ZoomScaleValue onto the slider. The write is skipped when the slider already
        /// holds the computed position. Otherwise the flag marks the write so the slider's
        /// ValueChanged does not convert it back, and the finally block clears the flag even if the
        /// write throws.
        /// </summary>
        private void UpdateZoomScale()
        {
            int zoomSliderValue = CalcZoomSliderValue(ZoomScaleValue);

            // A null EditValue, as before the first write, always takes the write path. Otherwise
            // EditValue is unboxed as int for the comparison.
            if (barItem_ZoomSlider.EditValue == null || (int)barItem_ZoomSlider.EditValue != zoomSliderValue)
            {
                try
                {
                    _bZoomScaleChanging = true;
                    barItem_ZoomSlider.EditValue = zoomSliderValue;
                }
                finally
                {
                    _bZoomScaleChanging = false;
                }
            }
        }

        private void SetVisibility(BarItem item, bool visible)
        {
            // Overrides the requested state when the item's option flag is off, so an item hidden
            // by ViewOptions stays hidden whatever the caller asks.
            if (IsBarItemAlwaysInvisible(item))
            {
                visible = false;
            }
            item.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Applies the same state to each item in turn, each still subject to its own option flag.
        /// </summary>
        private void SetVisibility(bool visible, params BarItem[] items)
        {
            foreach (BarItem item in items)
            {
                SetVisibility(item, visible);
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Returns true when the item's matching Show flag in ViewOptions is false. An item that is
        /// none of the eleven bar items leaves bRet false and is therefore also reported as always
        /// invisible.
        /// </summary>
        private bool IsBarItemAlwaysInvisible(BarItem item)
        {
            bool bRet = false;

            if (item == barItem_Tool_ZoomOnRectangle)
            {
                bRet = ViewOptions.ShowZoomOnRectangle;
            }
            else if (item == barItem_Tool_Pan)
            {
                bRet = ViewOptions.ShowPan;
            }
            else if (item == barItem_FitMode_FitAll)
            {
                bRet = ViewOptions.ShowFitAll;
            }
            else if (item == barItem_FitMode_FitWidth)
            {
                bRet = ViewOptions.ShowFitWidth;
            }
            else if (item == barItem_FitMode_FitHeight)
            {
                bRet = ViewOptions.ShowFitHeight;
            }
            else if (item == barItem_FitMode_OriginalSize)
            {
                bRet = ViewOptions.ShowFitOriginalSize;
            }
            else if (item == barItem_ViewMode_Thumbnail)
            {
                bRet = ViewOptions.ShowViewThumbnail;
            }
            else if (item == barItem_ViewMode_Compact)
            {
                bRet = ViewOptions.ShowViewCompact;
            }
            else if (item == barItem_ViewMode_SIV)
            {
                bRet = ViewOptions.ShowViewSIV;
            }
            else if (item == barItem_ZoomSliderCaption)
            {
                bRet = ViewOptions.ShowZoomScaleText;
            }
            else if (item == barItem_ZoomSlider)
            {
                bRet = ViewOptions.ShowZoomSlider;
            }

            return !bRet;
        }
        

        private void Initialize()
        {
            // ViewOptions must exist before ViewMode is assigned below, because SetVisibility
            // reads it through IsBarItemAlwaysInvisible.
            _viewOptions = new GaltarixStatusBarViewOptions();
            _viewOptions.Changed += ViewOptionsChanged;
            repoItem_ZoomSlider.ValueChanged += new EventHandler(repoItem_ZoomSlider_ValueChanged);
            repoItem_ZoomSlider.ButtonClick += new ButtonPressedEventHandler(repoItem_ZoomSlider_ButtonClick);
            repoItem_ZoomSlider.EditValueChanging += new ChangingEventHandler(repoItem_ZoomSlider_EditValueChanging);
            repoItem_ZoomSlider.MouseUp += new MouseEventHandler(repoItem_ZoomSlider_MouseUp);

            // When the field does not already hold SIV, this runs the full ViewMode setter: the
            // SIV button is pressed, the SIV tools are shown and the slider is sized.
            ViewMode = ViewModeEnum.SIV;
        }

        /// <summary>
        /// Yields the eleven items in the same order as the designer adds their links.
        /// ViewOptionsChanged walks this sequence.
        /// </summary>
        private IEnumerable<BarItem> GetAllBarItem()
        {
            yield return barItem_Tool_ZoomOnRectangle;
            yield return barItem_Tool_Pan;
            yield return barItem_FitMode_FitAll;
            yield return barItem_FitMode_FitWidth;
            yield return barItem_FitMode_FitHeight;
            yield return barItem_FitMode_OriginalSize;
            yield return barItem_ViewMode_Thumbnail;
            yield return barItem_ViewMode_Compact;
            yield return barItem_ViewMode_SIV;
            yield return barItem_ZoomSliderCaption;
            yield return barItem_ZoomSlider;
        }

        /// <summary>
        /// Returns null for any enum value not listed. EnableControl and SetBarItemShortcut check
        /// for that; SetSuperTip uses the result directly.
        /// </summary>
        public BarItem GetBarItem(DorvolinRibbonStatusBarControlEnum control)
        {
            switch (control)
            {
                case DorvolinRibbonStatusBarControlEnum.ZoomOnRectangle:
                    return barItem_Tool_ZoomOnRectangle;
                case DorvolinRibbonStatusBarControlEnum.Pan:
                    return barItem_Tool_Pan;
                case DorvolinRibbonStatusBarControlEnum.FitAll:
                    return barItem_FitMode_FitAll;
                case DorvolinRibbonStatusBarControlEnum.FitWidth:
                    return barItem_FitMode_FitWidth;
                case DorvolinRibbonStatusBarControlEnum.FitHeight:
                    return barItem_FitMode_FitHeight;
                case DorvolinRibbonStatusBarControlEnum.OriginalSize:
                    return barItem_FitMode_OriginalSize;
                case DorvolinRibbonStatusBarControlEnum.ViewThumbnail:
                    return barItem_ViewMode_Thumbnail;
                case DorvolinRibbonStatusBarControlEnum.ViewCompact:
                    return barItem_ViewMode_Compact;
                case DorvolinRibbonStatusBarControlEnum.ViewSIV:
                    return barItem_ViewMode_SIV;
                case DorvolinRibbonStatusBarControlEnum.ZoomScaleCaption:
                    return barItem_ZoomSliderCaption;
                case DorvolinRibbonStatusBarControlEnum.ZoomSlider:
                    return barItem_ZoomSlider;
                default:
                    return null;
            }
        }

        private void ViewOptionsChanged(object sender, EventArgs e)
        {
            // First aligns every item with its option flag: a shown item whose flag is now off is
            // hidden, and a hidden item whose flag is now on is shown. This pass can show tool and
            // fit buttons in a non-SIV mode, so the view-mode rule is applied again afterwards.
            foreach (BarItem item in GetAllBarItem())
            {
                if ((item.Visibility == BarItemVisibility.Always) && IsBarItemAlwaysInvisible(item))
                {
                    SetVisibility(item, false);
                }
                else if ((item.Visibility == BarItemVisibility.Never) && IsBarItemAlwaysInvisible(item) == false)
                {
                    SetVisibility(item, true);
                }
            }

            UpdateItemsVisibilityForViewMode(ViewMode);

            // In each group, the first item whose Show flag is on gets BeginGroup, so the group
            // keeps a separator in front of it even when its leading item is hidden.
            if (ViewOptions.ShowZoomOnRectangle)
            {
                SetBeginGroup(barItem_Tool_ZoomOnRectangle);
            }
            else if (ViewOptions.ShowPan)
            {
                SetBeginGroup(barItem_Tool_Pan);
            }

            if (ViewOptions.ShowFitAll)
            {
                SetBeginGroup(barItem_FitMode_FitAll);
            }
            else if (ViewOptions.ShowFitWidth)
            {
                SetBeginGroup(barItem_FitMode_FitWidth);
            }
            else if (ViewOptions.ShowFitHeight)
            {
                SetBeginGroup(barItem_FitMode_FitHeight);
            }
            else if (ViewOptions.ShowFitOriginalSize)
            {
                SetBeginGroup(barItem_FitMode_OriginalSize);
            }

            if (ViewOptions.ShowViewThumbnail)
            {
                SetBeginGroup(barItem_ViewMode_Thumbnail);
            }
            else if (ViewOptions.ShowViewCompact)
            {
                SetBeginGroup(barItem_ViewMode_Compact);
            }
            else if (ViewOptions.ShowViewSIV)
            {
                SetBeginGroup(barItem_ViewMode_SIV);
            }

            if (ViewOptions.ShowZoomScaleText)
            {
                SetBeginGroup(barItem_ZoomSliderCaption);
            }
            else if (ViewOptions.ShowZoomSlider)
            {
                SetBeginGroup(barItem_ZoomSlider);
            }
        }

        /// <summary>
        /// Finds the link by item Name rather than by reference, and marks only the first match.
        /// </summary>
        private void SetBeginGroup(BarItem item)
        {
            foreach (BarItemLink itemLink in ItemLinks)
            {
                if (itemLink.Item.Name == item.Name)
                {
                    itemLink.BeginGroup = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Bounds are inclusive and are taken from the current view mode. A value outside them
        /// throws ArgumentOutOfRangeException without a parameter name.
        /// </summary>
        private void Validate(int value)
        {
            if (ViewMode == ViewModeEnum.SIV)
            {
                if (value > ZoomScalePercentMax ||
                    value < ZoomScalePercentMin)
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
            else
            {
                if (value > ZoomScalePixelMax ||
                    value < ZoomScalePixelMin)
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Compares items by reference and returns -1 when the item has no link in this bar.
        /// </summary>
        private int GetBarItemLinkPosition(BarItem barItem)
        {
            for (int i = 0; i < ItemLinks.Count; i++)
            {
                if (ItemLinks[i].Item == barItem)
                {
                    return i;
                }
            }
            return -1;
        }
        #endregion

        #region Event handling

        /// <summary>
        /// Makes the check button behave as one option of a radio group. A click that releases the
        /// button of the current mode presses it again, so a mode can only be left by choosing
        /// another. A release of a button whose mode is not current is ignored, which also covers
        /// the releases made by the ZoomMode setter.
        /// </summary>
        private void barItem_Tool_ZoomOnRectangle_DownChanged(object sender, ItemClickEventArgs e)
        {
            // click to up 
            if (!this.barItem_Tool_ZoomOnRectangle.Down)
            {
                // ...if the item was already down...
                if (this.ZoomMode == ZoomModeEnum.ZoomOnRectangle)
                {
                    this.barItem_Tool_ZoomOnRectangle.Down = true;
                }
                return;
            }

            // Goes through the ZoomMode setter, which releases the Pan button and raises
            // ZoomModeChanged.
            this.ZoomMode = ZoomModeEnum.ZoomOnRectangle;
        }


        /// <summary>
        /// Same radio-group rule as the zoom-on-rectangle button, applied to Pan.
        /// </summary>
        private void barItem_Tool_Pan_DownChanged(object sender, ItemClickEventArgs e)
        {
            // click to up 
            if (!this.barItem_Tool_Pan.Down)
            {
                // ...if the item was already down...
                if (this.ZoomMode == ZoomModeEnum.Pan)
                {
                    this.barItem_Tool_Pan.Down = true;
                }
                return;
            }

            this.ZoomMode = ZoomModeEnum.Pan;
        }

        /// <summary>
        /// Same radio-group rule. Selecting through the FitMode setter releases the other three fit
        /// buttons.
        /// </summary>
        private void barItem_FitMode_FitAll_DownChanged(object sender, ItemClickEventArgs e)
        {
            // click to up 
            if (!this.barItem_FitMode_FitAll.Down)
            {
                // ...if the item was already down...
                if (this.FitMode == FitModeEnum.FitAll)
                {
                    this.barItem_FitMode_FitAll.Down = true;
                }
                return;
            }

            this.FitMode = FitModeEnum.FitAll;
        }

        private void barItem_FitMode_FitWidth_DownChanged(object sender, ItemClickEventArgs e)
        {
            // click to up 
            if (!this.barItem_FitMode_FitWidth.Down)
            {
                // ...if the item was already down...
                if (this.FitMode == FitModeEnum.FitWidth)
                {
                    this.barItem_FitMode_FitWidth.Down = true;
                }
                return;
            }

            this.FitMode = FitModeEnum.FitWidth;
        }

        private void barItem_FitMode_OriginalSize_DownChanged(object sender, ItemClickEventArgs e)
        {
            // click to up 
            if (!this.barItem_FitMode_OriginalSize.Down)
            {
                // ...if the item was already down...
                if (this.FitMode == FitModeEnum.OriginalSize)
                {
                    this.barItem_FitMode_OriginalSize.Down = true;
                }
                return;
            }

            this.FitMode = FitModeEnum.OriginalSize;
        }

        private void barItem_FitMode_FitHeight_DownChanged(object sender, ItemClickEventArgs e)
        {
            // click to up 
            if (!this.barItem_FitMode_FitHeight.Down)
            {
                // ...if the item was already down...
                if (this.FitMode == FitModeEnum.FitHeight)
                {
                    this.barItem_FitMode_FitHeight.Down = true;
                }
                return;
            }

            this.FitMode = FitModeEnum.FitHeight;
        }

        /// <summary>
        /// Same radio-group rule. Choosing a view mode here also changes tool visibility and, for
        /// Unspecified, the slider range through the ViewMode setter.
        /// </summary>
        private void barItem_ViewMode_SIV_DownChanged(object sender, ItemClickEventArgs e)
        {
            // click to up 
            if (!this.barItem_ViewMode_SIV.Down)
            {
                // ...if the item was already down...
                if (this.ViewMode == ViewModeEnum.SIV)
                {
                    this.barItem_ViewMode_SIV.Down = true;
                }
                return;
            }
            this.ViewMode = ViewModeEnum.SIV;
        }

        private void barItem_ViewMode_Compact_DownChanged(object sender, ItemClickEventArgs e)
        {
            // click to up 
            if (!this.barItem_ViewMode_Compact.Down)
            {
                // ...if the item was already down...
                if (this.ViewMode == ViewModeEnum.CompactView)
                {
                    this.barItem_ViewMode_Compact.Down = true;
                }
                return;
            }
            this.ViewMode = ViewModeEnum.CompactView;
        }

        private void barItem_ViewMode_Thumbnail_DownChanged(object sender, ItemClickEventArgs e)
        {
            // click to up 
            if (!this.barItem_ViewMode_Thumbnail.Down)
            {
                // ...if the item was already down...
                if (this.ViewMode == ViewModeEnum.ThumbnailView)
                {
                    this.barItem_ViewMode_Thumbnail.Down = true;
                }
                return;
            }
            this.ViewMode = ViewModeEnum.ThumbnailView;
        }

        /// <summary>
        /// Converts a slider position moved by the user into ZoomScaleValue, while writes made by
        /// UpdateZoomScale are skipped through the flag. The ZoomScaleValue setter then calls
        /// UpdateZoomScale, which rewrites the slider only if the converted scale maps back to a
        /// different position.
        /// </summary>
        private void repoItem_ZoomSlider_ValueChanged(object sender, EventArgs e)
        {
            if (_bZoomScaleChanging || barItem_ZoomSlider.EditValue == null)
            {
                return;
            }
            ZoomScaleValue = CalcZoomScaleValue(Convert.ToInt32(barItem_ZoomSlider.EditValue));
        }

        private void repoItem_ZoomSlider_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Passes the editor's own arguments object through, so whatever a subscriber sets on
            // it is what the editor sees.
            OnZoomScaleChanging(e);
        }

        private void repoItem_ZoomSlider_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Plus means zoom in; any other button kind, such as Minus, means zoom out.
            if (e.Button.Kind == ButtonPredefines.Plus)
            {
                OnZoomButtonClick(true);
            }
            else
            {
                OnZoomButtonClick(false);
            }
        }

        private void repoItem_ZoomSlider_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the left button counts; releases of other buttons raise nothing.
            if (e.Button == MouseButtons.Left)
            {
                OnEndZoomingByMouse();
            }
        }
        #endregion

        public void SetSuperTip(DorvolinRibbonStatusBarControlEnum control, DevExpress.Utils.SuperToolTip tip)
        {
            // Assigns the tip to the item that GetBarItem returns for the given id.
            BarItem barItem = GetBarItem(control);

            barItem.SuperTip = tip;
        }

        public void EnableControl(DorvolinRibbonStatusBarControlEnum controlId, bool enableState)
        {
            BarItem barItem = GetBarItem(controlId);
            // Ids with no matching item are ignored.
            if (barItem != null)
            {
                barItem.Enabled = enableState;
            }
        }

        /// <summary>
        /// Moves an item that is already linked to the given index, counted after its own link has
        /// been removed. An item with no link is left unchanged and is not added.
        /// </summary>
        public void SetBarItemPosition(BarItem barItem, int position)
        {
            int linkIdx = GetBarItemLinkPosition(barItem);
            if (linkIdx == -1)
            {
                return;
            }

            this.ItemLinks.RemoveAt(linkIdx);
            this.ItemLinks.Insert(position, barItem);
        }

        /// <summary>
        /// Places the item directly after the reference item. For links A,B,C,D, moving A after C:
        /// A is at 0, the target is 3, lowered to 2 because A sits in front; removing A gives B,C,D
        /// and inserting at 2 gives B,C,A,D. If the reference item has no link, the target becomes
        /// 0 and the item moves to the front.
        /// </summary>
        public void SetBarItemPosition(BarItem barItem, DorvolinRibbonStatusBarControlEnum controlBeforeId)
        {
            BarItem refBarItem = GetBarItem(controlBeforeId);
            int itemIdx = GetBarItemLinkPosition(barItem);
            int itemBehindIdx = GetBarItemLinkPosition(refBarItem) + 1;
            if (itemIdx != -1 && itemIdx < itemBehindIdx)
            {
                itemBehindIdx--;
            }

            SetBarItemPosition(barItem, itemBehindIdx);
        }

        /// <summary>
        /// Protected, so derived classes can raise ZoomButtonClicked as well.
        /// </summary>
        protected void OnZoomButtonClick(bool zoomIn)
        {
            if (ZoomButtonClicked != null)
            {
                ZoomButtonClickedEventArgs e = new ZoomButtonClickedEventArgs(zoomIn);
                ZoomButtonClicked(this, e);
            }
        }

        public void SetBarItemShortcut(DorvolinRibbonStatusBarControlEnum controlEnum, Keys keys)
        {
            // Ids with no matching item are ignored. Otherwise the keys are wrapped in a
            // BarShortcutEx and set as the item's shortcut.
            BarItem item = GetBarItem(controlEnum);
            if (item != null)
            {
                var shortcut = new BarShortcutEx(keys);
                item.ItemShortcut = shortcut;
            }
        }
    }
}
