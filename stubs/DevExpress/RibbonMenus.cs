/*
 * Stand-in for the DevExpress ribbon's drop-downs on System.Windows.Forms: a gallery drop-down
 * shows its gallery items as a checked menu and raises GalleryItemClick; the application menu is
 * the menu behind the ribbon's application button. Also the default look and feel component.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon.Gallery;

namespace DevExpress.XtraBars
{
    using DevExpress.XtraBars.Ribbon;

    public enum MenuDrawMode { Default, LargeImagesText, SmallImagesText, Image, MenuItemsOnly }

    /// <summary>A gallery of the skins; a click on one of its items raises GalleryItemClick.</summary>
    public class SkinRibbonGalleryBarItem : BarItem
    {
        public event GalleryItemClickEventHandler GalleryItemClick;

        public RibbonGallery Gallery { get; } = new RibbonGallery();

        public void PerformItemClick(GalleryItem item)
        {
            GalleryItemClick?.Invoke(this, new GalleryItemClickEventArgs(Gallery, item));
        }

        /// <summary>The gallery starts with every skin, each item tagged with the skin's name.</summary>
        public SkinRibbonGalleryBarItem()
        {
            var group = new GalleryItemGroup();
            foreach (DevExpress.Skins.SkinContainer skin in DevExpress.Skins.SkinManager.Default.Skins)
            {
                group.Items.Add(new GalleryItem { Caption = skin.SkinName, Hint = skin.SkinName, Tag = skin.SkinName });
            }
            Gallery.Groups.Add(group);
        }

        /// <summary>A click drops the gallery down as a checked menu; a pick makes its skin the default look and feel's.</summary>
        protected override void OnClick(BarItemLink link)
        {
            base.OnClick(link);
            if (!Enabled || link == null || link.Control == null)
            {
                return;
            }
            var menu = new ContextMenuStrip();
            foreach (GalleryItem item in Gallery.GetAllItems())
            {
                GalleryItem picked = item;
                var menuItem = new ToolStripMenuItem(item.Caption) { Checked = (string)item.Tag == DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName };
                menuItem.Click += (s, e) =>
                {
                    DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle((string)picked.Tag);
                    PerformItemClick(picked);
                };
                menu.Items.Add(menuItem);
            }
            menu.Show(link.Control, new Point(0, link.Control.Height));
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum GallerySizeMode { None, Vertical, Both }

    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    public class GalleryItemImageOptions
    {
        private readonly GalleryItem m_Item;

        internal GalleryItemImageOptions(GalleryItem item)
        {
            m_Item = item;
        }

        public Image Image
        {
            get { return m_Item.Image; }
            set { m_Item.Image = value; }
        }

        public Image HoverImage
        {
            get { return m_Item.HoverImage; }
            set { m_Item.HoverImage = value; }
        }
    }

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(RibbonGallery gallery, GalleryItem item)
        {
            Gallery = gallery;
            Item = item;
        }

        public RibbonGallery Gallery { get; private set; }

        public GalleryItem Item { get; private set; }
    }

    public class GalleryAppearance
    {
        public AppearanceObject GroupCaption { get; } = new AppearanceObject();

        public AppearanceObject ItemCaption { get; } = new AppearanceObject();
    }

    /// <summary>The gallery of a drop-down; the properties that only shape its drawing are kept.</summary>
    public class InDropDownGallery : RibbonGallery
    {
        public bool AllowFilter { get; set; } = true;
        public GalleryAppearance Appearance { get; } = new GalleryAppearance();
        public CheckDrawMode CheckDrawMode { get; set; }
        public int ColumnCount { get; set; }
        public int DistanceItemImageToText { get; set; }
        public bool DrawImageBackground { get; set; } = true;
        public Size ImageSize { get; set; }
        public int RowCount { get; set; }
        public bool ShowGroupCaption { get; set; } = true;
        public bool ShowItemText { get; set; }
        public ShowScrollBar ShowScrollBar { get; set; }
        public GallerySizeMode SizeMode { get; set; }

        public Size HoverImageSize { get; set; }
    }

    /// <summary>A drop-down that shows a gallery: one menu entry per item, grouped, checked items ticked.</summary>
    public class GalleryDropDown : PopupMenu
    {
        public event GalleryItemClickEventHandler GalleryItemClick;

        public GalleryDropDown(IContainer container)
            : base(container)
        {
        }

        public InDropDownGallery Gallery { get; } = new InDropDownGallery();

        public bool ShowCaption { get; set; }

        public override void ShowPopup(Point screenPoint)
        {
            var strip = new ContextMenuStrip();
            foreach (GalleryItemGroup group in Gallery.Groups)
            {
                if (strip.Items.Count > 0)
                {
                    strip.Items.Add(new ToolStripSeparator());
                }
                if (Gallery.ShowGroupCaption && !string.IsNullOrEmpty(group.Caption))
                {
                    strip.Items.Add(new ToolStripLabel(group.Caption));
                }
                foreach (GalleryItem item in group.Items)
                {
                    GalleryItem current = item;
                    var menuItem = new ToolStripMenuItem(item.Caption, item.Image, (s, e) => PerformItemClick(current));
                    menuItem.Checked = item.Checked;
                    menuItem.ToolTipText = item.Description ?? item.Hint;
                    strip.Items.Add(menuItem);
                }
            }
            strip.Show(screenPoint);
        }

        /// <summary>Acts as a click on a gallery item.</summary>
        public void PerformItemClick(GalleryItem item)
        {
            GalleryItemClick?.Invoke(this, new GalleryItemClickEventArgs(Gallery, item));
        }
    }

    /// <summary>The menu behind the ribbon's application button.</summary>
    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu(IContainer container)
            : base(container)
        {
        }
    }

    public delegate void RibbonCustomizationMenuEventHandler(object sender, RibbonCustomizationMenuEventArgs e);

    public class RibbonCustomizationMenuEventArgs : EventArgs
    {
        public RibbonCustomizationMenuEventArgs(PopupMenu customizationMenu, ViewInfo.RibbonHitInfo hitInfo)
        {
            CustomizationMenu = customizationMenu;
            HitInfo = hitInfo;
        }

        public PopupMenu CustomizationMenu { get; private set; }

        public ViewInfo.RibbonHitInfo HitInfo { get; private set; }
    }

    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }

    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }

    /// <summary>The quick access toolbar: the links shown beside the application button.</summary>
    public class RibbonQuickAccessToolbar
    {
        internal RibbonQuickAccessToolbar(BarItemLinkCollection itemLinks)
        {
            ItemLinks = itemLinks;
        }

        public BarItemLinkCollection ItemLinks { get; private set; }
    }

    public class ApplicationButtonImageOptions
    {
        public Image Image { get; set; }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>The application-wide look and feel, set from a form's designer.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container)
        {
            container.Add(this);
        }

        public UserLookAndFeel LookAndFeel
        {
            get { return UserLookAndFeel.Default; }
        }
    }
}
