/*
 * Draws a panel title bar by filling the control with a linear gradient and drawing a single-line
 * caption over it. The gradient uses the active colours while the parent contains focus and the
 * inactive colours otherwise. Colours, gradient mode, font and text colour all come from an
 * OptionAppearance object, which is created on first read if none was assigned. Setting Caption or
 * OptionAppearance invalidates the control and its children, so the next paint shows the change.
 * UpdateLayout and LoadTitle are virtual hooks for derived title bars, and the base LoadTitle only
 * validates its argument.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelraNia.UI.Common.SingleImageViewer.Options;

namespace WelraNia.UI.Common.SingleImageViewer
{
    /// <summary>
    /// Provides functionality for title.
    /// </summary>
    public class TitleControlBase : UserControl
    {
        #region Properties and Fields

        /// <summary>
        /// Gets or sets the title caption value.
        /// </summary>
        [Browsable(false)]
        public string Caption
        {
            get
            {
                return _caption;
            }
            set
            {
                // Only a changed value triggers a repaint, so reassigning the same text does
                // nothing.
                if (false == string.Equals(_caption, value))
                {
                    _caption = value;
                    // Passing true also invalidates child controls, so child controls added by
                    // derived designs repaint too.
                    Invalidate(true);
                }
            }
        }

        private string _caption = string.Empty;

        /// <summary>
        /// Gets or sets the appearance settings.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public OptionAppearance OptionAppearance
        {
            get
            {
                // Possibly in design-time (after copy-paste operation) or 
                // simply after trialing constructor and before setting an appropriate value to this property.
                if (null == _optionAppearance)
                {
                    // The default settings receive this control, and the new object is kept so
                    // that later reads return the same instance.
                    _optionAppearance = new OptionAppearance(this);
                }

                return _optionAppearance;
            }
            // The setter does not check for null, but the getter then builds fresh defaults on the
            // next read.
            internal set
            {
                _optionAppearance = value;
                Invalidate(true);
            }
        }

        protected OptionAppearance _optionAppearance;

        #endregion

        #region Methods

        /// <summary>
        /// Default constructor.
        /// </summary>
        public TitleControlBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Updates the layout.
        /// </summary>
        public virtual void UpdateLayout()
        {
        }

        /// <summary>
        /// Populates the necessary controls by appropriate captions, according to the specific design.
        /// </summary>
        /// <param name="captions">
        /// A group of string captions that are set to each separate control of the specific design.
        /// </param>
        public virtual void LoadTitle(params string[] captions)
        {
            // A call with no arguments passes an empty array and throws as well. Overrides can
            // call the base method to get this check.
            if (null == captions || captions.Length == 0)
            {
                throw new ArgumentNullException("captions", "The array of captions cannot be null or empty.");
            }
        }

        /// <summary>
        /// Processes a <see cref="Control.Paint"/> event.
        /// </summary>
        /// <param name="e">A <see cref="PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // Painting is skipped while the control has no area, because a gradient brush cannot
            // be built from an empty rectangle.
            if (0 >= Width || 0 >= Height)
            {
                return;
            }

            Rectangle bounds = new Rectangle();
            bounds.Width = Width;
            bounds.Height = Height;

            System.Drawing.Drawing2D.LinearGradientBrush lBrush;

            // ContainsFocus is true when the parent or any of its descendants has focus, so the
            // title shows as active for the whole panel.
            if (Parent.ContainsFocus)
            {
                lBrush = new System.Drawing.Drawing2D.LinearGradientBrush(bounds, OptionAppearance.TitleActiveBackColor,
                                                                          OptionAppearance.TitleActiveBackColorGradient,
                                                                          OptionAppearance.TitleLinearGradientMode);
            }
            else
            {
                lBrush = new System.Drawing.Drawing2D.LinearGradientBrush(bounds,
                                                                          OptionAppearance.TitleInactiveBackColor,
                                                                          OptionAppearance.TitleInactiveBackColorGradient,
                                                                          OptionAppearance.TitleLinearGradientMode);
            }

            // Shifting up by 2 covers y = -2 to Height - 2. At Height 20, the bottom two pixel
            // rows get no gradient, and vertically centred text sits 2 pixels higher.
            bounds.Offset(0, -2);
            graphics.FillRectangle(lBrush, bounds);
            lBrush.Dispose();
            // The text is inset 5 pixels on the left while its right edge stays put. At Width 389,
            // the text spans x = 5 to 389.
            bounds.Width -= 5;
            bounds.Offset(5, 0);
            // A caption too long for one line is cut off with an ellipsis instead of wrapping.
            TextRenderer.DrawText(graphics, _caption, OptionAppearance.TitleCaptionFont, bounds,
                                  OptionAppearance.TitleCaptionColor,
                                  TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine |
                                  TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="TitleControlBase"/> and optionally 
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; 
        /// <b>false</b> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private IContainer components;

        /// <summary>
        /// Sets the default size of 389 by 20 and scales by font from a 6 by 13 base.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "TitleControlBase";
            Size = new Size(389, 20);

            ResumeLayout(false);
        }

        #endregion
    }
}
