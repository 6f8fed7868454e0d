using System.Windows.Forms;

namespace WelraNia.Common.UI
{
    /// <summary>
    /// The application's vertical scroll bar; its range is held in Min and Max.
    /// </summary>
    public class XtraVScrollBar : VScrollBar
    {
        public int Min
        {
            get { return Minimum; }
            set { Minimum = value; }
        }

        public int Max
        {
            get { return Maximum; }
            set { Maximum = value; }
        }

        /// <summary>
        /// Whether the bar offers its document buttons (previous and next document).
        /// </summary>
        public bool ShowDocButtons { get; set; }

        /// <summary>
        /// Whether the bar offers its go-to-top and go-to-bottom buttons.
        /// </summary>
        public bool ShowGotoButtons { get; set; }

        /// <summary>
        /// Whether the bar offers its jump button.
        /// </summary>
        public bool ShowJumpButton { get; set; }
    }
}
