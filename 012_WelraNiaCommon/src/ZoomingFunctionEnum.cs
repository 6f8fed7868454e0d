namespace WelraNia.Common {
    /// <summary>
    /// Zooming functions for the eclipse viewer.
    /// </summary>
    public enum ZoomingFunctionEnum {
        /// <summary>
        /// Linear I zooming function.
        /// </summary>
        LinearI = 0,
        /// <summary>
        /// Linear II zooming function.
        /// </summary>
        LinearII = 1,
        /// <summary>
        /// Exponent zooming function.
        /// </summary>
        Exponent = 2,
        /// <summary>
        /// No zooming function chosen: the slider shows the zoom scale itself.
        /// </summary>
        Unspecified = -1,
        /// <summary>
        /// Linear between the scale limits (Linear I).
        /// </summary>
        LineBeWtinRect = LinearI,
        /// <summary>
        /// Percentage around 100 % in the middle of the slider (Linear II).
        /// </summary>
        Percentage = LinearII
    }
}
