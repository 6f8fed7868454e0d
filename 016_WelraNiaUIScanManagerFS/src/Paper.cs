/*
 * Holds a paper orientation and size, defaulting to portrait and Auto, and hands text formatting
 * to PaperHelper: the name depends only on the size, and the description depends on both size and
 * orientation.
 */
using WelraNia.Common;
using Galtarix.Eclipse.Toolkit.ScannerSetting;

namespace WelraNia.UI.ScanManagerFS
{
    public class Paper
    {
        public PaperOrientation Orientation { get; set; }

        public PaperSize Size { get; set; }

        public Paper()
        {
            Orientation = PaperOrientation.Portrait;
            Size = PaperSize.Auto;
        }

        public Paper(PaperOrientation orientation, PaperSize size)
        {
            Orientation = orientation;
            Size = size;
        }

        public string GetName()
        {
            return PaperHelper.GetPaperSizeName(Size);
        }

        public string GetDescription()
        {
            return PaperHelper.GetPaperSizeDescription(Size, Orientation);
        }
    }
}
