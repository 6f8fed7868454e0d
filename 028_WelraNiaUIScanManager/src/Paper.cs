/*
 * Pairs an orientation with a paper size, defaulting to portrait and automatic size. Name and
 * description come from PaperHelper; only the description depends on orientation.
 */
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using WelraNia.Common;

namespace WelraNia.UI.ScanManager {
    public class Paper {
        public PaperOrientation Orientation { get; set; }
        public PaperSize Size { get; set; }

        public Paper() {
            Orientation = PaperOrientation.Portrait;
            Size = PaperSize.Automatic;
        }

        public Paper (PaperOrientation orientation, PaperSize size) {
            Orientation = orientation;
            Size = size;
        }

        public string GetName() {
            return PaperHelper.GetPaperSizeName (Size);
        }

        public string GetDescription() {
            return PaperHelper.GetPaperSizeDescription (Size, Orientation);
        }
    }
}
