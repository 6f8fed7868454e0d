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
        }

        public BarItem Item { get; private set; }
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
            get { return Item.Visibility != BarItemVisibility.Never; }
        }

        public string KeyTip { get; set; }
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
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnClearComplete()
        {
            Changed?.Invoke(this, EventArgs.Empty);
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

        public SuperToolTip SuperTip { get; set; }

        public BarShortcut ItemShortcut { get; set; } = BarShortcut.Empty;

        public BarItemLinkAlignment Alignment { get; set; }

        public object Tag { get; set; }

        public BarManager Manager { get; set; }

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
    }

    public class BarButtonItem : BarItem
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

        public PopupMenu DropDownControl { get; set; }

        public RibbonStyle RibbonStyle { get; set; }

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

    [Flags]
    public enum RibbonStyle { Default = 0 }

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
    }

    public class BarEditItem : BarItem
    {
        private object m_EditValue;

        public event EventHandler EditValueChanged;

        public RepositoryItem Edit { get; set; }

        public int Width { get; set; }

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

        public void ShowPopup(BarManager manager, Point screenPoint)
        {
            ShowPopup(screenPoint);
        }
    }

    /// <summary>A drop-down menu of item links, shown as a context menu strip.</summary>
    public class PopupMenu : PopupControl
    {
        private readonly BarItemLinkCollection m_ItemLinks = new BarItemLinkCollection();

        public event CancelEventHandler BeforePopup;

        public event EventHandler CloseUp;

        public PopupMenu(IContainer container)
        {
            container.Add(this);
        }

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
            var strip = new ContextMenuStrip();
            foreach (BarItemLink link in m_ItemLinks)
            {
                if (!link.Visible)
                {
                    continue;
                }
                if (link.BeginGroup && strip.Items.Count > 0)
                {
                    strip.Items.Add(new ToolStripSeparator());
                }
                BarItemLink current = link;
                var menuItem = new ToolStripMenuItem(link.Caption, link.Item.Glyph, (s, e) => current.Item.Click(current));
                menuItem.Enabled = link.Item.Enabled;
                menuItem.Checked = (link.Item as BarButtonItem)?.Down ?? false;
                strip.Items.Add(menuItem);
            }
            strip.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            strip.Show(screenPoint);
        }
    }
}
