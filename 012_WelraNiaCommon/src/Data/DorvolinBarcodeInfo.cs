/*
 * Models one barcode as a property row whose own Value is the barcode value, with child rows for
 * its type, position and size. Each child is a plain ImagePropItem that callers fill in through
 * the named properties.
 */
using WelraNia.Common.Properties;

namespace WelraNia.Common.Data
{
    /// <summary>
    /// Contains information relative to dorvolin barcode
    /// </summary>
    public class DorvolinBarcodeInfo : ImagePropItem
    {
        public ImagePropItem Type
        {
            get; set;
        }
        public ImagePropItem Direction
        {
            get; set;
        }
        public ImagePropItem X
        {
            get; set;
        }
        public ImagePropItem Y
        {
            get; set;
        }
        public ImagePropItem Height
        {
            get; set;
        }
        public ImagePropItem Width
        {
            get; set;
        }

        public DorvolinBarcodeInfo()
        {
            Description = Resources.IMAGE_INFO_BARCODE_VALUE;
            Type = new ImagePropItem() { Description = Resources.IMAGE_INFO_BARCODE_TYPE };
            Direction = new ImagePropItem() { Description = Resources.IMAGE_INFO_BARCODE_DIRECTION };
            X = new ImagePropItem() { Description = Resources.IMAGE_INFO_BARCODE_X };
            Y = new ImagePropItem() { Description = Resources.IMAGE_INFO_BARCODE_Y };
            Height = new ImagePropItem() { Description = Resources.IMAGE_INFO_BARCODE_HEIGHT };
            Width = new ImagePropItem() { Description = Resources.IMAGE_INFO_BARCODE_WIDTH };
            // Each add raises ItemAdded, which sets the child's Parent to this barcode. Direction
            // is not added, so it is reachable only through its property and not through Items.
            Items.AddRange(Type, X, Y, Height, Width);
        }
    }
}
