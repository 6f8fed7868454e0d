/*
 * Carries a ChangesType value and the ImagePropItem it refers to, as event data for a change in
 * one of that item's subitems.
 */
using System;
using WelraNia.Common.Data;

namespace WelraNia.Common
{
    /// <summary>
    /// EventArgs class containing information about the change in a custom subitem of ImagePropItem.
    /// </summary>
    public class SubItemChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the change.
        /// </summary>
        /// <value>The change.</value>
        public ChangesType Change { get; private set; }
        /// <summary>
        /// Gets or sets the item.
        /// </summary>
        /// <value>The item.</value>
        public ImagePropItem Item { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SubItemChangedEventArgs"/> class.
        /// </summary>
        /// <param name="changed">The changed.</param>
        /// <param name="item">The item.</param>
        public SubItemChangedEventArgs(ChangesType changed, ImagePropItem item)
        {
            // Both values are set only here; the private setters keep them fixed after
            // construction.
            Item = item;
            Change = changed;
        }
    }
}
