/*
 * Shows a PropItemCollection of image property items in a two-column tree list with its headers
 * hidden. Every node is appended at root level, and nesting is shown only by indenting the
 * description text with spaces. Adding or removing an item subscribes or unsubscribes this control
 * for that item and its sub-items. Any info, visibility or sub-item change rebuilds the whole
 * list, and a rebuild requested from another thread is queued to the control's own thread.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using WelraNia.Common.Data;

namespace WelraNia.Common.UI
{
    /// <summary>
    /// Shows the image information items: a heading row per category, then each visible item
    /// and its sub-items with their values. The list is redrawn whenever an item changes.
    /// </summary>
    public class ImageInformationUI : XtraUserControl
    {
        private readonly TreeList treelist_ImageInformation;
        private readonly TreeListColumn tlColumn_Description;
        private readonly TreeListColumn tlColumn_Value;

        public PropItemCollection<ImagePropItem> Items { get; private set; }

        public ImageInformationUI()
        {
            treelist_ImageInformation = new TreeList { Dock = DockStyle.Fill, Name = "treelist_ImageInformation" };
            tlColumn_Description = new TreeListColumn { Name = "tlColumn_Description", VisibleIndex = 0 };
            tlColumn_Value = new TreeListColumn { Name = "tlColumn_Value", VisibleIndex = 1 };
            treelist_ImageInformation.OptionsView.ShowColumns = false;
            treelist_ImageInformation.Columns.AddRange(new[] { tlColumn_Description, tlColumn_Value });
            Controls.Add(treelist_ImageInformation);

            Items = new PropItemCollection<ImagePropItem>();
            Items.ItemAdded += (s, e) => Watch((ImagePropItem)e.Item, true);
            Items.ItemRemoved += (s, e) => Watch((ImagePropItem)e.Item, false);
            // A clear only rebuilds the display.
            Items.Cleared += (s, e) => RefreshItems();
        }

        private void Watch(ImagePropItem item, bool watch)
        {
            // Handlers are removed first, so watching an item twice never subscribes it twice, and
            // the same method also serves to unwatch.
            item.InfoChanged -= Item_Changed;
            item.VisibleChanged -= Item_Changed;
            item.SubItemChanged -= Item_SubItemChanged;
            if (watch)
            {
                item.InfoChanged += Item_Changed;
                item.VisibleChanged += Item_Changed;
                item.SubItemChanged += Item_SubItemChanged;
            }
            // The recursion watches or releases a whole subtree at once. Each level also calls
            // RefreshItems, so a tree of n items rebuilds the list n times.
            foreach (ImagePropItem subItem in item.Items)
            {
                Watch(subItem, watch);
            }
            RefreshItems();
        }

        private void Item_SubItemChanged(object sender, SubItemChangedEventArgs e)
        {
            if (e.Item != null)
            {
                // A sub-item that was added or otherwise changed is watched again, and only a
                // removal releases it. With no item, only a redraw is done.
                Watch(e.Item, e.Change != ChangesType.ItemRemoved);
            }
            else
            {
                RefreshItems();
            }
        }

        private void Item_Changed(object sender, EventArgs e)
        {
            RefreshItems();
        }

        private void RefreshItems()
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the rebuild without waiting, so the calling thread is not
                // blocked.
                BeginInvoke(new MethodInvoker(RefreshItems));
                return;
            }
            treelist_ImageInformation.Nodes.Clear();
            foreach (ImagePropItem item in Items)
            {
                AddNodes(item, string.Empty);
            }
        }

        private void AddNodes(ImagePropItem item, string indent)
        {
            if (!item.Visible)
            {
                return;
            }
            // Example: a top-level item with category "Size" first gives a row "Size" with an
            // empty value, then its own row indented by four spaces, and its sub-items are
            // indented by eight. A hidden item also hides all its sub-items.
            if (!string.IsNullOrEmpty(item.Category))
            {
                treelist_ImageInformation.AppendNode(new object[] { indent + item.Category, string.Empty }, null);
                indent += "    ";
            }
            treelist_ImageInformation.AppendNode(new object[] { indent + item.Description, item.Value }, null);
            foreach (ImagePropItem subItem in item.Items)
            {
                AddNodes(subItem, indent + "    ");
            }
        }
    }
}
