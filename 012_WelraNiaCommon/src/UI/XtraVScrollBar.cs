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
    }
}
