/*
 * Builds the image-level node of the image information tree. The item itself is the output-colour
 * row under the image category, and eight named sub-items hold the other image properties. Only
 * some of those become children in Items, and Items is what a tree walk sees.
 */
using WelraNia.Common.Properties;

namespace WelraNia.Common.Data
{
    /// <summary>
    /// Contains information relative to the dorvolin image
    /// </summary>
    public class DorvolinImageInfo : ImagePropItem
    {

        public ImagePropItem Side
        {
            get;
            set;
        }

        public ImagePropItem Size
        {
            get;
            set;
        }

        public ImagePropItem Compression
        {
            get;
            set;
        }

        public ImagePropItem PathName
        {
            get;
            set;
        }

        public ImagePropItem Width
        {
            get;
            set;
        }

        public ImagePropItem Height
        {
            get;
            set;
        }

        public ImagePropItem Resolution
        {
            get;
            set;
        }

        public ImagePropItem ImprintedText
        {
            get;
            set;
        }

        public DorvolinImageInfo()
        {
            Category = Resources.IMAGE_INFO_CATEGORY_IMAGE;
            Description = Resources.IMAGE_INFO_OUTPUT_COLOR;
            Side = new ImagePropItem() { Description = Resources.IMAGE_INFO_SIDE };
            Size = new ImagePropItem() { Description = Resources.IMAGE_INFO_SIZE };
            Compression = new ImagePropItem() { Description = Resources.IMAGE_INFO_COMPRESSION };
            PathName = new ImagePropItem() { Description = Resources.IMAGE_INFO_PATHNAME };
            Width = new ImagePropItem() { Description = Resources.IMAGE_INFO_WIDTH };
            Height = new ImagePropItem() { Description = Resources.IMAGE_INFO_HEIGHT };
            Resolution = new ImagePropItem() { Description = Resources.IMAGE_INFO_RESOLUTION };
            ImprintedText = new ImagePropItem { Description = Resources.IMAGE_INFO_IMPRINTED_TEXT };
            // Width, Height, Resolution and ImprintedText become children in this order and get
            // this item as Parent. Side, Size, Compression and PathName stay outside Items and are
            // read or written only through their properties.
            Items.AddRange(Width, Height, Resolution, ImprintedText);
        }
    }
}
