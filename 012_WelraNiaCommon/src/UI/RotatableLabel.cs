/*
 * Draws the control's Text rotated by RotateAngle degrees and resizes the control to fit the
 * rotated text. On each paint, Draw measures the text and rotates the four corners of that
 * rectangle with GetRotatePoint. It takes their extremes with GetMin and GetMax to set Width and
 * Height, then translates and rotates the Graphics before drawing. The hotkey '&' is removed
 * before drawing unless the registry flag read in the constructor, or a ChangeUICues notification,
 * says shortcuts should be shown. Changing Text, RotateAngle or Enabled invalidates the control so
 * this runs again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Security.Permissions;
using System.Windows.Forms;

using Microsoft.Win32;

namespace WelraNia.Common.UI
{
  [DefaultProperty("Text")]
  [DefaultBindingProperty("Text")]
  public class RotatableLabel : Control
  {
    #region Private member
    /// <summary>
    /// Angle in degrees, clockwise on screen; Draw converts it to radians for the corner maths and
    /// passes it unchanged to RotateTransform.
    /// </summary>
    private float _rotateAngle = 0f;									// rotate angle
    #endregion Private member

    #region Public Properties
    /// <summary>
    /// Angle
    /// </summary>
    public float RotateAngle
    {
      get { return _rotateAngle; }
      set 
      	{ 
          // Any float is accepted without normalising; invalidating makes the next paint recompute
          // both the size and the rotation.
          _rotateAngle = value;
          Invalidate();
        }
    }
    /// <summary>
    /// Gets or sets the text associated with this control.
    /// </summary>
    /// <returns>The text associated with this control.</returns>
    [Localizable(true)]
    [DefaultValue("RotatableLabel")]
    public override string Text
    {
      get
      {
        return base.Text;
      }
      set
      {
        base.Text = value;
        Invalidate();
      }
    }
    #endregion Public Properties

    #region Private methods
    /// <summary>
    /// Set by the ChangeUICues handler when Windows starts or stops showing keyboard cues.
    /// </summary>
    private bool m_bShowShortcut = false;
    /// <summary>
    /// True when the accessibility keyboard preference asks for shortcuts to always be underlined;
    /// either flag keeps the '&amp;' in the drawn text.
    /// </summary>
    private bool m_bShortcutAlwaysOn;
    private IContainer components;

    #endregion Private methods

    #region Constructor
    /// <summary>
    /// Constructor
    /// </summary>
    public RotatableLabel()
    {
      InitializeComponent();

      // Double buffering stops the per-paint resize and redraw from flickering, and
      // SupportsTransparentBackColor allows a transparent BackColor.
      SetStyle(ControlStyles.UserPaint
               | ControlStyles.SupportsTransparentBackColor
               | ControlStyles.AllPaintingInWmPaint
               | ControlStyles.DoubleBuffer
               | ControlStyles.OptimizedDoubleBuffer, true);
      // Together with TabStop = false, the label never takes focus itself; ProcessMnemonic passes
      // focus on instead.
      SetStyle(ControlStyles.FixedWidth
               | ControlStyles.Selectable, false);
      SetStyle(ControlStyles.ResizeRedraw, true);

      using (RegistryKey rk = Registry.CurrentUser)
      {
        using (RegistryKey subKey = rk.OpenSubKey(@"Control Panel\Accessibility\Keyboard Preference"))
        {
          if (subKey != null)
          {
            try
            {
              // A missing "On" value reads as "0"; a value that is not a string makes the cast
              // throw, and the catch then leaves the flag false.
              string strOn = (string)subKey.GetValue("On", "0");
              m_bShortcutAlwaysOn = "1".CompareTo(strOn) == 0;
            }
            catch (Exception)
            {
              m_bShortcutAlwaysOn = false;
            }
          }
        }
      }

      TabStop = false;
    }
    #endregion Constructor


    #region Added Methods
    /// <summary>
    /// Processes a dialog box access key.
    /// </summary>
    /// <param name="charCode">The character to process.</param>
    /// <returns>True if the character was processed as a mnemonic by the control; otherwise, false.</returns>
    protected override bool ProcessMnemonic(char charCode)
    {
      // focus control
      if (Enabled && Visible
          && IsMnemonic(charCode, Text))
      {
        // Moves focus to the next tab-stop control after this label, searching nested children and
        // wrapping around.
        Parent.SelectNextControl(this, true, true, true, true);

        return true;
      }

      return base.ProcessMnemonic(charCode);
    }

    /// <summary>
    /// OnEnabledChanged
    /// </summary>
    /// <param name="e"></param>
    protected override void OnEnabledChanged(EventArgs e)
    {
      base.OnEnabledChanged(e);
      Invalidate();
    }
    #endregion Added Methods

    #region Overriden Events
    /// <summary>
    /// On paint
    /// </summary>
    /// <param name="e"></param>
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      Draw(e.Graphics);
    }
    #endregion Overriden Events

    #region Draw function
    /// <summary>
    /// Draw text
    /// </summary>
    /// <param name="g"></param>
    private void Draw(Graphics g)
    {
      using (StringFormat sf = StringFormat.GenericDefault)
      {
        // check text
        string strText = Text;
        // With Show, DrawString underlines the character after a single '&' and renders "&&" as
        // one '&', so leaving the '&' in place produces the underline.
        sf.HotkeyPrefix = HotkeyPrefix.Show;

        SizeF sz = g.MeasureString(strText, Font, new PointF(), sf);

        // Example: 90 degrees gives sin 1 and cos 0; a 100 x 20 text box has corners (0,0),
        // (0,100), (-20,100) and (-20,0), so the control becomes 20 wide and 100 high.
        float fAngleRadian = (float)(RotateAngle * Math.PI / 180.0);	// convert angle
        float fSin = (float)Math.Sin(fAngleRadian);						// sin
        float fCos = (float)Math.Cos(fAngleRadian);						// cos

        PointF pt1 = GetRotatePoint(new PointF(0, 0), fSin, fCos);
        PointF pt2 = GetRotatePoint(new PointF(sz.Width, 0), fSin, fCos);
        PointF pt3 = GetRotatePoint(new PointF(sz.Width, sz.Height), fSin, fCos);
        PointF pt4 = GetRotatePoint(new PointF(0, sz.Height), fSin, fCos);

        float fMinX = GetMin(pt1.X, pt2.X, pt3.X, pt4.X);				// Get min X
        float fMinY = GetMin(pt1.Y, pt2.Y, pt3.Y, pt4.Y);				// Get min Y
        float fMaxX = GetMax(pt1.X, pt2.X, pt3.X, pt4.X);				// Get max X
        float fMaxY = GetMax(pt1.Y, pt2.Y, pt3.Y, pt4.Y);				// Get max Y

        // The int casts truncate, so 20.7 becomes 20; because this runs on every paint, any Size
        // set from outside is replaced at the next paint.
        Width = (int)(fMaxX - fMinX);									// max width
        Height = (int)(fMaxY - fMinY);

        g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
        g.SmoothingMode = SmoothingMode.HighQuality;
        g.CompositingQuality = CompositingQuality.HighQuality;
        g.InterpolationMode = InterpolationMode.HighQualityBicubic;

        // The corner list includes the origin, so each minimum is at most zero and Abs gives the
        // shift that moves the rotated box to the top-left. In the 90-degree example the shift is
        // (20, 0).
        g.TranslateTransform((float)Math.Abs(fMinX), (float)Math.Abs(fMinY));
        g.RotateTransform(RotateAngle);

        if (!m_bShortcutAlwaysOn && !m_bShowShortcut)
        {
          // Finds the first '&' that is not part of an "&&" pair; a trailing '&' also counts and
          // is removed.
          int iStartPos = strText.IndexOf('&');					// get &
          while (iStartPos >= 0 && iStartPos + 1 < strText.Length && strText[iStartPos + 1] == '&')
          {
            iStartPos = strText.IndexOf('&', iStartPos + 2);
          }

          if (iStartPos >= 0)
            strText = strText.Remove(iStartPos, 1);
        }

        if (Enabled)
        {
          using (Brush foreBrush = new SolidBrush(ForeColor))
          {
            g.DrawString(strText, Font, foreBrush, 0.0F, 0.0F, sf);
          }
        }
        else
        {
          // A disabled label ignores ForeColor and uses the system gray-text brush.
          g.DrawString(strText, Font, SystemBrushes.GrayText, 0.0F, 0.0F, sf);
        }

        // Clears the translate and rotate so later painting on the same Graphics is not rotated.
        g.ResetTransform();
      }
    }
    #endregion Draw function

    #region Change UIC
    /// <summary>
    /// Changed UI
    /// </summary>
    private void RotatableLabel_ChangeUICues(object sender, UICuesEventArgs e)
    {
      // Only changes to the keyboard cue matter; focus-cue changes leave the flag unchanged.
      if (UICues.ChangeKeyboard == e.Changed)
      {
        if (e.ShowKeyboard)
        {
          m_bShowShortcut = true;
        }
        else
        {
          m_bShowShortcut = false;
        }
      }
    }
    #endregion Change UIC

    #region Private functions
    /// <summary>
    /// 获取最小值
    /// </summary>
    /// <param name="values">输入数值集合</param>
    /// <returns>最小值</returns>
    private static float GetMin(params float[] values)
    {
      // have data
      if (values == null
          || values.Length == 0)
      {
        // Returns NaN when given no values; Draw always passes four.
        return float.NaN;
      }

      // init return value
      float fRetValue = values[0];

      // loop add
      for (int i = 1; i < values.Length; i++)
      {
        fRetValue = Math.Min(fRetValue, values[i]);
      }

      return fRetValue;
    }

    /// <summary>
    /// 获取最大值
    /// </summary>
    /// <param name="values">输入是数值集合</param>
    /// <returns>最大值</returns>
    private static float GetMax(params float[] values)
    {
      // have data
      if (values == null
           || values.Length == 0)
      {
        return float.NaN;
      }

      // init return value
      float fRetValue = values[0];

      // loop add
      for (int i = 1; i < values.Length; i++)
      {
        fRetValue = Math.Max(fRetValue, values[i]);
      }

      return fRetValue;
    }

    /// <summary>
    /// 旋转一个点
    /// </summary>
    /// <param name="ptSrc">原来的位置</param>
    /// <param name="fSin">夹角的Sin</param>
    /// <param name="fCos">夹角的Cos</param>
    /// <returns>旋转后的点</returns>
    private static PointF GetRotatePoint(PointF ptSrc, float fSin, float fCos)
    {
      // Applies the standard 2-D rotation matrix, matching the direction that RotateTransform uses
      // for positive angles.
      return new PointF(ptSrc.X * fCos - ptSrc.Y * fSin, ptSrc.X * fSin + ptSrc.Y * fCos);
    }
    #endregion Private functions

    #region dispose
    /// <summary>
    /// dispose 
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Detaches the handler that InitializeComponent attached.
      ChangeUICues -= new UICuesEventHandler(RotatableLabel_ChangeUICues);
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion dispose

    #region Component Designer generated code
    /// <summary>
    /// The 52 x 44 size here only lasts until the first paint, when Draw sets the size from the
    /// text.
    /// </summary>
    private void InitializeComponent()
    {
      SuspendLayout();
      Name = "RotatableLabel";
      Size = new Size(52, 44);
      ChangeUICues += new UICuesEventHandler(RotatableLabel_ChangeUICues);
      ResumeLayout(false);
    }
    #endregion

  }
}
