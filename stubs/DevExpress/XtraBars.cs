/*
 * Stand-in for DevExpress.XtraBars (bar items, links, bar manager, popup menus), on
 * System.Windows.Forms. An item raises ItemClick when a control that shows one of its links is
 * clicked; check buttons toggle Down and raise DownChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; private set; }

        public BarItemLink Link { get; private set; }
    }

    public enum BarItemVisibility { Always, Never, OnlyInCustomizing }

    public enum BarItemLinkAlignment { Default, Left, Right }

    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }

    public enum BarStaticItemSize { None, Content }

    public class BarShortcut
    {
        public static readonly BarShortcut Empty = new BarShortcut();

        public BarShortcut()
        {
        }

        public BarShortcut(BarShortcut shortcut)
            : this(shortcut.Key, shortcut.SecondKey)
        {
        }

        public BarShortcut(Keys key)
        {
            Key = key;
        }

        public BarShortcut(Shortcut shortcut)
            : this((Keys)shortcut)
        {
        }

        public BarShortcut(Keys key, Keys secondKey)
        {
            Key = key;
            SecondKey = secondKey;
        }

        public Keys Key { get; private set; }

        public Keys SecondKey { get; private set; }

        public bool IsExist
        {
            get { return Key != Keys.None; }
        }

        protected virtual string GetKeyCodeDisplayText(Keys key)
        {
            return new KeysConverter().ConvertToString(key);
        }

        public override string ToString()
        {
            if (!IsExist)
            {
                return string.Empty;
            }
            string text = GetKeyCodeDisplayText(Key);
            return SecondKey == Keys.None ? text : text + ", " + GetKeyCodeDisplayText(SecondKey);
        }
    }

    /// <summary>One appearance of an item in a bar, menu, ribbon group or status bar.</summary>
    public class BarItemLink
    {
        public BarItemLink(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }

        public bool BeginGroup { get; set; }

        public string Caption
        {
            get { return Item.Caption; }
        }

        public bool Visible
        {
            // In this stub, visibility comes from the item alone, so a link has no Visible of its
            // own and OnlyInCustomizing counts as visible. In DevExpress a link can be hidden by
            // itself, and OnlyInCustomizing items show only while the bars are being customized.
            get { return Item.Visibility != BarItemVisibility.Never; }
        }

        public string KeyTip { get; set; }

        public int ItemId
        {
            get { return Item.Id; }
        }

        /// <summary>The control that shows the link, while one does.</summary>
        internal Control Control { get; set; }

        /// <summary>Where the link is shown on the screen, or an empty rectangle while it is not shown.</summary>
        public Rectangle ScreenBounds
        {
            get { return Control == null || Control.IsDisposed || !Control.IsHandleCreated ? Rectangle.Empty : Control.RectangleToScreen(Control.ClientRectangle); }
        }

        /// <summary>Closes the link's in-place editor; the stand-in's editors stay open.</summary>
        public void CloseEditor()
        {
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
            : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; private set; }

        public bool BeginGroup { get; private set; }
    }

    public class BarItemLinkCollection : CollectionBase
    {
        /// <summary>Raised when links are added or removed, so the control that shows them can rebuild.</summary>
        public event EventHandler Changed;

        public event CollectionChangeEventHandler CollectionChanged;

        public BarItemLink this[int index]
        {
            get { return (BarItemLink)List[index]; }
        }

        public BarItemLink Add(BarItem item)
        {
            return Add(item, false);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item) { BeginGroup = beginGroup };
            List.Add(link);
            item.AddLink(link);
            return link;
        }

        public BarItemLink Add(BarItem item, string keyTip)
        {
            return Add(item, false, keyTip);
        }

        /// <summary>
        /// The dropDownKeyTip argument is ignored in this stub. DevExpress stores it as the link's
        /// DropDownKeyTip, the key tip for the drop-down part of the link.
        /// </summary>
        public BarItemLink Add(BarItem item, string keyTip, string dropDownKeyTip)
        {
            return Add(item, false, keyTip);
        }

        public BarItemLink Add(BarItem item, bool beginGroup, string keyTip)
        {
            BarItemLink link = Add(item, beginGroup);
            link.KeyTip = keyTip;
            return link;
        }

        public void Remove(BarItemLink link)
        {
            List.Remove(link);
        }

        public BarItemLink Insert(int index, BarItem item)
        {
            var link = new BarItemLink(item);
            List.Insert(index, link);
            item.AddLink(link);
            return link;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            Changed?.Invoke(this, EventArgs.Empty);
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, value));
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            Changed?.Invoke(this, EventArgs.Empty);
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, value));
        }

        protected override void OnClearComplete()
        {
            Changed?.Invoke(this, EventArgs.Empty);
            CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
        }
    }

    public class BarItems : CollectionBase
    {
        private readonly BarManager m_Manager;

        internal BarItems(BarManager manager)
        {
            m_Manager = manager;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            if (m_Manager != null)
            {
                ((BarItem)value).Manager = m_Manager;
            }
        }

        public int Add(BarItem item)
        {
            return List.Contains(item) ? List.IndexOf(item) : List.Add(item);
        }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
            {
                Add(item);
            }
        }

        public BarItem FindById(int id)
        {
            foreach (BarItem item in List)
            {
                if (item.Id == id)
                {
                    return item;
                }
            }
            return null;
        }
    }

    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    /// <summary>The images of a bar item: Image is its glyph, LargeImage its large glyph.</summary>
    public class BarItemImageOptions
    {
        private readonly BarItem m_Item;

        internal BarItemImageOptions(BarItem item)
        {
            m_Item = item;
        }

        public Image Image
        {
            get { return m_Item.Glyph; }
            set { m_Item.Glyph = value; }
        }

        public Image LargeImage
        {
            get { return m_Item.LargeGlyph; }
            set { m_Item.LargeGlyph = value; }
        }
    }

    /// <summary>A category the designer files items under, kept as its name and id.</summary>
    [TypeConverter(typeof(BarManagerCategoryConverter))]
    public class BarManagerCategory
    {
        public BarManagerCategory(string name, Guid guid)
        {
            Name = name;
            Guid = guid;
        }

        public string Name { get; private set; }

        public Guid Guid { get; private set; }
    }

    /// <summary>Reads a category from its resource text, "name|guid".</summary>
    public class BarManagerCategoryConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            string[] parts = ((string)value).Split('|');
            return new BarManagerCategory(parts[0], parts.Length > 1 ? Guid.Parse(parts[1]) : Guid.Empty);
        }
    }

    public class BarItem : Component
    {
        private string m_Caption = string.Empty;
        private bool m_Enabled = true;
        private BarItemVisibility m_Visibility = BarItemVisibility.Always;
        private readonly List<BarItemLink> m_Links = new List<BarItemLink>();

        /// <summary>Raised when the caption, glyph, enabled state, visibility or Down state changes.</summary>
        public event EventHandler Changed;

        public event ItemClickEventHandler ItemClick;

        public event ItemClickEventHandler ItemDoubleClick;

        public int Id { get; set; }

        public string Name { get; set; }

        public string Caption
        {
            get { return m_Caption; }
            set { m_Caption = value ?? string.Empty; OnChanged(); }
        }

        public bool Enabled
        {
            get { return m_Enabled; }
            set { if (m_Enabled != value) { m_Enabled = value; OnChanged(); } }
        }

        public BarItemVisibility Visibility
        {
            get { return m_Visibility; }
            set { if (m_Visibility != value) { m_Visibility = value; OnChanged(); } }
        }

        private Image m_Glyph;

        public Image Glyph
        {
            get { return m_Glyph; }
            set { m_Glyph = value; OnChanged(); }
        }

        public Image LargeGlyph { get; set; }

        public BarItemImageOptions ImageOptions
        {
            get { return new BarItemImageOptions(this); }
        }

        public Guid CategoryGuid { get; set; }

        public BarItemPaintStyle PaintStyle { get; set; }

        public DevExpress.Utils.DefaultBoolean CloseSubMenuOnClickMode { get; set; }

        public SuperToolTip SuperTip { get; set; }

        /// <summary>
        /// The shortcut is only stored here, and no key handling reads it. In DevExpress, the bar
        /// manager clicks the item when its shortcut is pressed on the form.
        /// </summary>
        public BarShortcut ItemShortcut { get; set; } = BarShortcut.Empty;

        public BarItemLinkAlignment Alignment { get; set; }

        public object Tag { get; set; }

        public BarManager Manager { get; set; }

        /// <summary>
        /// This stub builds a new collection on each read. Adding to it or removing from it changes
        /// nothing on the item, and a link dropped through BarItemLinkCollection.Remove still
        /// appears here. In DevExpress, Links is the item's live, read-only set of its current
        /// links.
        /// </summary>
        public virtual BarItemLinkCollection Links
        {
            get
            {
                var links = new BarItemLinkCollection();
                foreach (BarItemLink link in m_Links)
                {
                    ((IList)links).Add(link);
                }
                return links;
            }
        }

        internal void AddLink(BarItemLink link)
        {
            m_Links.Add(link);
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Acts as a click on the item's first link (or on the item when it has none).</summary>
        public void PerformClick()
        {
            OnClick(m_Links.Count > 0 ? m_Links[0] : null);
        }

        protected virtual void OnClick(BarItemLink link)
        {
            if (!Enabled)
            {
                return;
            }
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
            Manager?.RaiseItemClick(this, link);
        }

        internal void Click(BarItemLink link)
        {
            OnClick(link);
        }

        internal void DoubleClick(BarItemLink link)
        {
            ItemDoubleClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        public DevExpress.Utils.DefaultBoolean ShowItemShortcut { get; set; }

    }

    public class BarButtonItem : BarBaseButtonItem
    {
        private bool m_Down;
        private BarButtonStyle m_ButtonStyle;

        public event ItemClickEventHandler DownChanged;

        public virtual BarButtonStyle ButtonStyle
        {
            get { return m_ButtonStyle; }
            set { m_ButtonStyle = value; }
        }

        public virtual bool ActAsDropDown { get; set; }

        public bool AllowAllUp { get; set; } = true;

        public int GroupIndex { get; set; }

        public PopupControl DropDownControl { get; set; }

        public DevExpress.XtraBars.Ribbon.RibbonItemStyles RibbonStyle { get; set; }

        public virtual bool CanDown
        {
            get { return ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown; }
        }

        public bool Down
        {
            get { return m_Down; }
            set
            {
                if (m_Down == value)
                {
                    return;
                }
                m_Down = value;
                OnChanged();
                DownChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        public void Toggle()
        {
            Down = !Down;
        }

        /// <summary>
        /// GroupIndex is never read in this stub, so check buttons that share a group toggle
        /// independently. In DevExpress, pressing one check button in a group releases the others
        /// in that group.
        /// </summary>
        protected override void OnClick(BarItemLink link)
        {
            bool checkStyle = ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown;
            if (Enabled && checkStyle && (!Down || AllowAllUp))
            {
                Toggle();
            }
            base.OnClick(link);
        }
    }

    public class BarCheckItem : BarButtonItem
    {
        public event ItemClickEventHandler CheckedChanged;

        public BarCheckItem()
        {
            DownChanged += (s, e) => CheckedChanged?.Invoke(this, e);
        }

        public bool Checked
        {
            get { return Down; }
            set { Down = value; }
        }

        public override bool CanDown
        {
            get { return true; }
        }

        protected override void OnClick(BarItemLink link)
        {
            if (Enabled)
            {
                Toggle();
            }
            base.OnClick(link);
        }
    }

    public class BarStaticItem : BarItem
    {
        public BarStaticItemSize AutoSize { get; set; }

        public int Width { get; set; }

        public StringAlignment TextAlignment { get; set; }

        public int LeftIndent { get; set; }

        public int RightIndent { get; set; }

    }

    public class BarEditItem : BarItem
    {
        private object m_EditValue;

        public event EventHandler EditValueChanged;

        public RepositoryItem Edit { get; set; }

        public int Width { get; set; }

        public int EditHeight { get; set; }

        public bool AutoHideEdit { get; set; } = true;

        public object EditValue
        {
            get { return m_EditValue; }
            set
            {
                if (Equals(m_EditValue, value))
                {
                    return;
                }
                m_EditValue = value;
                OnChanged();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class BarSubItem : BarItem
    {
        private readonly BarItemLinkCollection m_ItemLinks = new BarItemLinkCollection();

        public BarItemLinkCollection ItemLinks
        {
            get { return m_ItemLinks; }
        }

        public MenuDrawMode MenuDrawMode { get; set; }

        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; set; }

        public LinksInfo LinksPersistInfo
        {
            get { return m_LinksInfo ?? (m_LinksInfo = new LinksInfo(ItemLinks)); }
        }

        private LinksInfo m_LinksInfo;
    }

    /// <summary>The designer's list of links; adding to it adds the links to the owner.</summary>
    public class LinksInfo : List<LinkPersistInfo>
    {
        private readonly BarItemLinkCollection m_Target;

        internal LinksInfo(BarItemLinkCollection target)
        {
            m_Target = target;
        }

        public new void AddRange(IEnumerable<LinkPersistInfo> infos)
        {
            foreach (LinkPersistInfo info in infos)
            {
                Add(info);
                m_Target.Add(info.Item, info.BeginGroup);
            }
        }
    }

    public class BarManager : Component, ISupportInitialize
    {
        private readonly BarItems m_Items;

        public event ItemClickEventHandler ItemClick;

        public BarManager()
        {
            m_Items = new BarItems(this);
        }

        public BarManager(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();

        /// <summary>Shows the menu when the control is right-clicked.</summary>
        public void SetPopupContextMenu(Control control, PopupMenu menu)
        {
            control.MouseUp += (s, e) =>
            {
                if (e.Button == MouseButtons.Right)
                {
                    menu.ShowPopup(control.PointToScreen(e.Location));
                }
            };
        }

        public BarItems Items
        {
            get { return m_Items; }
        }

        /// <summary>
        /// Form is a plain property in this stub, so DockControls stays empty unless filled by
        /// hand. In DevExpress, assigning Form attaches the manager to that container and creates
        /// its dock controls.
        /// </summary>
        public Control Form { get; set; }

        public int MaxItemId { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void RaiseItemClick(BarItem item, BarItemLink link)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(item, link));
        }


        /// <summary>The edit item link whose editor is open; the stand-in's editors are always open.</summary>

        public BarItemLink ActiveEditItemLink { get; private set; }

        /// <summary>
        /// This method does nothing in this stub. DevExpress selects the given link.
        /// </summary>
        public void SelectLink(BarItemLink link)

        {

        }

    }

    public class BarDockControl : Control
    {
    }

    /// <summary>A control that pops up at a screen point.</summary>
    public abstract class PopupControl : Component, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public abstract void ShowPopup(Point screenPoint);

        /// <summary>
        /// The manager argument is ignored in this stub. DevExpress shows the popup through the
        /// given manager.
        /// </summary>
        public void ShowPopup(BarManager manager, Point screenPoint)
        {
            ShowPopup(screenPoint);
        }

        public event EventHandler Popup;

        public event EventHandler CloseUp;

        protected void RaisePopup()
        {
            Popup?.Invoke(this, EventArgs.Empty);
        }

        protected void RaiseCloseUp()
        {
            CloseUp?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A drop-down menu of item links, shown as a context menu strip.</summary>
    public class PopupMenu : PopupControl
    {
        private readonly BarItemLinkCollection m_ItemLinks = new BarItemLinkCollection();

        public event CancelEventHandler BeforePopup;

        public PopupMenu(IContainer container)
        {
            container.Add(this);
        }

        public MenuDrawMode MenuDrawMode { get; set; }

        public DevExpress.XtraBars.Ribbon.RibbonControl Ribbon { get; set; }

        public string Name { get; set; }

        public BarManager Manager { get; set; }

        public BarItemLinkCollection ItemLinks
        {
            get { return m_ItemLinks; }
        }

        public LinksInfo LinksPersistInfo
        {
            get { return m_LinksInfo ?? (m_LinksInfo = new LinksInfo(ItemLinks)); }
        }

        private LinksInfo m_LinksInfo;

        public override void ShowPopup(Point screenPoint)
        {
            var args = new CancelEventArgs();
            BeforePopup?.Invoke(this, args);
            if (args.Cancel)
            {
                return;
            }
            RaisePopup();
            ContextMenuStrip strip = Show(m_ItemLinks, screenPoint, this.Ribbon);
            strip.Closed += (s, e) => RaiseCloseUp();
        }

        /// <summary>
        /// Shows links as a menu: a button as a menu entry (ticked while down), a sub item as a sub
        /// menu, an edit item as its caption beside an editor that edits the item's value.
        /// </summary>
        internal static ContextMenuStrip Show(BarItemLinkCollection links, Point screenPoint, DevExpress.XtraBars.Ribbon.RibbonControl ribbon)
        {
            var strip = new ContextMenuStrip();
            Fill(strip.Items, links);
            strip.Show(screenPoint);
            return strip;
        }

        private static void Fill(ToolStripItemCollection items, BarItemLinkCollection links)
        {
            foreach (BarItemLink link in links)
            {
                if (!link.Visible)
                {
                    continue;
                }
                if (link.BeginGroup && items.Count > 0)
                {
                    items.Add(new ToolStripSeparator());
                }
                BarItemLink current = link;
                var edit = link.Item as BarEditItem;
                if (edit != null)
                {
                    var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false, BackColor = Color.Transparent };
                    row.Controls.Add(new Label { Text = link.Caption, AutoSize = true, Padding = new Padding(0, 6, 0, 0) });
                    row.Controls.Add(DevExpress.XtraBars.Ribbon.LinkControls.Create(link, (item, l) => item.Click(l)));
                    items.Add(new ToolStripControlHost(row) { Enabled = edit.Enabled });
                    continue;
                }
                var menuItem = new ToolStripMenuItem(link.Caption, link.Item.Glyph, (s, e) => current.Item.Click(current));
                menuItem.Enabled = link.Item.Enabled;
                menuItem.Checked = (link.Item as BarButtonItem)?.Down ?? false;
                var sub = link.Item as BarSubItem;
                if (sub != null)
                {
                    Fill(menuItem.DropDownItems, sub.ItemLinks);
                }
                items.Add(menuItem);
            }
        }
    }
}
