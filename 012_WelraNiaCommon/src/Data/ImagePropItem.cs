/*
 * Extends a property row with a category and a collection of child rows, forming a tree of image
 * information. Each constructor wires the collection so that adding a child sets its Parent, and
 * every add, remove or clear is raised again as SubItemChanged on the owner. The barcode
 * collection overrides OnSubItemChanged to keep its count in Value.
 */
using System;
using WelraNia.Common.Properties;

namespace WelraNia.Common.Data
{
    /// <summary>
    /// Contains information relative to the dorvolin images
    /// </summary>
    public class ImagePropItem : PropItem
    {
        private string _category;

        public event EventHandler<SubItemChangedEventArgs> SubItemChanged;
        protected virtual void OnSubItemChanged(SubItemChangedEventArgs e)
        {
            if (SubItemChanged != null) {
                SubItemChanged(this, e);
            }
        }

        public string Category
        {
            get { return _category; }
            set
            {
                // Raises InfoChanged only when the text actually changes. The constructors' first
                // assignment from null to an empty string counts as a change.
                if (_category != value)
                {
                    _category = value;
                    OnInfoChanged();
                }
            }
        }

        /// <summary>
        /// A collection assigned through this setter is not wired by Initialize, so its changes
        /// raise no SubItemChanged and its children get no Parent.
        /// </summary>
        public PropItemCollection<ImagePropItem> Items { get; set; }

        public ImagePropItem Parent { get; set; }

        public ImagePropItem()
        {
            Category = string.Empty;
            Initialize();
        }

        public ImagePropItem(string category, string description, string value)
            : base(description, value)
        {
            Category = category;
            Initialize();
        }

        /// <summary>
        /// The id becomes the key in any PropItemCollection this item joins, so adding two items
        /// with the same id to one collection throws from the dictionary.
        /// </summary>
        public ImagePropItem(string category, string description, string value, string id)
            : base(description, value, id)
        {
            Category = category;
            Initialize();
        }

        private void Initialize()
        {
            Items = new PropItemCollection<ImagePropItem>();
            Items.ItemAdded += Items_ItemAdded;
            Items.ItemRemoved += new EventHandler<PropItemChangedEventArgs>(Items_ItemRemoved);
            Items.Cleared += new EventHandler(Items_Cleared);
        }

        private void Items_Cleared(object sender, EventArgs e)
        {
            // A clear involves no single item, so the event carries null.
            OnSubItemChanged(new SubItemChangedEventArgs(ChangesType.ItemsClear, null));
        }

        private void Items_ItemRemoved(object sender, PropItemChangedEventArgs e)
        {
            OnSubItemChanged(new SubItemChangedEventArgs(ChangesType.ItemRemoved, (ImagePropItem)e.Item));
        }

        /// <summary>
        /// The cast holds because Items only accepts ImagePropItem. Parent is set before
        /// SubItemChanged is raised, so handlers already see it.
        /// </summary>
        private void Items_ItemAdded(object sender, PropItemChangedEventArgs e)
        {
            ((ImagePropItem)e.Item).Parent = this;
            OnSubItemChanged(new SubItemChangedEventArgs(ChangesType.ItemAdded, (ImagePropItem)e.Item));
        }
    }
}
