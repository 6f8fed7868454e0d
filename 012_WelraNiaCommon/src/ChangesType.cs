namespace WelraNia.Common {
    /// <summary>
    /// Kind of change made to a collection of sub items
    /// </summary>
    public enum ChangesType {

        /// <summary>
        /// An item was added
        /// </summary>
        ItemAdded = 0,

        /// <summary>
        /// An item was removed
        /// </summary>
        ItemRemoved = 1,

        /// <summary>
        /// All items were cleared
        /// </summary>
        ItemsClear = 2
    }
}
