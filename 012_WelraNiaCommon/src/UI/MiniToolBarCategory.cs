namespace WelraNia.Common.UI {
    /// <summary>
    /// List to describe the types to build a MiniToolBar
    /// </summary>
    public enum MiniToolBarCategory {

        /// <summary>
        /// Image color mode
        /// </summary>
        Color = 0,

        /// <summary>
        /// Display rotate buttons
        /// </summary>
        Rotation = 1,

        /// <summary>
        /// Display autorotation
        /// </summary>
        AutoRotation = 2,

        /// <summary>
        /// Display rescan button
        /// </summary>
        Rescan = 3,

        /// <summary>
        /// Dipslay save button
        /// </summary>
        Save = 4,

        /// <summary>
        /// Display virtual rescan button
        /// </summary>
        VRS = 5,

        /// <summary>
        /// Display indexer button
        /// </summary>
        Indexing = 6,

        /// <summary>
        /// Display edit pages button
        /// </summary>
        EditPages = 7,

        /// <summary>
        /// Display edit document button
        /// </summary>
        EditDocument = 8,

        /// <summary>
        /// Display swap button
        /// </summary>
        Swap = 9,

        /// <summary>
        /// Display crop button
        /// </summary>
        Crop = 10,

        /// <summary>
        /// Display ocr button, internal use
        /// </summary>
        OCR = 11,

        /// <summary>
        /// Display merge button
        /// </summary>
        Merge = 12,

        /// <summary>
        /// Display new scan button
        /// </summary>
        New = 13,

        Orginal = 14,

        Straighten = 15,

        ZoomIn = 16,

        Marquee = 17,

        Undo = 18,

        CropRedo = 19,

        Rotate = Rotation
    }
}
