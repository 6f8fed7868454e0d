/*
 * Defines the argument types for toolbar item events, the feature ids the mini toolbar is shown
 * for, and the toolbar form itself. The constructor creates six items through AddItem. Each item
 * is registered with the BarManager, added to the SIV item list and filed under a category.
 * SetCategoryVisibility hides or shows a category's items. ShowToolBar rebuilds plain buttons from
 * the list selected by ToolBarType, and each button performs its bar item's click. For the
 * toolbar's own items, that click comes back out as ItemClicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using WelraNia.Common.UI;

namespace WelraNia.UI.Common.SingleImageViewer.Common
{
    public class ToolbarItemClickedEventArgs : EventArgs
    {
        public ToolbarItemClickedEventArgs(string itemName)
        {
            ItemName = itemName;
        }

        public string ItemName { get; private set; }
    }

    public class ToolbarItemDownChangedEventArgs : EventArgs
    {
        public ToolbarItemDownChangedEventArgs(string itemName, bool down)
        {
            ItemName = itemName;
            Down = down;
        }

        public string ItemName { get; private set; }

        public bool Down { get; private set; }
    }

    /// <summary>
    /// The features the mini toolbar is shown for.
    /// </summary>
    public static class MiniToolbarFeatureStringId
    {
        public const string NORMAL = "NORMAL";
        public const string MANUAL_WITH_CROP = "MANUAL_WITH_CROP";
        public const string MANUAL_WITHOUT_CROP = "MANUAL_WITHOUT_CROP";
    }

    /// <summary>
    /// A small floating toolbar beside the image: rotate, crop and crop accept/cancel items of its
    /// own, plus whatever items a host adds to its list. A click on one of its own items raises
    /// ItemClicked; a click on a host item performs that item's click.
    /// </summary>
    public class MiniToolBar : Form
    {
        /// <summary>
        /// Because wrapping is off, the buttons stay in one row. AutoSize on both the panel and the
        /// form (GrowAndShrink) makes the form fit whatever buttons ShowToolBar adds.
        /// </summary>
        private readonly FlowLayoutPanel m_Panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, WrapContents = false };
        /// <summary>
        /// Maps each category to its items. AddItem fills it and SetCategoryVisibility reads it;
        /// items a host adds to MiniToolBarItems are not in it.
        /// </summary>
        private readonly Dictionary<MiniToolBarCategory, List<BarItem>> m_Categories = new Dictionary<MiniToolBarCategory, List<BarItem>>();

        public event EventHandler<ItemClickEventArgs> ItemClicked;

        public event EventHandler<KeyEventArgs> KeyPressed;

        public MiniToolBar()
        {
            // No border and no taskbar entry. The manual start position lets ShowToolBar's
            // Location take effect, and KeyPreview lets OnKeyDown see keys even when a button has
            // focus.
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            KeyPreview = true;
            Controls.Add(m_Panel);

            ToolBarManager = new BarManager();
            ToolBarType = MiniToolBarType.SIV;
            // Only the SIV list is created here. ShowToolBar indexes MiniToolBarItems by
            // ToolBarType, so a type without a list entry throws KeyNotFoundException when the
            // toolbar is shown.
            MiniToolBarItems = new Dictionary<MiniToolBarType, List<BarItem>> { { MiniToolBarType.SIV, new List<BarItem>() } };

            Rotate90Left = AddItem("Rotate90Left", "Rotate left", MiniToolBarCategory.Rotation);
            Rotate90Right = AddItem("Rotate90Right", "Rotate right", MiniToolBarCategory.Rotation);
            Rotate180 = AddItem("Rotate180", "Rotate 180", MiniToolBarCategory.Rotation);
            Crop = AddItem("Crop", "Crop", MiniToolBarCategory.Crop);
            // The crop accept and cancel items are not kept in properties. Listeners tell them
            // apart by the name "ExecuteCrop" or "CancelCrop" on the ItemClicked arguments.
            AddItem("ExecuteCrop", "Crop", MiniToolBarCategory.CropRedo);
            AddItem("CancelCrop", "Cancel", MiniToolBarCategory.CropRedo);
        }

        public BarManager ToolBarManager { get; private set; }

        public MiniToolBarType ToolBarType { get; set; }

        public Dictionary<MiniToolBarType, List<BarItem>> MiniToolBarItems { get; private set; }

        /// <summary>The item after which the host's items start on a new group.</summary>
        public BarItem LineBreakItem { get; set; }

        public BarButtonItem Rotate90Left { get; private set; }

        public BarButtonItem Rotate90Right { get; private set; }

        public BarButtonItem Rotate180 { get; private set; }

        public BarButtonItem Crop { get; private set; }

        /// <summary>
        /// The order of the AddItem calls sets the order of the buttons, because ShowToolBar walks
        /// the SIV list in insertion order.
        /// </summary>
        private BarButtonItem AddItem(string name, string caption, MiniToolBarCategory category)
        {
            var item = new BarButtonItem { Name = name, Caption = caption };
            ToolBarManager.Items.Add(item);
            // The bar item's click is re-raised with the toolbar as sender. If nobody has
            // subscribed, nothing happens.
            item.ItemClick += (s, e) => ItemClicked?.Invoke(this, e);
            MiniToolBarItems[MiniToolBarType.SIV].Add(item);
            // A category's list is created the first time an item is filed under it.
            if (!m_Categories.ContainsKey(category))
            {
                m_Categories[category] = new List<BarItem>();
            }
            m_Categories[category].Add(item);
            return item;
        }

        public void SetCategoryVisibility(MiniToolBarCategory category, bool visible)
        {
            List<BarItem> items;
            // An unknown category does nothing. A visibility change shows on screen only at the
            // next ShowToolBar, because the buttons are built only there.
            if (m_Categories.TryGetValue(category, out items))
            {
                foreach (BarItem item in items)
                {
                    item.Visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
                }
            }
        }

        /// <summary>Lays out a button for each visible item of the current list and shows the toolbar at the point.</summary>
        public void ShowToolBar(Point location, Form owner)
        {
            // Removes the buttons from the previous show before rebuilding them.
            m_Panel.Controls.Clear();
            foreach (BarItem item in MiniToolBarItems[ToolBarType])
            {
                // Items set to Never, for example a category hidden through SetCategoryVisibility,
                // get no button.
                if (item.Visibility == BarItemVisibility.Never)
                {
                    continue;
                }
                // Each click handler captures its own item, so a button performs the click of the
                // item it was built from.
                BarItem current = item;
                var button = new Button
                {
                    Text = item.Glyph == null ? item.Caption : string.Empty,
                    Image = item.Glyph,
                    AutoSize = true,
                    Enabled = item.Enabled,
                    Margin = new Padding(item == LineBreakItem ? 8 : 1, 1, 1, 1),
                };
                // The caption always becomes the tooltip, even when the button shows only the
                // glyph.
                new ToolTip().SetToolTip(button, item.Caption);
                // PerformClick raises the bar item's ItemClick. For the toolbar's own items, that
                // in turn raises ItemClicked.
                button.Click += (s, e) => current.PerformClick();
                m_Panel.Controls.Add(button);
            }
            // The owner is changed only when a different, non-null one is passed. A null owner
            // leaves the current owner in place.
            if (owner != null && Owner != owner)
            {
                Owner = owner;
            }
            // Location is in screen coordinates; see the caller's PointToScreen in
            // SingleImageViewer.
            Location = location;
            base.Show();
        }

        public void HideToolBar()
        {
            base.Hide();
        }

        protected override bool ShowWithoutActivation
        {
            // The toolbar appears without taking focus away from the form underneath.
            get { return true; }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Listeners see the key before the form's own handling does.
            KeyPressed?.Invoke(this, e);
            base.OnKeyDown(e);
        }
    }
}
