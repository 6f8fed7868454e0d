using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelraNia.Common;
using WelraNia.Common.UI;

namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
    internal class BrightnessContrastGroup : BaseControlGroup
    {
        [Flags]
        private enum EventIdFlag
        {
            None = 0,
            Brightness = 1,
            Contrast = 2
        }

        #region Private fields

        private RectangleF _graphRect;
        private bool _mouseDown;
        private bool _raiseEventLater;
        private EventIdFlag _eventId;
        private Rectangle _trappingRectLimits;
        private RectangleF _trappingRect;
        private bool _fixingSlider;

        private int _brightnessMin;
        private int _brightnessMax;
        private int _brightness;
        private int _contrastMin;
        private int _contrastMax;
        private int _contrast;

        // Gamma naming: output domain value ([-100/..0/+100]%) range
        private int _gammaMin;
        private int _gammaMax;
        private int _gamma;

        #endregion

        #region Public events

        public event EventHandler BrightnessChanged;
        private void OnBrightnessChanged()
        {
            if (_raiseEventLater)
            {
                _eventId |= EventIdFlag.Brightness;
                return;
            }
            BrightnessChanged?.Invoke(this, EventArgs.Empty);
            RaiseBrightnessValueChanged();
        }

        public event EventHandler ContrastChanged;
        private void OnContrastChanged()
        {
            if (_raiseEventLater)
            {
                _eventId |= EventIdFlag.Contrast;
                return;
            }
            ContrastChanged?.Invoke(this, EventArgs.Empty);
            RaiseContrastValueChanged();
        }

        public event EventHandler GammaChanged;
        private void OnGammaChanged()
        {
            GammaChanged?.Invoke(this, EventArgs.Empty);
            RaiseGammaValueChanged();
        }

        public override void SetFocus()
        {
            spinEditBrightness.Focus();
        }

        public int BrightnessMin
        {
            get => _brightnessMin;
            set
            {
                if (_brightnessMin == value)
                    return;

                _brightnessMin = value;
                trackbarBrightness.Properties.Minimum = value;
                spinEditBrightness.Properties.MinValue = value;
            }
        }

        public int BrightnessMax
        {
            get => _brightnessMax;
            set
            {
                if (_brightnessMax == value)
                    return;

                _brightnessMax = value;
                trackbarBrightness.Properties.Maximum = value;
                spinEditBrightness.Properties.MaxValue = value;
            }
        }

        public int Brightness
        {
            get => _brightness;
            set
            {
                if (value < BrightnessMin)
                    value = BrightnessMin;
                if (value > BrightnessMax)
                    value = BrightnessMax;

                if (_brightness == value)
                    return;

                _brightness = value;
                trackbarBrightness.Value = value;
                spinEditBrightness.Value = value;

                Invalidate();
                if (!_raiseEventLater)
                    Update();
                OnBrightnessChanged();
            }
        }

        public int ContrastMin
        {
            get => _contrastMin;
            set
            {
                if (_contrastMin == value)
                    return;

                _contrastMin = value;
                trackbarContrast.Properties.Minimum = value;
                spinEditContrast.Properties.MinValue = value;
            }
        }

        public int ContrastMax
        {
            get => _contrastMax;
            set
            {
                if (_contrastMax == value)
                    return;

                _contrastMax = value;
                trackbarContrast.Properties.Maximum = value;
                spinEditContrast.Properties.MaxValue = value;
            }
        }

        public int Contrast
        {
            get => _contrast;
            set
            {
                if (value < ContrastMin)
                    value = ContrastMin;
                if (value > ContrastMax)
                    value = ContrastMax;

                if (_contrast == value)
                    return;

                _contrast = value;
                trackbarContrast.Value = value;
                spinEditContrast.Value = value;

                Invalidate();
                if (!_raiseEventLater)
                    Update();
                OnContrastChanged();
            }
        }

        public int GammaMin
        {
            get => _gammaMin;
            set
            {
                if (_gammaMin == value)
                    return;

                _gammaMin = value;
                sliderGamma.Minimum = value;
                spinEditGamma.Properties.MinValue = value;
            }
        }

        public int GammaMax
        {
            get => _gammaMax;
            set
            {
                if (_gammaMax == value)
                    return;

                _gammaMax = value;
                sliderGamma.Maximum = value;
                spinEditGamma.Properties.MaxValue = value;
            }
        }

        public int Gamma
        {
            get => _gamma;
            set
            {
                if (value < GammaMin)
                    value = GammaMin;
                if (value > GammaMax)
                    value = GammaMax;

                if (_gamma == value)
                    return;

                _gamma = value;
                sliderGamma.Value = value;
                spinEditGamma.Value = value;

                OnGammaChanged();
            }
        }

        [Category("Options"), Description("Gets or sets a value indicating whether show trapping rectangle.")]
        public bool ShowTrappingRectangle { get; set; }

        [Category("Options"), Description("Gets or sets a value indicating whether show grid lines.")]
        public bool ShowGrid { get; set; }

        [Category("Color Schemes"), Description("Gets or sets the color of the background fill.")]
        public Color BackgroundFillColor { get; set; }

        [Category("Color Schemes"), Description("Gets or sets the color of the border.")]
        public Color BorderColor { get; set; }

        [Category("Color Schemes"), Description("Gets or sets the color of the trapping rect border.")]
        public Color TrappingRectBorderColor { get; set; }

        [Category("Color Schemes"), Description("Gets or sets the color of the current position.")]
        public Color CurrentPositionColor { get; set; }
        #endregion

        #region Constructor
        public BrightnessContrastGroup()
        {
            InitializeComponent();

            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
               | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            InitializeVariables();
            InitializeDefaultColorSchemes();
        }

        private void InitializeVariables()
        {
            ShowTrappingRectangle = true;
            ShowGrid = true;
            BrightnessMax = 100;
            BrightnessMin = 0;
            GammaMax = 100;
            GammaMin = -100;
            ContrastMax = 100;
            ContrastMin = 0;
            _gamma = -100;
        }

        private void InitializeDefaultColorSchemes()
        {
            BorderColor = Color.Black;
            BackgroundFillColor = Color.DimGray;
            TrappingRectBorderColor = Color.RoyalBlue;
            CurrentPositionColor = Color.RoyalBlue;
        }
        #endregion

        private void UpdateValueForMousePosition(Point ptMousePos)
        {
            if (ptMousePos.X < _graphRect.Left)
                ptMousePos.X = (int)_graphRect.Left;

            if (ptMousePos.Y > _graphRect.Bottom)
                ptMousePos.Y = (int)_graphRect.Bottom;

            if (ptMousePos.X > _graphRect.Right)
                ptMousePos.X = (int)_graphRect.Right;

            if (ptMousePos.Y < _graphRect.Top)
                ptMousePos.Y = (int)_graphRect.Top;

            int dContrast = (int)((ptMousePos.X - _graphRect.X) * 100f / _graphRect.Width);
            int dBrightness = (int)((_graphRect.Bottom - ptMousePos.Y) * 100f / _graphRect.Height);

            if (trackbarBrightness.Enabled)
                Brightness = dBrightness;

            if (trackbarContrast.Enabled)
                Contrast = dContrast;
        }

        private void RaiseLateEvent()
        {
            _raiseEventLater = false;
            Update();

            VRSControlValueChangedEventArgs arg = new(true);
            if ((EventIdFlag.Brightness & _eventId) == EventIdFlag.Brightness)
                arg.Add(VRSControlID.BrightnessOutput, Brightness);

            if ((EventIdFlag.Contrast & _eventId) == EventIdFlag.Contrast)
                arg.Add(VRSControlID.ContrastOutput, Contrast);

            _eventId = EventIdFlag.None;
            RaiseControlValueChangedEvent(arg);
        }

        private void RefreshTrappingRect()
        {
            if (_trappingRectLimits.IsEmpty)
            {
                _trappingRect = RectangleF.Empty;
                ShowTrappingRectangle = false;
                return;
            }

            _trappingRect = new RectangleF
            {
                X = _graphRect.Left + (_graphRect.Width * _trappingRectLimits.X) / (ContrastMax - ContrastMin),
                Width = (_graphRect.Width * _trappingRectLimits.Width) / (ContrastMax - ContrastMin),
                Y = _graphRect.Top + (_graphRect.Height * (BrightnessMax - _trappingRectLimits.Y)) / (BrightnessMax - BrightnessMin),
                Height = (_graphRect.Height * _trappingRectLimits.Height) / (BrightnessMax - BrightnessMin)
            };
            ShowTrappingRectangle = true;
        }

        private void BrightnessContrastGroup_Resize(object sender, EventArgs e)
        {
            LayoutControls();
        }

        private void BrightnessContrastGroup_Layout(object sender, LayoutEventArgs e)
        {
            LayoutControls();
        }

        private void LayoutControls()
        {
            // add padding to spin edits
            spinEditBrightness.Left = 8;
            spinEditBrightness.Top = 8;
            trackbarBrightness.Left = spinEditBrightness.Left + 8;
            trackbarBrightness.Top = spinEditBrightness.Bottom - 2;

            rlBrightness.Top = trackbarBrightness.Top + (trackbarBrightness.Height - rlBrightness.Height) / 2;
            rlBrightness.Left = spinEditBrightness.Left - 6;

            spinEditContrast.Left = Width - 6 - spinEditContrast.Width;
            trackbarContrast.Left = spinEditBrightness.Right + 1;
            trackbarContrast.Width = spinEditContrast.Left - trackbarContrast.Left;
            trackbarContrast.Top = trackbarBrightness.Bottom + 1;
            spinEditContrast.Top = trackbarContrast.Bottom - spinEditContrast.Height;

            lbContrast.Top = trackbarContrast.Bottom + 2;
            lbContrast.Left = trackbarContrast.Left + (trackbarContrast.Width - lbContrast.Width) / 2;

            lbSeperator.Top = lbContrast.Bottom + 6;
            lbSeperator.Left = 25;
            lbSeperator.Width = Width - 50;

            lbGammaLight.Top = lbSeperator.Bottom + 6;
            lbGammaNormal.Top = lbGammaLight.Top;
            lbGammaDark.Top = lbGammaLight.Top;

            sliderGamma.Left = trackbarContrast.Left;
            sliderGamma.Top = lbGammaNormal.Bottom + 6;
            sliderGamma.Width = trackbarContrast.Width;

            spinEditGamma.Left = spinEditContrast.Left;
            spinEditGamma.Top = sliderGamma.Bottom - spinEditGamma.Height;

            lbGammaNormal.Left = sliderGamma.Left + (sliderGamma.Width - lbGammaNormal.Width) / 2;
            Size handle = sliderGamma.CalcBestSize();
            lbGammaDark.Left = sliderGamma.Left + handle.Width / 2 - lbGammaDark.Width / 2;
            lbGammaLight.Left = sliderGamma.Right - handle.Width / 2 - lbGammaLight.Width / 2;

            lbGamma.Left = 8;
            lbGamma.Top = spinEditGamma.Top + (spinEditGamma.Height - lbGamma.Height) / 2;

            Height = spinEditGamma.Bottom + 8 + 6;

            Size bestSizeBr = trackbarBrightness.CalcBestSize();
            Size bestSizeCo = trackbarContrast.CalcBestSize();
            _graphRect = new RectangleF
            {
                X = trackbarContrast.Left + bestSizeCo.Width / 2.0f,
                Y = trackbarBrightness.Top + bestSizeBr.Height / 2.0f,
                Width = trackbarContrast.Width - bestSizeCo.Width,
                Height = trackbarBrightness.Height - bestSizeBr.Height
            };
            RefreshTrappingRect();

            // refresh sliderGamma, otherwise sliderGamma will not draw itself
            sliderGamma.Refresh();

            // move trackbarBrightness behind trackbarConstrast
            trackbarBrightness.SendToBack();

            // refresh trackbarBrightness and trackbarContrast, or they will not draw themselves
            trackbarBrightness.Refresh();
            trackbarContrast.Refresh();
        }

        private void trackbarControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || _fixingSlider)
                return;

            _mouseDown = true;
            _raiseEventLater = true;
            timer1.Start();
        }

        private void trackbarControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (_mouseDown && !_fixingSlider)
            {
                _raiseEventLater = true;

                timer1.Stop();
                timer1.Start();
            }
        }

        private void trackbarControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (!_mouseDown || _fixingSlider)
                return;

            _mouseDown = false;
            _fixingSlider = true;

            DevExpress.XtraEditors.TrackBarControl trackbarControl = (DevExpress.XtraEditors.TrackBarControl)sender;
            trackbarControl.SendMouse(DorvolinSliderEx.TransformToTrackBarPoint(trackbarControl, e.Location), e.Button);

            _fixingSlider = false;

            timer1.Stop();
            RaiseLateEvent();
        }

        private void TrackbarContrast_EditValueChanged(object sender, EventArgs e)
        {
            Contrast = trackbarContrast.Value;
        }

        private void SpinEditContrast_EditValueChanged(object sender, EventArgs e)
        {
            Contrast = (int)spinEditContrast.Value;
        }

        private void TrackbarBrightness_EditValueChanged(object sender, EventArgs e)
        {
            Brightness = trackbarBrightness.Value;
        }

        private void SpinEditBrightness_EditValueChanged(object sender, EventArgs e)
        {
            Brightness = (int)spinEditBrightness.Value;
        }

        private void SliderGamma_ValueChanged(object sender, EventArgs e)
        {
            Gamma = sliderGamma.Value;
        }

        private void SpinEditGamma_EditValueChanged(object sender, EventArgs e)
        {
            Gamma = (int)spinEditGamma.Value;
        }

        private void Timer1_Tick(object sender, EventArgs e)
        {
            if (!_fixingSlider)
                RaiseLateEvent();
        }

        private void RaiseBrightnessValueChanged()
        {
            VRSControlValueChangedEventArgs eventArg = new(VRSControlID.BrightnessOutput, Brightness);
            RaiseControlValueChangedEvent(eventArg);
        }

        private void RaiseContrastValueChanged()
        {
            VRSControlValueChangedEventArgs eventArg = new(VRSControlID.ContrastOutput, Contrast);
            RaiseControlValueChangedEvent(eventArg);
        }

        private void RaiseGammaValueChanged()
        {
            VRSControlValueChangedEventArgs eventArg = new(VRSControlID.GammaRaw, Gamma);
            RaiseControlValueChangedEvent(eventArg);
        }

        public override void HandleControllerChanged(VRSControlID controlID,
            Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs e)
        {
            if (VRSControlID.BrightnessOutput.Equals(controlID))
            {
                if (e.Changes.EnabledChanged)
                {
                    EnableSettingBrightness(e.Controller.Enabled);
                }
                if (e.Changes.ValueChanged)
                {
                    var bCtlr = (Galtarix.Eclipse.Toolkit.Controllers.RangeSetting)e.Controller;
                    BrightnessMin = bCtlr.Range.Min;
                    BrightnessMax = bCtlr.Range.Max;
                    Brightness = bCtlr.Value;
                }
                SetTooltipBrightness(e.Controller.Description, SupertipType.ControlSupertip);
                SetTooltipBrightness(e.Controller.DisabledMessage, SupertipType.DisableReasonSupertip);
                return;
            }
            if (VRSControlID.ContrastOutput.Equals(controlID))
            {
                if (e.Changes.EnabledChanged)
                {
                    EnableSettingContrast(e.Controller.Enabled);
                }
                if (e.Changes.ValueChanged)
                {
                    var cCtlr = (Galtarix.Eclipse.Toolkit.Controllers.RangeSetting)e.Controller;
                    ContrastMin = cCtlr.Range.Min;
                    ContrastMax = cCtlr.Range.Max;
                    Contrast = cCtlr.Value;
                }
                SetTooltipContrast(e.Controller.Description, SupertipType.ControlSupertip);
                SetTooltipContrast(e.Controller.DisabledMessage, SupertipType.DisableReasonSupertip);
                return;
            }
            if (VRSControlID.GammaRaw.Equals(controlID))
            {
                if (e.Changes.EnabledChanged)
                {
                    EnableSettingGamma(e.Controller.Enabled);
                    var gCtlr = (Galtarix.Eclipse.Toolkit.Controllers.RangeSetting)e.Controller;
                    GammaMin = gCtlr.Range.Min;
                    GammaMax = gCtlr.Range.Max;
                    Gamma = gCtlr.Value;
                }
                if (e.Changes.ValueChanged)
                {
                    var gCtlr = (Galtarix.Eclipse.Toolkit.Controllers.RangeSetting)e.Controller;
                    Gamma = gCtlr.Value;
                }

                SetTooltipGamma(e.Controller.Description, SupertipType.ControlSupertip);
                SetTooltipGamma(e.Controller.DisabledMessage, SupertipType.DisableReasonSupertip);
                return;
            }
            if (VRSControlID.BrightnessContrastLimits.Equals(controlID))
            {
                _trappingRectLimits = ((Galtarix.Eclipse.Toolkit.Controllers.Setting<Rectangle>)e.Controller).Value;
                RefreshTrappingRect();
                Invalidate();
            }
        }

        #region Draw BrightnessContrastGroup
        private void BrightnessContrastGroup_Paint(object sender, PaintEventArgs e)
        {
            DrawGraph(e.Graphics);
        }

        private void DrawGraph(Graphics graphics)
        {
            PointF pt = new PointF(_graphRect.Left, _graphRect.Bottom);
            using (System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath())
            {
                gp.AddRectangle(_graphRect);

                using (System.Drawing.Drawing2D.PathGradientBrush graphBrush = new System.Drawing.Drawing2D.PathGradientBrush(gp))
                {
                    graphBrush.CenterPoint = pt;
                    graphBrush.CenterColor = Color.FromArgb(40, BackgroundFillColor);
                    graphBrush.SurroundColors = new Color[] { Color.Transparent };
                    graphBrush.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
                    graphics.FillPath(graphBrush, gp);
                }
            }
            using (Pen borderPen = new Pen(Color.FromArgb(50, BorderColor), 0.3f))
            {
                graphics.DrawRectangle(borderPen, _graphRect.X, _graphRect.Y, _graphRect.Width, _graphRect.Height);
            }

            if (ShowGrid)
            {
                using (Pen gridPen = new Pen(Color.FromArgb(50, BorderColor), 0.3f) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                {
                    float contrastNum = (float)(ContrastMax - ContrastMin) / trackbarContrast.Properties.TickFrequency;
                    float brightnessNum = (float)(BrightnessMax - BrightnessMin) / trackbarBrightness.Properties.TickFrequency;
                    float contrastUnit = _graphRect.Width / contrastNum;
                    float brightnessUnit = _graphRect.Height / brightnessNum;
                    float value = _graphRect.Left + contrastUnit;
                    for (int index = 1; index < contrastNum; index++)
                    {
                        graphics.DrawLine(gridPen, new PointF(value, _graphRect.Top), new PointF(value, _graphRect.Bottom));
                        value += contrastUnit;
                    }
                    value = _graphRect.Top + brightnessUnit;
                    for (int index = 1; index < brightnessNum; index++)
                    {
                        graphics.DrawLine(gridPen, new PointF(_graphRect.Left, value), new PointF(_graphRect.Right, value));
                        value += brightnessUnit;
                    }
                }
            }
            using (Brush textBrush = new SolidBrush(ForeColor))
            {
                using (Font textFont = new Font(Font.Name, 6.25f, FontStyle.Bold))
                {
                    SizeF textSize = graphics.MeasureString("0", textFont);
                    PointF textLocation = new PointF(_graphRect.Left - textSize.Width, _graphRect.Bottom + 2);
                    graphics.DrawString("0", textFont, textBrush, textLocation);

                    textSize = graphics.MeasureString(ContrastMax.ToString(), textFont);
                    textLocation = new PointF(_graphRect.Right - textSize.Width / 2, _graphRect.Bottom + 2);
                    graphics.DrawString(ContrastMax.ToString(), textFont, textBrush, textLocation);

                    using DevExpress.Utils.Paint.XPaint p = DevExpress.Utils.Paint.XPaint.CreateDefaultPainter();
                    using DevExpress.Utils.Drawing.GraphicsCache c = new(graphics);
                    textSize = graphics.MeasureString(BrightnessMax.ToString(), textFont);
                    textLocation = new PointF(_graphRect.Left - textSize.Height, _graphRect.Top - textSize.Width);
                    Rectangle rc = new()
                    {
                        X = (int)textLocation.X,
                        Y = (int)textLocation.Y,
                        Width = (int)textSize.Height,
                        Height = (int)textSize.Width * 2
                    };
                    p.DrawVString(c, BrightnessMax.ToString(), textFont, textBrush, rc, StringFormat.GenericDefault, -90);
                }
            }

            using (Pen pp = new Pen(BorderColor, 2.0f) { DashCap = System.Drawing.Drawing2D.DashCap.Round, StartCap = System.Drawing.Drawing2D.LineCap.Round, EndCap = System.Drawing.Drawing2D.LineCap.Round })
            {
                graphics.DrawLine(pp, pt, new PointF(_graphRect.Right, pt.Y));
                graphics.DrawLine(pp, pt, new PointF(pt.X, _graphRect.Top));
            }

            if (ShowTrappingRectangle)
            {
                using Pen borderPen = new Pen(Color.FromArgb(200, TrappingRectBorderColor), 3);
                graphics.DrawRectangle(borderPen, _trappingRect.X, _trappingRect.Y, _trappingRect.Width, _trappingRect.Height);
            }

            using (Pen posHLine = new Pen(Color.FromArgb(255, Color.Black), 0.8f) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
            {
                int dCo = Contrast;
                int dBr = Brightness;
                float x = (float)dCo * _graphRect.Width / 100f;
                float y = (float)dBr * _graphRect.Height / 100f;
                PointF pointCurrentPos = new PointF(pt.X + x, pt.Y - y);
                graphics.DrawLine(posHLine, pointCurrentPos, new PointF(pt.X, pointCurrentPos.Y));
                graphics.DrawLine(posHLine, pointCurrentPos, new PointF(pointCurrentPos.X, pt.Y));

                Rectangle rc = new()
                {
                    X = (int)pointCurrentPos.X - 4,
                    Y = (int)pointCurrentPos.Y - 4,
                    Width = 8,
                    Height = 8
                };

                using (System.Drawing.Drawing2D.LinearGradientBrush circleBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
                    new PointF(pointCurrentPos.X, rc.Top), new PointF(pointCurrentPos.X, rc.Bottom),
                    Color.FromArgb(180, CurrentPositionColor), CurrentPositionColor))
                {
                    graphics.FillEllipse(circleBrush, rc);
                }
                using (System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    Rectangle innerRc = new Rectangle(rc.X + 1, rc.Y + 1, rc.Width - 2, rc.Height - 2);
                    p.AddEllipse(innerRc);
                    using (System.Drawing.Drawing2D.PathGradientBrush brush = new System.Drawing.Drawing2D.PathGradientBrush(p))
                    {
                        brush.CenterColor = CurrentPositionColor;
                        brush.CenterPoint = new PointF(rc.Left + 4, rc.Bottom);
                        brush.SurroundColors = new Color[] { Color.FromArgb(30, Color.White) };
                        brush.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
                        graphics.FillEllipse(brush, innerRc);
                    }
                }

                rc = new Rectangle(rc.X + (int)((rc.Width * 0.75) * 0.25), rc.Y,
                    (int)(rc.Width * 0.75), rc.Height / 2);

                using (System.Drawing.Drawing2D.LinearGradientBrush gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
                    new PointF(pointCurrentPos.X + x / 2, pointCurrentPos.Y),
                    new PointF(pointCurrentPos.X + x / 2, rc.Y),
                    Color.FromArgb(150, Color.White), Color.FromArgb(100, Color.White)))
                {
                    graphics.FillEllipse(gradientBrush, rc);
                }
            }
        }
        #endregion

        private void BrightnessContrastGroup_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            if (_graphRect.Contains(e.X, e.Y))
            {
                _mouseDown = true;
                _raiseEventLater = true;
                UpdateValueForMousePosition(e.Location);
                RaiseLateEvent();
                timer1.Start();
            }
        }

        private void BrightnessContrastGroup_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            if (_mouseDown)
            {
                timer1.Stop();

                _raiseEventLater = true;
                UpdateValueForMousePosition(e.Location);

                timer1.Start();
            }
        }

        private void BrightnessContrastGroup_MouseUp(object sender, MouseEventArgs e)
        {
            _mouseDown = false;
            timer1.Stop();
            RaiseLateEvent();
        }

        #region Enable/Disable
        public void EnableSettingGamma(bool enable)
        {
            lbGammaLight.Enabled = enable;
            lbGammaNormal.Enabled = enable;
            lbGammaDark.Enabled = enable;
            lbGamma.Enabled = enable;
            sliderGamma.Enabled = enable;
            spinEditGamma.Enabled = enable;
        }

        public void EnableSettingContrast(bool enable)
        {
            trackbarContrast.Enabled = enable;
            spinEditContrast.Enabled = enable;
            lbContrast.Enabled = enable;
        }

        public void EnableSettingBrightness(bool enable)
        {
            trackbarBrightness.Enabled = enable;
            spinEditBrightness.Enabled = enable;
            rlBrightness.Enabled = enable;
            Invalidate();
        }
        #endregion

        #region Abricitor and SuperTips
        public void SetTooltipBrightness(string tooltip, SupertipType supertipType)
        {
            TooltipHelper.SetSupertip(trackbarBrightness, supertipType, tooltip);
            TooltipHelper.SetSupertip(spinEditBrightness, supertipType, tooltip);
        }

        public void SetTooltipContrast(string tooltip, SupertipType supertipType)
        {
            TooltipHelper.SetSupertip(trackbarContrast, supertipType, tooltip);
            TooltipHelper.SetSupertip(spinEditContrast, supertipType, tooltip);
        }

        public void SetTooltipGamma(string tooltip, SupertipType supertipType)
        {
            TooltipHelper.SetSupertip(spinEditGamma, supertipType, tooltip);
            sliderGamma.SuperTip = spinEditGamma.SuperTip;
        }

        protected override bool IsNeedShowToolTipForCurrentControl(Control control)
        {
            if (control == null)
            {
                return false;
            }

            return (ReferenceEquals(control, trackbarBrightness)
                    || ReferenceEquals(control, spinEditBrightness)
                    || ReferenceEquals(control, trackbarContrast)
                    || ReferenceEquals(control, spinEditContrast)
                    || ReferenceEquals(control, sliderGamma)
                    || ReferenceEquals(control, spinEditGamma))
                   && !control.Enabled;
        }

        protected override DevExpress.Utils.SuperToolTip GetSuperTipForControl(Control control)
        {
            if (ReferenceEquals(control, trackbarBrightness)
                || ReferenceEquals(control, spinEditBrightness))
            {
                return trackbarBrightness.SuperTip;
            }

            if (ReferenceEquals(control, trackbarContrast)
                || ReferenceEquals(control, spinEditContrast))
            {
                return trackbarContrast.SuperTip;
            }

            if (ReferenceEquals(control, sliderGamma)
                || ReferenceEquals(control, spinEditGamma))
            {
                return sliderGamma.SuperTip;
            }

            return null;
        }
        #endregion

        #region Left, right, up and down arrow key
        private void TrackbarContrast_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender is DevExpress.XtraEditors.TrackBarControl trackBar)
            {
                int value = 0;
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        trackBar.MoveRight();
                        trackBar.Refresh();
                        value = trackBar.Value;
                        Contrast = value;
                        e.Handled = true;
                        break;

                    case Keys.Down:
                        trackBar.MoveLeft();
                        trackBar.Refresh();
                        value = trackBar.Value;
                        Contrast = value;
                        e.Handled = true;
                        break;
                }
            }
        }

        private void TrackbarBrightness_KeyDown(object sender, KeyEventArgs e)
        {
            if (sender is DevExpress.XtraEditors.TrackBarControl trackBar)
            {
                int value = 0;
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        trackBar.MoveRight();
                        trackBar.Refresh();
                        value = trackBar.Value;
                        Brightness = value;
                        e.Handled = true;
                        break;

                    case Keys.Down:
                        trackBar.MoveLeft();
                        trackBar.Refresh();
                        value = trackBar.Value;
                        Brightness = value;
                        e.Handled = true;
                        break;
                }
            }
        }
        #endregion Left, right, up and down arrow key

        protected override void Dispose(bool disposing)
        {
            Resize -= BrightnessContrastGroup_Resize;
            MouseUp -= BrightnessContrastGroup_MouseUp;
            MouseMove -= BrightnessContrastGroup_MouseMove;
            MouseDown -= BrightnessContrastGroup_MouseDown;
            Layout -= BrightnessContrastGroup_Layout;
            Paint -= BrightnessContrastGroup_Paint;
            timer1.Tick -= Timer1_Tick;
            sliderGamma.ValueChanged -= SliderGamma_ValueChanged;
            spinEditGamma.EditValueChanged -= SpinEditGamma_EditValueChanged;
            spinEditBrightness.EditValueChanged -= SpinEditBrightness_EditValueChanged;
            spinEditContrast.EditValueChanged -= SpinEditContrast_EditValueChanged;
            trackbarContrast.MouseUp -= trackbarControl_MouseUp;
            trackbarContrast.MouseMove -= trackbarControl_MouseMove;
            trackbarContrast.MouseDown -= trackbarControl_MouseDown;
            trackbarContrast.KeyDown -= TrackbarContrast_KeyDown;
            trackbarContrast.EditValueChanged -= TrackbarContrast_EditValueChanged;
            trackbarBrightness.MouseUp -= trackbarControl_MouseUp;
            trackbarBrightness.MouseMove -= trackbarControl_MouseMove;
            trackbarBrightness.MouseDown -= trackbarControl_MouseDown;
            trackbarBrightness.KeyDown -= TrackbarBrightness_KeyDown;
            trackbarBrightness.EditValueChanged -= TrackbarBrightness_EditValueChanged;
            using (timer1)
                timer1.Enabled = false;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TrackBarControl trackbarBrightness;
        private DevExpress.XtraEditors.TrackBarControl trackbarContrast;
        private DevExpress.XtraEditors.LabelControl lbContrast;
        private DevExpress.XtraEditors.SpinEdit spinEditContrast;
        private DevExpress.XtraEditors.SpinEdit spinEditBrightness;
        private DevExpress.XtraEditors.LabelControl lbSeperator;
        private DevExpress.XtraEditors.LabelControl lbGammaDark;
        private DevExpress.XtraEditors.LabelControl lbGammaNormal;
        private DevExpress.XtraEditors.LabelControl lbGammaLight;
        private DevExpress.XtraEditors.LabelControl lbGamma;
        private DevExpress.XtraEditors.SpinEdit spinEditGamma;
        private DorvolinSliderEx sliderGamma;
        private System.Windows.Forms.Timer timer1;
        private RotatableLabel rlBrightness;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(BrightnessContrastGroup));
            trackbarBrightness = new DevExpress.XtraEditors.TrackBarControl();
            trackbarContrast = new DevExpress.XtraEditors.TrackBarControl();
            lbContrast = new DevExpress.XtraEditors.LabelControl();
            spinEditContrast = new DevExpress.XtraEditors.SpinEdit();
            spinEditBrightness = new DevExpress.XtraEditors.SpinEdit();
            lbSeperator = new DevExpress.XtraEditors.LabelControl();
            lbGammaDark = new DevExpress.XtraEditors.LabelControl();
            lbGammaNormal = new DevExpress.XtraEditors.LabelControl();
            lbGammaLight = new DevExpress.XtraEditors.LabelControl();
            lbGamma = new DevExpress.XtraEditors.LabelControl();
            spinEditGamma = new DevExpress.XtraEditors.SpinEdit();
            sliderGamma = new DorvolinSliderEx();
            timer1 = new System.Windows.Forms.Timer(components);
            rlBrightness = new RotatableLabel();
            ((System.ComponentModel.ISupportInitialize)(trackbarBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(trackbarBrightness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(trackbarContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(trackbarContrast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditContrast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditBrightness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditGamma.Properties)).BeginInit();
            SuspendLayout();
            // 
            // trackbarBrightness
            // 
            resources.ApplyResources(trackbarBrightness, "trackbarBrightness");
            trackbarBrightness.Name = "trackbarBrightness";
            trackbarBrightness.Properties.AutoSize = false;
            trackbarBrightness.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            trackbarBrightness.Properties.Maximum = 100;
            trackbarBrightness.Properties.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("trackbarBrightness.Properties.Orientation")));
            trackbarBrightness.Properties.TickFrequency = 10;
            trackbarBrightness.EditValueChanged += TrackbarBrightness_EditValueChanged;
            trackbarBrightness.KeyDown += TrackbarBrightness_KeyDown;
            trackbarBrightness.MouseDown += trackbarControl_MouseDown;
            trackbarBrightness.MouseMove += trackbarControl_MouseMove;
            trackbarBrightness.MouseUp += trackbarControl_MouseUp;
            // 
            // trackbarContrast
            // 
            resources.ApplyResources(trackbarContrast, "trackbarContrast");
            trackbarContrast.Name = "trackbarContrast";
            trackbarContrast.Properties.AutoSize = false;
            trackbarContrast.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            trackbarContrast.Properties.Maximum = 100;
            trackbarContrast.Properties.TickFrequency = 10;
            trackbarContrast.Properties.TickStyle = TickStyle.TopLeft;
            trackbarContrast.EditValueChanged += TrackbarContrast_EditValueChanged;
            trackbarContrast.KeyDown += TrackbarContrast_KeyDown;
            trackbarContrast.MouseDown += trackbarControl_MouseDown;
            trackbarContrast.MouseMove += trackbarControl_MouseMove;
            trackbarContrast.MouseUp += trackbarControl_MouseUp;
            // 
            // lbContrast
            // 
            resources.ApplyResources(lbContrast, "lbContrast");
            lbContrast.Name = "lbContrast";
            // 
            // spinEditContrast
            // 
            resources.ApplyResources(spinEditContrast, "spinEditContrast");
            spinEditContrast.Name = "spinEditContrast";
            spinEditContrast.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("spinEditContrast.Properties.Appearance.Font")));
            spinEditContrast.Properties.Appearance.Options.UseFont = true;
            spinEditContrast.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            spinEditContrast.Properties.IsFloatValue = false;
            spinEditContrast.Properties.Mask.EditMask = resources.GetString("spinEditContrast.Properties.Mask.EditMask");
            spinEditContrast.Properties.ValidateOnEnterKey = true;
            spinEditContrast.EditValueChanged += SpinEditContrast_EditValueChanged;
            // 
            // spinEditBrightness
            // 
            resources.ApplyResources(spinEditBrightness, "spinEditBrightness");
            spinEditBrightness.Name = "spinEditBrightness";
            spinEditBrightness.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("spinEditBrightness.Properties.Appearance.Font")));
            spinEditBrightness.Properties.Appearance.Options.UseFont = true;
            spinEditBrightness.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            spinEditBrightness.Properties.IsFloatValue = false;
            spinEditBrightness.Properties.Mask.EditMask = resources.GetString("spinEditBrightness.Properties.Mask.EditMask");
            spinEditBrightness.Properties.ValidateOnEnterKey = true;
            spinEditBrightness.EditValueChanged += SpinEditBrightness_EditValueChanged;
            // 
            // lbSeperator
            // 
            resources.ApplyResources(lbSeperator, "lbSeperator");
            lbSeperator.LineVisible = true;
            lbSeperator.Name = "lbSeperator";
            // 
            // lbGammaDark
            // 
            resources.ApplyResources(lbGammaDark, "lbGammaDark");
            lbGammaDark.Name = "lbGammaDark";
            // 
            // lbGammaNormal
            // 
            resources.ApplyResources(lbGammaNormal, "lbGammaNormal");
            lbGammaNormal.Name = "lbGammaNormal";
            // 
            // lbGammaLight
            // 
            resources.ApplyResources(lbGammaLight, "lbGammaLight");
            lbGammaLight.Name = "lbGammaLight";
            // 
            // lbGamma
            // 
            resources.ApplyResources(lbGamma, "lbGamma");
            lbGamma.Name = "lbGamma";
            // 
            // spinEditGamma
            // 
            resources.ApplyResources(spinEditGamma, "spinEditGamma");
            spinEditGamma.Name = "spinEditGamma";
            spinEditGamma.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("spinEditGamma.Properties.Appearance.Font")));
            spinEditGamma.Properties.Appearance.Options.UseFont = true;
            spinEditGamma.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            spinEditGamma.Properties.IsFloatValue = false;
            spinEditGamma.Properties.Mask.EditMask = resources.GetString("spinEditGamma.Properties.Mask.EditMask");
            spinEditGamma.Properties.ValidateOnEnterKey = true;
            spinEditGamma.EditValueChanged += SpinEditGamma_EditValueChanged;
            // 
            // sliderGamma
            // 
            sliderGamma.AllowFocus = true;
            sliderGamma.LargeChange = 5;
            resources.ApplyResources(sliderGamma, "sliderGamma");
            sliderGamma.Maximum = 10;
            sliderGamma.Minimum = 0;
            sliderGamma.Name = "sliderGamma";
            sliderGamma.Orientation = Orientation.Horizontal;
            sliderGamma.SmallChange = 1;
            sliderGamma.SuperTip = null;
            sliderGamma.TickFrequency = 10;
            sliderGamma.TickStyle = TickStyle.TopLeft;
            sliderGamma.Value = 0;
            sliderGamma.ValueChanged += SliderGamma_ValueChanged;
            // 
            // timer1
            // 
            timer1.Interval = 400;
            timer1.Tick += Timer1_Tick;
            // 
            // rlBrightness
            // 
            resources.ApplyResources(rlBrightness, "rlBrightness");
            rlBrightness.Name = "rlBrightness";
            rlBrightness.RotateAngle = -90F;
            rlBrightness.TabStop = false;
            // 
            // BrightnessContrastGroup
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(rlBrightness);
            Controls.Add(sliderGamma);
            Controls.Add(spinEditBrightness);
            Controls.Add(spinEditGamma);
            Controls.Add(spinEditContrast);
            Controls.Add(lbContrast);
            Controls.Add(lbSeperator);
            Controls.Add(lbGamma);
            Controls.Add(lbGammaLight);
            Controls.Add(lbGammaNormal);
            Controls.Add(lbGammaDark);
            Controls.Add(trackbarContrast);
            Controls.Add(trackbarBrightness);
            GroupImage = ((System.Drawing.Image)(resources.GetObject("$this.GroupImage")));
            Name = "BrightnessContrastGroup";
            Paint += BrightnessContrastGroup_Paint;
            Layout += BrightnessContrastGroup_Layout;
            MouseDown += BrightnessContrastGroup_MouseDown;
            MouseMove += BrightnessContrastGroup_MouseMove;
            MouseUp += BrightnessContrastGroup_MouseUp;
            Resize += BrightnessContrastGroup_Resize;
            ((System.ComponentModel.ISupportInitialize)(trackbarBrightness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(trackbarBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(trackbarContrast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(trackbarContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditContrast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditBrightness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spinEditGamma.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
