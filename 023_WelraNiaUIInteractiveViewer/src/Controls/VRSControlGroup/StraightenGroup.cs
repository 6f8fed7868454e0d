/*
 * Implements a straighten-angle control group: a round dial painted on a panel, a fine-angle
 * slider with minus and plus buttons, a spin editor in degrees and a show-grid checkbox, all kept
 * in step around one angle held in hundredths of a degree. The angle is split into a quadrant base
 * (0, 9000, 18000 or 27000), a coarse offset of up to ±4500 and a fine offset of up to ±200. The
 * Angle setter breaks a value into these three parts and the getter adds them back. Every part
 * change goes through OnAngleChanged, which refreshes the spin editor and dial and raises the
 * change events, except during a dial drag, when timer1 raises them instead. Controller updates
 * arrive through HandleControllerChanged and set Angle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using WelraNia.UI.Common.ImageResources;
using WelraNia.Common;
using SuperToolTipDevExpress = DevExpress.Utils.SuperToolTip;
using Color = System.Drawing.Color;

namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
	internal class StraightenGroup : BaseControlGroup
	{
		/// <summary>
		/// Rounded 8×8 marker paths at the top, right, bottom and left edge of the dial. They are
		/// built once from the panel size in InitializeVariables, serve both painting and hit
		/// testing, and are disposed in Dispose.
		/// </summary>
		GraphicsPath _rotationPoint0;
		GraphicsPath _rotationPoint90;
		GraphicsPath _rotationPoint180;
		GraphicsPath _rotationPoint270;

		/// <summary>
		/// Marker under the pointer as returned by GetHoverCode: 0 top, 1 right, 2 bottom, 3 left,
		/// -1 none.
		/// </summary>
		int _mouseHoverAnRotationPoint;
		/// <summary>
		/// True while a left-button drag that did not start on a marker is in progress;
		/// OnAngleChanged holds back events while it is set.
		/// </summary>
		bool _mouseDown;

		/// <summary>
		/// Quadrant base in hundredths of a degree, one of 0, 9000, 18000 or 27000, kept in step
		/// with RotationPoint.
		/// </summary>
		int _rotationAngle;

		/// <summary>
		/// Set while the Angle setter rewrites the three parts, so the nested OnAngleChanged calls
		/// return early and only one refresh runs at the end.
		/// </summary>
		bool _isUpdating;
		/// <summary>
		/// Set by the slider handler so that the spin editor change caused by the following
		/// OnAngleChanged is skipped once instead of being written back into Angle.
		/// </summary>
		bool _bypassChangedFromSpin;
		/// <summary>
		/// InitializeComponent must run first because InitializeVariables sizes the markers from
		/// the preview panel's width.
		/// </summary>
		public StraightenGroup()
		{
			InitializeComponent();

			chkShowGrid.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			InitializeDefaultColorSchemes();
			InitializeVariables();
			SetTooltips();
			// Hides the third spin button, the one given the crop image in InitializeComponent.
			spinEditAngle.Properties.Buttons[2].Visible = false;
		}

		private void InitializeVariables()
		{
			// Markers are 8 pixels square (r1 = 4) with corner radius 2; the 1 and 8 offsets keep
			// the right and bottom ones inside the panel. For a 100-pixel panel the top marker
			// sits at (46, 0) and the right one at (91, 46).
			_rotationPoint0 = CreateRoundSquare(panelControlAnglePreview.Width / 2 - 4, 0, 4, 2);
			_rotationPoint90 = CreateRoundSquare(panelControlAnglePreview.Width - 1 - 8, panelControlAnglePreview.Height / 2 - 4, 4, 2);
			_rotationPoint180 = CreateRoundSquare(panelControlAnglePreview.Width / 2 - 4, panelControlAnglePreview.Height - 1 - 8, 4, 2);
			_rotationPoint270 = CreateRoundSquare(0, panelControlAnglePreview.Height / 2 - 4, 4, 2);

			// Goes through the checkbox, so a change of checked state raises ShowGridChanged via
			// chkShowGrid_CheckedChanged.
			ShowGrid = true;
		}

		private void InitializeDefaultColorSchemes()
		{
			// Draw reads these on every paint, so new colours show on the next repaint.
			AxisesColor = Color.RoyalBlue;
			OriginFillColor = Color.ForestGreen;
			AngleRangeColor = Color.Orange;
			ActiveRotationPointFillColor = Color.Tomato;
			RotationPointFillColor = Color.Gainsboro;
			HoverRotationPointColor = Color.Tomato;
			AngleHandColor = Color.DarkRed;
			RoundBorderColor = Color.SaddleBrown;
		}

		#region ColorSchemes
		[Category("Color Schemes"), Description("Gets or sets the color of the round border.")]
		public Color RoundBorderColor
		{
			get;
			set;
		}

		[Category("Color Schemes"), Description("Gets or sets the color of the axises.")]
		public Color AxisesColor
		{
			get;
			set;
		}

		[Category("Color Schemes"), Description("Gets or sets the color of the angle range.")]
		public Color AngleRangeColor
		{
			get;
			set;
		}

		[Category("Color Schemes"), Description("Gets or sets the color of the rotation point fill.")]
		public Color RotationPointFillColor
		{
			get;
			set;
		}

		[Category("Color Schemes"), Description("Gets or sets the color of the active rotation point fill.")]
		public Color ActiveRotationPointFillColor
		{
			get;
			set;
		}

		[Category("Color Schemes"), Description("Gets or sets the color of the hover rotation point.")]
		public Color HoverRotationPointColor
		{
			get;
			set;
		}

		[Category("Color Schemes"), Description("Gets or sets the color of the angle hand.")]
		public Color AngleHandColor
		{
			get;
			set;
		}

		[Category("Color Schemes"), Description("Gets or sets the color of the origin fill.")]
		public Color OriginFillColor
		{
			get;
			set;
		}
		#endregion

		#region Event Handling

		public event EventHandler AngleChanged;
		private void OnAngleChanged()
		{
			// Nested calls from the part setters during an Angle update are skipped; the setter
			// calls this once after all parts are set.
			if (_isUpdating)
			{
				return;
			}

			// Angle is in hundredths of a degree, so 4550 shows as 45.50. Writing the value raises
			// the spin editor's change event, which feeds back into the Angle setter unless
			// _bypassChangedFromSpin skips it; the setter does nothing when the value is
			// unchanged.
			spinEditAngle.Value = (decimal)(Angle / 100.0);
			spinEditAngle.Refresh();

			panelControlAnglePreview.Invalidate();

			// Runs pending paints now so the dial follows mouse drags without waiting for the
			// message queue.
			Update();

			// During a drag, events are left to timer1_Tick and to MouseUp.
			if (!_mouseDown)
			{
				RaiseEvent();
			}
		}

		/// <summary>
		/// Notifies the controller first, then AngleChanged subscribers.
		/// </summary>
		private void RaiseEvent()
		{
			RaiseAngleValueChanged();
			if (AngleChanged != null)
			{
				AngleChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler CropButtonClicked;
		private void OnCropButtonClicked()
		{
			if (CropButtonClicked != null)
			{
				CropButtonClicked(this, EventArgs.Empty);
			}
		}

		public event EventHandler ShowGridChanged;
		private void OnShowGridChanged()
		{
			if (ShowGridChanged != null)
			{
				ShowGridChanged(this, EventArgs.Empty);
			}
		}

		public override void SetFocus()
		{
			sliderFineAngle.Focus();
		}
		#endregion

		#region Internal Properties
		private int _fineAngle;
		/// <summary>
		/// Fine offset in hundredths of a degree, clamped to ±200 (±2°). The slider runs -100..100
		/// and holds half this value, so one slider step is 0.02°. An odd value such as 51 leaves
		/// the slider at 25, and sliderFineAngle_ValueChanged sees 25 == 51 / 2 and does not write
		/// it back.
		/// </summary>
		private int FineAngle
		{
			get
			{
				return _fineAngle;
			}

			set
			{
				if (value > 200)
				{
					value = 200;
				}
				if (value < -200)
				{
					value = -200;
				}
				if (_fineAngle != value)
				{
					_fineAngle = value;
					if (sliderFineAngle.Value * 2 != value)
					{
						sliderFineAngle.Value = value / 2;
					}
					OnAngleChanged();
				}
			}
		}

		private int _coarseAngle;
		/// <summary>
		/// Coarse offset from the quadrant base in hundredths of a degree, clamped to ±4500 so base
		/// plus offset covers the 90° sector centred on the selected marker.
		/// </summary>
		private int CoarseAngle
		{
			get
			{
				return _coarseAngle;
			}

			set
			{
				if (value > 4500)
				{
					value = 4500;
				}
				if (value < -4500)
				{
					value = -4500;
				}
				if (_coarseAngle != value)
				{
					_coarseAngle = value;
					OnAngleChanged();
				}
			}
		}

		private RotationPointEnum _rotationPoint;
		/// <summary>
		/// Changing the quadrant resets _rotationAngle to its base and refreshes; the coarse and
		/// fine parts are left as they are.
		/// </summary>
		private RotationPointEnum RotationPoint
		{
			get
			{
				return _rotationPoint;
			}

			set
			{
				if (_rotationPoint != value)
				{
					_rotationPoint = value;

					switch (value)
					{
						case RotationPointEnum.RotationPoint0:
							_rotationAngle = 0;
							break;
						case RotationPointEnum.RotationPoint90:
							_rotationAngle = 9000;
							break;
						case RotationPointEnum.RotationPoint180:
							_rotationAngle = 18000;
							break;
						case RotationPointEnum.RotationPoint270:
							_rotationAngle = 27000;
							break;
						default:
							break;
					}

					OnAngleChanged();
				}
			}
		}

		/// <summary>
		/// Full angle in hundredths of a degree, measured clockwise from the top of the dial. The
		/// getter adds the three parts and wraps a negative sum once: base 0, coarse -1000, fine
		/// -50 gives -1050, returned as 34950.
		/// </summary>
		public int Angle
		{
			get
			{
				var angle = _rotationAngle + CoarseAngle + FineAngle;

				if (angle < 0)
				{
					angle = angle + 36000;
				}

				return angle;
			}

			set
			{
				// Wraps into 0..36000, so -9000 becomes 27000; 36000 itself is kept and later
				// lands in the first branch with a zero offset.
				if (value < 0)
				{
					while (value < 0)
					{
						value = value + 36000;
					}
				}
				if (value > 36000)
				{
					while (value > 36000)
					{
						value = value - 36000;
					}
				}

				if (Angle != value)
				{
					// A set that arrives while the parts are being rewritten is dropped.
					if (_isUpdating)
					{
						return;
					}
					_isUpdating = true;

					var tempAngle = 0;

					// Picks the nearest quadrant. Boundary values go to the earlier branch, so
					// 4500 and 31500 select 0, 13500 selects 90 and 22500 selects 180. Above 31500
					// the offset becomes negative from the top.
					if (value <= 4500 || value >= 31500)
					{
						_rotationAngle = 0;
						this.RotationPoint = RotationPointEnum.RotationPoint0;
						if (value <= 4500)
						{
							tempAngle = value;
						}
						else
						{
							tempAngle = value - 36000;
						}
					}
					else if (value >= 4500 && value <= 13500)
					{
						_rotationAngle = 9000;
						this.RotationPoint = RotationPointEnum.RotationPoint90;
						tempAngle = value - 9000;
					}
					else if (value >= 13500 && value <= 22500)
					{
						_rotationAngle = 18000;
						this.RotationPoint = RotationPointEnum.RotationPoint180;
						tempAngle = value - 18000;
					}
					else if (value >= 22500 && value <= 31500)
					{
						_rotationAngle = 27000;
						this.RotationPoint = RotationPointEnum.RotationPoint270;
						tempAngle = value - 27000;
					}

					// Fine takes the last two digits. 10050 in the 90 branch gives offset 1050,
					// coarse 1000, fine 50. 35950 gives offset -50; C# % keeps the dividend's
					// sign, so coarse is 0 and fine -50.
					this.CoarseAngle = tempAngle - tempAngle % 100;
					this.FineAngle = tempAngle % 100;

					// Cleared before the final OnAngleChanged, which would otherwise return early.
					_isUpdating = false;

					OnAngleChanged();
				}
			}
		}

		/// <summary>
		/// Backed only by the checkbox; no grid is drawn in this class, and changes are reported
		/// through ShowGridChanged.
		/// </summary>
		public bool ShowGrid
		{
			get
			{
				return chkShowGrid.Checked;
			}
			set
			{
				chkShowGrid.Checked = value;
			}
		}

		public bool GridEnabled
		{
			get
			{ 
				return chkShowGrid.Enabled;
			}
		}
		#endregion

		#region Paint Methods

		private void panelControlAnglePreview_Paint(object sender, PaintEventArgs e)
		{
			Draw(e.Graphics, panelControlAnglePreview.Width - 1);
		}

		/// <summary>
		/// Paints in layers: rounded border, axes and inset circle, the shaded sector of the
		/// current quadrant, the four markers with the selected one filled and the hovered one
		/// outlined, then the angle hand and centre dot. The caller passes panel width minus one so
		/// lines on the far edge fall on the last pixel.
		/// </summary>
		private void Draw(Graphics g, int diameter)
		{
			g.CompositingQuality = CompositingQuality.HighQuality;
			g.InterpolationMode = InterpolationMode.Bicubic;
			g.SmoothingMode = SmoothingMode.HighQuality;

			float r = diameter / 2.0f;

			// paint the round square
			using (var graphicsPath = CreateRoundSquare(0, 0, (int)r, 4))
			{
				using (Pen penSquare = new Pen(Color.FromArgb(100, RoundBorderColor), 0.9f))
				{
					g.DrawPath(penSquare, graphicsPath);
				}
			}

			// paint the axises
			using (Pen penAxises = new Pen(Color.FromArgb(200, AxisesColor), 0.75f))
			{
				g.DrawLine(penAxises, 0, r, diameter, r);
				g.DrawLine(penAxises, r, 0, r, diameter);

				// Inset by 4 on each side; the hand uses the same radius, (diameter - 8) / 2, so
				// its tip touches this circle.
				var arcDiameter = diameter - 8;
				g.DrawEllipse(penAxises, 4, 4, arcDiameter, arcDiameter);
			}

			// paint the angle range
			using (GraphicsPath angleRangeFigure = CreateAngleRangeFigure((int)r, (int)r, (int)r, 45, 90))
			{
				var matrix = new Matrix();
				switch (RotationPoint)
				{
					case RotationPointEnum.RotationPoint0:
						matrix.RotateAt(0, new PointF(r, r));
						break;
					case RotationPointEnum.RotationPoint90:
						matrix.RotateAt(90, new PointF(r, r));
						break;
					case RotationPointEnum.RotationPoint180:
						matrix.RotateAt(180, new PointF(r, r));
						break;
					case RotationPointEnum.RotationPoint270:
						matrix.RotateAt(270, new PointF(r, r));
						break;
				}
				angleRangeFigure.Transform(matrix);
				matrix.Dispose();
				// Shades from strong at the centre to faint at the rim; disposing through the
				// Brush reference disposes the PathGradientBrush.
				var pgb = new PathGradientBrush(angleRangeFigure);
				pgb.CenterPoint = new PointF(r, r);
				pgb.CenterColor = Color.FromArgb(220, AngleRangeColor);
				pgb.SurroundColors = new Color[] { Color.FromArgb(20, AngleRangeColor) };
				pgb.WrapMode = WrapMode.Tile;
				using (var brush = pgb as Brush)
				{
					g.FillPath(brush, angleRangeFigure);
				}
			}

			// paint the rotation point
			using (Brush brushNonHoverPoint = new SolidBrush(RotationPointFillColor))
			{
				using (Brush brushHoverPoint = new SolidBrush(ActiveRotationPointFillColor))
				{
					switch (RotationPoint)
					{
						case RotationPointEnum.RotationPoint0:
							g.FillPath(brushHoverPoint, _rotationPoint0);
							g.FillPath(brushNonHoverPoint, _rotationPoint90);
							g.FillPath(brushNonHoverPoint, _rotationPoint180);
							g.FillPath(brushNonHoverPoint, _rotationPoint270);
							break;
						case RotationPointEnum.RotationPoint90:
							g.FillPath(brushNonHoverPoint, _rotationPoint0);
							g.FillPath(brushHoverPoint, _rotationPoint90);
							g.FillPath(brushNonHoverPoint, _rotationPoint180);
							g.FillPath(brushNonHoverPoint, _rotationPoint270);
							break;
						case RotationPointEnum.RotationPoint180:
							g.FillPath(brushNonHoverPoint, _rotationPoint0);
							g.FillPath(brushNonHoverPoint, _rotationPoint90);
							g.FillPath(brushHoverPoint, _rotationPoint180);
							g.FillPath(brushNonHoverPoint, _rotationPoint270);
							break;
						case RotationPointEnum.RotationPoint270:
							g.FillPath(brushNonHoverPoint, _rotationPoint0);
							g.FillPath(brushNonHoverPoint, _rotationPoint90);
							g.FillPath(brushNonHoverPoint, _rotationPoint180);
							g.FillPath(brushHoverPoint, _rotationPoint270);
							break;
						default:
							break;
					}
				}
			}

			using (Pen penRotationPointLine = new Pen(Color.Black, 0.8f))
			{
				g.DrawPath(penRotationPointLine, _rotationPoint0);
				g.DrawPath(penRotationPointLine, _rotationPoint90);
				g.DrawPath(penRotationPointLine, _rotationPoint180);
				g.DrawPath(penRotationPointLine, _rotationPoint270);
			}

			// Drawn after the black outlines so the hover colour sits on top.
			if (_mouseHoverAnRotationPoint >= 0)
			{
				using (Pen penHover = new Pen(HoverRotationPointColor, 0.9f))
				{
					switch (_mouseHoverAnRotationPoint)
					{
						case 0:
							g.DrawPath(penHover, _rotationPoint0);
							break;
						case 1:
							g.DrawPath(penHover, _rotationPoint90);
							break;
						case 2:
							g.DrawPath(penHover, _rotationPoint180);
							break;
						case 3:
							g.DrawPath(penHover, _rotationPoint270);
							break;
						default:
							break;
					}
				}
			}

			// paint the angle hand
			var angle = Angle / 100.0f;
			// Converts clockwise-from-top to the usual counter-clockwise-from-right angle: 0°
			// becomes 90°, 90° becomes 0°. Screen y grows downward, hence r - y; at Angle 9000 the
			// hand points right.
			var ang = (float)(((float)-angle + 90) * Math.PI / 180);
			var x = (float)((diameter - 8) / 2.0f * Math.Cos(ang));
			var y = (float)((diameter - 8) / 2.0f * Math.Sin(ang));
			using (var penHand = new Pen(AngleHandColor, 3.0f))
			{
				g.DrawLine(penHand, new PointF(r, r), new PointF(r + x, r - y));
			}
			using (var graphicsPath = new GraphicsPath())
			{
				graphicsPath.AddEllipse(new RectangleF(r - 4, r - 4, 8, 8));
				var pgb = new PathGradientBrush(graphicsPath);
				pgb.CenterPoint = new PointF(r, r);
				pgb.CenterColor = Color.FromArgb(220, OriginFillColor);
				pgb.SurroundColors = new Color[] { Color.FromArgb(50, Color.White) };
				pgb.WrapMode = WrapMode.Tile;
				using (var brush = pgb as Brush)
				{
					g.FillPath(brush, graphicsPath);
				}
			}
		}


		/// <summary>
		/// Atan2 in screen coordinates measures clockwise from the right; adding 90° moves zero to
		/// the top. Straight above the centre gives -90 + 90 = 0, straight left gives 180 + 90 =
		/// 270, and upper-left gives a negative value that the Angle setter wraps. The result is
		/// rounded to 0.01° before scaling to hundredths.
		/// </summary>
		private void ChangeAngleByMouse(int x, int y)
		{
			// Get angle
			var radius = panelControlAnglePreview.Width / 2.0;
			var detaX = x - radius;
			var detaY = y - radius;
			var angle = Math.Round(Math.Atan2(detaY, detaX) / Math.PI * 180 + 90, 2);

			Angle = (int)Math.Round(angle * 100);
		}

		/// <summary>
		/// Hit-tests each marker's bounding rectangle in the order top, right, bottom, left; these
		/// codes are the ones Draw, MouseUp and IsMouseHoverOnCurrentRotationPoint compare against.
		/// </summary>
		private int GetHoverCode(Point pt)
		{
			if (_rotationPoint0.GetBounds().Contains(pt))
			{
				return 0;
			}
			else if (_rotationPoint90.GetBounds().Contains(pt))
			{
				return 1;
			}
			else if (_rotationPoint180.GetBounds().Contains(pt))
			{
				return 2;
			}
			else if (_rotationPoint270.GetBounds().Contains(pt))
			{
				return 3;
			}
			else
			{
				return -1;
			}
		}

		/// <summary>
		/// True when the pointer is over the marker of the selected quadrant.
		/// </summary>
		private bool IsMouseHoverOnCurrentRotationPoint()
		{
			switch (RotationPoint)
			{
				case RotationPointEnum.RotationPoint0:
					return _mouseHoverAnRotationPoint == 0;
				case RotationPointEnum.RotationPoint90:
					return _mouseHoverAnRotationPoint == 1;
				case RotationPointEnum.RotationPoint180:
					return _mouseHoverAnRotationPoint == 2;
				case RotationPointEnum.RotationPoint270:
					return _mouseHoverAnRotationPoint == 3;
				default:
					return false;
			}
		}

		/// <summary>
		/// Builds a closed square of side 2·r1 at (x, y) with corners rounded to radius r2, traced
		/// clockwise from the top-left arc; r1 = 4, r2 = 2 gives an 8-pixel marker.
		/// </summary>
		private static GraphicsPath CreateRoundSquare(int x, int y, int r1, int r2)
		{
			GraphicsPath gp = new GraphicsPath();
			// Left Top Arc
			gp.AddArc(new Rectangle(x, y,
										r2 + r2, r2 + r2), 180, 90);
			// Top Line
			gp.AddLine(new Point(x + r2, y),
											 new Point(x + r1 + r1 - r2, y));
			// Right Top Arc
			gp.AddArc(new Rectangle(x + r1 + r1 - r2 - r2, y,
											r2 + r2, r2 + r2), -90, 90);
			// Right Line
			gp.AddLine(new Point(x + r1 + r1, y + r2),
											 new Point(x + r1 + r1, y + r1 + r1 - r2));
			// Right Bottom Arc
			gp.AddArc(new Rectangle(x + r1 + r1 - r2 - r2, y + r1 + r1 - r2 - r2,
											r2 + r2, r2 + r2), 0, 90);
			// Bottom Line
			gp.AddLine(new Point(x + r1 + r1 - r2, y + r1 + r1),
											 new Point(x + r2, y + r1 + r1));
			// Left Bottom Arc
			gp.AddArc(new Rectangle(x, y + r1 + r1 - r2 - r2,
											r2 + r2, r2 + r2), 90, 90);  // draw to beginning point
			gp.CloseFigure();
			return gp;
		}

		/// <summary>
		/// Builds a pie wedge: a line from (x, y) to the rim at startAngle, counted
		/// counter-clockwise from the right, then an arc sweeping angleRange further
		/// counter-clockwise. GDI+ counts arc angles clockwise, hence the negated arguments. The
		/// arc's box starts at the origin, so the wedge is centred only when x and y equal radius,
		/// as in Draw.
		/// </summary>
		private static GraphicsPath CreateAngleRangeFigure(int x, int y, int radius,
		   float startAngle, float angleRange)
		{
			GraphicsPath gp = new GraphicsPath();
			gp.AddLine(new PointF(x, y),
					   new PointF(x + (float)(radius * Math.Cos(startAngle * Math.PI / 180.0F)), y - (float)(radius * Math.Sin(startAngle * Math.PI / 180.0F))));
			gp.AddArc(new Rectangle(0, 0, radius * 2, radius * 2),
					  -startAngle, -angleRange);
			gp.CloseAllFigures();
			return gp;
		}
		#endregion

		#region Event Handling
		/// <summary>
		/// Starts a drag only for the left button away from the markers; a press on a marker is
		/// left to MouseUp, which snaps to that quadrant.
		/// </summary>
		private void panelControlAnglePreview_MouseDown(object sender, MouseEventArgs e)
		{
			this.Focus();
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

			if (GetHoverCode(e.Location) >= 0)
			{
				return;
			}

			_mouseDown = true;

			// timer1 raises the held-back events during a drag; MouseMove restarts it on every
			// move, so a tick comes once the pointer has rested for the 400 ms interval.
			timer1.Start();
		}

		private void panelControlAnglePreview_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && _mouseDown)
			{
				timer1.Stop();

				ChangeAngleByMouse(e.X, e.Y);

				timer1.Start();
			}
			else
			{
				_mouseHoverAnRotationPoint = GetHoverCode(e.Location);

				if (_mouseHoverAnRotationPoint >= 0)
				{
					panelControlAnglePreview.Cursor = Cursors.Hand;
				}
				else
				{
					panelControlAnglePreview.Cursor = Cursors.Default;
				}

				// Re-raises the move on the group itself, shifted from panel to group client
				// coordinates.
				var me = new MouseEventArgs(e.Button, e.Clicks, e.X + panelControlAnglePreview.Left, e.Y + panelControlAnglePreview.Top, e.Delta);
				OnMouseMove(me);
			}

			panelControlAnglePreview.Invalidate();
		}

		private void panelControlAnglePreview_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

			// Applies the release position, then calls OnAngleChanged directly so events fire at
			// least once on release, even if the angle did not change.
			if (_mouseDown)
			{
				_mouseDown = false;
				timer1.Stop();
				ChangeAngleByMouse(e.X, e.Y);
				OnAngleChanged();
			}
			else
			{
				// A click on a marker snaps Angle to that quadrant's base, clearing the coarse and
				// fine parts.
				switch (GetHoverCode(e.Location))
				{
					case 0:
						Angle = 0;
						break;
					case 1:
						Angle = 9000;
						break;
					case 2:
						Angle = 18000;
						break;
					case 3:
						Angle = 27000;
						break;
					default:
						break;
				}
			}

			panelControlAnglePreview.Invalidate();
		}

		private void simpleButton_Fine_Up_Click(object sender, EventArgs e)
		{
			this.Focus();
			// One step is 2 hundredths of a degree, the same as one slider step.
			FineAngle += 2;
		}

		private void simpleButton_Fine_Down_Click(object sender, EventArgs e)
		{
			this.Focus();
			FineAngle -= 2;
		}

		private void sliderFineAngle_ValueChanged(object sender, EventArgs e)
		{
			// Skips values that FineAngle itself pushed into the slider.
			if (sliderFineAngle.Value == FineAngle / 2)
			{
				return;
			}
			// Marks the spin editor change that the following OnAngleChanged causes, so
			// spinEditAngle_EditValueChanged skips it.
			_bypassChangedFromSpin = true;
			FineAngle = sliderFineAngle.Value * 2;
		}

		private void spinEditAngle_EditValueChanged(object sender, EventArgs e)
		{
			if (_bypassChangedFromSpin)
			{
				_bypassChangedFromSpin = false;
				return;
			}
			// The spin editor shows degrees with two decimals; 12.5 becomes 1250.
			Angle = (int) ((float)spinEditAngle.Value * 100);
		}

		private void spinEditAngle_Spin(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
		{
			if (_bypassChangedFromSpin)
			{
				_bypassChangedFromSpin = false;
				return;
			}
			Angle = (int)((float)spinEditAngle.Value * 100);
		}

		private void spinEditAngle_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// Buttons are told apart by their Tag: 1 resets the angle to 0, 2 raises
			// CropButtonClicked; a missing or non-numeric tag is ignored.
			if (e?.Button == null || e.Button.Tag == null)
				return;

			if (!int.TryParse(e.Button.Tag.ToString(), out int tag))
				return;

			switch (tag)
			{
				case 1:
					Angle = 0;
					break;

				case 2:
					OnCropButtonClicked();
					break;
			}
		}


		private void timer1_Tick(object sender, EventArgs e)
		{
			// Raises the events that OnAngleChanged held back during a drag; nothing happens
			// otherwise.
			if (_mouseDown)
			{
				RaiseEvent();
			}
		}

		private void chkShowGrid_CheckedChanged(object sender, EventArgs e)
		{
			OnShowGridChanged();
		}
		#endregion

		#region Layout
		private void StraightenGroup_Resize(object sender, EventArgs e)
		{
			LayoutControls();
		}

		private void StraightenGroup_Layout(object sender, LayoutEventArgs e)
		{
			LayoutControls();
		}

		/// <summary>
		/// Stacks the controls top to bottom: a square dial centred 8 px from the top, the fine
		/// label, the slider inset 25 px each side with the minus and plus buttons beside it, then
		/// the spin editor right-aligned under the plus button with its label and the grid checkbox
		/// on the same row. The group's height is then fitted to the spin editor's bottom plus 8.
		/// </summary>
		private void LayoutControls()
		{
			panelControlAnglePreview.Left = (Width - panelControlAnglePreview.Width) / 2;
			panelControlAnglePreview.Height = panelControlAnglePreview.Width;
			panelControlAnglePreview.Top = 8;

			lbFineAngle.Left = (Width - lbFineAngle.Width) / 2;
			lbFineAngle.Top = panelControlAnglePreview.Bottom + 10;

			sliderFineAngle.Left = 25;
			sliderFineAngle.Width = Width - sliderFineAngle.Left * 2;
			sliderFineAngle.Top = lbFineAngle.Bottom + 3;

			btFineAngleDown.Top = sliderFineAngle.Bottom - btFineAngleDown.Height;
			btFineAngleDown.Left = sliderFineAngle.Left - 1 - btFineAngleDown.Width;

			btFineAngleUp.Left = sliderFineAngle.Right + 1;
			btFineAngleUp.Top = btFineAngleDown.Top;

			spinEditAngle.Top = sliderFineAngle.Bottom + 6;
			spinEditAngle.Left = btFineAngleUp.Right - spinEditAngle.Width;

			lbAngle.Top = spinEditAngle.Top + (spinEditAngle.Height - lbAngle.Height) / 2;
			lbAngle.Left = (Width - lbAngle.Width) / 2 + 7;
			// Moves the label left of the spin editor when centring would overlap it.
			if (lbAngle.Right > spinEditAngle.Left)
			{
				lbAngle.Left = spinEditAngle.Left - 2 - lbAngle.Width;
			}

			chkShowGrid.Left = btFineAngleDown.Left - 1;
			chkShowGrid.Top = spinEditAngle.Top + (spinEditAngle.Height - chkShowGrid.Height) / 2;


			Height = spinEditAngle.Bottom + 8;
		}

		#endregion

		#region ControllerHandling

		/// <summary>
		/// Enables or disables all inputs together, including the checkbox that GridEnabled
		/// reports.
		/// </summary>
		public void EnableSettingAngle(bool enable)
		{
			sliderFineAngle.Enabled = enable;
			btFineAngleUp.Enabled = enable;
			btFineAngleDown.Enabled = enable;
			spinEditAngle.Enabled = enable;
			lbFineAngle.Enabled = enable;
			lbAngle.Enabled = enable;
			panelControlAnglePreview.Enabled = enable;
			chkShowGrid.Enabled = enable;
		}

		public void SetTooltips()
		{
			// Buttons[1] and Buttons[2] carry the reset and crop images set in
			// InitializeComponent.
			spinEditAngle.Properties.Buttons[1].SuperTip = TooltipHelper.CreateSuperTip(string.Empty, Properties.Resources.Straighten_Reset_ToolTip, string.Empty);
			spinEditAngle.Properties.Buttons[2].SuperTip = TooltipHelper.CreateSuperTip(string.Empty, Properties.Resources.Straighten_Crop_ToolTip, string.Empty);
			TooltipHelper.SetSupertip(spinEditAngle, SupertipType.Label, Properties.Resources.Straighten_AngleSpin_ToolTip);
			sliderFineAngle.SuperTip = TooltipHelper.CreateSuperTip(string.Empty, Properties.Resources.Straighten_Slider_ToolTip, string.Empty);
			TooltipHelper.SetSupertip(chkShowGrid, SupertipType.Label, Properties.Resources.Straighten_ShowGrid_Tooltip);
		}

		#endregion

		/// <summary>
		/// Lets the base class show a tooltip for the slider and spin editor only while they are
		/// disabled, and always for the dial.
		/// </summary>
		protected override bool IsNeedShowToolTipForCurrentControl(Control control)
		{
			if (control == null)
			{
				return false;
			}

			if (control == sliderFineAngle && !control.Enabled)
			{
				return true;
			}

			if (control == spinEditAngle && !control.Enabled)
			{
				return true;
			}

			if(control == panelControlAnglePreview)
			{
				return true;
			}

			return false;
		}

		protected override SuperToolTipDevExpress GetSuperTipForControl(Control control)
		{
			if (control == sliderFineAngle)
			{
				return sliderFineAngle.SuperTip;
			}

			if (control == spinEditAngle)
			{
				return spinEditAngle.SuperTip;
			}

			if(control == panelControlAnglePreview)
			{
				// A new tooltip is built on each call.
				return TooltipHelper.CreateSuperTip(string.Empty, Properties.Resources.Straighten_DialControl_ToolTip, string.Empty);
			}

			return null;
		}

		private void RaiseAngleValueChanged()
		{
			RaiseControlValueChangedEvent(new VRSControlValueChangedEventArgs(VRSControlID.RelativeRotateAngle, ConvertAngleToToolkitControllerValue(Angle)));
		}

		/// <summary>
		/// Maps 0..36000 to a signed range: 27000 becomes -9000, while 18000 stays 18000.
		/// </summary>
		private static int ConvertAngleToToolkitControllerValue(int angle)
		{
			if (angle > 18000)
			{
				angle -= 36000;
			}

			return angle;
		}

		/// <summary>
		/// Applies controller updates for the rotate angle only. A negative value such as -9000 is
		/// wrapped to 27000 by the Angle setter, and the resulting OnAngleChanged raises the change
		/// again unless a drag is running.
		/// </summary>
		public override void HandleControllerChanged(VRSControlID controlID, Galtarix.Eclipse.Toolkit.Controllers.ChangedEventArgs e)
		{
			if (controlID.Equals(VRSControlID.RelativeRotateAngle))
			{
				if (e.Changes.EnabledChanged)
				{
					EnableSettingAngle(e.Controller.Enabled);
				}

				if (e.Changes.ValueChanged)
				{
					Angle = ((Galtarix.Eclipse.Toolkit.Controllers.Setting<int>)e.Controller).Value;
				}
			}
		}

		/// <summary>
		/// Unhooks every handler attached in InitializeComponent, then disposes the container,
		/// which holds timer1, and the four marker paths.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			Resize -= StraightenGroup_Resize;
			Layout -= StraightenGroup_Layout;
			chkShowGrid.CheckedChanged -= chkShowGrid_CheckedChanged;
			timer1.Tick -= timer1_Tick;
			sliderFineAngle.ValueChanged -= sliderFineAngle_ValueChanged;
			spinEditAngle.Spin -= spinEditAngle_Spin;
			spinEditAngle.EditValueChanged -= spinEditAngle_EditValueChanged;
			spinEditAngle.ButtonClick -= spinEditAngle_ButtonClick;
			btFineAngleUp.Click -= simpleButton_Fine_Up_Click;
			btFineAngleDown.Click -= simpleButton_Fine_Down_Click;
			panelControlAnglePreview.MouseUp -= panelControlAnglePreview_MouseUp;
			panelControlAnglePreview.MouseDown -= panelControlAnglePreview_MouseDown;
			panelControlAnglePreview.MouseMove -= panelControlAnglePreview_MouseMove;
			panelControlAnglePreview.Paint -= panelControlAnglePreview_Paint;

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing)
			{
				_rotationPoint0?.Dispose();
				_rotationPoint90?.Dispose();
				_rotationPoint180?.Dispose();
				_rotationPoint270?.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Creates and configures the child controls: the slider runs -100..100 and holds half of
		/// FineAngle, the spin editor shows degrees with two decimals up to 359, and timer1 ticks
		/// every 400 ms.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StraightenGroup));
			this.panelControlAnglePreview = new DevExpress.XtraEditors.PanelControl();
			this.btFineAngleDown = new DevExpress.XtraEditors.SimpleButton();
			this.btFineAngleUp = new DevExpress.XtraEditors.SimpleButton();
			this.lbAngle = new DevExpress.XtraEditors.LabelControl();
			this.lbFineAngle = new DevExpress.XtraEditors.LabelControl();
			this.spinEditAngle = new DevExpress.XtraEditors.SpinEdit();
			this.sliderFineAngle = new WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup.DorvolinSliderEx();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.chkShowGrid = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlAnglePreview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditAngle.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkShowGrid.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControlAnglePreview
			// 
			this.panelControlAnglePreview.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.panelControlAnglePreview.Appearance.Options.UseBackColor = true;
			this.panelControlAnglePreview.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			resources.ApplyResources(this.panelControlAnglePreview, "panelControlAnglePreview");
			this.panelControlAnglePreview.Name = "panelControlAnglePreview";
			this.panelControlAnglePreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panelControlAnglePreview_Paint);
			this.panelControlAnglePreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelControlAnglePreview_MouseMove);
			this.panelControlAnglePreview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelControlAnglePreview_MouseDown);
			this.panelControlAnglePreview.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelControlAnglePreview_MouseUp);
			// 
			// btFineAngleDown
			// 
			this.btFineAngleDown.AllowFocus = false;
			this.btFineAngleDown.Image = WelraNia.UI.InteractiveViewer.Properties.Resources.minus_8x8;
			this.btFineAngleDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			resources.ApplyResources(this.btFineAngleDown, "btFineAngleDown");
			this.btFineAngleDown.Name = "btFineAngleDown";
			this.btFineAngleDown.Click += new System.EventHandler(this.simpleButton_Fine_Down_Click);
			// 
			// btFineAngleUp
			// 
			this.btFineAngleUp.AllowFocus = false;
			this.btFineAngleUp.Image = WelraNia.UI.InteractiveViewer.Properties.Resources.plus_8x8;
			this.btFineAngleUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			resources.ApplyResources(this.btFineAngleUp, "btFineAngleUp");
			this.btFineAngleUp.Name = "btFineAngleUp";
			this.btFineAngleUp.Click += new System.EventHandler(this.simpleButton_Fine_Up_Click);
			// 
			// lbAngle
			// 
			resources.ApplyResources(this.lbAngle, "lbAngle");
			this.lbAngle.Name = "lbAngle";
			// 
			// lbFineAngle
			// 
			this.lbFineAngle.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.lbFineAngle.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.lbFineAngle, "lbFineAngle");
			this.lbFineAngle.Name = "lbFineAngle";
			// 
			// spinEditAngle
			// 
			resources.ApplyResources(this.spinEditAngle, "spinEditAngle");
			this.spinEditAngle.Name = "spinEditAngle";
			this.spinEditAngle.Properties.AllowFocused = false;
			this.spinEditAngle.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.spinEditAngle.Properties.Appearance.Options.UseBackColor = true;
			this.spinEditAngle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(resources.GetString("spinEditAngle.Properties.Buttons"), ((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEditAngle.Properties.Buttons1")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEditAngle.Properties.Buttons2"))), resources.GetString("spinEditAngle.Properties.Buttons3"), ((int)(resources.GetObject("spinEditAngle.Properties.Buttons4"))), ((bool)(resources.GetObject("spinEditAngle.Properties.Buttons5"))), ((bool)(resources.GetObject("spinEditAngle.Properties.Buttons6"))), ((bool)(resources.GetObject("spinEditAngle.Properties.Buttons7"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("spinEditAngle.Properties.Buttons8"))), WelraNia.UI.Common.ImageResources.File.reset_16x16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), resources.GetString("spinEditAngle.Properties.Buttons9"), resources.GetString("spinEditAngle.Properties.Buttons10")),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEditAngle.Properties.Buttons11"))), resources.GetString("spinEditAngle.Properties.Buttons12"), ((int)(resources.GetObject("spinEditAngle.Properties.Buttons13"))), ((bool)(resources.GetObject("spinEditAngle.Properties.Buttons14"))), ((bool)(resources.GetObject("spinEditAngle.Properties.Buttons15"))), ((bool)(resources.GetObject("spinEditAngle.Properties.Buttons16"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("spinEditAngle.Properties.Buttons17"))), WelraNia.UI.Common.ImageResources.Adjustments.crop_blue_16x16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), resources.GetString("spinEditAngle.Properties.Buttons18"), resources.GetString("spinEditAngle.Properties.Buttons19"))});
			this.spinEditAngle.Properties.DisplayFormat.FormatString = "0.00";
			this.spinEditAngle.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditAngle.Properties.Mask.EditMask = resources.GetString("spinEditAngle.Properties.Mask.EditMask");
			this.spinEditAngle.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEditAngle.Properties.Mask.UseMaskAsDisplayFormat")));
			this.spinEditAngle.Properties.MaxValue = new decimal(new int[] {
            359,
            0,
            0,
            0});
			this.spinEditAngle.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.spinEditAngle_ButtonClick);
			this.spinEditAngle.EditValueChanged += new System.EventHandler(this.spinEditAngle_EditValueChanged);
			this.spinEditAngle.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinEditAngle_Spin);
			// 
			// sliderFineAngle
			// 
			this.sliderFineAngle.AllowFocus = true;
			this.sliderFineAngle.LargeChange = 5;
			resources.ApplyResources(this.sliderFineAngle, "sliderFineAngle");
			this.sliderFineAngle.Maximum = 100;
			this.sliderFineAngle.Minimum = -100;
			this.sliderFineAngle.Name = "sliderFineAngle";
			this.sliderFineAngle.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.sliderFineAngle.SmallChange = 1;
			this.sliderFineAngle.SuperTip = null;
			this.sliderFineAngle.TickFrequency = 10;
			this.sliderFineAngle.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.sliderFineAngle.Value = 0;
			this.sliderFineAngle.ValueChanged += new System.EventHandler(this.sliderFineAngle_ValueChanged);
			// 
			// timer1
			// 
			this.timer1.Interval = 400;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// chkShowGrid
			// 
			resources.ApplyResources(this.chkShowGrid, "chkShowGrid");
			this.chkShowGrid.Name = "chkShowGrid";
			this.chkShowGrid.Properties.Caption = resources.GetString("chkShowGrid.Properties.Caption");
			this.chkShowGrid.CheckedChanged += new System.EventHandler(this.chkShowGrid_CheckedChanged);
			// 
			// StraightenGroup
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chkShowGrid);
			this.Controls.Add(this.sliderFineAngle);
			this.Controls.Add(this.lbAngle);
			this.Controls.Add(this.lbFineAngle);
			this.Controls.Add(this.spinEditAngle);
			this.Controls.Add(this.btFineAngleDown);
			this.Controls.Add(this.btFineAngleUp);
			this.Controls.Add(this.panelControlAnglePreview);
			this.GroupImage = WelraNia.UI.Common.ImageResources.Adjustments.straighten_16x16;
			this.Name = "StraightenGroup";
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.StraightenGroup_Layout);
			this.Resize += new System.EventHandler(this.StraightenGroup_Resize);
			((System.ComponentModel.ISupportInitialize)(this.panelControlAnglePreview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditAngle.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkShowGrid.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.PanelControl panelControlAnglePreview;
		private DevExpress.XtraEditors.SimpleButton btFineAngleDown;
		private DevExpress.XtraEditors.SimpleButton btFineAngleUp;
		private DevExpress.XtraEditors.LabelControl lbAngle;
		private DevExpress.XtraEditors.LabelControl lbFineAngle;
		private DevExpress.XtraEditors.SpinEdit spinEditAngle;
		/// <summary>
		/// Holds FineAngle / 2, from -100 to 100.
		/// </summary>
		private DorvolinSliderEx sliderFineAngle;
		private System.Windows.Forms.Timer timer1;
		private DevExpress.XtraEditors.CheckEdit chkShowGrid;
	}
}
