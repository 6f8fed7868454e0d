namespace WelraNia.Common {
    /// <summary>
    /// Type of measurement unit
    /// </summary>
    public enum UnitType {

        /// <summary>
        /// Inch measurement type
        /// </summary>
        Inch = 0,

        /// <summary>
        /// Millimeter measurement type
        /// </summary>
        Millimeter = 1,

        /// <summary>
        /// Centimeter measurement type
        /// </summary>
        Centimeter = 2
    }
}
