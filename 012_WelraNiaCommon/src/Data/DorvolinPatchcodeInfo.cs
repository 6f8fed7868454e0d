/*
 * Models the patchcode as one property row whose own Value is the patchcode type, with a single
 * child row, Orientation, that gets this item as its Parent when added.
 */
using WelraNia.Common.Properties;

namespace WelraNia.Common.Data
{
    /// <summary>
    /// Contains information relative to dorvolin patchcode
    /// </summary>
    public class DorvolinPatchcodeInfo : ImagePropItem
    {
        public ImagePropItem Orientation
        {
            get;
            set;
        }
        public DorvolinPatchcodeInfo()
        {
            Category = Resources.IMAGE_INFO_CATEGORY_PATCHCODE;
            Description = Resources.IMAGE_INFO_PATCHCODE_TYPE;
            Orientation = new ImagePropItem() { Description = Resources.IMAGE_INFO_PATCHCODE_ORIENTATION };
            Items.Add(Orientation);
        }
    }
}
