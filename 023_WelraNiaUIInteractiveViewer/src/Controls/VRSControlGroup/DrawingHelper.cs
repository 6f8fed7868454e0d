using System.Drawing;
using System.Drawing.Drawing2D;

namespace WelraNia.UI.InteractiveViewer.Controls.VRSControlGroup
{
    /// <summary>
    /// Helper class which provides drawing helper method.
    /// </summary>
    internal class DrawingHelper
    {
        /// <summary>
        /// Prepares specific graphic parameters.
        /// </summary>
        /// <param name="g">Graphics object</param>
        public static void PrepareGraphics(Graphics g)
        {
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.InterpolationMode = InterpolationMode.Bicubic;
            g.SmoothingMode = SmoothingMode.HighQuality;
        }

        /// <summary>
        /// Disposes the <c>pen</c>
        /// </summary>
        /// <param name="p">graphic pen</param>
        public static void DisposeGraphicsObject(ref Pen p)
        {
            p.Dispose();
            p = null;
        }

        /// <summary>
        /// Disposes the <c>brush</c>
        /// </summary>
        /// <param name="brush">graphic brush</param>
        public static void DisposeGraphicsObject(ref Brush brush)
        {
            brush.Dispose();
            brush = null;
        }

        /// <summary>
        /// Disposes the <c>graphicsPath</c>
        /// </summary>
        /// <param name="graphicsPath">graphic path</param>
        public static void DisposeGraphicsObject(ref GraphicsPath graphicsPath)
        {
            graphicsPath.Dispose();
            graphicsPath = null;
        }

        /// <summary>
        /// Disposes the <c>font</c>
        /// </summary>
        /// <param name="font">font</param>
        public static void DisposeGraphicsObject(ref Font font)
        {
            font.Dispose();
            font = null;
        }
    }
}
