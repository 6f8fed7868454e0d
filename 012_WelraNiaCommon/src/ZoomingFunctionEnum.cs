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
        Exponent = 2
    }
}
