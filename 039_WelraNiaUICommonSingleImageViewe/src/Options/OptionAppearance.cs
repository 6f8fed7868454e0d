/*
 * Holds the colours, gradient mode and caption font for the viewer's title bar and image area.
 * Every setter follows one pattern: it stores a value only when it differs from the current one.
 * It then repaints the owning control and all its child controls, skipping the repaint when there
 * is no owner or the owner has been disposed. These setters raise no property-changed
 * notification, so the repaint is the only effect of a change. This class only stores the values
 * and paints nothing itself.
 */
using System.Windows.Forms;
using WelraNia.UI.Common.SingleImageViewer.Common;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace WelraNia.UI.Common.SingleImageViewer.Options
{
    /// <summary>
    /// <para>
    /// Class containing all settings for customizing the look of the Viewer.
    /// </para>
    /// </summary>
    public class OptionAppearance : OptionsBase
    {
 
        #region Properties
        /// <summary>
        /// The SingleImageViewer control that owns the customized options.
        /// </summary>
        public Control Owner { get; protected set; }

        /// <summary>
        /// Gets or sets the gradient mode of the title bar.
        /// </summary>
        [DefaultValue(typeof(LinearGradientMode), "Vertical")]
        [Category("TitleBar Appearances")]
        public LinearGradientMode TitleLinearGradientMode
        {
            get
            {
                return _titleLinearGradientMode;
            }
            set
            {
                // An enum comparison, so setting the current mode again causes no repaint.
                if (_titleLinearGradientMode != value)
                {
                    _titleLinearGradientMode = value; 
                    // Invalidate(true) also invalidates the owner's child controls, so they redraw
                    // as well; the IsDisposed check keeps a disposed owner from being invalidated.
                    if (Owner != null && Owner.IsDisposed == false) Owner.Invalidate(true);
                }
            } 
        }

        /// <summary>
        /// Gets or sets the background color of the title bar when the mouse is inactive and the Style property is set to ImageViewer.
        /// </summary>
        [Category("TitleBar Appearances")]
        public Color TitleBackColorGradient
        {
            get
            {
                return _titleBackColorGradient;
            }
            set
            {
                // Color equality compares the stored name and state as well as the ARGB value, so
                // replacing a named colour with the same ARGB value still counts as a change and
                // repaints.
                if (_titleBackColorGradient != value)
                {
                    _titleBackColorGradient = value;
                    if (Owner != null && Owner.IsDisposed == false) Owner.Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Gets or sets the background color of the title bar when the mouse is active and the Style property is set to ImageViewer.
        /// </summary>
        [Category("TitleBar Appearances")]
        public Color TitleActiveBackColor
        {
            get 
            {
                return _titleActiveBackColor;
            }
            set 
            {
                if (_titleActiveBackColor != value)
                {
                    _titleActiveBackColor = value;
                    // The active and inactive pairs hold the same default colours, so the two
                    // states differ only after one pair is changed.
                    if (Owner != null && Owner.IsDisposed == false) Owner.Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Gets or sets the color that the title bar gradients to when the mouse is active and the Style property is set to ImageViewer.
        /// </summary>
        [Category("TitleBar Appearances")]
        public Color TitleActiveBackColorGradient
        {
            get
            {
                return _titleActiveBackColorGradient;
            }
            set
            {
                if (_titleActiveBackColorGradient != value)
                {
                    _titleActiveBackColorGradient = value;
                    if (Owner != null && Owner.IsDisposed == false) Owner.Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Gets or sets the background color of the title bar when the mouse is inactive and the Style property is set to ImageViewer.
        /// </summary>
        [Category("TitleBar Appearances")]
        public Color TitleInactiveBackColor
        {
            get
            {
                return _titleInactiveBackColor;
            }
            set
            {
                if (_titleInactiveBackColor != value)
                {
                    _titleInactiveBackColor = value;
                    if (Owner != null && Owner.IsDisposed == false) Owner.Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Gets or sets the color that the title bar gradients to when the mouse is inactive and the Style property is set to ImageViewer.
        /// </summary>
        [Category("TitleBar Appearances")]
        public Color TitleInactiveBackColorGradient
        {
            get
            {
                return _titleInactiveBackColorGradient;
            }
            set
            {
                if (_titleInactiveBackColorGradient != value)
                {
                    _titleInactiveBackColorGradient = value;
                    if (Owner != null && Owner.IsDisposed == false) Owner.Invalidate(true);
                }
            }
        }


        /// <summary>
        /// Gets or sets the color of the caption text when the Style property is set to ImageViewer.
        /// </summary>
        [Category("TitleBar Appearances")]
        public Color TitleCaptionColor
        {
            get
            {
                return _titleCaptionColor;
            }
            set
            {
                if (_titleCaptionColor != value)
                {
                    _titleCaptionColor = value;
                    if (Owner != null && Owner.IsDisposed == false) Owner.Invalidate(true);
                }
            }
        }


        /// <summary>
        /// Gets or sets the font of the caption text when the Style property is set to ImageViewer.
        /// </summary>
        [Category("TitleBar Appearances")]
        public Font TitleCaptionFont
        {
            get
            {
                return _titleCaptionFont;
            }
            set
            {
                // Font defines no equality operator, so this is a reference comparison: a new Font
                // with the same family, size and style still counts as a change and repaints.
                if (_titleCaptionFont != value)
                {
                    _titleCaptionFont = value;
                    if (Owner != null && Owner.IsDisposed == false) Owner.Invalidate(true);
                }
            } 
        }


        /// <summary>
        /// Gets or sets the background color of the control when an image is displayed and the Style property is set to ImageViewer.
        /// </summary>
        [Category("Viewer Appearances")]
        public Color ViewerBackColor
        {
            get
            {
                return _viewerBackColor;
            }
            set
            {
                if (_viewerBackColor != value)
                {
                    _viewerBackColor = value;
                    if (Owner != null && Owner.IsDisposed == false) Owner.Invalidate(true);
                }
            } 
        }

        /// <summary>
        /// Gets or sets the color of the viewer's background when no image is displayed and the Style property is set to ImageViewer.
        /// </summary>
        [Category("Viewer Appearances")]
        public Color ViewerNotificationBackColor
        {
            get
            {
                return _viewerNotificationBackColor;
            }
            set
            {
                if (_viewerNotificationBackColor != value)
                {
                    // Kept apart from ViewerBackColor, so the no-image state has its own colour;
                    // both start as LightSteelBlue.
                    _viewerNotificationBackColor = value;
                    if (Owner != null && Owner.IsDisposed == false) Owner.Invalidate(true);
                }
            } 
        }
        #endregion

        #region Fields

        /// <summary>
        /// These initializers are the starting appearance, since the constructor only stores the
        /// owner. Only the gradient mode carries a DefaultValue attribute matching its initializer;
        /// the colour and font properties have none.
        /// </summary>
        private LinearGradientMode _titleLinearGradientMode = LinearGradientMode.Vertical;
        private Color _titleBackColorGradient = Color.FromArgb(254, 242, 228);
        private Color _titleActiveBackColor = Color.FromArgb(248, 176, 80);
        private Color _titleActiveBackColorGradient = Color.FromArgb(254, 242, 228);
        private Color _titleInactiveBackColor = Color.FromArgb(248, 176, 80);
        private Color _titleInactiveBackColorGradient = Color.FromArgb(254, 242, 228);
        /// <summary>
        /// SystemColors.ActiveCaptionText follows the Windows colour scheme, so the default caption
        /// colour can differ between machines.
        /// </summary>
        private Color _titleCaptionColor = SystemColors.ActiveCaptionText;
        /// <summary>
        /// Each instance creates its own default Font object, so two OptionAppearance instances
        /// never share the default caption font.
        /// </summary>
        private Font _titleCaptionFont = new Font("Tahoma", 8.25f, FontStyle.Bold);
        private Color _viewerBackColor = Color.LightSteelBlue;
        private Color _viewerNotificationBackColor = Color.LightSteelBlue;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor that requires the owner object of the Control for which the appearances are being customized.
        /// </summary>
        /// <param name="owner"></param>
        public OptionAppearance(Control owner)
        {
            // The owner may be null; every setter checks for that before repainting, so these
            // options also work without a control.
            this.Owner = owner;
        }

        #endregion
    }
}
