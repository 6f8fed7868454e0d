/*
 * Groups the three top-level nodes of one image's information, image, patchcode and barcodes, and
 * exposes them as a sequence so a caller can walk them as sibling roots.
 */
using System.Collections;
using System.Collections.Generic;

namespace WelraNia.Common.Data
{
    /// <summary>
    /// Contains information relative to the image
    /// </summary>
    public class DorvolinImageInformation : IEnumerable<ImagePropItem>
    {
        public DorvolinImageInfo ImageInfo
        { 
            get; set;
        }
        public DorvolinPatchcodeInfo PatchCode
        {
            get;
            set;
        }
        public DorvolinBarCodesInfo BarcodeItems
        {
            get; set;
        }

        public DorvolinImageInformation()
        {
            ImageInfo = new DorvolinImageInfo();
            PatchCode = new DorvolinPatchcodeInfo();
            BarcodeItems = new DorvolinBarCodesInfo();
        }

        /// <summary>
        /// Yields the current property values in a fixed order on each enumeration, so a node
        /// replaced through its setter shows up in later enumerations.
        /// </summary>
        public IEnumerator<ImagePropItem> GetEnumerator()
        {
            yield return ImageInfo;
            yield return PatchCode;
            yield return BarcodeItems;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
