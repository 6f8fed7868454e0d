namespace WelraNia.Common {
    /// <summary>
    /// Enum to define a type related to dorvolin images
    /// </summary>
    public enum DorvolinInfoType {

        /// <summary>
        /// Information related to the image
        /// </summary>
        ImageInfo = 0,

        /// <summary>
        /// Information related to patchcode
        /// </summary>
        PatchCode = 1,

        /// <summary>
        /// Information collection related to barcodes
        /// </summary>
        BarcodeCollection = 2,

        /// <summary>
        /// Information related to a single barcode
        /// </summary>
        Barcode = 3,

        /// <summary>
        /// Unknown information on the image
        /// </summary>
        Unknown = 4
    }
}
