using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace WelraNia.Common
{
    /// <summary>
    /// Prints a list of image files, one file a page, each scaled to fit the page margins.
    /// </summary>
    public class ImagePrintDocument : PrintDocument
    {
        private int _nextImage;
        private bool _cancelPrinting;

        /// <summary>
        /// The paths of the image files to print, in page order.
        /// </summary>
        public List<string> Document { get; set; }

        /// <summary>
        /// Stops the printing before the next page.
        /// </summary>
        public void CancelPrinting()
        {
            _cancelPrinting = true;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            _nextImage = 0;
            _cancelPrinting = false;
            base.OnBeginPrint(e);
            if (Document == null || Document.Count == 0)
            {
                e.Cancel = true;
            }
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            if (_cancelPrinting)
            {
                e.Cancel = true;
                return;
            }
            using (Image image = Image.FromFile(Document[_nextImage]))
            {
                Rectangle bounds = e.MarginBounds;
                double scale = Math.Min((double)bounds.Width / image.Width, (double)bounds.Height / image.Height);
                var size = new Size((int)(image.Width * scale), (int)(image.Height * scale));
                e.Graphics.DrawImage(image, new Rectangle(bounds.X + (bounds.Width - size.Width) / 2,
                    bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height));
            }
            _nextImage++;
            e.HasMorePages = _nextImage < Document.Count && !_cancelPrinting;
        }
    }
}
