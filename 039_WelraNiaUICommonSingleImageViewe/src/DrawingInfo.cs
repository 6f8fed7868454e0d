/*
 * Groups a string ID with a GDI+ Pen and Brush; it only holds them and draws nothing itself.
 */
using System.Drawing;

namespace WelraNia.UI.Common.SingleImageViewer
{
    class DrawingInfo
    {
        #region Properties

        public string ID { get; set; }

        public System.Drawing.Pen Pen { get; set; }

        public System.Drawing.Brush Brush { get; set; }
        #endregion
    }
}
